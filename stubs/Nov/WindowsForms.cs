// Stand-in for the diagram framework's Windows Forms integration (Nevron.Nov.Windows.Forms): a
// control that hosts a root widget. Its only child control is the surface that mouse and drag
// events land on; the widget is sized to it. The surface outlines each visual with its type name.
using System.Drawing;
using System.Windows.Forms;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;

namespace Nevron.Nov.Windows.Forms
{
	public class NNovChildWindowHost : UserControl, INVisualHost
	{
		protected readonly Control m_Surface;

		public NNovChildWindowHost()
		{
			m_Surface = new Control { Dock = DockStyle.Fill, AllowDrop = true, BackColor = Color.White };
			m_Surface.Paint += (sender, e) => PaintVisual(e.Graphics, RootVisual, 0, 0, 0);
			Controls.Add(m_Surface);
		}

		protected virtual NVisual RootVisual { get { return null; } }

		static void PaintVisual(System.Drawing.Graphics graphics, NVisual visual, double x, double y, int depth)
		{
			if (visual == null) return;
			x += visual.Bounds.X;
			y += visual.Bounds.Y;
			graphics.DrawRectangle(Pens.Gray, (float)x, (float)y, (float)visual.Bounds.Width - 1, (float)visual.Bounds.Height - 1);
			graphics.DrawString(visual.GetType().Name, SystemFonts.DefaultFont, Brushes.Black, (float)x + 4, (float)y + 4 + 16 * depth);
			foreach (NVisual child in visual.VisualChildren) PaintVisual(graphics, child, x, y, depth + 1);
		}

		public NPoint ScreenToRoot(NPoint screenPoint)
		{
			Point client = m_Surface.PointToClient(new Point((int)screenPoint.X, (int)screenPoint.Y));
			return new NPoint(client.X, client.Y);
		}
	}

	public class NNovWidgetHost<T> : NNovChildWindowHost where T : NWidget
	{
		public NNovWidgetHost() : this(System.Activator.CreateInstance<T>())
		{
		}

		public NNovWidgetHost(T widget)
		{
			Widget = widget;
			widget.Host = this;
			m_Surface.Resize += (sender, e) =>
			{
				Widget.Bounds = new NRectangle(0, 0, m_Surface.ClientSize.Width, m_Surface.ClientSize.Height);
				m_Surface.Invalidate();
			};
		}

		public T Widget { get; private set; }

		protected override NVisual RootVisual { get { return Widget; } }
	}
}
