using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Nevron.Nov.Internal;

namespace Nevron.Nov.Office.Draw
{
	public static class Program
	{
		/// <summary>
		/// The splash form, shown while the program starts when it has one.
		/// </summary>
		internal static readonly Form SplashForm = new Form
		{
			Text = "MyDraw",
			FormBorderStyle = FormBorderStyle.None,
			StartPosition = FormStartPosition.CenterScreen,
			Size = new Size(400, 200)
		};

		/// <summary>
		/// The file that keeps the main window's state.
		/// </summary>
		internal static readonly string MainWindowStatePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MyDraw", "MainWindow.ini");

		/// <summary>
		/// Shows the crash dialog for an unhandled exception.
		/// </summary>
		internal static void ShowErrorDialog(Exception exception)
		{
			using (NErrorDialogForm dialog = new NErrorDialogForm())
			{
				dialog.ShowForException(exception);
			}
		}

		[STAThread]
		public static void Main(string[] args)
        {
			DrawApplication MyDraw = new DrawApplication(false, args);
			MyDraw.Start();
		}
	}
}
