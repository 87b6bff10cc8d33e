// Stand-in for the diagram framework's user interface types (Nevron.Nov.UI): the application
// object, widgets that keep what is set on them, windows, message boxes and the activation manager.
// Nothing is rendered; a top level window opened while a form of the program shows is shown as a
// form with its title, whose widget host outlines its content as the main window's does; while a
// window of the Mac program is open, it is an AppKit window that hosts its content.
using System;
using System.Collections.Generic;
using System.Linq;
using Nevron.Nov.Dom;

namespace Nevron.Nov
{
	public static class NApplicationExtensions
	{
		/// <summary>The signed-in user's email, with or without an application; sign-in is not part of the stand-in, so there is none.</summary>
		public static string lUnb(this UI.NApplication application) { return string.Empty; }
	}
}

namespace Nevron.Nov.UI
{
	public class NApplication
	{
		public static NApplication Instance { get; private set; }

		/// <summary>Set when the application must close during start-up; nothing in the stand-in sets it.</summary>
		public static bool hISb;

		public static Networking.CloudStorage.NCloudStorageService[] CloudStorageServices;
		public static Compiler.NRoslynCompilerService CompilerService;

		public NApplication()
		{
			Instance = this;
			ActivationManager = new NActivationManager();
		}

		public NActivationManager ActivationManager { get; private set; }
		public NActivationManager jvnb { get { return ActivationManager; } }

		/// <summary>Raised when a crash report is requested: the user's email and the report.</summary>
		public event Action<string, string> SendExceptionReport;

		public void RequestExceptionReport(string userEmail, string report)
		{
			SendExceptionReport?.Invoke(userEmail, report);
		}

		public NQuitRequest QuitRequest { get; internal set; }

		public static T CreateTopLevelWindow<T>(NWindow ownerWindow) where T : NTopLevelWindow, new()
		{
			return new T { Owner = ownerWindow };
		}

		public static readonly List<string> OpenedUrls = new List<string>();

		[Obsolete]
		public static void OpenUrl(string url) { OpenedUrls.Add(url); }
	}

	/// <summary>Checks the activation of the running product; the stand-in never finds one.</summary>
	public class NActivationManager
	{
		public Office.INDocumentView DocumentView { get; set; }

		/// <summary>True once a check found no licence: the activation then shows over the document view's host.</summary>
		public bool IsActivationShown { get; private set; }

		public bool CheckActivation()
		{
			IsActivationShown = !NLicenseManager.Instance.IsLicensed;
			return !IsActivationShown;
		}

		/// <summary>Updates the licence state; the stand-in's never changes.</summary>
		public void ArUd(bool state) { }
	}

	public class NWidget : NVisual
	{
		public bool Enabled { get; set; } = true;

		/// <summary>There is no keyboard here to take the focus.</summary>
		public void Focus() { }

		protected internal virtual void OnKeyDown(NKeyEventArgs args) { }
	}

	public class NWindow : NNode
	{
		public static NWindow FocusedWindow { get; set; }

		public static NWindow GetFocusedWindowIfNull(NWindow window) { return window ?? FocusedWindow; }
	}

	public class NTopLevelWindow : NWindow
	{
		System.Windows.Forms.Form m_Form;
		AppKit.NSWindow m_NSWindow;

		public NWindow Owner { get; set; }
		public string Title { get; set; }
		public NWidget Content { get; set; }
		public bool IsOpen { get; private set; }

		public event Action<NEventArgs> Closed;

		/// <summary>Opens the window, which becomes the focused window.</summary>
		public void Open()
		{
			IsOpen = true;
			FocusedWindow = this;
			if (System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Any(form => form.Visible))
			{
				m_Form = new System.Windows.Forms.Form { Text = Title };
				if (Content != null) m_Form.Controls.Add(new Windows.Forms.NNovWidgetHost<NWidget>(Content) { Dock = System.Windows.Forms.DockStyle.Fill });
				m_Form.FormClosed += (sender, e) => Close();
				m_Form.Show();
			}
			else if (AppKit.NSApplication.SharedApplication.Windows.Length > 0)
			{
				m_NSWindow = new AppKit.NSWindow { Title = Title };
				if (Content != null) m_NSWindow.ContentView = new Mac.NNovWidgetHost(Content);
			}
		}

		public void Close()
		{
			if (!IsOpen) return;
			IsOpen = false;
			if (FocusedWindow == this) FocusedWindow = null;
			if (m_Form != null && !m_Form.IsDisposed) m_Form.Close();
			m_NSWindow?.Close();
			Closed?.Invoke(new NEventArgs { EventPhase = ENEventPhase.AtTarget });
		}
	}

	public class NFileDialogFileType
	{
		public readonly string Name;
		public readonly string[] Extensions;

		public NFileDialogFileType(string name, string[] extensions) { Name = name; Extensions = extensions; }
	}

	public class NLabel : NWidget
	{
		public NLabel() { }
		public NLabel(string text) { Text = text; }

		public string Text { get; set; }
	}

	public class NTextBox : NWidget
	{
		public string Text { get; set; } = string.Empty;
	}

	public class NButton : NWidget
	{
		public NButton(string text) { Text = text; }

		public string Text { get; set; }

		public event Action<NEventArgs> Click;

		public void PerformClick()
		{
			if (Enabled) Click?.Invoke(new NEventArgs { EventPhase = ENEventPhase.AtTarget });
		}
	}

	public class NComboBox : NWidget
	{
		public readonly List<object> Items = new List<object>();

		public int SelectedIndex { get; set; } = -1;

		public object SelectedItem { get { return SelectedIndex < 0 ? null : Items[SelectedIndex]; } }
	}

	public class NStackPanel : NWidget
	{
		readonly List<NWidget> m_Items = new List<NWidget>();

		public IList<NWidget> Items { get { return m_Items.AsReadOnly(); } }

		public void Add(NWidget widget)
		{
			m_Items.Add(widget);
			AddVisualChild(widget);
		}

		public void Clear()
		{
			m_Items.Clear();
			ClearVisualChildren();
		}

		/// <summary>Lays the items out from the top, one row each.</summary>
		protected override void OnBoundsChanged()
		{
			for (int i = 0; i < m_Items.Count; i++) m_Items[i].Bounds = new Graphics.NRectangle(0, i * RowHeight, Bounds.Width, RowHeight);
		}

		const double RowHeight = 22;
	}

	/// <summary>Message boxes, shown as Windows Forms message boxes.</summary>
	public static class NMessageBox
	{
		public static void ShowInformation(string text, string caption)
		{
			System.Windows.Forms.MessageBox.Show(text, caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
		}

		public static void ShowError(string text, string caption)
		{
			System.Windows.Forms.MessageBox.Show(text, caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
		}
	}
}
