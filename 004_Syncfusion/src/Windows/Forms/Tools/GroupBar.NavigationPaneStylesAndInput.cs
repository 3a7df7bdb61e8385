/*
 * Paints the bottom navigation pane of a GroupBar in two visual styles, and routes keyboard,
 * mouse, child-control and drag input to group selection, scroll buttons, the splitter and the
 * collapse button. Both pane painters place one fixed-width button per entry of alNavPaneItems
 * next to the chevron rectangle from GetDropDownButtonRectangle, and both hand the chevron glyph
 * to DrawDropdownButton. The fields eButtonsState, nHighlightItem, nSelectedItem and bHighlight
 * link input to painting: the mouse handlers set them and invalidate, and the painters read them
 * to choose gradients or button states. Hit testing for clicks, context menus and drag hover goes
 * through GetGroupBarItemBounds, and when integrated scrolling is on, the bounds of the selected
 * group and the one after it are narrowed. A left click spans two calls: OnMouseDown records the
 * pressed item, and OnMouseUp selects it only if the press started on a group item.
 */
namespace Syncfusion.Windows.Forms.Tools
{
    #region Using directives
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.ComponentModel;
    using System.Drawing.Design; 
    using System.Drawing.Drawing2D;
    using System.Windows.Forms.Design;
    using Syncfusion.Documentation;
    using Syncfusion.Windows.Forms;
    using Syncfusion.Windows.Forms.Tools.Design;
    using System.ComponentModel.Design;
    #endregion

    /// <summary>
    /// Displays a set of related controls as selectable groups or tabs.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The <b>GroupBar</b> control is a container for <see cref="GroupBarItem"></see>s, 
    /// with each item displaying an associated client. By selecting a group bar item, its associated client
    /// will displayed. You can also vertically resize groups by dragging the splitter between two groups. 
    /// If the client control contained by the group is larger than the bounds it has available for display,
    /// it can be scrolled into view using an integrated scrollbar.
    /// </para>
    /// <para>
    /// For interactive display and management of groups in a group bar control, use the 
    /// <see cref="GroupBarDesigner">GroupBar Designer</see>. You can add, remove, and 
    /// rearrange groups with the designer.
    /// </para>
    /// </remarks>
	public partial class GroupBar : Control, IIntegratedScrollContainer, IGroupBarDesignerInvoke, ISupportInitialize
	{

		#region Drawing / Painting

