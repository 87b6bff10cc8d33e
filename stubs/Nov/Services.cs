// Stand-in for the diagram framework's modules, resources and outside services that the programs
// install at start: cloud storage (sign-in services, not rebuilt: they do nothing), the script
// compiler and the text and barcode modules.
using System.Text;

namespace Nevron.Nov
{
	public class NEmbeddedResource
	{
		public readonly string Name;
		public readonly byte[] Data;

		public NEmbeddedResource(string name, string text) : this(name, Encoding.UTF8.GetBytes(text)) { }
		public NEmbeddedResource(string name, byte[] data) { Name = name; Data = data; }
	}

	public class NResources
	{
		public static readonly NResources Instance = new NResources();

		// A blank image stands for the framework's icons.
		static readonly byte[] s_BlankPng = System.Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");

		public static readonly NEmbeddedResource RIMG_Edit_Delete_png = new NEmbeddedResource("Edit_Delete.png", s_BlankPng);
		public static readonly Graphics.NImage Image_File_Open_png = new Graphics.NImage(s_BlankPng);

		public System.IO.Stream GetResourceStream(string name)
		{
			if (name != RIMG_Edit_Delete_png.Name) throw new System.ArgumentException("No resource " + name + ".");
			return new System.IO.MemoryStream(RIMG_Edit_Delete_png.Data);
		}

		public static readonly NEmbeddedResource RSTR_CloudStorage_GoogleDriveClientSecretDesktop_json = new NEmbeddedResource("GoogleDriveClientSecretDesktop.json", "{}");
		public static readonly NEmbeddedResource RSTR_CloudStorage_DropBoxClientSecret_json = new NEmbeddedResource("DropBoxClientSecret.json", "{}");
	}
}

namespace Nevron.Nov.Networking.CloudStorage
{
	public abstract class NCloudStorageService
	{
	}
}

namespace Nevron.Nov.Networking.CloudStorage.GoogleDrive
{
	public class NGoogleDriveService : CloudStorage.NCloudStorageService
	{
		public NGoogleDriveService(string productName, byte[] clientSecret) { }
	}
}

namespace Nevron.Nov.CloudStorage.DropBox
{
	public class NDropBoxService : Networking.CloudStorage.NCloudStorageService
	{
		public NDropBoxService(byte[] clientSecret) { }
	}
}

namespace Nevron.Nov.Compiler
{
	/// <summary>The script compiler: scripts are not part of the stand-in.</summary>
	public class NRoslynCompilerService
	{
	}
}

namespace Nevron.Nov.Text
{
	public class NTextModule : NModule
	{
		public static readonly NTextModule Instance = new NTextModule();
	}
}

namespace Nevron.Nov.Barcode
{
	public class NBarcodeModule : NModule
	{
		public static readonly NBarcodeModule Instance = new NBarcodeModule();
	}
}

// Namespaces that the programs import and use nothing from.
namespace Nevron.Nov.Presentation.Office { internal static class NamespaceAnchor { } }
namespace Nevron.Nov.Widgets { internal static class NamespaceAnchor { } }
namespace Nevron.Nov.Editors { internal static class NamespaceAnchor { } }
namespace Nevron.Nov.Graphics.Effects { internal static class NamespaceAnchor { } }

namespace Nevron.Nov
{
	/// <summary>Two service slots that the Windows start-up fills, and the services it puts in them; the stand-in keeps what is set.</summary>
	public static class rnOb
	{
		public static object tQOb;
	}

	public static class AvOG
	{
		public static object MvOG;
	}

	public class bjpb
	{
	}

	public class rlpb
	{
	}
}
namespace Nevron.Nov.Cryptography { internal static class NamespaceAnchor { } }
namespace Nevron.Nov.Diagram.Layout { internal static class NamespaceAnchor { } }
namespace Nevron.Nov.Diagram.Print { internal static class NamespaceAnchor { } }
namespace Nevron.Nov.Diagram.Serialization { internal static class NamespaceAnchor { } }
namespace Nevron.Nov.Diagram.Shapes { internal static class NamespaceAnchor { } }
namespace Nevron.Nov.Effects { internal static class NamespaceAnchor { } }
namespace Nevron.Nov.Layout { internal static class NamespaceAnchor { } }
namespace Nevron.Nov.Serialization { internal static class NamespaceAnchor { } }
namespace Nevron.Nov.Input { internal static class NamespaceAnchor { } }
