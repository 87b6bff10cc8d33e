using System.IO;
using Nevron.Nov.Diagram;
using Nevron.Nov.Dom;
using Nevron.Nov.Mac;
using Nevron.Nov.Office;
using Nevron.Nov.Office.Draw;
using Nevron.Nov.Presentation;
using Nevron.Nov.UI;

namespace Nevron.Nov.Internal
{
	/// <summary>
	/// The arguments that initialise a main widget and its diagram control.
	/// </summary>
	internal class NMainWidgetInitArgs
	{
	}

	/// <summary>
	/// A main widget with a diagram control: it creates the control and says whether its window
	/// may close.
	/// </summary>
	internal interface INMainWidget<TControl>
	{
		TControl CreateDiagramControl(NMainWidgetInitArgs initArgs);
		bool CanClose();
	}

	/// <summary>
	/// A main widget that adds native menu items to its menu bar.
	/// </summary>
	internal interface INMacMenuBarOwner
	{
		void AddMenuItem(NMacMenuItem menuItem);
	}

	/// <summary>
	/// The diagram control: a drawing view and the commander that runs the commands on it.
	/// </summary>
	internal class NDiagramControl : NWidget
	{
		#region Constructors
		public NDiagramControl(NMainWidgetInitArgs initArgs)
		{
			DrawingView = new NDrawView();
			AddVisualChild(DrawingView);
			Commander = new NCommander(this);
			BuildCommander(Commander);
		}
		#endregion

		#region Properties
		public NDrawView DrawingView { get; private set; }
		public NCommander Commander { get; private set; }
		#endregion

		#region Protected Overridable
		/// <summary>
		/// Adds the command actions: the presentation and the about dialog.
		/// </summary>
		protected virtual void BuildCommander(NCommander commander)
		{
			commander.Add(new NViewPresentationCommandAction());
			commander.Add(new NAboutCommandAction());
		}
		#endregion

		#region Nested Types
		/// <summary>
		/// Opens the about dialog of the main widget's window.
		/// </summary>
		private class NAboutCommandAction : NCommandAction
		{
			public override NCommand GetCommand()
			{
				return AboutCommand;
			}
			public override void Execute(NNode target, object parameter)
			{
				((NMacMainWidget)target.GetFirstAncestor(NMacMainWidget.NMacMainWidgetSchema)).ShowAboutDialog();
			}
		}
		#endregion

		#region Static
		public static readonly NCommand AboutCommand = NCommand.Create(typeof(NDiagramControl), "About", NLoc.Get("About MyDraw"), null);
		public static readonly NSchema NDiagramControlSchema = NSchema.Create(typeof(NDiagramControl), NNode.NNodeSchema);
		#endregion
	}

	/// <summary>
	/// The native menu bar of a main widget: the menu items that it adds.
	/// </summary>
	internal class NMacMenuBar : NNode
	{
		public NMacMenuBar(NDiagramControl diagramControl)
		{
			DiagramControl = diagramControl;
		}

		public NDiagramControl DiagramControl { get; private set; }
		public readonly System.Collections.Generic.List<NMacMenuItem> MenuItems = new System.Collections.Generic.List<NMacMenuItem>();
	}

	/// <summary>
	/// The Mac program's main widget: a home screen panel (0) and a diagram panel (1), one of them
	/// shown; it reaches its window through the window adapter.
	/// </summary>
	internal abstract class NMacMainWidget : NOfficeWidget, INMainWidget<NDiagramControl>
	{
		#region Constructors
		protected NMacMainWidget()
		{
			m_SwitchPanel = new NSwitchPanel();
			m_SwitchPanel.VisibleIndexChanged += OnVisibleIndexChanged;
			AddVisualChild(m_SwitchPanel);
			Initialize(new NMainWidgetInitArgs());
		}
		#endregion

		#region Properties
		public ENUITheme UITheme { get; set; }
		/// <summary>
		/// How many windows the application has.
		/// </summary>
		public int WindowAmount { get; set; }
		#endregion

