/*
 * Tests for opening files passed at start and for dragging files onto the main form. Each test
 * writes its files into its own temporary folder, starts the program through WithMainForm and acts
 * once the main form shows. Drags are simulated by calling Control's protected OnDragOver and
 * OnDragDrop through reflection with a DragEventArgs built by Drag. The assertions then read the
 * main widget's document, page items and library browser. Drawings and libraries are short text
 * files that carry their kind and title; images are blank PNGs of the given size.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Nevron.Nov.Diagram;
using Nevron.Nov.Internal;
using Nevron.Nov.Office.Draw;
using Xunit;

namespace Draw.Tests
{
	public class FileDropTests
	{
		/// <summary>
		/// The "N" format gives the Guid as 32 hex digits without hyphens, so each instance gets
		/// its own folder.
		/// </summary>
		readonly string m_Folder = Path.Combine(Path.GetTempPath(), "draw-tests-" + Guid.NewGuid().ToString("N"));

		public FileDropTests() { Directory.CreateDirectory(m_Folder); }

		/// <summary>
		/// Both helpers use a fixed file name, so a second call in the same instance overwrites the
		/// first file.
		/// </summary>
		string Drawing(string title) { return Write("plan.ndx", "NOV Drawing\ntitle=" + title + "\n"); }
		string Library(string title) { return Write("shapes.nlb", "NOV Library\ntitle=" + title + "\n"); }

		string Write(string name, string text)
		{
			string path = Path.Combine(m_Folder, name);
			File.WriteAllText(path, text);
			return path;
		}

		string Image(string name, int width, int height)
		{
			string path = Path.Combine(m_Folder, name);
			// Disposing the bitmap after saving releases its resources.
			using (Bitmap bitmap = new Bitmap(width, height)) bitmap.Save(path, ImageFormat.Png);
			return path;
		}

		/// <summary>Starts the program with these arguments and runs the action on its main form once it shows.</summary>
		static void WithMainForm(string[] args, Action<DrawDocumentHost, NDrawMainWidget> action)
		{
			Ui.Run(() =>
			{
				Ui.Script script = Ui.Steps(() =>
				{
					DrawDocumentHost form = Ui.Open<DrawDocumentHost>();
					// Returns false until the host form exists, so the action runs only on the
					// shown form.
					if (form == null) return false;
					action(form, (NDrawMainWidget)Ui.Widget(form));
					form.Close();
					return true;
				});
				new DrawApplication(false, args).Start();
				script.Check();
			});
		}

		/// <summary>A drag of these files over a point of the widget host's surface, in surface pixels.</summary>
		static DragEventArgs Drag(DrawDocumentHost form, int x, int y, params string[] files)
		{
			// Drag events carry screen coordinates, so the surface point is converted; for example
			// (PageLeft + 50, 50) lies 50 pixels inside the drawing view.
			Point screen = Surface(form).PointToScreen(new Point(x, y));
			// The effect starts as None, so a handler accepts the drag only by setting Effect to
			// Copy.
			return new DragEventArgs(new DataObject(DataFormats.FileDrop, files), 0, screen.X, screen.Y, DragDropEffects.Copy, DragDropEffects.None);
		}

		static Control Surface(DrawDocumentHost form) { return form.Controls[0].Controls[0]; }

		static void Raise(string handler, Control target, DragEventArgs e)
		{
			// OnDragOver and OnDragDrop are protected, so they are invoked through NonPublic |
			// Instance reflection, without a real drag.
			typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, new object[] { e });
		}

		// The drawing view starts 240 pixels right of the surface's left edge; its page at its top-left corner.
		const int PageLeft = 240;

		[Fact]
		public void OpenAtStartLoadsADrawingOrALibrary()
		{
			WithMainForm(new[] { Drawing("Plan") }, (form, widget) =>
			{
				Assert.Equal("Plan", widget.DocumentView.Document.Title);
				// A drawing given at start opens directly, with no template picker.
				Assert.Null(Ui.Window("Select Template"));
			});

			WithMainForm(new[] { Library("Basic Shapes") }, (form, widget) =>
			{
				NLibraryFileSection section = Assert.Single(widget.m_LibraryBrowser.Sections);
				Assert.Same(section, widget.m_LibraryBrowser.ExpandedLibrarySection);
				Assert.Equal("Basic Shapes", section.HeaderTitle);
				Exception rejection = null;
				// Then with only a rejection handler sets rejection only if the new-document
				// promise was rejected, which is what this test expects.
				widget.DocumentView.NewDocumentPromise.Then(null, ex => rejection = ex);
				Assert.NotNull(rejection);
				Assert.True(widget.DocumentView.IsShown);
				Assert.Null(widget.DocumentView.Document);
			});
		}

		[Fact]
		public void DragOverAcceptsDocumentsAnywhereAndImagesOnlyOverTheDrawingView()
		{
			string drawing = Drawing("Plan"), image = Image("a.png", 10, 10), text = Write("notes.txt", "notes");
			WithMainForm(new string[0], (form, widget) =>
			{
				// The form and its surface must answer each drag the same way.
				foreach (Control target in new Control[] { form, Surface(form) })
				{
					DragEventArgs e;

					// A document is accepted at (20, 20), left of the drawing view.
					Raise("OnDragOver", target, e = Drag(form, 20, 20, drawing));
					Assert.Equal(DragDropEffects.Copy, e.Effect);

					Raise("OnDragOver", target, e = Drag(form, PageLeft + 50, 50, image));
					Assert.Equal(DragDropEffects.Copy, e.Effect);

					// An image is refused outside the drawing view, and a text file is refused
					// even inside it.
					Raise("OnDragOver", target, e = Drag(form, 20, 20, image));
					Assert.Equal(DragDropEffects.None, e.Effect);

					Raise("OnDragOver", target, e = Drag(form, PageLeft + 50, 50, text));
					Assert.Equal(DragDropEffects.None, e.Effect);
				}
			});
		}

		[Fact]
		public void DroppedImagesAreLaidOutInRowsAcrossThePage()
		{
			string[] images = { Image("a.png", 300, 100), Image("b.png", 300, 100), Image("c.png", 300, 100) };
			WithMainForm(new string[0], (form, widget) =>
			{
				Raise("OnDragDrop", form, Drag(form, PageLeft + 300, 50, images));

				NShape[] shapes = widget.DocumentView.ActivePage.Items.ToArray();
				// The drop point becomes the first image's top-left; the next goes 306 pixels
				// right (its width plus 6) and the third starts a new row 106 pixels lower (its
				// height plus 6).
				Assert.Equal(new[] { "300,50", "606,50", "300,156" }, shapes.Select(s => s.X + "," + s.Y));
				Assert.All(shapes, s => Assert.Equal("300x100", s.Width + "x" + s.Height));
			});
		}

		[Fact]
		public void DroppedDocumentsOpenAndOutweighImages()
		{
			string drawing = Drawing("Dropped"), library = Library("Flowchart"), image = Image("a.png", 20, 20);
			WithMainForm(new string[0], (form, widget) =>
			{
				// With an image and a drawing dropped together, the drawing opens and the image is
				// not placed on its page.
				Raise("OnDragDrop", Surface(form), Drag(form, 20, 20, image, drawing));
				Assert.Equal("Dropped", widget.DocumentView.Document.Title);
				Assert.Empty(widget.DocumentView.ActivePage.Items);

				Raise("OnDragDrop", Surface(form), Drag(form, 20, 20, library));
				Assert.Equal("Flowchart", widget.m_LibraryBrowser.ExpandedLibrarySection.HeaderTitle);

				// An image dropped outside the drawing view places nothing.
				Raise("OnDragDrop", Surface(form), Drag(form, 20, 20, image));
				Assert.Empty(widget.DocumentView.ActivePage.Items);
			});
		}
	}
}
