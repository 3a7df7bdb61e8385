/*
 * Wraps the Win32 SetWindowPos call so that a window is shown topmost without taking focus.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Syncfusion.Runtime.InteropServices;
using Syncfusion.Documentation;

namespace Syncfusion.Windows.Forms
{
	/// <summary>
	/// Exposes functions for showing windows topmost without activating them.
	/// </summary>
	[DocumentationExcludeAttribute()]
	public class UtilFuncs
	{
		#region Internal static variables
		/// <summary>
		/// Win32 SetWindowPos flag bits; they combine with bitwise OR.
		/// </summary>
		internal const int SWP_NOSIZE=0x0001;
		internal const int SWP_NOMOVE=0x0002;
		internal const int SWP_NOZORDER=0x0004;
		internal const int SWP_NOACTIVATE=0x0010;
		internal const int SWP_SHOWWINDOW=0x0040;
		internal const int SWP_HIDEWINDOW=0x0080;
		internal const int SWP_DRAWFRAME=0x0020;
		#endregion
		
		#region Public static functions
		
		public static void ShowWindowTopMost(IntPtr handle, Point location, Size size)
		{
			// The flags are NOACTIVATE | SHOWWINDOW = 0x0010 | 0x0040 = 0x0050, so the window is
			// both positioned and shown without being activated.
			NativeMethods.SetWindowPos(
				handle,
				new IntPtr(NativeMethods.HWND_TOPMOST),
				location.X, 
				location.Y, 
				size.Width, 
				size.Height, 
				(SWP_NOACTIVATE|SWP_SHOWWINDOW));
		}
		
		public static void SetVisibleNoActivate(Control control, bool visible)
		{
			if(control != null)
			{
				if (visible)
				{
					// Reading control.Handle creates the handle if needed; the topmost placement
					// uses the control's own location and size, and Visible is then set so the
					// control's state matches.
					UtilFuncs.ShowWindowTopMost(control.Handle, control.Location, control.Size);
					control.Visible = true;
				}
				else
				{
					control.Visible =false;
				}
			}
		}

		#endregion
	}
}
