using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Documentation;

namespace Syncfusion.Windows.Forms.Tools
{
    /// <summary>
    /// Summary description for GroupBar.
    /// </summary>	
    ///<exclude/> 
    public partial class GroupBar : Control, IIntegratedScrollContainer, IGroupBarDesignerInvoke, ISupportInitialize
    {
        #region Initialization

        public partial class GroupBarItemCollection : CollectionBase
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="GroupBarItemCollection"/> class that has the specified control.
            /// </summary>
            /// <param name="groupbar">Group bar control.</param>
            public GroupBarItemCollection(GroupBar groupbar)
            {
                groupBarHost = groupbar;
            }

            /// <summary>
            /// Adds a GroupBarItem to the end of the collection.
            /// </summary>
            /// <param name="item">A GroupBarItem to be added to the collection.</param>
            public int Add(GroupBarItem item)
            {
                return this.List.Add(item);
            }

            /// <summary>
            /// Inserts a GroupBarItem into the collection at the specified index.
            /// </summary>
            /// <param name="index">The zero-based index where item should be inserted.</param>
            /// <param name="item">The GroupBarItem to insert.</param>
            public void Insert(int index, GroupBarItem item)
            {
                this.List.Insert(index, item);
            }

            /// <summary>
            /// Removes the GroupBarItem with the specified index from the GroupBarItemCollection.
            /// </summary>
            /// <param name="index">The index of the GroupBarItem to remove.</param>
            public void RemoveAt(int index)
            {
                // RemoveAt goes through Remove, so the notification, detach, layout refresh and
                // removed event happen on both paths.
                if (index < 0 || index >= this.List.Count)
                    throw new ArgumentOutOfRangeException("The specified index is invalid.");

                Remove(this[index]);
            }

            /// <summary>
            /// Removes the specified GroupBarItem from the GroupBarItemCollection.
            /// </summary>
            /// <param name="item">A GroupBarItem to be removed from the collection.</param>
            public void Remove(GroupBarItem item)
            {
                // Removing an item that is not in the collection throws instead of being ignored.
                if (!this.List.Contains(item))
                    throw new ApplicationException("GroupBarItem does not exist.");

                // Notifies the host while the item is still in the list, before any detach or
                // removal.
                groupBarHost.NotifyGroupBarOfItemRemoval(item);

                // Pairs with the subscription made in OnInsertComplete. Without it, a removed item
                // keeps raising changes into the host.
                item.PropertyChanged -=   new PropertyChangedEventHandler(groupBarHost.PropChangedHandler);

                this.List.Remove(item); 

                // Layout is recalculated before the active client bounds are set, and both happen
                // before the repaint. Invalidate(false) does not repaint child controls.
                groupBarHost.RecalculateGroupBarLayout();
                groupBarHost.SetActiveClientBounds();
                groupBarHost.Invalidate(false);
                
                // Raised last, so handlers see the collection and layout without the item.
                groupBarHost.FireGroupBarItemRemovedEvent(item);
            }

            /// <summary>
            /// Copies the elements of an array to the end of the GroupBarItemCollection.
            /// </summary>
            /// <param name="items">An array of GroupBarItem objects to add to the collection.</param>
            public void AddRange(GroupBarItem[] items)
            {
                // Suppresses the per-item layout pass in OnInsertComplete, so the whole range
                // causes a single recalculation below. An empty array still triggers that one
                // pass.
                bLockUpdate = true;
                //Add item to group bar collection
                foreach (GroupBarItem item in items)
                    Add(item);

                //Update display
                bLockUpdate = false;

                groupBarHost.RecalculateGroupBarLayout();
                groupBarHost.SetActiveClientBounds();
                groupBarHost.Invalidate(false);
            }

            /// <summary>
            /// Determines if the specified GroupBarItem is located in the GroupBarItemCollection.
            /// </summary>
            /// <param name="item">The GroupBarItem to locate in the GroupBarItemCollection.</param>
            public bool Contains(GroupBarItem item)
            {
                return this.List.Contains(item);
            }

