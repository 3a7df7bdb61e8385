/*
 * Runs the collapsed (narrow) state of the bar and the popup that shows the selected item's client
 * control while collapsed. Setting Collapsed raises StateChanging, which can cancel, and then
 * OnStateChanged swaps Width between the remembered expanded width and CollapsedWidth and hides
 * the selected client. While collapsed, a click on the client area opens a popup. The item's
 * client control is moved into that popup and moved back when it closes. The popup size is
 * remembered per item in a hashtable, and its screen bounds are flipped when it would land off the
 * working area. Context-menu builders and a capture-change hook in WndProc round out the collapsed
 * navigation UI.
 */
namespace Syncfusion.Windows.Forms.Tools
{
    #region Using directives.
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Drawing.Drawing2D;
    using System.Resources;
    using System.Windows.Forms;
    using System.ComponentModel.Design;
    using System.Drawing.Imaging;
    using System.Collections;

    using Syncfusion.Documentation;
    using Syncfusion.Windows.Forms.Tools.Design;
    using Syncfusion.Windows.Forms;
    using Syncfusion.Drawing;
    using Syncfusion.Runtime.InteropServices;
    #endregion

    /// <summary>
    /// Displays the collection of <see cref="GroupBarItem"/> as either stacked <see cref="GroupBarItem"/> or as Lists of<see cref="GroupBarItem"/>.
    /// </summary>
    /// <remarks>
    /// <para>
    /// OutlookBarControl displays the collection of <see cref="GroupBarItem"/> as either stacked <see cref="GroupBarItem"/>(i.e. Outlook like) or as Lists of the .
    /// <see cref="GroupBarItem"/>(i.e. Explorer like).
    /// </para>
    /// <para>
    /// The <see cref="GroupBarItem"/> can contain any <see cref="System.Windows.Forms.Control"/>.
    /// </para>
    /// <para>
    /// The collection of <see cref="GroupBarItem"/> is exposed by <see cref="GroupBarItems"/> member.
    /// The GroupBarControl can be customized to display either vertically or horizontally.
    /// </para>
    /// <para>
    /// GroupBarControl can also be customized in two ways by using the <see cref="GroupBarMode"/> enueration.
    /// </para>
    /// </remarks>
    public partial class GroupBar : System.Windows.Forms.Control, IIntegratedScrollContainer, IGroupBarDesignerInvoke, System.ComponentModel.ISupportInitialize
    {
        /// <summary>
        /// Controls the collection of <see cref="GroupBarItem"/> in the <see cref="GroupBar"/>.
        /// </summary>
        [DefaultProperty("Item"), Description("The GroupBarItem collection in the GroupBar.")]
        public partial class GroupBarItemCollection : System.Collections.CollectionBase
        {
            /// <summary>
            /// Get the <see cref="GroupBarItem"/> at a specific index.
            /// </summary>
            public GroupBarItem this[int index]
            {
                get
                {
                    // The underlying list throws for an index out of range, and the cast throws if
                    // the stored element is not a GroupBarItem.
                    return (GroupBarItem)this.List[index];
                }
                set
                {
                    // The setter replaces the element at the index: the old item is removed and
                    // the new one inserted in its place.
                    RemoveAt(index);
                    // RemoveAt runs first and throws for an index equal to Count, so this setter
                    // can only replace an element and never append one.
                    Insert(index, value);
                }
            }

            /// <summary>
            /// The <see cref="GroupBar"/> the <see cref="GroupBarItemCollection"/> belongs to.
            /// </summary>
            [DocumentationExclude]
            protected GroupBar groupBarHost;

            /// <summary>
            /// Variable to avoid Lock/Unlock updates between two methods.
            /// </summary>
            [DocumentationExclude]
            protected bool bLockUpdate;
        }

        #region Stacked Mode

        /// <summary>
        /// Occurs when Collapsed property is changed.
        /// </summary>
        [Description("Occurs when Collapsed property is changed.")]
        public event EventHandler StateChanged;

        /// <summary>
        /// Occurs when Collapsed property is about to be changed.
        /// </summary>
        [Description("Occurs when Collapsed property is about to be changed.")]
        public event System.ComponentModel.CancelEventHandler StateChanging;

