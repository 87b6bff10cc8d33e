// Stand-in for the diagram framework's graphics, data structure and file system types
// (Nevron.Nov.Graphics, .DataStructures, .IO): only the members that the programs call.
using System;
using System.Collections.Generic;
using System.IO;

namespace Nevron.Nov.Graphics
{
	public struct NPoint
	{
		public double X;
		public double Y;

		public NPoint(double x, double y) { X = x; Y = y; }
	}

	public struct NRectangle
	{
		public static readonly NRectangle Zero = new NRectangle();

		public double X;
		public double Y;
		public double Width;
		public double Height;

		public NRectangle(double x, double y, double width, double height) { X = x; Y = y; Width = width; Height = height; }

		public bool Contains(NPoint point)
		{
			return point.X >= X && point.Y >= Y && point.X <= X + Width && point.Y <= Y + Height;
		}
	}

	/// <summary>A raster image: its bytes and its size in pixels.</summary>
	public class NImage
	{
		public readonly byte[] Data;
		public readonly int Width;
		public readonly int Height;

		public NImage(byte[] data)
		{
			Data = data;
			using (MemoryStream stream = new MemoryStream(data))
			using (System.Drawing.Image image = System.Drawing.Image.FromStream(stream))
			{
				Width = image.Width;
				Height = image.Height;
			}
		}

		public static NImage FromFileBytes(string fileName) { return new NImage(File.ReadAllBytes(fileName)); }
	}

	/// <summary>Raster image formats, recognised by file extension.</summary>
	public class NImageFormat
	{
		static readonly NImageFormat[] s_Formats =
		{
			new NImageFormat("PNG Image", "png"),
			new NImageFormat("JPEG Image", "jpg", "jpeg"),
			new NImageFormat("Bitmap Image", "bmp"),
			new NImageFormat("GIF Image", "gif")
		};

		readonly UI.NFileDialogFileType m_FileType;

		NImageFormat(string name, params string[] extensions) { m_FileType = new UI.NFileDialogFileType(name, extensions); }

		public static NImageFormat GetFromFileName(string fileName)
		{
			string extension = IO.NPath.Current.GetExtension(fileName);
			return Array.Find(s_Formats, format => Array.IndexOf(format.m_FileType.Extensions, extension) != -1);
		}

		/// <summary>
		/// Both flags are ignored in this stub, so all four formats come back for opening and
		/// saving alike, while the library's list depends on them.
		/// </summary>
		public static UI.NFileDialogFileType[] GetFileTypes(bool forOpen, bool forSave)
		{
			return Array.ConvertAll(s_Formats, format => format.m_FileType);
		}
	}
}

namespace Nevron.Nov.DataStructures
{
	public class NMap<TKey, TValue>
	{
		readonly Dictionary<TKey, TValue> m_Items = new Dictionary<TKey, TValue>();

		public void Set(TKey key, TValue value) { m_Items[key] = value; }
		public bool TryGet(TKey key, out TValue value) { return m_Items.TryGetValue(key, out value); }
	}

	public class NList<T> : List<T>
	{
		public NList(int capacity) : base(capacity) { }

		public void AddFast(T item) { Add(item); }
	}
}

namespace Nevron.Nov.IO
{
	/// <summary>Path helpers; extensions come without the dot and in lower case.</summary>
	public class NPath
	{
		public static readonly NPath Current = new NPath();

		public string GetExtension(string path) { return Path.GetExtension(path).TrimStart('.').ToLowerInvariant(); }

		public string Combine(params string[] parts) { return Path.Combine(parts); }

		public static string Combine(string path1, string path2) { return Path.Combine(path1, path2); }
	}

	public class NFileSystem
	{
		public static readonly NFileSystem Current = new NFileSystem();

		public NFile GetFile(string path) { return new NFile(path); }
	}

	public class NFile
	{
		public readonly string Path;

		public NFile(string path) { Path = path; }

		public bool Exists { get { return File.Exists(Path); } }

		public byte[] ReadAllBytes() { return File.ReadAllBytes(Path); }
	}
}
