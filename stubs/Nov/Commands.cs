// Stand-in for the diagram framework's commands and command bars (Nevron.Nov.UI): commands with
// shortcuts, command actions and the commander that runs them, key presses, and the builders of
// menus (tool bars and the status bar are not built). Menus are plain objects that keep their items.
using System;
using System.Collections.Generic;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;

namespace Nevron.Nov.UI
{
	public enum ENKeyCode
	{
		Comma,
		H,
		Q
	}

	[Flags]
	public enum ENModifierKeys
	{
		None = 0,
		Control = 1,
		Alt = 2
	}

	public class NShortcut
	{
		public NShortcut(ENKeyCode keyCode, ENModifierKeys modifiers) { KeyCode = keyCode; Modifiers = modifiers; }

		public ENKeyCode KeyCode { get; private set; }
		public ENModifierKeys Modifiers { get; private set; }
	}

	public class NCommand
	{
		NCommand(string text, NShortcut shortcut) { Text = text; Shortcut = shortcut; }

		public string Text { get; private set; }
		public NShortcut Shortcut { get; private set; }

		/// <summary>
		/// This stub ignores ownerType and name, so commands are told apart only by reference,
		/// while the library registers each command under its owner type and name.
		/// </summary>
		public static NCommand Create(Type ownerType, string name, string text, NShortcut shortcut) { return new NCommand(text, shortcut); }
	}

	public class NKeyEventArgs : NEventArgs
	{
		public NKeyEventArgs(ENKeyCode keyCode, ENModifierKeys modifiers) { KeyCode = keyCode; Modifiers = modifiers; }

		public ENKeyCode KeyCode { get; private set; }
		public ENModifierKeys Modifiers { get; private set; }
	}

	public abstract class NCommandAction : NNode
	{
		public static readonly NSchema NCommandActionSchema = NSchema.Create(typeof(NCommandAction), NNodeSchema);

		public abstract NCommand GetCommand();
		public abstract void Execute(NNode target, object parameter);
	}

	/// <summary>Runs the command actions added to it on its target.</summary>
	public class NCommander : NNode
	{
		readonly List<NCommandAction> m_Actions = new List<NCommandAction>();
		readonly NNode m_Target;

		public NCommander(NNode target) { m_Target = target; }

		public void Add(NCommandAction action) { m_Actions.Add(action); }
		public void AddChild(NCommandAction action) { m_Actions.Add(action); }
		public void Remove(NCommandAction action) { m_Actions.Remove(action); }

		public NCommandAction GetCommandAction(NCommand command) { return m_Actions.Find(action => action.GetCommand() == command); }

		/// <summary>Runs the command's action, if there is one.</summary>
		public void Execute(NCommand command, object parameter = null)
		{
			GetCommandAction(command)?.Execute(m_Target, parameter);
		}

		/// <summary>Runs the action whose command has the pressed shortcut.</summary>
		public void OnKeyDown(NKeyEventArgs args)
		{
			NCommandAction action = m_Actions.Find(a =>
			{
				NShortcut shortcut = a.GetCommand().Shortcut;
				return shortcut != null && shortcut.KeyCode == args.KeyCode && shortcut.Modifiers == args.Modifiers;
			});
			if (action == null) return;
			action.Execute(m_Target, null);
			args.Cancel = true;
		}
	}

	public abstract class NMenuItemBase
	{
	}

	public class NMenuItem : NMenuItemBase
	{
		/// <summary>
		/// The image is dropped in this stub, while a library menu item shows it beside the
		/// command's text.
		/// </summary>
		public NMenuItem(NImage image, NCommand command) { Command = command; }

		public NCommand Command { get; private set; }
	}

	public class NMenuSeparator : NMenuItemBase
	{
	}

	public class NMenuItemCollection : List<NMenuItemBase>
	{
	}

	public class NMenu
	{
		public readonly NMenuItemCollection Items = new NMenuItemCollection();
	}

	public class NMenuDropDown : NMenu
	{
		public NMenuDropDown(string name, string text) { Name = name; Text = text; }

