/*
 * Hosts the drawing editor in a Windows Forms main form and lets users open drawings, libraries
 * and images, either by file path or by dragging files onto it. On drag-over, each file's
 * extension is checked against a lazily built extension-to-kind map. A copy is allowed for
 * drawings and libraries anywhere, but for images only when the pointer is over a drawing view. On
 * drop, the document formats of the files are resolved asynchronously, and the first file with a
 * known format is opened as a drawing or loaded as a library. When no file has a known format, the
 * image files are inserted on the active page in rows. Library loading adds a section to the main
 * widget's library browser.
 */
using System;
using System.Windows.Forms;
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.UI;
using Nevron.Nov.Windows.Forms;
using Nevron.Nov.Graphics;
using Nevron.Nov.IO;
using Nevron.Nov.DataStructures;
using Nevron.Nov.Diagram;
using Nevron.Nov.Diagram.Formats;
using Nevron.Nov.Diagram.DrawingCommands;
using Nevron.Nov.Office;
using Nevron.Nov.Office.Draw;

namespace Nevron.Nov.Internal
{

	/// <summary>
	/// Summary description for MyDrawForm.
	/// </summary>
	internal class DrawDocumentHost : NMainFormBase<NDrawDrawingView>
	{
		/// <summary>
		/// Classifies a file extension for drag-over decisions; only Image is handled differently
		/// from the other kinds.
		/// </summary>
		enum FileKind
		{
			Drawing,
			Library,
			Image
		}

		/// <summary>
		/// Built on first use by FileExtensionToKind and then reused.
		/// </summary>
		private static NMap<string, FileKind> s_FileExtensionToKind;

		#region Constructors
		/// <summary>
		/// Constructor.
		/// </summary>
        public DrawDocumentHost()
        {
        }

        protected override NOfficeMainWidget CreateMainWidget()
        {
            return new NDrawMainWidget();
        }

        /// <summary>
        /// Hooks the first child control of the host, so that drags over the hosted widget surface
        /// reach the same handlers that the form's OnDragOver and OnDragDrop overrides call.
        /// </summary>
        protected override NNovWidgetHost<NWidget> CreateWidgetHost()
        {
            NNovWidgetHost<NWidget> host = base.CreateWidgetHost();

			host.Controls[0].DragOver += Controls_DragOver;
			host.Controls[0].DragDrop += Controls_DragDrop;
           
            return host;
        }

        protected override string GetIconResourceName()
        {
            return "Nevron.Nov.Diagram.MyDraw.ico";
        }

		/// <summary>
		/// The select-template dialog is requested only when no file name came from the command
		/// line. The flag is set before base.OnLoad runs.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			((NDrawMainWidget)this.MainWidget).m_bStartWithSelectTemplateDialog = string.IsNullOrEmpty(NOfficeApplication.Instance.CmdLineFileName);

			base.OnLoad(e);
		}

        /// <summary>
        /// Formats other than drawing or library, including a null result, are ignored, so such a
        /// file is not opened.
        /// </summary>
        protected override void OpenFile(string filePath)
        {
			NDrawDrawingView.GetDocumentFormat(filePath)
				.Then(documentFormat =>
				{
					if (documentFormat is NDrawingFormat)
					{
						base.OpenFile(filePath);
					}
					else if (documentFormat is NLibraryFormat)
					{
						LoadLibrary(filePath);
					}
				});
		}

		protected override void OnDragOver(DragEventArgs e)
		{
			base.OnDragOver(e);
			Controls_DragOver(this, e);
		}

		protected override void OnDragDrop(DragEventArgs e)
		{
			base.OnDragDrop(e);
			Controls_DragDrop(this, e);
		}

