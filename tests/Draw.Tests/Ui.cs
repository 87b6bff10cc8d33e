using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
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

		public static void Run(Action body)
		{
			ExceptionDispatchInfo error = null;
			Thread thread = new Thread(() =>
			{
				try { body(); }
				catch (Exception ex) { error = ExceptionDispatchInfo.Capture(ex); }
				finally { foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose(); }
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			Assert.True(thread.Join(TimeSpan.FromSeconds(90)), "The test's user interface did not finish.");
			error?.Throw();
		}

		/// <summary>Runs each step in turn from a timer; a step that returns false runs again at the next tick.</summary>
		public static Script Steps(params Func<bool>[] steps) { return new Script(steps); }

		public static T Open<T>() where T : Form { return Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible); }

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

		public sealed class Script
		{
			readonly Queue<Func<bool>> m_Steps;
			readonly System.Windows.Forms.Timer m_Timer = new System.Windows.Forms.Timer { Interval = 50 };
			readonly DateTime m_Deadline = DateTime.Now.AddSeconds(30);
			Exception m_Error;

			public Script(Func<bool>[] steps)
			{
				m_Steps = new Queue<Func<bool>>(steps);
				m_Timer.Tick += OnTick;
				m_Timer.Start();
			}

			void OnTick(object sender, EventArgs e)
			{
				try
				{
					if (DateTime.Now > m_Deadline) throw new TimeoutException("A step did not happen: " + string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.Text)));
					while (m_Steps.Count > 0 && m_Steps.Peek()()) m_Steps.Dequeue();
					if (m_Steps.Count == 0) m_Timer.Stop();
				}
				catch (Exception ex)
				{
					m_Error = ex;
					m_Timer.Stop();
					foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Close();
				}
			}

			/// <summary>Rethrows what a step threw; fails when steps are left.</summary>
			public void Check()
			{
				m_Timer.Stop();
				if (m_Error != null) ExceptionDispatchInfo.Capture(m_Error).Throw();
				Assert.True(m_Steps.Count == 0, m_Steps.Count + " step(s) did not run.");
			}
		}
	}
}
