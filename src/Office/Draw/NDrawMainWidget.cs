using System;
using Nevron.Nov.Diagram;
using Nevron.Nov.Graphics;

namespace Nevron.Nov.Office.Draw
{
	/// <summary>
	/// The main widget of the Windows program: the library browser on the left, the drawing view
	/// beside it.
	/// </summary>
	public class NDrawMainWidget : NOfficeMainWidget<NDrawDrawingView>
	{
		#region Constructors
		public NDrawMainWidget()
		{
			m_LibraryBrowser = new NLibraryBrowser();
			AddVisualChild(m_LibraryBrowser);
			AddVisualChild(DocumentView);
		}
		#endregion

		#region Internal Methods
		/// <summary>
		/// The main form loaded: when the program starts without a file, the select-template dialog
		/// opens.
		/// </summary>
		internal void OnFormLoad()
		{
			if (m_bStartWithSelectTemplateDialog)
			{
				new NSelectTemplateDialog(DocumentView).Open();
			}
		}
		#endregion

		#region Overrides
		protected override void OnBoundsChanged()
		{
			m_LibraryBrowser.Bounds = new NRectangle(0, 0, LibraryBrowserWidth, Bounds.Height);
			DocumentView.Bounds = new NRectangle(LibraryBrowserWidth, 0, Math.Max(0, Bounds.Width - LibraryBrowserWidth), Bounds.Height);
		}
		#endregion

		#region Fields
		/// <summary>
		/// True when the program starts without a file, so a new drawing is made from a template.
		/// </summary>
		internal bool m_bStartWithSelectTemplateDialog;
		internal readonly NLibraryBrowser m_LibraryBrowser;
		#endregion

		#region Constants
		private const double LibraryBrowserWidth = 240;
		#endregion
	}
}
