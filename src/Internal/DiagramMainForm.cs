/*
 * Main diagram window that opens drawings and shape libraries and accepts files dragged onto it.
 * Drags reach OnHostDragOver and OnHostDragDrop both from the form itself and from the hosted
 * widget control. Drag-over picks the effect from an extension table that the static constructor
 * builds once. A drop first looks for any file with a recognised document format and opens it as a
 * drawing or a library. Only when none is found are the dropped images inserted onto the active
 * page in wrapping rows. Opening by name uses the same format detection.
 */
using System;
using System.Windows.Forms;
using Nevron.Nov.Diagram;
using Nevron.Nov.Diagram.Formats;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.IO;
using Nevron.Nov.UI;
using Nevron.Nov.Windows.Forms;

namespace Nevron.Nov.Internal
{
	internal class DiagramMainForm : NMainFormBase<Nevron.Nov.Office.Draw.NDrawDrawingView>
	{
		/// <summary>
		/// Maps a file extension to drawing, library or image; filled once by the static
		/// constructor and read only while dragging over the window.
		/// </summary>
		private static readonly Nevron.Nov.DataStructures.NMap<string, DiagramMainForm.FileKind> fileKinds;
		private System.ComponentModel.IContainer components;

		public DiagramMainForm(string fileName)
			: base(fileName)
		{
			// Without the file at Program.MainWindowStatePath the window starts maximized; otherwise it
			// keeps the state the base form gives it.
			if (!System.IO.File.Exists(Nevron.Nov.Office.Draw.Program.MainWindowStatePath))
			{
				this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			}
		}

		static DiagramMainForm()
		{
			DiagramMainForm.fileKinds = DiagramMainForm.CreateFileKinds();
		}

		protected override Nevron.Nov.Office.NOfficeMainWidget CreateMainWidget()
		{
			return new Nevron.Nov.Office.Draw.NDrawMainWidget();
		}

		protected override Nevron.Nov.Windows.Forms.NNovWidgetHost<Nevron.Nov.UI.NWidget> CreateWidgetHost()
		{
			Nevron.Nov.Windows.Forms.NNovWidgetHost<Nevron.Nov.UI.NWidget> nNovWidgetHost = base.CreateWidgetHost();
			// Hooked on the host's first child so drags over the widget surface run the same
			// handlers as drags over the form's own area.
			nNovWidgetHost.Controls[0].DragOver += new System.Windows.Forms.DragEventHandler(this.OnHostDragOver);
			nNovWidgetHost.Controls[0].DragDrop += new System.Windows.Forms.DragEventHandler(this.OnHostDragDrop);
			return nNovWidgetHost;
		}

		protected override Nevron.Nov.UI.NTopLevelWindow CreateLicenseWindow()
		{
			return Nevron.Nov.UI.NApplication.CreateTopLevelWindow<NLicenseManagerWindow>(Nevron.Nov.UI.NWindow.GetFocusedWindowIfNull(this.MainWidget.DisplayWindow));
		}

		protected override string GetIconResourceName()
		{
			return "Nevron.Nov.Diagram.MyDraw.ico";
		}

		protected override string GetHelpFilePath()
		{
			return NPath.Current.Combine(
				Application.StartupPath,
				"MyDraw.chm");
		}

		protected override void OnLoad(System.EventArgs e)
		{
			Nevron.Nov.Office.Draw.NDrawMainWidget drawingView = (Nevron.Nov.Office.Draw.NDrawMainWidget)this.MainWidget;
			// Set before base.OnLoad so the view already has the flag while the base load runs; it
			// is true only when the form was created without a file name.
			drawingView.m_bStartWithSelectTemplateDialog = string.IsNullOrEmpty(this.m_FileName);
			base.OnLoad(e);
			// The splash form is closed only after the base load has finished.
			Office.Draw.Program.SplashForm.Close();
		}

