// Stand-in for the diagram framework's diagram types (Nevron.Nov.Diagram and its Formats and
// DrawingCommands namespaces): drawing views with one active page, library views, the library
// browser, the navigation panel and the drawing and library formats. The formats are the
// stand-in's own plain text: a first line that names the kind, then "key=value" lines.
using System;
using System.Collections.Generic;
using System.IO;
using Nevron.Nov.Diagram.Formats;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.IO;
using Nevron.Nov.UI;

namespace Nevron.Nov.Diagram
{
	public static class NDiagramCommandBarBuilder
	{
		public const string MenuFileName = "File";
	}

	public class NDiagramModule : NModule
	{
		public static readonly NDiagramModule Instance = new NDiagramModule();
		public static NModule[] InstanceAndDependencies { get { return new NModule[] { Instance }; } }
	}

	public class NDrawingDocument
	{
		public string FilePath;
		public string Title;
	}

	/// <summary>A shape on a page: its top-left corner, size and image, if any.</summary>
	public class NShape
	{
		public double X;
		public double Y;
		public double Width;
		public double Height;
		public NImage Image;
	}

	public class NPage : NVisual
	{
		public readonly List<NShape> Items = new List<NShape>();

		public NPage() { Bounds = new NRectangle(0, 0, 816, 1056); }

		public double Width { get { return Bounds.Width; } }
		public double Height { get { return Bounds.Height; } }
	}

	/// <summary>Shows one drawing; its active page sits at the view's top-left corner.</summary>
	public class NDrawingView : NWidget, Office.INDocumentView
	{
		public static readonly NSchema NDrawingViewSchema = NSchema.Create(typeof(NDrawingView), NNodeSchema);

		public static readonly NCommand NewCommand = NCommand.Create(typeof(NDrawingView), "New", "New", null);
		public static readonly NCommand OpenCommand = NCommand.Create(typeof(NDrawingView), "Open", "Open...", null);
		public static readonly NCommand SaveCommand = NCommand.Create(typeof(NDrawingView), "Save", "Save", null);
		public static readonly NCommand ViewPresentationCommand = NCommand.Create(typeof(NDrawingView), "ViewPresentation", "Presentation", null);

		public NDrawingView()
		{
			ActivePage = new NPage();
			AddVisualChild(ActivePage);
			NewDocumentPromise = new NPromise<NDrawingDocument>();
			NewDocumentPromise.Then(document => Document = document);
		}

		public NDrawingDocument Document { get; private set; }
		public NPage ActivePage { get; private set; }

		/// <summary>The document that the view waits for at start (a new one from a template).</summary>
		public NPromise<NDrawingDocument> NewDocumentPromise { get; private set; }

		public bool IsShown { get; private set; }

		public bool NavigationBarPanesRefreshed { get; private set; }

		/// <summary>
		/// In this stub the file is read and parsed inside the executor, so the returned promise
		/// has already settled when the call returns, and loadSettings and readOnly are ignored;
		/// the framework's asynchronous load can settle after the call.
		/// </summary>
		public NPromise<bool> LoadFromFileAsync(string fileName, NDrawingFormat format, object loadSettings, bool readOnly, bool ensureVisible)
		{
			return NPromise<bool>.Create(promise =>
			{
				Load(fileName, format, ensureVisible);
				promise.Fulfill(true);
			});
		}

		public NPromise<bool> LoadFromFileAsync(string fileName, bool ensureVisible)
		{
			return LoadFromFileAsync(fileName, null, null, false, ensureVisible);
		}

		public void LoadFromFile(string fileName) { Load(fileName, null, true); }

		void Load(string fileName, NDrawingFormat format, bool ensureVisible)
		{
			format = format ?? (NDrawingFormat)NDrawingFormatRegistry.Instance.GetFromFileName(fileName, true, out int level);
			Document = format.Load(fileName);
			if (ensureVisible) EnsureVisible();
			DocumentChanged?.Invoke(Document);
		}

		public event Action<NDrawingDocument> DocumentChanged;

		public void RejectNewDocumentPromise(Exception reason) { NewDocumentPromise.Reject(reason); }

		public void EnsureVisible() { IsShown = true; }

		public void RefreshNavigationBarPanes() { NavigationBarPanesRefreshed = true; }
	}

