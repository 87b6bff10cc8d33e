using Nevron.Nov.Office;
using Nevron.Nov.UI;

namespace Nevron.Nov.Office.Draw
{
	/// <summary>
	/// The window that hosts a main widget, as the widget and the application see it.
	/// </summary>
	public interface INDrawWindow
	{
		ENUITheme UITheme { get; set; }
		int WindowAmount { get; set; }
		string WindowTitle { get; set; }
		INDocumentView DocumentView { get; }
		NWindowState WindowState { get; set; }
		void CloseWindow();
		void OpenHelp();
		NTopLevelWindow NewAboutDialog();
	}
}