		protected override void OpenFile(string fileName)
		{
			// Format detection is asynchronous; a drawing format goes to the base open, a library
			// format to OpenLibrary, and any other result, including none, does nothing.
			Nevron.Nov.Office.Draw.NDrawDrawingView.GetDocumentFormat(fileName).Then(
			    (Nevron.Nov.Dom.NDocumentFormatBase documentFormat) =>
			    {
    				if (documentFormat is Nevron.Nov.Diagram.Formats.NDrawingFormat)
    				{
    					base.OpenFile(fileName);
    				}
    				else if (documentFormat is Nevron.Nov.Diagram.Formats.NLibraryFormat)
    				{
    					this.OpenLibrary(fileName);
    				}
			    });
		}

		protected override void OnDragOver(System.Windows.Forms.DragEventArgs e)
		{
			base.OnDragOver(e);
			this.OnHostDragOver(this, e);
		}

		protected override void OnDragDrop(System.Windows.Forms.DragEventArgs e)
		{
			base.OnDragDrop(e);
			this.OnHostDragDrop(this, e);
		}

		private void OpenLibrary(string fileName)
		{
			Nevron.Nov.Diagram.NLibraryView libraryView = new Nevron.Nov.Diagram.NLibraryView();
			// The load is started but not awaited, so the section is added and expanded at once
			// while its shapes may still be loading.
			libraryView.LoadFromFileAsync(fileName, null, null, false, false);
			Nevron.Nov.Office.Draw.NDrawMainWidget mainView = (Nevron.Nov.Office.Draw.NDrawMainWidget)this.MainWidget;
			Nevron.Nov.Diagram.NLibraryFileSection nLibraryFileSection = mainView.m_LibraryBrowser.AddLibrarySection(libraryView);
			mainView.m_LibraryBrowser.ExpandedLibrarySection = nLibraryFileSection;
			mainView.DocumentView.EnsureVisible();
		}

		private void OnHostDragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			string[] array = (string[])e.Data.GetData(System.Windows.Forms.DataFormats.FileDrop);
			if (array == null || array.Length == 0)
			{
				return;
			}
			// The first dropped file with a known extension decides. Drawings and libraries get
			// Copy anywhere, and an image gets Copy only over a drawing view. An image dropped
			// elsewhere stops the loop with the effect left as it was. Files with unknown
			// extensions are skipped.
			for (int i = 0; i < array.Length; i++)
			{
				string extension = NPath.Current.GetExtension(array[i]);
				DiagramMainForm.FileKind fileKind;
				if (DiagramMainForm.fileKinds.TryGet(
                    extension, 
                    out fileKind))
				{
					if (fileKind == DiagramMainForm.FileKind.Image)
					{
						// Drag coordinates are screen pixels; they are scaled to 96 DPI units
						// before being mapped into the view.
						NPoint devicePoint = this.DeviceToLogical(
							e.X,
							e.Y);
						NPoint nPoint;
						if (!this.MainWidget.TryScreenToLocal(
                            devicePoint, 
                            out nPoint))
						{
							return;
						}
						Nevron.Nov.Dom.NVisual visual = Nevron.Nov.Dom.NVisualTreeHelpers.HitTestTopMostByPoint(this.MainWidget, nPoint);
						if (visual == null)
						{
							return;
						}
						// The hit visual counts when it is the drawing view itself or lies
						// somewhere inside one.
						if (visual is NDrawingView || visual.GetFirstAncestor(NDrawingView.NDrawingViewSchema) != null)
						{
							e.Effect = System.Windows.Forms.DragDropEffects.Copy;
							return;
						}
						break;
					}
					else
					{
						e.Effect = System.Windows.Forms.DragDropEffects.Copy;
						return;
					}
				}
			}
		}

