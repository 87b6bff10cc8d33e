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
	internal abstract class бЩо : NStackPanel
	{
		#region Constructors
		protected бЩо()
		{
			m_Fields.AddInputsTo(this);
			Add(NLicensingFields.CreateButton(NLoc.Get("Current License"), гЩо));
			Add(NLicensingFields.CreateButton(NLoc.Get("Available Licenses"), дЩо));
			Add(NLicensingFields.CreateButton(NLoc.Get("Activate"), () => еЩо(m_Fields.Edition, вЩо())));
			Add(NLicensingFields.CreateButton(NLoc.Get("Deactivate"), () => иЩо(m_Fields.Edition, вЩо())));
			Add(NLicensingFields.CreateButton(NLoc.Get("Check Version"), () => лЩо(m_Fields.Edition)));
			Add(NLicensingFields.CreateButton(NLoc.Get("Check for Updates"), нЩо));
			m_Fields.AddAnswersTo(this);
		}
		#endregion

		#region Properties
		/// <summary>
		/// The user name that the user typed.
		/// </summary>
		protected string пЭо
		{
			get
			{
				return m_Fields.UserName;
			}
		}
		/// <summary>
		/// The password that the user typed.
		/// </summary>
		protected string рЭо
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
		protected abstract void гЩо();
		/// <summary>
		/// Asks for the licences available to the user.
		/// </summary>
		protected abstract void дЩо();
		/// <summary>
		/// Activates an edition of a version.
		/// </summary>
		protected abstract void еЩо(ENEditionType licenseType, string licenseInfoVersion);
		/// <summary>
		/// Deactivates an edition of a version.
		/// </summary>
		protected abstract void иЩо(ENEditionType licenseType, string licenseInfoVersion);
		/// <summary>
		/// Asks which version the edition may run and which is the latest.
		/// </summary>
		protected abstract void лЩо(ENEditionType licenseType);
		/// <summary>
		/// Asks for the latest version.
		/// </summary>
		protected abstract void нЩо();
		#endregion

		#region Results
		/// <summary>
		/// The running version.
		/// </summary>
		protected string вЩо()
		{
			return GetType().Assembly.GetName().Version.ToString();
		}
		protected void юЩо(ENActivationResult result, Exception error)
		{
			m_Fields.ShowActivationResult(NLoc.Get("Current license"), result, error);
		}
		/// <summary>
		/// Lists the available licences, or shows the error.
		/// </summary>
		protected void ВЩо(ЛЭо[] counters, Exception error)
		{
			m_Fields.ShowAvailableLicenses(counters == null ? null :
				counters.Select(counter => counter.Count + " " + counter.LicenseType + " " + counter.Version).ToArray(), error);
		}
		protected void ЕЩо(ENActivationResult result, Exception error)
		{
			m_Fields.ShowActivationResult(NLoc.Get("Activation"), result, error);
		}
		protected void ИЩо(ENActivationResult result, Exception error)
		{
			m_Fields.ShowActivationResult(NLoc.Get("Deactivation"), result, error);
		}
		/// <summary>
		/// Shows the versions with the download and upgrade links, or the error.
		/// </summary>
		protected void ЛЩо(ВЭо versionInfo, Exception error)
		{
			m_Fields.ShowVersion(NLoc.Get("Version"), versionInfo == null ? null :
				versionInfo.CurrentVersion + ", " + NLoc.Get("latest") + " " + versionInfo.LatestVersion + " (" + versionInfo.ReleaseDate.ToShortDateString() + ") " + versionInfo.ЙЭо + " " + versionInfo.КЭо, error);
		}
		#endregion

		#region Fields
		private readonly NLicensingFields m_Fields = new NLicensingFields();
		#endregion

		#region Nested Types
		/// <summary>
		/// How many licences of an edition and version are available.
		/// </summary>
		public class ЛЭо
		{
			public ЛЭо(ENEditionType licenseType, string version, int count)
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
		public class ВЭо
		{
			public ВЭо(string currentVersion, string latestVersion, DateTime releaseDate)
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
			public string ЙЭо;
			/// <summary>
			/// The upgrade link.
			/// </summary>
			public string КЭо;
		}
		#endregion

		#region Schema
		public static readonly NSchema бЩоSchema = NSchema.Create(typeof(бЩо), NNode.NNodeSchema);
		#endregion
	}
}
