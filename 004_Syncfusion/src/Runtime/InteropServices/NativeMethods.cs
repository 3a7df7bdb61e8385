/*
 * Declares the user32 and gdi32 functions, message and style constants and marshalled structures
 * that the controls use to paint and manage window frames directly. LOWORD and HIWORD split the
 * packed wParam and lParam values of window messages into signed coordinates. The structures copy
 * native layouts field for field, so their field order must not change, and each cbSize field must
 * hold the marshalled size before the call. Handles from the creating functions belong to the
 * caller and are freed through the matching DeleteObject, DeleteDC, ReleaseDC or DestroyIcon
 * declaration.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Syncfusion.Runtime.InteropServices
{
	/// <summary>
	/// Win32 declarations used by the controls.
	/// </summary>
	public class NativeMethods
	{
		/// <summary>
		/// Message identifiers compared with Message.Msg in a window procedure; the NC ones concern
		/// the frame and caption rather than the client area.
		/// </summary>
		public const int WM_SETTEXT = 0x000C;
		public const int WM_SETCURSOR = 0x0020;
		public const int WM_GETMINMAXINFO = 0x0024;
		public const int WM_WINDOWPOSCHANGING = 0x0046;
		public const int WM_WINDOWPOSCHANGED = 0x0047;
		public const int WM_CONTEXTMENU = 0x007B;
		public const int WM_SETICON = 0x0080;
		public const int WM_NCCALCSIZE = 0x0083;
		public const int WM_NCHITTEST = 0x0084;
		public const int WM_NCPAINT = 0x0085;
		public const int WM_NCACTIVATE = 0x0086;
		public const int WM_NCMOUSEMOVE = 0x00A0;
		public const int WM_NCLBUTTONDOWN = 0x00A1;
		public const int WM_SYSCOMMAND = 0x0112;
		public const int WM_MOUSEMOVE = 0x0200;
		public const int WM_LBUTTONUP = 0x0202;
		public const int WM_CAPTURECHANGED = 0x0215;
		public const int WM_NCMOUSELEAVE = 0x02A2;

		public const int GWL_STYLE = -16;
		public const int GWL_EXSTYLE = -20;

		public const int WS_CAPTION = 0x00C00000;
		public const int WS_MINIMIZE = 0x20000000;
		public const int WS_MAXIMIZE = 0x01000000;
		public const int WS_THICKFRAME = 0x00040000;
		public const int WS_SIZEBOX = WS_THICKFRAME;
		public const int WS_VISIBLE = 0x10000000;
		public const int WS_EX_LAYOUTRTL = 0x00400000;

		/// <summary>
		/// Command codes carried in the wParam of WM_SYSCOMMAND; the system uses the low four bits
		/// itself, so the value is masked with 0xFFF0 before comparing: 0xF012 masks to SC_MOVE.
		/// </summary>
		public const int SC_SIZE = 0xF000;
		public const int SC_MOVE = 0xF010;
		public const int SC_MINIMIZE = 0xF020;
		public const int SC_MAXIMIZE = 0xF030;
		public const int SC_CLOSE = 0xF060;
		public const int SC_RESTORE = 0xF120;
		public const int SC_CONTEXTHELP = 0xF180;

		/// <summary>
		/// Values a WM_NCHITTEST handler returns; the resize borders HTLEFT to HTBOTTOMRIGHT form
		/// the unbroken range 10 to 17, so one range test covers them all.
		/// </summary>
		public const int HTCAPTION = 2;
		public const int HTSYSMENU = 3;
		public const int HTMINBUTTON = 8;
		public const int HTMAXBUTTON = 9;
		public const int HTLEFT = 10;
		public const int HTRIGHT = 11;
		public const int HTTOP = 12;
		public const int HTTOPLEFT = 13;
		public const int HTTOPRIGHT = 14;
		public const int HTBOTTOM = 15;
		public const int HTBOTTOMLEFT = 16;
		public const int HTBOTTOMRIGHT = 17;
		public const int HTCLOSE = 20;
		public const int HTHELP = 21;

		public const int SWP_NOSIZE = 0x0001;
		public const int SWP_NOMOVE = 0x0002;
		public const int HWND_TOPMOST = -1;
		public const int TME_LEAVE = 0x00000002;
		public const int TME_NONCLIENT = 0x00000010;
		public const int TPM_RETURNCMD = 0x0100;
		public const int RGN_AND = 1;
		public const int RDW_INVALIDATE = 0x0001;
		public const int RDW_FRAME = 0x0400;
		public const int TRANSPARENT = 1;
		public const int SPI_GETNONCLIENTMETRICS = 0x0029;

		/// <summary>
		/// Native rectangle with exclusive right and bottom edges, so Width and Height are plain
		/// differences. The Rectangle constructor copies Right and Bottom, which are X plus Width
		/// and Y plus Height: Rectangle(10, 20, 30, 40) becomes left 10, top 20, right 40, bottom
		/// 60, and Width gives 30 back.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct RECT
		{
			public int left;
			public int top;
			public int right;
			public int bottom;

			public RECT(int l, int t, int r, int b)
			{
				left = l;
				top = t;
				right = r;
				bottom = b;
			}

			public RECT(Rectangle r) : this(r.Left, r.Top, r.Right, r.Bottom)
			{
			}

			public int Width
			{
				get { return right - left; }
			}

			public int Height
			{
				get { return bottom - top; }
			}
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct POINT
		{
			public int x;
			public int y;

			public POINT(int x, int y)
			{
				this.x = x;
				this.y = y;
			}
		}

		/// <summary>
		/// Embedded in NONCLIENTMETRICS; CharSet.Auto here must match the one on
		/// SystemParametersInfo so the 32-character face name buffer has the character width the
		/// function writes.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		public struct LOGFONT
		{
			public int lfHeight;
			public int lfWidth;
			public int lfEscapement;
			public int lfOrientation;
			public int lfWeight;
			public byte lfItalic;
			public byte lfUnderline;
			public byte lfStrikeOut;
			public byte lfCharSet;
			public byte lfOutPrecision;
			public byte lfClipPrecision;
			public byte lfQuality;
			public byte lfPitchAndFamily;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
			public string lfFaceName;
		}

		/// <summary>
		/// Filled by SystemParametersInfo with SPI_GETNONCLIENTMETRICS; cbSize must be set to
		/// Marshal.SizeOf of this struct first, because the function checks it against the layout
		/// it writes.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		public struct NONCLIENTMETRICS
		{
			public int cbSize;
			public int iBorderWidth;
			public int iScrollWidth;
			public int iScrollHeight;
			public int iCaptionWidth;
			public int iCaptionHeight;
			public LOGFONT lfCaptionFont;
			public int iSmCaptionWidth;
			public int iSmCaptionHeight;
			public LOGFONT lfSmCaptionFont;
			public int iMenuWidth;
			public int iMenuHeight;
			public LOGFONT lfMenuFont;
			public LOGFONT lfStatusFont;
			public LOGFONT lfMessageFont;
		}

		/// <summary>
		/// Transform that ExtCreateRegion applies to region data; eM11 and eM22 of 1 with the rest
		/// 0 is the identity, and eM11 of -1 with eDx equal to a width flips a region horizontally
		/// within that width.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct XFORM
		{
			public float eM11;
			public float eM12;
			public float eM21;
			public float eM22;
			public float eDx;
			public float eDy;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct TRACKMOUSEEVENT
		{
			public int cbSize;
			public int dwFlags;
			public IntPtr hwndTrack;
			public int dwHoverTime;
		}

		/// <summary>
		/// Filled in place through the lParam of WM_GETMINMAXINFO; System.Drawing.Point is two ints
		/// in a row, the same layout as a native POINT, so it fits each slot.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct MINMAXINFO
		{
			public Point ptReserved;
			public Point ptMaxSize;
			public Point ptMaxPosition;
			public Point ptMinTrackSize;
			public Point ptMaxTrackSize;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct WINDOWPOS
		{
			public IntPtr hwnd;
			public IntPtr hwndInsertAfter;
			public int x;
			public int y;
			public int cx;
			public int cy;
			public int flags;
		}

		/// <summary>
		/// BDR_SUNKEN combines both sunken bits: 0x0002 | 0x0008 = 0x000A. BF_ALL below likewise
		/// sets all four sides, 0x000F.
		/// </summary>
		public enum DrawEdgeBorder
		{
			BDR_RAISEDOUTER = 0x0001,
			BDR_SUNKENOUTER = 0x0002,
			BDR_RAISEDINNER = 0x0004,
			BDR_SUNKENINNER = 0x0008,
			BDR_SUNKEN = BDR_SUNKENOUTER | BDR_SUNKENINNER
		}

		public enum DrawEdgeFlags
		{
			BF_LEFT = 0x0001,
			BF_TOP = 0x0002,
			BF_RIGHT = 0x0004,
			BF_BOTTOM = 0x0008,
			BF_ALL = BF_LEFT | BF_TOP | BF_RIGHT | BF_BOTTOM
		}

		/// <summary>
		/// Keeps the low 16 bits and sign-extends them through short, so packed coordinates left of
		/// or above the origin stay negative: 0x0001FFFF gives -1, not 65535.
		/// </summary>
		public static int LOWORD(int v)
		{
			return (short)(v & 0xFFFF);
		}

		/// <summary>
		/// For a 64-bit IntPtr, ToInt64 and the unchecked int cast keep the low 32 bits, which hold
		/// the packed pair.
		/// </summary>
		public static int LOWORD(IntPtr v)
		{
			return LOWORD((int)v.ToInt64());
		}

		/// <summary>
		/// Shifts the high half down, masks and sign-extends: 0xFFF60064 shifts to 0xFFFFFFF6,
		/// masks to 0xFFF6 and becomes -10 as a short.
		/// </summary>
		public static int HIWORD(IntPtr v)
		{
			return (short)(((int)v.ToInt64() >> 16) & 0xFFFF);
		}

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, IntPtr lParam);
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern int GetWindowLong(IntPtr hWnd, int index);
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr SetWindowLong(IntPtr hWnd, int index, IntPtr value);
		[DllImport("user32.dll")]
		public static extern bool GetWindowRect(IntPtr hWnd, ref RECT rc);
		[DllImport("user32.dll")]
		public static extern bool GetWindowRect(int hWnd, ref RECT rc);
		[DllImport("user32.dll")]
		public static extern bool GetClientRect(IntPtr hWnd, ref RECT rc);
		[DllImport("user32.dll")]
		public static extern IntPtr GetWindowDC(IntPtr hWnd);
		[DllImport("user32.dll")]
		public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);
		[DllImport("user32.dll")]
		public static extern int GetWindowRgn(IntPtr hWnd, IntPtr hRgn);
		[DllImport("user32.dll")]
		public static extern int SetWindowRgn(IntPtr hWnd, IntPtr hRgn, bool redraw);
		[DllImport("user32.dll")]
		public static extern bool TrackMouseEvent(ref TRACKMOUSEEVENT tme);
		[DllImport("user32.dll")]
		public static extern IntPtr SetCursor(IntPtr hCursor);
		[DllImport("user32.dll")]
		public static extern IntPtr GetSystemMenu(IntPtr hWnd, bool revert);
		[DllImport("user32.dll")]
		public static extern bool SetWindowPos(IntPtr hWnd, IntPtr after, int x, int y, int cx, int cy, int flags);
		[DllImport("user32.dll")]
		public static extern bool RedrawWindow(IntPtr hWnd, IntPtr rc, IntPtr rgn, int flags);
		[DllImport("user32.dll")]
		public static extern bool PtInRect(ref RECT rc, POINT pt);
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern int DrawText(IntPtr hdc, string text, int len, ref RECT rc, int format);
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern int SystemParametersInfo(int action, int param, ref NONCLIENTMETRICS ncm, int winIni);
		[DllImport("user32.dll")]
		public static extern bool DrawEdge(IntPtr hdc, ref RECT rc, DrawEdgeBorder edge, DrawEdgeFlags flags);
		[DllImport("user32.dll")]
		public static extern IntPtr CopyImage(IntPtr h, uint type, int cx, int cy, uint flags);
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern bool DrawState(IntPtr hdc, IntPtr hbr, Delegate proc, IntPtr lData, IntPtr wData, int x, int y, int cx, int cy, int flags);
		[DllImport("user32.dll")]
		public static extern bool DestroyIcon(IntPtr h);
		[DllImport("user32.dll")]
		public static extern bool IsChild(IntPtr parent, IntPtr child);

		/// <summary>
		/// Called with count 0 and a null data pointer, it returns the number of bytes needed;
		/// callers then allocate that buffer and call again to fill it, and ExtCreateRegion
		/// rebuilds a region from the filled data.
		/// </summary>
		[DllImport("gdi32.dll")]
		public static extern int GetRegionData(IntPtr hRgn, int count, IntPtr data);
		[DllImport("gdi32.dll")]
		public static extern IntPtr ExtCreateRegion(ref XFORM xf, int count, IntPtr data);
		[DllImport("gdi32.dll")]
		public static extern int SelectClipRgn(IntPtr hdc, IntPtr hrgn);
		/// <summary>
		/// Frees bitmaps and regions made by the Create functions here; an object still selected
		/// into a DC is first swapped out by selecting back the old object that SelectObject
		/// returned.
		/// </summary>
		[DllImport("gdi32.dll")]
		public static extern bool DeleteObject(IntPtr h);
		[DllImport("gdi32.dll")]
		public static extern IntPtr CreateCompatibleDC(IntPtr hdc);
		[DllImport("gdi32.dll")]
		public static extern IntPtr CreateCompatibleBitmap(IntPtr hdc, int cx, int cy);
		[DllImport("gdi32.dll")]
		public static extern IntPtr SelectObject(IntPtr hdc, IntPtr h);
		[DllImport("gdi32.dll")]
		public static extern int ExcludeClipRect(IntPtr hdc, int l, int t, int r, int b);
		[DllImport("gdi32.dll")]
		public static extern bool BitBlt(IntPtr hdc, int x, int y, int cx, int cy, IntPtr hdcSrc, int x1, int y1, int rop);
		[DllImport("gdi32.dll")]
		public static extern bool DeleteDC(IntPtr hdc);
		[DllImport("gdi32.dll")]
		public static extern IntPtr CreateRectRgn(int l, int t, int r, int b);
		[DllImport("gdi32.dll")]
		public static extern IntPtr CreateRoundRectRgn(int l, int t, int r, int b, int w, int h);
		[DllImport("gdi32.dll")]
		public static extern int CombineRgn(IntPtr dst, IntPtr src1, IntPtr src2, int mode);
		[DllImport("gdi32.dll")]
		public static extern int SetBkMode(IntPtr hdc, int mode);
		/// <summary>
		/// Takes a COLORREF laid out as 0x00BBGGRR, the form ColorTranslator.ToWin32 produces: pure
		/// red is 0x000000FF.
		/// </summary>
		[DllImport("gdi32.dll")]
		public static extern int SetTextColor(IntPtr hdc, int color);
	}

	/// <summary>
	/// Win32 user32 constants for images and DrawState.
	/// </summary>
	public class User32
	{
		/// <summary>
		/// IMAGE_ICON is the type argument of CopyImage. The DST_ values choose what DrawState
		/// draws and the DSS_ values how it is drawn, combined with bitwise or: DST_ICON |
		/// DSS_DISABLED is 0x0023.
		/// </summary>
		public const uint IMAGE_ICON = 1;
		public const int DST_PREFIXTEXT = 0x0002;
		public const int DST_ICON = 0x0003;
		public const int DSS_NORMAL = 0x0000;
		public const int DSS_DISABLED = 0x0020;
	}
}
