/*
 * Hosts the drawing application's main window, opening drawings or shape libraries and handling
 * files dragged onto the form or its hosted widget. Both the form's own drag events and those of
 * the hosted control run through OnHostDragOver and OnHostDragDrop. A drop first looks for any
 * file whose drawing or library format can be detected asynchronously; only when none is found are
 * the dropped image files inserted into the active page. Drag-over feedback uses a lazily built,
 * shared map from file extension to drop kind.
 */
using System;
using System.Windows.Forms;
using Nevron.Nov.Diagram;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.IO;
using Nevron.Nov.Office;
using Nevron.Nov.Office.Draw;
using Nevron.Nov.UI;
using Nevron.Nov.Windows.Forms;
using Nevron.Nov.Diagram.Formats;
using Nevron.Nov.Diagram.DrawingCommands;
using Nevron.Nov.DataStructures;
using Nevron.Nov.Widgets;
using Nevron.Nov.Editors;
using Nevron.Nov.Graphics.Effects;

namespace Nevron.Nov.Internal
{
	///////////////////////////////////////////////////////////////////////////
	// Class: DrawMainForm
	///////////////////////////////////////////////////////////////////////////
	internal class DrawMainForm : NMainFormBase<NDrawDrawingView>
	{
		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public DrawMainForm()
		{
		}

		#endregion

		#region Protected Overrides

		protected override NOfficeMainWidget CreateMainWidget()
		{
			return new NDrawMainWidget();
		}

		protected override NNovWidgetHost<NWidget> CreateWidgetHost()
		{
			NNovWidgetHost<NWidget> widgetHost = base.CreateWidgetHost();

			// Hooking the first child control lets drops that land on the hosted widget be
			// handled, not only those that land on the bare form.
			widgetHost.Controls[0].DragOver += OnHostDragOver;
			widgetHost.Controls[0].DragDrop += OnHostDragDrop;

			return widgetHost;
		}

		protected override string GetIconResourceName()
		{
			return "Nevron.Nov.Diagram.MyDraw.ico";
		}

		protected override void OnLoad(System.EventArgs e)
		{
			// With no file named on the command line the widget is flagged to start with the
			// template selection dialog; the flag is set before base.OnLoad runs.
			string fileName = NOfficeApplication.Instance.CmdLineFileName;
			((NDrawMainWidget)MainWidget).m_bStartWithSelectTemplateDialog = String.IsNullOrEmpty(fileName);

			base.OnLoad(e);
		}

		protected override void OpenFile(string filePath)
		{
			// Format detection is asynchronous: drawings go to the base open logic, libraries go
			// to OpenLibrary, and any other result, including null, is ignored.
			NDrawDrawingView.GetDocumentFormat(filePath).Then((documentFormat) => {
				if (documentFormat is NDrawingFormat)
					base.OpenFile(filePath);
				else if (documentFormat is NLibraryFormat)
					this.OpenLibrary(filePath);
				return;
			});
		}

		#endregion

		#region Overrides

		protected override void OnDragOver(DragEventArgs drgevent)
		{
			base.OnDragOver(drgevent);
			OnHostDragOver(this, drgevent);
		}

		protected override void OnDragDrop(DragEventArgs drgevent)
		{
			base.OnDragDrop(drgevent);
			OnHostDragDrop(this, drgevent);
		}

		#endregion

		#region Implementation

		private void OpenLibrary(string filePath)
		{
			NDrawMainWidget appWidget = (NDrawMainWidget)MainWidget;
			NLibraryView libView = new NLibraryView();

			// Whether loading succeeds or fails, the pending new-document promise is rejected and
			// the document view is shown, so both callbacks end with the same two calls.
			libView.LoadFromFileAsync(filePath, (NLibraryFormat)null, (NLibraryLoadSettings)null, false, false).Then((success) => {
				if (success)
				{
					// The new section is added, then expanded, then titled from the loaded
					// library.
					NLibraryFileSection librarySection = appWidget.m_LibraryBrowser.AddLibrarySection(libView);
					appWidget.m_LibraryBrowser.ExpandedLibrarySection = librarySection;
					librarySection.SetHeaderTitleFromLibrary();
				}

				appWidget.DocumentView.RejectNewDocumentPromise(null);
				appWidget.DocumentView.EnsureVisible();
			}, (ex) => {
				appWidget.DocumentView.RejectNewDocumentPromise(null);
				appWidget.DocumentView.EnsureVisible();
				return;
			});
		}

