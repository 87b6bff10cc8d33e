using System;
using System.Configuration;
using System.Windows.Forms;
using Nevron.Nov.Office;
using Nevron.Nov.UI;

namespace Nevron.Nov.Internal
{
	/// <summary>
	/// Application host of the Windows program. Start installs the framework, creates the office
	/// application with its launch settings, then creates the main form and runs its message loop.
	/// </summary>
	internal abstract class NApplicationHostBase<TApp, TForm>
		where TApp : NOfficeApplication, new()
		where TForm : Form, new()
	{
		#region Constructors
		protected NApplicationHostBase(bool hasSplashScreen, string[] commandLineArgs)
		{
			m_HasSplashScreen = hasSplashScreen;
			m_CommandLineArgs = commandLineArgs;
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Starts the program; returns when the main form's message loop ends.
		/// </summary>
		public void Start()
		{
			if (m_HasSplashScreen)
			{
				Office.Draw.Program.SplashForm.Show();
			}

			TApp application = new TApp();
			application.CmdLineFileName = m_CommandLineArgs.Length > 0 ? m_CommandLineArgs[0] : null;
			application.HelpFilePath = GetHelpFilePath();
			NLicenseManager.Instance.ProductKey = GetProductKey();
			InstallNOV();
			application.LaunchSettings = CreateLaunchSettings();

			if (CanSendCrashReport())
			{
				application.SendExceptionReport += SendCrashReport;
			}

			OnBeforeInitUIAsync().Then(ud => Application.Run(new DrawApplicationContext(new TForm())));
		}
		#endregion

		#region Overridable
		public abstract NPromise<NUndefined> OnBeforeInitUIAsync();
		public virtual bool CanSendCrashReport()
		{
			return false;
		}
		public virtual void SendCrashReport(string userNameOrEmail, string error)
		{
		}
		protected abstract string GetProductKey();
		protected abstract string GetHelpFilePath();
		protected abstract void InstallNOV();
		protected virtual NIniMap CreateDefaultLaunchSettings()
		{
			return new NIniMap();
		}
		#endregion

		#region Implementation
		/// <summary>
		/// The default launch settings, each replaced by the value of the same name in the
		/// program's config file (appSettings), where there is one.
		/// </summary>
		private NIniMap CreateLaunchSettings()
		{
			NIniMap launchSettings = CreateDefaultLaunchSettings();
			foreach (string key in ConfigurationManager.AppSettings.AllKeys)
			{
				launchSettings.Set(key, ConfigurationManager.AppSettings[key]);
			}
			return launchSettings;
		}
		#endregion

		#region Fields
		private readonly bool m_HasSplashScreen;
		private readonly string[] m_CommandLineArgs;
		#endregion
	}
}
