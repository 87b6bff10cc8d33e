using System;
using Nevron.Nov.Dom;
using Nevron.Nov.UI;

namespace Nevron.Nov.Internal
{
	/// <summary>
	/// The licence window: the user name and password that the user types, the edition to activate
	/// or deactivate, a button for each request and lines that show what came back. The derived
	/// class makes the requests and reports each result through its callback.
	/// </summary>
	internal abstract class NLicenseManagerWindowBase : NTopLevelWindow
	{
		#region Constructors
		protected NLicenseManagerWindowBase()
		{
			Title = NLoc.Get("License Manager");

			NStackPanel stack = new NStackPanel();
			m_Fields.AddInputsTo(stack);
			stack.Add(NLicensingFields.CreateButton(NLoc.Get("Current License"), GetCurrentLicense));
			stack.Add(NLicensingFields.CreateButton(NLoc.Get("Available Licenses"), GetAvailableLicenses));
			stack.Add(NLicensingFields.CreateButton(NLoc.Get("Activate"), () => Activate(m_Fields.Edition)));
			stack.Add(NLicensingFields.CreateButton(NLoc.Get("Deactivate"), () => Deactivate(m_Fields.Edition)));
			stack.Add(NLicensingFields.CreateButton(NLoc.Get("Check for Updates"), CheckForUpdates));
			m_Fields.AddAnswersTo(stack);
			Content = stack;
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
		/// Activates an edition.
		/// </summary>
		protected abstract void Activate(ENEditionType eEditionType);
		/// <summary>
		/// Deactivates an edition.
		/// </summary>
		protected abstract void Deactivate(ENEditionType eEditionType);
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
		/// <summary>
		/// Shows the current licence, or the error.
		/// </summary>
		protected void ShowCurrentLicense(ENActivationResult eResult, Exception error)
		{
			m_Fields.ShowActivationResult(NLoc.Get("Current license"), eResult, error);
		}
		/// <summary>
		/// Lists the available licences, or shows the error.
		/// </summary>
		protected void ShowAvailableLicenses(ENEditionType[] editionTypes, Exception error)
		{
			m_Fields.ShowAvailableLicenses(editionTypes == null ? null : Array.ConvertAll(editionTypes, editionType => editionType.ToString()), error);
		}
		/// <summary>
		/// Shows the result of an activation, or the error.
		/// </summary>
		protected void ShowActivation(ENActivationResult eResult, Exception error)
		{
			m_Fields.ShowActivationResult(NLoc.Get("Activation"), eResult, error);
		}
		/// <summary>
		/// Shows the result of a deactivation, or the error.
		/// </summary>
		protected void ShowDeactivation(ENActivationResult eResult, Exception error)
		{
			m_Fields.ShowActivationResult(NLoc.Get("Deactivation"), eResult, error);
		}
		/// <summary>
		/// Shows the latest version, or the error.
		/// </summary>
		protected void ShowLatestVersion(NPublicationVersion publicationVersion, Exception error)
		{
			m_Fields.ShowVersion(NLoc.Get("Latest version"), publicationVersion == null ? null :
				publicationVersion.Name + " (" + publicationVersion.ReleaseDate.ToShortDateString() + ") " + publicationVersion.DownloadLink, error);
		}
		#endregion

		#region Fields
		private readonly NLicensingFields m_Fields = new NLicensingFields();
		#endregion

		#region Nested Types
		/// <summary>
		/// A published version: its name, release date and download link.
		/// </summary>
		public class NPublicationVersion
		{
			public NPublicationVersion(string name, DateTime releaseDate, string downloadLink)
			{
				Name = name;
				ReleaseDate = releaseDate;
				DownloadLink = downloadLink;
			}

			public readonly string Name;
			public readonly DateTime ReleaseDate;
			public readonly string DownloadLink;
		}
		#endregion

		#region Schema
		public static readonly NSchema NLicenseManagerWindowBaseSchema = NSchema.Create(typeof(NLicenseManagerWindowBase), NNode.NNodeSchema);
		#endregion
	}
}
