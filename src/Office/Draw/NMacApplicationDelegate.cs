using System;
using AppKit;
using Foundation;

using Nevron.Nov;
using Nevron.Nov.Diagram;
using Nevron.Nov.Diagram.Formats;
using Nevron.Nov.UI;
using Nevron.Nov.Internal;

#region namespace Nevron.Nov.Office.Draw
namespace Nevron.Nov.Office.Draw
{
	/// <summary>
	/// Class NMacApplicationDelegate.
	/// Inherits <see cref="T:AppKit.NSApplicationDelegate" /></summary>
	public class NMacApplicationDelegate : NSApplicationDelegate
	{
		#region Constructors
		public NMacApplicationDelegate()
		{
			m_DockMenu = CreateDockMenu();
		}
		#endregion

		#region Delegate Overrides
		public override void DidFinishLaunching(NSNotification notification)
		{
			try
			{
				var window = CreateMainWindow();

				//first open the file the system sends
				if (m_OpenFilePath != null)
				{
					var documentFormat = NOfficeDocumentView.FindFormat(m_OpenFilePath);

					var drawApp = window.MainWidget;

					if (documentFormat is NDrawingFormat)
						drawApp.DocumentView.LoadFromFile(m_OpenFilePath);
					else if (documentFormat is NLibraryFormat)
						OpenLibraryPane(drawApp, m_OpenFilePath);
				}
			}
			catch (Exception ex)
			{
				NTrace.WriteException("Check", ex);
			}

			m_Launched = true;
		}
		public override bool OpenFile(NSApplication sender, string filename)
		{
			m_OpenFilePath = filename;

			//once launched, a file the system sends opens in a new window
			if (m_Launched)
				DidFinishLaunching(null);

			return true;
		}
		#endregion

		public override bool ApplicationShouldTerminateAfterLastWindowClosed(NSApplication sender)
		{
			return true;
		}

		public override NSMenu ApplicationDockMenu(NSApplication sender)
		{
			return m_DockMenu;
		}

		private NSMenu CreateDockMenu()
		{
			var dockMenu = new NSMenu("MyDraw");

			dockMenu.AddItem(NSMenuItem.SeparatorItem);

			// New window
			var newWindowMenuItem = new NSMenuItem("New Window");
			newWindowMenuItem.Activated += (sender, args) => {
				var newWindow = CreateMainWindow();
				newWindow.Display();
			};
			dockMenu.AddItem(newWindowMenuItem);

			return dockMenu;
		}

		/// <summary>
		/// Creates the main window.
		/// </summary>
		/// <returns></returns>
		private NMainWindow CreateMainWindow()
		{
			var mainWindow = new NMainWindow();

			var menuItem = CreateMenuItem(mainWindow);
			AppendToDockMenu(menuItem);

			mainWindow.MakeKeyAndOrderFront(this);
			mainWindow.MainWidget.Focus();

			return mainWindow;
		}

		/// <summary>
		/// Adds a menu item for a window.
		/// </summary>
		/// <param name="window">The window.</param>
		/// <returns>The menu item.</returns>
		private NSMenuItem CreateMenuItem(NMainWindow window)
		{
			var menuItem = new NSMenuItem(window.Title);
			menuItem.Tag = window.WindowNumber;
			menuItem.Activated += SelectWindowDockMenuItem;

			return menuItem;
		}

		/// <summary>
		/// Appends a menu item to the dock menu.
		/// </summary>
		/// <param name="menuItem">The menu item.</param>
		private void AppendToDockMenu(NSMenuItem menuItem)
		{
			m_DockMenu.InsertItem(menuItem, m_DockMenu.Count - 2);
		}

		/// <summary>
		/// Invoked when a menu item for a window is selected.
		/// </summary>
		private void SelectWindowDockMenuItem(object sender, EventArgs e)
		{
			var menuItem = (NSMenuItem)sender;

			var window = NSApplication.SharedApplication.WindowWithWindowNumber(menuItem.Tag);
			if (window != null)
			{
				window.MakeKeyAndOrderFront(this);

				var drawWindow = window as NMainWindow;
				if (drawWindow != null)
				{
					drawWindow.MainWidget.Focus();
				}
			}
		}

        internal void OnWindowBecameKey(NSWindow window)
        {
            if (window == null)
                return;

            nint windowNumber = window.WindowNumber;
            var menuItem = m_DockMenu.ItemWithTag(windowNumber);
            if (menuItem == null)
                return;

            menuItem.State = window.IsKeyWindow ? NSCellStateValue.On : NSCellStateValue.Off;
            menuItem.Title = window.Title;
        }

        internal void OnWindowWillClose(NSWindow window)
        {
            if (window == null)
                return;

            var menuItem = m_DockMenu.ItemWithTag(window.WindowNumber);
            if (menuItem != null)
            {
                m_DockMenu.RemoveItem(menuItem);
            }
        }

        private void OpenLibraryPane(NOfficeWidget drawApp, string filePath)
		{
			var libraryView = new NLibraryView();
			libraryView.LoadFromFileAsync(filePath);

			var libraryPane = drawApp.NavigationPanel.AddLibraryPane(libraryView, null, null);
			drawApp.NavigationPanel.NavigationBar.SelectedPane = libraryPane;
			drawApp.DocumentView.RefreshNavigationBarPanes();
		}

		/// <summary>
		/// The window that the application's hide commands come from: the key window.
		/// </summary>
		internal static NSWindow KeyWindow
		{
			get
			{
				return NSApplication.SharedApplication.KeyWindow;
			}
		}

		#region Fields

		/// <summary>
		/// The dock menu.
		/// </summary>
		private readonly NSMenu m_DockMenu;

		private string m_OpenFilePath;

		private bool m_Launched;

		#endregion
	}
}
#endregion