		private void OnHostDragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// A recognised document wins over images: the image files are inserted only when no
			// dropped file has a detectable format.
			DiagramMainForm.GetDroppedDocumentAsync(e).Then(
			    (docFile) =>
			    {
				    if (docFile != null && docFile.FileName != null)
				    {
					    if (docFile.Format is NDrawingFormat)
					    {
						    this.MainWidget.DocumentView.LoadFromFileAsync(docFile.FileName, null, null, false, true);
					    }
					    else if (docFile.Format is NLibraryFormat)
					    {
						    this.OpenLibrary(docFile.FileName);
					    }
				    }
				    else
				    {
					    string[] fileNames = DiagramMainForm.GetDroppedImageFiles(e);
					    if (fileNames == null || 
                            fileNames.Length == 0)
					    {
						    return;
					    }
					    NPoint devicePoint = this.DeviceToLogical(
							e.X,
							e.Y);
					    NPoint pagePoint;
					    NDrawingView drawingView = this.MainWidget.DocumentView;
					    // The drop point is converted into the active page's coordinates; if that
					    // fails, nothing is inserted.
					    if (!drawingView.ActivePage.TryScreenToLocal(
                            devicePoint,
                            out pagePoint))
					    {
						    return;
					    }
					    // Images are laid out in rows. Each one moves the next position right by
					    // its width plus 6. Once X passes the page width, it returns to startX and
					    // moves down by the image height plus 6. With startX 100 and a 200-wide
					    // image, the next image goes at X 306.
					    double startX = pagePoint.X;
					    for (int i = 0; i < fileNames.Length; i++)
					    {
						    // A file that throws while starting its insert is skipped and the
						    // remaining files are still tried; rejected inserts are ignored as
						    // well.
						    try
						    {
							    NFile file = NFileSystem.Current.GetFile(fileNames[i]);
							    Nevron.Nov.Diagram.DrawingCommands.NInsertImageCommandAction
                                    .InsertImageFromFile(
                                        drawingView, 
                                        pagePoint, 
                                        file).Then(
                                    (image) =>
                                    {
								        if (image != null)
								        {
								            pagePoint.X += image.Width + 6;
									        if (pagePoint.X > 
                                                drawingView.ActivePage.Width)
									        {
										        pagePoint.X = startX;
										        pagePoint.Y += image.Height + 6;
									        }
								        }
                                    }, 
								    (ex) => { });
						    }
						    catch (Exception)
						    {
						    }
					    }
					    this.MainWidget.DocumentView.EnsureVisible();
				    }
			    });
		}

		/// <summary>
		/// At 96 DPI the point is returned unchanged; otherwise both coordinates are divided by
		/// DPI/96, so at 144 DPI the pixel point (300, 150) becomes (200, 100).
		/// </summary>
		private Nevron.Nov.Graphics.NPoint DeviceToLogical(int x, int y)
		{
		    if (this.DeviceDpi == 96)
		    {
		        return new Nevron.Nov.Graphics.NPoint(
                    x, 
                    y);
		    }
		    else
		    {
		        double deviceScale = this.DeviceDpi / 96.0;

		        return new Nevron.Nov.Graphics.NPoint(
                    x / deviceScale, 
                    y / deviceScale);
		    }
		}

		/// <summary>
		/// Detects the formats of all dropped files at once. It fulfils with the first file whose
		/// detection completes with a format, which need not be the first file in the list. If no
		/// file has a format, it fulfils with null after the last one is checked. A non-file drop
		/// gets an already fulfilled null promise.
		/// </summary>
		private static Nevron.Nov.NPromise<DroppedFile> GetDroppedDocumentAsync(System.Windows.Forms.DragEventArgs e)
		{
			if (e.Data.GetDataPresent(System.Windows.Forms.DataFormats.FileDrop))
			{
				string[] fileNames = (string[])e.Data.GetData(System.Windows.Forms.DataFormats.FileDrop);
                Nevron.Nov.NPromise<DroppedFile> promise = new Nevron.Nov.NPromise<DroppedFile>();
				// An empty or missing file list gets a null promise too.
				if (fileNames == null || fileNames.Length == 0)
				{
					promise.Fulfill(null);
					return promise;
				}
				int filesChecked = 0;
				bool formatFound = false;
				for (int i = 0, count = fileNames.Length; i < count; i++)
				{
					string fileName = fileNames[i];
					Nevron.Nov.Office.Draw.NDrawDrawingView.GetDocumentFormat(fileName).Then(
                        (documentFormat) =>
                        {
                            // Once a format is found, later completions are ignored, so the
                            // promise is fulfilled at most once.
                            if (!formatFound)
                            {
                                filesChecked++;
							    if (documentFormat != null)
							    {
								    promise.Fulfill(new DroppedFile(
                                        fileName, 
                                        documentFormat));
								    formatFound = true;
							    }
							    else if (filesChecked == fileNames.Length)
							    {
								    promise.Fulfill(null);
							    }
                            }
					});
				}
				return promise;
			}
			else
			{
				Nevron.Nov.NPromise<DroppedFile> promise = new Nevron.Nov.NPromise<DroppedFile>();
				promise.Fulfill(null);
				return promise;
			}
		}

		/// <summary>
		/// Keeps only the dropped names that NImageFormat recognises and returns null, never an
		/// empty array, when none are left.
		/// </summary>
		private static string[] GetDroppedImageFiles(System.Windows.Forms.DragEventArgs e)
		{
			if (!e.Data.GetDataPresent(System.Windows.Forms.DataFormats.FileDrop))
			{
				return null;
			}
			string[] fileDrops = (string[])e.Data.GetData(System.Windows.Forms.DataFormats.FileDrop);
			if (fileDrops == null || fileDrops.Length == 0)
			{
				return null;
			}
			var supportedFiles = new Nevron.Nov.DataStructures.NList<string>(fileDrops.Length);
			for (int i = 0, count = fileDrops.Length; i < count; i++)
			{
				string fileName = fileDrops[i];
				if (Nevron.Nov.Graphics.NImageFormat.GetFromFileName(fileName) != null)
				{
					supportedFiles.AddFast(fileName);
				}
			}
			if (supportedFiles.Count == 0)
			{
				return null;
			}
			return supportedFiles.ToArray();
		}

		/// <summary>
		/// Drawing, library and image types are added in that order, each under every extension it
		/// lists.
		/// </summary>
		private static Nevron.Nov.DataStructures.NMap<string, DiagramMainForm.FileKind> CreateFileKinds()
		{
			var map = new Nevron.Nov.DataStructures.NMap<string, FileKind>();
			DiagramMainForm.AddFileKinds(
				map,
				Nevron.Nov.Diagram.Formats.NDrawingFormatRegistry.Instance.GetAllFileTypes(true),
				DiagramMainForm.FileKind.Drawing);
			DiagramMainForm.AddFileKinds(
				map,
				Nevron.Nov.Diagram.Formats.NLibraryFormatRegistry.Instance.GetAllFileTypes(true),
				DiagramMainForm.FileKind.Library);
			DiagramMainForm.AddFileKinds(
				map,
				Nevron.Nov.Graphics.NImageFormat.GetFileTypes(true, true),
				DiagramMainForm.FileKind.Image);
			return map;
		}

		private static void AddFileKinds(Nevron.Nov.DataStructures.NMap<string, DiagramMainForm.FileKind> map, Nevron.Nov.UI.NFileDialogFileType[] fileTypes, DiagramMainForm.FileKind kind)
		{
			for (int i = 0; i < fileTypes.Length; i++)
			{
				string[] extensions = fileTypes[i].Extensions;
				for (int j = 0; j < extensions.Length; j++)
				{
					map.Set(extensions[j], kind);
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Text = "Form1";
		}

		/// <summary>
		/// Pairs a dropped path with the format detected for it, so the drop handler can choose
		/// between drawing and library.
		/// </summary>
		private class DroppedFile
		{
			public string FileName;
			public Nevron.Nov.Dom.NDocumentFormatBase Format;
			public DroppedFile(string fileName, Nevron.Nov.Dom.NDocumentFormatBase format)
			{
				this.FileName = fileName;
				this.Format = format;
			}
		}

		/// <summary>
		/// Only Image needs a hit test during drag-over; the other kinds are accepted anywhere on
		/// the window.
		/// </summary>
		private enum FileKind
		{
			Drawing,
			Library,
			Image
		}
	}
}
