/*
 * Starts the Windows Forms program without a file on Ui's single UI thread and checks the forms it
 * opens. The checks run from script steps that Ui's timer calls inside the running message loop. A
 * step returns false until the forms it needs are visible; it then reads the hosted widgets, acts,
 * and closes the main form. Values are captured in locals and asserted after the run.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Nevron.Nov.Internal;
using Nevron.Nov.Office.Draw;
using Nevron.Nov.UI;
using Xunit;

namespace Draw.Tests
{
	public class StartTests
	{
		/// <summary>Starts the program without a file and runs the step, until it is done, once forms show.</summary>
		static void StartWithoutAFile(Func<bool> step)
		{
			Ui.Run(() =>
			{
				// The script's timer exists before Start, so its steps tick inside the loop Start
				// runs; Check then rethrows a step's exception or fails if steps remain.
				Ui.Script script = Ui.Steps(step);
				new DrawApplication(false, new string[0]).Start();
				script.Check();
			});
		}

		[Fact]
		public void StartShowsTheMainFormHostingTheMainWidget()
		{
			NWidget mainWidget = null;
			StartWithoutAFile(() =>
			{
				DrawDocumentHost form = Ui.Open<DrawDocumentHost>();
				// Returning false runs the step again on the next tick, until the script's
				// 30-second deadline.
				if (form == null) return false;
				mainWidget = Ui.Widget(form);
				// Closing the main form ends the run so that Check is reached.
				form.Close();
				return true;
			});
			Assert.IsType<NDrawMainWidget>(mainWidget);
		}

		[Fact]
		public void WithoutAFileTheBlankTemplateMakesTheNewDrawing()
		{
			NDrawDrawingView view = null;
			StartWithoutAFile(() =>
			{
				DrawDocumentHost form = Ui.Open<DrawDocumentHost>();
				Form dialog = Ui.Window("Select Template");
				if (form == null || dialog == null) return false;
				view = ((NDrawMainWidget)Ui.Widget(form)).DocumentView;
				// The drawing view stays hidden until a template is chosen.
				Assert.False(view.IsShown);
				((NStackPanel)Ui.Widget(dialog)).Items.OfType<NButton>().Single(b => b.Text == "Blank Drawing").PerformClick();
				Assert.Null(Ui.Window("Select Template"));
				form.Close();
				return true;
			});
			// The blank template gives a document titled "Drawing".
			Assert.Equal("Drawing", view.Document.Title);
			Assert.True(view.IsShown);
		}

		[Fact]
		public void StartUnlicensedShowsTheLicenceWindowOnScreen()
		{
			NWidget content = null;
			NTopLevelWindow window = null;
			StartWithoutAFile(() =>
			{
				Form shown = Ui.Window("License Manager");
				if (shown == null) return false;
				content = Ui.Widget(shown);
				window = (NTopLevelWindow)NWindow.FocusedWindow;
				Ui.Open<DrawDocumentHost>().Close();
				return true;
			});
			// The form on screen hosts the same widget that the licence window holds as its
			// content.
			Assert.Same(Assert.IsType<NLicenseManagerWindow>(window).Content, content);
		}
	}
}
