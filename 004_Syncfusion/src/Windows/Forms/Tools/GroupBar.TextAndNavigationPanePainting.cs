/*
 * Paints a GroupBar's text, scroll buttons and navigation pane. It builds the text formats for
 * items and headers and draws an item's caption inside its bar. It paints the up and down scroll
 * buttons in themed, Office2007 or classic style. It also paints the bottom navigation pane, with
 * its dropdown button and one button per pane item. All painting branches on shared fields:
 * vStyle, eButtonsState (which button is hot or pushed), nSelectedItem, nHighlightItem and
 * GetIsMirrored. DrawScrollThumb also records the rectangle it last painted each scroll button
 * into, and stops the scroll timer when a button turns inactive.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;
using Syncfusion.Documentation;
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Drawing;
using TextRenderer = System.Windows.Forms.TextRenderer;
using Drawing2D = System.Drawing.Drawing2D;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// Summary description for GroupBar.
	/// </summary>
	public partial class GroupBar 
		: System.Windows.Forms.Control
		, IIntegratedScrollContainer
		, IGroupBarDesignerInvoke
		, ISupportInitialize
	{
		#region Properties
		/// <summary>
		/// Returns the StringFormat for the header (copied from TextStringFormat).
		/// </summary>
		protected StringFormat HeaderStringFormat
		{
			// Starts from a copy of m_sfmtHeaderTextFormat, then takes alignment, flags, hotkey
			// prefix, line alignment and trimming from TextStringFormat. The format read from
			// TextStringFormat is disposed once its settings are copied. The returned StringFormat
			// is a new object that the caller owns and should dispose.
			get
			{
				StringFormat info = new StringFormat(m_sfmtHeaderTextFormat);

				using (StringFormat format = TextStringFormat)
				{
					info.Alignment = format.Alignment;
					info.FormatFlags = format.FormatFlags;
					info.HotkeyPrefix = format.HotkeyPrefix;
					info.LineAlignment = format.LineAlignment;
					info.Trimming = format.Trimming;
				}

				return info;
			}
		}

		private TextFormatFlags ItemTextFormat
		{
			get
			{
				// Text is always vertically centred and cut with an ellipsis. With no horizontal
				// flag added, text sits at the left, because TextFormatFlags.Left is zero.
				TextFormatFlags tff = TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter;

				// Mirroring only adds right-to-left reading order here; horizontal placement is
				// still chosen from nAlignment below.
				if (GetIsMirrored())
					tff |= TextFormatFlags.RightToLeft;

				// Left adds no flag, and any value of nAlignment outside these three cases also
				// leaves the text left-aligned.
				switch (nAlignment)
				{
					case TextAlignment.Left:
						break;

					case TextAlignment.Center:
						tff |= TextFormatFlags.HorizontalCenter;
						break;

					case TextAlignment.Right:
						tff |= TextFormatFlags.Right;
						break;
				}

				return tff;
			}
		}

		/// <summary>
		/// Header text shares the item flags exactly, so any change to ItemTextFormat also changes
		/// header text.
		/// </summary>
		private TextFormatFlags HeaderTextFormat
		{
			get
			{
				return ItemTextFormat;
			}
		}
		#endregion

		#region Overridables
		/// <summary>
		/// Shrinks the bar by border constants, and further when the item looks pressed, then lets
		/// CalcTextRect place the text inside what remains. Text colour depends on the visual style
		/// and on selection or highlight. Disabled items are drawn through
		/// RenderingHelper.DrawStringDisabled instead of TextRenderer.
		/// </summary>
		protected virtual void DrawGroupBarText (Graphics gph, int nindex, Rectangle rcbar)
		{
			GroupBarItem gbi = activeItemsList[nindex] as GroupBarItem;
			// Nothing is drawn for a bar with zero or negative width or height.
			if (rcbar.Width <= 0 || rcbar.Height <= 0)
				return;

			bool mirrored = GetIsMirrored();
			bool pressedEffect = false;
			// An item looks pressed when it is the highlighted item while a group bar item is
			// pushed, or when it is the selected item in stacked mode.
			if( (nindex == nHighlightItem && eButtonsState == ButtonsState.GroupBarItemPushed)
				||(bStackedMode && nindex == nSelectedItem))
			{
				pressedEffect = true;
				// Both branches apply the same pressed offset and border reduction, so
				// LargeImageMode does not change the inset.
				if(gbi.LargeImageMode)
				{
					rcbar.X +=c_nPressedOffset;
					rcbar.Y +=c_nPressedOffset;
					rcbar.Width -=c_nPressedGroupBarItemBorders;
					rcbar.Height -=c_nPressedGroupBarItemBorders;
				}
				else 
				{
					rcbar.X +=c_nPressedOffset;
					rcbar.Y +=c_nPressedOffset;
					rcbar.Width -=c_nPressedGroupBarItemBorders;
					rcbar.Height -=c_nPressedGroupBarItemBorders;
				}
			}
			else
			{
				// An unpressed item is inset by c_nOffset and c_nGroupBarItemBorders instead of
				// the pressed constants.
				rcbar.X +=c_nOffset;
				rcbar.Y +=c_nOffset;
				rcbar.Width -=c_nGroupBarItemBorders;
				rcbar.Height -=c_nGroupBarItemBorders;
			}

			Rectangle rcTextArea = rcbar;
			// In styles other than Office2003 and Office2007, pressed text moves one more pixel
			// down, and one pixel left when mirrored or right otherwise.
			if (pressedEffect)
			{
				if (vStyle != Syncfusion.Windows.Forms.VisualStyle.Office2003 && vStyle != Syncfusion.Windows.Forms.VisualStyle.Office2007)
				{
					if(mirrored)
						rcTextArea.Offset(-1,1);
					else
						rcTextArea.Offset(1,1);
				}
			}

			Rectangle rc = CalcTextRect(gph, gbi, rcTextArea);
            // When mirrored, a text rectangle starting at a negative X is moved back to the text
            // area's left edge.
            if (mirrored && rc.X < 0) rc.X = rcTextArea.X;

			// Normal colours are used only when both the item and the whole control are enabled;
			// otherwise the disabled rendering path below is used.
			bool colEnabled = (gbi.Enabled && Enabled);
			if ( colEnabled )
			{
				Color clrText = gbi.ForeColor;

				// In Office2003, the selected-highlight text colour is used only when highlighting
				// is on and the hovered item is selected or being pushed. Every other item uses
				// the Office2003 item colour, so gbi.ForeColor is ignored in this style.
				if (VisualStyle.Office2003 == vStyle)
				{
					if (bHighlight && nindex == nHighlightItem && (nindex == nSelectedItem || eButtonsState == ButtonsState.GroupBarItemPushed))
						clrText = Office2003Colors.GroupBarItemTextSelectedHighlightColor;
					else
						clrText = Office2003Colors.GroupBarItemTextColor;
				}
				else if(VisualStyle.Office2007 == vStyle)
				{
					// In Office2007 the selected item's text is black and all other items take the
					// colour table's item text colour. Styles other than these two keep
					// gbi.ForeColor.
					if(nindex == nSelectedItem)
						clrText = Color.Black;
					else
						clrText = m_office2007ColorTable.GroupBarItemTextColor;
				}

				// The text rectangle is computed whether or not the text is drawn; IsTextVisible
				// only gates the drawing call, in both branches.
				if (gbi.IsTextVisible)
					System.Windows.Forms.TextRenderer.DrawText(gph, gbi.Text, gbi.Font, rc, clrText, ItemTextFormat);
			}
			else
			{
				// Disabled text uses the same flags as enabled text, with SystemColors.Control
				// passed as the colour base.
				if (gbi.IsTextVisible)
					RenderingHelper.DrawStringDisabled(gph, gbi.Text, gbi.Font, 
						SystemColors.Control, rc, ItemTextFormat);
			}
		}

		[DocumentationExcludeAttribute]
		protected virtual void DrawScrollThumb(Graphics gfxTarget, bool bscrollup, Rectangle rectScroll)
		{
			// Classic button state: Inactive when that direction cannot scroll, Pushed when that
			// button is the one pressed, otherwise Normal. The target rectangle is stored in
			// rcScrollUp or rcScrollDown as a side effect of painting.
			ButtonState eState = ButtonState.Normal;

			if(bscrollup)
			{
				if(!IsUpScrollButtonEnabled())
					eState = ButtonState.Inactive;
				else if(eButtonsState == ButtonsState.ScrollUpPushed)
					eState = ButtonState.Pushed;

				rcScrollUp = rectScroll;
			}
			else
			{
				if(!IsDownScrollButtonEnabled())
					eState = ButtonState.Inactive;
				else if(eButtonsState == ButtonsState.ScrollDownPushed)
					eState = ButtonState.Pushed;

				rcScrollDown = rectScroll;
			}

			// A disabled selected item makes either button inactive. This line needs nSelectedItem
			// to index a GroupBarItem in activeItemsList.
			if(!((activeItemsList[nSelectedItem] as GroupBarItem).Enabled))
				eState = ButtonState.Inactive;

			// If timed scrolling is running while the button is now inactive, the timer is stopped
			// and eInScroll is reset, which ends repeated scrolling once the limit is reached.
			if(tmrScrolling != null && tmrScrolling.Enabled && eState == ButtonState.Inactive)
			{
				tmrScrolling.Stop();
				eInScroll = ButtonsState.None;
			}

			bool mirrored = GetIsMirrored();

			// Themed drawing uses part 1, with state IDs 1 to 4 for the up button and 5 to 8 for
			// the down button, ordered normal, hot, pressed, inactive. Inactive overrides the
			// other states: a hot down button gets 6, but 8 when it cannot scroll.
			if (XPThemes.IsThemedOS && XPThemes.IsThemeActive && this.UseThemedDrawing)
			{

				int nStateID = 0;
                // wheel up button will be assigned index in state id 1,2,3,4
                if (bscrollup)
                {
                    // wheel up button with pressed state, we need 3rd index
                    if (this.eButtonsState == ButtonsState.ScrollUpPushed)
                        nStateID = 3;
                    // with hot state we need to 2nd index
                    else if (this.eButtonsState == ButtonsState.ScrollUpHot)
                        nStateID = 2;
                    else // for other cases we need 1st index
                        nStateID = 1;

                    if (eState == ButtonState.Inactive)
                        nStateID = 4;
                }
                // wheel down button will be assigned index in state id 5,6,7,8
                else
                {
                    // wheel down button with pressed state, we need 7th index
                    if (this.eButtonsState == ButtonsState.ScrollDownPushed)
                        nStateID = 7;
                    // with hot state we need to 6th index
                    else if (this.eButtonsState == ButtonsState.ScrollDownHot)
                        nStateID = 6;
                    else // for other cases we need 5th index
                        nStateID = 5;

                    if (eState == ButtonState.Inactive)
                        nStateID = 8;

                }

                // The themed rectangle loses one pixel at the top and one at the bottom. This
                // branch returns without drawing any border.
                rectScroll = new Rectangle(rectScroll.Left, rectScroll.Top + 1, rectScroll.Width, rectScroll.Height - 2);
                tdScrollBar.DrawMirrored = mirrored;
                tdScrollBar.DrawThemeBackground(gfxTarget, 1, nStateID, rectScroll);
				return;
			}
			else if(vStyle == VisualStyle.Office2007)  
			{
				// Office2007 fills the button with GetBackgroundBrush's gradient, then draws an
				// arrow and a separator line.
				using(Brush g = GetBackgroundBrush(rectScroll, eState))
				{
					gfxTarget.FillRectangle(g, rectScroll);
				}

				Point[] arrowPoints;
                // The 9 by 5 arrow box is placed around the button centre. For example, a 20 by 16
                // button at (0, 0) gives a box starting at (6, 6), since 0 + 10 - 4 = 6 and 0 + 8
                // - 2 = 6.
                Point initialPickLocation = new Point(rectScroll.X + (rectScroll.Width / 2) - 4, rectScroll.Y + (rectScroll.Height / 2) - 2);
                Size arrowSize = new Size(9, 5); 
                Rectangle arrowRect = new Rectangle(initialPickLocation, arrowSize);
				
				// Both arrows are polygons traced in one-pixel steps: the up arrow peaks at Left +
				// 4 on the box top, and the down arrow descends from the two top corners.
				if (bscrollup)
				{
                        arrowPoints = new Point[]
                        {
                            new Point(arrowRect.Left  + 4,  arrowRect.Top), 
							new Point(arrowRect.Left  + 4,  arrowRect.Top + 1), 
							new Point(arrowRect.Left  + 5,  arrowRect.Top + 1), 
							new Point(arrowRect.Left  + 5,  arrowRect.Top + 2), 
							new Point(arrowRect.Left  + 6,  arrowRect.Top + 2), 
							new Point(arrowRect.Left  + 6,  arrowRect.Top + 3), 
							new Point(arrowRect.Left  + 7,  arrowRect.Top + 3), 
							new Point(arrowRect.Left  + 7,  arrowRect.Top + 4), 
							new Point(arrowRect.Left  + 8,  arrowRect.Top + 4), 
							new Point(arrowRect.Left  + 8,  arrowRect.Top + 5), 
							new Point(arrowRect.Left  + 9,  arrowRect.Top + 5), 

							new Point(arrowRect.Left  + 0,  arrowRect.Top + 6), 
							new Point(arrowRect.Left  + 0,  arrowRect.Top + 5), 
							new Point(arrowRect.Left  + 1,  arrowRect.Top + 5), 
							new Point(arrowRect.Left  + 1,  arrowRect.Top + 4), 
							new Point(arrowRect.Left  + 2,  arrowRect.Top + 4), 
							new Point(arrowRect.Left  + 2,  arrowRect.Top + 3), 
							new Point(arrowRect.Left  + 3,  arrowRect.Top + 3), 
							new Point(arrowRect.Left  + 3,  arrowRect.Top + 2), 
							new Point(arrowRect.Left  + 4,  arrowRect.Top + 2), 
						};
				}
				else
				{
					arrowPoints = new Point[] {
												  new Point(arrowRect.Left  + 9,  arrowRect.Top ), 
												  new Point(arrowRect.Left  + 9,  arrowRect.Top + 1), 


												  new Point(arrowRect.Left  + 8,  arrowRect.Top + 1), 
												  new Point(arrowRect.Left  + 8,  arrowRect.Top + 2), 
												  new Point(arrowRect.Left  + 7,  arrowRect.Top + 2), 
												  new Point(arrowRect.Left  + 7,  arrowRect.Top + 3), 
												  new Point(arrowRect.Left  + 6,  arrowRect.Top + 3), 
												  new Point(arrowRect.Left  + 6,  arrowRect.Top + 4), 
												  new Point(arrowRect.Left  + 5,  arrowRect.Top + 4), 
												  new Point(arrowRect.Left  + 5,  arrowRect.Top + 5), 
												  new Point(arrowRect.Left  + 4,  arrowRect.Top + 5), 
												  new Point(arrowRect.Left  + 4,  arrowRect.Top + 4), 
												  new Point(arrowRect.Left  + 3,  arrowRect.Top + 4), 
												  new Point(arrowRect.Left  + 3,  arrowRect.Top + 3), 
												  new Point(arrowRect.Left  + 2,  arrowRect.Top + 3), 
												  new Point(arrowRect.Left  + 2,  arrowRect.Top + 2), 
												  new Point(arrowRect.Left  + 1, arrowRect.Top + 2), 
												  new Point(arrowRect.Left  + 1, arrowRect.Top + 1), 
												  new Point(arrowRect.Left , arrowRect.Top ) 
											  };	
				}

				// The path is filled through a Region rather than filled directly. The path and
				// brush are not in using blocks, so they are disposed by hand after the fill.
				Drawing2D.GraphicsPath gp = new Drawing2D.GraphicsPath();
				gp.AddLines(arrowPoints);

				
                Brush brush = null;
                // Inactive arrows are filled with a flat ControlDark colour; active arrows get a
                // vertical two-colour gradient across the arrow box.
                if (eState == ButtonState.Inactive)
                    brush = new SolidBrush(SystemColors.ControlDark);
                else
                    brush = new Drawing2D.LinearGradientBrush(arrowRect,
                                                              Color.FromArgb(107, 125, 165),
                                                              Color.FromArgb(66, 73, 99), 
                                                              Drawing2D.LinearGradientMode.Vertical);

				// Working around GDI+ interpolation problem.
				using (Region region = new Region(gp))
				{
					gfxTarget.FillRegion(brush, region);
				}
				brush.Dispose();
				gp.Dispose();

				// A GroupBarBorderColor line is drawn along the top edge of the up button or the
				// bottom edge of the down button.
				using (Pen pen = new Pen(m_office2007ColorTable.GroupBarBorderColor))
				{
					if(bscrollup)
						gfxTarget.DrawLine(pen, new Point(rectScroll.Left, rectScroll.Top), new Point(rectScroll.Right, rectScroll.Top));
					else
						gfxTarget.DrawLine(pen, new Point(rectScroll.Left, rectScroll.Bottom), new Point(rectScroll.Right, rectScroll.Bottom));
				}

				return;
			}

			// The classic path draws through CMirroredDrawer, which supplies a virtual Graphics
			// and bounds for mirrored output. Because ButtonState is a flags enum, adding Flat to
			// eState combines the two states.
			ScrollButton sbtype= bscrollup ? ScrollButton.Up : ScrollButton.Down;
			// The issue here is DrawScrollButton() doesn't have a crispy, pleasing appearance.
			// When mirrored, the problem gets ugly, which encourages a GDI+ bitmapped solution.

			using( CMirroredDrawer mirror = new CMirroredDrawer( 
				gfxTarget,   // Target device context
				rectScroll,  // Bounds of item to be drawn
				mirrored ) ) // Caller want to show it mirrored
			{

				Graphics g = mirror.VirtualGfx;	    // Virtual device context to draw on
				Rectangle rcLocal = mirror.VirtualBounds;  // Virtual Rectangle to draw within

				// Maintains original style without mirroring, unless turned off by setting bFlatLook = true
				ControlPaint.DrawScrollButton(g, rcLocal, sbtype, 
					eState +
				(bFlatLook ? (int)ButtonState.Flat : 0) );

				// The inner border colour follows bdrStyle: ControlLightLight for Fixed3D,
				// ControlDark for FixedSingle, and Control for anything else.
				Color innerBorderColor = SystemColors.Control;
				if(bdrStyle == BorderStyle.Fixed3D)
					innerBorderColor = SystemColors.ControlLightLight;
				else if(bdrStyle == BorderStyle.FixedSingle)
					innerBorderColor = SystemColors.ControlDark;

				// Fix for making the item icon and text to be drawn at proper position. 
				GroupBarItem gbi = activeItemsList[nSelectedItem] as GroupBarItem;

				Color outerBorderColor = SystemColors.Control;
				// ControlPaint.DrawBorder takes edges in left, top, right, bottom order. In every
				// call the left edge is skipped and the right edge uses innerBorderColor. The up
				// button's bottom edge takes the selected item's top client border colour. Its top
				// edge is drawn in ControlDark only when there is a border and the first item is
				// selected.
				if(bscrollup)
				{
					// For windows xp style we need to show the upper border line for first item in case we are 
					// scrolling upwards. Description in FB:379135
					if(this.bdrStyle != BorderStyle.None && nSelectedItem == 0)
						ControlPaint.DrawBorder(g, rcLocal, 
													System.Drawing.Color.Empty, 0, ButtonBorderStyle.None,
													System.Drawing.SystemColors.ControlDark, 1, ButtonBorderStyle.Solid, //outer
													innerBorderColor, 1, ButtonBorderStyle.Solid,                          //inner
													gbi.ClientBorderColors.Top, 1, ButtonBorderStyle.Solid);                     
					else
						ControlPaint.DrawBorder(g, rcLocal, 
													System.Drawing.Color.Empty, 0, ButtonBorderStyle.None,
													System.Drawing.Color.Empty, 0, ButtonBorderStyle.None, //outer
													innerBorderColor, 1, ButtonBorderStyle.Solid,                 //inner
													gbi.ClientBorderColors.Top, 1, ButtonBorderStyle.Solid); 
				}
				else
				{
					// For windows xp style we need to show border line for the last two item in case we are 
					// scrolling downwards. Description in FB:379135
					if((nSelectedItem + 1) == activeItemsList.Count || (nSelectedItem + 1) == (activeItemsList.Count - 1))
					{
						// The down button's top edge takes the selected item's bottom client
						// border colour. Its bottom edge gets the border-style colour only when
						// the last or second-to-last item is selected; otherwise it stays Control,
						// which is the only difference between the two calls.
						if(bdrStyle == BorderStyle.Fixed3D)
						   outerBorderColor = SystemColors.ControlLightLight;
						else if(bdrStyle == BorderStyle.FixedSingle)
							outerBorderColor = SystemColors.ControlDark;

						ControlPaint.DrawBorder(g, rcLocal, 
							System.Drawing.Color.Empty, 0, ButtonBorderStyle.None,
							gbi.ClientBorderColors.Bottom, 1, ButtonBorderStyle.Solid, //outer
							innerBorderColor, 1, ButtonBorderStyle.Solid, //inner
							outerBorderColor, 1, ButtonBorderStyle.Solid);  
					}
					else
						ControlPaint.DrawBorder(g, rcLocal, 
							System.Drawing.Color.Empty, 0, ButtonBorderStyle.None,
							gbi.ClientBorderColors.Bottom, 1, ButtonBorderStyle.Solid, //outer
							innerBorderColor, 1, ButtonBorderStyle.Solid,                              //inner
							outerBorderColor, 1, ButtonBorderStyle.Solid);   
				}
			}

		}

		/// <summary>
		/// Gets the background brush
		/// </summary>
		private Brush GetBackgroundBrush(Rectangle rect, ButtonState state)
		{
			// Returns null for any style other than Office2007. A hot scroll button takes priority
			// over the pushed state, and an inactive button uses one fixed colour at both ends, so
			// it shows no gradient.
			Drawing2D.LinearGradientBrush theBrush = null;
			Color colorTop = Color.Empty;
			Color colorBottom = Color.Empty;
			if(vStyle == VisualStyle.Office2007)
			{
				Drawing2D.Blend blend = new Drawing2D.Blend();

				if(state != ButtonState.Inactive)
				{
					if(eButtonsState == ButtonsState.ScrollDownHot ||
						eButtonsState == ButtonsState.ScrollUpHot)
					{
						colorTop = m_office2007ColorTable.GroupBarHighlightColorLight;
						colorBottom = m_office2007ColorTable.GroupBarHighlightColorDark;
					}
					else if(state == ButtonState.Pushed)
					{
						colorTop = m_office2007ColorTable.GroupBarSelectedColorLight;
						colorBottom = m_office2007ColorTable.GroupBarSelectedColorDark;
					}
					else if(state == ButtonState.Normal)
					{
						colorTop = m_office2007ColorTable.GroupBarItemColorLight;
						colorBottom = m_office2007ColorTable.GroupBarItemColorDark;
					}
				}
				else if(state == ButtonState.Inactive)
				{
					colorTop = Color.FromArgb(236,233,216);
					colorBottom = colorTop;
				}

				// Blend factor 0 is colorTop and 1 is colorBottom. The gradient reaches halfway at
				// 40% of the height, jumps to full colorBottom just after, and returns to halfway
				// at the bottom, giving two bands.
				blend.Positions = new float[]{0.0f, 0.4f, 0.401f, 1.0f};
				blend.Factors = new float[]{0.0f, 0.5f, 1.0f, 0.5f};

				theBrush = new Drawing2D.LinearGradientBrush(rect,
					colorTop,
					colorBottom,
					Drawing2D.LinearGradientMode.Vertical);

				theBrush.Blend = blend;
			}
			return theBrush;
		}

		[DocumentationExcludeAttribute]
		protected virtual void DrawNavigationPane(Graphics gph)
		{
			// Bounds are computed once and passed to the chosen painter. Active theming takes
			// precedence over vStyle, and the OfficeXP painter handles every remaining style.
			Rectangle rcbounds = this.GetBoundedRectangle();
			if (XPThemes.IsThemedOS && XPThemes.IsThemeActive && this.UseThemedDrawing)
				DrawNavigationPaneThemed(gph, rcbounds);
			else if (VisualStyle.Office2003 == vStyle)
				DrawNavigationPaneOffice2003(gph, rcbounds);
			else if (VisualStyle.Office2007 == vStyle)
				DrawNavigationPaneOffice2007(gph, rcbounds);
			else
				DrawNavigationPaneOfficeXP(gph, rcbounds);
		}

		[DocumentationExcludeAttribute]
		protected virtual void DrawNavigationPaneThemed(Graphics gph, Rectangle rcbounds)
		{
			// Theme flipping is turned off because mirroring is handled by placing the buttons by
			// hand below.
			Rectangle rcbutton = this.GetDropDownButtonRectangle();

			bool mirrored = this.GetIsMirrored();

			// disable flipping for themed drawing.
			this.tdButton.DrawMirrored = false;

			// The dropdown button uses states 1, 2 and 3 of part 1 for normal, hot and pushed.
			// When pushed, the glyph is shifted one pixel, and the offset is then undone so
			// rcbutton stays the dropdown rectangle used for layout.
			if (ShowChevron)
			{
				// draw the dropdown button.
				if (eButtonsState == ButtonsState.DropDownButtonHot)
				{
					this.tdButton.DrawThemeBackground(gph, 1, 2, rcbutton);
					this.DrawDropdownButton(gph, rcbutton, mirrored);
				}
				else if (eButtonsState == ButtonsState.DropDownButtonPushed)
				{
					this.tdButton.DrawThemeBackground(gph, 1, 3, rcbutton);
					rcbutton.Offset((mirrored) ? -1 : 1, 1);
					this.DrawDropdownButton(gph, rcbutton, mirrored);
					rcbutton.Offset((mirrored) ? 1 : -1, -1);
				}
				else
				{
					this.tdButton.DrawThemeBackground(gph, 1, 1, rcbutton);
					this.DrawDropdownButton(gph, rcbutton, mirrored);
				}
			}

			// Without mirroring, pane buttons end at the dropdown button's left edge, or at the
			// bounds' right edge with no chevron. For example, three buttons 24 wide and a chevron
			// at X = 200 start at 128 and step right. When mirrored, they start past the chevron
			// plus width times count minus one, and step left.
			Rectangle rctmpbutton = rcbutton;

			rctmpbutton.Width = this.nNavigationButtonWidth;
			if (mirrored)
			{
				int ndropbtnwidth = (ShowChevron) ? rcbutton.Width : 0;

				rctmpbutton.X += ndropbtnwidth + (this.nNavigationButtonWidth * (alNavPaneItems.Count - 1));
			}
			else
			{
				int n = (ShowChevron) ? rctmpbutton.X : rcbounds.Right;

				rctmpbutton.X = n - (this.nNavigationButtonWidth * alNavPaneItems.Count);
			}

			// draw the individual items
			if (!Collapsed)
			{
				foreach (GroupBarItem gbi in alNavPaneItems)
				{
					// Only items with an image for their current mode get a themed background and
					// icon. Other items leave an empty slot, though X still advances past them.
					if ((gbi.LargeImageMode == true && (gbi.NavigationPaneImage != null || gbi.Image != null))
						|| (gbi.LargeImageMode == false && (gbi.NavigationPaneIcon != null || gbi.Icon != null)))
					{
						// A highlighted item is drawn hot before the selected check, so hovering
						// over the selected item shows it hot rather than pressed.
						int nb = activeItemsList.IndexOf(gbi);
						if (this.bHighlight && nb == nHighlightItem)
							this.tdButton.DrawThemeBackground(gph, 1, 2, rctmpbutton);
						else if (nb == nSelectedItem)
							this.tdButton.DrawThemeBackground(gph, 1, 3, rctmpbutton);
						else 
							this.tdButton.DrawThemeBackground(gph, 1, 1, rctmpbutton);

						DrawNevigationItemIcon(gph, gbi, rctmpbutton);
					}

					rctmpbutton.X += (mirrored) ? -nNavigationButtonWidth :
						nNavigationButtonWidth;
				}
			}
		}

		/// <summary>
		/// Centres a c_nIconSize square in the button and prefers NavigationPaneImage or
		/// NavigationPaneIcon over Image or Icon. Icon rendering modes other than the two handled
		/// here draw nothing. In Default mode the icon is converted to a temporary bitmap, which is
		/// disposed right after drawing.
		/// </summary>
		protected virtual void DrawNevigationItemIcon(Graphics gph, GroupBarItem item, Rectangle rcbutton)
		{
			// With a 24 by 20 button at (10, 5) and an icon size of 16, the icon square starts at
			// (14, 7).
			Rectangle rcicon = new Rectangle(rcbutton.Left + (rcbutton.Width- c_nIconSize) / 2,
				rcbutton.Top + (rcbutton.Height  - c_nIconSize) / 2, c_nIconSize, c_nIconSize);
			
			if (item.LargeImageMode)
			{
				Image image = null;
				if(item.NavigationPaneImage != null)
				{
					image = item.NavigationPaneImage;
				}
				else
				{
					image = item.Image;
				}
				if(image != null)
				{
					RectangleF imgRect= new RectangleF(0,0,image.Width,image.Height);
					// Draw the image stuffs
					DrawImageStateHelper(gph,image,rcicon,imgRect,item.Enabled);
				
				}
			}
			else
			{
				Icon icon = null; 
				if (item.NavigationPaneIcon != null)
				{
					icon = item.NavigationPaneIcon;
				}
				else
				{
					icon = item.Icon;
				}
				if (icon != null)
				{
					if (m_IconRenderingMode == IconRenderingMode.SystemIconsGDIPlus)
						DrawIconStateHelper(gph, icon, rcicon, item.Enabled, item);
					else if (m_IconRenderingMode == IconRenderingMode.Default)
					{
						using (Bitmap bmp = icon.ToBitmap())
							DrawImageStateHelper(gph, bmp, rcicon, new Rectangle(0, 0, bmp.Width, bmp.Height), item.Enabled);
					}
				}

			}
		}
		[DocumentationExcludeAttribute]
		protected virtual void DrawNavigationPaneOffice2003(Graphics gph, Rectangle rcbounds)
		{
			// The pane is a strip nNavigationPaneHeight tall at the bottom of the bounds, filled
			// with a vertical menu-margin gradient before anything else is drawn.
			Rectangle rcpane = new Rectangle(rcbounds.Left,
				rcbounds.Bottom - this.nNavigationPaneHeight,
				rcbounds.Width,
				this.nNavigationPaneHeight);

			bool bMirrored = GetIsMirrored();

			// draw the background.
			Drawing2D.LinearGradientBrush backgroundBrush = new Drawing2D.LinearGradientBrush(rcpane,
				Office2003Colors.MenuMarginColorLight,
				Office2003Colors.MenuMarginColorDark,
				Drawing2D.LinearGradientMode.Vertical);

			gph.FillRectangle(backgroundBrush, rcpane);
			backgroundBrush.Dispose();

			Rectangle rcbutton = GetDropDownButtonRectangle();

			// A hot dropdown gets the highlight gradient, a pushed one gets the reversed
			// selected-highlight gradient, and a normal one shows only the pane background. The
			// glyph is drawn in every case.
			if (ShowChevron)
			{
				// draw the dropdown button.
				if (eButtonsState == ButtonsState.DropDownButtonHot)
				{
					Drawing2D.LinearGradientBrush bktmpbkhot = new Drawing2D.LinearGradientBrush(rcbutton,
						Office2003Colors.GroupBarHighlightColorLight,
						Office2003Colors.GroupBarHighlightColorDark,
						Drawing2D.LinearGradientMode.Vertical);

					gph.FillRectangle(bktmpbkhot, rcbutton);
					bktmpbkhot.Dispose();
				}
				else if (eButtonsState == ButtonsState.DropDownButtonPushed)
				{
					Drawing2D.LinearGradientBrush bktmpbkpush = null;

						bktmpbkpush = new Drawing2D.LinearGradientBrush(rcbutton,
							Office2003Colors.GroupBarSelectedHighlightColorDark,
							Office2003Colors.GroupBarSelectedHighlightColorLight,
							Drawing2D.LinearGradientMode.Vertical);

					gph.FillRectangle(bktmpbkpush, rcbutton);
					bktmpbkpush.Dispose();
				}

				DrawDropdownButton(gph, rcbutton, bMirrored);
			}

			// Button positions follow the same layout as the themed painter: packed against the
			// dropdown button, stepping right, or stepping left when mirrored.
			Rectangle rctmpbutton = rcbutton;

			rctmpbutton.Width = this.nNavigationButtonWidth;
			if (bMirrored)
			{
				int ndropbtnwidth = (ShowChevron) ? rcbutton.Width : 0;

				rctmpbutton.X += ndropbtnwidth + (this.nNavigationButtonWidth * (alNavPaneItems.Count - 1));
			}
			else
			{
				int n = (ShowChevron) ? rctmpbutton.X : rcbounds.Right;

				rctmpbutton.X = n - (this.nNavigationButtonWidth * alNavPaneItems.Count);
			}

			// draw the individual items
			if (!Collapsed)
			{
				// Unlike the themed painter, every pane item gets an icon call. A selected item
				// takes a reversed pressed gradient when it is also hovered, and the selected
				// gradient otherwise. A hovered unselected item takes the reversed gradient while
				// pushed, and the highlight gradient otherwise.
				foreach (GroupBarItem gbi in alNavPaneItems)
				{
					int nb = activeItemsList.IndexOf(gbi);
					if (nb == nSelectedItem)
					{
						Drawing2D.LinearGradientBrush bkselected = null;
						if (bHighlight && nb == nHighlightItem)
						{
							bkselected = new Drawing2D.LinearGradientBrush(rctmpbutton,
								Office2003Colors.GroupBarSelectedHighlightColorDark,
								Office2003Colors.GroupBarSelectedHighlightColorLight,
								Drawing2D.LinearGradientMode.Vertical);
						}
						else
							bkselected = new Drawing2D.LinearGradientBrush(rctmpbutton,
								Office2003Colors.GroupBarSelectedColorLight,
								Office2003Colors.GroupBarSelectedColorDark,
								Drawing2D.LinearGradientMode.Vertical);


						gph.FillRectangle(bkselected, rctmpbutton);
						bkselected.Dispose();
					}
					else if (bHighlight && nb == nHighlightItem)
					{
						Drawing2D.LinearGradientBrush bkhighlight = null;
						if (this.eButtonsState == ButtonsState.GroupBarItemPushed)
						{
							bkhighlight = new Drawing2D.LinearGradientBrush(rctmpbutton,
								Office2003Colors.GroupBarSelectedHighlightColorDark,
								Office2003Colors.GroupBarSelectedHighlightColorLight,
								Drawing2D.LinearGradientMode.Vertical);
						}
						else
							bkhighlight = new Drawing2D.LinearGradientBrush(rctmpbutton,
								Office2003Colors.GroupBarHighlightColorLight,
								Office2003Colors.GroupBarHighlightColorDark,
								Drawing2D.LinearGradientMode.Vertical);


						gph.FillRectangle(bkhighlight, rctmpbutton);
						bkhighlight.Dispose();
					}

					DrawNevigationItemIcon(gph, gbi, rctmpbutton);

					rctmpbutton.X += (bMirrored) ? -nNavigationButtonWidth :
						nNavigationButtonWidth;

				}
			}

			// draw the tool bar top border.
			Pen pentopborder = new Pen(Office2003Colors.CommandBarDropDownColorDark, 1f);

			// The pane's top border is drawn last, so it sits above the background and the
			// buttons; it spans the pane width minus one pixel.
			gph.DrawLine(pentopborder,
				new Point(rcpane.Left, rcpane.Top),
				new Point(rcpane.Right - 1, rcpane.Top));

			pentopborder.Dispose();
		}
		#endregion Overridables
	}
}