            /// <summary>
            /// Returns the index in the GroupBarItemCollection of the specified GroupBarItem.
            /// </summary>
            /// <param name="item">The GroupBarItem for which to search.</param>
            public int IndexOf(GroupBarItem item)
            {
                return this.List.IndexOf(item);
            }

            [DocumentationExclude]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public void CopyTo(GroupBarItem[] array, int index)
            {
                this.List.CopyTo(array, index);
            }

            [DocumentationExclude]
            protected override void OnInsert(int index, object value)
            {
                GroupBarItem item = value as GroupBarItem;

                // In design mode, an item whose Text is exactly empty is named from the count
                // before insertion. With two items already present, the new one becomes
                // "GroupBarItem2".
                if (groupBarHost.DesignMode && item.Text == String.Empty)
                    item.Text = "GroupBarItem" + this.Count.ToString();

                // Naming happens before base.OnInsert, so the item already has its text when it
                // enters the list.
                base.OnInsert(index, value);
            }

            [DocumentationExclude]
            protected override void OnInsertComplete(int index, object value)
            {
                base.OnInsertComplete(index, value);

                GroupBarItem item = value as GroupBarItem;

                //Set the groupbar item's reference to the host groupbar if it differs

                if (item.GroupBar != groupBarHost)
                {
                    // Binds the item to this host. In design mode the type descriptor is refreshed
                    // so the property grid re-reads the item's properties.
                    item.SetGroupBarControlReference(groupBarHost);

                    if (item.InDesignMode)
                        TypeDescriptor.Refresh(item);
                }

                if (item.Client != null)
                {
                    // The client's handle is created before it is parented to the host.
                    if (!item.Client.IsHandleCreated)
                        item.Client.CreateControl();

                    // Selection is cleared only for the duration of Controls.Add and then
                    // restored. Any host code that runs during that call sees no selected item,
                    // and the previous selection survives the add.
                    int nCurSel = groupBarHost.nSelectedItem;
                    groupBarHost.nSelectedItem = -1;

                    // The client is added only when it is not already a child of this host.
                    if (item.Client.Parent == null || !item.Client.Parent.Equals(groupBarHost))
                        groupBarHost.Controls.Add(item.Client);

                    groupBarHost.nSelectedItem = nCurSel;
                }

                item.PropertyChanged += new PropertyChangedEventHandler(groupBarHost.PropChangedHandler);

                // An insertion can shift positions, so the highlighted and context-menu indices
                // are cleared rather than left pointing at another item.
                groupBarHost.nHighlightItem = -1;
                groupBarHost.nContextMenuItem = -1;

                // In design mode the newest item becomes selected; Count already includes it, so
                // the third item gives 2. At run time an existing selection is kept, and only an
                // empty selection moves to 0.
                if (groupBarHost.DesignMode)
                {
                    //Make the last config bar item visible           
                    groupBarHost.nSelectedItem = (Count - 1);
                }
                //Make first item visible
                else if (groupBarHost.nSelectedItem == -1)
                    groupBarHost.nSelectedItem = 0;

                // Skipped while AddRange is running; AddRange refreshes once at the end.
                if (!bLockUpdate)
                {
                    groupBarHost.RecalculateGroupBarLayout();
                    groupBarHost.SetActiveClientBounds();
                    groupBarHost.Invalidate(false);
                }

                // Raised after layout is updated, so handlers see the item in place.
                groupBarHost.FireGroupBarItemAddedEvent(item);
            }

            protected override void OnClearComplete()
            {
                base.OnClearComplete ();

                // Clear does not go through Remove. Only the selection reset and the layout
                // refresh below run here; the per-item steps in Remove do not.
                groupBarHost.nSelectedItem = -1;
                groupBarHost.RecalculateGroupBarLayout();
                groupBarHost.SetActiveClientBounds();
                groupBarHost.Invalidate(false);			
            }
        }