		[DocumentationExcludeAttribute]
		protected virtual void DrawNavigationPaneOffice2007(Graphics gph, Rectangle rcbounds)
		{
			// The pane is a strip nNavigationPaneHeight tall along the bottom edge of rcbounds;
			// with a bottom of 400 and a height of 32 it covers y 368 to 400 at full width.
			Rectangle rectNavigationPanel = new Rectangle(
				rcbounds.Left,
				rcbounds.Bottom - nNavigationPaneHeight,
				rcbounds.Width,
				nNavigationPaneHeight);
			bool IsMirrored = GetIsMirrored();

			LinearGradientBrush brNavigationPanel = 
				new LinearGradientBrush(rectNavigationPanel,
										m_office2007ColorTable.GroupBarItemColorLight,
										m_office2007ColorTable.GroupBarItemColorDark,
										LinearGradientMode.Vertical);

			// Blend factors give the share of the dark end colour at each position. The top is
			// pure light, 40% of the height is 60% dark, 40.1% jumps to full dark, and the bottom
			// eases back to 60%, so the fill splits into two tones at 40%.
			Blend blend = new Blend();
			blend.Positions   = new float[] {0.0f, 0.4f, 0.401f, 1.0f};
			blend.Factors = new float[] {0.0f, 0.6f, 1.0f, 0.6f};

			brNavigationPanel.Blend = blend;
			gph.FillRectangle(brNavigationPanel, rectNavigationPanel);
			brNavigationPanel.Dispose();
			
			Rectangle rcPageDnButton = GetDropDownButtonRectangle();
			
			if (ShowChevron)
			{
				// highlighting switch button
				if(eButtonsState == ButtonsState.DropDownButtonHot)
				{
					// The hot chevron reuses the pane's blend but with the highlight colour pair,
					// filled before the glyph so the glyph stays visible.
					LinearGradientBrush brHighlightButton = 
						new LinearGradientBrush(rcPageDnButton,
												m_office2007ColorTable.GroupBarHighlightColorLight,
												m_office2007ColorTable.GroupBarHighlightColorDark,
												LinearGradientMode.Vertical);

					blend = new Blend();
					blend.Positions   = new float[] {0.0f, 0.4f, 0.401f, 1.0f};
					blend.Factors = new float[] {0.0f, 0.6f, 1.0f, 0.6f};

					brHighlightButton.Blend = blend;
					gph.FillRectangle(brHighlightButton, rcPageDnButton);
					brHighlightButton.Dispose();
				}
				
				// pressed state for page dn button
				if(eButtonsState == ButtonsState.DropDownButtonPushed)
				{
					LinearGradientBrush brHighlightButton = 
						new LinearGradientBrush(rcPageDnButton,
												m_office2007ColorTable.GroupBarSelectedHighlightColorLight,
												m_office2007ColorTable.GroupBarSelectedHighlightColorDark,
												LinearGradientMode.Vertical);

					blend = new Blend();
					blend.Positions   = new float[] {0.0f, 0.4f, 0.401f, 1.0f};
					// The pushed blend starts at 0.2 and ends at 0.0, unlike the hot one, so the
					// pressed chevron is slightly darker at the top and fades to the pure light
					// colour at the bottom.
					blend.Factors = new float[] {0.2f, 0.6f, 1.0f, 0.0f};

					brHighlightButton.Blend = blend;
					gph.FillRectangle(brHighlightButton, rcPageDnButton);
					brHighlightButton.Dispose();
				}

				DrawDropdownButton(gph, rcPageDnButton, IsMirrored);
			}		

			// buttons
			Rectangle rcItem = rcPageDnButton;
			// rcItem starts as a copy of the chevron rectangle, so every item button takes its Y
			// and height from it even when ShowChevron is false; only the width is replaced.
			rcItem.Width = nNavigationButtonWidth;

			if (IsMirrored)
			{
				// Mirrored layout fills from the right edge inward. With the chevron at X 0, width
				// 20, a button width of 24 and 3 items, the first button lands at 0+20+48 = 68,
				// and later ones step left to 44 and 20.
				int iXButtonOffset = ShowChevron ? rcPageDnButton.Width : 0;
				rcItem.X += iXButtonOffset + nNavigationButtonWidth*(alNavPaneItems.Count-1); 
			}
			else
			{
				int iRightValue = ShowChevron ? rcItem.X : rcbounds.Right;
				// Unmirrored layout ends the button row at the chevron's left edge, or at the
				// right edge of rcbounds without a chevron. With that edge at 200, width 24 and 3
				// items, buttons sit at 128, 152 and 176.
				rcItem.X = iRightValue - nNavigationButtonWidth*(alNavPaneItems.Count);
			}

			// While collapsed no item buttons are painted, but the pane background and top border
			// still are.
			if (!Collapsed)
			{			
				foreach(GroupBarItem groupItem in this.alNavPaneItems)
				{
					// Selection and highlight indices refer to activeItemsList, so each navigation
					// pane item is translated to its position there before comparing.
					int i = this.activeItemsList.IndexOf( groupItem );

					if( i == nSelectedItem )
					{
                        LinearGradientBrush brItem = null;
						// A selected item that is also hovered gets the selected-highlight
						// colours; otherwise it gets the plain selected colours. Both use the same
						// blend.
						if(bHighlight && (i == nHighlightItem) )
						{
							brItem = new LinearGradientBrush(rcItem,
								m_office2007ColorTable.GroupBarSelectedHighlightColorLight,
								m_office2007ColorTable.GroupBarSelectedHighlightColorDark ,
								LinearGradientMode.Vertical);

							blend = new Blend();
							blend.Positions   = new float[] {0.0f, 0.4f, 0.401f, 1.0f};
							blend.Factors = new float[] {0.2f, 0.6f, 1.0f, 0.0f};
                        
						}
						else
						{
							brItem = new LinearGradientBrush(rcItem,
								m_office2007ColorTable.GroupBarSelectedColorLight,
								m_office2007ColorTable.GroupBarSelectedColorDark ,
								LinearGradientMode.Vertical);

							blend = new Blend();
							blend.Positions   = new float[] {0.0f, 0.4f, 0.401f, 1.0f};
							blend.Factors = new float[] {0.2f, 0.6f, 1.0f, 0.0f};
						}
						brItem.Blend = blend;
						gph.FillRectangle(brItem, rcItem);
						brItem.Dispose();
					}
					else if(bHighlight && (i == nHighlightItem))
					{
						LinearGradientBrush brItem = null;
						// A hovered, unselected item looks pressed while a group item is pushed,
						// and otherwise uses the hot colours with the lighter pane blend.
						if (eButtonsState == ButtonsState.GroupBarItemPushed)
						{
							brItem = new LinearGradientBrush(rcItem,
								m_office2007ColorTable.GroupBarSelectedHighlightColorLight,
								m_office2007ColorTable.GroupBarSelectedHighlightColorDark ,
								LinearGradientMode.Vertical);

							blend = new Blend();
							blend.Positions   = new float[] {0.0f, 0.4f, 0.401f, 1.0f};
							blend.Factors = new float[] {0.2f, 0.6f, 1.0f, 0.0f};
						}
						else
						{
							brItem = new LinearGradientBrush(rcItem,
								m_office2007ColorTable.GroupBarHighlightColorLight,
								m_office2007ColorTable.GroupBarHighlightColorDark ,
								LinearGradientMode.Vertical);

							blend = new Blend();
							blend.Positions   = new float[] {0.0f, 0.4f, 0.401f, 1.0f};
							blend.Factors = new float[] {0.0f, 0.6f, 1.0f, 0.6f};
						}
						
						brItem.Blend = blend;
						gph.FillRectangle(brItem, rcItem);
						brItem.Dispose();
					}
                    
					// The icon is drawn for every item, including items that got no background
					// fill.
					DrawNevigationItemIcon(gph, groupItem, rcItem);

					// Advance one button slot in the direction that matches the layout chosen
					// above.
					rcItem.X +=		(IsMirrored) ? -nNavigationButtonWidth : nNavigationButtonWidth;
				}	
			}

			
			// border top
			{
				// The one-pixel top border is drawn last, so it lies over the gradient and any
				// button fills that reach the pane's top.
				Pen penBorder = new Pen(m_office2007ColorTable.GroupBarBorderColor, 1);
				gph.DrawLine(penBorder, new Point(rectNavigationPanel.Left , rectNavigationPanel.Top),
					new Point(rectNavigationPanel.Right - 1, rectNavigationPanel.Top));
				penBorder.Dispose();
			}
		}

