/*
 * Configures the drawing application host: it installs cloud storage, the diagram module and a
 * compiler service, and supplies the product key, the help path and server-related launch
 * defaults. It also handles crash reports in two steps. SendCrashReport first reads the error log
 * and skips sending when the same error text is already in it. SendCrashReportToServer then posts
 * the report and, only on success, appends the error to that log, which is what lets the first
 * step spot a repeat.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Nevron.Nov;
using Nevron.Nov.CloudStorage.DropBox;
using Nevron.Nov.Compiler;
using Nevron.Nov.Networking.CloudStorage;
using Nevron.Nov.Networking.CloudStorage.GoogleDrive;
using Nevron.Nov.UI;
using Nevron.Nov.Windows.Forms;
using Nevron.Nov.Diagram;
using Nevron.Nov.Presentation;
using Nevron.Nov.Office;
using Nevron.Nov.Office.Draw;
using Nevron.Nov.Presentation.Office;

namespace Nevron.Nov.Internal
{
	/// <summary>
	/// MyDraw specific NApplicationHostBase.
	/// </summary>
	internal class DrawApplication : NApplicationHostBase<NDrawApplication, DrawDocumentHost>
	{	
		#region Fields
		/// <summary>
		/// The diagram module 
		/// </summary>
		public const string DiagramAssemblyName = "Nevron.Nov.Diagram";
		#endregion
	
		#region Constructors And Destructors
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="hasSplashScreen">True to display a splash screen.</param>
		/// <param name="commandLineArgs">Command line arguments.</param>
		internal DrawApplication(bool hasSplashScreen, string[] commandLineArgs) 
			: base(hasSplashScreen, commandLineArgs)	
		{
		}		
		#endregion

		#region Overrides
		/// <summary>
		/// Fulfills at once, so nothing is awaited before the UI is initialized.
		/// </summary>
		public override NPromise<NUndefined> OnBeforeInitUIAsync()
		{
			return NPromise<NUndefined>.Create((promise) =>
			{
				promise.Fulfill(NUndefined.Instance);
			});
		}
		public override bool CanSendCrashReport()
		{
			return true;
		}
		/// <summary>
		/// A KeyNotFoundException from reading the log still leads to sending the report. Any other
		/// read failure shows the save-to-file fallback message instead.
		/// </summary>
		public override void SendCrashReport(string userNameOrEmail, string error)
		{
			NErrorLog.ReadErrorLog()
				.Then(errorLog =>
				{
					if (errorLog != null && errorLog.Contains(error))
					{
						MessageBox.Show(NLoc.Get("This crash report has already been sent."), NLoc.Get("Crash Report Already Sent"), MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					else
					{
						SendCrashReportToServer(userNameOrEmail, error);
					}
				},
				ex =>
				{
					if (ex is KeyNotFoundException)
					{
						SendCrashReportToServer(userNameOrEmail, error);
					}
					else
					{
						ShowSendFailedMessage();
					}
				});
		}
		protected override string GetProductKey()
		{
			return NEL.Get("mJ019PMQxHX6rFA=");
		}
		/// <summary>
		/// The help file is expected beside the executable, in the startup folder.
		/// </summary>
		protected override string GetHelpFilePath()
		{
			return Path.Combine(Application.StartupPath, "MyDraw.chm");
		}
		/// <summary>
		/// Cloud storage services are assigned first. Then the Draw product group is installed with
		/// the diagram module and its dependencies, and the Roslyn-based compiler service is set
		/// last.
		/// </summary>
		protected override void InstallNOV()
		{
			string productName = NOfficeApplication.Instance.ProductName;
			NApplication.CloudStorageServices = new NCloudStorageService[]
			{
				new NGoogleDriveService(productName, NResources.RSTR_CloudStorage_GoogleDriveClientSecretDesktop_json.Data),
				new NDropBoxService(NResources.RSTR_CloudStorage_DropBoxClientSecret_json.Data)
			};
			NNovApplicationInstaller.Install(ENProductGroup.Draw, NDiagramModule.InstanceAndDependencies);
			NApplication.CompilerService = new NRoslynCompilerService();
		}
		/// <summary>
		/// Starts from the base defaults and adds the server address, server resource use and
		/// web-service licensing on top of them.
		/// </summary>
		protected override NIniMap CreateDefaultLaunchSettings()
		{
			NIniMap defaultLaunchSettings = base.CreateDefaultLaunchSettings();
			defaultLaunchSettings.Set("ServerBaseUri", "https://app.sketchhost.example/");
			defaultLaunchSettings.Set("UseServerResources", "true");
			defaultLaunchSettings.Set("LicensingMode", ENOfficeApplicationLicensingMode.WebService.ToString());
			return defaultLaunchSettings;
		}
		#endregion

		#region Misc
		private static void SendCrashReportToServer(string userNameOrEmail, string error)
		{
			string text = error;
			if (!string.IsNullOrEmpty(userNameOrEmail))
			{
				// With a non-empty name U, the text becomes the error, a newline, a separator
				// line, a newline and "Reported by: U". A null or empty name leaves the error text
				// unchanged.
				text = text + Environment.NewLine + "==================================================" + Environment.NewLine + "Reported by: " + userNameOrEmail;
			}
			// The catch covers only exceptions thrown while starting the request. Failures of the
			// request itself arrive in onReject.
			try
			{
				NOfficeApplication.Instance.ServerProxy.ReportErrorAsync(text)
				.Then(onResolve: (NUndefined ud) =>
				{
					// The original error is logged, not the augmented text, because that is what
					// SendCrashReport later matches against.
					NErrorLog.LogError(error);
					NMessageBox.ShowInformation(NLoc.Get("Crash report sent successfully."), NLoc.Get("Crash Report Sent"));
				}, onReject: (Exception ex) =>
				{
					NMessageBox.ShowError(NLoc.Get("Error") + ": " + ex.Message, NLoc.Get("Failed to Send Crash Report"));
				});
			}
			catch
			{
				ShowSendFailedMessage();
			}
		}
		private static void ShowSendFailedMessage()
		{
			string caption = NLoc.Get("Failed to send crash report");
			string text = NLoc.Get("Please use the \"Save to File\" button of the crash report dialog and send the crash report to support@sketchhost.example.");
			MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}		
		#endregion
	}
}
