/*
 * Main window of the editor. It hosts the drawing view widget and supplies the licence window, the
 * icon resource name and the help file path to its base class. Drag over and drop events are wired
 * both on the form and on the widget host's inner control, and both reach OnControlDragOver and
 * OnControlDragDrop. A dragged file is first matched against the drawing and library format
 * registries, and only when none matches is it tried as an image. Drawings load into the active
 * view, libraries open in a new library pane, and images are placed on the active page at the drop
 * point.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using Nevron.Nov.Windows.Forms;
using Nevron.Nov.Dom;
using Nevron.Nov.Diagram;
using Nevron.Nov.UI;
using Nevron.Nov.Graphics;
using Nevron.Nov.IO;
using Nevron.Nov.Diagram.Formats;
using Nevron.Nov.Diagram.DrawingCommands;

#endregion

namespace Nevron.Nov.Internal
{
	#region NDrawMainForm

	/// <summary>
	/// This is the main form of the application
	/// </summary>
	internal class NDrawMainForm : NMainFormBase<Nevron.Nov.Office.Draw.NDrawDrawingView>
	{
		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public NDrawMainForm(string filePath)
			: base(filePath)
		{
			//
			// when drag and drop, the effect will be on the Nov control
			//
            Control cntDrawing = (NNovWidgetHost<Nevron.Nov.Office.Draw.NDrawMainWidget>)this.Controls[0];
            // The cast assumes the first control is the widget host, and an InvalidCastException
            // is thrown otherwise. Fill docking makes the host cover the whole form.
            cntDrawing.Dock = DockStyle.Fill;
            cntDrawing.Controls[0].DragOver += OnControlDragOver;
            cntDrawing.Controls[0].DragDrop += OnControlDragDrop;
		}

		#endregion

		#region Overrides

        /// <summary>
        /// The host is created here and its widget is handed back to the base class as the root
        /// view.
        /// </summary>
        protected override Nevron.Nov.Windows.Forms.NNovChildWindowHost CreateHostControl(out Nevron.Nov.Office.NOfficeMainWidget<Nevron.Nov.Office.Draw.NDrawDrawingView> root)
        {
            NNovWidgetHost<Nevron.Nov.Office.Draw.NDrawMainWidget> host = new NNovWidgetHost<Nevron.Nov.Office.Draw.NDrawMainWidget>();
			root = host.Widget;
            return host;
        }
        /// <summary>
        /// The licence window opens as a top level window. Its owner comes from
        /// NWindow.GetFocusedWindowIfNull applied to the view's owner window.
        /// </summary>
        protected override NTopLevelWindow CreateLicenseWindow()
        {
            return NApplication.CreateTopLevelWindow<NLicenseManagerWindow>(
                NWindow.GetFocusedWindowIfNull(this.MainWidget.OwnerWindow));
        }

        protected override string GetIconResourceName()
        {
            // Name of the embedded icon resource, which must match the resource name in the
            // assembly.
            return "Nevron.Nov.Office.Draw.MyDraw.ico";
        }

        protected override string GetHelpFilePath()
        {
            // The help file is expected next to the executable.
            return NPath.Combine(Application.StartupPath, "MyDraw.chm");
        }

		/// <summary>
		/// OnLoad
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
            ((Nevron.Nov.Office.Draw.NDrawMainWidget)this.MainWidget).m_bStartWithSelectTemplateDialog = string.IsNullOrEmpty(m_FileName);

			base.OnLoad(e);

			// The splash form is closed only after the base load has run, so it stays up while the
			// form loads.
			Nevron.Nov.Office.Draw.Program.SplashForm.Close();
		}

        /// <summary>
        /// OnDragOver
        /// </summary>
        protected override void OnDragOver(DragEventArgs drgevent)
        {
            base.OnDragOver(drgevent);

            // Drags over the form itself go through the same checks as drags over the inner
            // control.
            OnControlDragOver(this, drgevent);
        }

        /// <summary>
        /// OnDragDrop
        /// </summary>
        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            base.OnDragDrop(drgevent);

            OnControlDragDrop(this, drgevent);
        }

		/// <summary>
        /// On DragOver
        /// </summary>
        void OnControlDragOver(Object sender, DragEventArgs e)
        {
            NPoint pt;
            // When the point cannot be mapped into the view, the effect is left as it is.
            if (!this.MainWidget.TryScreenToLocal(new NPoint(e.X, e.Y), out pt))
                return;

            NVisual drawingView = NVisualTreeHelpers.HitTestTopMostByPoint(this.MainWidget, pt);

            if (drawingView == null)
                return;
            Type format = null;
            // The drop zone decides which kind of document is accepted: library formats over a
            // library browser or anything inside one, drawing formats over a drawing view or
            // anything inside one. Anywhere else nothing is accepted.
            if (drawingView is NLibraryBrowser || drawingView.GetFirstAncestor(NLibraryBrowser.NLibraryBrowserSchema) != null)
                format = typeof(NLibraryFormat);
            else if (drawingView is NDrawingView || drawingView.GetFirstAncestor(NDrawingView.NDrawingViewSchema) != null)
                format = typeof(NDrawingFormat);
            else
                return;

            NDocumentFormatBase docFormat;
            string fileName = GetFullFilePath(e, out docFormat);
            //
            if (fileName != null)
            {
                // Only a format type derived from the zone's base format counts. A document
                // dropped on the wrong zone is refused and is not tried as an image.
                if (docFormat.GetType().IsSubclassOf(format))
                    e.Effect = DragDropEffects.Copy;
            }
            else
            {
                // Images are accepted over either zone, but only when no dragged file matched a
                // document format.
                fileName = GetImageFilePath(e);
                if (fileName != null)
                    e.Effect = DragDropEffects.Copy;
            }
        }
        /// <summary>
        /// On DragDrop
        /// </summary>
        void OnControlDragDrop(Object sender, DragEventArgs e)
        {
            NDocumentFormatBase docFormat;
            string fileName = GetFullFilePath(e, out docFormat);
            if (fileName != null)
            {
                // A drawing replaces the content of the active view and a library opens in a new
                // pane. Both load asynchronously.
                if (docFormat is NDrawingFormat)
                    this.MainWidget.DocumentView.LoadFromFileAsync(fileName, true);
                else if (docFormat is NLibraryFormat)
                {
                    NLibraryView libView = new NLibraryView();
                    libView.LoadFromFileAsync(fileName);

                    Nevron.Nov.Office.Draw.NDrawMainWidget eView = (Nevron.Nov.Office.Draw.NDrawMainWidget)this.MainWidget;
                    NNavigationBarPane paneLibraries = eView.NavigationPanel.AddLibraryPane(libView, null, null);
                    // The new pane is selected so the dropped library is the one shown.
                    eView.NavigationPanel.NavigationBar.SelectedPane = paneLibraries;
                }
            }
            else
            {
                fileName = GetImageFilePath(e);
                if (fileName == null)
                    return;

                // Any exception while reading or inserting the image is caught, so the drop has no
                // visible effect.
                try
                {
                    NImage image = NImage.FromFileBytes(fileName);
                    NPoint pLocation = new NPoint(e.X, e.Y);
                    NPoint pLocalLocation;
                    NDrawingView activeView = this.MainWidget.DocumentView;
                    if (activeView.TryScreenToLocal(pLocation, out pLocalLocation))
                    {
                        // The drop point is converted from view coordinates into the active page's
                        // coordinates before the image is inserted there.
                        pLocalLocation = activeView.ActivePage.AncestorToLocal(pLocalLocation, activeView);
                        NInsertImageCommandAction.мЪп(activeView.ActivePage, image, pLocalLocation);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Получить полноо имя файла
        /// </summary>
        /// <param name="dragEvent"></param>
        /// <param name="docFormat"></param>
        /// <returns></returns>
        string GetFullFilePath(DragEventArgs dragEvent, out NDocumentFormatBase docFormat)
        {
            // docFormat is reset so it is null on every early return. Callers decide on the
            // returned name, not on docFormat.
            docFormat = null;
            if (!dragEvent.Data.GetDataPresent(DataFormats.FileDrop))
                return null;

            string[] fileNames = (string[])dragEvent.Data.GetData(DataFormats.FileDrop);

            if (fileNames == null || fileNames.Length == 0)
                return null;

            for (int i = 0, count = fileNames.Length; i < count; i++)
            {
                string fileName = fileNames[i];
                int diagramLevel;
                docFormat = NDrawingFormatRegistry.Instance.GetFromFileName(fileName, true, out diagramLevel);

                int libraryLevel;
                NDocumentFormatBase docFormatLib = NLibraryFormatRegistry.Instance.GetFromFileName(fileName, true, out libraryLevel);

                // The registry that reports the higher level wins, and a tie keeps the drawing
                // format. For example, a diagram level of 1 and a library level of 2 selects the
                // library format.
                if (libraryLevel > diagramLevel)
                    docFormat = docFormatLib;

                if (docFormat != null)
                {
                    // The first file with a level above zero is returned and any later dropped
                    // files are ignored.
                    if (diagramLevel > 0 || libraryLevel > 0)
                        return fileName;
                }

            }

            return null;
        }
        string GetImageFilePath(DragEventArgs dragEvent)
        {
            if (!dragEvent.Data.GetDataPresent(DataFormats.FileDrop))
                return null;

            string[] fileNames = (string[])dragEvent.Data.GetData(DataFormats.FileDrop);
            if (fileNames == null || fileNames.Length == 0)
                return null;

            for (int i = 0, count = fileNames.Length; i < count; i++)
            {
                string fileName = fileNames[i];
                // The first dropped file whose name NImageFormat recognises is returned.
                NImageFormat imageFormat = NImageFormat.GetFromFileName(fileName);

                if (imageFormat != null)
                    return fileName;
            }

            return null;
        }
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		private IContainer components;
	}

	#endregion

}
