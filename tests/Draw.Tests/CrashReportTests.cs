/*
 * Tests for the Windows program's crash dialog and crash-report sending. Each test builds a list
 * of UI steps with Ui.Steps, then either starts the program or shows an NErrorDialogForm directly;
 * it then calls script.Check and inspects the recorded reports, the error log or a saved file.
 * Each test instance makes its own exception with a unique message and its own log path, so one
 * test's records and log do not match another's. OnDialog and SendWithEmail are the shared steps
 * that find the open crash dialog and act on it.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Nevron.Nov;
using Nevron.Nov.Internal;
using Nevron.Nov.Office;
using Nevron.Nov.Office.Draw;
using Nevron.Nov.UI;
using Xunit;
using LicensingSettings = Nevron.Draw.Licensing.Properties.Settings;

namespace Draw.Tests
{
	public class CrashReportTests
	{
		const string Send = "Send to MyDraw Support";

		/// <summary>
		/// The Guid makes the message unique, so Ui.RecordOf and the log checks find only this
		/// test's crash.
		/// </summary>
		readonly Exception m_Crash = new InvalidOperationException("Crash " + Guid.NewGuid());

		public CrashReportTests()
		{
			// A new log file path for each instance; the invalid-email test relies on it to assert
			// that no log file was written.
			NErrorLog.FilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".log");
		}

		/// <summary>
		/// Builds a step that acts on the crash dialog only when one is open; it returns false
		/// while there is none and true once the action has run.
		/// </summary>
		static Func<bool> OnDialog(Action<NErrorDialogForm> action)
		{
			return () =>
			{
				NErrorDialogForm dialog = Ui.Open<NErrorDialogForm>();
				if (dialog != null) action(dialog);
				return dialog != null;
			};
		}

		static void SendWithEmail(NErrorDialogForm dialog, string email)
		{
			// Single throws unless the dialog has exactly one text box, which is the email field.
			Ui.All(dialog).OfType<TextBox>().Single().Text = email;
			Ui.Click(dialog, Send);
		}

		[Fact]
		public void UnhandledErrorOpensTheCrashDialog()
		{
			Ui.Run(() =>
			{
				string title = null, message = null;
				DrawDocumentHost form = null;
				Ui.Script script = Ui.Steps(
					() =>
					{
						if ((form = Ui.Open<DrawDocumentHost>()) == null) return false;
						PaintEventHandler fail = null;
						// The handler unhooks itself before throwing, so only the first paint
						// crashes and later repaints of the form do not.
						fail = (sender, e) => { form.Paint -= fail; throw m_Crash; };
						form.Paint += fail;
						// Invalidate makes the form paint, so the exception is thrown inside the
						// program's own message loop, and the program is expected to answer it
						// with the crash dialog.
						form.Invalidate();
						return true;
					},
					OnDialog(dialog =>
					{
						title = dialog.Text;
						// Joining every label lets a single Contains check find the message,
						// whichever label holds it.
						message = string.Join("|", Ui.All(dialog).OfType<Label>().Select(l => l.Text));
						Ui.Click(dialog, "Close");
					}),
					() => { form.Close(); return true; });

				new DrawApplication(false, new string[0]).Start();

				script.Check();
				Assert.Equal("MyDraw Draw Crashed Unexpectedly", title);
				Assert.Contains(m_Crash.Message, message);
			});
		}

		[Fact]
		public void SendFromTheCrashDialogRecordsTheReportAndRefusesADuplicate()
		{
			Ui.Run(() =>
			{
				// The application object is created but not started; the dialogs below are shown
				// directly.
				new NDrawApplication();
				// The same crash is sent twice, first with an email and then without, and the
				// second send is expected to be answered with the already-sent message, which the
				// last step dismisses.
				Ui.Script script = Ui.Steps(
					OnDialog(dialog => SendWithEmail(dialog, "tester@example.com")),
					OnDialog(dialog => SendWithEmail(dialog, "")),
					Ui.Dismiss("Crash Report Already Sent"));

				using (NErrorDialogForm first = new NErrorDialogForm(), second = new NErrorDialogForm())
				{
					Assert.Equal(DialogResult.OK, first.ShowForException(m_Crash));
					// The second dialog also returns OK: the duplicate is refused by a message
					// box, not by the dialog's result.
					Assert.Equal(DialogResult.OK, second.ShowForException(m_Crash));
				}

				script.Check();
				Assert.Contains("Reported by: tester@example.com", Ui.RecordOf(m_Crash.Message));
				string log = File.ReadAllText(NErrorLog.FilePath);
				Assert.Contains(m_Crash.Message, log);
				// The reporter's email appears in the sent record but never in the local log.
				Assert.DoesNotContain("Reported by", log);
			});
		}

		[Fact]
		public void AnInvalidEmailOrTheServiceDownKeepsTheCrashDialogOpen()
		{
			// The service address is a shared setting, so it is kept here and restored in finally.
			string address = LicensingSettings.Default.Nevron_Draw_Licensing_NLicensing;
			try
			{
				Ui.Run(() =>
				{
					new NDrawApplication();
					Ui.Script script = Ui.Steps(
						OnDialog(d => SendWithEmail(d, "not an email")),
						Ui.Dismiss("Invalid Email"),
						OnDialog(d =>
						{
							// The address is changed only after the invalid-email step, so the
							// first send fails on validation and the second on the unreachable
							// service.
							LicensingSettings.Default["Nevron_Draw_Licensing_NLicensing"] = "http://127.0.0.1:1/NLicensing.asmx";
							SendWithEmail(d, "");
						}),
						Ui.Dismiss("Failed to send crash report"),
						OnDialog(d => Ui.Click(d, "Close")));

					using (NErrorDialogForm dialog = new NErrorDialogForm())
					{
						// Cancel, because after both failures the dialog is left with Close.
						Assert.Equal(DialogResult.Cancel, dialog.ShowForException(m_Crash));
					}

					script.Check();
					Assert.DoesNotContain(m_Crash.Message, Ui.Records());
					Assert.False(File.Exists(NErrorLog.FilePath));
				});
			}
			finally
			{
				LicensingSettings.Default["Nevron_Draw_Licensing_NLicensing"] = address;
			}
		}

		[Fact]
		public void WithoutTheApplicationSaveToFileWritesTheWindowsReportAndACancelledSaveKeepsTheDialogOpen()
		{
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".err");
			Func<bool> onSaveDialog(Action<Form> action) => () =>
			{
				Form saveDialog = Ui.Window("Save Crash Report to File");
				if (saveDialog != null) action(saveDialog);
				return saveDialog != null;
			};
			// NApplication.Instance is set to null through reflection while the dialog runs, so
			// the dialog behaves as with no application; finally puts the old value back for later
			// tests.
			PropertyInfo instance = typeof(NApplication).GetProperty(nameof(NApplication.Instance));
			string title = null;
			Ui.Run(() =>
			{
				object application = instance.GetValue(null);
				instance.SetValue(null, null);
				Ui.Script script = Ui.Steps(
					OnDialog(dialog => Ui.Click(dialog, "Save to File...")),
					onSaveDialog(saveDialog => Ui.Click(saveDialog, "Cancel")),
					OnDialog(dialog => Ui.Click(dialog, "Save to File...")),
					onSaveDialog(saveDialog =>
					{
						// Picks the editable file-name box of the exact ComboBox type, passing
						// over drop-down lists such as the file-type list.
						Ui.All(saveDialog).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle != ComboBoxStyle.DropDownList).Text = path;
						Ui.Click(saveDialog, "Save");
					}));

				try
				{
					using (NErrorDialogForm dialog = new NErrorDialogForm())
					{
						title = dialog.Text;
						Assert.Equal(DialogResult.OK, dialog.ShowForException(m_Crash));
					}
				}
				finally
				{
					instance.SetValue(null, application);
				}

				script.Check();
			});
			Assert.Equal("MyDraw Crashed Unexpectedly", title);
			// The saved file is the exception details with the generic application name replaced
			// by the Windows program's name.
			Assert.Equal(NErrorLog.GetExceptionDetails(m_Crash, true).Replace("NOV Application", "MyDraw Draw for WinForms"), File.ReadAllText(path));
		}

		[Fact]
		public void TheHostSendsARequestedReportThroughTheServerProxyOnce()
		{
			string report = NErrorLog.GetExceptionDetails(m_Crash, true);
			Ui.Run(() =>
			{
				Func<bool> request = () =>
				{
					if (Ui.Open<DrawDocumentHost>() == null) return false;
					// The server base address is pointed at the test service before each request.
					NOfficeApplication.Instance.LaunchSettings.Set("ServerBaseUri", Ui.ServiceAddress);
					NOfficeApplication.Instance.RequestExceptionReport("host@example.com", report);
					return true;
				};
				// A second sender would show its answer as soon as the first answer is dismissed.
				string secondAnswer = null;
				// Keeps the title of the first message box still open after the expected one is
				// dismissed, and closes it; it always returns true, so it never waits.
				Func<bool> noOtherAnswer = () =>
				{
					Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
					secondAnswer = secondAnswer ?? box?.Text;
					box?.Close();
					return true;
				};
				Ui.Script script = Ui.Steps(
					request,
					Ui.Dismiss("Crash Report Sent"),
					noOtherAnswer,
					request,
					Ui.Dismiss("Crash Report Already Sent"),
					noOtherAnswer,
					() => { Ui.Open<DrawDocumentHost>().Close(); return true; });

				new DrawApplication(false, new string[0]).Start();

				script.Check();
				Assert.Null(secondAnswer);
				// The record must start with the message, a blank line, a line of 50 '=' and then
				// the reporter line.
				Assert.StartsWith(m_Crash.Message + Environment.NewLine + Environment.NewLine + "==================================================" + Environment.NewLine + "Reported by: host@example.com", Ui.RecordOf(m_Crash.Message));
				Assert.Contains("=== server report ===" + Environment.NewLine + report.Substring(0, 20), Ui.Records());
			});
		}

		[Fact]
		public void TheHostSaysWhenTheLogCannotBeReadOrTheServerIsDown()
		{
			Ui.Run(() =>
			{
				DrawApplication host = new DrawApplication(false, new string[0]);
				Ui.Script script = Ui.Steps(
					() =>
					{
						if (Ui.Open<DrawDocumentHost>() == null) return false;
						// A folder path cannot be read as a log file, so this send fails before
						// any request is made.
						NErrorLog.FilePath = Path.GetTempPath();
						host.SendCrashReport("", m_Crash.Message);
						return true;
					},
					Ui.Dismiss("Failed to send crash report"),
					() =>
					{
						// A fresh, readable log path means the second failure comes from the
						// unreachable server; note that the two expected titles differ in letter
						// case.
						NErrorLog.FilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".log");
						NOfficeApplication.Instance.LaunchSettings.Set("ServerBaseUri", "http://127.0.0.1:1/");
						host.SendCrashReport("", m_Crash.Message);
						return true;
					},
					Ui.Dismiss("Failed to Send Crash Report"),
					() => { Ui.Open<DrawDocumentHost>().Close(); return true; });

				host.Start();

				script.Check();
				Assert.DoesNotContain(m_Crash.Message, Ui.Records());
			});
		}
	}
}