	/// <summary>The select-template dialog, whose one template is the blank drawing: choosing it makes a new drawing that fulfils the view's new-document promise, and shows the view.</summary>
	public class NSelectTemplateDialog : NTopLevelWindow
	{
		public NSelectTemplateDialog(NDrawingView drawingView)
		{
			Title = NLoc.Get("Select Template");
			NButton blankDrawing = new NButton(NLoc.Get("Blank Drawing"));
			blankDrawing.Click += args =>
			{
				Close();
				drawingView.NewDocumentPromise.Fulfill(new NDrawingDocument { Title = NLoc.Get("Drawing") });
				drawingView.EnsureVisible();
			};
			NStackPanel templates = new NStackPanel();
			templates.Add(blankDrawing);
			Content = templates;
		}
	}

	public class NLibrary
	{
		public string FilePath;
		public string Title;
	}

	public class NLibraryView : NWidget
	{
		public NLibrary Library { get; private set; }

		/// <summary>
		/// As in the drawing view, the library is loaded before this returns, and loadSettings and
		/// readOnly are not read in this stub.
		/// </summary>
		public NPromise<bool> LoadFromFileAsync(string fileName, NLibraryFormat format, NLibraryLoadSettings loadSettings, bool readOnly, bool ensureVisible)
		{
			return NPromise<bool>.Create(promise =>
			{
				format = format ?? (NLibraryFormat)NLibraryFormatRegistry.Instance.GetFromFileName(fileName, true, out int level);
				Library = format.Load(fileName);
				promise.Fulfill(true);
			});
		}

		public NPromise<bool> LoadFromFileAsync(string fileName) { return LoadFromFileAsync(fileName, null, null, false, false); }
	}

	public class NLibraryFileSection
	{
		public NLibraryFileSection(NLibraryView libraryView) { LibraryView = libraryView; }

		public NLibraryView LibraryView { get; private set; }
		public string HeaderTitle { get; set; }

		public void SetHeaderTitleFromLibrary() { HeaderTitle = LibraryView.Library.Title; }
	}

	public class NLibraryBrowser : NWidget
	{
		public static readonly NSchema NLibraryBrowserSchema = NSchema.Create(typeof(NLibraryBrowser), NNodeSchema);

		public readonly List<NLibraryFileSection> Sections = new List<NLibraryFileSection>();

		public NLibraryFileSection ExpandedLibrarySection { get; set; }

		public NLibraryFileSection AddLibrarySection(NLibraryView libraryView)
		{
			NLibraryFileSection section = new NLibraryFileSection(libraryView);
			Sections.Add(section);
			AddVisualChild(libraryView);
			return section;
		}
	}

	public class NNavigationBarPane
	{
		public NNavigationBarPane(NWidget content, string title) { Content = content; Title = title; }

		public NWidget Content { get; private set; }
		public string Title { get; private set; }
	}

	public class NNavigationBar
	{
		public readonly List<NNavigationBarPane> Panes = new List<NNavigationBarPane>();
		public NNavigationBarPane SelectedPane { get; set; }
	}

	public class NNavigationPanel : NWidget
	{
		public readonly NNavigationBar NavigationBar = new NNavigationBar();

		public NNavigationBarPane AddLibraryPane(NLibraryView libraryView, string title, NImage image)
		{
			NNavigationBarPane pane = new NNavigationBarPane(libraryView, title);
			NavigationBar.Panes.Add(pane);
			return pane;
		}
	}
}

namespace Nevron.Nov.Diagram.DrawingCommands
{
	public abstract class NDrawingCommandAction : NCommandAction
	{
		public static readonly NSchema NDrawingCommandActionSchema = NSchema.Create(typeof(NDrawingCommandAction), NCommandActionSchema);

		/// <summary>The drawing view that a command runs on: the target itself or the first drawing view inside it.</summary>
		protected NDrawingView GetDrawingView(NNode target)
		{
			NDrawingView view = target as NDrawingView;
			if (view != null || !(target is NVisual)) return view;
			foreach (NVisual child in ((NVisual)target).VisualChildren)
			{
				if ((view = GetDrawingView(child)) != null) return view;
			}
			return null;
		}
	}
}

namespace Nevron.Nov.Diagram.UI
{
	public class NDiagramFileMenuBuilder : NMenuDropDownBuilder
	{
		public NDiagramFileMenuBuilder() : base(NDiagramCommandBarBuilder.MenuFileName, "File") { }

		protected override void AddItems(NMenuItemCollection items)
		{
			items.Add(CreateMenuItem(null, NDrawingView.NewCommand));
			items.Add(CreateMenuItem(NResources.Image_File_Open_png, NDrawingView.OpenCommand));
			items.Add(CreateMenuItem(null, NDrawingView.SaveCommand));
		}
	}
}