		[DocumentationExcludeAttribute]
		protected virtual void DrawNavigationPaneOfficeXP(Graphics gph, Rectangle rcbounds)
		{
			Rectangle rcPageDnButton = GetDropDownButtonRectangle();
			// The chevron bevel looks sunken only while it is pushed.
			ButtonState stateBevel = (eButtonsState == ButtonsState.DropDownButtonPushed) ? ButtonState.Pushed : ButtonState.Normal;
			bool IsMirrored = GetIsMirrored();
			if(ShowChevron)
			{
				// The chevron is painted through the drawer's VirtualGfx and VirtualBounds rather
				// than gph directly, with IsMirrored passed in.
				using (Syncfusion.Drawing.CMirroredDrawer  mirroredDrawer = new Syncfusion.Drawing.CMirroredDrawer(gph, rcPageDnButton, IsMirrored))
				{
					Graphics virtualGfx = mirroredDrawer.VirtualGfx;
					Rectangle virtualBounds = mirroredDrawer.VirtualBounds;
			
					ControlPaint.DrawButton(virtualGfx, virtualBounds, stateBevel | (bFlatLook ? ButtonState.Flat : ButtonState.Normal));
				
					if(eButtonsState == ButtonsState.DropDownButtonHot || eButtonsState == ButtonsState.DropDownButtonPushed)
					{
						// The rectangle is shortened by one pixel on each axis so the raised right
						// and bottom edges fall inside the button.
						Rectangle virtualRight = new Rectangle(virtualBounds.Left, virtualBounds.Top, virtualBounds.Width - 1, virtualBounds.Height -1);
						ControlPaint.DrawBorder3D(virtualGfx, virtualRight, Border3DStyle.Raised, Border3DSide.Right | Border3DSide.Bottom);
					}
				}
		
				if(eButtonsState == ButtonsState.DropDownButtonPushed)
				{
					// When pushed, the glyph shifts one pixel down and one pixel outward (left
					// when mirrored) to look pressed. The offset is undone afterwards because
					// rcPageDnButton is reused below to place the item buttons.
					rcPageDnButton.Offset(IsMirrored ? -1 : 1, 1);
					DrawDropdownButton(gph, rcPageDnButton, IsMirrored);
					rcPageDnButton.Offset(IsMirrored ? 1 : -1, -1);
				}
				else
				{					
					DrawDropdownButton(gph, rcPageDnButton, IsMirrored);
				}
			}		

			// buttons
			Rectangle rcItem = rcPageDnButton;
			rcItem.Width = nNavigationButtonWidth;

			if (IsMirrored)
			{
				int iXButtonOffset = ShowChevron ? rcPageDnButton.Width : 0;
				rcItem.X += iXButtonOffset + nNavigationButtonWidth*(alNavPaneItems.Count-1); 
			}
			else
			{
				int iRightValue = ShowChevron ? rcItem.X : rcbounds.Right;
				rcItem.X = iRightValue - nNavigationButtonWidth*(alNavPaneItems.Count);
			}
			
			if (!Collapsed)
			{
				foreach(GroupBarItem groupItem in this.alNavPaneItems)
				{
					// Only items that have an image suited to their LargeImageMode get a button
					// and icon. The X step below still runs for the others, so each item keeps its
					// slot.
					if((groupItem.LargeImageMode && (groupItem.NavigationPaneImage != null || groupItem.Image != null)) || (!groupItem.LargeImageMode && (groupItem.NavigationPaneIcon != null || groupItem.Icon != null)))
					{
						int i = this.activeItemsList.IndexOf( groupItem );

						// A button looks pushed when the mouse is pressing it or when it is the
						// selected group.
						bool bPressed = (nHighlightItem == i && eButtonsState == ButtonsState.GroupBarItemPushed) || (nSelectedItem == i);
					
						ButtonState state = bPressed ? ButtonState.Pushed : ButtonState.Normal;

						if(bFlatLook)
							state |= ButtonState.Flat;

						// Flat and inactive flags are combined with the pushed or normal state, so
						// a disabled selected item is drawn pushed and inactive.
						if(!groupItem.Enabled)
							state |= ButtonState.Inactive;
					
						using (Syncfusion.Drawing.CMirroredDrawer mirroredDrawer = new Syncfusion.Drawing.CMirroredDrawer(gph, rcItem, IsMirrored))
						{
							ControlPaint.DrawButton(mirroredDrawer.VirtualGfx, mirroredDrawer.VirtualBounds, state);
						}
					
						DrawNevigationItemIcon(gph, groupItem, rcItem);
					}
					
					rcItem.X +=  (IsMirrored) ? -nNavigationButtonWidth : nNavigationButtonWidth;
				}
			}

			// item highlight border
			if(bBarHighlight && bHighlight && nHighlightItem >= 0 && alNavPaneItems.Contains(this.activeItemsList[nHighlightItem]))
			{
				// Reached only when bar highlighting is on, an item is hovered, and that item
				// appears in the navigation pane; nHighlightItem >= 0 is tested first so the list
				// index is valid.
				Rectangle itemBounds = this.GetGroupBarItemBounds( nHighlightItem);
				
				// The border rectangle is narrowed and shortened by one pixel so the raised edge
				// stays inside the bounds; when mirrored it is also shifted right by one.
				itemBounds.Width -= 1; 
				itemBounds.Height -= 1; 
				if(IsMirrored)
					itemBounds.X += 1;

				using (Syncfusion.Drawing.CMirroredDrawer mirroredDrawer = new Syncfusion.Drawing.CMirroredDrawer(gph, itemBounds, IsMirrored))
				{
					ControlPaint.DrawBorder3D(mirroredDrawer.VirtualGfx, mirroredDrawer.VirtualBounds, Border3DStyle.Raised, Border3DSide.Right | Border3DSide.Bottom);
				}
			}
		}

