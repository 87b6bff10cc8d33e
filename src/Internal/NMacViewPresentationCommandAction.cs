/*
 * Opens the base presentation window and, while it is open, replaces the Mac main menu with a
 * one-item menu whose only entry closes the presentation. The current main menu is captured before
 * it is replaced, and the window's Closed handler puts that captured menu back.
 */
using System;
using System.IO;

using Nevron.Nov;
using Nevron.Nov.Barcode;
using Nevron.Nov.Diagram;
using Nevron.Nov.Diagram.DrawingCommands;
using Nevron.Nov.Diagram.Layout;
using Nevron.Nov.Diagram.Print;
using Nevron.Nov.Diagram.Serialization;
using Nevron.Nov.Diagram.Shapes;
using Nevron.Nov.Diagram.UI;
using Nevron.Nov.Dom;
using Nevron.Nov.Editors;
using Nevron.Nov.Effects;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.Presentation;
using Nevron.Nov.Serialization;
using Nevron.Nov.Text;
using Nevron.Nov.UI;

using AppKit;
using Foundation;

namespace Nevron.Nov.Internal
{
	internal class NMacViewPresentationCommandAction : NViewPresentationCommandAction
	{
		public static readonly NSchema NMacViewPresentationCommandActionSchema = NSchema.Create(typeof(NMacViewPresentationCommandAction), NViewPresentationCommandAction.NViewPresentationCommandActionSchema);

		public NMacViewPresentationCommandAction()
		{
		}

		protected override NPresentationWindow CreatePresentationWindow(NWindow ownerWindow)
		{
			// closing the presentation window will restore the menu
			AppKit.NSMenu originalMenu = AppKit.NSApplication.SharedApplication.MainMenu;

			NPresentationWindow presentationWindow = base.CreatePresentationWindow(ownerWindow);
			presentationWindow.Closed += delegate(NEventArgs args)
				{
					// The menu is restored only for a Closed event that was not cancelled and is
					// raised on the window itself, not bubbled up from a child.
					if (!args.Cancel && args.EventPhase == ENEventPhase.AtTarget)
					{
						AppKit.NSApplication.SharedApplication.MainMenu = originalMenu;
					}
				};

			// create the special presentation menu
			AppKit.NSMenu presentationMenu = new AppKit.NSMenu();
			// This top item only holds a submenu. On macOS the first item of the main menu shows
			// as the application menu, so the close entry appears there.
			AppKit.NSMenuItem presentationMenuItem = new AppKit.NSMenuItem();
			presentationMenuItem.Submenu = new AppKit.NSMenu();
			presentationMenu.AddItem(presentationMenuItem);

			// create the item for closing the presentation window
			AppKit.NSMenuItem closeMenuItem = new AppKit.NSMenuItem(NLoc.Get("Close Presentation"));
			closeMenuItem.Image = NSImage.FromStream(NResources.Instance.GetResourceStream(NResources.RIMG_Edit_Delete_png.Name));
			closeMenuItem.Activated += delegate(object sender, EventArgs e)
				{
					// The item only closes the window. The menu is put back by the Closed handler,
					// not here.
					presentationWindow.Close();
				};
			presentationMenuItem.Submenu.AddItem(closeMenuItem);

			// set the presentation menu as the application's menu
			AppKit.NSApplication.SharedApplication.MainMenu = presentationMenu;

			return presentationWindow;
		}

		static NMacViewPresentationCommandAction()
		{
		}
	}
}