namespace Nevron.Nov.Diagram.Formats
{
	public abstract class NPlainFormat : NDocumentFormatBase
	{
		protected NPlainFormat(string name, string signature, params string[] extensions) : base(name, signature, extensions) { }

		/// <summary>The value of a "key=value" line of a file of this format; throws when its first line is not the signature.</summary>
		protected string ReadValue(string fileName, string key)
		{
			string[] lines = File.ReadAllLines(fileName);
			if (lines.Length == 0 || lines[0] != Signature)
				throw new FormatException("'" + fileName + "' is not a " + Name + ".");
			string line = Array.Find(lines, l => l.StartsWith(key + "="));
			return line == null ? null : line.Substring(key.Length + 1);
		}

		internal bool HasSignature(string fileName)
		{
			using (StreamReader reader = new StreamReader(fileName))
				return reader.ReadLine() == Signature;
		}
	}

	public abstract class NDrawingFormat : NPlainFormat
	{
		public static readonly NGedcomFormat Gedcom = new NGedcomFormat();

		protected NDrawingFormat(string name, string signature, params string[] extensions) : base(name, signature, extensions) { }

		public NDrawingDocument Load(string fileName)
		{
			return new NDrawingDocument { FilePath = fileName, Title = ReadValue(fileName, "title") };
		}
	}

	public class NNovDrawingFormat : NDrawingFormat
	{
		internal NNovDrawingFormat() : base("Drawing", "NOV Drawing", "ndx") { }
	}

	/// <summary>Family trees: the stand-in has no family tree shapes, so it loads no library for them.</summary>
	public class NGedcomFormat : NDrawingFormat
	{
		internal NGedcomFormat() : base("GEDCOM", "0 HEAD", "ged") { }

		public void LoadFamilyTreeLibraryFromFileAsync(NFile file) { }
	}

	public abstract class NLibraryFormat : NPlainFormat
	{
		protected NLibraryFormat(string name, string signature, params string[] extensions) : base(name, signature, extensions) { }

		public NLibrary Load(string fileName)
		{
			return new NLibrary { FilePath = fileName, Title = ReadValue(fileName, "title") };
		}
	}

	public class NNovLibraryFormat : NLibraryFormat
	{
		internal NNovLibraryFormat() : base("Library", "NOV Library", "nlb") { }
	}

	public class NLibraryLoadSettings
	{
	}

	public abstract class NFormatRegistry
	{
		readonly NPlainFormat[] m_Formats;

		protected NFormatRegistry(params NPlainFormat[] formats) { m_Formats = formats; }

		public NFileDialogFileType[] GetAllFileTypes(bool forOpen)
		{
			return Array.ConvertAll(m_Formats, format => new NFileDialogFileType(format.Name, format.Extensions));
		}

		/// <summary>The format that a file name's extension names, at level 1; level 2 when its content is checked and begins with the signature; null at level 0.</summary>
		public NDocumentFormatBase GetFromFileName(string fileName, bool checkContent, out int level)
		{
			string extension = NPath.Current.GetExtension(fileName);
			NPlainFormat format = Array.Find(m_Formats, f => Array.IndexOf(f.Extensions, extension) != -1);
			level = format == null ? 0 : 1;
			if (format != null && checkContent && File.Exists(fileName) && format.HasSignature(fileName))
				level = 2;
			return format;
		}
	}

	public class NDrawingFormatRegistry : NFormatRegistry
	{
		public static readonly NDrawingFormatRegistry Instance = new NDrawingFormatRegistry();

		NDrawingFormatRegistry() : base(new NNovDrawingFormat()) { }
	}

	public class NLibraryFormatRegistry : NFormatRegistry
	{
		public static readonly NLibraryFormatRegistry Instance = new NLibraryFormatRegistry();

		NLibraryFormatRegistry() : base(new NNovLibraryFormat()) { }
	}
}

namespace Nevron.Nov.Diagram.DrawingCommands
{
	public class NInsertImageCommandAction
	{
		/// <summary>Reads the image's pixel size and adds an image shape of that size at the point on the view's active page.</summary>
		public static NPromise<NImage> InsertImageFromFile(NDrawingView drawingView, NPoint point, NFile file)
		{
			return NPromise<NImage>.Create(promise =>
			{
				NImage image = new NImage(file.ReadAllBytes());
				мЪп(drawingView.ActivePage, image, point);
				promise.Fulfill(image);
			});
		}

		public static NShape мЪп(NPage page, NImage image, NPoint point)
		{
			NShape shape = new NShape { X = point.X, Y = point.Y, Width = image.Width, Height = image.Height, Image = image };
			page.Items.Add(shape);
			return shape;
		}
	}
}
