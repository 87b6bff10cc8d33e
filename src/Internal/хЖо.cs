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
	internal abstract class хЖо : NTopLevelWindow
	{
		#region Constructors
		protected хЖо()
		{
			Title = NLoc.Get("License Manager");

			NStackPanel stack = new NStackPanel();
			m_Fields.AddInputsTo(stack);
			stack.Add(NLicensingFields.CreateButton(NLoc.Get("Current License"), чЖо));
			stack.Add(NLicensingFields.CreateButton(NLoc.Get("Available Licenses"), шЖо));
			stack.Add(NLicensingFields.CreateButton(NLoc.Get("Activate"), () => щЖо(m_Fields.Edition)));
			stack.Add(NLicensingFields.CreateButton(NLoc.Get("Deactivate"), () => ыЖо(m_Fields.Edition)));
			stack.Add(NLicensingFields.CreateButton(NLoc.Get("Check for Updates"), эЖо));
			m_Fields.AddAnswersTo(stack);
			Content = stack;
		}
		#endregion

		#region Properties
		/// <summary>
		/// The user name that the user typed.
		/// </summary>
		protected string уЗо
		{
			get
			{
				return m_Fields.UserName;
			}
		}
		/// <summary>
		/// The password that the user typed.
		/// </summary>
		protected string фЗо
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
		protected abstract void чЖо();
		/// <summary>
		/// Asks for the licences available to the user.
		/// </summary>
		protected abstract void шЖо();
		/// <summary>
		/// Activates an edition.
		/// </summary>
		protected abstract void щЖо(ENEditionType eEditionType);
		/// <summary>
		/// Deactivates an edition.
		/// </summary>
		protected abstract void ыЖо(ENEditionType eEditionType);
		/// <summary>
		/// Asks for the latest version.
		/// </summary>
		protected abstract void эЖо();
		#endregion

		#region Results
		/// <summary>
		/// The running version.
		/// </summary>
		protected string цЖо()
		{
			return GetType().Assembly.GetName().Version.ToString();
		}
		/// <summary>
		/// Shows the current licence, or the error.
		/// </summary>
		protected void ОЖо(ENActivationResult eResult, Exception error)
		{
			m_Fields.ShowActivationResult(NLoc.Get("Current license"), eResult, error);
		}
		/// <summary>
		/// Lists the available licences, or shows the error.
		/// </summary>
		protected void ФЖо(ENEditionType[] editionTypes, Exception error)
		{
			m_Fields.ShowAvailableLicenses(editionTypes == null ? null : Array.ConvertAll(editionTypes, editionType => editionType.ToString()), error);
		}
		/// <summary>
		/// Shows the result of an activation, or the error.
		/// </summary>
		protected void УЖо(ENActivationResult eResult, Exception error)
		{
			m_Fields.ShowActivationResult(NLoc.Get("Activation"), eResult, error);
		}
		/// <summary>
		/// Shows the result of a deactivation, or the error.
		/// </summary>
		protected void ЩЖо(ENActivationResult eResult, Exception error)
		{
			m_Fields.ShowActivationResult(NLoc.Get("Deactivation"), eResult, error);
		}
		/// <summary>
		/// Shows the latest version, or the error.
		/// </summary>
		protected void ЫЖо(ЖЗо publicationVersion, Exception error)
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
		public class ЖЗо
		{
			public ЖЗо(string name, DateTime releaseDate, string downloadLink)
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
		public static readonly NSchema хЖоSchema = NSchema.Create(typeof(хЖо), NNode.NNodeSchema);
		#endregion
	}
}
