using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools.Design;
using System.Drawing;
using Syncfusion.Drawing;
using Syncfusion.Documentation;
using System.Drawing.Design;
using System.Security.Permissions;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// Displays a set of related controls as selectable groups or tabs.
	/// </summary>
	public partial class GroupBar : Control , IIntegratedScrollContainer, IGroupBarDesignerInvoke, ISupportInitialize
	{
		/// <summary>
		/// Handles certain cases of mouse-button-up inside the client.
		/// </summary>
		/// <returns>If a group-bar item header was clicked, this returns its 0-based index; otherwise, -1.</returns>
		[DocumentationExclude]
		protected internal int HandleMouseLButtonUp(Point pt)
		{
			Rectangle rcBounds = GetBoundedRectangle();

			if (nHighlightItem >= 0)
			{				
				Rectangle rcItem = GetGroupBarItemBounds(nHighlightItem);
				Rectangle rcTestItem = rcItem;
				if(bIntegratedScrolling)
				{
					// With integrated scrolling, the selected bar and the one after it lose the
					// scroll-thumb width. This keeps clicks on the scroll buttons from counting as
					// bar hits.
					if(nHighlightItem == nSelectedItem || nHighlightItem == nSelectedItem + 1)
					{
						CorrectRectForScrollThumbWidth(ref rcTestItem);
					}
				}
				if (eButtonsState == ButtonsState.GroupBarItemPushed && !bStackedMode)
				{					
					eButtonsState = ButtonsState.None;
					Invalidate(Rectangle.Inflate(rcTestItem, 1, 1), false);
				}
			}

			if (bStackedMode)
			{
				// (-1,-1) marks that no splitter drag is in progress. Releasing the button ends
				// the drag and gives up mouse capture.
				if(this.ptSplitterDragStart != new Point (-1,-1))
				{
					this.Capture = false;
					this.ptSplitterDragStart = new Point (-1,-1);
					Rectangle rSplitter = new Rectangle(0, rcClient.Bottom, rcBounds.Width, nSplitterHeight);
					// The cursor is kept as SizeNS if the release happens over the splitter, so
					// hovering there still shows the resize cursor.
					if(!rSplitter.Contains(pt) && this.Cursor == Cursors.SizeNS)
						this.Cursor = this.gDefaultCursor;
				}

				Rectangle rcChevron = GetDropDownButtonRectangle();
				if (rcChevron.Contains(pt) && ShowChevron)
				{
					if (eButtonsState == ButtonsState.DropDownButtonPushed)
					{
						eButtonsState = ButtonsState.DropDownButtonHot;
						Invalidate(Rectangle.Inflate(rcChevron, 2, 2), false);
					}
					ShowDropDownMenu();
					return -1;
				}
				else if (eButtonsState == ButtonsState.DropDownButtonHot || eButtonsState == ButtonsState.DropDownButtonPushed)
				{
					eButtonsState = ButtonsState.None;
					Invalidate(Rectangle.Inflate(rcChevron, 2, 2), false);
				}

				// A click in the collapsed client area only counts if the press captured the mouse
				// there, so a press that began elsewhere is ignored.
				if (Collapsed && Capture && rcClient.Contains(pt))
				{
					Capture = false;
					this.Cursor = this.gDefaultCursor;
					m_collapsedClientAreaState = ButtonsState.DropDownButtonHot;
					HandleCollapsedClientAreaClick();
					Invalidate(rcClient);
					return -1;
				}

				if(this.AllowCollapse && this.activeItemsList.Count > 0)
				{					
					Rectangle rRect = this.CollapseButtonBounds;
					if (rRect.Contains(pt))
					{
						// The toggle fires only when the press also happened on the button.
						// Releasing over it after dragging in from outside just restores the hot
						// state.
						if (m_collapseButtonState == ButtonsState.DropDownButtonPushed)
							HandleCollapseButtonClick();
						m_collapseButtonState = ButtonsState.DropDownButtonHot;
						Invalidate(rRect);
						return -1;
					}
				}
			}

			for (int i = 0; i < activeItemsList.Count; ++i)
			{
				Rectangle rcItem = GetGroupBarItemBounds(i);
				Rectangle rcTestItem = rcItem;
				if(bIntegratedScrolling)
				{
					if(i == nSelectedItem || i == nSelectedItem + 1)
					{
						CorrectRectForScrollThumbWidth(ref rcTestItem);
					}
				}
				if (rcTestItem.Contains(pt))
				{
					// If this group is currently in edit mode for the caption, 
					// let the edit control deal with the click; don't handle here...
					if (i == nRenameItem)
						return -1;

					nHighlightItem = i;

					return i;
				}
			}

			return -1;
		}

		/// <summary>
		/// Displays the drop-down menu.
		/// </summary>
		protected internal void ShowDropDownMenu()
		{
			IContextMenuProvider menu = ContextMenuProvider;
			menu.InitializeContextMenu();
			// A visual style is forced on the menu only when themed drawing is off, or the OS or
			// the theme is unavailable. Otherwise the menu keeps its default look.
			if (!XPThemes.IsThemedOS || !XPThemes.IsThemeActive || !UseThemedDrawing)
			{
				if (vStyle == Syncfusion.Windows.Forms.VisualStyle.Office2003)
					menu.SetVisualStyle(Syncfusion.Windows.Forms.VisualStyle.Office2003);
			}
			if (!XPThemes.IsThemedOS || !XPThemes.IsThemeActive || !UseThemedDrawing)
			{
				if (vStyle == Syncfusion.Windows.Forms.VisualStyle.Office2007)
					menu.SetVisualStyle(Syncfusion.Windows.Forms.VisualStyle.Office2007Outlook);
			}

			// Give the user a chance to modify the context menu provided...
			InitializeNavigationButtonMenu(menu);
			// Handlers of NavigationPaneDropDownClick get the menu after the More/Fewer entries are
			// added, so they can change or extend it.
			NavigationPaneDropDownClickEventArgs e = new NavigationPaneDropDownClickEventArgs(menu);
			OnNavigationPaneButtonClick(e);

			// Show the menu, aligning it with the chevron...
			Rectangle rcChevron = GetDropDownButtonRectangle();
			// This runs after the event handlers, so the add/remove entries and any collapsed-mode
			// entries are added after user changes.
			InitAddRemoveNavMenu(menu);
			if (this.Collapsed)
				InitCollapsedNavMenu(menu);
			// The menu opens at the vertical middle of the chevron's right edge.
			menu.ShowContextMenu(this, new Point(rcChevron.Right, rcChevron.Top + (rcChevron.Height / 2)));
		}

		/// <summary>
		/// Called when the mouse moves within the client; sets the current highlighted item.
		/// </summary>
		/// <param name="pt">The mouse position, in client-area coordinates.</param>
		/// <returns>The currently highlighted item.</returns>
		[DocumentationExclude]
		protected internal int HandleMouseMove(Point pt)
		{
			Rectangle rcBounds = GetBoundedRectangle();
			
			if (nHighlightItem >= 0)
			{
				Rectangle rcItem = GetGroupBarItemBounds(nHighlightItem);
				Rectangle rcTestItem = rcItem;
				if(bIntegratedScrolling)
				{
					if(nHighlightItem == nSelectedItem || nHighlightItem == nSelectedItem + 1)
					{
						CorrectRectForScrollThumbWidth(ref rcTestItem);
					}
				}
				if (!rcTestItem.Contains(pt))
				{
					bHighlight = false;
					nHighlightItem = -1;
					eButtonsState = ButtonsState.None;
					if (Cursor == itemCursor && gDefaultCursor != null)
						Cursor = gDefaultCursor;
					Invalidate(Rectangle.Inflate(rcTestItem, 1, 1), false);
				}
			}

			
			if (bStackedMode)
			{
				if(this.ptSplitterDragStart == new Point (-1,-1))
				{
					Rectangle rSplitter = new Rectangle(1, rcClient.Bottom, rcBounds.Width - 1, nSplitterHeight);
					//Cursors.SizeNS while the cursor is within the splitter bounds
					if(rSplitter.Contains(pt))
					{
						if(this.Cursor != Cursors.SizeNS)
							this.Cursor = Cursors.SizeNS;
					}
					else if(Cursor==Cursors.SizeNS && gDefaultCursor != null)
						this.Cursor = gDefaultCursor;
				}
				else
				{
					Point ptScreen = this.PointToScreen(pt);
					//if mouse is above the starting position by more than nItemHeight
					if(ptScreen.Y < (this.ptSplitterDragStart.Y - this.nItemHeight))
					{
						//if there are items in the navigation pane then move the first item into the clientarea
						if(alNavPaneItems.Count > 0)
						{
							(alNavPaneItems[0] as GroupBarItem).InNavigationPane = false;
							Refresh();
							// The reset only happens when a bar was actually moved. Dragging
							// beyond the last pane item keeps the old origin.
							ptSplitterDragStart = ptScreen;
						}
					}
					//if mouse is below the starting position by more than nItemHeight
					else if(ptScreen.Y > (this.ptSplitterDragStart.Y + this.nItemHeight))
					{
						//if there are items in the client area then move the item from the clientarea to the navigation
						if(activeItemsList.Count > (alNavPaneItems.Count) )
						{
							(activeItemsList[activeItemsList.Count - alNavPaneItems.Count - 1] as GroupBarItem).InNavigationPane = true;
							Refresh();
							ptSplitterDragStart = ptScreen;
						}
					}
					// While dragging the splitter, hover handling for the chevron, collapse button
					// and bars is skipped.
					return -1;
				}

				Rectangle rcChevron = GetDropDownButtonRectangle();
				if (rcChevron.Contains(pt) && ShowChevron)
				{
					if (Cursor != itemCursor)
						Cursor = itemCursor;
					// The tooltip text is reset only when it differs or is inactive, so the
					// tooltip does not flicker on every mouse move.
					if (!compToolTip.Active || s_sDropDownToolTip != compToolTip.GetToolTip(this))
					{
						compToolTip.SetToolTip(this, s_sDropDownToolTip);
						compToolTip.Active = true;
					}
					if (eButtonsState != ButtonsState.DropDownButtonHot && eButtonsState != ButtonsState.DropDownButtonPushed)
					{
						eButtonsState = ButtonsState.DropDownButtonHot;
						Invalidate(Rectangle.Inflate(rcChevron, 2, 2), false);
					}
					return -1;
				}

				if (Collapsed && this.activeItemsList.Count > 0)
				{
					if (rcClient.Contains(pt))
					{
						Cursor = Cursors.Hand;

						if (m_collapsedClientAreaState == ButtonsState.None && !compToolTip.Active)
						{							
							compToolTip.SetToolTip(this, this.NavigationPaneTooltip);
							compToolTip.Active = true;
						}
						if (Capture)
						{							
							// While captured, the pressed look is shown only when the press began
							// in this area, meaning the state is not None.
							if (m_collapsedClientAreaState != ButtonsState.None)
							{
								m_collapsedClientAreaState = ButtonsState.DropDownButtonPushed;
								Invalidate(rcClient);
							}
						}
						else if (m_collapsedClientAreaState != ButtonsState.DropDownButtonHot)
						{
							m_collapsedClientAreaState = ButtonsState.DropDownButtonHot;
							Invalidate(rcClient);
						}
						return -1;
					}
					else
					{
						if (Capture)
						{							
							if (m_collapsedClientAreaState != ButtonsState.None)
							{
								// When a captured drag leaves the area, it drops back to hot
								// rather than None, so returning to the area shows it pressed
								// again.
								m_collapsedClientAreaState = ButtonsState.DropDownButtonHot;
								Invalidate(rcClient);
							}
						}
						else
						{
							m_collapsedClientAreaState = ButtonsState.None;
							Invalidate(rcClient);
						}
					}
				}

				if (this.AllowCollapse && this.activeItemsList.Count > 0)
				{
					Rectangle rRect = this.CollapseButtonBounds;
					if (rRect.Contains(pt))
					{
						if (m_collapseButtonState == ButtonsState.None)
						{
							m_collapseButtonState = ButtonsState.DropDownButtonHot;
							if (!compToolTip.Active)
							{								
								compToolTip.SetToolTip(this, this.CollapseButtonTooltip);
								compToolTip.Active = true;
							}
						}
						Invalidate(rRect);
						return -1;
					}
					else if (m_collapseButtonState != ButtonsState.None)
					{
						m_collapseButtonState = ButtonsState.None;
						Invalidate(rRect);
					}
				}

				if (Cursor == itemCursor && gDefaultCursor != null)
					Cursor = gDefaultCursor;
				if (eButtonsState == ButtonsState.DropDownButtonHot || eButtonsState == ButtonsState.DropDownButtonPushed)
				{
					eButtonsState = ButtonsState.None;
					Invalidate(Rectangle.Inflate(rcChevron, 2, 2), false);
				}
			}

			bool bTooltipShown = false;
			for (int i = 0; i < activeItemsList.Count; ++i)
			{
				Rectangle rcItem = GetGroupBarItemBounds(i);
				Rectangle rcTestItem = rcItem;
				if(bIntegratedScrolling)
				{
					if(i == nSelectedItem || i == nSelectedItem + 1)
					{
						CorrectRectForScrollThumbWidth(ref rcTestItem);
					}
				}
				if (rcTestItem.Contains(pt))
				{					
					// If this group is currently in edit mode for the caption, 
					// let the edit control deal with the click; don't handle here...
					if (i == nRenameItem)
						return -1;

					if (Cursor != itemCursor)
						Cursor = itemCursor;

					GroupBarItem group = activeItemsList[i] as GroupBarItem;
					// Navigation-pane buttons and collapsed bars show no caption, so their text is
					// shown as a tooltip instead.
					if (alNavPaneItems.Contains(group) || this.Collapsed)
					{
						if (!compToolTip.Active || group.Text != compToolTip.GetToolTip(this))
						{
							compToolTip.SetToolTip(this, group.Text);
							compToolTip.Active = true;
							bTooltipShown = true;
						}
					}

					nHighlightItem = i;

					// A disabled group is still reported as highlighted, but it gets no hover
					// effect and this returns -1.
					if (!group.Enabled)
						return -1;

					if (bBarHighlight && eButtonsState == ButtonsState.None && !bHighlight)
					{
						bHighlight = true;
						Invalidate(Rectangle.Inflate(rcTestItem, 1, 1), false);
					}
					// The tooltip is hidden when entering a bar whose text does not match the
					// current tooltip, so the previous item's tooltip does not stay on screen.
					if (!bTooltipShown && group.Text != compToolTip.GetToolTip(this))
						compToolTip.Active = false;
					return i;
				}
			}

			// If the point misses every bar, the tooltip is hidden.
			compToolTip.Active = false;

			return -1;
		}

		/// <summary>
		/// Called when the the navigation-pane drop-down button's menu is being built.
		/// </summary>
		/// <param name="menu">The drop-down menu.</param>
		protected virtual void InitializeNavigationButtonMenu(IContextMenuProvider menu)
		{			
			// "More buttons"
			string sMoreButtons = Localization.SR.GetString("MoreButtonsItemsText");
			menu.AddContextMenuItem("", sMoreButtons, new EventHandler(OnMoreButtons_Click));
			menu.SetContextMenuItemImage(sMoreButtons, s_ilNavPaneItems, 0);
			// With nothing in the pane, there is nothing to bring back into the stack.
			if (alNavPaneItems.Count == 0)
				menu.SetContextMenuItemEnabled(sMoreButtons, false);

			// "Fewer buttons"
			string sFewerButtons = Localization.SR.GetString("FewerButtonsItemsText");
			menu.AddContextMenuItem("", sFewerButtons, new EventHandler(OnFewerButtons_Click));
			menu.SetContextMenuItemImage(sFewerButtons, s_ilNavPaneItems, 1);
			// When every active item is already in the pane, no more can be moved there.
			if (alNavPaneItems.Count == activeItemsList.Count)
				menu.SetContextMenuItemEnabled(sFewerButtons, false);

		}

		/// <summary>
		/// Raises the <see cref="NavigationPaneDropDownClick" /> event.
		/// </summary>
		/// <param name="e">A <see cref="NavigationPaneDropDownClickEventArgs"/> instance that contains the event data.</param>
		protected void OnNavigationPaneButtonClick(NavigationPaneDropDownClickEventArgs e)
		{
			if (navigationPaneDropDownClick != null)
				navigationPaneDropDownClick(this, e);
		}

		/// <summary>
		/// Handles  Click event of the OnMoreButtons menu.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		protected void OnMoreButtons_Click(object sender, EventArgs e)
		{
			if (alNavPaneItems.Count > 0)
			{
				// The first pane item is the one nearest the stack, so it goes back first. This
				// matches the upward splitter drag.
				GroupBarItem group = alNavPaneItems[0] as GroupBarItem;
				group.InNavigationPane = false;
			}
		}

		/// <summary>
		/// Handles  Click event of the OnFewerButtons menu.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		protected void OnFewerButtons_Click(object sender, EventArgs e)
		{
			ArrayList array = new ArrayList();
			foreach (GroupBarItem group in this.activeItemsList)
			{
				if (!alNavPaneItems.Contains(group))
					array.Add(group);
			}

			if (array.Count > 0)
			{
				// The lowest stacked bar moves into the pane, which matches the downward splitter
				// drag.
				GroupBarItem group = array[array.Count - 1] as GroupBarItem;
				group.InNavigationPane = true;
			}
		}

		/// <summary>
		/// Gets the bounds of the specified <see cref="GroupBarItem"/>.
		/// </summary>
		/// <param name="nitem">The 0-based index of the item to retrieve bounds for.</param>
		/// <returns>A rectangle specifying the bounds of the item.</returns>
		[DocumentationExclude]
		protected internal Rectangle GetGroupBarItemBounds(int nitem)
		{
			Rectangle rcClient = GetBoundedRectangle();
			Rectangle rc = Rectangle.Empty;

			if (!bStackedMode)
			{
				rc = new Rectangle(rcClient.Left, rcClient.Top, rcClient.Width, nItemHeight);
				for (int i = 0; i < activeItemsList.Count; ++i)
				{
					if (i == nitem)
						break;
					// The bar after the selected one is placed below the client area. When the
					// client has no height, the bars simply stack one after another.
					if(i != nSelectedItem || this.rcClient.Height <= 0)
						rc.Y += rc.Height;
					else
						rc.Y = this.rcClient.Bottom;
					rc.Height = nItemHeight;
				}
			}
			else
			{
				if (GroupExists(nitem))
				{
					GroupBarItem group = activeItemsList[nitem] as GroupBarItem;

					if (!alNavPaneItems.Contains(group))
					{
						int index = nitem;
						foreach (GroupBarItem item in alNavPaneItems)
						{
							if (activeItemsList.IndexOf(item) < nitem)
								index--;
						}

						// The stacked bars sit under the client area and the splitter. The index
						// is shifted down by each navigation-pane item that comes earlier in
						// activeItemsList. Example: with nitem 3 and one pane item before it, the
						// bar lands at rcClient.Bottom + nSplitterHeight + 2 * nItemHeight.
						rc = new Rectangle(rcClient.Left, this.rcClient.Bottom + nSplitterHeight + nItemHeight * index, rcClient.Width, nItemHeight);
					}
					else
					{
						// The count runs from the end of the pane list, so the last pane item gets
						// 1 and sits right next to the chevron. Earlier pane items sit further
						// away from it.
						int navIndexCount = this.alNavPaneItems.Count - this.alNavPaneItems.IndexOf(group);
						rc = GetDropDownButtonRectangle();
						if (GetIsMirrored())
						{
							int leftButtonRect = ShowChevron ? rc.Width : 0;
							// When mirrored, the buttons run rightwards from the chevron, which is
							// at the left edge in that case, so the layout is a mirror of the
							// unmirrored one.
							rc.X = rc.X + leftButtonRect + (navIndexCount - 1) * nNavigationButtonWidth;
						}
						else
						{
							int rightButtonRect = ShowChevron ? rc.X : rcClient.Right;
							// Without the chevron, the buttons line up against the right edge of
							// the client instead. Example: with a chevron at X 200, a width of 24
							// and navIndexCount 2, this gives X = 152.
							rc.X = rightButtonRect - (navIndexCount) * nNavigationButtonWidth;
						}
						rc.Width = nNavigationButtonWidth;
					}
				}
			}

			return rc;
		}

		/// <summary>
		/// Sets the state of the integrated scroll buttons and refreshes the button bounds.
		/// </summary>
		/// <param name="bupscroll">If set to <c>true</c> modifies the
		/// up scroll button's state, otherwise the down scroll
		/// button. The received state is applied in either case.</param>
		/// <param name="state">The state to apply to the button.</param>
		[DocumentationExclude]
		protected void SetScrollButtonState(bool bupscroll, ButtonsState state)
		{
			eButtonsState = state;
			
			if(bupscroll)
			{
				Invalidate(rcScrollUp);
			}
			else
			{
				Invalidate(rcScrollDown);
			}

			//We must call Update to see the result immediately, that is if the native scrollable
			//client pans the background control will be already repainted ...
			Update();
		}
		
		/// <summary>
		/// Determines whether the integrated up scroll button can be enabled.
		/// </summary>
		/// <returns><c>true</c> if the scrollable client allows scrolling up;
		/// otherwise, <c>false</c>.</returns>
		[DocumentationExclude]
		protected bool IsUpScrollButtonEnabled()
		{
			// nSelectedItem is used as an index into activeItemsList, so it must be below Count.
			// Only negative values are checked here.
			if(activeItemsList.Count == 0 || nSelectedItem < 0)
				return false;

			Control client = (activeItemsList [nSelectedItem] as GroupBarItem).Client;
			if(client == null|| !(client is IIntegratedScrollClient))
				return false;

			IIntegratedScrollClient scrollClient = client as IIntegratedScrollClient;
			return scrollClient.IsUpScrollButtonEnabled();
		}
	
		/// <summary>
		/// Determines whether the integrated down scroll button can be enabled.
		/// </summary>
		/// <returns><c>true</c> if the scrollable client allows scrolling down;
		/// otherwise, <c>false</c>.</returns>
		[DocumentationExclude]
		protected bool IsDownScrollButtonEnabled()
		{
			if(activeItemsList.Count == 0 || nSelectedItem < 0)
				return false;

			Control client = (activeItemsList [nSelectedItem] as GroupBarItem).Client;
			if(client == null|| !(client is IIntegratedScrollClient))
				return false;

			IIntegratedScrollClient scrollClient = client as IIntegratedScrollClient;
			return scrollClient.IsDownScrollButtonEnabled();
		}

		/// <summary>
		/// Determines whether this instance is mirrored.
		/// </summary>
		/// <returns>
		///   <c>true</c> if this instance is mirrored; otherwise, <c>false</c>.
		/// </returns>
		[DocumentationExclude]
		internal bool GetIsMirrored()
		{
			return RightToLeft.Yes == this.RightToLeft;
		}

		/// <summary>
		/// Executes the scroll action on the scrollable client.
		/// </summary>
		/// <param name="bupscrllbttn">If set to <c>true</c> forwards
		/// the action to the scrollable client was scoll up button clicked,
		/// otherwise it forwards the down scroll action.</param>
		[DocumentationExclude]
		protected void DoScroll(bool bupscrllbttn)
		{
            // The first press starts the auto-repeat timer and records which button is held. Timer
            // ticks call back into this method for every repeat.
            if (!tmrScrolling.Enabled)
            {
                tmrScrolling.Start();
                eInScroll = bupscrllbttn ? ButtonsState.ScrollUpPushed : ButtonsState.ScrollDownPushed;
            }

			
			// This requires nSelectedItem to be a valid index into activeItemsList. No bounds
			// check is made here.
			Control client = (activeItemsList [nSelectedItem] as GroupBarItem).Client;
			if(client == null|| !(client is IIntegratedScrollClient))
				return;

			IIntegratedScrollClient scrollClient = client as IIntegratedScrollClient;
			if(bupscrllbttn)
			{
				scrollClient.UpScrollButtonPressed();
			}
			else
			{
				scrollClient.DownScrollButtonPressed();
			}
		}

		#region IIntegratedScrollContainer Members

		///<summary>Invalidates the up scroll button.</summary>
		///<remarks><para>Called by the scrollable client to 
		///invalidate the up scroll button as it proprietary logic
		///requires so.</para>
		///<para>NOTE: the group clients Enter event triggers this method on the clent currently
		///having focus, i.e. say the process gets activated via the TaskBar. The state of the 
		///group bar gwts adapted accordingly.</para>
		///</remarks>
		void IIntegratedScrollContainer.InvalidateUpScrollButton()
		{
			if(bIntegratedScrolling)
				Invalidate(rcScrollUp, false);
		}

		///<summary>Invalidates the down scroll button.</summary>
		///<remarks><para>Called by the scrollable client to 
		///invalidate the down scroll button as it proprietary logic
		///requires so.</para>
		///<para>NOTE: the group clients Enter event triggers this method on the clent currently
		///having focus, i.e. say the process gets activated via the TaskBar. The state of the 
		///group bar gwts adapted accordingly.</para>
		///</remarks>
		void IIntegratedScrollContainer.InvalidateDownScrollButton()
		{
			if(bIntegratedScrolling)
				Invalidate(rcScrollDown, false);
		}

		///<summary>Notifies that the mouse was rpessed in the scrolable client area.</summary>
		///<param name="pt">The mouse position in client coordinates, i.e. relative to the groupbar's
		///screen origin.</param>
		bool IIntegratedScrollContainer.HandleScrollButtonDown(Point pt)
		{
			// Presses are ignored when the selected group is disabled, even if the client could
			// scroll.
			if(rcScrollUp.Contains(pt) && IsUpScrollButtonEnabled() 
				&& (this.activeItemsList [this.nSelectedItem] as GroupBarItem).Enabled)
			{
				SetScrollButtonState(true, ButtonsState.ScrollUpPushed);
				DoScroll(true);
				return true;
			}
			else if(rcScrollDown.Contains(pt) && IsDownScrollButtonEnabled()
				&& (this.activeItemsList [this.nSelectedItem] as GroupBarItem).Enabled)
			{
				SetScrollButtonState(false, ButtonsState.ScrollDownPushed);
				DoScroll(false);
				return true;
			}

			return false;
		}

		///<summary>Notifies that the mouse left button was released
		///over the scroll buttons.</summary>
		///<param name="pt">The 0-based mouse position in client coordinates, i.e.
		///relative to the groupbar's top-left corner.</param>
		///<returns><c>true</c> if the buton wnas pressed or <c>false</c> otherwise.</returns>
		bool IIntegratedScrollContainer.HandleScrollButtonUp(Point pt)
		{
			// Releasing the button always stops the repeat, even if the mouse moved off the
			// button.
			if(this.tmrScrolling != null && this.tmrScrolling.Enabled)
			{
				this.tmrScrolling.Stop();
				this.eInScroll = ButtonsState.None;
			}
			if(eButtonsState == ButtonsState.ScrollUpPushed)
			{
				SetScrollButtonState(true, ButtonsState.None);
				// Returns true whenever a scroll button had been pressed, so the release is
				// consumed even if it lands outside the button.
				return true;
			}
			else if(eButtonsState == ButtonsState.ScrollDownPushed)
			{
				SetScrollButtonState(false, ButtonsState.None);
				return true;
			}

			return false;
		}

		#endregion


		/// <summary>
		/// Calculates the label's bounding rectangle.
		/// </summary>
		/// <param name="gph">The drawing surface.</param>
		/// <param name="group">The bar item, i.e. what contains the text and image.</param>
		/// <param name="rcbar">The bar item's bounds.</param>
		/// <returns>The label's bounding rectangle.</returns>
		[DocumentationExclude]
		protected Rectangle CalcTextRect(Graphics gph, GroupBarItem group, Rectangle rcbar)
		{
			// Calculate the rectangle for the text...
			Rectangle rc = rcbar;

			//Create a structure to define formatting attributes for drawing text
			TextFormatFlags format = m_bDrawingHeader ? HeaderTextFormat : ItemTextFormat;
			int ntextwidth = rcbar.Width;

			if (ntextwidth <= 0)
			{
				group.IsTextVisible = false;
			}
			else
				group.IsTextVisible = true;

			int nImageWidth = 0; 
			int nImageHeight = 0;
			int nAbsHeight = 0;

			bool bLargeImageMode = group.LargeImageMode;

			if ((group.Image != null && bLargeImageMode != false) ||
				(group.Icon != null && bLargeImageMode != true))
			{					
				// Large mode uses the Image and small mode uses the Icon. The test above ensures
				// the chosen one is not null.
				Size size = bLargeImageMode ? group.Image.Size : group.Icon.Size;
				
				nImageWidth = size.Width;
				nImageHeight = size.Height;

				// Expand it to the full height, scale width accordingly...
				if (!bLargeImageMode)
				{
					// A small icon is scaled to the bar height minus 4, keeping its aspect ratio.
					// Example: a 16x16 icon in a 24-pixel bar gives 20x20.
					nImageHeight = rcbar.Height - 4;
					float imgScale = (float)nImageHeight / size.Height;
					nImageWidth = (int)(imgScale * size.Width);
				}

				// Get the absolute height...
				if (!m_bDrawingHeader)
				{
					Size szTextSize = TextRenderer.MeasureText(group.Text, group.Font, rcbar.Size, format);
					nAbsHeight = szTextSize.Height + nImageHeight; 
				}
				else
				{
					nAbsHeight = TextRenderer.MeasureText(group.Text, hdrFont, rcbar.Size, format).Height + nImageHeight; 
				}
			
				// When text and image together overflow the bar height, side-by-side layout is
				// used and the text width shrinks by the image width plus padding. YChanged
				// prevents this once the text has been moved below the image.
				if (!group.YChanged && nAbsHeight >= rcbar.Height)
				{					
					ntextwidth = rcbar.Width - nImageWidth - group.Padding;
				}

				if (ntextwidth <= 0)
				{
					group.IsTextVisible = false;
				}
				else
					group.IsTextVisible = true;
			}

			Size szlabel = Size.Empty;

			if(!m_bDrawingHeader)
				szlabel = TextRenderer.MeasureText(group.Text, group.Font, rcbar.Size, format);
			else
				szlabel = TextRenderer.MeasureText(group.Text, hdrFont, rcbar.Size, format);

			AppendAlignment(rcbar, group, szlabel.Width, nImageWidth, szlabel, nImageHeight, ref rc);

			return rc;
		}

		/// <summary>
		/// Appends the alignment for the group's text.
		/// </summary>
		/// <param name="rcbar">The bar's bounds.</param>
		/// <param name="group">The group item containing the text and image.</param>
		/// <param name="nTextWidth">The width of the text, in pixels.</param>
		/// <param name="ImageWidth">The width of the image, in pixels.</param>
		/// <param name="szlabel">The size of the label.</param>
		/// <param name="ImageHeight">The height of the image, in pixels.</param>
		/// <param name="rctext">The rc text to be aligned.</param>
		/// <returns>The aligned text rectangle.</returns>
		private Rectangle AppendAlignment(Rectangle rcbar, GroupBarItem group, int nTextWidth, int ImageWidth, SizeF szlabel, int ImageHeight, ref Rectangle rctext)
		{
			// The text goes below the image only when it does not fit beside the image but both
			// fit when stacked vertically.
			bool bAbsHeight = (nTextWidth + ImageWidth + group.Padding) > rcbar.Width && (szlabel.Height + ImageHeight) < rcbar.Height && group.IsTextVisible;
			bool bNullImageAndIcon = group.LargeImageMode ? group.Image == null : group.Icon == null;
			switch (nAlignment)
			{
				case TextAlignment.Left:
					if(ImageWidth == 0 || ImageHeight == 0)
						rctext.X = rcbar.X + nTxtOffset;
					else
						rctext.X = rcbar.X + nTxtOffset + group.Padding;
					// handle Y coordinate...
					if (!bNullImageAndIcon)
					{
						if (bAbsHeight)
						{
							// Moving the text down sets YChanged. CalcTextRect reads it on the
							// next layout pass.
							rctext.Y += ImageHeight / 2;
							group.YChanged = true;
						}
						else
						{
							rctext.X += ImageWidth;
							group.YChanged = false;
						}
					}
					break;

				case TextAlignment.Center:
					if(ImageWidth == 0 || ImageHeight == 0)
						rctext.X = rcbar.X + ((rcbar.Width - nTextWidth) / 2);
					else
						rctext.X = rcbar.X + ((rcbar.Width - nTextWidth + group.Padding) / 2);
					// handle Y coordinate...
					if (!bNullImageAndIcon)
					{
						if (bAbsHeight)
						{
							// shift the textrectangle down...
							rctext.Y += ImageHeight / 2;
							group.YChanged = true;
						}
						else
						{
							//shift the text rectangle right...
							rctext.X += ImageWidth / 2;
							group.YChanged = false;
						}
					}
					break;

				case TextAlignment.Right:
					rctext.X = rcbar.X + (rcbar.Width - nTextWidth);
					if (!bNullImageAndIcon)
					{
						if (bAbsHeight)
						{
							rctext.Y += ImageHeight / 2;
							group.YChanged = true;
						}
						else
						{
							// Long text pushes X negative, so it is clamped back to the bar's left
							// edge.
							if (rctext.X < 0)
								rctext.X = rcbar.X;
							group.YChanged = false;
						}
					}
					break;
			}

			if (group.IsTextVisible)
				rctext.Width = nTextWidth;

			bool bIsMirrored = GetIsMirrored();
			if (bIsMirrored)
			{
				// Mirrored controls use new Left coordinate values
				Int32 xleft = rctext.Left - rcbar.Left;
				// The offset from the left edge is flipped to the same offset from the right edge.
				// Example: a bar from 0 to 200 with text at X 10 and width 50 moves to X 140.
				rctext.X = rcbar.Right - (xleft + rctext.Width);
			}

			return rctext;
		}

		/// <summary>
		/// Handles the scroll timer click event.
		/// </summary>
		/// <param name="obj">The message source.</param>
		/// <param name="args">The event arguments.</param>
		[DocumentationExclude]
		protected void ScrollTimerEventHandler(object obj, System.EventArgs args)
		{
			if (eButtonsState == ButtonsState.ScrollUpPushed) 
				DoScroll(true);
			else if (eButtonsState == ButtonsState.ScrollDownPushed)
				DoScroll(false);
		}

		/// <summary>
		/// Recalculates the Rectangle that the client area occupies.
		/// </summary>
		[DocumentationExclude]
		protected internal void RecalculateGroupBarLayout()
		{
			// Both the active list and the client rectangle are rebuilt from scratch on every
			// call. With no items, rcClient stays empty.
			activeItemsList.Clear();
			rcClient = Rectangle.Empty;

			// For bounded GroupBars, let's figure our client rectangle based on our
			// actual bounded rectangle...
			Rectangle rcBounds = GetBoundedRectangle();

			if (cllnGroupBarItems.Count > 0)
			{
				foreach (GroupBarItem group in cllnGroupBarItems)
				{
					if (!DesignMode)
					{
						// At design time hidden groups are still listed, so that they can be
						// selected and edited.
						if (group.Visible)
							activeItemsList.Add(group);
					}
					else
						activeItemsList.Add(group);
				}

				if (!bStackedMode)
				{
					rcClient = new Rectangle(rcBounds.Left, rcBounds.Top, rcBounds.Width, rcBounds.Height);

					for (int i = 0; i < activeItemsList.Count; i++)
					{						
						// Each bar up to and including the selected one pushes the client down by
						// one bar height. Bars after the selection are drawn below the client.
						rcClient.Y += nItemHeight;						
						if (i == nSelectedItem)
							break;
					}

					if(!bIntegratedScrolling)
						rcClient.Height = rcBounds.Height - activeItemsList.Count * nItemHeight;
					else
					{
						rcClient.Width -=1;
						// With integrated scrolling and the last item selected, one extra bar
						// height is reserved, apparently to make room for the scroll buttons below
						// the client.
						if(this.nSelectedItem == this.activeItemsList.Count -1)
							rcClient.Height = rcBounds.Height - (activeItemsList.Count+1) * nItemHeight;
						else
							rcClient.Height = rcBounds.Height - (activeItemsList.Count) * nItemHeight;
					}
				}
				else
				{
					foreach (GroupBarItem item in activeItemsList)
					{
						if (item.InNavigationPane)
						{
							if (!alNavPaneItems.Contains(item))
							{
								int index = 0;
								foreach (GroupBarItem navitem  in this.alNavPaneItems)
								{
									// The pane list is kept in the same order as activeItemsList.
									// A newly flagged item is inserted before the first pane item
									// that comes later in the active list.
									if (this.activeItemsList.IndexOf(navitem) > this.activeItemsList.IndexOf(item))
										break;
									index++;
								}
								alNavPaneItems.Insert(index, item);
							}
						}
						else if (alNavPaneItems.Contains(item))
							alNavPaneItems.Remove(item);
					}

					// The client gets what is left after the header, the splitter, every bar still
					// in the stack and the navigation pane strip. A negative height is possible
					// when there are many bars.
					int navigationPaneArea = nHeaderHeight + nSplitterHeight + nItemHeight * (activeItemsList.Count - alNavPaneItems.Count) + nNavigationPaneHeight;
					rcClient = new Rectangle(rcBounds.Left, rcBounds.Top + nHeaderHeight, rcBounds.Width, rcBounds.Height - navigationPaneArea);
				}

				// Subtract pixels off client rectangle for border...
				if (bDrawClientBorder)
					rcClient.Inflate(-1, -1);
			}
		}
		
		/// <summary>
		/// Sets the active client's bounds.
		/// </summary>
		[DocumentationExclude]
		protected internal void SetActiveClientBounds()
		{
			if (!GroupExists(nSelectedItem))
				return;
			GroupBarItem activeGroup = activeItemsList [nSelectedItem] as GroupBarItem; 

			foreach(GroupBarItem group in activeItemsList)
			{
				if (group != activeGroup && group.Client != null && group.Client.Visible)
					group.Client.Visible = false;
			}

			if(activeGroup.Client == null)
				return;

			// The other clients are hidden first, so only the selected group's client is ever
			// visible. When collapsed, even that one is hidden.
			activeGroup.Client.BringToFront();
			activeGroup.Client.Visible = !this.Collapsed;
			activeGroup.Client.Bounds = new Rectangle(rcClient.Left , rcClient.Top , rcClient.Width, rcClient.Height);
		}

		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Control"/> and its child controls and optionally releases the managed resources.
		/// </summary>
		/// <param name="bdispose">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool bdispose)
		{
            if (bdispose)
            {
                if (!DesignMode && cllnGroupBarItems.Count > 0)
                {
                    // Dispose child items...
                    GroupBarItem[] itemArray = new GroupBarItem[this.cllnGroupBarItems.Count];
                    // Items are copied out and the collection is cleared before disposal, so
                    // disposing items does not change the collection being iterated.
                    this.cllnGroupBarItems.CopyTo(itemArray, 0);
                    this.cllnGroupBarItems.Clear();
                    foreach (GroupBarItem group in itemArray)
                        group.Dispose();
                }

                if (tdButton != null)
                {
                    tdButton.Dispose();
                    tdButton = null;
                }

                if (tdScrollBar != null)
                {
                    tdScrollBar.Dispose();
                    tdScrollBar = null;
                }

                if (compToolTip != null)
                {
                    compToolTip.Dispose();
                    compToolTip = null;
                }

				if (m_itemPopup != null)
				{
					// Handlers are removed before disposing the popup, so that it no longer calls
					// back into this control.
					m_itemPopup.OpenedChanged -= new EventHandler(ItemPopupOpenedChanged);
					m_itemPopup.BeforeClose -= new MouseClickCancelEventHandler(ItemPopupBeforeClose);
					m_itemPopup.Dispose();
					m_itemPopup = null;
				}

                if (m_ilNavMenu != null)
                {
                    m_ilNavMenu.Dispose();
                    m_ilNavMenu = null;
                }
            }

            base.Dispose(bdispose);
		}
#region Accessibility code
/// <summary>
/// Provide access to the GroupBarItems in the GroupBar
/// using an indexer on the ItemAccessibleObjects property.
/// </summary>
[DocumentationExclude]
protected internal GroupBarItemAccessibleObjectsIndexer ItemAccessibleObjects
{
	get
	{
		if ( gbiAccesibleObjects == null )
			gbiAccesibleObjects = new GroupBarItemAccessibleObjectsIndexer( this );
		return gbiAccesibleObjects;
	}
}

/// <summary>
/// Retreive the GroupBarItem AccessibleObject for the specified item.
/// </summary>
[DocumentationExclude]
protected internal GroupBarItemAccessibleObject CreateGroupBarItemAccessibilityInstance(int index)
{
	return new GroupBarItemAccessibleObject( activeItemsList[index] as GroupBarItem );
}

/// <summary>
/// Override the Base implementation to create the GroupBarControl
/// AccessibleObject.
/// </summary>
protected override AccessibleObject CreateAccessibilityInstance()
{
	return new GroupBarControlAccessibleObject( this );
}
#endregion //Accessibility code

		/// <summary>
		/// Gets the navigation pane rectangle.
		/// </summary>
		/// <returns>The bounds for the whole navigation pane.</returns>
		[DocumentationExclude]
		protected internal Rectangle GetNavPaneRectangle()
		{
			Rectangle rcClient = GetBoundedRectangle();
			return new Rectangle(rcClient.Left, rcClient.Bottom - 1 - nNavigationPaneHeight, rcClient.Width, nNavigationPaneHeight);
		}

		/// <summary>
		/// Gets the drop-down button's rectangle.
		/// </summary>
		/// <returns>The drop-down button's rectangle.</returns>
		[DocumentationExclude]
		public Rectangle GetDropDownButtonRectangle()
		{
			// Get the navigation pane rectangle...
			Rectangle rc = GetBoundedRectangle();
			// The pane is measured from the bottom of the bounded rectangle, so the chevron, the
			// navigation buttons and GetNavPaneRectangle all share the same strip.
			// GetNavPaneRectangle sits one pixel higher because it starts at Bottom - 1.
			rc.Y = rc.Bottom - nNavigationPaneHeight;
			rc.Height = nNavigationPaneHeight;

			// ...subtract the drop button's width...
			return new Rectangle(GetIsMirrored() ? rc.Left : rc.Right - this.nDropdownButtonWidth, rc.Top, nDropdownButtonWidth, rc.Height);
		}

		/// <summary>
		/// Corrects the rectangle for scroll thumb width.
		/// </summary>
		/// <param name="rRect">The rectangle to be corrected.</param>
		[DocumentationExclude]
		protected internal void CorrectRectForScrollThumbWidth(ref Rectangle rRect)
		{
			// In mirrored layout the thumb is on the left, so the rectangle moves right by the
			// same amount it shrinks.
			rRect.Width -= nScrollThumbWidth;
			if(GetIsMirrored())
				rRect.X += nScrollThumbWidth;
		}

		#region ISupportInitialize Members

		/// <summary>
		/// Signals the object that initialization is starting.
		/// </summary>
		public void BeginInit()
		{
			m_bInitializing = true;
		}

		/// <summary>
		/// Signals the object that initialization is complete.
		/// </summary>
		public void EndInit()
		{
			m_bInitializing = false;
			// Setting Collapsed can overwrite the expanded width, so a width saved during
			// initialization is restored afterwards. Zero or a negative width is not restored.
			int savedexpandedwidth = m_nExpandedWidth;
			Collapsed = m_bCollapsedInitValue;
			if (savedexpandedwidth > 0)
			{
				m_nExpandedWidth = savedexpandedwidth;
			}
		}

		/// <summary>
		/// Returns true if object is initializing.
		/// </summary>
		[Browsable(false)]
		public bool IsInitializing
		{
			get
			{
				return this.m_bInitializing;
			}
		}

		#endregion
	}
}
