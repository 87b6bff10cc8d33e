// Stand-in for the diagram framework's Mac integration (Nevron.Nov.Mac, and the font manager and
// renderer slots in Nevron.Nov.Graphics) and its presentation mode (Nevron.Nov.Presentation): an
// AppKit view that hosts a root widget, native menu items, the font manager and renderer that the
// Mac program installs (they hold nothing: there is no drawing here), and the presentation window
// with the action that opens it.
using AppKit;
using Nevron.Nov.Diagram;
using Nevron.Nov.Diagram.DrawingCommands;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;

namespace Nevron.Nov.Graphics
{
	public class NGdiFontManager
	{
		public static NGdiFontManager Instance { get; set; }
	}

	public class NNovRenderer
	{
		public static NNovRenderer Instance { get; set; }
	}
}

namespace Nevron.Nov.Mac
{
	public class NMacFontManager : NGdiFontManager
	{
	}

	public class NMacNovRenderer : NNovRenderer
	{
	}

	/// <summary>An AppKit view that hosts a root widget in a document of its own.</summary>
	public class NNovWidgetHost : NSView, INVisualHost
	{
		public NNovWidgetHost(NWidget widget)
		{
			Widget = widget;
			widget.Host = this;
			new NGenericDocument<NWidget>().Content = widget;
		}

		public NWidget Widget { get; private set; }

		public NPoint ScreenToRoot(NPoint screenPoint) { return new NPoint(screenPoint.X - Frame.X, screenPoint.Y - Frame.Y); }

		/// <summary>Hands a key press to the hosted widget, as the view does for the keyboard's.</summary>
		public void OnKeyDown(NKeyEventArgs args) { Widget.OnKeyDown(args); }
	}

	/// <summary>A native menu item that a widget adds to its menu bar.</summary>
	public class NMacMenuItem
	{
		public NMacMenuItem(string title, NCommand command) { Title = title; Command = command; }

		public string Title { get; private set; }
		public NCommand Command { get; private set; }
	}

}

namespace Nevron.Nov.Presentation
{
	public class NPresentationWindow : NTopLevelWindow
	{
	}

	/// <summary>Shows the drawing view's drawing in a presentation window.</summary>
	public class NViewPresentationCommandAction : NDrawingCommandAction
	{
		public static readonly NSchema NViewPresentationCommandActionSchema = NSchema.Create(typeof(NViewPresentationCommandAction), NDrawingCommandActionSchema);

		public override NCommand GetCommand() { return NDrawingView.ViewPresentationCommand; }

		public override void Execute(NNode target, object parameter)
		{
			CreatePresentationWindow(NWindow.GetFocusedWindowIfNull(null)).Open();
		}

		protected virtual NPresentationWindow CreatePresentationWindow(NWindow ownerWindow)
		{
			return new NPresentationWindow { Owner = ownerWindow, Title = NLoc.Get("Presentation") };
		}
	}
}
