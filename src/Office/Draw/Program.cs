using System;
using Nevron.Nov.Internal;

namespace Nevron.Nov.Office.Draw
{
	public static class Program
	{
		[STAThread]
		public static void Main(string[] args)
        {
			DrawApplication MyDraw = new DrawApplication(false, args);
			MyDraw.Start();
		}
	}
}