        /// <summary>
        /// Gets or sets a value indicating whether GroupBar can be collapsed.
        /// Set it to True to show the CollapseButton in GroupBar's client area.
        /// </summary>
        [Description("Gets or sets a value indicating whether GroupBar can be collapsed."),
        Category("Behavior"),
        DefaultValue(false)]
        public bool AllowCollapse
        {
            get
            {
                return m_bAllowCollapse;
            }
            set
            {
                // Only a real change does anything, so setting the same value again never touches
                // Collapsed or repaints.
                if (m_bAllowCollapse != value)
                {
                    if (!value)
                    {
                        // Expansion is requested before the flag is cleared, so switching collapse
                        // off first brings a collapsed bar back to full width.
                        Collapsed = false;
                    }
                    m_bAllowCollapse = value;
                    // The button area is only repainted when there are active items, the same
                    // condition InvalidateCollapseButton uses; the button image depends on these
                    // settings.
                    if (activeItemsList.Count > 0)
                    {
                        Invalidate(this.CollapseButtonBounds);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this GroupBar is collapsed.
        /// </summary>
        [Description("Gets or sets a value indicating whether this GroupBar is collapsed."),
        Category("Appearance"),
        DefaultValue(false)]
        public bool Collapsed
        {
            get
            {
                // While initialization is in progress, reads return the buffered value, so a value
                // set during that phase reads back unchanged even though no state change has
                // happened yet.
                return m_bInitializing ? this.m_bCollapsedInitValue : this.m_bCollapsed;
            }
            set
            {
                if (this.m_bInitializing)
                {
                    // The buffered value is stored with no events, width change or stacked-mode
                    // check; returning here keeps the real state untouched.
                    this.m_bCollapsedInitValue = value;
                    return;
                }
                // Setting the current value is a no-op, so neither StateChanging nor StateChanged
                // fires for it.
                if (this.m_bCollapsed != value)
                {
                    if (value)
                    {
                        // Collapsing is refused with an exception outside stacked mode; expanding
                        // has no such check.
                        if (!StackedMode)
                        {
                            throw new ArgumentException("GroupBar can be collapsed only in stacked mode.");
                        }

                        // Seeds the expanded width from the current width when none is known yet.
                        // OnStateChanged then overwrites it with Width just before shrinking.
                        if (m_nExpandedWidth <= 0)
                        {
                            m_nExpandedWidth = this.Width;
                        }

                        // When AllowCollapse is false the request is ignored silently; because of
                        // the short-circuit, StateChanging is then not raised at all.
                        if (AllowCollapse && OnStateChanging())
                        {
                            // The flag is set before OnStateChanged runs, because that method
                            // reads Collapsed to decide which width to apply.
                            this.m_bCollapsed = true;
                            OnStateChanged();
                        }
                    }
                    else
                    {
                        // Expanding only consults StateChanging, not AllowCollapse, so a collapsed
                        // bar can always be asked to expand.
                        if (OnStateChanging())
                        {
                            this.m_bCollapsed = false;
                            OnStateChanged();
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Gets or sets the width of the collapsed GroupBar.
        /// </summary>
        [Description("Gets or sets the width of the collapsed GroupBar."),
        Category("Appearance"),
        DefaultValue(c_nDefaultCollapsedWidth)]
        public int CollapsedWidth
        {
            get
            {
                return m_nCollapsedWidth;
            }
            set
            {
                if (m_nCollapsedWidth != value)
                {
                    // Validation runs only when the value differs, so assigning the current value
                    // never throws. Values below c_nMinCollapsedWidth are rejected.
                    if (value < c_nMinCollapsedWidth)
                    {
                        throw new ArgumentOutOfRangeException("CollapsedWidth can't be less then 20.");
                    }
                    m_nCollapsedWidth = value;
                    // A collapsed bar takes the new width at once; an expanded bar uses it at its
                    // next collapse, in OnStateChanged.
                    if (Collapsed)
                    {
                        this.Width = m_nCollapsedWidth;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the text shown in collapsed client area of GroupBar.
        /// </summary>
        [Description("Gets or sets the text shown in collapsed client area of GroupBar."),
        Category("Appearance")]
        public string CollapsedText
        {
            get
            {
                return m_sCollapsedText;
            }
            set
            {
                if (m_sCollapsedText != value)
                {
                    m_sCollapsedText = value;
                    // The text is drawn only in the collapsed client area, so only that area is
                    // repainted, and only while collapsed.
                    if (Collapsed)
                    {
                        Invalidate(rcClient);
                    }
                }
            }
        }

        /// <summary>
        /// Resets the collapsed text.
        /// </summary>
        protected void ResetCollapsedText()
        {
            // Reset/ShouldSerialize pairs follow the designer convention: the property grid can
            // restore the default, and code generation skips a value equal to it.
            CollapsedText = c_sDefaultCollapsedText;
        }

        /// <summary>
        /// Gets a value indicating whether the collapsed text should be serialized.
        /// </summary>
        /// <returns>A <see cref="System.Boolean"/> value indicating whether the collapsed text should be serialized</returns>
        protected bool ShouldSerializeCollapsedText()
        {
            // String comparison here is by value, so a text equal to the default is not
            // serialized.
            return CollapsedText != c_sDefaultCollapsedText;
        }

        /// <summary>
        /// Gets or sets the image of the collapse button in expanded state.
        /// </summary>
        [Description("Gets or sets the image of the collapse button in expanded state."),
        Category("Appearance")]
        public Image CollapseImage
        {
            get
            {
                return m_collapseImage;
            }
            set
            {
                if (m_collapseImage != value)
                {
                    m_collapseImage = value;
                    // Repaints the button only when it can be visible; see
                    // InvalidateCollapseButton.
                    this.InvalidateCollapseButton();
                }
            }
        }

        /// <summary>
        /// Resets the collapseImage.
        /// </summary>
        protected void ResetCollapseImage()
        {
            // Restores the shared static default image, so ShouldSerializeCollapseImage then
            // reports false.
            CollapseImage = s_defaultCollapseImage;
        }

        /// <summary>
        /// Gets a value indicating whether the collapce image should be serialized.
        /// </summary>
        /// <returns>A <see cref="System.Boolean"/> value indicating whether the collapse image should be serialized</returns>
        protected bool ShouldSerializeCollapseImage()
        {
            // Image does not overload !=, so this compares references. An image with identical
            // pixels but a different instance still counts as changed and is serialized.
            return CollapseImage != s_defaultCollapseImage;
        }

        private void InvalidateCollapseButton()
        {
            // The button is drawn only when collapsing is allowed and there is at least one active
            // item, so invalidating in other cases would be wasted work.
            if (AllowCollapse && activeItemsList.Count > 0)
            {
                Invalidate(this.CollapseButtonBounds);
            }
        }

        /// <summary>
        /// Gets or sets the image of the collapse button.
        /// </summary>
        [Description("Gets or sets the image of the collapse button."),
        Category("Appearance")]
        public Image ExpandImage
        {
            get
            {
                return m_expandImage;
            }
            set
            {
                if (m_expandImage != value)
                {
                    m_expandImage = value;
                    // Same guarded repaint as CollapseImage; which of the two images shows depends
                    // on Collapsed and RightToLeft.
                    InvalidateCollapseButton();
                }
            }
        }

        /// <summary>
        /// Resets the expandImage.
        /// </summary>
        protected void ResetExpandImage()
        {
            ExpandImage = s_defaultExpandImage;
        }

        /// <summary>
        /// Gets a value indicating whether the expand image should be serialized.
        /// </summary>
        /// <returns>A <see cref="System.Boolean"/> value indicating whether the expand image should be serialized</returns>
        protected bool ShouldSerializeExpandImage()
        {
            // Reference comparison against the shared default, as for CollapseImage.
            return ExpandImage != s_defaultExpandImage;
        }

        /// <summary>
        /// Gets or sets the initial size of the popup that was displayed when user requests <see cref="GroupBarItem"/> content.
        /// </summary>
        [Description("Gets or sets the initial size of the popup for GroupBarItem client."),
        Category("Appearance"),
        DefaultValue("0,0")]
        public Size PopupClientSize
        {
            get
            {
                return m_popupClientSize;
            }
            set
            {
                // Stored without a repaint. GetPopupSize reads it when an item has no remembered
                // size, and Size.Empty (0,0) means fall back to the expanded width and the stored
                // popup height.
                m_popupClientSize = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show GroupBarItem popup's gripper.
        /// </summary>
        [Description("Gets or sets a value indicating whether to show GroupBarItem popup's gripper."),
        Category("Appearance"),
        DefaultValue(false)]
        public bool ShowPopupGripper
        {
            get
            {
                return m_bShowPopupGripper;
            }
            set
            {
                // When true, GetPopupBounds adds 9 pixels to the popup height to make room for the
                // gripper.
                m_bShowPopupGripper = value;
            }
        }

        /// <summary>
        /// Gets or sets the popup's resize mode.
        /// </summary>
        [Description("Gets or sets the popup's resize mode."),
        Category("Appearance"),
        DefaultValue(PopupResizeMode.Both)]
        public PopupResizeMode PopupResizeMode
        {
            get
            {
                return m_popupResizeMode;
            }
            set
            {
                m_popupResizeMode = value;
            }
        }

        /// <summary>
        /// Gets or sets the tooltip for collapse button, when control is expanded.
        /// </summary>
        [Description("Gets or sets the tooltip for collapse button, when control is expanded."),
        Category("Behavior")]
        public string MinimizeButtonToolTip
        {
            get
            {
                return m_sMinimizeButtonToolTip;
            }
            set
            {
                // CollapseButtonTooltip picks this text while the bar is expanded.
                m_sMinimizeButtonToolTip = value;
            }
        }

        /// <summary>
        /// Resets the minimize button tooltip.
        /// </summary>
        protected void ResetMinimizeButtonToolTip()
        {
            MinimizeButtonToolTip = s_sMinimizeButtonToolTip;
        }

        /// <summary>
        /// Gets a value indicating whether the minimize button tooltip should be serialized.
        ///</summary>
        /// <returns><see cref="System.Boolean"/> value indicating whether the MinimiseButtonTooltip should be serialized</returns>
        protected bool ShouldSerializeMinimizeButtonToolTip()
        {
            // Value comparison against the static default text decides serialization.
            return MinimizeButtonToolTip != s_sMinimizeButtonToolTip;
        }

        /// <summary>
        /// Gets or sets the tooltip for collapse button, when control is collapsed.
        /// </summary>
        [Description("Gets or sets the tooltip for collapse button, when control is collapsed."),
        Category("Behavior")]
        public string ExpandButtonToolTip
        {
            get
            {
                return m_sExpandButtonToolTip;
            }
            set
            {
                // CollapseButtonTooltip picks this text while the bar is collapsed.
                m_sExpandButtonToolTip = value;
            }
        }

        /// <summary>
        /// Resets the expand button tooltip.
        /// </summary>
        protected void ResetExpandButtonToolTip()
        {
            ExpandButtonToolTip = s_sExpandButtonToolTip;
        }

        /// <summary>
        /// Gets a value indicating whether the expand button tooltip should be serialized.
        /// </summary>
        /// <returns>A <see cref="System.Boolean"/> value indicating whether the expand button tool tip should be serialized</returns>
        protected bool ShouldSerializeExpandButtonToolTip()
        {
            // Value comparison against the static default text decides serialization.
            return ExpandButtonToolTip != s_sExpandButtonToolTip;
        }

        /// <summary>
        /// Gets or sets the navigation pane's tooltip.
        /// </summary>
        [Description("Gets or sets the navigation pane's tooltip."),
        Category("Behavior")]
        public string NavigationPaneTooltip
        {
            get
            {
                return m_sNavigationPaneTooltip;
            }
            set
            {
                m_sNavigationPaneTooltip = value;
            }
        }

        /// <summary>
        /// Resets the NavigationPaneTooltip.
        /// </summary>
        protected void ResetNavigationPaneTooltip()
        {
            NavigationPaneTooltip = s_sNavigationPaneTooltip;
        }

        /// <summary>
        /// Gets a value indicating whether the NavigationPaneTooltip should be serialized.
        /// </summary>
        /// <returns>A <see cref="System.Boolean"/> value indicating whether the Navigation Pane Tooltip should be serialized</returns>
        protected bool ShouldSerializeNavigationPaneTooltip()
        {
            // Value comparison against the static default text decides serialization.
            return NavigationPaneTooltip != s_sNavigationPaneTooltip;
        }
        #endregion

        #region Declarations
        private string CollapseButtonTooltip
        {
            get
            {
                // The tooltip describes the action the button would take: expand when collapsed,
                // minimize otherwise.
                return Collapsed ? ExpandButtonToolTip : MinimizeButtonToolTip;
            }
        }

        private bool ItemPopupOpened
        {
            get
            {
                // Going through ItemPopup creates the popup on first use, so even a simple
                // open-state query allocates it.
                return ItemPopup.Opened;
            }
        }
        private GroupBarItemPopup ItemPopup
        {
            get
            {
                // Lazy creation means the event handlers below are attached exactly once, on the
                // single popup instance this control keeps.
                if (this.m_itemPopup == null)
                {
                    this.m_itemPopup = new GroupBarItemPopup(this);

                    // OpenedChanged moves the client control in and out of the popup; BeforeClose
                    // decides whether a click may close it.
                    m_itemPopup.OpenedChanged += new EventHandler(ItemPopupOpenedChanged);
                    m_itemPopup.BeforeClose += new MouseClickCancelEventHandler(ItemPopupBeforeClose);
                }
                return m_itemPopup;
            }
        }

        /// <summary>
        /// Indicates whether popup is closed after clicking on item.
        /// </summary>
        [Description("Indicates whether popup is closed after clicking on item."),
        Category("Behavior"),
        DefaultValue(false)]
        public bool PopupAutoClose
        {
            get
            {
                // Read by ItemPopupBeforeClose: when false, clicks on item headers keep the popup
                // open.
                return m_bPopupAutoClose;
            }
            set
            {
                m_bPopupAutoClose = value;
            }
        }

        /// <summary>
        /// Width to restore on expand. Zero means unknown; the Collapsed setter seeds it from
        /// Width. ItemPopupBeforeClose also overwrites it with the popup width, so expanding after
        /// using the popup follows the user's resize.
        /// </summary>
        [DefaultValue(0), EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public int ExpandedWidth
        {
            get
            {
                return m_nExpandedWidth;
            }
            set
            {
                m_nExpandedWidth = value;
            }
        }

        /// <summary>
        /// Occurs when before <see cref="GroupBarItem"/>'s popup is shown.
        /// </summary>
        [Description("Occurs when before GroupBarItem's popup is shown.")]
        public event BeforePopupEventHandler BeforePopup;

        /// <summary>
        /// Gets currently selected <see cref="GroupBarItem"/>.
        /// </summary>
        private GroupBarItem SelectedGroupBarItem
        {
            get
            {
                GroupBarItem item = null;
                // The range check turns a negative or stale selection index into null instead of
                // an exception; the as-cast also yields null for a non-item entry.
                if (this.SelectedItem >= 0 && SelectedItem < activeItemsList.Count)
                {
                    item = activeItemsList[SelectedItem] as GroupBarItem;
                }
                return item;
            }
        }

        internal GroupBarItem SelItem
        {
            get
            {
                return SelectedGroupBarItem;
            }
        }

        internal Control SelectedItemClient
        {
            get
            {
                // Null when there is no selection or the selected item has no client control;
                // popup code treats null as nothing to show.
                GroupBarItem groupBarItem = this.SelItem;
                Control ctrl = null;
                if (groupBarItem != null)
                {
                    ctrl = groupBarItem.Client;
                }
                return ctrl;
            }
        }

        private bool OnStateChanging()
        {
            // With no subscribers the change is allowed; with subscribers, any handler setting
            // Cancel vetoes it.
            bool bChange = true;
            if (StateChanging != null)
            {
                CancelEventArgs e = new CancelEventArgs(false);
                StateChanging(this, e);
                bChange = !e.Cancel;
            }
            return bChange;
        }

        /// <summary>
        /// Called to fire the StateChanged event.
        /// </summary>
        private void OnStateChanged()
        {
            // The current width is saved just before shrinking, so expanding later restores the
            // width the bar had when it collapsed.
            if (Collapsed)
            {
                this.m_nExpandedWidth = Width;
                Width = m_nCollapsedWidth;
            }
            else
            {
                // Restores the width saved at collapse time, or a width written later by
                // ItemPopupBeforeClose or the ExpandedWidth setter.
                Width = this.m_nExpandedWidth;
            }
            // The selected client is hidden while collapsed because its content is shown in the
            // item popup instead of inside the narrow bar.
            Control ctrl = SelectedItemClient;
            if (ctrl != null)
            {
                ctrl.Visible = !Collapsed;
            }
            // StateChanged is raised last, so handlers already see the new width and client
            // visibility.
            if (StateChanged != null)
            {
                StateChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Draws the <see cref="GroupBar"/> collapsed client area.
        /// </summary>
        /// <param name="gph"><see cref="Graphics"/> used to paint.</param>
        private void DrawCollapsedClientArea(Graphics gph, bool bIsMirrored, Color bordercolor)
        {
            // Paint order matters: background first, then header lines, the top border and finally
            // the rotated text on top.
            DrawCollapsedClientAreaBackground(gph);
            // Header lines are drawn only in the idle state, not while the area is hot or pressed.
            if (m_collapsedClientAreaState == ButtonsState.None)
            {
                Rectangle rc = this.rcClient;
                // Shrinking the height by one and moving Y down by one keeps the bottom edge fixed
                // but starts below the border line drawn next; for example, Y 30 and height 100
                // become Y 31 and height 99.
                --rc.Height;
                ++rc.Y;
                this.DrawHeaderLines(gph, bIsMirrored, rc);
            }

            using (Pen borderpen = new Pen(bordercolor))
            {
                // A one-pixel line along the top edge of the client area in the given border
                // color.
                gph.DrawLine(borderpen, rcClient.Left, rcClient.Top, rcClient.Right, rcClient.Top);
            }

            this.DrawCollapsedClientAreaText(gph, bIsMirrored);
        }

        /// <summary>
        /// Draws collapsed client area background.
        /// </summary>
        /// <param name="gph"></param>
        private void DrawCollapsedClientAreaBackground(Graphics gph)
        {
            Color color;
            // An open popup takes priority over the hover and press states, so the area stays
            // highlighted for as long as the popup is shown.
            if (ItemPopupOpened)
            {
                color = Office2007Colors.Default.FloatHighlightButtonBorderColor;
            }
            else
            {
                switch (m_collapsedClientAreaState)
                {
                    case ButtonsState.None:
                        color = this.ClientAreaBackground;
                        break;
                    case ButtonsState.DropDownButtonHot:
                        color = Office2007Colors.Default.FloatHighlightButtonColor;
                        break;
                    case ButtonsState.DropDownButtonPushed:
                        color = Office2007Colors.Default.FloatPressCloseButtonColor;
                        break;
                    // Any other state returns without filling, leaving whatever is already painted
                    // in the area.
                    default:
                        return;
                }
            }

            // The brush is disposed in finally so a failing FillRectangle does not leak a GDI
            // handle.
            Brush brush = new SolidBrush(color);
            try
            {
                gph.FillRectangle(brush, rcClient);
            }
            finally
            {
                if (brush != null)
                {
                    brush.Dispose();
                }
            }
        }

        internal Color ClientAreaBackground
        {
            get
            {
                Color color;
                // Background color is chosen by visual style; styles other than the two named ones
                // use HeaderBackColor.
                if (vStyle == VisualStyle.Office2003)
                {
                    color = Office2003Colors.GroupBarHeaderColorDark;
                }
                else if (vStyle == VisualStyle.Office2007)
                {
                    color = m_office2007ColorTable.GroupBarClientAreaBackground;
                }
                else
                {
                    color = HeaderBackColor;
                }
                return color;
            }
        }

        private void DrawCollapsedClientAreaText(Graphics gph, bool bIsMirrored)
        {
            // Text color follows the same style split: the color table in Office2007 style,
            // HeaderForeColor otherwise.
            Color forecolor = (this.VisualStyle != VisualStyle.Office2007) ? HeaderForeColor : m_office2007ColorTable.XPTaskBarBoxForeColor;
            // The font and brush are created for each paint and disposed right after drawing.
            using (Font font_collapsedarea = new Font("Segoe UI", 12, FontStyle.Bold))
            {
                using (SolidBrush text_brush = new SolidBrush(forecolor))
                {
                    // The angle passed depends on mirroring (0 when mirrored, 180 otherwise) and
                    // works with the vertical format from CollapsedTextSF.
                    RotatePaint.DrawRotatedString(gph, CollapsedText, font_collapsedarea, text_brush,
                                    rcClient, CollapsedTextSF, bIsMirrored ? 0 : 180);
                }
            }
        }

        /// <summary>
        /// Gets collapsed text string format.
        /// </summary>
        private StringFormat CollapsedTextSF
        {
            get
            {
                // The format object is static, created on first use and shared by every GroupBar
                // instance: centered both ways, vertical, single line, trimmed with an ellipsis.
                if (s_sfCollapsedText == null)
                {
                    StringFormat sf = new StringFormat(StringFormat.GenericTypographic);
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Center;
                    sf.FormatFlags = StringFormatFlags.DirectionVertical | StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap;
                    sf.Trimming = StringTrimming.EllipsisCharacter;
                    s_sfCollapsedText = sf;
                }

                // The right-to-left flag is rewritten on the shared object at each access, so it
                // matches this control's RightToLeft at the moment of drawing.
                if (this.RightToLeft == RightToLeft.Yes)
                {
                    s_sfCollapsedText.FormatFlags = s_sfCollapsedText.FormatFlags | StringFormatFlags.DirectionRightToLeft;
                }
                else
                {
                    s_sfCollapsedText.FormatFlags = s_sfCollapsedText.FormatFlags & ~StringFormatFlags.DirectionRightToLeft;
                }
                return s_sfCollapsedText;
            }
        }

        /// <summary>
        /// Gets the collapsed collapse button bounds
        /// </summary>
        private Rectangle CollapseButtonBounds
        {
            get
            {
                // The button keeps a fixed size and sits c_nCollapseButtonPadTop from the top.
                Size size = new Size(c_nCollapseButtonWidth, c_nCollapseButtonHeight);
                // Left-to-right places it against the right edge, right-to-left against the left
                // edge. For example, with Width 200, button width 18 and right pad 4, x is 178.
                int x = (this.RightToLeft != RightToLeft.Yes) ? (Width - size.Width - c_nCollapseButtonPadRight) : c_nCollapseButtonPadRight;
                Point p = new Point(x, c_nCollapseButtonPadTop);
                return new Rectangle(p, size);
            }
        }

        private Image _CollapseImage
        {
            get
            {
                // In right-to-left layout the two images swap roles, so the arrow drawn points the
                // mirrored way.
                return (this.RightToLeft != RightToLeft.Yes) ? this.m_collapseImage : this.m_expandImage;
            }
        }

        private Image _ExpandImage
        {
            get
            {
                // Mirror of _CollapseImage: swapped when RightToLeft is Yes.
                return (this.RightToLeft != RightToLeft.Yes) ? this.m_expandImage : this.m_collapseImage;
            }
        }

        private void DrawHeaderCollapsed(Graphics gph, bool bIsMirrored, Rectangle rcheader)
        {
        }

        /// <summary>
        /// Draws <see cref="GroupBar"/> collapse button
        /// </summary>
        /// <param name="gph"><see cref="Graphics"/> used to paint.</param>
        private void DrawCollapseButton(Graphics gph, bool bIsMirrored)
        {
            // Background first, then the image on top.
            DrawCollapseButtonBackground(gph, bIsMirrored);
            // The image shows the action: the expand image while collapsed, the collapse image
            // while expanded, each already adjusted for right-to-left.
            Image img = Collapsed ? this._ExpandImage : this._CollapseImage;
            if (img != null)
            {
                Rectangle bounds = this.CollapseButtonBounds;
                Size imageSize = img.Size;
                Size diff = Size.Empty;
                // A negative half-difference used with Inflate shrinks the bounds around their
                // center. For example, a 16-pixel image in 22-pixel bounds gives -3, so the
                // rectangle loses 3 on each side and becomes 16 wide, centered.
                if (imageSize.Width < bounds.Width)
                {
                    diff.Width = (imageSize.Width - bounds.Width) / 2;
                }
                // Same centering for height. A dimension where the image is as large or larger
                // keeps diff 0, so the image is scaled to the bounds in that direction.
                if (imageSize.Height < bounds.Height)
                {
                    diff.Height = (imageSize.Height - bounds.Height) / 2;
                }
                if (diff != Size.Empty)
                {
                    bounds.Inflate(diff);
                }
                gph.DrawImage(img, bounds);
            }
        }

        private void DrawCollapseButtonBackground(Graphics gph, bool bIsMirrored)
        {
            // Themed drawing needs a themed OS, an active theme and UseThemedDrawing; otherwise
            // the visual style picks a hand-drawn look.
            if (XPThemes.IsThemedOS && XPThemes.IsThemeActive && UseThemedDrawing)
            {
                DrawCollapseButtonThemed(gph);
            }
            else
            {
                switch (vStyle)
                {
                    case VisualStyle.Office2003:
                    case VisualStyle.Office2007:
                        DrawCollapseButtonOffice200X(gph);
                        break;

                    // VS2005 and any unknown style share the classic button drawing.
                    case VisualStyle.VS2005:
                    default:
                        DrawCollapseButtonOfficeXP(gph, bIsMirrored);
                        break;
                }
            }
        }

        private void DrawCollapseButtonOfficeXP(Graphics gph, bool bIsMirrored)
        {
            Rectangle rect = CollapseButtonBounds;
            using (CMirroredDrawer drawer = new CMirroredDrawer(gph, rect, bIsMirrored))
            {
                Graphics vgph = drawer.VirtualGfx;
                Rectangle rectBound = drawer.VirtualBounds;
                // Only the pushed state draws a pressed button; hot and idle both draw it normal.
                ButtonState buttonState = (m_collapseButtonState == ButtonsState.DropDownButtonPushed) ? ButtonState.Pushed : ButtonState.Normal;
                // VS.NET 2003 uses either flat look or default Windows-look styled buttons.
                ControlPaint.DrawButton(vgph, rectBound, buttonState | ((bFlatLook) ? ButtonState.Flat : ButtonState.Normal));
                // Hot or pushed states add a raised right and bottom edge. Width and height are
                // reduced by one so the edge falls inside the button bounds.
                if (m_collapseButtonState != ButtonsState.None)
                {
                    Rectangle rectBorder = new Rectangle(rectBound.Left, rectBound.Top, rectBound.Width - 1, rectBound.Height - 1);
                    ControlPaint.DrawBorder3D(vgph, rectBorder, Border3DStyle.Raised, Border3DSide.Right | Border3DSide.Bottom);
                }
            }
        }

        private void DrawCollapseButtonOffice200X(Graphics gph)
        {
            Rectangle rect = this.CollapseButtonBounds;
            LinearGradientBrush br = null;
            // Pushed fills dark to light, hot fills light to dark, and the idle state draws no
            // background at all.
            if (m_collapseButtonState == ButtonsState.DropDownButtonPushed)
            {
                br = new LinearGradientBrush(rect, Office2007Colors.Default.GroupBarHighlightColorDark,
                    Office2007Colors.Default.GroupBarHighlightColorLight, LinearGradientMode.Vertical);
            }
            else if (m_collapseButtonState == ButtonsState.DropDownButtonHot)
            {
                br = new LinearGradientBrush(rect, Office2007Colors.Default.GroupBarHighlightColorLight,
                    Office2007Colors.Default.GroupBarHighlightColorDark, LinearGradientMode.Vertical);
            }
            if (br != null)
            {
                // The brush is disposed right after the fill.
                br.WrapMode = WrapMode.TileFlipX;
                gph.FillRectangle(br, rect);
                br.Dispose();
            }
        }

        private void DrawCollapseButtonThemed(Graphics gph)
        {
            Rectangle rect = this.CollapseButtonBounds;
            // Each button state maps to its own theme state argument; unrecognized states draw
            // like the idle button.
            switch (m_collapseButtonState)
            {
                case ButtonsState.DropDownButtonHot:
                    tdButton.DrawThemeBackground(gph, 1, 2, rect);
                    break;

                case ButtonsState.DropDownButtonPushed:
                    tdButton.DrawThemeBackground(gph, 1, 3, rect);
                    break;

                default:
                    tdButton.DrawThemeBackground(gph, 1, 1, rect);
                    break;
            }
        }

        private void HandleCollapsedClientAreaClick()
        {
            // A click on the collapsed client area opens the popup, or closes it if it is already
            // open, through ShowItemPopup with no previous item.
            ShowItemPopup();
        }

        private Rectangle GetPopupBounds(GroupBarItem item)
        {
            // The popup is padded by delta in both directions around the stored client size.
            int delta = 10;

            // On first use, the default popup height is seeded from the current client-area
            // height.
            if (m_nItemPopupHeight <= 0)
            {
                m_nItemPopupHeight = rcClient.Height;
            }
            Size size = GetPopupSize(item);
            // For example, a 180x300 size becomes 190x310, or 190x319 with the gripper.
            size.Height += delta;
            if (ShowPopupGripper)
            {
                size.Height += 9;
            }
            size.Width += delta;
            // The anchor is the control's top-left corner in screen coordinates.
            Point loc = PointToScreen(Point.Empty);
            if (RightToLeft != RightToLeft.Yes)
            {
                // Left-to-right puts the popup just right of the bar, overlapping it by one pixel,
                // and just below the header.
                loc.Offset(this.Width - 1, this.HeaderHeight + 1);
            }
            else
            {
                // Right-to-left places the popup's right edge one pixel inside the bar's left
                // edge.
                loc.Offset(1 - size.Width, this.HeaderHeight + 1);
            }
            // The flip flags start from the default placement and are passed on to BeforePopup.
            m_bPopupLocationFlippedX = (RightToLeft == RightToLeft.Yes);
            m_bPopupLocationFlippedY = false;
            Rectangle popupRect = new Rectangle(loc, size);

            // Intersect clips the rectangle in place and leaves it empty when nothing overlaps, so
            // a fully off-screen popup also ends up narrower than 15 pixels.
            Rectangle screenSize = Screen.GetWorkingArea(this);

            //Intersect bounds with screen
            popupRect.Intersect(screenSize);

            //See if we're still in good shape
            if (popupRect.Width < 15)
            {
                // A nearly hidden popup jumps to the other side of the bar by its own width plus
                // the bar width. For example, with the bar at x 1880, Width 40, popup width 190
                // and the screen ending at 1920, loc.X 1919 leaves 1 pixel visible, so it moves to
                // 1689 and ends at 1879, left of the bar.
                int flipDistance = size.Width + this.Width;
                if (RightToLeft == RightToLeft.Yes)
                {
                    loc.X += flipDistance;
                    m_bPopupLocationFlippedX = false;
                }
                else
                {
                    loc.X -= flipDistance;
                    m_bPopupLocationFlippedX = true;
                }
                // The rectangle is rebuilt from loc because the intersection above already clipped
                // the size.
                popupRect = new Rectangle(loc, size);
            }

            popupRect.Intersect(screenSize);

            // If too little height remains visible, the popup moves up by its full height, so its
            // bottom lands where its top was.
            if (popupRect.Height < 15)
            {
                loc.Y -= size.Height;
                this.m_bPopupLocationFlippedY = true;
                popupRect = new Rectangle(loc, size);
            }

            //Act a little more safe here
            popupRect.Intersect(screenSize);
            // The result is clipped to the working area, so it can be smaller than the requested
            // size.
            return popupRect;
        }

        private Size GetPopupSize(GroupBarItem item)
        {
            Size size;
            // Size priority: the size remembered for this item, then PopupClientSize, then the
            // expanded width by the stored popup height.
            if (m_htPopupSize != null && m_htPopupSize.Contains(item))
            {
                size = (Size)m_htPopupSize[item];
            }
            else if (PopupClientSize != Size.Empty)
            {
                size = PopupClientSize;
            }
            else
            {
                size = new Size(m_nExpandedWidth, m_nItemPopupHeight);
            }
            return size;
        }

        private void ShowItemPopup()
        {
            ShowItemPopup(null);
        }

        private void ShowItemPopup(GroupBarItem prevSelected)
        {
            // In design mode, or without a client to show, the call only closes any open popup.
            if (DesignMode || SelectedItemClient == null)
            {
                HidePopup(prevSelected);
            }
            else
            {
                // When switching items with the popup open, the old client is moved back before
                // the new one is shown.
                if (prevSelected != null && ItemPopupOpened)
                {
                    HideItemClient(prevSelected);
                }
                GroupBarItem selItem = SelectedGroupBarItem;
                if (selItem != null)
                {
                    if (!ItemPopupOpened)
                    {
                        // BeforePopup can cancel the popup or change its bounds through the event
                        // args, which are passed on to Show.
                        BeforePopupEventArgs e = OnBeforePopup(selItem);
                        if (!e.Cancel)
                        {
                            ItemPopup.Show(true, e);
                        }
                    }
                    else
                    {
                        // Already open: a selection change swaps the shown client in place, while
                        // a repeated click with no previous item closes the popup, so clicks
                        // toggle it.
                        if (prevSelected != null)
                        {
                            TryShowItemClient(selItem);
                        }
                        else
                        {
                            ItemPopup.Hide();
                        }
                    }
                }
            }
        }

        private void HidePopup(GroupBarItem prevSelected)
        {
            // Does nothing when the popup is closed, so calling it repeatedly is harmless.
            if (ItemPopupOpened)
            {
                if (prevSelected != null)
                {
                    HideItemClient(prevSelected);
                }
                ItemPopup.Hide();
            }
        }

        /// <summary>
        /// Closes popup window (if opened)
        /// </summary>
        public void HidePopup()
        {
            this.HidePopup(null);
        }

        private void TryShowItemClient(GroupBarItem item)
        {
            // BeforePopup is raised again for each client swap, so handlers can veto or move the
            // popup per item.
            BeforePopupEventArgs args = OnBeforePopup(item);
            if (!args.Cancel)
            {
                ShowItemClient(item, args.PopupBounds);
            }
        }

        private BeforePopupEventArgs OnBeforePopup(GroupBarItem item)
        {
            // The bounds are computed first because GetPopupBounds sets the flip flags that are
            // copied into the args next.
            Rectangle bounds = GetPopupBounds(item);
            BeforePopupEventArgs args = new BeforePopupEventArgs(item, bounds, this.m_bPopupLocationFlippedX, m_bPopupLocationFlippedY);
            if (BeforePopup != null)
            {
                BeforePopup(this, args);
            }
            return args;
        }

        private void HandleCollapseButtonClick()
        {
            // Goes through the Collapsed setter, so StateChanging, AllowCollapse and the
            // stacked-mode exception all apply.
            Collapsed = !Collapsed;
        }

        private void ItemPopupOpenedChanged(object sender, EventArgs e)
        {
            GroupBarItem item = this.SelItem;
            // On open, the client is moved in and the bounds are computed, since Rectangle.Empty
            // makes ShowItemClient call GetPopupBounds.
            if (ItemPopupOpened)
            {
                ShowItemClient(item, Rectangle.Empty);
            }
            else
            {
                // On close, the client goes back to the bar and the final popup size is remembered
                // for this item.
                HideItemClient(item);
                StorePopupSize(item);
            }
            // The client-area background depends on whether the popup is open, so it is repainted
            // on every change.
            Invalidate(rcClient);
        }

        private void StorePopupSize(GroupBarItem item)
        {
            // The size table is created on first use and keyed by item reference.
            if (m_htPopupSize == null)
            {
                m_htPopupSize = new Hashtable();
            }
            // An empty client size is not stored, so a popup that never got a size keeps the
            // earlier remembered value.
            if (!ItemPopup.ClientSize.IsEmpty)
            {
                m_htPopupSize[item] = ItemPopup.ClientSize;
            }
        }

        private void HideItemClient(GroupBarItem item)
        {
            // The size is captured only while the popup is open, when ClientSize reflects any
            // resize by the user.
            if (ItemPopupOpened)
            {
                StorePopupSize(item);
            }
            // The client is hidden, undocked and parented back to the bar before any other use.
            Control ctrl = item.Client;
            if (ctrl != null)
            {
                ctrl.Visible = false;
                ctrl.Dock = DockStyle.None;
                ctrl.Parent = this;
            }
        }

        private void ShowItemClient(GroupBarItem item, Rectangle popupBounds)
        {
            Control ctrl = item.Client;
            if (ctrl != null)
            {
                // Reparenting and Fill docking let the client fill the popup; the bounds are set
                // last.
                ctrl.Parent = ItemPopup;
                ctrl.Dock = DockStyle.Fill;
                ctrl.Visible = true;
                ItemPopup.Bounds = !popupBounds.IsEmpty ? popupBounds : GetPopupBounds(item);
            }
        }

        private void ItemPopupBeforeClose(object sender, MouseClickCancelEventArgs e)
        {
            // An empty click point means the close did not come from a click, so only
            // click-triggered closes are examined; a click exactly at screen (0,0) is treated the
            // same way.
            if (e.MouseClickPoint != Point.Empty)
            {
                Point pt = this.PointToClient(e.MouseClickPoint);
                if (ItemPopupOpened)
                {
                    // A click inside the collapsed client area keeps the popup open from this
                    // path.
                    e.Cancel = rcClient.Contains(pt);
                    if (!e.Cancel)
                    {
                        // A click on any item header also keeps the popup open unless
                        // PopupAutoClose is set.
                        for (int i = 0; i < activeItemsList.Count; i++)
                        {
                            Rectangle itemBounds = GetGroupBarItemBounds(i);
                            // With integrated scrolling, the selected item and the one after it
                            // are narrowed by the scroll-thumb width before hit testing.
                            if (bIntegratedScrolling)
                            {
                                if (i == nSelectedItem || i == (nSelectedItem + 1))
                                {
                                    CorrectRectForScrollThumbWidth(ref itemBounds);
                                }
                            }
                            if (itemBounds.Contains(pt))
                            {
                                e.Cancel = !PopupAutoClose;
                                break;
                            }
                        }
                    }
                }
            }

            // On an allowed close, the popup size is remembered and becomes both the expanded
            // width and the default popup height, and then the client is returned to the bar.
            if (!e.Cancel)
            {
                GroupBarItem item = SelItem;
                StorePopupSize(item);
                Size size = GetPopupSize(item);
                m_nExpandedWidth = size.Width;
                m_nItemPopupHeight = size.Height;
                HideItemClient(SelItem);
            }
        }

        private void InitCollapsedNavMenu(IContextMenuProvider menu)
        {
            ArrayList items = alNavPaneItems;
            // Builds the menu only when there are navigation-pane items; the first entry gets a
            // separator.
            if (items.Count > 0)
            {
                AddContextMenuItems(menu, items, null, ref m_ilNavMenu, true);
            }
        }

        private void AddContextMenuItems(IContextMenuProvider menu,
            IList items, string parent, ref ImageList ilNavMenu, bool bAddSeparator)
        {
            // The image list is reused and cleared, so each image index matches the order images
            // are added during this call.
            if (ilNavMenu == null)
            {
                ilNavMenu = new ImageList();
            }
            else
            {
                ilNavMenu.Images.Clear();
            }
            ImageList.ImageCollection images = ilNavMenu.Images;
            bool bSeparatorAdded = false;
            foreach (GroupBarItem item in items)
            {
                Image image = null;
                // Large-image mode uses Image; otherwise an Icon is converted. Items with neither
                // get no menu image.
                if (item.LargeImageMode)
                {
                    image = item.Image;
                }
                else if (item.Icon != null)
                {
                    image = ImageListAdv.IconToImageAlphaCorrect(item.Icon);
                }
                if (image != null)
                {
                    images.Add(image);
                }

                string sItemText = item.Text;
                // Entries under a parent are prefixed with a space and checked when visible.
                // NavMenuItemHandler uses that space to tell visibility toggles apart from
                // selection entries.
                if (parent != null && parent.Length > 0)
                {
                    sItemText = sItemText.Insert(0, " ");
                    menu.AddContextMenuItem(parent, sItemText, new EventHandler(NavMenuItemHandler));
                    if (item.Visible)
                    {
                        menu.SetContextMenuItemChecked(sItemText, true);
                    }
                }
                else
                {
                    menu.AddContextMenuItem(sItemText, new EventHandler(NavMenuItemHandler));
                }
                if (image != null)
                {
                    // The image just added is the last one, so its index is Count - 1.
                    menu.SetContextMenuItemImage(sItemText, ilNavMenu, images.Count - 1);
                }
                // Only the first item gets a separator, looked up by its plain text, which matches
                // because top-level entries are added unprefixed.
                if (bAddSeparator && !bSeparatorAdded)
                {
                    menu.SetContextMenuItemSeparator(item.Text, true);
                    bSeparatorAdded = true;
                }
            }
        }

        private void InitAddRemoveNavMenu(IContextMenuProvider menu)
        {
            // The parent entry has no handler; its children list every GroupBarItem as a
            // visibility toggle.
            menu.AddContextMenuItem(s_sAddRemoveButton, null);
            AddContextMenuItems(menu, GroupBarItems, s_sAddRemoveButton, ref m_ilAddRemove, false);
        }

        void NavMenuItemHandler(object sender, EventArgs e)
        {
            ContextMenuItem item = (ContextMenuItem)sender;
            string sItemText = item.ContextMenuItemText;
            // An exact text match selects that item, and unprefixed top-level entries match this
            // way.
            GroupBarItem gpitem = FindItemByText(sItemText);
            if (gpitem != null)
            {
                SelectItem(this.GroupBarItems.IndexOf(gpitem), nSelectedItem);
            }
            else if (sItemText.StartsWith(" "))
            {
                // Otherwise the leading space is removed and the item's visibility is set to the
                // opposite of the entry's checked state: a checked, visible item becomes hidden.
                string sItemText2 = sItemText.Substring(1);
                gpitem = FindItemByText(sItemText2);
                if (gpitem != null)
                {
                    IContextMenuProvider menu = item.ContextMenuProvider;
                    gpitem.Visible = !menu.GetContextMenuItemChecked(sItemText);
                }
            }
        }

        private GroupBarItem FindItemByText(string sText)
        {
            GroupBarItem itemResult = null;
            // Ordinal text comparison; with duplicate texts the first item in collection order
            // wins, and no match returns null.
            foreach (GroupBarItem item in GroupBarItems)
            {
                if (item.Text == sText)
                {
                    itemResult = item;
                    break;
                }
            }
            return itemResult;
        }

        #endregion

        /// <summary>
        /// Handles WM_CAPTURECHANGED event.
        /// </summary>
        private void OnCaptureChanged()
        {
            // Losing mouse capture clears the hot or pressed state of the collapsed area, restores
            // the cursor and repaints, so no highlight is left behind.
            if (Collapsed)
            {
                m_collapsedClientAreaState = ButtonsState.None;
                Cursor = gDefaultCursor;
                Invalidate(rcClient);
            }
        }

        /// <summary>
        /// Handles windows messages of interest.
        /// </summary>
        /// <param name="m">Windows message.</param>
        protected override void WndProc(ref Message m)
        {
            int nMsg = m.Msg;
            // The capture-change notice is handled before base processing, and every message,
            // including this one, still reaches base.WndProc.
            if (nMsg == NativeMethods.WM_CAPTURECHANGED)
            {
                OnCaptureChanged();
            }
            base.WndProc(ref m);
        }
    }
}
