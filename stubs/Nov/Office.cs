// Stand-in for the diagram framework's office application types (Nevron.Nov.Office): the office
// application with its launch settings and server proxy, the office widgets and the document
// format lookup. The server proxy posts crash reports to the ServerBaseUri launch setting.
using System;
using System.Net;
using Nevron.Nov.Diagram;
using Nevron.Nov.Diagram.Formats;
using Nevron.Nov.Dom;
using Nevron.Nov.UI;

namespace Nevron.Nov.Office
{
	public enum ENOfficeApplicationLicensingMode
	{
		None,
		WebService
	}

	public class NOfficeApplication : NApplication
	{
		public NOfficeApplication()
		{
			Instance = this;
			ServerProxy = new NServerProxy(this);
			LaunchSettings = new NIniMap();
		}

		public static new NOfficeApplication Instance { get; private set; }

		public string ProductName { get; set; }
		public string CmdLineFileName { get; set; }
		public string HelpFilePath { get; set; }
		public NIniMap LaunchSettings { get; set; }
		public NServerProxy ServerProxy { get; private set; }
	}

	public class NServerProxy
	{
		readonly NOfficeApplication m_Application;

		public NServerProxy(NOfficeApplication application) { m_Application = application; }

		/// <summary>Posts the report to "ReportError" under the ServerBaseUri launch setting.</summary>
		public NPromise<NUndefined> ReportErrorAsync(string report)
		{
			return NPromise<NUndefined>.Create(promise =>
			{
				Uri uri = new Uri(new Uri(m_Application.LaunchSettings.Get("ServerBaseUri")), "ReportError");
				using (WebClient client = new WebClient())
				{
					client.Encoding = System.Text.Encoding.UTF8;
					client.UploadString(uri, report);
				}
				promise.Fulfill(NUndefined.Instance);
			});
		}
	}

	public interface INDocumentView
	{
		void LoadFromFile(string fileName);
		void RefreshNavigationBarPanes();
	}

	public static class NOfficeDocumentView
	{
		/// <summary>The drawing or library format of a file, from the registry that reports the higher level; a tie keeps the drawing format.</summary>
		public static NDocumentFormatBase FindFormat(string fileName)
		{
			int drawingLevel, libraryLevel;
			NDocumentFormatBase drawingFormat = NDrawingFormatRegistry.Instance.GetFromFileName(fileName, true, out drawingLevel);
			NDocumentFormatBase libraryFormat = NLibraryFormatRegistry.Instance.GetFromFileName(fileName, true, out libraryLevel);
			return libraryLevel > drawingLevel ? libraryFormat : drawingFormat;
		}
	}

	/// <summary>An office application's main widget: a document view beside a navigation panel.</summary>
	public abstract class NOfficeWidget : NWidget
	{
		public readonly NNavigationPanel NavigationPanel = new NNavigationPanel();

		public INDocumentView DocumentView { get { return GetDocumentView(); } }

		protected abstract INDocumentView GetDocumentView();
	}

	public abstract class NOfficeMainWidget : NOfficeWidget
	{
	}

	public abstract class NOfficeMainWidget<TView> : NOfficeMainWidget where TView : NDrawingView, new()
	{
		readonly TView m_DocumentView = new TView();

		public new TView DocumentView { get { return m_DocumentView; } }

		protected override INDocumentView GetDocumentView() { return m_DocumentView; }
	}

	public class NWindowState : NNode
	{
		public static readonly NSchema NWindowStateSchema = NSchema.Create(typeof(NWindowState), NNodeSchema);
	}
}
