using Nevron.Nov.Diagram;
using Nevron.Nov.UI;

namespace Nevron.Nov.Office.Draw
{
	/// <summary>
	/// The drawing view of the Mac program.
	/// </summary>
	public class NDrawView : NDrawingView
	{
		/// <summary>
		/// The application that the view belongs to.
		/// </summary>
		public NApplication Application
		{
			get
			{
				return NApplication.Instance;
			}
		}
	}
}
