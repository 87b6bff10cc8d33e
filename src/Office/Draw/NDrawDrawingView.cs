using Nevron.Nov.Diagram;
using Nevron.Nov.Dom;

namespace Nevron.Nov.Office.Draw
{
	/// <summary>
	/// The drawing view of the Windows program.
	/// </summary>
	public class NDrawDrawingView : NDrawingView
	{
		/// <summary>
		/// Gets the format of a drawing or library file from the drawing and library format
		/// registries, or null when neither knows the file.
		/// </summary>
		public static NPromise<NDocumentFormatBase> GetDocumentFormat(string filePath)
		{
			return NPromise<NDocumentFormatBase>.Create(promise =>
			{
				promise.Fulfill(NOfficeDocumentView.FindFormat(filePath));
			});
		}
	}
}
