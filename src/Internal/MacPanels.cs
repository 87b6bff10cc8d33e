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
	internal class жСв
	{
	}

	/// <summary>
	/// A main widget with a diagram control: it creates the control and says whether its window
	/// may close.
	/// </summary>
	internal interface сСв<TControl>
	{
		TControl ыСв(жСв initArgs);
		bool цСв();
	}

	/// <summary>
	/// A main widget that adds native menu items to its menu bar.
	/// </summary>
	internal interface ЪЬс
	{
		void ХЬс(NMacMenuItem menuItem);
	}

	/// <summary>
	/// The diagram control: a drawing view and the commander that runs the commands on it.
	/// </summary>
	internal class кцп : NWidget
	{
		#region Constructors
		public кцп(жСв initArgs)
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
				return юцп;
			}
			public override void Execute(NNode target, object parameter)
			{
				((чхп)target.GetFirstAncestor(чхп.чхпSchema)).ShowAboutDialog();
			}
		}
		#endregion

		#region Static
		public static readonly NCommand юцп = NCommand.Create(typeof(кцп), "About", NLoc.Get("About MyDraw"), null);
		public static readonly NSchema кцпSchema = NSchema.Create(typeof(кцп), NNode.NNodeSchema);
		#endregion
	}

	/// <summary>
	/// The native menu bar of a main widget: the menu items that it adds.
	/// </summary>
	internal class ЭЬс : NNode
	{
		public ЭЬс(кцп diagramControl)
		{
			DiagramControl = diagramControl;
		}

		public кцп DiagramControl { get; private set; }
		public readonly System.Collections.Generic.List<NMacMenuItem> ЫЬс = new System.Collections.Generic.List<NMacMenuItem>();
	}

	/// <summary>
	/// The Mac program's main widget: a home screen panel (0) and a diagram panel (1), one of them
	/// shown; it reaches its window through the window adapter.
	/// </summary>
	internal abstract class чхп : NOfficeWidget, сСв<кцп>
	{
		#region Constructors
		protected чхп()
		{
			ыхп = new NSwitchPanel();
			ыхп.VisibleIndexChanged += щхп;
			AddVisualChild(ыхп);
			уСв(new жСв());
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
		public virtual void уСв(жСв initArgs)
		{
			if (еаг == null)
			{
				еаг = ыСв(initArgs);
			}
			ыхп.Add(new NLabel(NLoc.Get("Open a drawing or a library to start.")));
			ыхп.Add(еаг);
			еаг.DrawingView.DocumentChanged += OnDocumentChanged;
			щСв().CreateMenuBar();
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
			ыхп.VisibleIndex = еаг.DrawingView.Document == null ? 0 : 1;
		}
		/// <summary>
		/// The window may close.
		/// </summary>
		public bool цСв()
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
		protected abstract кцп ыСв(жСв initArgs);
		protected virtual NCommandBarUIBuilder щСв()
		{
			return new NCommandBarUIBuilder();
		}
		/// <summary>
		/// The shown panel changed.
		/// </summary>
		protected virtual void щхп(NValueChangeEventArgs args)
		{
		}
		protected override INDocumentView GetDocumentView()
		{
			return еаг.DrawingView;
		}
		#endregion

		#region Implementation
		кцп сСв<кцп>.ыСв(жСв initArgs)
		{
			return ыСв(initArgs);
		}
		/// <summary>
		/// A drawing opened: the window takes its title and the diagram shows.
		/// </summary>
		private void OnDocumentChanged(NDrawingDocument document)
		{
			m_WindowAdapter.WindowTitle = document.Title ?? Path.GetFileNameWithoutExtension(document.FilePath);
			ыхп.VisibleIndex = 1;
		}
		#endregion

		#region Fields
		/// <summary>
		/// The diagram control.
		/// </summary>
		protected кцп еаг;
		/// <summary>
		/// Shows the home screen or the diagram.
		/// </summary>
		protected readonly NSwitchPanel ыхп;
		private INDrawWindow m_WindowAdapter;
		private static NWindowState s_LastWindowState;
		#endregion

		#region Schema
		public static readonly NSchema чхпSchema = NSchema.Create(typeof(чхп), NNode.NNodeSchema);
		#endregion
	}
}