		/// <summary>
		/// Draws only the chevron glyph; the background and bevel come from the calling pane
		/// painter. Offsets are measured from the left and bottom of the virtual bounds.
		/// </summary>
		protected virtual void DrawDropdownButton(Graphics gph, Rectangle rcbutton, bool bIsMirrored)
		{
			// Returns early when ShowChevron is false, so callers need not check it.
			if (!ShowChevron) return;

			using (Syncfusion.Drawing.CMirroredDrawer  mirroredDrawer = new Syncfusion.Drawing.CMirroredDrawer(gph, rcbutton, bIsMirrored))
			{
				Graphics virtualGfx = mirroredDrawer.VirtualGfx;
				Rectangle virtualBounds = mirroredDrawer.VirtualBounds;

				if(this.vStyle != VisualStyle.Office2007)
				{
					// Draws two 4x5 chevrons side by side. Each has five one-pixel-high rows
					// indented 0, 1, 2, 1 and 0 pixels, so it points right; the first starts at
					// Left+6 and the second at Left+10.
					Rectangle rcChevronGlyph = new Rectangle(virtualBounds.Left + 6 , virtualBounds.Bottom - 23, 4, 5);
					int left = rcChevronGlyph.Left;
					for (int i = 0; i < 2; i++)
					{
						virtualGfx.DrawLine(SystemPens.ControlText, new Point(left, rcChevronGlyph.Top), new Point(left + 1, rcChevronGlyph.Top));
						virtualGfx.DrawLine(SystemPens.ControlText, new Point(left + 1, rcChevronGlyph.Top + 1), new Point(left + 2, rcChevronGlyph.Top + 1));
						virtualGfx.DrawLine(SystemPens.ControlText, new Point(left + 2, rcChevronGlyph.Top + 2), new Point(left + 3, rcChevronGlyph.Top + 2));
						virtualGfx.DrawLine(SystemPens.ControlText, new Point(left + 1, rcChevronGlyph.Top + 3), new Point(left + 2, rcChevronGlyph.Top + 3));
						virtualGfx.DrawLine(SystemPens.ControlText, new Point(left, rcChevronGlyph.Top + 4), new Point(left + 1, rcChevronGlyph.Top + 4));

						left = rcChevronGlyph.Left + 4;
					}
			
					// A 5x3 down-pointing triangle drawn 12 pixels above the bottom, filled as a
					// region from a closed path.
					Rectangle rcArrow = new Rectangle( virtualBounds.Left + 7 , virtualBounds.Bottom - 12, 5, 3);

					Point[] points = new Point[]
							{
								new Point(rcArrow.Left, rcArrow.Top),
								new Point(rcArrow.Right, rcArrow.Top),
								new Point(rcArrow.Left + 2, rcArrow.Bottom),
								new Point(rcArrow.Left, rcArrow.Top)
							};

					GraphicsPath path = new GraphicsPath();
					path.AddLines(points);
					using (Region region = new Region(path))
						virtualGfx.FillRegion(SystemBrushes.ControlText, region);
					path.Dispose();
				}
				else
				{
					// In the Office2007 style a white 5x4 triangle is filled first, then a
					// coloured 5x3 triangle at the same origin on top, so a one-pixel white edge
					// shows under the coloured one.
					Rectangle rcArrowShapeWhite = new Rectangle( virtualBounds.Left + 8 , virtualBounds.Bottom - 18, 5, 4);
					Point[] pointsArrowShapeWhite = null;
					// When mirrored, the tip is at Left+3 instead of Left+2, for both the white
					// and the coloured triangle.
					if(!bIsMirrored)
					{
						pointsArrowShapeWhite = new Point[]
								{
									new Point(rcArrowShapeWhite.Left, rcArrowShapeWhite.Top),
									new Point(rcArrowShapeWhite.Right, rcArrowShapeWhite.Top),
									new Point(rcArrowShapeWhite.Right, rcArrowShapeWhite.Top + 1),
									new Point(rcArrowShapeWhite.Left + 2, rcArrowShapeWhite.Bottom),
									new Point(rcArrowShapeWhite.Left, rcArrowShapeWhite.Top + 1),
									new Point(rcArrowShapeWhite.Left, rcArrowShapeWhite.Top)
								};
					}
					else
					{
						pointsArrowShapeWhite = new Point[]
								{
									new Point(rcArrowShapeWhite.Left, rcArrowShapeWhite.Top),
									new Point(rcArrowShapeWhite.Right, rcArrowShapeWhite.Top),
									new Point(rcArrowShapeWhite.Right, rcArrowShapeWhite.Top + 1),
									new Point(rcArrowShapeWhite.Left + 3, rcArrowShapeWhite.Bottom),
									new Point(rcArrowShapeWhite.Left, rcArrowShapeWhite.Top + 1),
									new Point(rcArrowShapeWhite.Left, rcArrowShapeWhite.Top)
								};
					}
					GraphicsPath pathWhite = new GraphicsPath();
					pathWhite.AddLines(pointsArrowShapeWhite);
					using (Region regionWhite = new Region(pathWhite))
						virtualGfx.FillRegion(Brushes.White, regionWhite);
					pathWhite.Dispose();
				
					Rectangle rcArrow = new Rectangle( virtualBounds.Left + 8 , virtualBounds.Bottom - 18, 5, 3); 

					Point[] points = null;

					if(!bIsMirrored)
					{
						points = new Point[]
							{
								new Point(rcArrow.Left, rcArrow.Top),
								new Point(rcArrow.Right, rcArrow.Top),
								new Point(rcArrow.Left + 2, rcArrow.Bottom),
								new Point(rcArrow.Left, rcArrow.Top)
							};
					}
					else
					{
						points = new Point[]
							{
								new Point(rcArrow.Left, rcArrow.Top),
								new Point(rcArrow.Right, rcArrow.Top),
								new Point(rcArrow.Left + 3, rcArrow.Bottom),
								new Point(rcArrow.Left, rcArrow.Top)
							};
					}
					GraphicsPath path = new GraphicsPath();
					path.AddLines(points);

					SolidBrush sbArrow = null;
					// The arrow colour depends on m_office2007Theme: Blue and Black have their own
					// colours, and any other theme uses the third.
					if(m_office2007Theme == Office2007Theme.Blue)
						sbArrow = new SolidBrush(Color.FromArgb(66, 113, 181));
					else if(m_office2007Theme == Office2007Theme.Black)
						sbArrow = new SolidBrush(Color.FromArgb(49, 52, 49));
					else
						sbArrow = new SolidBrush(Color.FromArgb(99, 105, 115));

					using (Region region = new Region(path))
						virtualGfx.FillRegion(sbArrow, region);
					sbArrow.Dispose();
					path.Dispose();
				}
			}
		}
		#endregion