        /// <summary>
        /// Specifies a collection of only visible GroupBarItem objects.
        /// </summary>
        public class VisibleGroupBarItemsCollection : ICollection
        {
            private ArrayList m_barItems;

            /// <summary>
            /// Gets a specific GroupBarItem from the GroupBarItemsCollection.
            /// </summary>
            /// <param name="index">Index of the GroupBarItem to retrieve from the collection.</param>
            public GroupBarItem this[int index]
            {
                get
                {
                    // Any index outside 0 to Count - 1 throws.
                    if (index < 0 || index >= m_barItems.Count)
                        throw new ArgumentOutOfRangeException("index");

                    return (GroupBarItem) m_barItems[index];
                }
            }

            /// <param name="barItems">Collection of visible GroupBarItems.</param>
            internal VisibleGroupBarItemsCollection(ArrayList barItems)
            {
                // A null list is rejected.
                if (barItems == null)
                    throw new ArgumentNullException("barItems");

                // Keeps the caller's list itself, so this is a live view of that list rather than
                // a snapshot.
                m_barItems = barItems;
            }

            /// <summary>
            /// Copies the elements of the collection to a System.Array, starting at a specified index.
            /// </summary>
            /// <param name="array">1-D System.Array that is the destination of the elements copied from the collection. The System.Array must have zero-based indexing.</param>
            /// <param name="index">Array index at which the copying begins.</param>
            public void CopyTo(Array array, int index)
            {
                m_barItems.CopyTo(array, index);
            }

            
            /// <summary>
            /// Specifies the number of items in the VisibleGroupBarItemsCollection. 
            /// </summary>
            public int Count
            {
                get { return m_barItems.Count; }
            }
            
            /// <summary>
            /// Gets the object used to synchronize access to the collection.
            /// </summary>
            public object SyncRoot
            {
                get { return m_barItems.SyncRoot; }
            }
            
            /// <summary>
            /// Specifies the object can be synchronized between threads.
            /// </summary>
            public bool IsSynchronized
            {
                get { return  m_barItems.IsSynchronized; }
            }

            /// <summary>
            /// Returns an enumerator that can iterate through the VisibleGroupBarItemsCollection.
            /// </summary>
            /// <returns>An IEnumerator that represents the collection of visible GroupBarItem objects.</returns>
            public IEnumerator GetEnumerator()
            {
                return m_barItems.GetEnumerator();
            }
        }

        #endregion

        #region Event
        /// <summary>
        /// This event will be triggered before opening the item's popup. 
        /// You can cancel opening in this event handler.
        /// </summary>
        /// <param name="sender">Instance of GroupBar</param>
        /// <param name="args">Instance of GroupBar.BeforePopupEventArgs</param>
        public delegate void BeforePopupEventHandler(object sender, GroupBar.BeforePopupEventArgs args);

        /// <summary>
        /// Provides data for the BeforePopup event.
        /// </summary>
        public class BeforePopupEventArgs : CancelEventArgs
        {
            private GroupBarItem m_item;
            /// <summary>
            /// PopupBounds can be changed by handlers; the flip flags are fixed at construction.
            /// </summary>
            private Rectangle m_popupBounds = Rectangle.Empty;
            private bool m_bFlippedX;
            private bool m_bFlippedY;

            public BeforePopupEventArgs(GroupBarItem item, Rectangle popupBounds, bool cancel, bool flippedX, bool flippedY)
                : base(cancel)
            {
                m_item = item;
                m_popupBounds = popupBounds;
                m_bFlippedX = flippedX;
                m_bFlippedY = flippedY;
            }

            /// <summary>
            /// This overload starts uncancelled.
            /// </summary>
            public BeforePopupEventArgs(GroupBarItem item, Rectangle popupBounds, bool flippedX, bool flippedY)
                : this(item, popupBounds, false, flippedX, flippedY)
            {
            }

            /// <summary>
            /// Current item
            /// </summary>
            public GroupBarItem Item
            {
                get { return m_item; }
            }

