using System.Collections.Generic;
using Nevron.Nov.Dom;
using Nevron.Nov.UI;

namespace Nevron.Nov.Office.Draw
{
	/// <summary>
	/// The application of the Mac program: its edition, its windows and the widget that is dimmed
	/// while the activation shows.
	/// </summary>
	public class NMacDrawApplicationWidget : NApplication
	{
		#region Properties
		/// <summary>
		/// True for the App Store edition, which is bought in the store.
		/// </summary>
		public bool MacStore { get; set; }
		/// <summary>
		/// The widget that hosts the activation manager's document view.
		/// </summary>
		public NWidget DimmedHostWidget { get; private set; }
		/// <summary>
		/// The theme of every window.
		/// </summary>
		public ENUITheme UITheme { get; private set; }
		#endregion

		#region Methods
		/// <summary>
		/// Finds the widget that hosts the activation manager's document view; while the activation
		/// shows, the licensing control opens in a window over it.
		/// </summary>
		public void SetDimmedHostWidget()
		{
			NVisual host = (NVisual)ActivationManager.DocumentView;
			while (host.Parent is NVisual)
			{
				host = (NVisual)host.Parent;
			}
			DimmedHostWidget = (NWidget)host;

			if (ActivationManager.IsActivationShown)
			{
				NTopLevelWindow activationWindow = CreateTopLevelWindow<NTopLevelWindow>(DimmedHostWidget.DisplayWindow);
				activationWindow.Title = NLoc.Get("License Manager");
				activationWindow.Content = new Internal.NLicensingControl();
				activationWindow.Open();
			}
		}
		/// <summary>
		/// A window opened: it takes the application's theme, and every window learns how many
		/// there are.
		/// </summary>
		internal void AddWindow(INDrawWindow window)
		{
			m_Windows.Add(window);
			window.UITheme = UITheme;
			UpdateWindowAmount();
		}
		internal void RemoveWindow(INDrawWindow window)
		{
			m_Windows.Remove(window);
			UpdateWindowAmount();
		}
		private void UpdateWindowAmount()
		{
			foreach (INDrawWindow window in m_Windows)
			{
				window.WindowAmount = m_Windows.Count;
			}
		}
		#endregion

		#region Fields
		private readonly List<INDrawWindow> m_Windows = new List<INDrawWindow>();
		#endregion
	}
}
