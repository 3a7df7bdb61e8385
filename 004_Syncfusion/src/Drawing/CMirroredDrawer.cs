using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Syncfusion.Drawing
{
	/// <summary>
	/// Gives a drawing surface for a rectangle that is flipped horizontally when mirrored (right to
	/// left), so callers draw left to right in VirtualBounds. Dispose puts the transform back.
	/// </summary>
	public class CMirroredDrawer : IDisposable
	{
		private Graphics g;
		private Rectangle bounds;
		private GraphicsState state;

		public CMirroredDrawer(Graphics g, Rectangle bounds, bool mirrored)
		{
			this.g = g;
			this.bounds = bounds;
			if (mirrored)
			{
				state = g.Save();
				g.TranslateTransform(bounds.Left + bounds.Right, 0);
				g.ScaleTransform(-1, 1);
			}
		}

		public Graphics VirtualGfx
		{
			get { return g; }
		}

		public Rectangle VirtualBounds
		{
			get { return bounds; }
		}

		public void Dispose()
		{
			if (state != null)
			{
				g.Restore(state);
				state = null;
			}
		}
	}
}
