// Stand-in for Apple's CoreGraphics namespace, written for the Mac program's callers only:
// a rectangle and a size in double precision.
namespace CoreGraphics
{
	public struct CGRect
	{
		public CGRect(double x, double y, double width, double height)
		{
			X = x;
			Y = y;
			Width = width;
			Height = height;
		}

		public double X { get; }

		public double Y { get; }

		public double Width { get; }

		public double Height { get; }
	}

	public struct CGSize
	{
		public CGSize(double width, double height)
		{
			Width = width;
			Height = height;
		}

		public double Width { get; }

		public double Height { get; }
	}
}
