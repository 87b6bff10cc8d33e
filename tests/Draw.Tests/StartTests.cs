using Nevron.Nov.Internal;
using Nevron.Nov.Office.Draw;
using Nevron.Nov.UI;
using Nevron.Nov.Windows.Forms;
using Xunit;

namespace Draw.Tests
{
	public class StartTests
	{
		[Fact]
		public void StartShowsTheMainFormHostingTheMainWidget()
		{
			Ui.Run(() =>
			{
				NWidget mainWidget = null;
				Ui.Script script = Ui.Steps(() =>
				{
					DrawDocumentHost form = Ui.Open<DrawDocumentHost>();
					if (form == null) return false;
					mainWidget = ((NNovWidgetHost<NWidget>)form.Controls[0]).Widget;
					form.Close();
					return true;
				});

				new DrawApplication(false, new string[0]).Start();

				script.Check();
				NDrawMainWidget widget = Assert.IsType<NDrawMainWidget>(mainWidget);
				Assert.Contains(widget.DocumentView, widget.VisualChildren);
				Assert.Contains(widget.m_LibraryBrowser, widget.VisualChildren);
			});
		}
	}
}
