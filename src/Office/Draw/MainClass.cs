/*
 * Starts the macOS application. Main initializes AppKit, sends unhandled exceptions from three
 * sources to one handler that shows an error dialog, then Internal configures licensing, modules,
 * rendering and crash reporting and runs the event loop. The static MacStore flag chooses the
 * edition type, skips activation checking and is passed to the application widget.
 */
using System;
using AppKit;
using Foundation;
using ObjCRuntime;

using Nevron.Nov;
using Nevron.Nov.Diagram;
using Nevron.Nov.Graphics;
using Nevron.Nov.Barcode;
using Nevron.Nov.Mac;
using Nevron.Nov.Text;
using Nevron.Nov.UI;
using Nevron.Nov.Internal;

#region namespace Nevron.Nov.Office.Draw
namespace Nevron.Nov.Office.Draw
{
    public class MainClass
    {
        public static bool MacStore;

        public static void Main (string[] args)
        {
			NSApplication.Init();

			AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
			// Exceptions crossing the native boundary are caught here in both directions, managed
			// and Objective-C, besides those raised anywhere in the managed domain.
			Runtime.MarshalManagedException += (sender, arg) => OnUnhandledException(arg.Exception);
			Runtime.MarshalObjectiveCException += (sender, arg) => OnUnhandledException(arg.Exception);

			Internal();
        }

		public static void Internal()
        {
            // MacStore must be set before Internal runs, since it is read only here and at the
            // about dialog.
            if (MacStore)
            {
                NLicenseManager.Instance.SetEditionType(ENEditionType.MacStore);
            }

			NNovApplicationInstaller.Install(
					ENProductGroup.Office,
					NBarcodeModule.Instance,
					NTextModule.Instance,
					NDiagramModule.Instance);

			NUISettings.EnableMultiThreadedPainting = false;
			NUISettings.EnablePaintCache = false;

			// The new widget is not kept; the next line reaches it through NApplication.Instance,
			// cast to this type.
			new NMacDrawApplicationWidget();
			((NMacDrawApplicationWidget)NApplication.Instance).MacStore = MacStore;

			if (!MacStore)
            {
                NApplication.Instance.ActivationManager.CheckActivation();
            }

			NGdiFontManager.Instance = new NMacFontManager();
			NNovRenderer.Instance = new NMacNovRenderer();

			NApplication.Instance.SendExceptionReport += OnSendCrashReport;

			//launch app
			NSApplication.SharedApplication.Delegate = new NMacApplicationDelegate();
			// Run keeps the event loop going until the application quits.
			NSApplication.SharedApplication.Run();
        }

		static void OnUnhandledException(object sender, UnhandledExceptionEventArgs args)
        {
            OnUnhandledException((Exception)args.ExceptionObject);
        }

		static void OnUnhandledException(NSException ex)
        {
			// An NSException carries only its Reason here, so it is wrapped in a managed Exception
			// with a prefix.
			OnUnhandledException(new Exception("NSException: " + ex.Reason));
        }

        static void OnUnhandledException(Exception ex)
        {
			// The dialog is UI, so calls from other threads are posted to the main thread with the
			// exception captured by the lambda.
			if (NSThread.IsMain) {
				ShowExceptionErrorDialog(ex);
			} else {
				new NSObject().InvokeOnMainThread(() => {
					ShowExceptionErrorDialog(ex);
				});
			}
        }

		static void ShowExceptionErrorDialog(Exception ex) {
			var window = new NErrorDialogAlert();
			window.ShowForException(ex);
		}
			
		static void OnSendCrashReport(string subject, string crashReport) {
			NErrorDialogAlert.SendCrashReport(subject, crashReport);
		}
	}
}
#endregion