		/// <summary>
		/// Whether loading succeeds or fails, the view's pending new-document promise is rejected
		/// with null and the document view is made visible.
		/// </summary>
		private void LoadLibrary(string filePath)
		{
			NDrawMainWidget drawMainWidget = (NDrawMainWidget)this.MainWidget;
			NLibraryView libraryView = new NLibraryView();
			libraryView.LoadFromFileAsync(filePath).Then(success =>
			{
				if (success)
				{
					NLibraryFileSection section = drawMainWidget.m_LibraryBrowser.AddLibrarySection(libraryView);
					drawMainWidget.m_LibraryBrowser.ExpandedLibrarySection = section;

					section.SetHeaderTitleFromLibrary();
				}

                drawMainWidget.DocumentView.RejectNewDocumentPromise(null);
                drawMainWidget.DocumentView.EnsureVisible();
            }, ex =>
            {
                drawMainWidget.DocumentView.RejectNewDocumentPromise(null);
                drawMainWidget.DocumentView.EnsureVisible();
            });
		}
        /// <summary>
        /// Leaves e.Effect unchanged unless a file with a known extension is found. The first such
        /// file decides the result and ends the loop.
        /// </summary>
        private void Controls_DragOver(object sender, DragEventArgs e)
        {
			string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);

			if (files == null || files.Length == 0)
				return;

