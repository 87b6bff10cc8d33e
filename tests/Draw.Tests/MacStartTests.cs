/*
 * Starts the Mac program through MainClass.Main and drives it as the system would. Files are
 * handed to the application delegate's OpenFile, and each one opens a new key window. The dock
 * menu comes from the same delegate. Start, SendFile and Write are shared with the menu tests. The
 * tests check the startup setup, the licensing window, window counts and frame reuse after a
 * close, file loading and its failure, the dock menu, and the about and help paths. MacStore is a
 * static switch that each test resets in finally.
 */
extern alias mac;

using System;
using System.IO;
using System.Linq;
using AppKit;
using Foundation;
using mac::Nevron.Nov.Internal;
using mac::Nevron.Nov.Office.Draw;
using Nevron.Nov;
using Nevron.Nov.Diagram;
using Nevron.Nov.Graphics;
using Nevron.Nov.Mac;
using Nevron.Nov.UI;
using Xunit;

namespace Draw.Tests
{
	public class MacStartTests
	{
		/// <summary>
		/// Reads the delegate that Main installed, so it is only meaningful after Start.
		/// </summary>
		static NMacApplicationDelegate Delegate { get { return (NMacApplicationDelegate)NSApplication.SharedApplication.Delegate; } }

		/// <summary>Starts the Mac program as its Main does and returns its key window.</summary>
		internal static NMainWindow Start()
		{
			// Main returns here, and the test reads the key window it left behind.
			MainClass.Main(new string[0]);
			return (NMainWindow)NSApplication.SharedApplication.KeyWindow;
		}

		/// <summary>Hands a file to the running program as the system does, and returns the new window.</summary>
		internal static NMainWindow SendFile(string file)
		{
			// SendFile relies on the window opened for the file becoming the key window.
			Delegate.OpenFile(NSApplication.SharedApplication, file);
			return (NMainWindow)NSApplication.SharedApplication.KeyWindow;
		}

		internal static string Write(string name, string text)
		{
			// The Guid prefix keeps every file distinct; name is used as the suffix, so ".ndx"
			// gives "<guid>.ndx".
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + name);
			File.WriteAllText(path, text);
			return path;
		}

		[Fact]
		public void MainStartsTheApplicationWidgetAndOpensTheMainWindow()
		{
			NMainWindow window = Start();

			NMacDrawApplicationWidget application = Assert.IsType<NMacDrawApplicationWidget>(NApplication.Instance);
			Assert.False(application.MacStore);
			Assert.False(NUISettings.EnablePaintCache);
			Assert.IsType<NMacFontManager>(NGdiFontManager.Instance);
			Assert.IsType<NMacNovRenderer>(NNovRenderer.Instance);
			Assert.Same(window.MainWidget, ((NNovWidgetHost)window.ContentView).Widget);
			Assert.Same(window.MainWidget.DocumentView, application.ActivationManager.DocumentView);
			Assert.Same(window.MainWidget, application.DimmedHostWidget);
			// Exactly one system window carries this window number, so the window was registered
			// once.
			Assert.Same(window, Assert.Single(NSApplication.SharedApplication.Windows, w => w.WindowNumber == window.WindowNumber));
		}

		[Fact]
		public void UnlicensedTheProgramOpensTheLicensingControlButNotFromTheStore()
		{
			Start();
			NTopLevelWindow activation = Assert.IsType<NTopLevelWindow>(NWindow.FocusedWindow);
			Assert.IsType<NLicensingControl>(activation.Content);
			// Last picks the newest window with that title.
			NSWindow shown = NSApplication.SharedApplication.Windows.Last(w => w.Title == "License Manager");
			Assert.Same(activation.Content, ((NNovWidgetHost)shown.ContentView).Widget);

			// Cleared first, so a null after the store start proves that start focused no
			// licensing window.
			NWindow.FocusedWindow = null;
			try
			{
				MainClass.MacStore = true;
				Start();
			}
			finally
			{
				// Reset in finally so later tests start without the store switch even if Start
				// throws.
				MainClass.MacStore = false;
			}
			Assert.Null(NWindow.FocusedWindow);
		}

		[Fact]
		public void AWindowClosedByTheProgramLeavesTheCountAndKeepsItsState()
		{
			NMainWindow first = Start();
			NMainWindow second = SendFile(Write(".ndx", "NOV Drawing\ntitle=Plan\n"));
			// The frame and zoom state are set just before the window closes.
			first.SetFrame(new CoreGraphics.CGRect(10, 20, 300, 400), true);
			first.IsZoomed = false;

			((INDrawWindow)first).CloseWindow();

			// Two windows were open, and the closed one is no longer counted.
			Assert.Equal(1, second.MainWidget.WindowAmount);
			NMainWindow third = SendFile(Write(".ndx", "NOV Drawing\ntitle=Third\n"));
			// The next window takes the closed window's frame (10, 20, 300, 400) and its unzoomed
			// state.
			Assert.Equal(new[] { 10.0, 20, 300, 400 }, new[] { third.Frame.X, third.Frame.Y, third.Frame.Width, third.Frame.Height });
			Assert.False(third.IsZoomed);
		}