		#region Public Methods
		/// <summary>
		/// Creates the panels, the home screen and the diagram control, and the command bars.
		/// </summary>
		public virtual void Initialize(NMainWidgetInitArgs initArgs)
		{
			if (m_DiagramControl == null)
			{
				m_DiagramControl = CreateDiagramControl(initArgs);
			}
			m_SwitchPanel.Add(new NLabel(NLoc.Get("Open a drawing or a library to start.")));
			m_SwitchPanel.Add(m_DiagramControl);
			m_DiagramControl.DrawingView.DocumentChanged += OnDocumentChanged;
			CreateUIBuilder().CreateMenuBar();
		}
		/// <summary>
		/// Sets the window that hosts the widget; the window joins the application's windows.
		/// </summary>
		public void SetWindowAdapter(INDrawWindow windowAdapter)
		{
			m_WindowAdapter = windowAdapter;
			windowAdapter.WindowTitle = "MyDraw";
			((NMacDrawApplicationWidget)NApplication.Instance).AddWindow(windowAdapter);
		}
		/// <summary>
		/// What happens once the window is set up: it takes the state that the last closed window
		/// had, and shows the diagram when a drawing is open, else the home screen.
		/// </summary>
		public void ConfigureNextTasks()
		{
			if (s_LastWindowState != null)
			{
				m_WindowAdapter.WindowState = s_LastWindowState;
			}
			m_SwitchPanel.VisibleIndex = m_DiagramControl.DrawingView.Document == null ? 0 : 1;
		}
		/// <summary>
		/// The window may close.
		/// </summary>
		public bool CanClose()
		{
			return true;
		}
		/// <summary>
		/// The window closes, by its close button or not: it leaves the application's windows, and
		/// its state is kept for the next window.
		/// </summary>
		public void OnWindowWillClose()
		{
			s_LastWindowState = m_WindowAdapter.WindowState;
			((NMacDrawApplicationWidget)NApplication.Instance).RemoveWindow(m_WindowAdapter);
		}
		#endregion

		#region Internal Methods
		internal void ShowAboutDialog()
		{
			m_WindowAdapter.NewAboutDialog().Open();
		}
		#endregion

		#region Protected Overridable
		protected abstract NDiagramControl CreateDiagramControl(NMainWidgetInitArgs initArgs);
		protected virtual NCommandBarUIBuilder CreateUIBuilder()
		{
			return new NCommandBarUIBuilder();
		}
		/// <summary>
		/// The shown panel changed.
		/// </summary>
		protected virtual void OnVisibleIndexChanged(NValueChangeEventArgs args)
		{
		}
		protected override INDocumentView GetDocumentView()
		{
			return m_DiagramControl.DrawingView;
		}
		#endregion

		#region Implementation
		NDiagramControl INMainWidget<NDiagramControl>.CreateDiagramControl(NMainWidgetInitArgs initArgs)
		{
			return CreateDiagramControl(initArgs);
		}
		/// <summary>
		/// A drawing opened: the window takes its title and the diagram shows.
		/// </summary>
		private void OnDocumentChanged(NDrawingDocument document)
		{
			m_WindowAdapter.WindowTitle = document.Title ?? Path.GetFileNameWithoutExtension(document.FilePath);
			m_SwitchPanel.VisibleIndex = 1;
		}
		#endregion

		#region Fields
		/// <summary>
		/// The diagram control.
		/// </summary>
		protected NDiagramControl m_DiagramControl;
		/// <summary>
		/// Shows the home screen or the diagram.
		/// </summary>
		protected readonly NSwitchPanel m_SwitchPanel;
		private INDrawWindow m_WindowAdapter;
		private static NWindowState s_LastWindowState;
		#endregion

		#region Schema
		public static readonly NSchema NMacMainWidgetSchema = NSchema.Create(typeof(NMacMainWidget), NNode.NNodeSchema);
		#endregion
	}
}
