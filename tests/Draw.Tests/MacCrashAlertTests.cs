/*
 * Tests the crash alert of the Mac program, loaded through the extern alias beside the Windows
 * build. Show replaces NSAlert.ModalResponse so that each modal alert is recorded and answered in
 * turn by the next response, and NSSavePanel.ChosenPath so that a save goes to the test's file.
 * Both hooks are cleared in finally. The static constructor points the Mac licensing setting at
 * the test service, and Dispose deletes the saved file.
 */
extern alias mac;

using System;
using System.Collections.Generic;
using System.IO;
using AppKit;
using mac::Nevron.Nov.Office.Draw;
using Nevron.Nov;
using Nevron.Nov.UI;
using Xunit;
using MacSettings = mac::Nevron.Draw.Licensing.Properties.Settings;

namespace Draw.Tests
{
	public class MacCrashAlertTests : IDisposable
	{
		/// <summary>
		/// Response codes in button order: the first button, Close, is 1000, the next 1001 and the
		/// third 1002, as the button titles checked below confirm.
		/// </summary>
		const int Close = 1000, SaveToFile = 1001, Send = 1002;

		static readonly string Product = ENProductGroup.MyDraw.ToString();
		static readonly string Group = NLicenseManager.GetProductGroupFriendlyText(ENProductGroup.MyDraw);

		readonly Exception m_Crash = new InvalidOperationException("Crash " + Guid.NewGuid());
		readonly string m_Path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".err");

		static MacCrashAlertTests()
		{
			MacSettings.Default["Nevron_Draw_Licensing_NLicensing"] = Ui.ServiceAddress + "NLicensing.asmx";
		}

		public void Dispose()
		{
			File.Delete(m_Path);
		}

		/// <summary>
		/// Shows the crash alert for the crash, answers each alert in turn with the next response
		/// and chooses the test's file in the save panel. Returns the alerts shown.
		/// </summary>
		List<NSAlert> Show(Exception crash, params Func<NSAlert, int>[] responses)
		{
			List<NSAlert> alerts = new List<NSAlert>();
			NSAlert.ModalResponse = alert =>
			{
				alerts.Add(alert);
				// The nth alert is answered by responses[n - 1]; more alerts than responses throws
				// an index error.
				return responses[alerts.Count - 1](alert);
			};
			NSSavePanel.ChosenPath = panel => m_Path;
			try
			{
				new NErrorDialogAlert().ShowForException(crash);
			}
			finally
			{
				NSAlert.ModalResponse = null;
				NSSavePanel.ChosenPath = null;
			}
			return alerts;
		}

		static Func<NSAlert, int> SendWith(string email)
		{
			return alert =>
			{
				((NSTextField)alert.AccessoryView).StringValue = email;
				return Send;
			};
		}

		[Fact]
		public void TheAlertShowsTheCrashAndSavesTheReportToTheChosenFile()
		{
			MacStartTests.Start();

			NSAlert alert = Assert.Single(Show(m_Crash, a => SaveToFile));

			Assert.Equal(Product + " " + Group + " Crashed Unexpectedly", alert.MessageText);
			Assert.Equal(m_Crash.Message, alert.InformativeText);
			Assert.IsType<NSTextField>(alert.AccessoryView);
			Assert.Equal(new[] { "Close", "Save to File...", "Send to " + Product + " Support" }, Array.ConvertAll(alert.Buttons, b => b.Title));
			Assert.Equal(NErrorLog.GetExceptionDetails(m_Crash, true), File.ReadAllText(m_Path));
		}

		[Fact]
		public void SendRecordsTheReportWithTheEmailWhenOneIsGiven()
		{
			Exception anonymous = new InvalidOperationException("Crash " + Guid.NewGuid());
			Assert.Single(Show(m_Crash, SendWith("tester@example.com")));
			Assert.Single(Show(anonymous, SendWith("")));

			// The emailed record holds a line of 50 '=' and the reporter line, while the anonymous
			// record has no reporter line.
			Assert.Contains(Environment.NewLine + new string('=', 50) + Environment.NewLine + "Reported by: tester@example.com", Ui.RecordOf(m_Crash.Message));
			Assert.DoesNotContain("Reported by", Ui.RecordOf(anonymous.Message));
		}

		[Fact]
		public void AnInvalidEmailShowsTheAlertAgainAndTheServiceDownGivesTheWarning()
		{
			// Three alerts are shown: the crash alert answered Send with a bad email, the
			// invalid-email alert, and then the same crash alert object again.
			List<NSAlert> alerts = Show(m_Crash, SendWith("not an email"), a => Close, a => Close);

			Assert.Equal(3, alerts.Count);
			Assert.Equal("Invalid email address entered.", alerts[1].MessageText);
			Assert.Same(alerts[0], alerts[2]);

			string address = MacSettings.Default.Nevron_Draw_Licensing_NLicensing;
			NSAlert warning = null;
			try
			{
				MacSettings.Default["Nevron_Draw_Licensing_NLicensing"] = "http://127.0.0.1:1/NLicensing.asmx";
				// SendCrashReport shows its warning as a modal alert, which is captured here and
				// closed.
				NSAlert.ModalResponse = alert => { warning = alert; return Close; };
				Assert.False(NErrorDialogAlert.SendCrashReport("tester@example.com", m_Crash.Message));
			}
			finally
			{
				NSAlert.ModalResponse = null;
				MacSettings.Default["Nevron_Draw_Licensing_NLicensing"] = address;
			}
			Assert.Equal(NSAlertStyle.Warning, warning.AlertStyle);
			Assert.Equal("Failed to send crash report", warning.MessageText);
			Assert.DoesNotContain(m_Crash.Message, Ui.Records());
		}

		[Fact]
		public void WithoutTheApplicationOrFromTheStoreTheReportSaysSo()
		{
			System.Reflection.PropertyInfo instance = typeof(NApplication).GetProperty(nameof(NApplication.Instance));
			object application = instance.GetValue(null);
			NSAlert alert;
			try
			{
				instance.SetValue(null, null);
				alert = Assert.Single(Show(m_Crash, a => SaveToFile));
			}
			finally
			{
				instance.SetValue(null, application);
			}
			// Without an application the title drops the group text, and the saved report names
			// the Mac program in place of the generic application name.
			Assert.Equal(Product + " Crashed Unexpectedly", alert.MessageText);
			string details = NErrorLog.GetExceptionDetails(m_Crash, true);
			Assert.Equal(details.Replace("NOV Application", Product + " " + Group + " for Mac"), File.ReadAllText(m_Path));

			MacStartTests.Start();
			try
			{
				MainClass.MacStore = true;
				Show(m_Crash, a => SaveToFile);
			}
			finally
			{
				MainClass.MacStore = false;
			}
			int error = details.IndexOf("Error", StringComparison.Ordinal);
			// With MacStore set, "Store " is inserted before the first "Error" in the details, so
			// "...Error..." becomes "...Store Error...".
			Assert.Equal(details.Substring(0, error) + "Store " + details.Substring(error), File.ReadAllText(m_Path));
		}
	}
}
