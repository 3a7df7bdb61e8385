/*
 * Replaces the native title bar and borders of a Windows Forms form with a custom-painted frame
 * whose colors come from a selectable color scheme. WndProc sends non-client messages to handlers
 * that size the client area, hit-test the caption, buttons and borders, track the hover and press
 * state of the caption buttons, and paint the whole frame through an off-screen bitmap. A lazily
 * built FrameLayoutInfo holds the caption height, border width and button rectangles in window
 * coordinates. It is recomputed on WM_NCCALCSIZE and icon changes, and discarded by UpdateFrame.
 * CaptionManager strips or restores the native caption style bits around calls to the base window
 * procedure so the system does not draw its own caption over the custom one. When the style is
 * disabled or desktop composition is on, the custom WndProc handling, sizing and background
 * painting are skipped and the base form behaves normally.
 */
namespace Syncfusion.Windows.Forms
{
    using System; 
    using System.IO;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using Syncfusion.Runtime.InteropServices;
    using System.Drawing.Drawing2D;
    using System.Globalization;

    /// <summary>
    /// This is an Office 2007 Form that allows you to set color schemes for Form.
    /// </summary>
    /// <remarks>
    /// This class handles all non client painting by handling Windows Messages. 
    /// If you are using remoting or foreign systems to render 
    /// this control DO NOT USE THIS CLASS.
    /// </remarks>
    public class Office2007Form : Form
    {
        #region Constants
        /// <summary>
        /// Thickness in pixels of the custom left, right and bottom borders, copied into
        /// FrameLayoutInfo unless the border style is None; GetFormPath also uses it as the corner
        /// radius of the painted outline, and UpdateRegion extends its rounded region by this
        /// amount below the window.
        /// </summary>
        private const int BORDER_WIDTH = 6;
        /// <summary>
        /// Added to the system border width to pad the caption contents, and used as the corner
        /// rounding of the button background region; halved to 1 for the chamfer of the button
        /// border polygon.
        /// </summary>
        private const int FRAME_PADDING = 2;
        /// <summary>
        /// Ellipse width and height for the rounded corners of the window region in UpdateRegion;
        /// 12 gives a 6-pixel radius, the same radius GetFormPath uses when drawing the outline.
        /// </summary>
        private const int CURVE_WIDTH = 12;
        /// <summary>
        /// Height reserved beneath the title for the two one-pixel separator lines drawn by
        /// DrawFrameBorders, and the gap added under the MDI button strip.
        /// </summary>
        private const int SEPARATOR_WIDTH = 2;

        /// <summary>
        /// Raster operation passed to BitBlt when the off-screen frame bitmap is copied onto the
        /// window DC.
        /// </summary>
        private const int SRCCOPY = 0x00CC0020;

        /// <summary>
        /// Button ids: 0 to 3 index m_systemCommands and the four images of one scheme in the
        /// button strip; SB__MAX means no button; the MDI ids share their low bits with the
        /// top-level ones, so 16 &amp; 3 = 0 maps to close and 19 &amp; 3 = 3 maps to restore.
        /// </summary>
        private const int SB_CLOSE = 0;
        private const int SB_MAXIMIZE = 1;
        private const int SB_MINIMIZE = 2;
        private const int SB_RESTORE = 3;
        private const int SB__MAX = 4;
        private const int SB_MDICLOSE = 16;
        private const int SB_MDIMINIMIZE = 18;
        private const int SB_MDIRESTORE = 19;
        private const int SB_HELPBUTTON = 20;
        private const int SB_MDIHELPBUTTON = 21;

        private const int SWP_NORELOCATE = 3;
        private const int SWP_FRAME = 0x37;

        private const int WMSZ_LEFT = 1;
        private const int WMSZ_RIGHT = 2;
        private const int WMSZ_TOP = 3;
        private const int WMSZ_TOPLEFT = 4;
        private const int WMSZ_TOPRIGHT = 5;
        private const int WMSZ_BOTTOM = 6;
        private const int WMSZ_BOTTOMLEFT = 7;
        private const int WMSZ_BOTTOMRIGHT = 8;

        /// <summary>
        /// Format flags for the GDI DrawText call in DrawFrameText, which draws the caption with an
        /// end ellipsis.
        /// </summary>
        private const int DT_CENTER = 0x00000001;
        private const int DT_RIGHT = 0x00000002;
        private const int DT_VCENTER = 0x00000004;
        private const int DT_SINGLELINE = 0x00000020;
        private const int DT_END_ELLIPSIS = 0x00008000;

        /// <summary>
        /// Weight forced onto the system caption font in SystemCaptionFont, so the caption is drawn
        /// with regular weight.
        /// </summary>
        private const int FW_NORMAL = 400;
        private const int TEXT_MARGIN = 4;

        private const int WM_DWMCOMPOSITIONCHANGED = 0x031E;
        private const int WM_MDIREFRESHMENU = 0x0234;

        /// <summary>
        /// GetHitTest returns HTERROR to mean the point is not in the custom frame, so
        /// OnWmNcHitTest leaves the message to the base handler; HTMENU is returned for the strip
        /// below the title that holds the MDI child buttons.
        /// </summary>
        private const int HTERROR = -2;
        private const int HTMENU = 5;

        /// <summary>
        /// System command ids that OnWmSysCommand passes to the base procedure with the native
        /// caption hidden.
        /// </summary>
        private const int SC_MOUSEMENU = 0xF090;
        private const int SC_KEYMENU = 0xF100;

        #endregion

        #region Fields

        /// <summary>
        /// Activation state last reported by WM_NCACTIVATE; IsActive uses it for forms that are not
        /// MDI children.
        /// </summary>
        private bool m_bActive;

        /// <summary>
        /// Set once TrackMouseEvent has asked for a non-client leave notification and cleared by
        /// OnWmNcMouseLeave, so the request is made once per entry into the frame.
        /// </summary>
        private bool m_bMouseIsTracked;

        /// <summary>
        /// Cached layout; null until FrameLayout first builds it or after UpdateFrame discards it.
        /// </summary>
        private FrameLayoutInfo m_frameLayout;

        /// <summary>
        /// True only while OnWmWindowPosChanged runs the base handler, so SetBoundsCore ignores the
        /// bounds changes that the resulting WM_SIZE would push back.
        /// </summary>
        private bool m_bSuppressSizing;

        private bool m_bUseOffice2007ThemeBackground;

        private bool m_bDisableOffice2007Style;

        /// <summary>
        /// Desktop composition state, read at construction and on WM_DWMCOMPOSITIONCHANGED; when
        /// true DisableOffice2007Style reports true whatever the explicit flag holds.
        /// </summary>
        private bool m_bCompositionEnabled;

        /// <summary>
        /// Null means the caption uses the system caption font that CaptionFont and
        /// CaptionFontInternal build on each call.
        /// </summary>
        private Font m_captionFont;

        private HorizontalAlignment m_captionAlign;

        /// <summary>
        /// The default Managed scheme has a negative value, which ShouldSerializeColorScheme,
        /// GetButtonImage and ColorSchemeTypeConverter all test for.
        /// </summary>
        private Office2007Theme m_theme = Office2007Theme.Managed;

        /// <summary>
        /// Button state: selected is the button under the mouse, pressed is the one the left button
        /// went down on, highlighted is the one drawn with a hover or pressed background; SB__MAX
        /// means none.
        /// </summary>
        private int m_selectedButton = SB__MAX;
        private int m_pressedButton = SB__MAX;
        private int m_highlightedButton = SB__MAX;

        /// <remarks>
        /// Image list that hold system buttons.
        /// </remarks>
        private static ImageList m_systemButtons;

        /// <remarks>
        /// The image for help buttons.
        /// </remarks>
        private static Bitmap m_bmpHelpButton;

        /// <remarks>
        /// System command ids that correspond to system buttons.
        /// </remarks>
        private static int[] m_systemCommands;

        /// <remarks>
        /// The command pointing to the global Help.
        /// </remarks>
        private static int m_iSystemHelpCommand;
        #endregion

        #region Static members
        /// <summary>
        /// The delegate to avoid reentrancy in BeginInvoke.
        /// </summary>
        private delegate IntPtr SendMessageDelegate(IntPtr hWnd, int msg, 
            int wParam, int lParam);
        /// <summary>
        /// Bound to SendMessage and queued with BeginInvoke in OnWmLButtonUp, so the system command
        /// runs after the current mouse message has returned.
        /// </summary>
        private static SendMessageDelegate m_sendMessageHandler;

        [DllImport("user32.dll", EntryPoint="TrackPopupMenu", 
             CharSet=CharSet.Auto)]
        private static extern int TrackPopupMenu(IntPtr hMenu,
            uint uFlags, int x, int y, int nReserved, IntPtr hWnd,
            IntPtr prcRect);


        [DllImport("user32.dll", EntryPoint="AdjustWindowRectEx", 
             CharSet=CharSet.Auto)]
        private static extern bool AdjustWindowRectEx(
            ref NativeMethods.RECT lpRect,
            int dwStyle,
            bool bMenu,
            int dwExStyle);

        [DllImport("gdi32.dll", EntryPoint="CreateFontIndirect", 
             CharSet=CharSet.Auto)]
        private static extern IntPtr CreateFontIndirect(
            ref NativeMethods.LOGFONT lplf);

        // Caption gradients
        private static Blend m_blTitle;

        // Separator

        private static Pen m_pBorder;

        private static Pen m_pSeparatorDark;
        private static Pen m_pSeparatorLight;

        // Buttons gradients
        private static Blend m_blFrameButton;
        private static Blend m_blFrameButtonBorder;
        
