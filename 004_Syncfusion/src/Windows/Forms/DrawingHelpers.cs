using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms
{
	/// <summary>
	/// Tells whether visual styles (themes) are available. No theme engine is used here.
	/// </summary>
	public class XPThemes
	{
		public static bool IsThemedOS
		{
			get { return false; }
		}

		public static bool IsThemeActive
		{
			get { return false; }
		}

		public static bool IsAppThemed
		{
			get { return false; }
		}
	}

	/// <summary>
	/// Draws the parts of a themed window class; drawn here with the classic control look.
	/// </summary>
	public class ThemedControlDrawing : IDisposable
	{
		private string className;
		private bool drawMirrored;

		public ThemedControlDrawing(string className)
		{
			this.className = className;
		}

		public bool DrawMirrored
		{
			get { return drawMirrored; }
			set { drawMirrored = value; }
		}

		public void DrawThemeBackground(Graphics g, int partId, int stateId, Rectangle bounds)
		{
			// State 3 is the pressed state of the button and scroll bar parts.
			ControlPaint.DrawButton(g, bounds, stateId == 3 ? ButtonState.Pushed : ButtonState.Normal);
		}

		public void Dispose()
		{
		}
	}

	/// <summary>
	/// Image drawing helpers.
	/// </summary>
	public class DrawingUtils
	{
		public static void DrawGrayedImage(Graphics g, Image image, Rectangle destRect, RectangleF srcRect)
		{
			using (Bitmap part = new Bitmap(destRect.Width, destRect.Height))
			{
				using (Graphics pg = Graphics.FromImage(part))
					pg.DrawImage(image, new Rectangle(0, 0, destRect.Width, destRect.Height), srcRect, GraphicsUnit.Pixel);
				ControlPaint.DrawImageDisabled(g, part, destRect.X, destRect.Y, Color.Transparent);
			}
		}
	}

	/// <summary>
	/// Font helpers.
	/// </summary>
	public class FontUtil
	{
		public static Font CreateFont(Font font, FontStyle style)
		{
			return new Font(font, style);
		}
	}

	/// <summary>
	/// Text drawing helpers.
	/// </summary>
	public class RenderingHelper
	{
		public static void DrawStringDisabled(Graphics g, string text, Font font, Color color, Rectangle bounds, TextFormatFlags flags)
		{
			ControlPaint.DrawStringDisabled(g, text, font, color, bounds, flags);
		}
	}

	/// <summary>
	/// Draws text rotated by an angle around the centre of its bounds.
	/// </summary>
	public class RotatePaint
	{
		public static void DrawRotatedString(Graphics g, string text, Font font, Brush brush, Rectangle bounds, StringFormat format, float angle)
		{
			System.Drawing.Drawing2D.GraphicsState state = g.Save();
			g.TranslateTransform(bounds.X + bounds.Width / 2f, bounds.Y + bounds.Height / 2f);
			g.RotateTransform(angle);
			g.DrawString(text, font, brush, new RectangleF(-bounds.Width / 2f, -bounds.Height / 2f, bounds.Width, bounds.Height), format);
			g.Restore(state);
		}
	}

	/// <summary>
	/// Control styles named as in the first framework versions.
	/// </summary>
	public class WhidbeyCompatibleControlStyles
	{
		public const ControlStyles DoubleBuffer = ControlStyles.OptimizedDoubleBuffer;
	}

	/// <summary>
	/// Data for a cancelable close caused by a mouse click.
	/// </summary>
	public class MouseClickCancelEventArgs : CancelEventArgs
	{
		private Point mouseClickPoint = Point.Empty;

		public MouseClickCancelEventArgs()
		{
		}

		/// <summary>
		/// The click point in screen coordinates, or Point.Empty when no click caused the close.
		/// </summary>
		public Point MouseClickPoint
		{
			get { return mouseClickPoint; }
			set { mouseClickPoint = value; }
		}
	}

	public delegate void MouseClickCancelEventHandler(object sender, MouseClickCancelEventArgs e);
}
