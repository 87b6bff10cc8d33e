using Nevron.Nov.Office;

namespace Nevron.Nov.Office.Draw
{
	/// <summary>
	/// The office application of the Windows program.
	/// </summary>
	public class NDrawApplication : NOfficeApplication
	{
		public NDrawApplication()
		{
			ProductName = "MyDraw";
		}
	}
}
