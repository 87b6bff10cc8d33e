using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Nevron.Nov.UI;
using Nevron.Nov.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Draw.Tests
{
	/// <summary>
	/// Runs Windows Forms code the way a user meets it: a test body runs on a thread of its own, and
	/// steps run from a timer inside whatever message loop, modal ones included, runs there.
	/// </summary>
	static class Ui
	{
		public const string RecordFile = "/tmp/draw-service-records.txt";
		public const string ServiceAddress = "http://127.0.0.1:8089/";

		// Under Mono, settings classes in a test AppDomain read their defaults, not the test's
		// config file: the tests point the licensing clients at the service stand-in themselves.
		static Ui()
		{
			Nevron.Nov.Office.Draw.Properties.Settings.Default["MyDraw_Licensing_NLicensing"] = ServiceAddress + "NLicensing.asmx";
			Nevron.Draw.Licensing.Properties.Settings.Default["Nevron_Draw_Licensing_NLicensing"] = ServiceAddress + "NLicensing.asmx";

			Thread thread = new Thread(() =>
			{
				foreach (Action work in s_Work.GetConsumingEnumerable()) work();
			});
			thread.IsBackground = true;
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
		}

		/// <summary>
		/// Runs a test body on the one thread of the tests' user interface (under Mono, completions
		/// of asynchronous calls go to the first thread that had one) and rethrows what it threw.
		/// </summary>
		public static void Run(Action body)
		{
			ExceptionDispatchInfo error = null;
			using (ManualResetEventSlim done = new ManualResetEventSlim())
			{
				s_Work.Add(() =>
				{
					try { body(); }
					catch (Exception ex) { error = ExceptionDispatchInfo.Capture(ex); }
					finally
					{
						foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
						done.Set();
					}
				});
				Assert.True(done.Wait(TimeSpan.FromSeconds(90)), "The test's user interface did not finish.");
			}
			error?.Throw();
		}

		static readonly BlockingCollection<Action> s_Work = new BlockingCollection<Action>();

		/// <summary>Runs each step in turn from a timer; a step that returns false runs again at the next tick.</summary>
		public static Script Steps(params Func<bool>[] steps) { return new Script(steps); }

		public static T Open<T>() where T : Form { return Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible); }

		/// <summary>The form on screen with this title, or null.</summary>
		public static Form Window(string title) { return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Text == title); }

		/// <summary>The widget that a form's widget host shows.</summary>
		public static NWidget Widget(Form form) { return ((NNovWidgetHost<NWidget>)form.Controls[0]).Widget; }

		/// <summary>A step that waits for the message box with this caption and closes it.</summary>
		public static Func<bool> Dismiss(string caption)
		{
			return () =>
			{
				Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Text == caption);
				box?.Close();
				return box != null;
			};
		}

		public static IEnumerable<Control> All(Control parent)
		{
			foreach (Control child in parent.Controls)
			{
				yield return child;
				foreach (Control grandChild in All(child)) yield return grandChild;
			}
		}

		public static void Click(Form form, string text)
		{
			All(form).OfType<Button>().Single(b => b.Text == text).PerformClick();
		}

		public static string Records() { return File.Exists(RecordFile) ? File.ReadAllText(RecordFile) : ""; }

		/// <summary>The text from the one appearance of a report's message in the service stand-in's records.</summary>
		public static string RecordOf(string message)
		{
			string records = Records();
			int index = records.IndexOf(message, StringComparison.Ordinal);
			Assert.True(index >= 0, "The service stand-in recorded no such report.");
			Assert.Equal(-1, records.IndexOf(message, index + 1, StringComparison.Ordinal));
			return records.Substring(index, Math.Min(300, records.Length - index));
		}

		public sealed class Script
		{
			readonly Func<bool>[] m_Steps;
			readonly DateTime m_Deadline = DateTime.Now.AddSeconds(30);
			System.Windows.Forms.Timer m_Timer;
			int m_Next;
			Exception m_Error;

			public Script(Func<bool>[] steps)
			{
				m_Steps = steps;
				Schedule();
			}

			// Mono does not tick a timer again while its Tick handler runs, so each tick schedules the
			// next on a timer of its own: a step may open a modal dialog, and the steps after it run
			// inside that dialog's loop.
			void Schedule()
			{
				m_Timer = new System.Windows.Forms.Timer { Interval = 50 };
				m_Timer.Tick += OnTick;
				m_Timer.Start();
			}

			void OnTick(object sender, EventArgs e)
			{
				((System.Windows.Forms.Timer)sender).Dispose();
				if (m_Error != null || m_Next == m_Steps.Length) return;
				Schedule();
				try
				{
					if (DateTime.Now > m_Deadline) throw new TimeoutException("A step did not happen: " + string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.Text)));
					int step = m_Next++;
					if (!m_Steps[step]() && m_Next == step + 1) m_Next = step;
				}
				catch (Exception ex)
				{
					m_Error = ex;
					foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Close();
				}
			}

			/// <summary>Rethrows what a step threw; fails when steps are left.</summary>
			public void Check()
			{
				m_Timer.Dispose();
				if (m_Error != null) ExceptionDispatchInfo.Capture(m_Error).Throw();
				Assert.True(m_Next == m_Steps.Length, (m_Steps.Length - m_Next) + " step(s) did not run.");
			}
		}
	}
}
