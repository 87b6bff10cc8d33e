/*
 * A titled, closable, resizable Cocoa window that hosts the drawing application's panel switcher.
 * It implements INDrawWindow by forwarding theme, window count and document view to that widget,
 * and title, state and closing to the window itself. The constructor builds the hosted widget and
 * registers it with the activation manager and the application; if any step throws, it shows a
 * label with the error message and stack trace instead. Window state round-trips through
 * NMacWindowState, and the about dialog depends on MainClass.MacStore.
 */
using System;
using AppKit;
using CoreGraphics;
using Foundation;

using Nevron.Nov;
using Nevron.Nov.Mac;
using Nevron.Nov.UI;
using Nevron.Nov.Office;
using Nevron.Nov.Internal;

#region namespace Nevron.Nov.Office.Draw
namespace Nevron.Nov.Office.Draw
{
	/// <summary>
	/// Class NMainWindow.
	/// Inherits <see cref="T:AppKit.NSWindow" />
	/// </summary>
	public class NMainWindow : NSWindow, INDrawWindow
	{
        internal NMacPanelSwitcher MainWidget;

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="T:Nevron.Nov.Office.Draw.NMainWindow"/> class.
		/// </summary>
		public NMainWindow() : base(new CGRect(0, 0, 400, 400), NSWindowStyle.Titled | NSWindowStyle.Closable | NSWindowStyle.Miniaturizable | NSWindowStyle.Resizable, NSBackingStore.Buffered, false)
		{
			// The 400 by 400 frame from the base constructor is only a starting point; the window
			// begins zoomed and can't be resized below 200 by 300.
			this.IsZoomed = true;
			this.MinSize = new CGSize(200, 300);

			try
			{
				var hostWidget = new NNovWidgetHost(new NMacPanelSwitcher());
				this.ContentView = hostWidget;

                // MainWidget is assigned only on this path; when the catch block runs instead, it
                // stays null.
                MainWidget = (NMacPanelSwitcher)hostWidget.Widget;

                MainWidget.SetWindowAdapter(this);

				// The widget gets this window as its adapter before its document is evaluated.
				MainWidget.OwnerDocument.Evaluate();

				// Each new window assigns its own document view, so the manager holds the view of
				// the most recently created window.
				NApplication.Instance.ActivationManager.DocumentView = MainWidget.DocumentView;

                var mydraw = (NMacDrawApplicationWidget)NApplication.Instance;
                mydraw.SetDimmedHostWidget();

                MainWidget.ConfigureNextTasks();
			}
			catch (Exception ex)
			{
				// The fallback content shows the message and stack trace so that a failed load is
				// visible in the window itself.
				this.ContentView = new NNovWidgetHost(
					new NLabel("Failed to load NMacDrawApplicationWidget. Message [" + ex.Message + "], Stack trace [" + ex.StackTrace + "]"));
			}  

			// Set outside the try, so both the normal and the fallback window get the delegate.
			this.Delegate = new NMainWindowDelegate(this);
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Gets the resource directory.
		/// </summary>
		/// <returns></returns>
		private string GetResourceDirectory()
		{
			NSBundle bundle = NSBundle.MainBundle;
			if (bundle == null)
				return null;

			return bundle.BundlePath;
		}
		#endregion

        #region Implementation of INDrawWindow
        ENUITheme INDrawWindow.UITheme
        {
            get
            {
                return MainWidget.UITheme;
            }
            set
            {
                MainWidget.UITheme = value;
            }
        }

        int INDrawWindow.WindowAmount
        {
            get
            {
                return MainWidget.WindowAmount;
            }
            set
            {
                MainWidget.WindowAmount = value;
            }
        }

        string INDrawWindow.WindowTitle
        {
            get
            {
                return this.Title;
            }
            set
            {
                this.Title = value;
            }
        }

        INDocumentView INDrawWindow.DocumentView
        {
            get
            {
                return MainWidget.DocumentView;
            }
        }

        NWindowState INDrawWindow.WindowState
        {
            get
            {
                // Each read builds a fresh snapshot of the current frame and zoom state.
                return new NMacWindowState(this);
            }

            set
            {
                // Any state that is not an NMacWindowState is ignored without an error.
                var windowState = value as NMacWindowState;
                if (windowState == null)
                    return;

                windowState.SetWindow(this);
            }
        }

        void INDrawWindow.CloseWindow()
        {
            this.Close();
        }

        void INDrawWindow.OpenHelp()
        {
#pragma warning disable 612, 618
            NApplication.OpenUrl("https://docs.diagram-editor.example/help");
#pragma warning restore 612, 618
        }

        NTopLevelWindow INDrawWindow.NewAboutDialog()
        {
            // The parent is chosen by GetFocusedWindowIfNull from the widget's owner window.
            var parentWindow = NWindow.GetFocusedWindowIfNull(MainWidget.OwnerWindow);

            // Store builds show the store about dialog with a review link; other builds show the
            // standard one.
            if (MainClass.MacStore)
            {
                var storeInfo = NApplication.CreateTopLevelWindow<NDrawStoreAboutDialog>(parentWindow);
                storeInfo.ReviewUrl = "https://itunes.apple.com/us/app/mydraw/idYOUR_APP_ID?action=write-review";
                return storeInfo;
            }
            else
                return NApplication.CreateTopLevelWindow<NDrawAboutDialog>(parentWindow);          
        }

        #endregion
    }
}
#endregion
