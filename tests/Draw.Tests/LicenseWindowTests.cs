/*
 * Tests the licence manager window that the Windows program opens when it starts unlicensed. Press
 * starts the program, finds the window once it has focus, and presses the given buttons one after
 * another, waiting after each until a label starts with that button's answer prefix. The first
 * such label is returned for each button. The last test points the licensing service setting at an
 * unreachable address and restores it afterwards.
 */
using System;
using System.Linq;
using Nevron.Nov.Internal;
using Nevron.Nov.UI;
using Xunit;
using LicensingSettings = Nevron.Nov.Office.Draw.Properties.Settings;

namespace Draw.Tests
{
	public class LicenseWindowTests
	{
		/// <summary>
		/// Starts the program and presses buttons of the licence window that it opens as it starts
		/// unlicensed, each once the previous answer is shown. Returns each button's answer.
		/// </summary>
		static string[] Press(Action setUp, params string[] buttons)
		{
			string[] answers = new string[buttons.Length];
			Ui.Run(() =>
			{
				setUp();
				DrawDocumentHost form = null;
				NLicenseManagerWindow window = null;
				Func<string[]> labels = () => ((NStackPanel)window.Content).Items.OfType<NLabel>().Select(l => l.Text).ToArray();
				Func<bool> press(int i) => () =>
				{
					// The form and window are looked up only before the first press and reused
					// afterwards; the step returns false until both are found.
					if (window == null && ((form = Ui.Open<DrawDocumentHost>()) == null || (window = NWindow.FocusedWindow as NLicenseManagerWindow) == null))
						return false;
					((NStackPanel)window.Content).Items.OfType<NButton>().Single(b => b.Text == buttons[i]).PerformClick();
					return true;
				};
				Func<bool> answered(int i) => () =>
					(answers[i] = labels().FirstOrDefault(text => text != null && text.StartsWith(Answer(buttons[i]) + ": "))) != null;
				// The steps alternate press and answer for each button in order; a last step
				// closes the form.
				Ui.Script script = Ui.Steps(buttons.SelectMany((b, i) => new[] { press(i), answered(i) }).Concat(new Func<bool>[]
				{
					() =>
					{
						form.Close();
						return true;
					}
				}).ToArray());

				new DrawApplication(false, new string[0]).Start();

				script.Check();
			});
			return answers;
		}

		static string Press(string button)
		{
			return Press(() => { }, button)[0];
		}

		static string Answer(string button)
		{
			switch (button)
			{
				case "Current License": return "Current license";
				case "Available Licenses": return "Available licenses";
				case "Check for Updates": return "Latest version";
				// Activate maps to Activation; any other button falls through to Deactivation.
				default: return button == "Activate" ? "Activation" : "Deactivation";
			}
		}

		[Fact]
		public void NoLicenseIsAvailable()
		{
			Assert.Equal("Available licenses: none", Press("Available Licenses"));
		}

		[Fact]
		public void ActivationIsRefused()
		{
			Assert.Equal("Activation: Failed", Press("Activate"));
		}

		[Fact]
		public void TheServiceKnowsNoLatestVersion()
		{
			Assert.Equal("Latest version: unknown", Press("Check for Updates"));
		}

		[Fact]
		public void WithTheServiceDownEachRequestShowsItsError()
		{
			string address = LicensingSettings.Default.MyDraw_Licensing_NLicensing;
			try
			{
				// setUp runs inside Ui.Run before the program starts, so the program reads the
				// changed address.
				string[] answers = Press(() => LicensingSettings.Default["MyDraw_Licensing_NLicensing"] = "http://127.0.0.1:1/NLicensing.asmx",
					"Current License", "Available Licenses", "Activate", "Deactivate", "Check for Updates");
				Assert.All(answers, answer => Assert.Contains("refused", answer));
			}
			finally
			{
				LicensingSettings.Default["MyDraw_Licensing_NLicensing"] = address;
			}
		}
	}
}
