/*
 * Tests of the Mac program's menus: key shortcuts, the main menu built for the home screen and for
 * an open drawing, and the menu a presentation swaps in. Each test starts the program through
 * MacStartTests.Start and opens drawings with SendFile. It then reads NSApplication's main menu,
 * reducing each menu to its item titles.
 */
extern alias mac;

using System.Linq;
using AppKit;
using mac::Nevron.Nov.Office.Draw;
using Nevron.Nov.Mac;
using Nevron.Nov.UI;
using Xunit;

namespace Draw.Tests
{
	public class MacMenuTests
	{
		/// <summary>
		/// Separators become "-", so an expected array shows where each one falls among the titles.
		/// </summary>
		static string[] Titles(NSMenu menu) { return menu.Items.Select(item => item.IsSeparatorItem ? "-" : item.Title).ToArray(); }

		/// <summary>
		/// Single throws unless exactly one top-level item has the title; the application menu's
		/// item has an empty title, so Submenu("") finds it.
		/// </summary>
		static NSMenu Submenu(string title) { return NSApplication.SharedApplication.MainMenu.Items.Single(item => item.Title == title).Submenu; }

		static NMainWindow StartWithDrawing()
		{
			MacStartTests.Start();
			return MacStartTests.SendFile(MacStartTests.Write(".ndx", "NOV Drawing\ntitle=Plan\n"));
		}

		/// <summary>
		/// Calls the window's widget host directly, so the shortcut is handled as a key press
		/// without going through the system's event queue.
		/// </summary>
		static void Press(NMainWindow window, ENKeyCode key, ENModifierKeys modifiers)
		{
			((NNovWidgetHost)window.ContentView).OnKeyDown(new NKeyEventArgs(key, modifiers));
		}

		[Fact]
		public void ShortcutsRunTheirActionsWhileTheDiagramShows()
		{
			NMainWindow home = MacStartTests.Start();
			// On the home window Control+Q leaves QuitRequest null; the same keys quit once a
			// drawing window shows.
			Press(home, ENKeyCode.Q, ENModifierKeys.Control);
			Assert.Null(NApplication.Instance.QuitRequest);

			NMainWindow window = MacStartTests.SendFile(MacStartTests.Write(".ndx", "NOV Drawing\ntitle=Plan\n"));
			Press(window, ENKeyCode.H, ENModifierKeys.Control);
			Assert.True(NSApplication.SharedApplication.IsHidden);
			// Adding Alt to Control+H hides the other applications rather than this one.
			Press(window, ENKeyCode.H, ENModifierKeys.Control | ENModifierKeys.Alt);
			Assert.True(NSApplication.SharedApplication.OtherApplicationsHidden);
			Press(window, ENKeyCode.Comma, ENModifierKeys.Control);
			Assert.Equal("Preferences", ((NTopLevelWindow)NWindow.FocusedWindow).Title);
			Press(window, ENKeyCode.Q, ENModifierKeys.Control);
			Assert.Same(NApplication.Instance, NApplication.Instance.QuitRequest.Application);
		}

		[Fact]
		public void TheDiagramAndHomeScreenMenusAreBuiltWithTheirItems()
		{
			MacStartTests.Start();
			// The home screen puts File before the empty-titled application menu; once a drawing
			// shows, the order flips.
			Assert.Equal(new[] { "File", "" }, Titles(NSApplication.SharedApplication.MainMenu));
			Assert.Equal(new[] { "Open..." }, Titles(Submenu("File")));

			MacStartTests.SendFile(MacStartTests.Write(".ndx", "NOV Drawing\ntitle=Plan\n"));
			Assert.Equal(new[] { "", "File" }, Titles(NSApplication.SharedApplication.MainMenu));
			Assert.Equal(new[] { "New", "Open...", "Save" }, Titles(Submenu("File")));
			NSMenu appMenu = Submenu("");
			Assert.Equal(new[] { "About MyDraw", "-", "Preferences...", "-", "Hide", "Hide Others", "-", "Quit" }, Titles(appMenu));

			// Index 7 is "Quit", the last of the eight titles checked above.
			appMenu.PerformActionForItem(7);
			Assert.NotNull(NApplication.Instance.QuitRequest);
		}

		[Fact]
		public void ThePresentationSwapsInItsMenuUntilItCloses()
		{
			NMainWindow window = StartWithDrawing();
			NSMenu applicationMenu = NSApplication.SharedApplication.MainMenu;

			window.MainWidget.m_MenuBar.DiagramControl.Commander.Execute(Nevron.Nov.Diagram.NDrawingView.ViewPresentationCommand);
			NTopLevelWindow presentation = (NTopLevelWindow)NWindow.FocusedWindow;
			Assert.True(presentation.IsOpen);
			// While presenting, the main menu holds one item, so Single fails if the application
			// menu were still there.
			NSMenu presentationMenu = NSApplication.SharedApplication.MainMenu.Items.Single().Submenu;
			Assert.Equal(new[] { "Close Presentation" }, Titles(presentationMenu));

			presentationMenu.PerformActionForItem(0);
			Assert.False(presentation.IsOpen);
			// Closing brings back the same menu object saved before, not a rebuilt one.
			Assert.Same(applicationMenu, NSApplication.SharedApplication.MainMenu);
		}
	}
}