		/// <summary>
		/// While collapsed, any width change is forced to CollapsedWidth, so resizing cannot widen
		/// a collapsed bar. Layout and client bounds are recalculated after the base call, because
		/// they read the newly applied size.
		/// </summary>
		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
		{
			if ((specified & BoundsSpecified.Width) != 0 && Collapsed)
				width = CollapsedWidth;

			base.SetBoundsCore (x, y, width, height, specified);

			RecalculateGroupBarLayout();
			SetActiveClientBounds();
			Invalidate(ClientRectangle, false);
		}


		#region Methods and Variables Related to Integration with ScrollControl

		/// <summary>
		/// While set, OnControlAdded does not attach new child controls to the selected group.
		/// </summary>
		protected internal bool IsClientSetting 
		{

			set 
			{
				if (value != m_bIsClientSetting) 
				{
					m_bIsClientSetting = value;
				}
			}

			get 
			{
				return m_bIsClientSetting;
			}

		}

		#endregion


		#region ProcessCmdkey, OnControlAddRemove, OnVisibleChanged, OnMouseTriggers, OnDrag triggers

		protected override void OnControlAdded(ControlEventArgs e) 
		{

			base.OnControlAdded (e);

			// In design mode a control added to the bar becomes the client of the selected group,
			// but only if that group has no client yet and no client is being set through
			// IsClientSetting.
			if ((!IsClientSetting) && this.DesignMode && GroupExists(nSelectedItem)) 
			{

				if ((activeItemsList[nSelectedItem] as GroupBarItem).Client == null) 
				{

					(activeItemsList[nSelectedItem] as GroupBarItem).Client = e.Control;
					RecalculateGroupBarLayout();
					SetActiveClientBounds();

				}

			}

		}

		protected override void OnControlRemoved(ControlEventArgs e) 
		{

			base.OnControlRemoved (e);

			if (this.DesignMode && GroupExists(nSelectedItem)) 
			{

				// The group's client reference is cleared only when the removed control is that
				// client, so removing an unrelated control leaves it alone.
				if (((activeItemsList[nSelectedItem] as GroupBarItem).Client != null) &&
					((activeItemsList[nSelectedItem] as GroupBarItem).Client == e.Control)) 
				{

					(activeItemsList[nSelectedItem] as GroupBarItem).Client = null;

				}
			}

		}

		protected override void OnVisibleChanged(EventArgs e) 
		{

			base.OnVisibleChanged (e);

			// This is to ensure that the selected group has it's client shown when visibility changes to TRUE.
			// This is required as the client windows may have been overwritten by another client window
			// as control's are shared between groups.
			if (Visible)
			{
				if (GroupExists(nSelectedItem))
				{
					GroupBarItem gbi = activeItemsList[nSelectedItem] as GroupBarItem;
					if (gbi.Client != null)
					{
						// Assigning SelectedItem its own current index runs the selection path
						// again, which is how the hidden client gets shown.
						if (!gbi.Client.Visible)
							SelectedItem = nSelectedItem;
					}
				}
			}

		}