		private void OnHostDragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);

			if (files == null || files.Length == 0)
				return;

			// The first file whose extension is in the map decides the effect; files with unknown
			// extensions are skipped. For example, with [a.txt, b.png] dropped over a drawing
			// view, a.txt is skipped and b.png yields Copy.
			for (int i = 0; i < files.Length; i++)
			{
				string ext = NPath.Current.GetExtension(files[i]);
				DrawMainForm.DropFileKind type;
				if (FileKindMap.TryGet(ext, out type))
				{
					// An image is accepted only over a drawing view or one of its descendants;
					// elsewhere the loop breaks and no effect is set. A failed screen-to-local
					// conversion or an empty hit test also leaves the effect unset.
					if (type == DrawMainForm.DropFileKind.Image)
					{
						NPoint point = ToDipPoint(e.X, e.Y);
						NPoint localPoint;
						if (!MainWidget.TryScreenToLocal(point, out localPoint))
							return;

						NVisual hitTestVisual = NVisualTreeHelpers.HitTestTopMostByPoint(MainWidget, localPoint);
						if (hitTestVisual == null)
							return;

						if (!(hitTestVisual is NDrawingView) && hitTestVisual.GetFirstAncestor(NDrawingView.NDrawingViewSchema) == null)
							break;
					}

					e.Effect = DragDropEffects.Copy;
					return;
				}
			}
		}

		private void OnHostDragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Document files take priority: if any dropped file has a detected format, only that
			// file is opened and images are ignored.
			FindDocumentFileAsync(e).Then((docFile) => {
				if (docFile != null && docFile.FilePath != null)
				{
					if (docFile.Format is NDrawingFormat)
					{
						MainWidget.DocumentView.LoadFromFileAsync(docFile.FilePath, (NDrawingFormat)docFile.Format, null, false, true);
					}
					else if (docFile.Format is NLibraryFormat)
					{
						OpenLibrary(docFile.FilePath);
					}
				}
				else
				{
					string[] files = GetImageFiles(e);
					if (files == null || files.Length == 0)
						return;

					NPoint point = ToDipPoint(e.X, e.Y);
					NDrawingView drawingView = MainWidget.DocumentView;
					NPoint pagePoint;
					if (!drawingView.ActivePage.TryScreenToLocal(point, out pagePoint))
						return;

					// Images are laid out left to right from the drop point, wrapping back to
					// startX when X passes the page width.
					double startX = pagePoint.X;

					for (int j = 0; j < files.Length; j++)
					{
						try
						{
							NFile file = NFileSystem.Current.GetFile(files[j]);
							// Each insert uses pagePoint as it stands at the call. When an insert
							// completes, X advances by the image width plus 6. For example, with
							// startX 100, a 50-wide image and a page 150 wide, X becomes 156 and
							// exceeds 150, so it resets to 100 and Y grows by the image height
							// plus 6.
							NInsertImageCommandAction.InsertImageFromFile(drawingView, pagePoint, file).Then((image) => {
								if (image != null)
								{
									pagePoint.X += image.Width + 6;
									if (pagePoint.X > drawingView.ActivePage.Width)
									{
										pagePoint.X = startX;
										pagePoint.Y += image.Height + 6;
									}
								}
								return;
							}, (ex2) => {
								return;
							});
						}
						catch (Exception)
						{
						}
					}

					MainWidget.DocumentView.EnsureVisible();
				}
				return;
			});
		}

		/// <summary>
		/// Converts device pixels to 96-DPI units. For example, at 144 DPI the scale is 1.5, so
		/// (300, 150) becomes (200, 100).
		/// </summary>
		private NPoint ToDipPoint(int x, int y)
		{
			if (DeviceDpi == 96)
				return new NPoint(x, y);
			double scale = DeviceDpi / 96d;
			return new NPoint(x / scale, y / scale);
		}

		private static NMap<string, DropFileKind> FileKindMap
		{
			get
			{
				if (s_FileKindMap == null)
					s_FileKindMap = CreateFileKindMap();
				return s_FileKindMap;
			}
		}

		/// <summary>
		/// Starts format detection for every dropped file at once. The first non-null result
		/// fulfills the promise, and formatFound stops later callbacks from counting. If every
		/// result is null, the last callback to arrive fulfills with null.
		/// </summary>
		private static NPromise<DroppedDocumentFile> FindDocumentFileAsync(DragEventArgs e)
		{
			NPromise<DroppedDocumentFile> promise = new NPromise<DroppedDocumentFile>();

			// Check if the operation contains files data
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				// Get the file names of the dragged files.
				string[] fileNames = (string[])e.Data.GetData(DataFormats.FileDrop);
				if (fileNames == null || fileNames.Length == 0)
				{
					promise.Fulfill(null);
					return promise;
				}

				int filesChecked = 0;
				bool formatFound = false;

				// Loop through all files and find if any of them are My Draw file formats.
				for (int i = 0; i < fileNames.Length; i++)
				{
					// Declared inside the loop, so each callback keeps its own file name.
					string fileName = fileNames[i];
					NDrawDrawingView.GetDocumentFormat(fileName).Then((documentFormat) => {
						if (!formatFound)
						{
							filesChecked++;

							if (documentFormat != null)
							{
								promise.Fulfill(new DroppedDocumentFile(fileName, documentFormat));

								formatFound = true;
							}
							else if (filesChecked == fileNames.Length)
							{
								promise.Fulfill(null);
							}
						}
						return;
					});
				}
			}
			else
			{
				promise.Fulfill(null);
			}

			return promise;
		}

		/// <summary>
		/// Returns null rather than an empty array when there is no file data or no recognised
		/// image.
		/// </summary>
		private static string[] GetImageFiles(DragEventArgs e)
		{
			// Check if the operation contains files data
			if (!e.Data.GetDataPresent(DataFormats.FileDrop))
				return null;

			// Get the file names of the dragged files.
			string[] fileNames = (string[])e.Data.GetData(DataFormats.FileDrop);
			if (fileNames == null || fileNames.Length == 0)
				return null;

			// Filter out only image files.
			NList<string> imageFiles = new NList<string>(fileNames.Length);
			for (int j = 0, len = fileNames.Length; j < len; j++)
			{
				string fileName = fileNames[j];
				if (NImageFormat.GetFromFileName(fileName) != null)
					imageFiles.AddFast(fileName);
			}

			// If we have image files selected process them.
			if (imageFiles.Count == 0)
				return null;

			return imageFiles.ToArray();
		}

		/// <summary>
		/// Extensions are registered in the order drawing, library, image.
		/// </summary>
		private static NMap<string, DropFileKind> CreateFileKindMap()
		{
			NMap<string, DropFileKind> map = new NMap<string, DropFileKind>();
			AddFileTypes(map, NDrawingFormatRegistry.Instance.GetAllFileTypes(true), DropFileKind.Drawing);
			AddFileTypes(map, NLibraryFormatRegistry.Instance.GetAllFileTypes(true), DropFileKind.Library);
			AddFileTypes(map, NImageFormat.GetFileTypes(true, true), DropFileKind.Image);

			return map;
		}

		private static void AddFileTypes(NMap<string, DropFileKind> map, NFileDialogFileType[] fileTypes, DropFileKind kind)
		{
			for (int i = 0; i < fileTypes.Length; i++)
			{
				string[] extensions = fileTypes[i].Extensions;
				for (int j = 0; j < extensions.Length; j++)
					map.Set(extensions[j], kind);
			}
		}

		#endregion

		#region Fields

		private static NMap<string, DropFileKind> s_FileKindMap;

		#endregion

		#region Nested Types

		#region DropFileKind enum

		private enum DropFileKind
		{
			Drawing,
			Library,
			Image
		}

		#endregion

		#region DroppedDocumentFile class

		/// <summary>
		/// Pairs a dropped path with the format detected for it.
		/// </summary>
		private class DroppedDocumentFile
		{
			public DroppedDocumentFile(string filePath, NDocumentFormatBase format)
			{
				FilePath = filePath;
				Format = format;
			}
			
			public string FilePath;

			public NDocumentFormatBase Format;
		}

		#endregion

		#endregion
	}
}
