/*
 * Keeps the bar's groups in activeItemsList and stores the selected, highlighted, context-menu and
 * renaming groups as indexes into that list, with -1 meaning none. SelectItem raises a cancellable
 * changing event. When the bar is not collapsed, it then attaches the new group's client. It
 * either animates the change through ActivateSelection or hides the old client and lays out again
 * directly, and then raises the selected event. Removing or hiding a group shifts the stored
 * selection index so it keeps pointing at the right group. OnPaint draws either the regular
 * layout, where the selected group's client sits under its header, or the stacked layout with
 * splitter, header, button rows and navigation pane.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Security.Permissions;
using Syncfusion.Drawing;
using Syncfusion.Runtime.InteropServices;
using Syncfusion.Windows.Forms.Tools.Design;
using Syncfusion.Documentation;

namespace Syncfusion.Windows.Forms.Tools
{
	public partial class GroupBar : Control, IIntegratedScrollContainer, IGroupBarDesignerInvoke, System.ComponentModel.ISupportInitialize
	{
		#region Fields
		[DocumentationExcludeAttribute]
		protected bool bShowChevron = true;
		[DocumentationExcludeAttribute]
		protected TextAlignment nAlignment = TextAlignment.Center;
		[DocumentationExcludeAttribute]
		protected GroupLayout nLayout = GroupLayout.Vertical;
		[DocumentationExcludeAttribute]
		protected bool bBarHighlight = true;
		[DocumentationExcludeAttribute]
		protected bool bAnimation = true;
		[DocumentationExcludeAttribute]
		protected BorderStyle bdrStyle = BorderStyle.Fixed3D;
		[DocumentationExcludeAttribute]
		protected VisualStyle vStyle = VisualStyle.OfficeXP;
		[DocumentationExcludeAttribute]
		protected Cursor itemCursor = Cursors.Arrow;
		[DocumentationExcludeAttribute]
		protected internal ArrayList alNavPaneItems = new ArrayList();
		[DocumentationExcludeAttribute]
		protected int nSplitterHeight = 6;
		[DocumentationExcludeAttribute]
		protected int nHeaderHeight = 26;
		[DocumentationExcludeAttribute]
		protected int nNavigationPaneHeight = 32;
		[DocumentationExcludeAttribute]
		protected int nNavigationButtonWidth = 22;
		[DocumentationExcludeAttribute]
		protected int nDropdownButtonWidth = 20;
		[DocumentationExcludeAttribute]
		protected Point ptSplitterDragStart = new Point(-1, -1);
		[DocumentationExcludeAttribute]
		protected Color hdrForeColor = Color.White;
		[DocumentationExcludeAttribute]
		protected Color prev_hdrForeColor = Color.White;
		[DocumentationExcludeAttribute]
		protected Color hdrBackColor = SystemColors.ControlDark;
		[DocumentationExcludeAttribute]
		protected int nItemHeight = 22;
		[DocumentationExcludeAttribute]
		protected int nScrollThumbWidth = 18;
		/// <summary>
		/// Area of the selected group's client. Regular painting places the next header at its
		/// bottom, stacked painting puts the splitter there, and ActivateSelection uses its height
		/// as the distance to animate.
		/// </summary>
		[DocumentationExcludeAttribute]
		protected Rectangle rcClient = Rectangle.Empty;
		/// <summary>
		/// Index into activeItemsList of the selected group, or -1; removing or hiding an earlier
		/// group must decrement it so it still names the same group.
		/// </summary>
		[DocumentationExcludeAttribute]
		protected int nSelectedItem = -1;
		/// <summary>
		/// Cleared to -1 whenever groups are removed, hidden or moved to the navigation pane,
		/// because the old index may then name a different group.
		/// </summary>
		[DocumentationExcludeAttribute]
		protected int nHighlightItem = -1;
		[DocumentationExcludeAttribute]
		protected int nContextMenuItem = -1;
		[DocumentationExcludeAttribute]
		protected Rectangle rcScrollUp = Rectangle.Empty;
		[DocumentationExcludeAttribute]
		protected Rectangle rcScrollDown = Rectangle.Empty;
		/// <summary>
		/// Set by InplaceRenameItem and read, then reset to -1, by GroupBar_RenameComplete.
		/// </summary>
		[DocumentationExcludeAttribute]
		protected int nRenameItem = -1;
		/// <summary>
		/// The list that every item index in this class refers to; GroupExists checks bounds
		/// against its count.
		/// </summary>
		[DocumentationExcludeAttribute]
		protected internal ArrayList activeItemsList = new ArrayList();

		// small members that will be more likely to be dependant from system text settings requested by users with special needs
		[DocumentationExcludeAttribute]
		protected readonly StringFormat m_sfmtTextFormat = new StringFormat( StringFormat.GenericTypographic );
		[DocumentationExcludeAttribute]
		protected readonly StringFormat m_sfmtHeaderTextFormat = new StringFormat( StringFormat.GenericDefault );

		private int m_nCollapsedWidth = c_nDefaultCollapsedWidth;
		private string m_sCollapsedText = c_sDefaultCollapsedText;
		private Image m_collapseImage = s_defaultCollapseImage;
		private Image m_expandImage = s_defaultExpandImage;
		private string m_sMinimizeButtonToolTip = s_sMinimizeButtonToolTip;
		private string m_sExpandButtonToolTip = s_sExpandButtonToolTip;
		private string m_sNavigationPaneTooltip = s_sNavigationPaneTooltip;
		private Size m_popupClientSize = System.Drawing.Size.Empty;
		private PopupResizeMode m_popupResizeMode = PopupResizeMode.Both;
		#endregion

		#region Constructor
		public GroupBar()
		{
			// User painting with AllPaintingInWmPaint and double buffering lets OnPaint draw
			// everything into an off-screen buffer without a separate background erase.
			SetStyle(ControlStyles.UserPaint|ControlStyles.AllPaintingInWmPaint|WhidbeyCompatibleControlStyles.DoubleBuffer, true);
			cllnGroupBarItems = new GroupBarItemCollection(this);
			this.AllowDrop = true;
			ContextMenu = null;
			// The timer ticks ScrollTimerEventHandler every 200 ms once started; it is not started
			// here.
			tmrScrolling = new Timer();
			tmrScrolling.Interval = 200;
			tmrScrolling.Tick += new EventHandler(ScrollTimerEventHandler);

			// we only use themed drawings if this method is available (the code is the same for themed Lite drawings)
			if (XPThemes.IsThemedOS)
			{
				// These themed drawers are only created when XPThemes.IsThemedOS is true.
				tdButton = new ThemedControlDrawing("BUTTON");
				tdScrollBar = new ThemedControlDrawing("SCROLLBAR");
			}

			compToolTip = new ToolTip();
			compToolTip.SetToolTip(this, string.Empty);

			menuProvider = MenuProviderFactory.CreateContextMenuProvider();

			hdrFont = new Font("Arial",12,FontStyle.Bold);

			gDefaultCursor = Cursors.Default;

			// in order to allow identation if displayed trimmed text we must set this flag
			m_sfmtTextFormat.LineAlignment	= StringAlignment.Center;
			// With NoWrap and LineLimit, item text stays on one vertically centred line and ends
			// in an ellipsis when it does not fit.
			m_sfmtTextFormat.Trimming		= StringTrimming.EllipsisCharacter;
			m_sfmtTextFormat.FormatFlags	= StringFormatFlags.NoWrap | StringFormatFlags.LineLimit;
		}
		#endregion

		#region Custom renaming
		/// <summary>
		/// Ignores an out-of-range index or a disabled group. Otherwise it records the index in
		/// nRenameItem and starts editing over that group's header bounds, using its current text.
		/// </summary>
		public virtual void InplaceRenameItem(int nindex)
		{
			if (!GroupExists(nindex))
				return;
			GroupBarItem item = activeItemsList[nindex] as GroupBarItem;
			if (!item.Enabled)
				return;
			// The rename box is created once and reused, so its completion handler is attached
			// only once.
			if (ctrlRename == null)
			{
				ctrlRename = new RenameTextBox();
				Controls.Add(ctrlRename);
				ctrlRename.RenameComplete += new RenameCompleteEventHandler(GroupBar_RenameComplete);
			}
			nRenameItem = nindex;
			ctrlRename.BeginRename(GetGroupBarItemBounds(nindex), item.Text);
		}

		public virtual void CancelInplaceRenameItem()
		{
			if (ctrlRename != null && ctrlRename.Visible)
				ctrlRename.EndRename(true);
		}
		#endregion

		#region IGroupBarDesignerInvoke
		/// <summary>
		/// Points outside the client rectangle give -1; all others go to GetItemFromPoint.
		/// </summary>
		int IGroupBarDesignerInvoke.GetGroupAtLocation(Point pt)
		{
			if (!ClientRectangle.Contains(pt))
				return -1;
			return GetItemFromPoint(pt);
		}
		#endregion

		#region Item Removal support
		[DocumentationExcludeAttribute]
		protected internal void NotifyGroupBarOfItemRemoval(GroupBarItem item)
		{
			nHighlightItem = -1;
			nContextMenuItem = -1;
			// The index is looked up here, so the item must still be in activeItemsList when this
			// runs.
			int nindex = activeItemsList.IndexOf(item);
			if (nindex == nSelectedItem)
			{
				// We have to rearrange positions
				int newselected = nSelectedItem;
				// The previous group is preferred; the next one is used only when the first group
				// is removed and more than two groups exist. Example: removing selected index 0 of
				// four calls SelectItem(1, 0), and the decrement below turns 1 into 0 once the
				// list shifts.
				if (nindex - 1 >= 0)
					newselected = nindex - 1;
				else if (nindex + 1 < activeItemsList.Count && activeItemsList.Count > 2)
					newselected = nindex + 1;
				// When no neighbour was chosen, the selection index stays put and only the removed
				// group's client is hidden.
				if (newselected == nSelectedItem)
				{
					if (item.Client != null)
						item.Client.Visible = false;
				}
				else
					SelectItem(newselected, nSelectedItem);
			}
			// A selection past the removed item, the next group included, moves down one place.
			if (nindex < nSelectedItem)
				nSelectedItem--;
			if (alNavPaneItems.Contains(item))
				alNavPaneItems.Remove(item);
		}
		#endregion

		#region Protected methods
		[DocumentationExcludeAttribute]
		protected bool GroupExists(int ngroup)
		{
			// False for -1, so "no selection" never counts as an existing group.
			return (ngroup >= 0 && ngroup < activeItemsList.Count);
		}

		[DocumentationExcludeAttribute]
		protected void PropChangedHandler(object obj, PropertyChangedEventArgs args)
		{
			// An InNavigationPane change lays out everything again. A run-time Visible change
			// moves the selection off a hidden group and lays out again. Any other property change
			// only repaints that group's header.
			GroupBarItem item = obj as GroupBarItem;
			if (item == null)
				return;
			if (args.PropertyName == "InNavigationPane")
			{
				nHighlightItem = -1;
				nContextMenuItem = -1;
				RecalculateGroupBarLayout();
				SetActiveClientBounds();
				Invalidate(true);
				return;
			}
			// In design mode a Visible change falls through to the single-header repaint below.
			if (!DesignMode && args.PropertyName == "Visible")
			{
				nHighlightItem = -1;
				nContextMenuItem = -1;
				if (!item.Visible)
				{
					int nindex = activeItemsList.IndexOf(item);
					// A hidden selected group hands the selection to the previous one; hiding
					// selected index 3 calls SelectItem(2, 3). A hidden first group keeps its
					// index, and only its client is hidden.
					if (nindex == nSelectedItem)
					{
						if (nindex - 1 >= 0)
						{
							nindex--;
							SelectItem(nindex, nSelectedItem);
						}
						else
						{
							if (item.Client != null)
								item.Client.Visible = false;
						}
					}
					else if (nindex < nSelectedItem)
						nSelectedItem--;
					if (alNavPaneItems.Contains(item))
						alNavPaneItems.Remove(item);
				}
				RecalculateGroupBarLayout();
				SetActiveClientBounds();
				Invalidate(true);
			}
			else
				Invalidate(GetGroupBarItemBounds(activeItemsList.IndexOf(item)), false);
		}

		[DocumentationExcludeAttribute]
		protected virtual void GroupBar_RenameComplete(object sender, RenameCompleteEventArgs arg)
		{
			string newname = arg.NewName;
			// nRenameItem must still be a valid index when the rename box finishes.
			GroupBarItem item = activeItemsList[nRenameItem] as GroupBarItem;
			string oldname = item.Text;
			// The name is applied only when it is non-null and different. The renamed event below
			// still fires with both names in every case, and then the rename index is cleared.
			if (newname != null && !oldname.Equals(newname))
				item.Text = newname;
			OnGroupBarItemRenamed(new GroupItemRenamedEventArgs(nRenameItem, oldname, newname));
			nRenameItem = -1;
		}

		#endregion

		#region Protected virtual methods
		#region Event Firing
		/// <summary>
		/// Each On method raises its event only when a handler is attached; an override that skips
		/// the base call stops the event from reaching subscribers.
		/// </summary>
		protected virtual void OnGroupBarItemSelected(EventArgs arg)
		{
			if (groupBarItemSelected != null)
				groupBarItemSelected(this, arg);
		}

		protected virtual void OnGroupBarItemSelectionChanging(GroupBarItemSelectionChangingEventArgs arg)
		{
			if (groupBarItemSelectionChanging != null)
				groupBarItemSelectionChanging(this, arg);
		}

		[DocumentationExcludeAttribute]
		protected internal void FireGroupBarItemAddedEvent(GroupBarItem item)
		{
			OnGroupBarItemAdded(new GroupBarItemEventArgs(item));
		}

		protected virtual void OnGroupBarItemAdded(GroupBarItemEventArgs arg)
		{
			if (groupBarItemAdded != null)
				groupBarItemAdded(this, arg);
		}

		[DocumentationExcludeAttribute]
		protected internal void FireGroupBarItemRemovedEvent(GroupBarItem item)
		{
			OnGroupBarItemRemoved(new GroupBarItemEventArgs(item));
		}

		protected virtual void OnGroupBarItemRemoved(GroupBarItemEventArgs arg)
		{
			if (groupBarItemRemoved != null)
				groupBarItemRemoved(this, arg);
		}

		protected virtual void OnGroupBarItemRenamed(GroupItemRenamedEventArgs arg)
		{
			if (groupBarItemRenamed != null)
				groupBarItemRenamed(this, arg);
		}

		protected virtual void OnShowContextMenu(EventArgs arg)
		{
			if (showContextMenu != null)
				showContextMenu(this, arg);
		}

		protected virtual void OnProvideGroupBarItemBrush(ProvideGroupBarItemBrushEventArgs arg)
		{
			if (provideGroupBarItemBrush != null)
				provideGroupBarItemBrush(this, arg);
		}
		#endregion

		/// <summary>
		/// Returns oldselected on every path: when unchanged, when cancelled and after a completed
		/// change.
		/// </summary>
		[DocumentationExcludeAttribute]
		protected virtual int SelectItem(int newselected, int oldselected)
		{
			if (newselected == oldselected)
				return oldselected;

			GroupBarItemSelectionChangingEventArgs eventargs = new GroupBarItemSelectionChangingEventArgs(newselected, oldselected);
			OnGroupBarItemSelectionChanging(eventargs);

			// A handler that sets Cancel leaves the selection and layout untouched.
			if (eventargs.Cancel)
				return oldselected;

			if (!Collapsed)
				SelectItemExpanded(newselected, oldselected);

			// Captured before nSelectedItem changes; the popup handling below receives this value.
			GroupBarItem prevSelected = SelItem;
			nSelectedItem = newselected;

			// Animation needs a real starting group. With no previous selection (-1) or with
			// animation off, the old client is hidden and the layout jumps straight to the new
			// state.
			if (GroupExists(oldselected) && bAnimation)
				ActivateSelection(newselected, oldselected);
			else
			{
				if (GroupExists(oldselected))
				{
					GroupBarItem oldgroup = activeItemsList[oldselected] as GroupBarItem;
					if (oldgroup.Client != null)
						oldgroup.Client.Visible = false;
				}
				RecalculateGroupBarLayout();
				SetActiveClientBounds();
				Refresh();
			}

			OnGroupBarItemSelected(EventArgs.Empty);

			// While collapsed with an item popup open, the popup either closes or, when
			// PopupAutoClose is off, goes through SelectItemCollapsed.
			if (Collapsed && ItemPopupOpened)
			{
				if (PopupAutoClose)
				{
					HidePopup(prevSelected);
				}
				else
				{
					SelectItemCollapsed(prevSelected);
				}
			}
			return oldselected;
		}

		private void SelectItemCollapsed(GroupBarItem prevSelected)
		{            
			// ShowItemPopup runs only while m_bAllowItemPopup is set and then clears it, so later
			// selections do not reopen the popup until the flag is set again.
			if(m_bAllowItemPopup)
			{
				ShowItemPopup(prevSelected);
				m_bAllowItemPopup = false;
			}
		}

		private void SelectItemExpanded(int newselected, int oldselected)
		{
			// newselected must be a valid index here. The client gets a handle and is parented to
			// this bar before any bounds are assigned to it.
			Control newClient = (activeItemsList[newselected] as GroupBarItem).Client;
			if (newClient != null && !newClient.IsHandleCreated)
				newClient.CreateControl();
			if (newClient != null)
				if (newClient.Parent == null || !newClient.Parent.Equals(this))
					Controls.Add(newClient);
			Invalidate(GetGroupBarItemBounds(newselected), false);
			if (GroupExists(oldselected))
				Invalidate(GetGroupBarItemBounds(oldselected), false);
			// With integrated scrolling, the header after the selected one is drawn narrower for
			// the scroll thumb, so the neighbours of both groups also need repainting.
			if (bIntegratedScrolling)
			{
				if (GroupExists(oldselected+1))
					Invalidate(GetGroupBarItemBounds(oldselected+1), false);
				if (GroupExists(newselected+1))
					Invalidate(GetGroupBarItemBounds(newselected+1), false);
			}
			// When the outgoing selection was the last group, the client area grows by one item
			// height; the regular painting draws the scroll thumb in the bottom row only while the
			// last group is selected.
			if (bIntegratedScrolling && oldselected+1 == activeItemsList.Count)
				rcClient.Height += nItemHeight;
		}

		[DocumentationExcludeAttribute]
		protected virtual void ActivateSelection(int newselected, int oldselected)
		{
			// Moves the headers between the two groups one step at a time and resizes both clients
			// into the gaps on each side of the moving block. It spins on Environment.TickCount on
			// the calling thread until done.
			int nloops = 5;
			GroupBarItem newselgroup = activeItemsList[newselected] as GroupBarItem;
			GroupBarItem oldselgroup = activeItemsList[oldselected] as GroupBarItem;
			int h1 = rcClient.Height;
			int h2 = 0;
			int frames = nloops;
			if (frames <= 0)
				frames = 1;
			// Example: rcClient.Height 200 gives delta 40. h1 steps 200→160→120→80→40; at 40 the
			// step grows to 80 to absorb the rest, so the headers move 40+40+40+80 = 200 in four
			// frames. A height under 5 still moves 1 per frame.
			int delta = h1/frames;
			if (delta == 0)
				delta = 1;
			bool scrollingdown = false;
			int i1, i2;
			// i1 is the upper index and i2 the lower one. Headers i1+1 to i2 move down when the
			// new selection is above the old one and up otherwise.
			if (newselected < oldselected)
			{
				scrollingdown = true;
				i1 = newselected;
				i2 = oldselected;
			}
			else
			{
				i1 = oldselected;
				i2 = newselected;
			}
			int nCount = activeItemsList.Count;
			Rectangle[] items = new Rectangle[nCount];
			// Header positions are measured with the old selection in place, so the animation
			// starts from what is on screen.
			nSelectedItem = oldselected;
			for (int i = 0; i < nCount; i++)
				items[i] = GetGroupBarItemBounds(i);
			nSelectedItem = newselected;
			int bound0 = items[i1].Bottom;
			int bound1;

			// bound1 is where the lower gap ends. It is the next header's top, or past the last
			// header the bar height, less one item row when integrated scrolling is on and the new
			// selection is last.
			if (!bIntegratedScrolling)
				bound1 = ((i2 + 1) < nCount ? items[i2+1].Top : Bounds.Height);
			else if ((i2 + 1) < nCount)
				bound1 = items[i2+1].Top;
			else if (i2 == newselected)
				bound1 = Bounds.Height - nItemHeight;
			else
				bound1 = Bounds.Height;

			object newBorderStyle = null;
			object oldBorderStyle = null;
			// A client exposing a BorderStyle property, found by reflection, draws without a
			// border during the animation; the saved value is restored afterwards.
			if (oldselgroup.Client != null)
			{
				Control oldctrl = oldselgroup.Client;
				PropertyInfo pi = (oldctrl.GetType()).GetProperty("BorderStyle");
				if (pi != null)
				{
					oldBorderStyle = pi.GetValue(oldctrl, new object[]{});
					pi.SetValue(oldctrl, BorderStyle.None, new object[]{});
					oldctrl.Refresh();
				}
			}
			if (newselgroup.Client != null)
			{
				Control newctrl = newselgroup.Client;
				PropertyInfo pi = newctrl.GetType().GetProperty("BorderStyle");
				if (pi != null)
				{
					newBorderStyle = pi.GetValue(newctrl, new object[]{});
					pi.SetValue(newctrl, BorderStyle.None, new object[]{});
					newctrl.Refresh();
				}
			}
			// Each frame waits until 30 ms have passed since the previous one.
			int timetick = Environment.TickCount + 30;
			while (h1-delta >= 1)
			{
				if (Environment.TickCount >= timetick)
				{
					h1 -= delta;
					h2 += delta;
					if (h1 <= delta)
						delta += h1; // makes a little speedup effect
					for (int i = i1 + 1; i <= i2; i++)
					{
						if (scrollingdown)
							items[i].Y += delta;
						else
							items[i].Y -= delta;
						items[i].Height = nItemHeight;
					}
					// rc1 is the gap below the upper header and rc2 the gap above bound1.
					// Scrolling down gives the new client rc1 and the old one rc2; scrolling up
					// swaps them.
					Rectangle rc1 = Rectangle.FromLTRB(rcClient.Left, bound0, rcClient.Right, items[i1+1].Top);
					Rectangle rc2 = Rectangle.FromLTRB(rcClient.Left, items[i2].Bottom, rcClient.Right, bound1);
					SetActiveClientBounds(oldselgroup, rc2, rc1, scrollingdown);
					SetActiveClientBounds(newselgroup, rc1, rc2, scrollingdown);
					if (newselgroup.Client != null && !newselgroup.Client.Visible)
						newselgroup.Client.Visible = !Collapsed;
					for (int i = i1 + 1; i <= i2; i++)
					{
						Rectangle rc = items[i];
						if (bIntegratedScrolling)
						{
							// correct items if avoid overlapping because of the integrated scrollbar thumb
							if (i == nSelectedItem || i == nSelectedItem + 1)
								CorrectRectForScrollThumbWidth(ref rc);
						}
						Invalidate(rc, false);
					}
					if (newselgroup != null && newselgroup.Client != null)
					{
						Rectangle rcNewClient = newselgroup.Client.Bounds;
						// The rectangle is enlarged by one pixel on the left, right and top so the
						// border drawn around the client is repainted too.
						Invalidate(new Rectangle(rcNewClient.Left-1, rcNewClient.Top-1, rcNewClient.Width+2, rcNewClient.Height+1));
					}
					timetick = Environment.TickCount + 30;
				}
			}
			// A final full layout snaps everything to exact positions whatever rounding the frames
			// left, before the borders are restored and the old client is hidden.
			RecalculateGroupBarLayout();
			SetActiveClientBounds();
			if (oldselgroup.Client != null)
			{
				Control oldctrl = oldselgroup.Client;
				PropertyInfo pi = (oldctrl.GetType()).GetProperty("BorderStyle");
				if (pi != null)
					pi.SetValue(oldctrl, oldBorderStyle, new object[]{});
			}
			if (newselgroup.Client != null)
			{
				Control newctrl = newselgroup.Client;
				PropertyInfo pi = (newctrl.GetType()).GetProperty("BorderStyle");
				if (pi != null)
					pi.SetValue(newctrl, newBorderStyle, new object[]{});
			}
			if (oldselgroup.Client != null)
				oldselgroup.Client.Visible = false;
		}

		/// <summary>
		/// Uses rc1 when bscrlldown is true and rc2 otherwise, moving and immediately updating the
		/// client. A group without a client has that area invalidated so the bar repaints it.
		/// </summary>
		[DocumentationExcludeAttribute]
		protected void SetActiveClientBounds(GroupBarItem group, Rectangle rc1, Rectangle rc2, bool bscrlldown)
		{
			Control gclient = group.Client;
			if (bscrlldown)
			{
				if (gclient != null)
				{
					gclient.Bounds = new Rectangle(rc1.Left, rc1.Top, rc1.Width, rc1.Height);
					gclient.Update();
				}
				else
					Invalidate(rc1, false);
			}
			else
			{
				if (gclient != null)
				{
					gclient.Bounds = new Rectangle(rc2.Left, rc2.Top, rc2.Width, rc2.Height);
					gclient.Update();
				}
				else
					Invalidate(rc2, false);
			}
		}

		protected override void OnSystemColorsChanged(EventArgs e)
		{
			base.OnSystemColorsChanged(e);
			MenuColors.SysColorsChanged(false);
			Office2003Colors.SysColorsChanged(false);
		}

		[DocumentationExcludeAttribute]
		protected internal Rectangle GetBoundedRectangle()
		{
			// Inset by 2 pixels per side for Fixed3D and by 1 for FixedSingle; a 200×400 client
			// with Fixed3D gives (2, 2, 196, 396).
			Rectangle rect = ClientRectangle;
			if (BorderStyle == BorderStyle.Fixed3D)
				rect.Inflate(-2, -2);
			else if (BorderStyle == BorderStyle.FixedSingle)
				rect.Inflate(-1, -1);
			return rect;
		}

		#region Paint the control
		protected override void OnPaint(PaintEventArgs e)
		{
			MenuColors.UpdateMenuColors();
			Office2003Colors.UpdateMenuColors();
			if (!bStackedMode)
				DrawRegularGroupBar(e.Graphics);
			else
				DrawStackedGroupBar(e.Graphics);
			// The client border is drawn one pixel outside rcClient on every side.
			if (bDrawClientBorder)
				DrawSelectedGroupClientBorder(e.Graphics, new Rectangle(rcClient.Left-1, rcClient.Top-1, rcClient.Width+2, rcClient.Height+2));
			base.OnPaint(e);
		}

		/// <summary>
		/// Stacks headers nItemHeight tall from the top of the bounded rectangle. After the
		/// selected header the next one jumps to rcClient.Bottom, so the client sits between them.
		/// Example: with height 22, top 2, index 0 selected and rcClient.Bottom 300, the headers
		/// start at 2, 300 and 322.
		/// </summary>
		protected virtual void DrawRegularGroupBar(Graphics gph)
		{
			Rectangle bounds = ClientRectangle;

			bool mirrored = GetIsMirrored();

			if (bdrStyle == BorderStyle.Fixed3D)
			{
				using(CMirroredDrawer drawer = new CMirroredDrawer(gph, bounds, mirrored))
				{
					Rectangle rect = bounds;

					if(mirrored)
						rect.X += rect.Width;

					ControlPaint.DrawBorder3D(drawer.VirtualGfx, rect, Border3DStyle.Sunken);
				}
			}
			else if (bdrStyle == BorderStyle.FixedSingle)
			{
				Color fillColor = Color.Empty;
				if (vStyle == VisualStyle.Office2003)
					fillColor = Office2003Colors.CommandBarDropDownColorDark;
				else if(vStyle == VisualStyle.Office2007)
					fillColor = m_office2007ColorTable.GroupBarBorderColor;
				else
					fillColor = SystemColors.ControlDark;
				ControlPaint.DrawBorder(gph, ClientRectangle, fillColor, ButtonBorderStyle.Solid);
			}

			// With no groups only the border is drawn.
			if (activeItemsList.Count <= 0)
				return;

			Rectangle rcbounds = GetBoundedRectangle();
			Rectangle rc = new Rectangle(rcbounds.Left, rcbounds.Top, rcbounds.Width, nItemHeight);
            int nItemCount = activeItemsList.Count;
            for (int i = 0; i < nItemCount; i++)
			{
				Rectangle rcclone = rc;
				if (bIntegratedScrolling)
				{
					// correct items if avoid overlapping because of the integrated scrollbar thumb
					if (i == nSelectedItem || i == nSelectedItem+1)
						CorrectRectForScrollThumbWidth(ref rcclone);
				}
				GroupBarItem group = activeItemsList[i] as GroupBarItem;
				DrawGroupBarItem(gph, i, rcclone);
				if (group.LargeImageMode)
					DrawGroupBarImage(gph, i, rcclone);
				else
					DrawGroupBarIcon(gph, i, rcclone);
				DrawGroupBarText(gph, i, rcclone);
				if (i == nSelectedItem && rcClient.Height > 0)
					rc.Y = rcClient.Bottom;
				else
					rc.Y = rc.Y + rc.Height;
				rc.Height = nItemHeight;
			}
			// The scroll thumb occupies the bottom item row at the right edge, or at the left when
			// mirrored.
			if (bIntegratedScrolling && nSelectedItem == activeItemsList.Count - 1)
			{
				Rectangle rcscroll = new Rectangle((mirrored ? rcbounds.Left : rcbounds.Right-nScrollThumbWidth),
					rcbounds.Bottom-nItemHeight, nScrollThumbWidth, nItemHeight);
				DrawScrollThumb(gph, false, rcscroll);
			}
		}

		protected virtual void DrawStackedGroupBar(Graphics gph)
		{
			Rectangle rect = GetBoundedRectangle();
			// Nothing is drawn when the bordered area has no width or height.
			if (rect.Width != 0 && rect.Height != 0)
				DrawStackedGroupBar(gph, rect);
		}

		private void DrawStackedGroupBar(Graphics gph, Rectangle rcbounds)
		{
			// The splitter sits directly under the selected client. Header, grip, collapsed area,
			// button rows and navigation pane are painted in that order.
			Rectangle rcsplit = new Rectangle(rcbounds.Left, rcClient.Bottom, rcbounds.Width, nSplitterHeight);
			Brush br = GetSplitterBrush(rcsplit);
			Color clr = BorderColor;

			bool mirrored = GetIsMirrored();

			if (bdrStyle == BorderStyle.Fixed3D)
			{
				// In this layout the sunken edge is drawn around the client area, not around the
				// whole bar.
				using(CMirroredDrawer drawer = new CMirroredDrawer(gph, rcClient, mirrored))
				{
					Graphics virGfx = drawer.VirtualGfx;
					IntPtr hdc = IntPtr.Zero;
					try
					{
						// GDI+ calls on virGfx are not allowed while the device context is held,
						// so it is released in finally even if DrawEdge throws.
						hdc = virGfx.GetHdc();
						NativeMethods.DrawEdgeBorder edge = NativeMethods.DrawEdgeBorder.BDR_SUNKEN;
						NativeMethods.DrawEdgeFlags edgeFlags = NativeMethods.DrawEdgeFlags.BF_ALL;
						NativeMethods.RECT prc = new NativeMethods.RECT(drawer.VirtualBounds);
						NativeMethods.DrawEdge(hdc, ref prc, edge, edgeFlags) ;
					}
					finally
					{
						if (hdc != IntPtr.Zero)
							virGfx.ReleaseHdc(hdc);
					}
				}
			}
			else
				ControlPaint.DrawBorder(gph, ClientRectangle, clr, ButtonBorderStyle.Solid);

			if (activeItemsList.Count > 0)
				DrawHeader(gph);

			gph.FillRectangle(br, rcsplit);

			if (vStyle == VisualStyle.Office2007)
			{
				SolidBrush brush = new SolidBrush(Color.White);				
				SolidBrush brush2 = new SolidBrush(m_office2007ColorTable.GroupBarBorderColor);
				SolidBrush brush3 = new SolidBrush(Color.FromArgb( 125, Color.White ));
				
				using(CMirroredDrawer drawer = new CMirroredDrawer(gph, rcsplit, mirrored))
				{	
					Graphics g = drawer.VirtualGfx;
					Rectangle vrcSplit = drawer.VirtualBounds;

					// Draws five grip dots 4 pixels apart, each built from three offset 2×2
					// squares; on a 100-pixel-wide splitter they start at x 41, 45, 49, 53 and 57.
					Point vpt = new Point( vrcSplit.Width / 2 - 9, vrcSplit.Top + 2 );
					for (int j = 0; j < 5; j++)
					{
						vpt.Offset(1, 1);
						g.FillRectangle(brush, vpt.X, vpt.Y, 2, 2);
						vpt.Offset(-1, -1);
						g.FillRectangle(brush2, vpt.X, vpt.Y, 2, 2);
						vpt.Offset(1, 1);
						g.FillRectangle(brush3, vpt.X, vpt.Y, 2, 2);
						vpt.Offset(3, -1);
					}

					Pen pen = new Pen( m_office2007ColorTable.GroupBarBorderColor, 1 );
					if(mirrored)
					{
						g.DrawLine( pen, vrcSplit.Left, vrcSplit.Top, vrcSplit.Right , vrcSplit.Top );
						g.DrawLine( Pens.White, vrcSplit.Left, vrcSplit.Top + 1, vrcSplit.Right , vrcSplit.Top + 1 );						
					}
					else
					{
						g.DrawLine( pen, vrcSplit.Left, vrcSplit.Top, vrcSplit.Right - 1 , vrcSplit.Top );
						g.DrawLine( Pens.White, vrcSplit.Left, vrcSplit.Top + 1, vrcSplit.Right - 1 , vrcSplit.Top + 1 );
					}

					pen.Dispose();
				}

				brush.Dispose();
				brush2.Dispose();
				brush3.Dispose();
			}
			else
			{
				SolidBrush brush = new SolidBrush(Color.White);
				SolidBrush brush2 = new SolidBrush(Color.Black);
				SolidBrush brush3 = new SolidBrush(Color.FromArgb( 125, Color.White ));

				using(CMirroredDrawer drawer = new CMirroredDrawer(gph, rcsplit, mirrored))
				{	
					Graphics g = drawer.VirtualGfx;
					Rectangle vrcSplit = drawer.VirtualBounds;

					// Nine dots from the centre minus 17, the last one at the centre plus 15.
					Point pt = new Point(vrcSplit.Width / 2 - 17, vrcSplit.Top + 2);
					for (int i = 0; i < 9; i++)
					{
						pt.Offset(1, 1);
						g.FillRectangle(brush, pt.X, pt.Y, 2, 2);
						pt.Offset(-1, -1);
						g.FillRectangle(brush2, pt.X, pt.Y, 2, 2);
						pt.Offset(1, 1);
						g.FillRectangle(brush3, pt.X, pt.Y, 2, 2);
						pt.Offset(3, -1);
					}
				}

				brush.Dispose();
				brush2.Dispose();
				brush3.Dispose();
			}
			br.Dispose();

			if (Collapsed && activeItemsList.Count > 0)
			{
				DrawCollapsedClientArea(gph,mirrored,clr);
			}

			// Button rows start under the splitter; groups in the navigation pane are skipped
			// without leaving a gap, and text is drawn only when not collapsed.
			Rectangle rc = new Rectangle(rcbounds.Left, rcsplit.Bottom, rcbounds.Width, nItemHeight);
			for (int i = 0; i < activeItemsList.Count; i++)
			{
				if (alNavPaneItems.Count > 0 && alNavPaneItems.Contains(activeItemsList[i]))
					continue;
				GroupBarItem group = activeItemsList[i] as GroupBarItem;
				DrawGroupBarItem(gph, i, rc);
				if (group.LargeImageMode)
					DrawGroupBarImage(gph, i, rc);
				else
					DrawGroupBarIcon(gph, i, rc);
				if (!Collapsed)
					DrawGroupBarText(gph, i, rc);

				rc.Y = rc.Bottom;
			}
			DrawNavigationPane(gph);
		}
		#endregion
		#endregion
	}
}
