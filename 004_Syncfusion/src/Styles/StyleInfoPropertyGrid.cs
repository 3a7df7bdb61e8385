/*
 * Intercepts context-menu requests, showing no menu and resetting the selected property instead.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Permissions;

namespace Syncfusion.Styles
{
    /// <summary>
    /// PropertyGrid used in Style dialogs, which doesn't show a context menu.
    /// </summary>
    [ToolboxItem(false)]
    public class StyleInfoPropertyGrid : PropertyGrid
    {
        internal const int WM_CONTEXTMENU = 0x007b;

        [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode=true)]
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // Context-menu messages never reach the base handler, so no menu appears; the selected
            // item returns to its default value instead.
            if (m.Msg == WM_CONTEXTMENU)
            {
                m.Result = System.IntPtr.Zero;
                this.ResetSelectedProperty();
            }
            else
            {
                // Every other message keeps the standard grid behavior.
                base.WndProc(ref m);
            }
        }

    }
}