			for (int i = 0; i < files.Length; i++)
			{
				string extension = NPath.Current.GetExtension(files[i]);

				if (FileExtensionToKind.TryGet(extension, out FileKind editorKind))
				{
					if (editorKind == FileKind.Image)
					{
						// The pointer position is converted from device pixels to logical units
						// before the main widget is hit-tested.
						NPoint localPoint = ScreenToLogical(e.X, e.Y);
						if (!MainWidget.TryScreenToLocal(localPoint, out NPoint pagePoint))
							return;

						var hitVisual = NVisualTreeHelpers.HitTestTopMostByPoint(MainWidget, pagePoint);
						if (hitVisual == null)
							return;

						// An image held over anything outside a drawing view ends the loop without
						// allowing the copy.
						if (!(hitVisual is NDrawingView) && hitVisual.GetFirstAncestor(NDrawingView.NDrawingViewSchema) == null)
						{
							break;
						}

						e.Effect = DragDropEffects.Copy;
						break;
					}
					else
					{
						e.Effect = DragDropEffects.Copy;
						break;
					}
				}
			}
		}

		private class DroppedFile
		{
			public string FilePath;
			public NDocumentFormatBase Format;

			public DroppedFile(string path, NDocumentFormatBase format)
            {
				FilePath = path;
				Format = format;
            }
		}

		/// <summary>
		/// A recognized document takes priority: images are inserted only when no dropped file has
		/// a known document format.
		/// </summary>
		private void Controls_DragDrop(object sender, DragEventArgs e)
		{
			GetDroppedDocumentAsync(e)
				.Then(docFile =>
				{
					if (docFile != null && docFile.FilePath != null)
                    {
                        if (docFile.Format is NDrawingFormat drawingFormat)
                        {
                            this.MainWidget.DocumentView.LoadFromFileAsync(docFile.FilePath, drawingFormat, null, false, true);
                        }
                        else if (docFile.Format is NLibraryFormat)
                        {
							LoadLibrary(docFile.FilePath);
						}
					}
					else
					{
						string[] files = GetDroppedImageFiles(e);
						if (files == null || files.Length == 0)
							return;

						NPoint localPoint = ScreenToLogical(e.X, e.Y);

						var drawingView = this.MainWidget.DocumentView;

						if (!drawingView.ActivePage.TryScreenToLocal(localPoint, out NPoint pagePoint))
							return;

						// Each inserted image moves the insertion point right by its width plus 6.
						// Past the page width, the point returns to startX and moves down by the
						// image height plus 6. For example, starting at X 10 with an image 100
						// wide, the next image goes at X 116.
						double startX = pagePoint.X;

						for (int i = 0; i < files.Length; i++)
						{
							// An exception for one file is swallowed, so the remaining files are
							// still attempted.
							try
							{
								NFile imageFile = NFileSystem.Current.GetFile(files[i]);
								NInsertImageCommandAction.InsertImageFromFile(
									drawingView,
									pagePoint,
									imageFile).Then(image =>
									{
										if (image != null)
										{
											pagePoint.X += image.Width + 6;

											if (pagePoint.X > drawingView.ActivePage.Width)
											{
												pagePoint.X = startX;
												pagePoint.Y += image.Height + 6;
											}
										}
									},
									ex2 =>
									{
									});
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
		/// Divides by DeviceDpi / 96. At 144 DPI the ratio is 1.5, so (300, 150) becomes (200,
		/// 100).
		/// </summary>
		private NPoint ScreenToLogical(int x, int y)
		{
			if (DeviceDpi == 96)
			{
				return new NPoint(x, y);
			}
			else
			{
				double ratio = DeviceDpi / 96.0;
				return new NPoint(x / ratio, y / ratio);
			}
		}

		private static NMap<string, FileKind> FileExtensionToKind
		{
			get
			{
				if (s_FileExtensionToKind == null)
				{
					s_FileExtensionToKind = CreateFileExtensionMap();
				}

				return s_FileExtensionToKind;
			}
		}

		/// <summary>
		/// Starts a format lookup for every dropped file. The first lookup that resolves with a
		/// format fulfills the promise, and the formatFound flag makes later results ignored. If
		/// each lookup resolves with null, the promise is fulfilled with null once the count
		/// reaches the number of files.
		/// </summary>
		private static NPromise<DroppedFile> GetDroppedDocumentAsync(DragEventArgs e)
		{
			NPromise<DroppedFile> resultTask = new NPromise<DroppedFile>();

			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] fileNames = (string[])e.Data.GetData(DataFormats.FileDrop);

				if (fileNames == null || fileNames.Length == 0)
				{
					resultTask.Fulfill(null);
					return resultTask;
				}

				int filesChecked = 0;
				bool formatFound = false;
				for (int i = 0; i < fileNames.Length; i++)
				{
					string fileName = fileNames[i];
					NDrawDrawingView.GetDocumentFormat(fileName)
						.Then(documentFormat =>
						{
							if (!formatFound)
							{
								filesChecked++;

								if (documentFormat != null)
								{
									resultTask.Fulfill(new DroppedFile(fileName, documentFormat));
									formatFound = true;
								}
								else if (filesChecked == fileNames.Length)
								{
									resultTask.Fulfill(null);
								}
							}
						});
				}
			}
			else
            {
				resultTask.Fulfill(null);
            }

			return resultTask;
		}

		/// <summary>
		/// Keeps only the names whose image format is recognized from the file name. Returns null
		/// instead of an empty array when there are none.
		/// </summary>
		private static string[] GetDroppedImageFiles(DragEventArgs e)
		{
			if (!e.Data.GetDataPresent(DataFormats.FileDrop))
				return null;

			string[] allFiles = (string[])e.Data.GetData(DataFormats.FileDrop);
			if (allFiles == null || allFiles.Length == 0)
				return null;

			NList<string> images = new NList<string>(allFiles.Length);
			for (int i = 0, count = allFiles.Length; i < count; i++)
			{
				string fileName = allFiles[i];

				NImageFormat format = NImageFormat.GetFromFileName(fileName);
				if (format != null)
				{
					images.AddFast(fileName);
				}
			}

			if (images.Count == 0)
				return null;

			return images.ToArray();
		}

		/// <summary>
		/// Registers drawing, library and image file types in that order, mapping each extension of
		/// each file type to its kind.
		/// </summary>
		private static NMap<string, FileKind> CreateFileExtensionMap()
		{
			NMap<string, FileKind> fileExtensionToEditorKind = new NMap<string, FileKind>();

			AddFileTypes(
				fileExtensionToEditorKind,
				NDrawingFormatRegistry.Instance.GetAllFileTypes(true),
				FileKind.Drawing);
			AddFileTypes(
				fileExtensionToEditorKind,
				NLibraryFormatRegistry.Instance.GetAllFileTypes(true),
				FileKind.Library);
			AddFileTypes(
				fileExtensionToEditorKind,
				NImageFormat.GetFileTypes(true, true),
				FileKind.Image);

			return fileExtensionToEditorKind;
		}

		private static void AddFileTypes(NMap<string, FileKind> map, NFileDialogFileType[] fileTypes, FileKind kind)
		{
			for (int i = 0; i < fileTypes.Length; i++)
			{
				var extensions = fileTypes[i].Extensions;
				for (int j = 0; j < extensions.Length; j++)
				{
					map.Set(extensions[j], kind);
				}
			}
		}
		#endregion
	}
}
