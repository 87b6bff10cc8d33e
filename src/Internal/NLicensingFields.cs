using System;
using Nevron.Nov.UI;

namespace Nevron.Nov.Internal
{
	/// <summary>
	/// The fields of the licence window and of the licensing control: the user name, password and
	/// edition that the user gives, and the lines that show what the licensing service answered,
	/// or the error.
	/// </summary>
	internal class NLicensingFields
	{
		#region Constructors
		public NLicensingFields()
		{
			m_EditionComboBox.Items.Add(ENEditionType.Lite);
			m_EditionComboBox.Items.Add(ENEditionType.Professional);
			m_EditionComboBox.Items.Add(ENEditionType.Enterprise);
			m_EditionComboBox.SelectedIndex = 0;
		}
		#endregion

		#region Properties
		public string UserName
		{
			get
			{
				return m_UserNameTextBox.Text;
			}
		}
		public string Password
		{
			get
			{
				return m_PasswordTextBox.Text;
			}
		}
		public ENEditionType Edition
		{
			get
			{
				return (ENEditionType)m_EditionComboBox.SelectedItem;
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Adds the user name, password and edition to a panel.
		/// </summary>
		public void AddInputsTo(NStackPanel panel)
		{
			panel.Add(new NLabel(NLoc.Get("User name:")));
			panel.Add(m_UserNameTextBox);
			panel.Add(new NLabel(NLoc.Get("Password:")));
			panel.Add(m_PasswordTextBox);
			panel.Add(new NLabel(NLoc.Get("Edition:")));
			panel.Add(m_EditionComboBox);
		}
		/// <summary>
		/// Adds the lines that show the answers to a panel.
		/// </summary>
		public void AddAnswersTo(NStackPanel panel)
		{
			panel.Add(m_LicenseLabel);
			panel.Add(m_AvailableLicensesLabel);
			panel.Add(m_VersionLabel);
			panel.Add(m_StatusLabel);
		}
		/// <summary>
		/// An edition as the result makes the licence that edition; any other result or an error
		/// leaves it not activated.
		/// </summary>
		public void ShowActivationResult(string request, ENActivationResult result, Exception error)
		{
			bool licensed = error == null &&
				(result == ENActivationResult.Lite || result == ENActivationResult.Professional || result == ENActivationResult.Enterprise);
			m_LicenseLabel.Text = NLoc.Get("License") + ": " + (licensed ? result.ToString() : NLoc.Get("not activated"));
			m_StatusLabel.Text = request + ": " + (error != null ? error.Message : result.ToString());
		}
		/// <summary>
		/// Lists the available licences (none when there is no list), or shows the error.
		/// </summary>
		public void ShowAvailableLicenses(string[] licenses, Exception error)
		{
			if (!ShowError(NLoc.Get("Available licenses"), error))
			{
				m_AvailableLicensesLabel.Text = NLoc.Get("Available licenses") + ": " +
					(licenses == null || licenses.Length == 0 ? NLoc.Get("none") : string.Join(", ", licenses));
			}
		}
		/// <summary>
		/// Shows a version (unknown when there is none), or the error.
		/// </summary>
		public void ShowVersion(string request, string version, Exception error)
		{
			if (!ShowError(request, error))
			{
				m_VersionLabel.Text = request + ": " + (version ?? NLoc.Get("unknown"));
			}
		}
		/// <summary>
		/// A button that makes a request.
		/// </summary>
		public static NButton CreateButton(string text, Action request)
		{
			NButton button = new NButton(text);
			button.Click += args => request();
			return button;
		}
		private bool ShowError(string request, Exception error)
		{
			if (error != null)
			{
				m_StatusLabel.Text = request + ": " + error.Message;
			}
			return error != null;
		}
		#endregion

		#region Fields
		private readonly NTextBox m_UserNameTextBox = new NTextBox();
		private readonly NTextBox m_PasswordTextBox = new NTextBox();
		private readonly NComboBox m_EditionComboBox = new NComboBox();
		private readonly NLabel m_LicenseLabel = new NLabel(NLoc.Get("License") + ": " + NLoc.Get("not activated"));
		private readonly NLabel m_AvailableLicensesLabel = new NLabel();
		private readonly NLabel m_VersionLabel = new NLabel();
		private readonly NLabel m_StatusLabel = new NLabel();
		#endregion
	}
}
