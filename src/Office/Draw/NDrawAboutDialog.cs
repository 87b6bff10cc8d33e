using Nevron.Nov.UI;

namespace Nevron.Nov.Office.Draw
{
	/// <summary>
	/// The about dialog: the product and its version.
	/// </summary>
	public class NDrawAboutDialog : NTopLevelWindow
	{
		public NDrawAboutDialog()
		{
			Title = NLoc.Get("About MyDraw");
			Panel = new NStackPanel();
			Panel.Add(new NLabel("MyDraw " + GetType().Assembly.GetName().Version));
			Content = Panel;
		}

		protected readonly NStackPanel Panel;
	}

	/// <summary>
	/// The about dialog of the App Store edition, which asks for a review in the store.
	/// </summary>
	public class NDrawStoreAboutDialog : NDrawAboutDialog
	{
		public NDrawStoreAboutDialog()
		{
			NButton reviewButton = new NButton(NLoc.Get("Write a Review"));
#pragma warning disable 612, 618
			reviewButton.Click += args => NApplication.OpenUrl(ReviewUrl);
#pragma warning restore 612, 618
			Panel.Add(reviewButton);
		}

		public string ReviewUrl { get; set; }
	}
}
