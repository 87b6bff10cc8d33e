using AppKit;
using Nevron.Nov.Diagram.UI;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;

namespace Nevron.Nov.Internal
{
	/// <summary>
	/// Builds the application's native main menu from a menu bar: the application menu in its
	/// place, the menu bar's menus, then the main widget's own native items. Each item runs its
	/// command on the main widget's diagram control.
	/// </summary>
	internal abstract class NMacNativeMenuBuilder
	{
		#region Constructors
		protected NMacNativeMenuBuilder(NMacPanelSwitcher owner)
		{
			m_Owner = owner;
		}
		#endregion

		#region Methods
		/// <summary>
		/// The application menu.
		/// </summary>
		internal abstract NMenu CreateAppMenu();
		public void Build(NMenuBar menuBar)
		{
			NSMenu mainMenu = new NSMenu();
			foreach (NMenuDropDown dropDown in menuBar.Items)
			{
				NMenu menu = dropDown.Name == NMacAppMenuBuilder.MenuAppName ? CreateAppMenu() : dropDown;
				NSMenuItem menuItem = new NSMenuItem(dropDown.Text);
				menuItem.Submenu = new NSMenu(dropDown.Text);
				foreach (NMenuItemBase item in menu.Items)
				{
					NMenuItem commandItem = item as NMenuItem;
					menuItem.Submenu.AddItem(commandItem == null ? NSMenuItem.SeparatorItem : CreateNativeItem(commandItem.Command.Text, commandItem.Command));
				}
				mainMenu.AddItem(menuItem);
			}
			foreach (Mac.NMacMenuItem item in m_Owner.m_MenuBar.MenuItems)
			{
				mainMenu.AddItem(CreateNativeItem(item.Title, item.Command));
			}
			NSApplication.SharedApplication.MainMenu = mainMenu;
		}
		protected NMenuItem CreateMenuItem(NImage image, NCommand command)
		{
			return new NMenuItem(image, command);
		}
		protected NMenuSeparator CreateMenuSeparator()
		{
			return new NMenuSeparator();
		}
		private NSMenuItem CreateNativeItem(string title, NCommand command)
		{
			NSMenuItem nativeItem = new NSMenuItem(title);
			nativeItem.Activated += (sender, e) => m_Owner.m_MenuBar.DiagramControl.Commander.Execute(command);
			return nativeItem;
		}
		#endregion

		#region Fields
		private readonly NMacPanelSwitcher m_Owner;
		#endregion
	}

	/// <summary>
	/// The command bars of the diagram panel: the application menu and the file menu.
	/// </summary>
	internal class NMacDiagramUIBuilder : NCommandBarUIBuilder
	{
		protected override void AddMenuDropDownBuilders(NCommandBuilderCollection<NMenuDropDownBuilder> menuDropDownBuilders)
		{
			menuDropDownBuilders.Add(new NMacAppMenuBuilder());
			menuDropDownBuilders.Add(new NDiagramFileMenuBuilder());
		}
	}

	/// <summary>
	/// Opens the preferences window.
	/// </summary>
	internal abstract class NOpenPreferencesCommandAction : NCommandAction
	{
		public override void Execute(NNode target, object parameter)
		{
			NTopLevelWindow preferences = new NTopLevelWindow();
			preferences.Title = NLoc.Get("Preferences");
			preferences.Owner = NWindow.GetFocusedWindowIfNull(null);
			preferences.Open();
		}

		public static readonly NSchema NOpenPreferencesCommandActionSchema = NSchema.Create(typeof(NOpenPreferencesCommandAction), NCommandActionSchema);
	}
}