		/// <exclude/>
		[DocumentationExcludeAttribute]
		protected override bool ProcessCmdKey(ref Message msg, Keys keydata) 
		{

			// Only messages with code 0x100 are examined; all others, and keys not handled below,
			// go to the base implementation.
			if (msg.Msg == 0x100) 
			{
				if (activeItemsList.Count > 0)
				{
				// The Control flag is removed before the switch, so Up and Down match whether Ctrl
				// is held or not; Ctrl is then checked inside each case. Any other modifier, such
				// as Shift, is left in, so Ctrl+Shift+Up matches no case.
				switch(keydata & ~((keydata & Keys.Control) != 0?Keys.Control:0)) 
				{

					case Keys.Up:
					{
						if ((keydata & Keys.Control) != 0) 
						{
							// At the first group, Ctrl+Up does nothing here and the key falls
							// through to the base; the same holds for Ctrl+Down at the last group.
							if (nSelectedItem > 0) 
							{
								SelectedItem -= 1; 
								// After moving the selection, focus goes to the new group's client
								// if it has one; returning true consumes the key.
								Control client = (activeItemsList[SelectedItem] as GroupBarItem).Client; if (client != null) client.Focus();
								return true;
							}
						}
						break;
					}
							 
					case Keys.Down:
					{
						if ((keydata & Keys.Control) != 0) 
						{
							if (nSelectedItem < activeItemsList.Count -1) 
							{
								SelectedItem += 1; 
								Control client = (activeItemsList[SelectedItem] as GroupBarItem).Client; if (client != null) client.Focus();
								return true;
							}
						}
						break;
					}
				}
				}
			}

			return base.ProcessCmdKey(ref msg, keydata);

		}

		/// <exclude/>
		[DocumentationExcludeAttribute]
		protected override void OnMouseDown(MouseEventArgs e) 
		{
			base.OnMouseDown(e);

			Point pt = new Point(e.X, e.Y);

			switch (e.Button) 
			{

				case MouseButtons.Left:
					// Integrated scroll buttons get the click first; group items, the splitter and
					// the chevron are hit-tested only if the scroll container did not handle it.
					// The index returned by HandleMouseLButtonDown is ignored here.
					bool bRetVal = (this as IIntegratedScrollContainer).HandleScrollButtonDown(pt);
					if (bRetVal == false)
						HandleMouseLButtonDown(pt);
					break;

				case MouseButtons.Right:
					break;

			}
		}

		/// <exclude/>
		[DocumentationExcludeAttribute]
		protected override void OnMouseUp(MouseEventArgs e) 
		{
			base.OnMouseUp (e);

			Point pt = new Point(e.X, e.Y);
			
			switch (e.Button) 
			{

				case MouseButtons.Left:

					bool bRetVal = (this as IIntegratedScrollContainer).HandleScrollButtonUp(pt);
					if (bRetVal == true)
						break;

					// The press state is read before HandleMouseLButtonUp runs, so the choice
					// depends on whether the matching mouse down landed on a group item.
					bool bClickedButton = (eButtonsState == ButtonsState.GroupBarItemPushed);

					int nNewSelectedItem = HandleMouseLButtonUp(pt);
					if (bClickedButton == false)
						break;

					if ( (nNewSelectedItem >= 0) && 
						(nNewSelectedItem <= activeItemsList.Count) &&
						(nNewSelectedItem != nSelectedItem)) 
					{

						int nPreviousSelectedItem = nSelectedItem;
						// m_bAllowItemPopup is set before SelectItem runs; afterwards the
						// highlight is cleared and the button state reset so the bar is no longer
						// drawn as pressed.
						m_bAllowItemPopup = true;
						SelectItem(nNewSelectedItem, nPreviousSelectedItem);
						
						bHighlight = false;
						eButtonsState = ButtonsState.None;
					
					}

					break;

				case MouseButtons.Right:
					// The hit test only decides whether a context menu is shown; the item recorded
					// for it is nHighlightItem.
					int nHighlightedValue = GetItemFromPoint(pt);
					if (nHighlightedValue >= 0) 
					{
						nContextMenuItem = nHighlightItem;

						OnShowContextMenu(EventArgs.Empty);
					}
					break;

			}

		}

