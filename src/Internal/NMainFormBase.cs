using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Nevron.Nov.Diagram;
using Nevron.Nov.Office;
using Nevron.Nov.UI;
using Nevron.Nov.Windows.Forms;

namespace Nevron.Nov.Internal
{
	/// <summary>
	/// Main form of the Windows program: hosts the main widget, takes its icon from the embedded
	/// resource that GetIconResourceName names, and opens its file and checks the activation when it
	/// loads.
	/// </summary>
	internal abstract class NMainFormBase<TView> : Form where TView : NDrawingView, new()
	{
		#region Constructors
		protected NMainFormBase()
			: this(NOfficeApplication.Instance.CmdLineFileName)
		{
		}
		protected NMainFormBase(string fileName)
		{
			m_FileName = fileName;

			Text = NOfficeApplication.Instance.ProductName;
			Size = new Size(1024, 768);
			AllowDrop = true;

			using (Stream iconStream = GetType().Assembly.GetManifestResourceStream(GetIconResourceName()))
			{
				if (iconStream != null)
				{
					Icon = new Icon(iconStream);
				}
			}

			NNovChildWindowHost host = CreateHostControl(out m_MainWidget);
			host.Dock = DockStyle.Fill;
			Controls.Add(host);
		}
		#endregion

		#region Properties
		/// <summary>
		/// The main widget.
		/// </summary>
		protected NOfficeMainWidget<TView> MainWidget
		{
			get
			{
				return m_MainWidget;
			}
		}
		/// <summary>
		/// The screen's dots per inch (Mono's Windows Forms has no Control.DeviceDpi).
		/// </summary>
		protected new int DeviceDpi
		{
			get
			{
				using (System.Drawing.Graphics graphics = CreateGraphics())
				{
					return (int)Math.Round(graphics.DpiX);
				}
			}
		}
		#endregion

		#region Overridable
		protected virtual NOfficeMainWidget CreateMainWidget()
		{
			return new Office.Draw.NDrawMainWidget();
		}
		protected virtual NNovWidgetHost<NWidget> CreateWidgetHost()
		{
			return new NNovWidgetHost<NWidget>(CreateMainWidget());
		}
		/// <summary>
		/// Creates the control that hosts the main widget, and the main widget.
		/// </summary>
		protected virtual NNovChildWindowHost CreateHostControl(out NOfficeMainWidget<TView> root)
		{
			NNovWidgetHost<NWidget> host = CreateWidgetHost();
			root = (NOfficeMainWidget<TView>)host.Widget;
			return host;
		}
		protected abstract string GetIconResourceName();
		protected virtual string GetHelpFilePath()
		{
			return NOfficeApplication.Instance.HelpFilePath;
		}
		/// <summary>
		/// Creates the licence window.
		/// </summary>
		protected virtual NTopLevelWindow CreateLicenseWindow()
		{
			return NApplication.CreateTopLevelWindow<NLicenseManagerWindow>(NWindow.GetFocusedWindowIfNull(MainWidget.DisplayWindow));
		}
		protected virtual void OpenFile(string filePath)
		{
			MainWidget.DocumentView.LoadFromFileAsync(filePath, null, null, false, true);
		}
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			NOfficeApplication.Instance.HelpFilePath = GetHelpFilePath();
			if (!string.IsNullOrEmpty(m_FileName))
			{
				OpenFile(m_FileName);
			}
			Office.Draw.Program.SplashForm.Close();
			((Office.Draw.NDrawMainWidget)(NOfficeMainWidget)MainWidget).OnFormLoad();

			if (!NOfficeApplication.Instance.ActivationManager.CheckActivation())
			{
				CreateLicenseWindow().Open();
			}
		}
		#endregion

		#region Fields
		/// <summary>
		/// The file that the form opens when it loads.
		/// </summary>
		protected readonly string m_FileName;
		private readonly NOfficeMainWidget<TView> m_MainWidget;
		#endregion
	}
}