            /// <summary>
            /// Gets and sets the popup bounds.
            /// </summary>
            public Rectangle PopupBounds
            {
                get { return m_popupBounds; }
                set { m_popupBounds = value; }
            }

            /// <summary>
            /// Whether the popup is flipped along the X auxis.
            /// </summary>
            public bool FlippedX
            {
                get { return m_bFlippedX; }
            }

            /// <summary>
            /// Whether the popup is flipped along the Y auxis.
            /// </summary>
            public bool FlippedY
            {
                get { return m_bFlippedY; }
            }
        }
        #endregion
    }

    #region  GroupBarControlAccessibleObject
    /// <summary>
    /// Provides information to accessibility client applications for the GroupBar control.
    /// </summary>
    public class GroupBarControlAccessibleObject : Control.ControlAccessibleObject
    {
        #region Member Variables

        /// <summary>
        /// Stores the owning GroupBar object.
        /// </summary>
        protected GroupBar ctrlGroupBar;

        #endregion

        #region Constructor and Destructor

		/// <summary>
        /// Initializes a new instance of GroupBarControlAccessibleObject.
        /// </summary>
        /// <param name="gbctrl">The GroupBar control.</param>
        public GroupBarControlAccessibleObject(GroupBar gbctrl)
            : base(gbctrl)
        {
            ctrlGroupBar = gbctrl;
        }

		#endregion
		
        #region Public Properties
		
        /// <summary>
		/// Gets the object role.
		/// </summary>
		public override AccessibleRole Role 
        {
			get { return AccessibleRole.Grouping; }
        }

		/// <summary>
		/// Gets the object name.
		/// </summary>
		public override string Name 
        {
			get { return ctrlGroupBar.AccessibleName; }
        }

		/// <summary>
		/// Gets the object bounds in screen coordinates.
		/// </summary>
		public override Rectangle Bounds 
        {
			get { return ctrlGroupBar.RectangleToScreen(ctrlGroupBar.ClientRectangle); }
        }
		
        /// <summary>
		/// Gets the object state.
		/// </summary>
		public override AccessibleStates State 
        {
			get { return AccessibleStates.None; }
        }
		
        /// <summary>
		/// Gets the object description.
		/// </summary>
		public override string Description 
        {
			get { return ctrlGroupBar.AccessibleDescription; }
        }

		/// <summary>
		/// Gets the object help.
		/// </summary>
		public override string Help 
        {
			get { return string.Empty; }
        }

        /// <summary>
        /// Gets and sets the value of an accessible object.
        /// </summary>
        public override string Value 
        {
            get { return ctrlGroupBar.Text; }
            set { ctrlGroupBar.Text = value; }
        }

        #endregion

        #region Public Methods and Indexer
		
        /// <summary>
		/// Gets the child count.
		/// </summary>
		/// <returns>The total number of child objects.</returns>
		public override int GetChildCount() 
		{
			// Children are the active items, then the selected item's client. In stacked mode the
			// configure button comes before the client. For example, 3 active items give 4
			// children, or 5 in stacked mode, where the button is child 3 and the client is child
			// 4.
			if (!ctrlGroupBar.StackedMode)
				return (ctrlGroupBar.activeItemsList.Count + 1);
			else
				return (ctrlGroupBar.activeItemsList.Count + 2);
		}
		
		/// <summary>
		/// Gets the child object by the given index.
		/// </summary>
		/// <returns>The child object by the given index.</returns>
		public override AccessibleObject GetChild(int index) 
		{
			if (index >= 0)
			{
				int count = ctrlGroupBar.activeItemsList.Count;

				if (index < count)
				{
					return ctrlGroupBar.ItemAccessibleObjects[index];
				}
				else if (!ctrlGroupBar.StackedMode)
				{
				    // Item children use activeItemsList positions, and so does the selected
				    // client; with no selection or no client there is no such child.
				    if (index == count)
				    {
						return (ctrlGroupBar.SelectedItemClient != null) ? ctrlGroupBar.SelectedItemClient.AccessibilityObject : null;
					}
				}
				else
				{
					if (index == count)
					{
						// Each call builds a new button object, so two calls never return the same
						// instance.
						return new DropDownButtonAccessibleItem(ctrlGroupBar);
					}
					else if (index == (count + 1))
					{
						return (ctrlGroupBar.SelectedItemClient != null) ? ctrlGroupBar.SelectedItemClient.AccessibilityObject : null;
					}
				}
			}
			// Negative or out-of-range indices give null.
			return null;
		}

		/// <summary>
		/// Navigates the child object by the given navigate direction.
		/// </summary>
		/// <param name="child">The accessible object child.</param>
		/// <param name="navdir">The navigate direction.</param>
		/// <returns>The accessible object navigated.</returns>
		public AccessibleObject NavigateFromChild(GroupBarItemAccessibleObject child, AccessibleNavigation navdir)
		{
			int index = child.Index;

			switch (navdir) 
			{
				case AccessibleNavigation.FirstChild:
					
					index = 0;
					break;

				case AccessibleNavigation.LastChild:

					// With no active items this gives -1, and GetChild then returns null.
					index = ctrlGroupBar.activeItemsList.Count - 1;
					break;

				case AccessibleNavigation.Up:
				case AccessibleNavigation.Left:
				case AccessibleNavigation.Previous:
				
					// Previous from the first item stays at 0 and returns that item again.
					if (index > 0)
						index--;
					break;

				case AccessibleNavigation.Down:
				case AccessibleNavigation.Right:
				case AccessibleNavigation.Next:

					// Next from the last item gives index Count. GetChild maps that to the
					// configure button in stacked mode, or to the selected client otherwise.
					if (index < ctrlGroupBar.activeItemsList.Count)
						index++;
					else if (ctrlGroupBar.StackedMode)
					{
						return new DropDownButtonAccessibleItem(ctrlGroupBar);
					}
					break;
			}

            // Navigation values not handled above leave the index unchanged, returning the child
            // itself.
            return GetChild(index);
		}

		/// <summary>
		/// Select the child by the given accesssible selection.
		/// </summary>
		/// <param name="child">The accesssible object child.</param>
		/// <param name="selection">The accesssible selection.</param>
		public void SelectChild(GroupBarItemAccessibleObject child, AccessibleSelection selection)
		{
			// Only TakeSelection acts; other selection flags are ignored.
			if ((selection & AccessibleSelection.TakeSelection) != 0)
			{
				ctrlGroupBar.SelectedItem = child.Index;
			}
		}

		/// <summary>
		/// Gets the accessible object that has the focus.
		/// </summary>
		/// <returns>The accessible object that has the focus.</returns>
		public override AccessibleObject GetSelected()
		{
			int index = ctrlGroupBar.SelectedItem;

			// -1 means nothing is selected, so the base behavior is used.
			if (index != -1)
			{
				return GetChild(index);
			}
			return base.GetSelected ();
		}

		/// <summary>
		/// Recieves the accessible object at the given screen coordinates.
		/// </summary>
		/// <param name="x">The x coordinate.</param>
		/// <param name="y">The y coordinate.</param>
		/// <returns>The accessible object at the given screen coordinates.</returns>
		public override AccessibleObject HitTest(int x, int y)
		{
			// x and y are screen coordinates and are converted to client coordinates for the
			// bounds tests.
			Point point = ctrlGroupBar.PointToClient(new Point(x, y));
            
			// The configure button is tested before the items, so it wins where their bounds
			// overlap.
			if (ctrlGroupBar.StackedMode)
			{
				Rectangle rect = ctrlGroupBar.GetDropDownButtonRectangle();

				if (rect.Contains(point))
				{
					return new DropDownButtonAccessibleItem(ctrlGroupBar);
				}
			}
			
			int count = ctrlGroupBar.activeItemsList.Count;

			for (int i = 0; i < count; i++)
			{
				if (ctrlGroupBar.GetGroupBarItemBounds(i).Contains(point))
				{
					return ctrlGroupBar.ItemAccessibleObjects[i];
				}
			}
			
			// Points outside every item and the button fall back to the base hit test.
			return base.HitTest (x, y);
		}

        #endregion
    }
	#endregion

	#region GroupBarItemAccessibleObject
	/// <summary>
	/// Provides information to accessibility client applications for the GroupBarItem.
	/// </summary>
	public class GroupBarItemAccessibleObject : AccessibleObject
	{
        #region Member Variables

		private GroupBar ctrlGroupBar;
		private GroupBarItem itemGroupBar;
		private int nIndex;					

        #endregion

        #region Constructor and Destructor

        /// <summary>
        /// Initializes a new instance of GroupBarItemAccessibleObject.
        /// </summary>
        /// <param name="gbitem">GroupBarItem the instance of this object will reference.</param>
        public GroupBarItemAccessibleObject(GroupBarItem gbitem)
        {
            itemGroupBar = gbitem;
            ctrlGroupBar = gbitem.GroupBar;

            // The index into activeItemsList is captured once and is -1 if the item is not in that
            // list. The indexer caches this object, so the value stays fixed until that slot is
            // cleared with ResetItem.
            nIndex = ctrlGroupBar.activeItemsList.IndexOf(gbitem);
        }

		#endregion

        #region Public Properties

        /// <summary>
		/// Gets the object index.
		/// </summary>
		public int Index 
		{ 
			get { return nIndex; }
		}

		/// <summary>
		/// Gets the GroupBarControlAccessibleObject for the GroupBar control.
		/// </summary>
		public GroupBarControlAccessibleObject GroupBarAccessibilityObject 
        { 
            // Cast to this type to reach NavigateFromChild and SelectChild, which the base
            // accessible object lacks.
            get { return (ctrlGroupBar.AccessibilityObject as GroupBarControlAccessibleObject); }
		}

		/// <summary>
		/// Gets the GroupBarItem state.
		/// </summary>
		public override AccessibleStates State 
		{
			get 
            { 
				// Always selectable; also marked selected when SelectedItem equals this object's
				// index.
				AccessibleStates state = AccessibleStates.Selectable;
			
				if(ctrlGroupBar.SelectedItem == nIndex)
				{
					state |= AccessibleStates.Selected;
				}
				return state;
			}
		}
		
        /// <summary>
		/// Gets the GroupBarItem role.
		/// </summary>
		public override AccessibleRole Role 
        {
            get { return AccessibleRole.ListItem; }
        }
		
        /// <summary>
		/// Gets the GroupBarItem parent object.
		/// </summary>
		public override AccessibleObject Parent
		{
			get { return ctrlGroupBar.AccessibilityObject; }
		}
		
        /// <summary>
		/// Gets the group bar item name.
		/// </summary>
		public override string Name 
		{
			// Name and Description both report the item's text.
			get { return (ctrlGroupBar.activeItemsList[nIndex] as GroupBarItem).Text; }
		}

		/// <summary>
		/// Gets the default action.
		/// </summary>
		public override string DefaultAction
		{
			get { return "Select"; }
		}

		/// <summary>
		/// Get the object bounds in screen coordinates.
		/// </summary>
		public override Rectangle Bounds 
        {
			get 
            { 
				// it returns the rectangle according to the index property
				return ctrlGroupBar.RectangleToScreen(ctrlGroupBar.GetGroupBarItemBounds(nIndex));
			}
		}
		
        /// <summary>
		/// Gets the object description.
		/// </summary>
		public override string Description 
		{
			get { return (ctrlGroupBar.activeItemsList[nIndex] as GroupBarItem).Text; }
		}

	
        #endregion

        #region Public Methods
		
        /// <summary>
		/// Modifies the selection or moves the keyboard focus of the GroupBar.
		/// </summary>
		public override void Select(AccessibleSelection flags)
		{
			// Focus is taken only when requested and not already held, and before any selection
			// change.
			if ((flags & AccessibleSelection.TakeFocus) != 0 && !ctrlGroupBar.Focused)
			{
				ctrlGroupBar.Focus();
			}

			if ((flags & AccessibleSelection.TakeSelection) != 0)
			{
				// SelectChild acts only on TakeSelection within these flags.
				GroupBarAccessibilityObject.SelectChild(this, flags);
			}
		}

		/// <summary>
		/// Navigates to the GroupBarItem.
		/// </summary>
		public override AccessibleObject Navigate(AccessibleNavigation navdir)
		{
			return GroupBarAccessibilityObject.NavigateFromChild(this, navdir);
		}
		
        /// <summary>
		/// Performs the default action associated with this accessible object.
		/// </summary>
		public override void DoDefaultAction()
		{
			//our default action is SELECT
			Select(AccessibleSelection.TakeSelection);
		}
		
        /// <summary>
		/// Returns the accessible object that has the keyboard focus.
		/// </summary>
		/// <returns>The focused accessible object.</returns>
		public override AccessibleObject GetFocused()
		{
			return GroupBarAccessibilityObject.GetFocused();
		}

        #endregion
    }
	#endregion    

    #region  GroupBarItemAccessibleObjectsIndexer
    /// <summary>
    /// This indexer provides storage for accessibility objects and supports sparse assignment.
    /// </summary>
    public class GroupBarItemAccessibleObjectsIndexer
    {
        #region Private Members

        private GroupBar ctrlGroupBar;
		private ArrayList data;

        #endregion

        #region Constructor
		
        /// <summary>
        /// Initializes a new instance of GroupBarItemAccessibleObjectsIndexer.
        /// </summary>
        /// <param name="gbctrl">GroupBar object the instance of this indexer will reference.</param>
        public GroupBarItemAccessibleObjectsIndexer(GroupBar gbctrl)
        {
            ctrlGroupBar = gbctrl;
            data = new ArrayList();
        }

        #endregion
		
        #region Public Methods and Indexer
		
        /// <summary>
		/// Gets the GroupBarItemAccessibleObject inside the collection by the given index.
		/// </summary>
		/// <param name="index">Index of the accessible object.</param>
		/// <returns>GroupBarItemAccessibleObject</returns>
		public GroupBarItemAccessibleObject GetItem(int index)
		{
			// Indices past the stored range return null. A negative index is not checked here and
			// fails in ArrayList.
			if (index >= data.Count)
				return null;

			return data[index] as GroupBarItemAccessibleObject;
		}
		
		/// <summary>
		/// Sets the GroupBarItemAccessibleObject inside the collection.
		/// </summary>
		/// <param name="index">The index of the accessible object.</param>
		/// <param name="accobj">Group bar item which is to be set.</param>
		public void SetItem(int index, GroupBarItemAccessibleObject accobj)
		{
			if (index >= data.Count)
			{
				// Pads the list with null slots so a sparse index can be assigned. For example,
				// with data.Count 2 and index 5, four nulls are added (Count becomes 6) and slot 5
				// is then set.
				object[] nullarray = new object[index - data.Count + 1];
				data.AddRange(nullarray);
			}
			data[index] = accobj;
		}
		
		/// <summary>
		/// Sets the GroupBarItemAccessibleObject inside the collection by the given index to null.
		/// </summary>
		/// <param name="index">The index of the accessible object.</param>
		public void ResetItem(int index)
		{
			// Out-of-range indices are ignored; the list never shrinks.
			if (index < data.Count)
			{
				data[index] = null;
			}
		}

		/// <summary>
		/// Gets the GroupBarItemAccessibleObject inside the collection by the given index, creating it when missing.
		/// </summary>
		public GroupBarItemAccessibleObject this[int index] 
		{
			get
			{
				// Objects are created on first access through the host factory and cached for
				// later calls.
				GroupBarItemAccessibleObject obj = GetItem(index);
				if (obj == null)
				{
					obj = ctrlGroupBar.CreateGroupBarItemAccessibilityInstance(index);
					SetItem(index, obj);
				}
				return obj;
			}
		}

        #endregion
    }
    #endregion

    #region DropDownButtonAccessibleItem
    /// <summary>
    /// Provides information to accessibility client applications for the drop down button on the GroupBar control.
    /// </summary>
    public class DropDownButtonAccessibleItem : AccessibleObject
    {
        #region Member Variables
		
        /// <summary>
        /// Stores object of GroupBar control.
        /// </summary>
        protected GroupBar groupBarControl;

        #endregion

        #region Constructor and Destructor
		
        /// <summary>
        /// Initializes a new instance of DropDownButtonAccessibleItem.
        /// </summary>
        /// <param name="grpbarctrl">GroupBar that the instance will reference.</param>
        public DropDownButtonAccessibleItem(GroupBar grpbarctrl)
        {
            groupBarControl = grpbarctrl;
        }

		#endregion
		
        #region Public Properties
		
        /// <summary>
		/// Gets the object state.
		/// </summary>
		public override AccessibleStates State 
		{
			get { return AccessibleStates.Default;}
		}

        /// <summary>
		/// Gets the object role.
		/// </summary>
		public override AccessibleRole Role 
        {
            get { return AccessibleRole.PushButton; }
        }
		
        /// <summary>
		/// Gets the object parent.
		/// </summary>
		public override AccessibleObject Parent
		{
			get { return groupBarControl.AccessibilityObject;}
		}
		
        /// <summary>
		/// Gets the object name.
		/// </summary>
		public override string Name 
		{
			get { return "Configure button";}
		}

		/// <summary>
		/// Gets the default action.
		/// </summary>
		public override string DefaultAction
		{
			get { return "Select"; }
		}

		/// <summary>
		/// Gets the object bounds in screen coordinates.
		/// </summary>
		public override Rectangle Bounds 
		{
			get { return groupBarControl.RectangleToScreen(groupBarControl.GetDropDownButtonRectangle());	}
		}
		
        /// <summary>
		/// Gets the object description.
		/// </summary>
		public override string Description 
		{
			get { return "Configure the Navigation Pane buttons and options.";	}
		}

        #endregion

        #region Public Methods
		
        /// <summary>
		/// Navigates the object.
		/// </summary>
		/// <returns>The accessible object navigated.</returns>
		public override AccessibleObject Navigate(AccessibleNavigation navdir)
		{
			if (navdir == AccessibleNavigation.Left)
			{
				// Left goes to the last navigation-pane item. Its accessible object is looked up
				// by that item's position in the full GroupBarItems collection.
				if (groupBarControl.alNavPaneItems.Count > 0)
				{
					GroupBarItem barItem = groupBarControl.alNavPaneItems[groupBarControl.alNavPaneItems.Count - 1] as GroupBarItem;
					return groupBarControl.ItemAccessibleObjects[groupBarControl.GroupBarItems.IndexOf(barItem)];					
				}
			}
			else if (navdir == AccessibleNavigation.Previous)
			{
				//Find last visible groupbar item in configure bar (when going shift+tab).
				for (int i = groupBarControl.GroupBarItems.Count - 1; i >= 0; i--)
				{
                    GroupBarItem barItem = groupBarControl.GroupBarItems[i];

					if (barItem.Visible)
						return groupBarControl.ItemAccessibleObjects[i];
				}
			}
			else if (navdir == AccessibleNavigation.Up)
			{
				//Find last visible groupbar item, not in navpane (when going keyup).
				for (int i = groupBarControl.GroupBarItems.Count - 1; i >= 0; i--)
				{
					GroupBarItem barItem = groupBarControl.GroupBarItems[i];

					if (barItem.Visible && !barItem.InNavigationPane)
						return groupBarControl.ItemAccessibleObjects[i];
				}
			}					
			return null;
		}

		/// <summary>
		/// Performs the default action associated with this accessible object.
		/// </summary>
		public override void DoDefaultAction()
		{
			// The reported default action is "Select", but this opens the drop-down menu.
			groupBarControl.ShowDropDownMenu();
		}

        #endregion
    }
    #endregion
}
