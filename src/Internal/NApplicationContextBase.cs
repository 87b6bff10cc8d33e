using System;
using System.Windows.Forms;

namespace Nevron.Nov.Internal
{
	/// <summary>
	/// Application context of the Windows program's message loop: unhandled exceptions go to
	/// HandleException, and OnStartUp, which runs once start-up has ended, makes the main form the
	/// context's main form.
	/// </summary>
	internal abstract class NApplicationContextBase : ApplicationContext
	{
		#region Constructors
		protected NApplicationContextBase(Form mainForm, ENProductGroup productGroup, bool updateLicenseState)
		{
			m_MainForm = mainForm;

			Application.ThreadException += OnThreadException;
			AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;

			OnStartUp(NUndefined.Instance);
		}
		#endregion

		#region Overrides
		protected override void ExitThreadCore()
		{
			Application.ThreadException -= OnThreadException;
			AppDomain.CurrentDomain.UnhandledException -= OnUnhandledException;
			base.ExitThreadCore();
		}
		#endregion

		#region Overridable
		protected abstract void HandleException(Exception exception);
		protected virtual void OnStartUp(NUndefined arg)
		{
			MainForm = m_MainForm;
		}
		#endregion

		#region Implementation
		private void OnThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
		{
			HandleException(e.Exception);
		}
		private void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			HandleException((Exception)e.ExceptionObject);
		}
		#endregion

		#region Fields
		private readonly Form m_MainForm;
		#endregion
	}
}
