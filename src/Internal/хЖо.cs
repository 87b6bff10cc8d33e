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

			m_EditionComboBox = new NComboBox();
			m_EditionComboBox.Items.Add(ENEditionType.Lite);
			m_EditionComboBox.Items.Add(ENEditionType.Professional);
			m_EditionComboBox.Items.Add(ENEditionType.Enterprise);
			m_EditionComboBox.SelectedIndex = 0;

			NStackPanel stack = new NStackPanel();
			stack.Add(new NLabel(NLoc.Get("User name:")));
			stack.Add(m_UserNameTextBox);
			stack.Add(new NLabel(NLoc.Get("Password:")));
			stack.Add(m_PasswordTextBox);
			stack.Add(new NLabel(NLoc.Get("Edition:")));
			stack.Add(m_EditionComboBox);
			stack.Add(NLicensingAnswers.CreateButton(NLoc.Get("Current License"), чЖо));
			stack.Add(NLicensingAnswers.CreateButton(NLoc.Get("Available Licenses"), шЖо));
			stack.Add(NLicensingAnswers.CreateButton(NLoc.Get("Activate"), () => щЖо(SelectedEdition)));
			stack.Add(NLicensingAnswers.CreateButton(NLoc.Get("Deactivate"), () => ыЖо(SelectedEdition)));
			stack.Add(NLicensingAnswers.CreateButton(NLoc.Get("Check for Updates"), эЖо));
			m_Answers.AddTo(stack);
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
				return m_UserNameTextBox.Text;
			}
		}
		/// <summary>
		/// The password that the user typed.
		/// </summary>
		protected string фЗо
		{
			get
			{
				return m_PasswordTextBox.Text;
			}
		}
		private ENEditionType SelectedEdition
		{
			get
			{
				return (ENEditionType)m_EditionComboBox.SelectedItem;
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
			m_Answers.ShowActivationResult(NLoc.Get("Current license"), eResult, error);
		}
		/// <summary>
		/// Lists the available licences, or shows the error.
		/// </summary>
		protected void ФЖо(ENEditionType[] editionTypes, Exception error)
		{
			m_Answers.ShowAvailableLicenses(editionTypes == null ? null : Array.ConvertAll(editionTypes, editionType => editionType.ToString()), error);
		}
		/// <summary>
		/// Shows the result of an activation, or the error.
		/// </summary>
		protected void УЖо(ENActivationResult eResult, Exception error)
		{
			m_Answers.ShowActivationResult(NLoc.Get("Activation"), eResult, error);
		}
		/// <summary>
		/// Shows the result of a deactivation, or the error.
		/// </summary>
		protected void ЩЖо(ENActivationResult eResult, Exception error)
		{
			m_Answers.ShowActivationResult(NLoc.Get("Deactivation"), eResult, error);
		}
		/// <summary>
		/// Shows the latest version, or the error.
		/// </summary>
		protected void ЫЖо(ЖЗо publicationVersion, Exception error)
		{
			m_Answers.ShowVersion(NLoc.Get("Latest version"), publicationVersion == null ? null :
				publicationVersion.Name + " (" + publicationVersion.ReleaseDate.ToShortDateString() + ") " + publicationVersion.DownloadLink, error);
		}
		#endregion

		#region Fields
		private readonly NTextBox m_UserNameTextBox = new NTextBox();
		private readonly NTextBox m_PasswordTextBox = new NTextBox();
		private readonly NComboBox m_EditionComboBox;
		private readonly NLicensingAnswers m_Answers = new NLicensingAnswers();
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