        /// <summary>
        /// Loads the shared button images and builds the command table, blends and pens once for
        /// every instance.
        /// </summary>
        static Office2007Form()
        {            
            // Initialize send message delegate.
            m_sendMessageHandler = new SendMessageDelegate(
                NativeMethods.SendMessage);

            // Load system buttons
            Stream stream = typeof(Office2007Form).Assembly.GetManifestResourceStream(
                "Syncfusion.Windows.Forms.Office2007Form.SystemButtons.bmp");
            // AddStrip cuts the bitmap into 9 x 9 images from left to right; GetButtonImage
            // expects four images per color scheme in the order close, maximize, minimize,
            // restore, so a strip 108 pixels wide holds 12 images for three schemes.
            Bitmap bmp = new Bitmap(stream);
            m_systemButtons = new ImageList();
            m_systemButtons.ImageSize = new Size(9,9);
            m_systemButtons.Images.AddStrip(bmp);
            m_systemButtons.TransparentColor = Color.Magenta;

            // Load system help button
            stream = typeof(Office2007Form).Assembly.GetManifestResourceStream(
                "Syncfusion.Windows.Forms.Office2007Form.HelpButton.bmp");
            m_bmpHelpButton = new Bitmap(stream);
            m_bmpHelpButton.MakeTransparent(Color.Magenta);

            // The order matches SB_CLOSE to SB_RESTORE, because GetButtonCommand indexes this
            // array with the low two bits of a button id.
            m_systemCommands = new int[] 
                {
                    NativeMethods.SC_CLOSE,
                    NativeMethods.SC_MAXIMIZE,
                    NativeMethods.SC_MINIMIZE,
                    NativeMethods.SC_RESTORE
                };

            m_iSystemHelpCommand = NativeMethods.SC_CONTEXTHELP;

            // Initialize gradients
            m_blTitle = new Blend();
            // The title gradient climbs from the begin color to 20% of the way during the top 27%
            // of the title height, then jumps to the end color and holds it, giving a hard split
            // across the title.
            m_blTitle.Positions = new float[] {0.0f, 0.27f, 0.27f, 1.0f};
            m_blTitle.Factors = new float[] {0.0f, 0.2f, 1.0f, 1.0f};

            // Initialize borders
            m_pBorder = new Pen(Color.FromArgb(0x40, Color.Black));
            m_pSeparatorDark = new Pen(Color.FromArgb(0x20, Color.Black));
            m_pSeparatorLight = new Pen(Color.FromArgb(0x40, Color.White));

            // Initialize buttons
            m_blFrameButton = new Blend();
            // Button gradient: 20% of the end color at the top fading to the begin color at the
            // middle, a jump to the full end color at the middle, then back to half at the bottom.
            m_blFrameButton.Positions = new float[] {0F, 0.5F, 0.5F, 1F};
            m_blFrameButton.Factors = new float[] {0.2F, 0F, 1F, 0.5F};
            
            m_blFrameButtonBorder = new Blend();
            // The glare border is strongest halfway down the button and half strength at top and
            // bottom.
            m_blFrameButtonBorder.Positions = new float[] {0.0f, 0.5f, 1.0f};
            m_blFrameButtonBorder.Factors = new float[] {0.5f, 1.0f, 0.5f};
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="Office2007Form"></see> class.
        /// </summary>
        public Office2007Form()
        {
            // Composition is sampled once here; DisableOffice2007Style depends on it before any
            // handle exists.
            m_bCompositionEnabled = GetIsCompositionEnabled();
            base.AutoScroll = false;
        }

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether Office2007 style are enabled or not.
        /// </summary>
        /// <remarks>
        /// This property needs the form to be Re-created so this property arises when the 
        /// form is shown for the first time.
        /// </remarks>
        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)
        ]
        public virtual bool DisableOffice2007Style
        {
            get
            {
                // Composition alone turns the custom frame off, so setting this false has no
                // effect while composition is enabled.
                return m_bDisableOffice2007Style || m_bCompositionEnabled;
            }
            set
            {
                // The native styles and region are built at handle creation, so a change to a live
                // form recreates the handle.
                if(m_bDisableOffice2007Style != value)
                {
                    m_bDisableOffice2007Style = value;
                    if(IsHandleCreated)
                        RecreateHandle();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the form enables automatic scrolling. 
        /// This property is hidden in the designer and non-applicable to Office2007Form.
        /// </summary>
        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false)
        ]
        public override bool AutoScroll
        {
            get
            {
                // Always false, and the setter forces the base to false, because the custom frame
                // does not account for scroll bars.
                return false;
            }
            set
            {
                base.AutoScroll = false;
            }
        }

        /// <summary>
        /// Gets or sets the color scheme of the Office2007Form.
        /// </summary>
        [TypeConverter(typeof(ColorSchemeTypeConverter))]
        public Office2007Theme ColorScheme
        {
            get
            {
                return m_theme;
            }
            set
            {
                // Repaint only on a real change; OnColorSchemeChanged invalidates the frame and,
                // when the scheme back color is used, the client area.
                if(m_theme != value)
                {
                    m_theme = value;
                    OnColorSchemeChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the form's title is managed by the client area color scheme.
        /// </summary>
        /// <remarks>
        /// This property is deprecated. Please use <see cref="ColorScheme"/> 
        /// property instead, like this: 
        /// Office2007Form.ColorScheme = Office2007Theme.Managed
        /// </remarks>
        [
        Obsolete("Please, use Office2007Form.ColorScheme = Office2007Theme.Managed"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        DefaultValue(true),
        Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)
        ]
        public bool ColorSchemeIsManaged
        {
            get
            {
                return (m_theme == Office2007Theme.Managed);
            }
            set
            {
                // Only true names a scheme; false keeps the current one.
                if(value)
                    ColorScheme = Office2007Theme.Managed;
            }
        }

        /// <summary>
        /// Gets or sets the font of the form's title.
        /// </summary>
        [
        Category("Appearance"),
        Description("Gets or sets the font of the form's title.")
        ]
        public Font CaptionFont
        {
            get
            {
                // Without an explicit font this builds a new Font from a new system GDI font on
                // every call; the GDI handle is freed here, but the Font belongs to the caller.
                if(m_captionFont != null)
                    return m_captionFont;

                // The system font handle is only needed to build the Font, so it is deleted here.
                IntPtr hFont = SystemCaptionFont;
                Font font = System.Drawing.Font.FromHfont(hFont);
                NativeMethods.DeleteObject(hFont);
                return font;
            }
            set
            {
                // The caption font changes the title height, so UpdateFrame discards the layout
                // and asks the window to recalculate its frame.
                if(m_captionFont != value)
                {
                    m_captionFont = value;
                   UpdateFrame();
                }
            }
        }

        /// <summary>
        /// Gets or sets the alignment of of the form's title.
        /// </summary>
        [
        Category("Appearance"),
        Description("Gets or sets the alignment of of the form's title."),
        DefaultValue(HorizontalAlignment.Left)
        ]
        public HorizontalAlignment CaptionAlign
        {
            get
            {
                return m_captionAlign;
            }
            set
            {
                if(m_captionAlign != value)
                {
                    m_captionAlign = value;
                    // Alignment only affects DrawText, but UpdateFrame is used so the frame
                    // repaints.
                    UpdateFrame();
                }
            }
        }

        #endregion

        #region Protected properties

        /// <summary>
        /// Gets the table of colors for Office2007Form.
        /// </summary>
        /// <seealso cref="Office2007Colors"/>
        protected Office2007Colors ColorTable
        {
            get
            {
                // Looked up on every use, so a scheme change takes effect on the next paint
                // without caching.
                return Office2007Colors.GetColorTable(ColorScheme);
            }
        }

        /// <summary>
        /// Gets a value indicating whether form is active.
        /// </summary>
        protected bool IsActive
        {
            get
            {
                // For an MDI child, activity comes from the parent's ActiveMdiChild rather than
                // WM_NCACTIVATE; a child whose MdiParent is null falls back to m_bActive.
                if(IsMdiChild)
                {
                    Form parent = MdiParent;
                    if(parent != null)
                        return (parent.ActiveMdiChild == this);
                }

                return m_bActive;
            }
        }

        /// <summary>
        /// Gets a value indicating whether form layout is right to left or not.
        /// </summary>
        protected bool IsRightToLeft
        {
            get
            {
                bool result = false;

                if(IsHandleCreated)
                {
                    // Reads the mirrored-layout extended style; before the handle exists the
                    // result is false, whatever RightToLeftLayout holds.
                    int ExStyle = NativeMethods.GetWindowLong(Handle, NativeMethods.GWL_EXSTYLE);
                    result = (ExStyle & NativeMethods.WS_EX_LAYOUTRTL) != 0;
                }

                return result;
            }
        }

        #endregion

        #region Private properties

        /// <summary>
        /// Gets or sets the system button that is selected.
        /// </summary>
        private int SelectedButton
        {
            get
            {
                return m_selectedButton;
            }
            set
            {
                // If a button is pressed and the mouse moves onto another one, nothing is
                // highlighted; e.g. pressed close (0), mouse on maximize (1): selected becomes 1
                // and highlighted becomes 4 (SB__MAX); moving back over close highlights 0 again.
                if(m_selectedButton != value)
                {
                    m_selectedButton = value;
                    if(m_pressedButton != SB__MAX && m_pressedButton != value)
                        value = SB__MAX;
                    if(m_highlightedButton != value)
                    {
                        m_highlightedButton = value;
                        InvalidateFrame();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the system button that is pressed.
        /// </summary>
        private int PressedButton
        {
            get
            {
                return m_pressedButton;
            }
            set
            {
                // Releasing (value SB__MAX) hands the highlight back to whatever button the mouse
                // is over; pressing highlights the pressed button.
                if(m_pressedButton != value)
                {
                    m_pressedButton = value;
                    if(value == SB__MAX)
                        value = m_selectedButton;
                    m_highlightedButton = value;
                    InvalidateFrame();
                }
            }
        }

        /// <summary>
        /// Gets or sets the system button that is highlighted.
        /// </summary>
        private int HighlightedButton
        {
            get
            {
                return m_highlightedButton;
            }
            set
            {
                // Any change repaints the non-client area through InvalidateFrame.
                if(m_highlightedButton != value)
                {
                    m_highlightedButton = value;
                    InvalidateFrame();
                }
            }
        }

        /// <summary>
        /// Gets the member of the Maximize button.
        /// </summary>
        private int MaximizeButton
        {
            get
            {
                // The maximize slot shows restore when the form is maximized, so the same
                // rectangle yields SB_RESTORE and sends SC_RESTORE.
                return (WindowState != FormWindowState.Maximized) 
                    ? SB_MAXIMIZE : SB_RESTORE;
            }
        }
        
        /// <summary>
        /// Gets the member of the minimize button.
        /// </summary>
        private int MinimizeButton
        {
            get
            {
                // The minimize slot shows restore while minimized.
                return (WindowState != FormWindowState.Minimized) 
                    ? SB_MINIMIZE : SB_RESTORE;
            }
        }

        private FrameLayoutInfo FrameLayout
        {
            get
            {
                // Built on first use from the current window size; later updates come from
                // PerformLayout calls in the message handlers.
                if(m_frameLayout == null)
                {
                    m_frameLayout = new FrameLayoutInfo(this);
                    m_frameLayout.PerformLayout(Width, Height);
                }
                return m_frameLayout;
            }
        }

        private int CaptionHeight
        {
            get
            {
                return FrameLayout.CaptionHeight;
            }
        }

        private int TitleHeight
        {
            get
            {
                return FrameLayout.TitleHeight;
            }
        }

        private bool IsMinimized
        {
            get
            {
                // Uses the live window style once a handle exists, because WindowState can lag
                // behind the native state during sizing messages.
                if(IsHandleCreated)
                {
                    int style = NativeMethods.GetWindowLong(Handle, NativeMethods.GWL_STYLE);
                    return ((style & NativeMethods.WS_MINIMIZE) != 0);
                }

                return (WindowState == FormWindowState.Minimized);
            }
        }

        private bool IsMaximized
        {
            get
            {
                if(IsHandleCreated)
                {
                    int style = NativeMethods.GetWindowLong(Handle, NativeMethods.GWL_STYLE);
                    return ((style & NativeMethods.WS_MAXIMIZE) != 0);
                }

                return (WindowState == FormWindowState.Maximized);
            }
        }

        private bool IsSizeable
        {
            get
            {
                bool bSizeable = false;

                // Only a normal (not minimized or maximized) window with a thick frame gets the
                // sizing hit codes in GetHitTest; it reads the style through Handle, so it expects
                // the handle to exist.
                if(WindowState == FormWindowState.Normal)
                {
                    int style = NativeMethods.GetWindowLong(Handle, NativeMethods.GWL_STYLE);
                    bSizeable = ((style & NativeMethods.WS_THICKFRAME) == NativeMethods.WS_THICKFRAME);
                }

                return bSizeable;
            }
        }

        private Rectangle DesktopRectangle
        {
            get
            {
                // Combines the primary screen's working-area origin with the working-area size of
                // the screen holding the form; Rectangle.Empty if no screen is found.
                Screen screen = Screen.FromHandle(Handle);
                if(screen != null)
                {
                    Rectangle rc = Screen.PrimaryScreen.WorkingArea;
                    return new Rectangle(rc.Location, screen.WorkingArea.Size);
                }
                return Rectangle.Empty;
            }
        }

        private Rectangle ParentClientRectangle
        {
            get
            {
                // The parent's client area with a zero origin, used by GetMaxRectangle for child
                // forms; empty when there is no parent or it has no handle.
                Control parent = Parent;
                if(parent != null && parent.IsHandleCreated)
                {
                    NativeMethods.RECT rc = new NativeMethods.RECT();
                    NativeMethods.GetClientRect(parent.Handle, ref rc);
                    return new Rectangle(0, 0, rc.Width, rc.Height);
                }
                return Rectangle.Empty;
            }
        }

        private bool IsVisible
        {
            get
            {
                // Reads WS_VISIBLE from the window, so the result is false before the handle
                // exists.
                bool visible = false;
                if(IsHandleCreated)
                {
                    int style = NativeMethods.GetWindowLong(Handle, NativeMethods.GWL_STYLE);
                    visible = ((style & NativeMethods.WS_VISIBLE) != 0);
                }
                return visible;
            }
        }

        #endregion

        #region Public properties
        /// <summary>
        /// Specifies whether current selected Office2007 scheme 
        /// background color.
        /// </summary>
        [
         DefaultValue(false),
         Category("Appearance"),
         Description("Specifies whether current selected Office2007 scheme " + 
        "background color.")]
        public bool UseOffice2007SchemeBackColor
        {
            get
            {
                return m_bUseOffice2007ThemeBackground;
            }
            set
            {
                // Only the client area depends on this, so a plain Invalidate is enough.
                if(value != m_bUseOffice2007ThemeBackground)
                {
                    m_bUseOffice2007ThemeBackground = value;
                    Invalidate();
                }
            }
        }
        #endregion

        #region Private properties.

        // Convert font to native Caption font
        private IntPtr CaptionFontInternal
        {
            get
            {
                // Each call returns a new GDI font handle, either from the caption font or from
                // the system metrics; DrawFrameText deletes it after drawing.
                return (m_captionFont != null) ? m_captionFont.ToHfont() 
                    : SystemCaptionFont;
            }
        }

        
        // Get system Caption font
        private IntPtr SystemCaptionFont
        {
            get 
            {
                IntPtr hFont = IntPtr.Zero;

                NativeMethods.NONCLIENTMETRICS ncmetrics = new NativeMethods.NONCLIENTMETRICS();
                ncmetrics.cbSize = Marshal.SizeOf(ncmetrics);
                // cbSize must be set before SystemParametersInfo can fill the structure; when the
                // call fails the result is IntPtr.Zero and no font is created.
                if(NativeMethods.SystemParametersInfo(NativeMethods.SPI_GETNONCLIENTMETRICS, 0, ref ncmetrics, 0) != 0)
                {
                    ncmetrics.lfCaptionFont.lfWeight = FW_NORMAL;
                    hFont = CreateFontIndirect(ref ncmetrics.lfCaptionFont);
                }

                return hFont;
            }
        }

        #endregion

        #region Message handlers

        /// <summary>
        /// Sets the bounds of the form to the specified values.
        /// </summary>
        /// <param name="x">The new Left property value of the form.</param>
        /// <param name="y">The new Top property value of the form.</param>
        /// <param name="width">The new Width property value of the form.</param>
        /// <param name="height">The new Height property value of the form.</param>
        /// <param name="specified">A bitwise combination of 
        /// <see cref="System.Windows.Forms.BoundsSpecified">BoundsSpecified</see> values. </param>
        protected override void SetBoundsCore(int x, int y, int width, int height, 
            BoundsSpecified specified)
        {
            // Bounds changes are dropped only while m_bSuppressSizing is set and the custom style
            // is active.
            if(!m_bSuppressSizing || DisableOffice2007Style)
                base.SetBoundsCore(x, y, width, height, specified);
        }

        /// <summary>
        /// Sets the size of the client area of the form.
        /// </summary>
        /// <param name="x">The client area width, in pixels.</param>
        /// <param name="y">The client area height, in pixels.</param>
        protected override void SetClientSizeCore(int x, int y)
        {
            if(DisableOffice2007Style)
            {
                base.SetClientSizeCore(x, y);
                return;
            }

            // Inverse of OnWmNcCalcSize: with a 6-pixel border and a 30-pixel caption, a requested
            // client size of 300 x 200 gives a window of 312 x 236.
            int border = FrameLayout.BorderWidth;
            Size = new Size(x + 2 * border, y + CaptionHeight + border);
        }

        /// <summary>
        /// Updates form's region after the Win32 window is created.
        /// </summary>
        /// <param name="e"><see cref="System.EventArgs"/> that conatins the event data.</param>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // The rounded window region needs the window's rectangle, so it is applied once the
            // handle exists.
            if(!DisableOffice2007Style)
                UpdateRegion();
        }

        /// <summary>
        /// Hides the native caption while the form's style changes.
        /// </summary>
        /// <param name="e"><see cref="System.EventArgs"/> that contains the event data.</param>
        protected override void OnStyleChanged(EventArgs e)
        {
            // The base style change repaints the frame, so the native caption bits are hidden
            // while it runs and restored when the CaptionManager is disposed.
            if(!DisableOffice2007Style)
            {
                using(new CaptionManager(this, true))
                {
                    base.OnStyleChanged(e);
                }
            }
            else
                base.OnStyleChanged(e);
        }

        /// <summary>
        /// Processes windows messages.
        /// </summary>
        /// <param name="m">The <see cref="System.Windows.Forms.Message">Message</see> to process.</param>
        protected override void WndProc(ref Message m)
        {
            // Composition changes are handled even when the custom style is off, since they can
            // switch it on or off; each handler returns true when it has fully processed the
            // message and false to fall through to the base procedure below.
            if(m.Msg == WM_DWMCOMPOSITIONCHANGED)
                OnCompositionChanged(ref m);
            else if(!DisableOffice2007Style)
            {
                switch(m.Msg)
                {
                    case NativeMethods.WM_NCCALCSIZE:
                        if(OnWmNcCalcSize(ref m))
                            return;
                        break;

                    case NativeMethods.WM_NCPAINT:
                        if(OnWmNcPaint(ref m))
                            return;
                        break;

                    case NativeMethods.WM_NCHITTEST:
                        if(OnWmNcHitTest(ref m))
                            return;
                        break;

                    case NativeMethods.WM_NCACTIVATE:
                        if(OnWmNcActivate(ref m))
                            return;
                        break;

                    case NativeMethods.WM_NCMOUSEMOVE:
                        if(OnWmNcMouseMove(ref m))
                            return;
                        break;

                    case NativeMethods.WM_NCLBUTTONDOWN:
                        if(OnWmNcLButtonDown(ref m))
                            return;
                        break;

                    case NativeMethods.WM_MOUSEMOVE:
                        if(OnWmMouseMove(ref m))
                            return;
                        break;

                    case NativeMethods.WM_LBUTTONUP:
                        if(OnWmLButtonUp(ref m))
                            return;
                        break;

                    case NativeMethods.WM_SETICON:
                        if(OnWmSetIcon(ref m))
                            return;
                        break;

                    case NativeMethods.WM_SETTEXT:
                        if(OnWmSetText(ref m))
                            return;
                        break;

                    case NativeMethods.WM_GETMINMAXINFO:
                        if(OnWmGetMinMaxInfo(ref m))
                            return;
                        break;

                    case NativeMethods.WM_WINDOWPOSCHANGING:
                        if(OnWmWindowPosChanging(ref m))
                            return;
                        break;

                    case NativeMethods.WM_WINDOWPOSCHANGED:
                        if(OnWmWindowPosChanged(ref m))
                            return;
                        break;

                    case NativeMethods.WM_SETCURSOR:
                        if(OnWmSetCursor(ref m))
                            return;
                        break;

                    case NativeMethods.WM_SYSCOMMAND:
                        if(OnWmSysCommand(ref m))
                            return;
                        break;

                    case NativeMethods.WM_CONTEXTMENU:
                        if(OnWmContextMenu(ref m))
                            return;
                        break;

                    case NativeMethods.WM_CAPTURECHANGED:
                        if(OnWmCaptureChanged(ref m))
                            return;
                        break;
                
                    case NativeMethods.WM_NCMOUSELEAVE:
                        if(OnWmNcMouseLeave(ref m))
                            return;
                        break;
                }
            }

            base.WndProc(ref m);
        }


        #endregion

        #region Overrides

        /// <summary>
        /// Paints the form background.
        /// </summary>
        /// <param name="e">A <see cref="System.Windows.Forms.PaintEventArgs"></see> that contains the event data. </param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // The scheme color replaces the normal background only while the custom style is
            // active.
            if(m_bUseOffice2007ThemeBackground && !DisableOffice2007Style)
            {
                Office2007Colors colortable = ColorTable;
                Color color = colortable.FormBackground;
                Graphics g = e.Graphics;
                Brush brush = new SolidBrush(color);
                if(this.RightToLeft != RightToLeft.Yes)
                    g.FillRectangle(brush, ClientRectangle);
                else
                {
                    GraphicsState state = g.Save();
                    // Under right-to-left the fill is shifted one pixel left before painting the
                    // client rectangle.
                    g.TranslateTransform(-1.0f, 0.0f);
                    g.FillRectangle(brush, ClientRectangle);
                    g.Restore(state);
                }
                brush.Dispose();
            }
            else
                base.OnPaintBackground(e);
        }

        /// <summary>
        /// Catches right to left changed events and invalidates the form when 
        /// <see cref="UseOffice2007SchemeBackColor"/> property is set to true.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnRightToLeftChanged(EventArgs e)
        {
            base.OnRightToLeftChanged(e);
            // Repaints only when the scheme background is in use, since only that paint depends on
            // the layout direction here.
            InvalidateOnDemand();
        }

        /// <summary>
        /// Catches right to left changed events and invalidates the form when 
        /// <see cref="UseOffice2007SchemeBackColor"/> property is set to true.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnRightToLeftLayoutChanged(EventArgs e)
        {
            base.OnRightToLeftLayoutChanged(e);
            InvalidateOnDemand();
        }

        #endregion

        #region WndProc Message Handling

        private bool OnWmNcCalcSize(ref Message m)
        {
            // The proposed window rectangle is read before the base runs, so the custom insets are
            // applied to the original rectangle rather than to the base's result.
            NativeMethods.RECT rc = (NativeMethods.RECT)
                m.GetLParam(typeof(NativeMethods.RECT));

            // The base computation runs with the native caption restored when it was hidden on a
            // sizable window; CaptionManager puts the style back on dispose.
            using(new CaptionManager(this, false))
            {
                base.WndProc(ref m);
            }

            FrameLayoutInfo fli = FrameLayout;

            // The layout is recomputed for the proposed size so caption height and buttons match
            // the new window.
            fli.PerformLayout(rc.Width, rc.Height);

            int border = fli.BorderWidth;

            // Example: with a 30-pixel caption and 6-pixel borders, an 800 x 600 window rectangle
            // leaves a client of 788 x 564.
            rc.top += fli.CaptionHeight;
            rc.left += border;
            rc.right -= border;
            rc.bottom -= border;

            // The adjusted rectangle is written back into the caller's structure and zero is
            // returned, so the system uses it as the client area.
            Marshal.StructureToPtr(rc, m.LParam, false);
            m.Result = IntPtr.Zero;
            return true;
        }

        private bool OnWmNcPaint(ref Message m)
        {
            // The window DC covers the whole window including the frame, so painting is in window
            // coordinates.
            IntPtr hDC = NativeMethods.GetWindowDC(Handle);

            if(hDC != IntPtr.Zero)
            {
                NativeMethods.RECT rc = new NativeMethods.RECT();

                NativeMethods.GetWindowRect((int)Handle, ref rc);

                // clip the window region
                if(m.WParam.ToInt32() != 1)
                {
                    // WParam holds the update region in screen coordinates unless it is 1, which
                    // means the whole frame; the region data is read in two calls, first for the
                    // size and then for the contents.
                    int size = NativeMethods.GetRegionData(m.WParam, 0, IntPtr.Zero);
                    if(size > 0)
                    {
                        IntPtr data = Marshal.AllocHGlobal(size);
                        if(NativeMethods.GetRegionData(m.WParam, size, data) > 0)
                        {
                            // The transform moves the region from screen to window coordinates
                            // and, for a mirrored window, flips it horizontally across the window
                            // width.
                            Matrix transform = new Matrix();
                            transform.Translate(-rc.left, -rc.top, MatrixOrder.Append);

                            if(IsRightToLeft)
                            {
                                transform.Scale(-1.0f, 1.0f, MatrixOrder.Append);
                                transform.Translate(rc.Width, 0, MatrixOrder.Append);
                            }

                            NativeMethods.XFORM xForm = new NativeMethods.XFORM();
                            xForm.eM11 = transform.Elements[0];
                            xForm.eM12 = transform.Elements[1];
                            xForm.eM21 = transform.Elements[2];
                            xForm.eM22 = transform.Elements[3];
                            xForm.eDx = transform.Elements[4];
                            xForm.eDy = transform.Elements[5];

                            // ExtCreateRegion rebuilds the region with the transform applied;
                            // SelectClipRgn keeps its own copy, so the handle is deleted right
                            // away.
                            IntPtr hRgn = NativeMethods.ExtCreateRegion(
                                ref xForm, size, data);
                            if(hRgn != IntPtr.Zero)
                            {
                                NativeMethods.SelectClipRgn(hDC, hRgn);
                                NativeMethods.DeleteObject(hRgn);
                            }
                        }
                        Marshal.FreeHGlobal(data);
                    }
                }

                // The frame is drawn into a compatible bitmap first and copied in one BitBlt, so
                // the frame appears without intermediate drawing.
                IntPtr memDC = NativeMethods.CreateCompatibleDC(hDC);
                if(memDC != IntPtr.Zero)
                {
                    IntPtr hBitmap = NativeMethods.CreateCompatibleBitmap(hDC, rc.Width, rc.Height);
                    if(hBitmap != IntPtr.Zero)
                    {
                        IntPtr hOldBitmap = NativeMethods.SelectObject(memDC, hBitmap);

                        using(Graphics g = Graphics.FromHdc(memDC))
                        {
                            DrawFrame(g, new Rectangle(0, 0, rc.Width, rc.Height));

                            // exclude client rect
                            int border = FrameLayout.BorderWidth;
                            // The client rectangle is excluded from the window DC before the copy
                            // so the client area is not overdrawn; e.g. an 800 x 600 window with
                            // 6-pixel borders and a 30-pixel caption excludes (6, 30)-(794, 594).
                            // The exclusion is skipped when the window is too small to have a
                            // client area.
                            int width = rc.Width - border;
                            int cx = width - border;
                            if(cx > 0)
                            {
                                int captHeight = CaptionHeight;
                                int height = rc.Height - border;
                                int cy = height - captHeight;
                                if(cy > 0)
                                    NativeMethods.ExcludeClipRect(hDC, border, captHeight, width, height);
                            }

                            // Copies the whole off-screen frame; the clip region on hDC limits
                            // which pixels reach the window.
                            NativeMethods.BitBlt(hDC, 0, 0, rc.Width, rc.Height, memDC, 0, 0, SRCCOPY);
                        }

                        // The original bitmap is selected back before the bitmap is deleted, as
                        // GDI requires.
                        NativeMethods.SelectObject(memDC, hOldBitmap);
                        NativeMethods.DeleteObject(hBitmap);
                    }

                    NativeMethods.DeleteDC(memDC);
                }

                NativeMethods.ReleaseDC(Handle, hDC);
            }

            // The frame is fully painted here, so the default non-client painting never runs.
            m.Result = IntPtr.Zero;
            return true;
        }

        private bool OnWmNcHitTest(ref Message m)
        {
            bool bHandled = false;

            // The screen coordinates are packed in lParam; GetHitTest works on window-relative
            // offsets derived from them.
            int x = NativeMethods.LOWORD(m.LParam);
            int y = NativeMethods.HIWORD(m.LParam);

            int hit = GetHitTest(x, y);
            // HTERROR means the point is inside the client area or outside the window, and the
            // base handler answers instead.
            if(hit != HTERROR)
            {
                m.Result = (IntPtr)hit;
                bHandled = true;
            }

            return bHandled;
        }

        /// <summary>
        /// This method combined with <see cref="OnWmNcMouseLeave(ref System.Windows.Forms.Message)"/> 
        /// handles the transition of highlighting for the close, maximize, minimize buttons.
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        private bool OnWmNcActivate(ref Message m)
        {
            bool bHandled = false;

            // WParam is non-zero when the caption should look active; on deactivation any hover
            // highlight is dropped.
            m_bActive = (m.WParam != IntPtr.Zero);

            if(!m_bActive)
                m_highlightedButton = SB__MAX;

            // The base handler repaints the native caption on activation; when the window has a
            // region, that painting is clipped away by temporarily shrinking the region.
            if(IsVisible)
            {
                // WM_NCACTIVATE will repaint window clipping it region.
                // First, get size of current clipping region.
                NativeMethods.RECT rc = new NativeMethods.RECT(0, 0, 0, 0);
                int style = NativeMethods.GetWindowLong(m.HWnd, NativeMethods.GWL_STYLE);
                int exStyle = NativeMethods.GetWindowLong(m.HWnd, NativeMethods.GWL_EXSTYLE);
                // AdjustWindowRectEx on an empty rectangle yields the native frame insets as a
                // negative left and top and a positive right and bottom.
                if(AdjustWindowRectEx(ref rc, style, false, exStyle))
                {
                    IntPtr hOldRgn = NativeMethods.CreateRectRgn(0, 0, 0, 0);
                    if(hOldRgn != IntPtr.Zero && NativeMethods.GetWindowRgn(m.HWnd, hOldRgn) != 0)
                    {
                        // If region is available (that is if the window region is smaller that window rectangle),
                        // Narrow the window region to prevent invalidation of window frame.
                        NativeMethods.RECT rcw = new NativeMethods.RECT();
                        NativeMethods.GetWindowRect(m.HWnd, ref rcw);
                        // Example: insets left -8, top -31, right 8, bottom 8 on an 800 x 600
                        // window give a temporary region from (8, 31) to (784, 561), so the base
                        // painting cannot reach the frame.
                        IntPtr hNewRgn = NativeMethods.CreateRectRgn(-rc.left, -rc.top,
                            rcw.Width - rc.Width, rcw.Height - rc.Height);
                        if(hNewRgn != IntPtr.Zero)
                        {
                            NativeMethods.SetWindowRgn(m.HWnd, hNewRgn, false);

                            // Repaint window with form title style
                            base.WndProc(ref m);

                            // Restore the window region and redraw non-caption
                            NativeMethods.SetWindowRgn(m.HWnd, hOldRgn, true);

                            bHandled = true;
                        }
                    }
                    // A region handed to SetWindowRgn belongs to the window; otherwise it is ours.
                    if(!bHandled)
                        NativeMethods.DeleteObject(hOldRgn);
                }
            }

            // False when the window had no region or the swap failed, and the base handler
            // processes the message normally.
            return bHandled;
        }

        private bool OnWmNcMouseMove(ref Message m)
        {
            // The hovered button is recomputed on each move; SelectedButton only repaints when it
            // changes.
            SelectedButton = GetButtonId(m.LParam);

            // Leave tracking is one-shot, so it is re-armed after each WM_NCMOUSELEAVE resets the
            // flag.
            if(!m_bMouseIsTracked)
            {
                NativeMethods.TRACKMOUSEEVENT tme = 
                    new NativeMethods.TRACKMOUSEEVENT();
                tme.cbSize = Marshal.SizeOf(tme);
                tme.hwndTrack = Handle;
                tme.dwFlags = NativeMethods.TME_NONCLIENT | NativeMethods.TME_LEAVE;
                NativeMethods.TrackMouseEvent(ref tme);
                m_bMouseIsTracked = true;
            }


            m.Result = IntPtr.Zero;
            return true;
        }

        private bool OnWmNcMouseLeave(ref Message m)
        {
            // Clearing the selection removes any hover highlight; returning false lets the base
            // handler see the leave too.
            SelectedButton = SB__MAX;
            m_bMouseIsTracked = false;
            return false;
        }

        private bool OnWmNcLButtonDown(ref Message m)
        {
            // A press on a button starts capture so the release can be matched in OnWmLButtonUp; a
            // press on a disabled button is swallowed without any action.
            int button = GetButtonId(m.LParam);
            if(button != SB__MAX)
            {
                if(IsButtonEnabled(button))
                {
                    PressedButton = button;
                    Capture = true;
                }

                m.Result = IntPtr.Zero;
            }
            else
                BaseWndProc(ref m);

            return true;
        }

        private bool OnWmMouseMove(ref Message m)
        {
            // While captured, mouse messages carry client coordinates, which are turned into
            // screen coordinates so GetButtonId can be reused; moving off the pressed button
            // removes its highlight.
            if(Capture)
            {
                Point pt = new Point(NativeMethods.LOWORD(m.LParam), 
                    NativeMethods.HIWORD(m.LParam));
                SelectedButton = GetButtonId(PointToScreen(pt));
            }

            return false;
        }

        private bool OnWmLButtonUp(ref Message m)
        {
            // The command fires only if the release lands on the button that was pressed;
            // releasing elsewhere just ends the press when capture changes.
            if(PressedButton != SB__MAX)
            {
                Point pt = new Point(NativeMethods.LOWORD(m.LParam), 
                    NativeMethods.HIWORD(m.LParam));
                int button = GetButtonId(PointToScreen(pt));
                if(button == PressedButton)
                {
                    // MDI button ids (16 and up) act on the active MDI child, except SB_HELPBUTTON
                    // (20), which belongs to this form; SB_MDIHELPBUTTON (21) goes to the child.
                    Form form =  ((button >= SB__MAX) && (button != SB_HELPBUTTON)) 
                        ? ActiveMdiChild 
                        : this;
                    if(form != null && form.IsHandleCreated)
                    {            
                        // The system command is queued rather than sent directly, so it runs after
                        // this mouse message returns; e.g. SB_MDIMINIMIZE (18) becomes SC_MINIMIZE
                        // sent to the active child.
                        form.BeginInvoke(m_sendMessageHandler,
                            new object[] 
                            {
                                form.Handle,
                                NativeMethods.WM_SYSCOMMAND,
                                GetButtonCommand(button),
                                0
                            }
                        );
                    }
                }
            }

            return false;
        }

        private bool OnWmCaptureChanged(ref Message m)
        {
            // Losing capture always ends a press and hands the highlight back to the hovered
            // button.
            PressedButton = SB__MAX;
            return false;
        }

        private bool OnWmSetIcon(ref Message m)
        {
            // Setting the icon makes the default handler redraw the caption, so it runs with the
            // native caption hidden and the custom frame is then laid out and repainted.
            BaseWndProc(ref m);

            FrameLayout.PerformLayout(Width, Height);
            InvalidateFrame();

            return true;
        }

        private bool OnWmSetText(ref Message m)
        {
            // Same reason as for the icon: the text is stored by the base handler with the caption
            // hidden, then the custom caption is repainted.
            BaseWndProc(ref m);

            InvalidateFrame();

            return true;
        }

        private bool OnWmGetMinMaxInfo(ref Message m)
        {
            NativeMethods.MINMAXINFO mmi = (NativeMethods.MINMAXINFO)
                m.GetLParam(typeof(NativeMethods.MINMAXINFO));

            // The maximized position and size come from GetMaxRectangle, so borders (and for MDI
            // children the caption) can lie outside the visible area.
            Rectangle rc = GetMaxRectangle();
            int maxWidth = MaximumSize.Width;
            int maxHeight = MaximumSize.Height;
            int minWidth = MinimumSize.Width;
            int minHeight = MinimumSize.Height;

            mmi.ptMaxPosition.X = rc.X;
            mmi.ptMaxPosition.Y = rc.Y;

            mmi.ptMaxSize.X = rc.Width;
            mmi.ptMaxSize.Y = rc.Height;

            // MaximumSize and MinimumSize are applied only when positive; zero means no limit on
            // that axis.
            if(maxWidth > 0)
            {
                if(mmi.ptMaxSize.X > maxWidth)
                    mmi.ptMaxSize.X = maxWidth;
                if(mmi.ptMaxTrackSize.X > maxWidth)
                    mmi.ptMaxTrackSize.X = maxWidth;
            }

            if(maxHeight > 0)
            {
                if(mmi.ptMaxSize.Y > maxHeight)
                    mmi.ptMaxSize.Y = maxHeight;
                if(mmi.ptMaxTrackSize.Y > maxHeight)
                    mmi.ptMaxTrackSize.Y = maxHeight;
            }

            FrameLayoutInfo fli = FrameLayout;
            int border = fli.BorderWidth;
            // The minimum tracking size keeps the caption buttons visible; e.g. with 16-pixel
            // icons, an icon and three 19-pixel buttons give a CaptionMinWidth of 73, so minW is
            // 85 with 6-pixel borders.
            int minW = fli.CaptionMinWidth + border * 2;
            int minH = fli.CaptionHeight + border;

            // A MinimumSize larger than the caption minimum wins; a smaller one is raised to it.
            mmi.ptMinTrackSize.X = (minWidth > 0 && minWidth > minW) 
                ? minWidth : minW;
            mmi.ptMinTrackSize.Y = (minHeight > 0 && minHeight > minH) 
                ? minHeight : minH;

            Marshal.StructureToPtr(mmi, m.LParam, false);
            m.Result = IntPtr.Zero;
            return true;
        }

        private bool OnWmWindowPosChanging(ref Message m)
        {
            // Set the current bounds...
            base.WndProc(ref m);

            // And let the MDI parent resize the rectangle.
            if(!TopLevel && IsMaximized)
            {
                // A maximized child window is pinned to GetMaxRectangle whenever a move or resize
                // is requested, overriding what the MDI parent asked for.
                NativeMethods.WINDOWPOS wp = (NativeMethods.WINDOWPOS)
                    m.GetLParam(typeof(NativeMethods.WINDOWPOS));

                if((wp.flags & (NativeMethods.SWP_NOMOVE | NativeMethods.SWP_NOSIZE)) != 
                    (NativeMethods.SWP_NOMOVE | NativeMethods.SWP_NOSIZE))
                {
                    Rectangle rc = GetMaxRectangle();
                    wp.x = rc.X;
                    wp.y = rc.Y;
                    wp.cx = rc.Width;
                    wp.cy = rc.Height;

                    // Both flags are cleared so the forced position and size are applied even if
                    // only one of them was requested.
                    wp.flags &= ~(NativeMethods.SWP_NOMOVE | NativeMethods.SWP_NOSIZE);

                    Marshal.StructureToPtr(wp, m.LParam, false);
                }
            }

            // The base handler already ran above, so the message is reported as handled.
            return true;
        }

        private bool OnWmWindowPosChanged(ref Message m)
        {
            bool bHandled = false;

            NativeMethods.WINDOWPOS wp = 
                (NativeMethods.WINDOWPOS)m.GetLParam(typeof(NativeMethods.WINDOWPOS));
            // Only size changes need extra work; pure moves go to the base handler.
            if((wp.flags & NativeMethods.SWP_NOSIZE) == 0)
            {
                // Reset current selected button.
                SelectedButton = SB__MAX;
                // WM_WINDOWPOSCHANGED sends WM_SIZE message
                // so we have to disable this flag to prevent calling
                // our size handler.
                m_bSuppressSizing = true;
                // The base processing raises WM_SIZE; with m_bSuppressSizing set, SetBoundsCore
                // ignores the bounds it reports.
                base.WndProc(ref m);
                // Repaint the form frame after it is resized.
                Invalidate();
                m_bSuppressSizing = false;
                // Update form's region after resize.
                UpdateRegion();
                
                bHandled = true;
            }
            return bHandled;
        }

        private bool OnWmSetCursor(ref Message m)
        {
            Cursor cur;

            // The low word of lParam is the hit code from WM_NCHITTEST; only the eight sizing
            // codes get a cursor here.
            switch(NativeMethods.LOWORD((int)m.LParam))
            {
                case NativeMethods.HTTOP:
                case NativeMethods.HTBOTTOM:
                    cur = Cursors.SizeNS;
                    break;

                case NativeMethods.HTLEFT:
                case NativeMethods.HTRIGHT:
                    cur = Cursors.SizeWE;
                    break;

                case NativeMethods.HTTOPLEFT:
                case NativeMethods.HTBOTTOMRIGHT:
                    cur = Cursors.SizeNWSE;
                    break;

                case NativeMethods.HTTOPRIGHT:
                case NativeMethods.HTBOTTOMLEFT:
                    cur = Cursors.SizeNESW;
                    break;

                default:
                    return false;                
            }

            NativeMethods.SetCursor(cur.Handle);

            // A non-zero result tells the system the cursor was set, so the default handler does
            // not replace it.
            m.Result = (System.IntPtr)1;
            return true;
        }
        private bool OnWmSysCommand(ref Message m)
        {
            // The low four bits of the command are used by the system, so they are masked off
            // before comparing.
            int command = (int)m.WParam & 0xFFF0;

            switch(command)
            {
                case SC_MOUSEMENU:
                case SC_KEYMENU:
                case NativeMethods.SC_CONTEXTHELP:
                    // Menu commands and context help are run by the base handler with the native
                    // caption hidden; everything else returns false and reaches the base procedure
                    // unchanged.
                    BaseWndProc(ref m);
                    return true;
            }
            return false;
        }

        private bool OnWmContextMenu(ref Message m)
        {
            // Show system context menu when right-clicked on
            // the captin area.
            if(m.WParam == m.HWnd)
            {
                // WParam equal to this window means the click was on this window itself and not a
                // child; the point is in screen coordinates.
                Point pt = new Point(NativeMethods.LOWORD(m.LParam), 
                    NativeMethods.HIWORD(m.LParam));

                // A negative client Y means the click was above the client area, in the caption.
                if(PointToClient(pt).Y < 0)
                {
                    IntPtr hMenu = NativeMethods.GetSystemMenu(Handle, false);
                    if(hMenu != IntPtr.Zero)
                    {
                        // TPM_RETURNCMD makes the menu return the chosen command instead of
                        // posting it, so it can be sent as WM_SYSCOMMAND with the click position;
                        // zero means the menu was dismissed.
                        int retCmd = TrackPopupMenu(hMenu, 
                            NativeMethods.TPM_RETURNCMD, 
                            pt.X, pt.Y, 0, m.HWnd, IntPtr.Zero);
                        if(retCmd != 0)
                            NativeMethods.SendMessage(m.HWnd, 
                                NativeMethods.WM_SYSCOMMAND, retCmd, m.LParam);
                    }
                    // A caption click is reported as handled even if the system menu could not be
                    // obtained.
                    return true;
                }
            }
            return false;
        }

        private void OnCompositionChanged(ref Message m)
        {

            // After a composition change the form drops its custom region and recreates its
            // handle, so the window is rebuilt with or without the custom frame.
            m_bCompositionEnabled = GetIsCompositionEnabled();


            Region = null;
            this.RecreateHandle();

        }

        #endregion

        #region Private methods

        private void BaseWndProc(ref Message m)
        {
            // Runs the base procedure with the native caption bits removed and puts them back
            // afterwards, so default painting triggered by the message cannot draw a native
            // caption.
            using(new CaptionManager(this, true))
            {
                base.WndProc(ref m);
            }
        }

        private void UpdateRegion()
        {
            if(IsHandleCreated)
            {
                IntPtr hWnd = Handle;
                if(FormBorderStyle != FormBorderStyle.None)
                {
                    NativeMethods.RECT rc = new NativeMethods.RECT();
                    NativeMethods.GetWindowRect((int)hWnd, ref rc);
                    if(!IsMaximized)
                    {
                        // The region is the window rectangle intersected with a rounded rectangle
                        // that reaches BORDER_WIDTH below the bottom edge, so only the top corners
                        // are rounded; e.g. an 800 x 600 window combines (0,0)-(801,601) with a
                        // rounded (0,0)-(801,607).
                        IntPtr hRgnAll = NativeMethods.CreateRectRgn(0, 0, 
                            rc.Width + 1, 
                            rc.Height + 1);
                        if(hRgnAll != IntPtr.Zero)
                        {
                            IntPtr hRgnRound = NativeMethods.CreateRoundRectRgn(0, 0, 
                                rc.Width + 1, 
                                rc.Height + BORDER_WIDTH + 1, 
                                CURVE_WIDTH,
                                CURVE_WIDTH);
                            if(hRgnRound != IntPtr.Zero)
                            {
                                if(NativeMethods.CombineRgn(hRgnAll, hRgnAll, 
                                    hRgnRound, NativeMethods.RGN_AND) != 0)
                                {
                                    // After SetWindowRgn the system owns the region, so the local
                                    // handle is zeroed and the DeleteObject below only frees it
                                    // when combining failed.
                                    NativeMethods.SetWindowRgn(hWnd, hRgnAll, true);
                                    hRgnAll = IntPtr.Zero;
                                }
                                NativeMethods.DeleteObject(hRgnRound);
                            }
                            NativeMethods.DeleteObject(hRgnAll);
                            return;
                        }
                    }
                    else
                    {
                        // A maximized window is clipped to the part inside its screen's working
                        // area, converted to window coordinates, so borders that hang past the
                        // screen are cut off.
                        Screen screen = Screen.FromHandle(hWnd);
                        if(screen != null)
                        {
                            Rectangle rcw = new Rectangle(rc.left, rc.top, 
                                rc.Width, rc.Height);
                            Rectangle rcs = Rectangle.Intersect(rcw, screen.WorkingArea);
                            rcs.Offset(-rcw.X, -rcw.Y);
                            IntPtr hRgn = NativeMethods.CreateRectRgn(rcs.X, rcs.Y, 
                                rcs.Right, rcs.Bottom);
                            if(hRgn != IntPtr.Zero)
                            {
                                NativeMethods.SetWindowRgn(hWnd, hRgn, true);
                                return;
                            }
                        }
                    }
                }
                else
                    NativeMethods.SetWindowRgn(hWnd, IntPtr.Zero, true);
            }
        }
        
        private void UpdateFrame()
        {
            // Dropping the cached layout makes FrameLayout rebuild it on the next access;
            // SetWindowPos with zero position and size and the SWP_FRAME flags makes the window
            // run WM_NCCALCSIZE again.
            m_frameLayout = null;
            if(IsHandleCreated)
                NativeMethods.SetWindowPos(Handle, IntPtr.Zero, 0, 0, 0, 0, SWP_FRAME);
        }

        private GraphicsPath GetFormPath()
        {
            GraphicsPath path = null;
            // Returns null unless the form is in the normal state, since the rounded outline is
            // only drawn then.
            if(WindowState == FormWindowState.Normal)
            {
                NativeMethods.RECT rc = new NativeMethods.RECT();
                NativeMethods.GetWindowRect((int)Handle, ref rc);
                path = GetFormPath(rc.Width, rc.Height);
            }
            return path;
        }

        private GraphicsPath GetFormPath(int width, int height)
        {
            GraphicsPath path = new GraphicsPath();
            // The path has rounded top corners of radius BORDER_WIDTH (arcs in a 12 x 12 box) and
            // square bottom corners; the right arc starts one pixel further left so it stays
            // inside the width.
            int i = BORDER_WIDTH, j = i * 2;
            path.AddArc(0, 0, j, j, 180.0f, 90.0f);
            path.AddLine(i, 0, width - i, 0);
            path.AddArc(width - j - 1, 0, j, j, -89.0f, 89.0f);
            path.AddLine(width, i, width, height);
            path.AddLine(width, height, 0, height);
            path.CloseFigure();

            return path;
        }

        private Point[] GetRoundedPolygon(Rectangle rc, int radius)
        {
            int x1 = rc.X, y1 = rc.Y;
            int x2 = rc.Right - 1, y2 = rc.Bottom - 1;
            Point[] polygon;
            // Eight points that chamfer each corner of the inclusive rectangle by radius; e.g. a
            // 19 x 18 box at the origin with radius 1 starts at (0, 1), (1, 0) and ends at (1,
            // 17), (0, 16).
            polygon = new Point[8] {
                                       new Point(x1, y1 + radius),
                                       new Point(x1 + radius, y1),
                                       new Point(x2 - radius, y1),
                                       new Point(x2, y1 + radius),
                                       new Point(x2, y2 - radius),
                                       new Point(x2 - radius, y2),
                                       new Point(x1 + radius, y2),
                                       new Point(x1, y2 - radius)
                                   };
            return polygon;
        }

        #region Methods
        private void InvalidateFrame()
        {
            if(IsHandleCreated)
            {
                // RDW_FRAME includes the non-client area, so the invalidation leads to WM_NCPAINT
                // and a repaint of the custom frame.
                NativeMethods.RedrawWindow(Handle, IntPtr.Zero, IntPtr.Zero, 
                    NativeMethods.RDW_INVALIDATE | NativeMethods.RDW_FRAME);
            }
        }

        private int GetHitTest(int x, int y)
        {
            NativeMethods.RECT rc = new NativeMethods.RECT();
            NativeMethods.GetWindowRect((int)Handle, ref rc);

            // Points outside the window rectangle return HTERROR and go to the base handler.
            if(NativeMethods.PtInRect(ref rc, new NativeMethods.POINT(x, y)))
            {
                // dx and dy are offsets from the window's top-left corner, rx and by the distances
                // to its right and bottom edges.
                int dx = x - rc.left;
                int dy = y - rc.top;
                int rx = rc.Width - dx;
                int by = rc.Height - dy;

                FrameLayoutInfo fli = FrameLayout;
                int captionHeight = fli.CaptionHeight;
                int borderWidth = fli.BorderWidth;

                if(IsSizeable)
                {
                    if(dx < borderWidth)
                    {
                        // Along the side edges the whole caption height counts as a corner; e.g.
                        // with a 6-pixel border and 30-pixel caption, a point 3 pixels in and 20
                        // down returns HTTOPLEFT.
                        if(dy < captionHeight)
                            return NativeMethods.HTTOPLEFT;
                        if(by < borderWidth)
                            return NativeMethods.HTBOTTOMLEFT;
                        else
                            return NativeMethods.HTLEFT;
                    }

                    if(rx < borderWidth)
                    {
                        if(dy < captionHeight)
                            return NativeMethods.HTTOPRIGHT;
                        if(by < borderWidth)
                            return NativeMethods.HTBOTTOMRIGHT;
                        else
                            return NativeMethods.HTRIGHT;
                    }

                    if(dy < borderWidth)
                        return NativeMethods.HTTOP;

                    if(by < borderWidth)
                        return NativeMethods.HTBOTTOM;
                }

                // Below the caption is the client area, left to the base handler.
                if(dy >= captionHeight)
                    return HTERROR;

                if(dy < TitleHeight)
                {
                    // Buttons are checked in the title area only; an empty rectangle from the
                    // layout never contains a point, so absent buttons are skipped.
                    if(fli.IconBox.Contains(dx, dy))
                        return NativeMethods.HTSYSMENU;

                    if(fli.CloseBox.Contains(dx, dy))
                        return NativeMethods.HTCLOSE;

                    if(fli.MaximizeBox.Contains(dx, dy))
                        return NativeMethods.HTMAXBUTTON;

                    if(fli.MinimizeBox.Contains(dx, dy))
                        return NativeMethods.HTMINBUTTON;

                    if(fli.HelpButton.Contains(dx, dy))
                        return NativeMethods.HTHELP;

                    return NativeMethods.HTCAPTION;
                }

                // Between the title and the bottom of the caption lies the MDI button strip,
                // reported as menu area.
                return HTMENU;
            }

            return HTERROR;            
        }

        private int GetButtonId(IntPtr points)
        {
            int x = NativeMethods.LOWORD(points);
            int y = NativeMethods.HIWORD(points);

            return GetButtonId(new Point(x, y));
        }

        private int GetButtonId(Point pt)
        {
            NativeMethods.RECT rc = new NativeMethods.RECT();
            NativeMethods.GetWindowRect((int)Handle, ref rc);

            // The screen point is converted to window-relative coordinates to match the layout
            // rectangles.
            int x = pt.X - rc.left;
            int y = pt.Y - rc.top;

            FrameLayoutInfo fli = FrameLayout;
            // Top-level buttons are tested before the MDI buttons; the maximize and minimize slots
            // return restore when the form is already in that state.
            if(fli.CloseBox.Contains(x, y))
                return SB_CLOSE;

            if(fli.MaximizeBox.Contains(x, y))
                return MaximizeButton;

            if(fli.MinimizeBox.Contains(x, y))
                return MinimizeButton;

            if(fli.HelpButton.Contains(x, y))
                return SB_HELPBUTTON;

            if(fli.MdiMaximizeBox.Contains(x, y))
                return SB_MDIRESTORE;

            if(fli.MdiMinimizeBox.Contains(x, y))
                return SB_MDIMINIMIZE;
            
            if(fli.MdiCloseBox.Contains(x, y))
                return SB_MDICLOSE;

            if(fli.MdiHelpButton.Contains(x, y))
                return SB_MDIHELPBUTTON;

            return SB__MAX;
        }

        private bool IsButtonEnabled(int button)
        {
            // Close and help are always enabled; MDI buttons follow the active child's boxes and
            // stay enabled when there is no MDI container or no active child.
            bool bEnabled = true;

            switch(button)
            {
                case SB_MAXIMIZE:
                    bEnabled = MaximizeBox;
                    break;

                case SB_MINIMIZE:
                    bEnabled = MinimizeBox;
                    break;

                case SB_MDIMINIMIZE:
                    if(IsMdiContainer)
                    {
                        Form form = ActiveMdiChild;
                        if(form != null)
                            bEnabled = form.MinimizeBox;
                    }
                    break;

                case SB_MDIRESTORE:
                    if(IsMdiContainer)
                    {
                        Form form = ActiveMdiChild;
                        if(form != null)
                            bEnabled = form.MaximizeBox;
                    }
                    break;
            }

            return bEnabled;
        }

        #endregion

        #region Drawing
        private void DrawFrame(Graphics g, Rectangle rc)
        {
            // Background first, then caption contents, then borders and separator on top.
            DrawFrameBackground(g, rc);
            DrawFrameCaption(g, rc);

            if(FormBorderStyle != FormBorderStyle.None)
                DrawFrameBorders(g, rc);
        }

        private void DrawFrameBackground(Graphics g, Rectangle rc)
        {
            Office2007Colors colortable = ColorTable;

            // Paint title gradient...
            Color cl1 = IsActive ? colortable.ActiveTitleGradientBegin
                : colortable.InactiveTitleGradientBegin;
            Color cl2 = IsActive ? colortable.ActiveTitleGradientEnd
                : colortable.InactiveTitleGradientEnd;
            
            // The fills start one pixel left of the rectangle and run one pixel wider, covering
            // the left edge column.
            int x = rc.Left - 1, 
                cx = rc.Width + 1, 
                cy = TitleHeight;

            if(cy > 0)
            {
                // The gradient rectangle is one pixel wide and the title height tall; the brush
                // repeats it across the full width.
                using(LinearGradientBrush brush = new LinearGradientBrush(
                          new Rectangle(0, rc.Top, 1, cy), cl1, cl2, 90.0f))
                {
                    brush.Blend = m_blTitle;
                    g.FillRectangle(brush, 
                        new Rectangle(x, rc.Top, cx, cy));
                }
            }

            // Paint form background frame...
            
            using(Brush brush = new SolidBrush(IsActive 
                      ? colortable.ActiveFormBorderColor
                      : colortable.InactiveFormBorderColor))
            {
                // Everything below the title, including the MDI strip and borders, is filled with
                // the active or inactive border color.
                g.FillRectangle(brush, new Rectangle(x, rc.Top + cy, cx, 
                                                         rc.Height - cy));
            }
        }

        private void DrawFrameCaption(Graphics g, Rectangle rc)
        {
            FrameLayoutInfo fli = FrameLayout;

            // Top-level buttons
            DrawFrameIcon(g, fli.IconBox);
            // Close is always drawn enabled; the other buttons are drawn disabled when the form
            // turns the matching box off.
            DrawFrameButton(g, fli.CloseBox, SB_CLOSE, true);
            DrawFrameButton(g, fli.MaximizeBox, MaximizeButton, MaximizeBox);
            DrawFrameButton(g, fli.MinimizeBox, MinimizeButton, MinimizeBox);
            DrawFrameButton(g, fli.HelpButton, SB_HELPBUTTON, HelpButton);

            // MDI buttons
            if(IsMdiContainer)
            {
                Form form = ActiveMdiChild;
                // MDI child buttons appear only while an active child is maximized; their
                // rectangles are empty otherwise, so drawing skips them.
                if(form != null && form.WindowState == FormWindowState.Maximized)
                {
                    DrawFrameIcon(g, fli.MdiIconBox);
                    DrawFrameButton(g, fli.MdiCloseBox, SB_MDICLOSE, true);
                    DrawFrameButton(g, fli.MdiMaximizeBox, SB_MDIRESTORE, form.MaximizeBox);
                    DrawFrameButton(g, fli.MdiMinimizeBox, SB_MDIMINIMIZE, form.MinimizeBox);
                    DrawFrameButton(g, fli.MdiHelpButton, SB_MDIHELPBUTTON, form.HelpButton);
                }
            }

            // Text
            DrawFrameText(g, fli.TextBox);
        }

        private void DrawFrameIcon(Graphics g, Rectangle rc)
        {
            if(rc.Width > 0 && rc.Height > 0 && Icon != null)
            {                
                // An icon of the box size is created for drawing and disposed afterwards; under a
                // mirrored layout the box is reflected across the form width, e.g. X 8 and width
                // 16 on an 800-wide form becomes X 776.
                Icon ico = new Icon(Icon, rc.Size);
                if(ico != null)
                {
                    if(IsRightToLeft)
                        rc.X = Width - rc.Right;
                    g.DrawIcon(ico, rc);
                    ico.Dispose();
                }
            }
        }

        private void DrawFrameButton(Graphics g, Rectangle rc, int buttonId, 
            bool bEnabled)
        {
            if(rc.Width > 0 && rc.Height > 0)
            {                
                Image image = GetButtonImage(buttonId);
                if(image != null)
                {
                    Size sz = image.Size;
                    // The image is centered in the box, moved one pixel left under mirroring and,
                    // except for help images, one pixel down; e.g. a 9 x 9 image in a 19 x 18 box
                    // lands 5 pixels right and 5 down.
                    int x = rc.X + (rc.Width - sz.Width) / 2 - (IsRightToLeft 
                        ? 1 : 0);
                    int dy = (buttonId == SB_HELPBUTTON 
                        || buttonId == SB_MDIHELPBUTTON) ? 0 : 1;
                    int y = rc.Y + (rc.Height - sz.Height) / 2 + dy;
                    // The hover background is drawn only for the highlighted button, and the
                    // pressed look only when it is also the pressed one.
                    if(bEnabled)
                    {
                        if(HighlightedButton == buttonId)
                        {
                            if(PressedButton == buttonId)
                                DrawFrameButtonBackgroundPressed(g, ref rc);
                            else
                                DrawFrameButtonBackgroundSelected(g, ref rc);
                        }
                        g.DrawImage(image, x, y);
                    }
                    else
                        ControlPaint.DrawImageDisabled(g, image, x, y, Color.White);
                }
            }
        }

        private void DrawFrameButtonBackgroundSelected(Graphics g, ref Rectangle rc)
        {
            // Anti-aliasing is switched on for the rounded shapes and the previous mode restored
            // at the end, since the Graphics is shared with the rest of the frame painting.
            SmoothingMode saveMode = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            Office2007Colors colortable = ColorTable;
            DrawFrameButtonGradient(g, ref rc, 
                colortable.SystemButtonSelectedGradientBegin, 
                colortable.SystemButtonSelectedGradientEnd);
            DrawFrameButtonBorder(g, ref rc, colortable.SystemButtonBorderSelected);

            g.SmoothingMode = saveMode;
        }

        private void DrawFrameButtonBackgroundPressed(Graphics g, ref Rectangle rc)
        {
            SmoothingMode saveMode = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            Office2007Colors colortable = ColorTable;
            DrawFrameButtonGradient(g, ref rc, 
                colortable.SystemButtonPressedGradientBegin, 
                colortable.SystemButtonPressedGradientEnd);
            // The pressed look adds a white glow at the bottom on top of the gradient and below
            // the border.
            DrawFrameButtonFlash(g, ref rc);
            DrawFrameButtonBorder(g, ref rc, colortable.SystemButtonBorderPressed);

            g.SmoothingMode = saveMode;
        }

        private void DrawFrameButtonGradient(Graphics g, ref Rectangle rc, 
            Color clBegin, Color clEnd)
        {
            // The region clips the gradient to a box with slightly rounded corners;
            // Region.FromHrgn copies it, so the GDI handle is deleted afterwards.
            IntPtr hRgn = NativeMethods.CreateRoundRectRgn(rc.X, rc.Y, rc.Right, 
                rc.Bottom, FRAME_PADDING, FRAME_PADDING);
            if(hRgn != IntPtr.Zero)
            {                
                using(Region region = Region.FromHrgn(hRgn))
                {
                    using(LinearGradientBrush brush = new LinearGradientBrush(
                        new Rectangle(rc.X, rc.Y, 1, rc.Height),
                        clBegin, clEnd, 90.0f))
                    {
                        brush.Blend = m_blFrameButton;
                        // TileFlipY mirrors the one-pixel-wide gradient band when it repeats, so
                        // the blend stays continuous at its ends.
                        brush.WrapMode = WrapMode.TileFlipY;
                        g.FillRegion(brush, region);
                    }
                }
                NativeMethods.DeleteObject(hRgn);
            }
        }

        private void DrawFrameButtonFlash(Graphics g, ref Rectangle rc)
        {
            // The ellipse starts three fifths down the button and is a full button tall, so only
            // its upper part overlaps the button; e.g. an 18-pixel button starts the glow 10
            // pixels down. Filling only rc clips the rest.
            Rectangle rcFlash = new Rectangle(rc.X,
                rc.Y + (rc.Height * 3) / 5, rc.Width, rc.Height);
            using(GraphicsPath path = new GraphicsPath())
            {
                path.AddEllipse(rcFlash);
                using(PathGradientBrush brush = new PathGradientBrush(path))
                {
                    brush.CenterColor = Color.White;
                    brush.SurroundColors = new Color[] {Color.Transparent};
                    g.FillRectangle(brush, rc);
                }
            }
        }

        private void DrawFrameButtonBorder(Graphics g, ref Rectangle rc, Color color)
        {
            // Paint inner highlight border emulating glare.
            Rectangle rcBorder = new Rectangle(rc.X, rc.Y, 1, rc.Height);
            // An inner white-to-transparent rectangle one pixel inside the box gives the glare,
            // then the outer chamfered polygon is drawn in the scheme color.
            using(LinearGradientBrush brush = new LinearGradientBrush(rcBorder,
                Color.White, Color.Transparent, 90.0f))
            {
                brush.Blend = m_blFrameButtonBorder;
                using(Pen pen = new Pen(brush))
                    g.DrawRectangle(pen, rc.X + 1, rc.Y + 1, rc.Width - 3, rc.Height - 3);
            }

            using(Pen pen = new Pen(color))
                g.DrawPolygon(pen, GetRoundedPolygon(rc, FRAME_PADDING / 2));
        }

        private void DrawFrameText(Graphics g, Rectangle rc)
        {
            if(rc.Width > 0 && rc.Height > 0)
            {
                string text = this.Text;
                // Nothing is drawn for empty text, which also avoids taking the HDC.
                if(text != string.Empty)
                {
                    // Draw text by GDI, because GDI+ does not
                    // support End Ellipsis string formatting.
                    IntPtr hDC = g.GetHdc();

                    // The font handle is a new GDI object on each call; a zero handle means the
                    // system font could not be created and no text is drawn.
                    IntPtr hFont = CaptionFontInternal;
                    if(hFont != IntPtr.Zero)
                    {
                        int bkmode = NativeMethods.SetBkMode(hDC, NativeMethods.TRANSPARENT);
                        int textColor = NativeMethods.SetTextColor(hDC, 
                            ColorTranslator.ToWin32(ColorTable.FormTextColor));
                        IntPtr hOldFont = NativeMethods.SelectObject(hDC, hFont);

                        int nFormat = DT_SINGLELINE | DT_END_ELLIPSIS | DT_VCENTER;

                        HorizontalAlignment ha = CaptionAlign;
                        switch(ha)
                        {
                            case HorizontalAlignment.Center:
                                nFormat |= DT_CENTER;
                                break;

                            default:
                                // Without center alignment, the text is right-justified when
                                // exactly one of these holds: right-to-left reading without a
                                // mirrored layout, or Right alignment; e.g. Left alignment with
                                // RightToLeft.Yes and no mirroring gives DT_RIGHT.
                                bool rightJustify = (RightToLeft == RightToLeft.Yes && !IsRightToLeft)
                                                    ^ (ha == HorizontalAlignment.Right);
                                if(rightJustify)
                                    nFormat |= DT_RIGHT;
                                break;
                        }

                        NativeMethods.RECT drc = new NativeMethods.RECT(rc);
                        NativeMethods.DrawText(hDC, text, text.Length, ref drc, nFormat);

                        // The DC's previous font, text color and background mode are restored
                        // before the HDC is handed back to the Graphics.
                        NativeMethods.SelectObject(hDC, hOldFont);
                        NativeMethods.SetTextColor(hDC, textColor);
                        NativeMethods.SetBkMode(hDC, bkmode);

                        // The font handle from CaptionFontInternal is owned here, so it is freed
                        // once it is no longer selected.
                        NativeMethods.DeleteObject(hFont);
                    }

                    g.ReleaseHdc(hDC);
                }
            }
        }

        private void DrawFrameBorders(Graphics g, Rectangle rc)
        {
            SmoothingMode saveMode = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // Paint window borders...
            if(WindowState != FormWindowState.Maximized)
            {
                // Paint overall form borders.
                GraphicsPath path = GetFormPath(rc.Width - 1, rc.Height - 1);
                if(path != null)
                {
                    g.DrawPath(m_pBorder, path);
                    path.Dispose();
                }
            }

            // Paint separator between caption and title.
            int from = rc.Left + 1;
            int to = rc.Right - 1;
            // The separator sits in the last two rows of the title: a dark line at TitleHeight - 2
            // and a light line just under it.
            int y = rc.Top + TitleHeight - 2;
            g.DrawLine(m_pSeparatorDark, from, y, to, y);
            g.DrawLine(m_pSeparatorLight, from, y+1, to, y+1);

            g.SmoothingMode = saveMode;
        }

        #endregion

        #region Tools
        private Rectangle GetMaxRectangle()
        {
            // The borders are pushed outside the target area; for an MDI child the caption goes
            // above it too, e.g. a 1000 x 700 parent client with 6-pixel borders and a 30-pixel
            // caption gives (-6, -30, 1012, 736).
            Rectangle rc = TopLevel ? DesktopRectangle : ParentClientRectangle;
            int border = FrameLayout.BorderWidth;
            if(IsMdiChild)
            {
                rc.X -= border;
                rc.Y -= CaptionHeight;
                rc.Width += 2 * border;
                rc.Height += CaptionHeight + border;
            }
            else
                rc.Inflate(border, border);
            return rc;
        }

        private Image GetButtonImage(int buttonID)
        {
            Image image = null;

            switch(buttonID)
            {
                case SB_HELPBUTTON:
                case SB_MDIHELPBUTTON:
                    image = m_bmpHelpButton;
                    break;

                default:
                    // The managed color scheme has a negative value,
                    // so it is drawn with the Blue button images.
                    int iColorScheme = (int)m_theme < 0 
                        ? (int)Office2007Theme.Blue : (int)m_theme;
                    // Four images per scheme, selected by the low four bits of the id; e.g. scheme
                    // value 2 with SB_RESTORE (3) picks image 11, and SB_MDICLOSE (16) uses the
                    // same image as close.
                    image = m_systemButtons.Images[iColorScheme * 4 + 
                        (buttonID & 0x0F)];
                    break;
            }

            return image;
        }

        private int GetButtonCommand(int buttonID)
        {
            int command = 0;

            switch(buttonID)
            {
                case SB_HELPBUTTON:
                case SB_MDIHELPBUTTON:
                    command = m_iSystemHelpCommand;
                    break;

                default:
                    // The low two bits map every non-help id to close, maximize, minimize or
                    // restore, e.g. SB_MDIRESTORE (19) to SC_RESTORE.
                    command = m_systemCommands[buttonID & 0x03];
                    break;
            }

            return command;
        }

        private void MoveWindow(ref Message m)
        {
            if(WindowState != FormWindowState.Maximized)
            {
                // SC_MOVE combined with HTCAPTION starts a move as if the caption were dragged; it
                // does nothing for a maximized form.
                NativeMethods.SendMessage(m.HWnd, 
                NativeMethods.WM_SYSCOMMAND, NativeMethods.SC_MOVE | 
                NativeMethods.HTCAPTION, m.LParam);
            }
        }

        private void SizeWindow(ref Message m, int direction)
        {
            // The direction is ORed into the low bits of SC_SIZE to choose which edge or corner is
            // dragged.
            NativeMethods.SendMessage(m.HWnd, 
                NativeMethods.WM_SYSCOMMAND, 
                NativeMethods.SC_SIZE | direction, m.LParam);
        }

        private bool GetIsCompositionEnabled()
        {
            bool bEnabled = false;
            // OS starting latest from Windows Vista 
            // this property does not work properly on lower OS

            if (Environment.OSVersion.Version.Major >= 6)
                DwmIsCompositionEnabled(ref bEnabled);

            return bEnabled;
        }

        [DllImport("dwmapi.dll")]
        public static extern int DwmIsCompositionEnabled(ref bool pfEnabled);

        #endregion

        private void InvalidateOnDemand()
        {
            // Only the scheme background paint depends on the scheme and layout, so the client
            // area is repainted only while it is in use.
            if(UseOffice2007SchemeBackColor)
                Invalidate();
        }

        #endregion
        
        #region Methods      

        /// <summary>
        /// Occurs when <see cref="ColorScheme"/> property changed.
        /// </summary>
        protected virtual void OnColorSchemeChanged()
        {
            // The frame colors and button images come from the scheme, so the frame is always
            // repainted.
            InvalidateFrame();
            InvalidateOnDemand();
        }

        private bool ShouldSerializeColorScheme()
        {
            // Negative values, which include the default Managed scheme, are not serialized by the
            // designer.
            return (int)m_theme >= 0;
        }

        private void ResetColorScheme()
        {
            m_theme = Office2007Theme.Managed;
        }

        private bool ShouldSerializeCaptionFont()
        {
            return m_captionFont != null;
        }

        private void ResetCaptionFont()
        {
            // Goes through the property so the frame is laid out again with the system font.
            CaptionFont = null;
        }

        /// <summary>
        /// Computes caption height, border width and every caption rectangle for a given window
        /// size, in window coordinates.
        /// </summary>
        private class FrameLayoutInfo
        {
            #region Fields

            private Office2007Form m_form;

            private int m_titleHeight;
            private int m_captionHeight;
            private int m_captionMinWidth;

            #endregion

            #region Win32
            
            [DllImport("User32.dll", EntryPoint="AdjustWindowRectEx", 
                 CharSet=CharSet.Auto)]
            private static extern bool AdjustWindowRectEx(
                ref NativeMethods.RECT rc,
                int dwStyle,
                bool bMenu,
                int dwExStyle);
            
            #endregion

            #region Layout metrics

            private Rectangle m_rcText = Rectangle.Empty;

            /// <summary>
            /// Each rectangle stays empty when its element is absent, which hit testing and drawing
            /// rely on to skip it.
            /// </summary>
            public Rectangle m_rcIcon = Rectangle.Empty;
            public Rectangle m_rcMin = Rectangle.Empty;
            public Rectangle m_rcMax = Rectangle.Empty;
            public Rectangle m_rcClose = Rectangle.Empty;
            public Rectangle m_rcHelpButton = Rectangle.Empty;

            public Rectangle m_rcMdiIcon = Rectangle.Empty;
            public Rectangle m_rcMdiMin = Rectangle.Empty;
            public Rectangle m_rcMdiMax = Rectangle.Empty;
            public Rectangle m_rcMdiClose = Rectangle.Empty;
            public Rectangle m_rcMdiHelpButton = Rectangle.Empty;
            
            /// <summary>
            /// Six pixels, or zero when the border style is None, so a borderless form gets no
            /// custom borders.
            /// </summary>
            private int m_iBorderWidth = BORDER_WIDTH;
            
            #endregion

            #region Constructor

            public FrameLayoutInfo(Office2007Form form)
            {
                m_form = form;
            }

            #endregion

            #region Methods

            public void PerformLayout(int width, int height)
            {
                #region Reset layout
                // Everything is reset first, so any element skipped below ends up empty rather
                // than keeping a stale position.
                m_titleHeight = 0;
                m_captionHeight = 0;
                m_captionMinWidth = 0;

                m_rcIcon = Rectangle.Empty;
                m_rcMin = Rectangle.Empty;
                m_rcMax = Rectangle.Empty;
                m_rcClose = Rectangle.Empty;
                m_rcHelpButton = Rectangle.Empty;

                m_rcMdiIcon = Rectangle.Empty;
                m_rcMdiMin = Rectangle.Empty;
                m_rcMdiMax = Rectangle.Empty;
                m_rcMdiClose = Rectangle.Empty;
                m_rcMdiHelpButton = Rectangle.Empty;

                m_rcText = Rectangle.Empty;
                #endregion

                // Do nothing if framestyle if None
                bool bFrameStyleNone = (m_form.FormBorderStyle == FormBorderStyle.None);

                m_iBorderWidth = bFrameStyleNone ? 0 : BORDER_WIDTH;

                Size ic = SystemInformation.SmallIconSize;
                bool bRightToLeft = m_form.IsRightToLeft;
                // The button width rounds the small icon width down to even and adds 3, the height
                // adds 2; e.g. a 16 x 16 icon gives 19 x 18 buttons.
                int buttonWidth = (ic.Width & (~1)) + 3;
                int buttonHeight = ic.Height + 2;

                int sysBorderWidth = SysBorderWidth;
                // Caption contents start one system border width plus FRAME_PADDING in from each
                // edge.
                int padding = sysBorderWidth + FRAME_PADDING;

                if(!bFrameStyleNone)
                {
                    Font captionFont = m_form.CaptionFont;
                    int fontHeight = captionFont.Height;
                    // A font made from the system metrics belongs to this layout alone.
                    if(m_form.m_captionFont == null)
                        captionFont.Dispose();

                    // The title must fit both the caption text and a button.
                    int h = Math.Max(fontHeight, buttonHeight);

                    // Example: system border 4, font height 13 and 18-pixel buttons give 6 + 18 +
                    // 2 = 26, used unless the native caption height is larger; the caption equals
                    // the title until an MDI strip is added.
                    m_titleHeight = Math.Max(padding + h + SEPARATOR_WIDTH, 
                        SysCaptionHeight);
                    m_captionHeight = m_titleHeight;

                    // Minimized windows center the buttons in the whole height; otherwise they are
                    // centered between the system border and the separator, e.g. 4 + (26 - 4 - 2 -
                    // 18) / 2 = 5.
                    int iconTop = m_form.IsMinimized ? (height - buttonHeight) / 2 : 
                        sysBorderWidth + (m_titleHeight - sysBorderWidth 
                        - SEPARATOR_WIDTH - buttonHeight) / 2;

                    int x = padding;
                    int right = width - padding;

                    // Without a control box only the text rectangle is laid out.
                    if(m_form.ControlBox)
                    {
                        if(m_form.ShowIcon)
                        {
                            m_rcIcon.Size = ic;
                            m_rcIcon.Y = iconTop;
                            if(bRightToLeft)
                            {
                                right -= ic.Width;
                                m_rcIcon.X = right;
                            }
                            else
                            {                                
                                m_rcIcon.X = x;
                                x = m_rcIcon.Right;
                            }
                            m_captionMinWidth += ic.Width;
                        }

                        // Left to right, close takes the right end and later buttons stack
                        // leftwards; under a mirrored layout close follows the left-hand edge and
                        // the icon moves to the right.
                        m_rcClose.Y = iconTop;
                        m_rcClose.Width = buttonWidth;
                        m_rcClose.Height = buttonHeight;
                        if(bRightToLeft)
                        {
                            m_rcClose.X = x;
                            x = m_rcClose.Right;
                        }
                        else
                        {
                            right -= buttonWidth;
                            m_rcClose.X = right;
                        }
                        m_captionMinWidth += buttonWidth;

                        // Maximize and minimize are laid out as a pair when either is enabled, the
                        // disabled one being drawn grayed; help gets a slot only when neither is
                        // present.
                        if(m_form.MaximizeBox || m_form.MinimizeBox)
                        {
                            m_rcMax = m_rcClose;
                            m_rcMin = m_rcClose;
                            if(bRightToLeft)
                            {
                                m_rcMax.X = x;
                                m_rcMin.X = m_rcMax.Right;
                                x = m_rcMin.Right;
                            }
                            else
                            {                                
                                m_rcMax.X = right - buttonWidth;
                                m_rcMin.X = m_rcMax.X - buttonWidth;
                                right = m_rcMin.X;
                            }
                            m_captionMinWidth += 2 * buttonWidth;
                        }
                        else if(m_form.HelpButton)
                        {
                            m_rcHelpButton = m_rcClose;
                            if(bRightToLeft)
                            {
                                m_rcHelpButton.X = x;
                                x = m_rcHelpButton.Right;
                            }
                            else
                            {
                                right -= buttonWidth;
                                m_rcHelpButton.X = right;
                            }
                            m_captionMinWidth += buttonWidth;
                        }
                    }

                    // The text fills the space between the last left element and the first right
                    // element, less a 4-pixel margin on each side; e.g. an 800-wide window with
                    // padding 6, icon and three buttons gives x 22 and right 737, so the text box
                    // is 26 wide 707.
                    m_rcText = new Rectangle(x + TEXT_MARGIN, sysBorderWidth,
                        right - x - 2 * TEXT_MARGIN, m_titleHeight - sysBorderWidth);

                    // Under a mirrored layout the text box is reflected across the window width.
                    if(m_form.IsRightToLeft)
                        m_rcText.X = width - m_rcText.Right;
                }

                if(m_form.IsMdiContainer)
                {
                    Form child = m_form.ActiveMdiChild;
                    // A strip for the maximized child's buttons is added only when the MDI client
                    // answers WM_MDIREFRESHMENU with a non-zero value.
                    if(child != null && IsMaximized(child))
                    {
                        Control parent = child.Parent;
                        if(parent != null)
                        {
                            bool bDrawMenubar = NativeMethods.SendMessage(parent.Handle, 
                                WM_MDIREFRESHMENU, 0, 0) != IntPtr.Zero;
                        
                            if(bDrawMenubar)
                            {
                                if(child.ControlBox)
                                {
                                    if(child.ShowIcon)
                                    {
                                        m_rcMdiIcon.X = bRightToLeft 
                                            ? width - padding - ic.Width 
                                            : padding;
                                        // MDI buttons sit directly below the caption, close at the
                                        // far edge with maximize and minimize stacking inwards,
                                        // and the child icon at the opposite edge.
                                        m_rcMdiIcon.Y = m_captionHeight + 1;
                                        m_rcMdiIcon.Size = ic;
                                    }

                                    m_rcMdiClose.X = bRightToLeft ? 
                                        padding : width - padding - buttonWidth;
                                    m_rcMdiClose.Y = m_captionHeight;
                                    m_rcMdiClose.Width = buttonWidth;
                                    m_rcMdiClose.Height = buttonHeight;

                                    if(child.MaximizeBox || child.MinimizeBox)
                                    {
                                        m_rcMdiMax = m_rcMdiClose;
                                        m_rcMdiMin = m_rcMdiClose;
                                        if(bRightToLeft)
                                        {
                                            m_rcMdiMax.X = m_rcMdiClose.Right;
                                            m_rcMdiMin.X = m_rcMdiMax.Right;
                                        }
                                        else
                                        {                                            
                                            m_rcMdiMax.X = m_rcMdiClose.X - buttonWidth;
                                            m_rcMdiMin.X = m_rcMdiMax.X - buttonWidth;
                                        }
                                    }

                                    else if(child.HelpButton)
                                    {
                                        m_rcMdiHelpButton = m_rcMdiClose;
                                        if(bRightToLeft)
                                            m_rcMdiHelpButton.X = m_rcMdiClose.Right;
                                        else
                                            m_rcMdiHelpButton.X = m_rcMdiClose.X - buttonWidth;
                                    }
                                }

                                // The caption grows by one button row plus separator, e.g. 26 + 18
                                // + 2 = 46, which pushes the client area down in OnWmNcCalcSize.
                                m_captionHeight += buttonHeight + SEPARATOR_WIDTH;
                            }
                        }
                    }
                }
            }

            #endregion

            #region Properties

            public Rectangle TextBox
            {
                get
                {
                    return m_rcText;
                }
            }

            public Rectangle IconBox
            {
                get
                {
                    return m_rcIcon;
                }
            }

            public Rectangle MinimizeBox
            {
                get
                {
                    return m_rcMin;
                }
            }

            public Rectangle MaximizeBox
            {
                get
                {
                    return m_rcMax;
                }
            }

            public Rectangle CloseBox
            {
                get
                {
                    return m_rcClose;
                }
            }

            public Rectangle HelpButton
            {
                get
                {
                    return m_rcHelpButton;
                }
            }

            public Rectangle MdiIconBox
            {
                get
                {
                    return m_rcMdiIcon;
                }
            }

            public Rectangle MdiMinimizeBox
            {
                get
                {
                    return m_rcMdiMin;
                }
            }

            public Rectangle MdiMaximizeBox
            {
                get
                {
                    return m_rcMdiMax;
                }
            }

            public Rectangle MdiCloseBox
            {
                get
                {
                    return m_rcMdiClose;
                }
            }

            public Rectangle MdiHelpButton
            {
                get
                {
                    return m_rcMdiHelpButton;
                }
            }

            public int TitleHeight
            {
                get
                {
                    return m_titleHeight;
                }
            }

            public int CaptionHeight
            {
                get
                {
                    return m_captionHeight;
                }
            }

            public int CaptionMinWidth
            {
                get
                {
                    return m_captionMinWidth;
                }
            }

            public int BorderWidth
            {
                get
                {
                    return m_iBorderWidth;
                }
            }

            private int SysCaptionHeight
            {
                get
                {
                    CreateParams cp = m_form.CreateParams;
                    NativeMethods.RECT rc = new NativeMethods.RECT();
                    // For an empty rectangle the adjusted top is minus the native
                    // caption-plus-border height; zero if the call fails.
                    if(AdjustWindowRectEx(ref rc, cp.Style, false, cp.ExStyle))
                        return -rc.top;
                    return 0;
                }
            }

            private int SysBorderWidth
            {
                get
                {
                    CreateParams cp = m_form.CreateParams;
                    NativeMethods.RECT rc = new NativeMethods.RECT();
                    // Half the total horizontal inset, i.e. the width of one native side border.
                    if(AdjustWindowRectEx(ref rc, cp.Style, false, cp.ExStyle))
                        return rc.Width / 2;
                    return 0;
                }
            }

            #endregion

            private static bool IsMaximized(Form f)
            {
                // Same live-style check as the form's own IsMaximized, but for any form such as
                // the active MDI child.
                if(f.IsHandleCreated)
                {
                    int style = NativeMethods.GetWindowLong(f.Handle, NativeMethods.GWL_STYLE);
                    return ((style & NativeMethods.WS_MAXIMIZE) != 0);
                }

                return (f.WindowState == FormWindowState.Maximized);
            }
        }
        
        /// <summary>
        /// Shows negative scheme values as "Managed" in the designer, since they have no matching
        /// name otherwise.
        /// </summary>
        private class ColorSchemeTypeConverter : EnumConverter
        {
            public ColorSchemeTypeConverter(Type type) : base(type)
            {
            }

            public override object ConvertTo(ITypeDescriptorContext context, 
                CultureInfo culture, object value, Type destinationType)
            {
                if(destinationType == typeof(string) && ((int)value) < 0)
                    return "Managed";

                return base.ConvertTo(context, culture, value, destinationType);
            }
        }

        /// <summary>
        /// Scoped style switch used with using: the constructor hides or restores the caption bits,
        /// and disposal writes back the style read at construction.
        /// </summary>
        private class CaptionManager : IDisposable
        {
            private const int MASK = NativeMethods.WS_CAPTION;

            #region Fields
            private Office2007Form m_form;
            private int m_style;
            #endregion

            public CaptionManager(Office2007Form f, bool bHideCaption)
            {
                // m_form stays null when nothing is changed, which makes disposal a no-op.
                if(f != null && f.IsHandleCreated)
                {
                    IntPtr hWnd = f.Handle;
                    m_style = NativeMethods.GetWindowLong(hWnd, NativeMethods.GWL_STYLE);

                    if(bHideCaption)
                    {
                        // Hide native caption completely...
                        if((m_style & MASK) != 0)
                        {
                            NativeMethods.SetWindowLong(hWnd, NativeMethods.GWL_STYLE, 
                                (IntPtr)(m_style & ~MASK));
                            
                            m_form = f;
                        }
                    }
                    else
                    {
                        // Restore hidden  native caption...
                        int style = f.CreateParams.Style & MASK;
                        // Restoring adds back the caption bits that CreateParams requests, only
                        // when the live style has none of them and is sizable.
                        if(style != 0 && (m_style & style) == 0 && 
                            (m_style & NativeMethods.WS_SIZEBOX) != 0)
                        {
                            NativeMethods.SetWindowLong(hWnd, NativeMethods.GWL_STYLE, 
                                (IntPtr)(m_style | style));

                            m_form = f;
                        }
                    }
                }
            }

            #region IDisposable implementation
            void IDisposable.Dispose()
            {
                // Writes back the exact style saved at construction, undoing the caption change.
                if(m_form != null && m_form.IsHandleCreated)
                    NativeMethods.SetWindowLong(m_form.Handle, NativeMethods.GWL_STYLE, (IntPtr)m_style);
            }
            #endregion
        }
        #endregion
    }
}