		/// <exclude/>
		[DocumentationExcludeAttribute]
		protected override void OnMouseMove(MouseEventArgs e) 
		{
			base.OnMouseMove(e);

			Point pt = new Point(e.X, e.Y);

			// Moving off a hot or pushed scroll button stops auto-scrolling and resets that
			// button, then returns without further hover handling for this move.
			if (eButtonsState == ButtonsState.ScrollUpPushed || eButtonsState == ButtonsState.ScrollUpHot)
			{
				if (!rcScrollUp.Contains(pt))
				{
					if (tmrScrolling != null && tmrScrolling.Enabled)
					{
						tmrScrolling.Stop();
					}
					SetScrollButtonState(true,ButtonsState.None);
					return;
				}
			}

			if (eButtonsState == ButtonsState.ScrollDownPushed || eButtonsState == ButtonsState.ScrollDownHot)
			{
				if (!rcScrollDown.Contains(pt))
				{
					if (tmrScrolling != null && tmrScrolling.Enabled)
					{
						tmrScrolling.Stop();
					}
					SetScrollButtonState(false,ButtonsState.None);
					return;
				}
			}

			if (rcScrollUp.Contains(pt))
			{

				// Coming back onto a scroll button while eInScroll still says it is pushed resumes
				// the pushed look and scrolls one step.
				if (eInScroll == ButtonsState.ScrollUpPushed)
				{
					SetScrollButtonState(true, ButtonsState.ScrollUpPushed);
					DoScroll(true);
					return;
				}
				else if ((XPThemes.IsThemedOS && XPThemes.IsThemeActive && UseThemedDrawing
					|| vStyle == VisualStyle.Office2007) && eInScroll != ButtonsState.ScrollUpHot)
				{
					// Hot tracking of scroll buttons happens only with themed drawing active or
					// the Office2007 style, and only when not already hot, to avoid repeated state
					// changes while the mouse moves inside the button.
					SetScrollButtonState(true, ButtonsState.ScrollUpHot);
					return;
				}

			}
			else if (rcScrollDown.Contains(pt))
			{

				if (eInScroll == ButtonsState.ScrollDownPushed)
				{
					SetScrollButtonState(false, ButtonsState.ScrollDownPushed);
					DoScroll(false);
					return;
				}
				else if ((XPThemes.IsThemedOS && XPThemes.IsThemeActive && UseThemedDrawing
					|| vStyle == VisualStyle.Office2007) && eInScroll != ButtonsState.ScrollDownHot)
				{
					SetScrollButtonState(false, ButtonsState.ScrollDownHot);
					return;
				}
			}
			else
			{
				// Anywhere outside both scroll buttons, hover handling for items and other parts
				// goes to HandleMouseMove.
				HandleMouseMove(new Point(e.X,e.Y));
			}
		}

		/// <exclude/>
		[DocumentationExcludeAttribute]
		protected override void OnMouseLeave(EventArgs e) 
		{

			base.OnMouseLeave(e);

			// Leaving the control stops any running scroll timer and clears hot or pushed scroll
			// button states.
			if (tmrScrolling != null && tmrScrolling.Enabled)
			{
				tmrScrolling.Stop();
			}

			if (eButtonsState == ButtonsState.ScrollUpPushed || eButtonsState == ButtonsState.ScrollUpHot)
			{
				SetScrollButtonState(true,ButtonsState.None);	
			}

			if (eButtonsState == ButtonsState.ScrollDownPushed || eButtonsState == ButtonsState.ScrollDownHot)
			{
				SetScrollButtonState(false,ButtonsState.None);	
			}

			// The hover state is recomputed from the current cursor position in client
			// coordinates, which is usually outside the control, so item highlights can clear.
			HandleMouseMove(PointToClient(System.Windows.Forms.Cursor.Position));
		}

		/// <summary>
		/// Fires when a dragging has occurred over the control
		/// </summary>
		/// <param name="e"></param>
		[DocumentationExcludeAttribute]
		protected override void OnDragOver(DragEventArgs e) 
		{

			// left mouse button together with the CTRL key
			if (e.KeyState == 9)
				e.Effect = DragDropEffects.Copy;
			else 
				e.Effect = DragDropEffects.Move;

			// Drag coordinates come in screen space and are converted to client space before hit
			// testing.
			Point pt = PointToClient(new Point(e.X, e.Y));
			
			int iItemFromPointRetVal = GetItemFromPoint(pt);
			if (iItemFromPointRetVal != -1 && iItemFromPointRetVal != nSelectedItem) 
			{
				// Hover-to-select timing: the first DragOver on another group's header stores the
				// tick count, with 0 meaning no timer is running.
				if (nStartTick == 0)
					nStartTick = Environment.TickCount;

				// Once more than 750 milliseconds of Environment.TickCount have passed over a
				// non-selected group, that group is selected and the timer is reset. Moving over
				// the selected group or empty space resets it too.
				if (Environment.TickCount > nStartTick + 750) 
				{
					SelectedItem = iItemFromPointRetVal;
					nStartTick = 0;
				}
			}
			else
				nStartTick = 0;

			base.OnDragOver(e);

		}

		/// <summary>
		/// Fires when the dragging leaves the control
		/// </summary>
		/// <param name="e"></param>
		[DocumentationExcludeAttribute]
		protected override void OnDragLeave(EventArgs e) 
		{

			// Leaving during a drag cancels any pending hover selection.
			if (nStartTick != 0)
				nStartTick = 0;

			base.OnDragLeave(e);

		}

		#endregion


		[DocumentationExcludeAttribute]
		protected int GetItemFromPoint(Point pt) 
		{

			// Returns the index of the group header under pt, or -1 if there is none. Indices
			// follow activeItemsList, so the first matching rectangle wins.
			for (int i = 0; i < activeItemsList.Count; i++) 
			{
				Rectangle rectItem = GetGroupBarItemBounds(i);

				Rectangle rcCorrected = rectItem;  // this is to prevent clicks on the sroll thumb from being detected

				if (bIntegratedScrolling)
				{
					// With integrated scrolling, only the selected group's rectangle and the next
					// one's are trimmed before testing.
					if (i == nSelectedItem ||
						i == nSelectedItem + 1)
					{
						CorrectRectForScrollThumbWidth(ref rcCorrected);
					}
				}

				if (rcCorrected.Contains(pt)) 
				{	
					// The item being renamed is treated as no hit, so clicks on it reach the
					// rename editor instead of selecting.
					if (i == nRenameItem)
						return -1;

					return i;
				}

			}

			return -1;

		}

		/// <summary>
		/// <see cref="PointToItem(Point)"></see>
		/// </summary>
		public GroupBarItem PointToItem(int x, int y) 
		{

			return PointToItem(new Point(x, y));

		}