		[Fact]
		public void AFileSentToTheRunningProgramOpensInANewWindowAndAFailureIsTracedNotThrown()
		{
			NMainWindow home = Start();

			NMainWindow drawingWindow = SendFile(Write(".ndx", "NOV Drawing\ntitle=Plan\n"));
			Assert.NotSame(home, drawingWindow);
			Assert.Equal("Plan", ((NDrawingView)drawingWindow.MainWidget.DocumentView).Document.Title);
			Assert.Equal("Plan", drawingWindow.Title);

			// A library file opens one navigation pane, selects it, and makes the drawing view
			// refresh its panes.
			NMainWindow libraryWindow = SendFile(Write(".nlb", "NOV Library\ntitle=Basic Shapes\n"));
			NNavigationBarPane pane = Assert.Single(libraryWindow.MainWidget.NavigationPanel.NavigationBar.Panes);
			Assert.Same(pane, libraryWindow.MainWidget.NavigationPanel.NavigationBar.SelectedPane);
			Assert.Equal("Basic Shapes", ((NLibraryView)pane.Content).Library.Title);
			Assert.True(((NDrawingView)libraryWindow.MainWidget.DocumentView).NavigationBarPanesRefreshed);

			// Text that is not a drawing still yields a window, with a null document and no
			// exception out of SendFile.
			NMainWindow failedWindow = SendFile(Write(".ndx", "not a drawing"));
			Assert.Null(((NDrawingView)failedWindow.MainWidget.DocumentView).Document);
		}

		[Fact]
		public void TheDockMenuMakesListsFrontsRetitlesAndDropsWindows()
		{
			NMainWindow first = Start();
			NSMenu dock = Delegate.ApplicationDockMenu(NSApplication.SharedApplication);
			// Returns -1 when no item has the title.
			Func<string, int> indexOf = title => Array.FindIndex(dock.Items, item => item.Title == title);

			dock.PerformActionForItem(indexOf("New Window"));
			NMainWindow second = (NMainWindow)NSApplication.SharedApplication.KeyWindow;
			Assert.NotSame(first, second);
			// The first dock items stand for the windows, tagged by window number in the order
			// they opened; the key window's item is checked.
			Assert.Equal(new nint[] { first.WindowNumber, second.WindowNumber }, dock.Items.Take(2).Select(item => item.Tag));
			Assert.Equal(NSCellStateValue.On, dock.ItemWithTag(second.WindowNumber).State);

			// Loading a file retitles the window's dock item, and choosing that item by its tag
			// brings the window to the front.
			first.MainWidget.DocumentView.LoadFromFile(Write(".ndx", "NOV Drawing\ntitle=Retitled\n"));
			dock.PerformActionForItem(Array.IndexOf(dock.Items, dock.ItemWithTag(first.WindowNumber)));
			Assert.Same(first, NSApplication.SharedApplication.KeyWindow);
			Assert.Equal("Retitled", dock.ItemWithTag(first.WindowNumber).Title);

			// Closing the window drops both its dock item and its system window.
			second.PerformClose(second);
			Assert.Null(dock.ItemWithTag(second.WindowNumber));
			Assert.Null(NSApplication.SharedApplication.WindowWithWindowNumber(second.WindowNumber));
		}

		[Fact]
		public void TheMainWidgetReachesItsWindowThroughTheWindowAdapter()
		{
			NMainWindow first = Start();
			NMainWindow second = SendFile(Write(".ndx", "NOV Drawing\ntitle=Plan\n"));
			// Both main widgets count the same two open windows.
			Assert.Equal(new[] { 2, 2 }, new[] { first.MainWidget.WindowAmount, second.MainWidget.WindowAmount });

			first.MainWidget.m_MenuBar.DiagramControl.Commander.Execute(NDiagramControl.AboutCommand);
			Assert.IsType<NDrawAboutDialog>(NWindow.FocusedWindow);
			try
			{
				MainClass.MacStore = true;
				// With MacStore set, the same command shows the store's about dialog instead.
				first.MainWidget.m_MenuBar.DiagramControl.Commander.Execute(NDiagramControl.AboutCommand);
				Assert.Contains("write-review", Assert.IsType<NDrawStoreAboutDialog>(NWindow.FocusedWindow).ReviewUrl);
			}
			finally
			{
				MainClass.MacStore = false;
			}

			((INDrawWindow)second).OpenHelp();
			Assert.Contains("https://docs.diagram-editor.example/help", NApplication.OpenedUrls);
		}
	}
}
