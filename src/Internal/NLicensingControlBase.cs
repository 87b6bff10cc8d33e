using System;
using System.Linq;
using Nevron.Nov.Dom;
using Nevron.Nov.UI;

namespace Nevron.Nov.Internal
{
	/// <summary>
	/// The licensing control of the Mac program: the user name and password that the user types,
	/// the edition to activate or deactivate, a button for each request and lines that show what
	/// came back. The derived control makes the requests and reports each result through its
	/// callback.
	/// </summary>
	internal abstract class NLicensingControlBase : NStackPanel
	{
		#region Constructors
		protected NLicensingControlBase()
		{
			m_Fields.AddInputsTo(this);
			Add(NLicensingFields.CreateButton(NLoc.Get("Current License"), GetCurrentLicense));
			Add(NLicensingFields.CreateButton(NLoc.Get("Available Licenses"), GetAvailableLicenses));
			Add(NLicensingFields.CreateButton(NLoc.Get("Activate"), () => Activate(m_Fields.Edition, GetRunningVersion())));
			Add(NLicensingFields.CreateButton(NLoc.Get("Deactivate"), () => Deactivate(m_Fields.Edition, GetRunningVersion())));
			Add(NLicensingFields.CreateButton(NLoc.Get("Check Version"), () => CheckVersion(m_Fields.Edition)));
			Add(NLicensingFields.CreateButton(NLoc.Get("Check for Updates"), CheckForUpdates));
			m_Fields.AddAnswersTo(this);
		}
		#endregion

		#region Properties
		/// <summary>
		/// The user name that the user typed.
		/// </summary>
		protected string UserName
		{
			get
			{
				return m_Fields.UserName;
			}
		}
		/// <summary>
		/// The password that the user typed.
		/// </summary>
		protected string Password
		{
			get
			{
				return m_Fields.Password;
			}
		}
		#endregion

		#region Requests
		/// <summary>
		/// Asks for the current licence.
		/// </summary>
		protected abstract void GetCurrentLicense();
		/// <summary>
		/// Asks for the licences available to the user.
		/// </summary>
		protected abstract void GetAvailableLicenses();
		/// <summary>
		/// Activates an edition of a version.
		/// </summary>
		protected abstract void Activate(ENEditionType licenseType, string licenseInfoVersion);
		/// <summary>
		/// Deactivates an edition of a version.
		/// </summary>
		protected abstract void Deactivate(ENEditionType licenseType, string licenseInfoVersion);
		/// <summary>
		/// Asks which version the edition may run and which is the latest.
		/// </summary>
		protected abstract void CheckVersion(ENEditionType licenseType);
		/// <summary>
		/// Asks for the latest version.
		/// </summary>
		protected abstract void CheckForUpdates();
		#endregion

		#region Results
		/// <summary>
		/// The running version.
		/// </summary>
		protected string GetRunningVersion()
		{
			return GetType().Assembly.GetName().Version.ToString();
		}
		protected void ShowCurrentLicense(ENActivationResult result, Exception error)
		{
			m_Fields.ShowActivationResult(NLoc.Get("Current license"), result, error);
		}
		/// <summary>
		/// Lists the available licences, or shows the error.
		/// </summary>
		protected void ShowAvailableLicenses(NLicensingCounter[] counters, Exception error)
		{
			m_Fields.ShowAvailableLicenses(counters == null ? null :
				counters.Select(counter => counter.Count + " " + counter.LicenseType + " " + counter.Version).ToArray(), error);
		}
		protected void ShowActivation(ENActivationResult result, Exception error)
		{
			m_Fields.ShowActivationResult(NLoc.Get("Activation"), result, error);
		}
		protected void ShowDeactivation(ENActivationResult result, Exception error)
		{
			m_Fields.ShowActivationResult(NLoc.Get("Deactivation"), result, error);
		}
		/// <summary>
		/// Shows the versions with the download and upgrade links, or the error.
		/// </summary>
		protected void ShowVersions(NLicenseVersionInfo versionInfo, Exception error)
		{
			m_Fields.ShowVersion(NLoc.Get("Version"), versionInfo == null ? null :
				versionInfo.CurrentVersion + ", " + NLoc.Get("latest") + " " + versionInfo.LatestVersion + " (" + versionInfo.ReleaseDate.ToShortDateString() + ") " + versionInfo.DownloadLink + " " + versionInfo.UpgradeLink, error);
		}
		#endregion

		#region Fields
		private readonly NLicensingFields m_Fields = new NLicensingFields();
		#endregion

		#region Nested Types
		/// <summary>
		/// How many licences of an edition and version are available.
		/// </summary>
		public class NLicensingCounter
		{
			public NLicensingCounter(ENEditionType licenseType, string version, int count)
			{
				LicenseType = licenseType;
				Version = version;
				Count = count;
			}

			public readonly ENEditionType LicenseType;
			public readonly string Version;
			public readonly int Count;
		}
		/// <summary>
		/// The version that the licence runs and the latest version, with the download and upgrade
		/// links.
		/// </summary>
		public class NLicenseVersionInfo
		{
			public NLicenseVersionInfo(string currentVersion, string latestVersion, DateTime releaseDate)
			{
				CurrentVersion = currentVersion;
				LatestVersion = latestVersion;
				ReleaseDate = releaseDate;
			}

			public readonly string CurrentVersion;
			public readonly string LatestVersion;
			public readonly DateTime ReleaseDate;
			/// <summary>
			/// The download link.
			/// </summary>
			public string DownloadLink;
			/// <summary>
			/// The upgrade link.
			/// </summary>
			public string UpgradeLink;
		}
		#endregion

		#region Schema
		public static readonly NSchema NLicensingControlBaseSchema = NSchema.Create(typeof(NLicensingControlBase), NNode.NNodeSchema);
		#endregion
	}
}