		/// <summary>
		/// PointToItem -- Translates the point to corresponding Group Bar Window.
		/// </summary>
		/// <param name="pt">Point in client coordinates to be translated.</param>
		public GroupBarItem PointToItem(Point pt) 
		{

			GroupBarItem hitItem = null;

			// Points outside ClientRectangle return null without testing any item.
			Rectangle rect = ClientRectangle;
			if (rect.Contains(pt) && (activeItemsList != null)) 
			{
				if (activeItemsList.Count > 0)
				{
				for (int i = 0, count = activeItemsList.Count; i < count;i++) 
				{
					Rectangle rectItem = GetGroupBarItemBounds(i);
					Rectangle rcCorrected = rectItem;  // this is to prevent clicks on the scroll thumb from being detected

					if (bIntegratedScrolling)
					{
						if (i == nSelectedItem ||
							i == nSelectedItem + 1)
						{
							CorrectRectForScrollThumbWidth(ref rcCorrected);
						}
					}

					GroupBarItem groupBarItem = activeItemsList[i] as GroupBarItem;
					if (groupBarItem != null)
					{
						if (rcCorrected.Contains(pt))
						{
							hitItem = groupBarItem;
							break;
						}

						Control client = groupBarItem.Client;
						// Unlike GetItemFromPoint, a point on the selected group's client control
						// also counts as a hit on that group, and the item being renamed is not
						// excluded.
						if (client != null && SelectedItem == i)
						{
							if (client.Bounds.Contains(pt))
							{
								hitItem = groupBarItem;
								break;
							}
						}
					}
				}
				}
			}
			return hitItem;
		}

		[DocumentationExcludeAttribute]
		protected internal int HandleMouseLButtonDown(Point pt) 
		{
			// Returns the pressed item's index, or -1 when the press was taken by the chevron, the
			// collapsed client area or the collapse button, or when it landed on nothing, the
			// renamed item or a disabled item.
			Rectangle clientRect = GetBoundedRectangle();

			if (bStackedMode)
			{
				// The splitter is a strip nSplitterHeight tall just below rcClient, inset one
				// pixel on each side.
				Rectangle splitterBounds = new Rectangle(1, rcClient.Bottom, clientRect.Width - 2, nSplitterHeight);
				
				if (splitterBounds.Contains(pt))
				{
					// The drag start is kept in screen coordinates and the mouse is captured.
					// Processing goes on, so a press on the splitter can still match the checks
					// below.
					ptSplitterDragStart = PointToScreen(pt);
					Capture = true;
				}

				// handle the chevron button
				Rectangle rcButtonBox = GetDropDownButtonRectangle();

				// Pressing the chevron only marks it pushed and repaints it with a 2-pixel margin;
				// repainting is skipped if it is already pushed.
				if (rcButtonBox.Contains(pt) && ShowChevron)
				{
					if (eButtonsState != ButtonsState.DropDownButtonPushed)
					{
						eButtonsState = ButtonsState.DropDownButtonPushed;
						Invalidate(System.Drawing.Rectangle.Inflate(rcButtonBox, 2, 2), false);
					}
					return -1;
				}

				// While collapsed, a press inside rcClient is recorded in
				// m_collapsedClientAreaState with the mouse captured, so the release is seen even
				// outside the control.
				if (Collapsed && rcClient.Contains(pt))
				{
					m_collapsedClientAreaState = ButtonsState.DropDownButtonPushed;
					Capture = true;
					Invalidate(rcClient);
					return -1;
				}

				// handle chevron (allow collapse button)
				if (AllowCollapse && activeItemsList.Count > 0)
				{
					// The collapse button is tested only when collapsing is allowed and at least
					// one group exists.
					Rectangle rcButtonBoxAC = CollapseButtonBounds;

					if (rcButtonBoxAC.Contains(pt))
					{
						m_collapseButtonState = ButtonsState.DropDownButtonPushed;
						Invalidate(rcButtonBoxAC);
						return -1;
					}
				}
			}

			for (int i = 0; i < activeItemsList.Count; i++) 
			{
				Rectangle rectItem = GetGroupBarItemBounds(i);

				Rectangle rcCorrected = rectItem;  // this is to prevent clicks on the sroll thumb from being detected

				if (bIntegratedScrolling)
				{
					if (i == nSelectedItem ||
						i == nSelectedItem + 1)
					{
						CorrectRectForScrollThumbWidth(ref rcCorrected);
					}
				}

				if (rcCorrected.Contains(pt)) 
				{
						GroupBarItem groupBarItem = activeItemsList[i] as GroupBarItem;
						if (i == nRenameItem)
							return -1;

						// nHighlightItem is updated before the Enabled check, so pressing a
						// disabled item still moves the highlight but returns -1 without entering
						// the pushed state.
						nHighlightItem = i;
						if(!groupBarItem.Enabled)
							return -1;

						eButtonsState = ButtonsState.GroupBarItemPushed;

						// Outside stacked mode the hover highlight is dropped and only the item is
						// invalidated; in stacked mode Refresh repaints at once so the pressed
						// look shows before the button is released.
						if (!bStackedMode) 
						{

							bHighlight = false;
							Invalidate(rcCorrected, false);

						}
						else 
						{

							Invalidate(rcCorrected, false);
							Refresh();

						}

						return i;
				}

			}

			return -1;

		}
	}

}
