using System;
using System.Windows.Forms;

namespace Nevron.Nov.Internal
{
	/// <summary>
	/// Application context of the Windows program's message loop: unhandled exceptions go to CxK,
	/// and bxK, which runs once start-up has ended, makes the main form the context's main form.
	/// </summary>
	internal abstract class rnpb : ApplicationContext
	{
		#region Constructors
		protected rnpb(Form mainForm, ENProductGroup productGroup, bool updateLicenseState)
		{
			m_MainForm = mainForm;

			Application.ThreadException += OnThreadException;
			AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;

			bxK(NUndefined.Instance);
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
		protected abstract void CxK(Exception exception);
		protected virtual void bxK(NUndefined arg)
		{
			MainForm = m_MainForm;
		}
		#endregion

		#region Implementation
		private void OnThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
		{
			CxK(e.Exception);
		}
		private void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			CxK((Exception)e.ExceptionObject);
		}
		#endregion

		#region Fields
		private readonly Form m_MainForm;
		#endregion
	}
}
