/*
 * Hosts the drawing application, supplying its main form type, installed modules, help file
 * location, default launch settings and crash-report sending. Crash reports are checked against
 * previously logged errors so the same report is not sent twice. Any failure while reading the log
 * or sending shows one shared failure message.
 */
using System;

using Nevron.Nov.Diagram.Licensing;
using Nevron.Nov.Office;
using Nevron.Nov.Office.Draw;
using Nevron.Nov.Barcode;
using Nevron.Nov.Presentation.Office;
using Nevron.Nov.Text;
using Nevron.Nov.Windows.Forms;
using Nevron.Nov.Diagram;
using Nevron.Nov.Compiler;
using Nevron.Nov.UI;
using Nevron.Nov.Widgets;

namespace Nevron.Nov.Internal
{
	///////////////////////////////////////////////////////////////////////////
	// Class: DrawWindowsApplication
	// My Draw for Windows application class
	///////////////////////////////////////////////////////////////////////////
	internal class DrawWindowsApplication : NApplicationHostBase<NDrawApplication, DrawMainForm>
	{
		#region Constants

		public const string DiagramModuleNamespace = "Nevron.Nov.Diagram";

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		internal DrawWindowsApplication(bool option, string[] args)
			: base(option, args)
		{
		}

		#endregion

		#region NApplicationHostBase<NDrawApplication, DrawMainForm> overrides

		/// <summary>
		/// No work is needed before UI initialisation, so this returns a promise that is already
		/// fulfilled.
		/// </summary>
		public override NPromise<NUndefined> OnBeforeInitUIAsync()
		{
			return NPromise<NUndefined>.Create((promise) => {
				promise.Fulfill(NUndefined.Instance);
				return;
			});
		}

		public override bool CanSendCrashReport()
		{
			return true;
		}

		public override void SendCrashReport(string reportedBy, string errorLog)
		{
			NLicensing licensingService = new NLicensing();
			// The stored error log is read asynchronously first; if it already contains this error
			// text, the user is told and nothing is sent.
			NErrorLog.lbxd().Then((_errorLog) => {

				if (_errorLog != null && _errorLog.Contains(errorLog))
				{
					System.Windows.Forms.MessageBox.Show(NLoc.Get("This crash report has already been sent."),
						NLoc.Get("Crash Report Already Sent"), System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Information);
					return;
				}

				string extendedError = errorLog;
				// The reporter's name is appended to the sent text only when it is given.
				if (!String.IsNullOrEmpty(reportedBy))
					extendedError += System.Environment.NewLine + "==================================================" +
						System.Environment.NewLine + "Reported by: " + reportedBy;

				try
				{
					licensingService.ReportError("SERVICE_KEY_PLACEHOLDER", ENProduct.MyDrawWindows, extendedError);

					// Only the original error text is logged, without the reporter line, so a
					// later duplicate check matches it. If sending throws, this line is skipped
					// and the same report can be tried again.
					NErrorLog.LogError(errorLog);
				}
				catch (Exception)
				{
					ShowSendFailedMessage();
				}
				return;
			}, (ex) => {
				ShowSendFailedMessage();
				return;
			});
		}

		protected override string GetProductKey()
		{
			return ddUE.EdUE("mJ019PMQxHX6rFA=");
		}

		protected override string GetHelpFilePath()
		{
			// The help file is expected in the executable's startup folder.
			return System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "MyDraw.chm");
		}

		/// <summary>
		/// Integrates all required NOV modules, assigns compiler service and others.
		/// </summary>
		protected override void InstallNOV()
		{
			//install all NOV modules we need
			NNovApplicationInstaller.Install(ENProductGroup.Consumer, NBarcodeModule.Instance, NTextModule.Instance, NDiagramModule.Instance);

			//Initialize the compiler service so that scripts can be compiled and executed
			NApplication.CompilerService = new NRoslynCompilerService();
		}

		protected override NIniMap CreateDefaultLaunchSettings()
		{
			// Starts from the base defaults and adds three entries, two of them set to "true".
			NIniMap defaultLaunchSettings = base.CreateDefaultLaunchSettings();

			defaultLaunchSettings.Set(C1571z.lAwj("L1momAazo3mP1KX6rUwOhPF3Mf6FjRvU"), C1571z.lAwj("VfLhMHU1RJzTQ+q244xpfuSEQsfEgQ=="));
			defaultLaunchSettings.Set(C1571z.lAwj("DBfqDeej/32+ZudNzsHqtGvDzEk6DO1BjeOZ4jQ="), "true");
			defaultLaunchSettings.Set(C1571z.lAwj("DBfqDeej/32+ZudNzsHqtEFAAk3Mva3DsTJT4PjqmJTFBcshLswA"), "true");

			return defaultLaunchSettings;
		}
		
		/// <summary>
		/// Shared by the send-exception path and the rejected error-log read.
		/// </summary>
		private static void ShowSendFailedMessage()
		{
			string messageBoxCaption = NLoc.Get("Failed to send crash report");
			string messageBoxText = NLoc.Get("Please use the \"Save to File\" button of the crash report dialog and send the crash report to support@product.example.");
			System.Windows.Forms.MessageBox.Show(messageBoxText, messageBoxCaption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
		}

		#endregion
	}
}
