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
			stack.Add(CreateButton(NLoc.Get("Current License"), чЖо));
			stack.Add(CreateButton(NLoc.Get("Available Licenses"), шЖо));
			stack.Add(CreateButton(NLoc.Get("Activate"), () => щЖо(SelectedEdition)));
			stack.Add(CreateButton(NLoc.Get("Deactivate"), () => ыЖо(SelectedEdition)));
			stack.Add(CreateButton(NLoc.Get("Check for Updates"), эЖо));
			stack.Add(m_LicenseLabel);
			stack.Add(m_AvailableLicensesLabel);
			stack.Add(m_VersionLabel);
			stack.Add(m_StatusLabel);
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
			ShowActivationResult(NLoc.Get("Current license"), eResult, error);
		}
		/// <summary>
		/// Lists the available licences, or shows the error.
		/// </summary>
		protected void ФЖо(ENEditionType[] editionTypes, Exception error)
		{
			if (error != null)
			{
				m_StatusLabel.Text = NLoc.Get("Available licenses") + ": " + error.Message;
				return;
			}
			m_AvailableLicensesLabel.Text = NLoc.Get("Available licenses") + ": " +
				(editionTypes == null || editionTypes.Length == 0 ? NLoc.Get("none") : string.Join(", ", editionTypes));
		}
		/// <summary>
		/// Shows the result of an activation, or the error.
		/// </summary>
		protected void УЖо(ENActivationResult eResult, Exception error)
		{
			ShowActivationResult(NLoc.Get("Activation"), eResult, error);
		}
		/// <summary>
		/// Shows the result of a deactivation, or the error.
		/// </summary>
		protected void ЩЖо(ENActivationResult eResult, Exception error)
		{
			ShowActivationResult(NLoc.Get("Deactivation"), eResult, error);
		}
		/// <summary>
		/// Shows the latest version, or the error.
		/// </summary>
		protected void ЫЖо(ЖЗо publicationVersion, Exception error)
		{
			if (error != null)
			{
				m_StatusLabel.Text = NLoc.Get("Latest version") + ": " + error.Message;
				return;
			}
			m_VersionLabel.Text = NLoc.Get("Latest version") + ": " + (publicationVersion == null ?
				NLoc.Get("unknown") :
				publicationVersion.Name + " (" + publicationVersion.ReleaseDate.ToShortDateString() + ") " + publicationVersion.DownloadLink);
		}
		#endregion

		#region Implementation
		private static NButton CreateButton(string text, Action request)
		{
			NButton button = new NButton(text);
			button.Click += args => request();
			return button;
		}
		/// <summary>
		/// An edition as the result makes the window licensed for it; any other result or an error
		/// leaves it not activated.
		/// </summary>
		private void ShowActivationResult(string request, ENActivationResult eResult, Exception error)
		{
			bool licensed = error == null &&
				(eResult == ENActivationResult.Lite || eResult == ENActivationResult.Professional || eResult == ENActivationResult.Enterprise);
			m_LicenseLabel.Text = NLoc.Get("License") + ": " + (licensed ? eResult.ToString() : NLoc.Get("not activated"));
			m_StatusLabel.Text = request + ": " + (error != null ? error.Message : eResult.ToString());
		}
		#endregion

		#region Fields
		private readonly NTextBox m_UserNameTextBox = new NTextBox();
		private readonly NTextBox m_PasswordTextBox = new NTextBox();
		private readonly NComboBox m_EditionComboBox;
		private readonly NLabel m_LicenseLabel = new NLabel(NLoc.Get("License") + ": " + NLoc.Get("not activated"));
		private readonly NLabel m_AvailableLicensesLabel = new NLabel();
		private readonly NLabel m_VersionLabel = new NLabel();
		private readonly NLabel m_StatusLabel = new NLabel();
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