		public string Name { get; private set; }
		public string Text { get; private set; }
	}

	public class NMenuBar
	{
		public readonly List<NMenuDropDown> Items = new List<NMenuDropDown>();
	}

	public abstract class NCommandBuilder
	{
		protected NCommandBuilder(string name, string text) { Name = name; Text = text; }

		public string Name { get; private set; }
		public string Text { get; private set; }
	}

	public class NCommandBuilderCollection<T> : List<T> where T : NCommandBuilder
	{
		public int IndexOf(string name) { return FindIndex(builder => builder.Name == name); }
	}

	public class NMenuDropDownBuilder : NCommandBuilder
	{
		public NMenuDropDownBuilder(string name, string text) : base(name, text) { }

		public NMenuDropDown Build()
		{
			NMenuDropDown dropDown = new NMenuDropDown(Name, Text);
			AddItems(dropDown.Items);
			return dropDown;
		}

		protected virtual void AddItems(NMenuItemCollection items) { }

		protected NMenuItem CreateMenuItem(NImage image, NCommand command) { return new NMenuItem(image, command); }
		protected NMenuSeparator CreateMenuSeparator() { return new NMenuSeparator(); }
	}

	public class NToolBarBuilder : NCommandBuilder
	{
		public NToolBarBuilder(string name, string text) : base(name, text) { }
	}

	public class NStatusBarBuilder : NCommandBuilder
	{
		public NStatusBarBuilder() : base("StatusBar", "Status Bar") { }
	}

	/// <summary>Builds the command bars of a widget; the stand-in builds its menu bar alone.</summary>
	public class NCommandBarUIBuilder
	{
		public virtual NMenuBar CreateMenuBar()
		{
			NCommandBuilderCollection<NMenuDropDownBuilder> builders = new NCommandBuilderCollection<NMenuDropDownBuilder>();
			AddMenuDropDownBuilders(builders);
			NMenuBar menuBar = new NMenuBar();
			foreach (NMenuDropDownBuilder builder in builders) menuBar.Items.Add(builder.Build());
			return menuBar;
		}

		protected virtual void AddMenuDropDownBuilders(NCommandBuilderCollection<NMenuDropDownBuilder> menuDropDownBuilders) { }

		protected virtual void AddToolBarBuilders(NCommandBuilderCollection<NToolBarBuilder> toolBarBuilders) { }

		protected virtual NStatusBarBuilder CreateStatusBarBuilder() { return new NStatusBarBuilder(); }
	}

	/// <summary>The application menu's place in a menu bar; on the Mac the native menu builder fills it.</summary>
	public class NMacAppMenuBuilder : NMenuDropDownBuilder
	{
		public const string MenuAppName = "App";

		public NMacAppMenuBuilder() : base(MenuAppName, "") { }
	}

	/// <summary>Shows one of its panels at a time.</summary>
	public class NSwitchPanel : NWidget
	{
		int m_VisibleIndex = -1;

		public void Add(NWidget panel) { AddVisualChild(panel); }

		/// <summary>
		/// This stub only stores the index and raises VisibleIndexChanged, while the library's
		/// switch panel shows only the panel at that index; here every added panel stays a visual
		/// child whatever the index, and no range check is made.
		/// </summary>
		public int VisibleIndex
		{
			get { return m_VisibleIndex; }
			set
			{
				if (value == m_VisibleIndex) return;
				m_VisibleIndex = value;
				VisibleIndexChanged?.Invoke(new NValueChangeEventArgs(value));
			}
		}

		public event Action<NValueChangeEventArgs> VisibleIndexChanged;
	}

	public static class NUISettings
	{
		public static bool EnableMultiThreadedPainting = true;
		public static bool EnablePaintCache = true;
	}

	public enum ENUITheme
	{
		Light
	}

	/// <summary>Asks the application to quit.</summary>
	public class NQuitRequest
	{
		public NQuitRequest(NApplication application)
		{
			Application = application;
			application.QuitRequest = this;
		}

		public NApplication Application { get; private set; }
	}
}
