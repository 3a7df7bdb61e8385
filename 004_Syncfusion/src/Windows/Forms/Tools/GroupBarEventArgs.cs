using System;
using System.Drawing;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// Provides a request context for the GroupBarItemBrush event.
	/// </summary>
	/// <seealso cref="GroupBarItem"/>
	/// <seealso cref="GroupBar"/>
	public class ProvideGroupBarItemBrushEventArgs:EventArgs
	{
		private int nIndex;
		private Brush brBackground;
		private Rectangle rcBounds;

		/// <summary>
		/// Initializes a new instance of the ProvideGroupBarItemBrushEventArgs class.
		/// </summary>
		/// <param name="item"></param>
		/// <param name="bounds"></param>
		public ProvideGroupBarItemBrushEventArgs(int item, Rectangle bounds)
		{
			// The brush starts null; a handler can assign one, and a null brush leaves the choice
			// to the caller.
			nIndex=item;
			rcBounds=bounds;
		}

		/// <summary>
		/// Gets the index of the GroupBarItem from the GroupBarItemCollection of the GroupBar control.
		/// </summary>
		public int Item 
		{
			get
			{
				return nIndex;
			}
		}

		/// <summary>
		/// Gets the bounds of the GroupBarItem.
		/// </summary>
		public Rectangle Bounds 
		{
			get
			{
				return rcBounds;
			}
		}

		/// <summary>
		/// Gets or sets a brush used for drawing background of GroupBarItem.
		/// </summary>
		public Brush BackgroundBrush 
		{
			get
			{
				return brBackground;
			}
			set
			{
				brBackground=value;
			}
		}
	}

	/// <summary>
	/// Provides GroupBarItem request context for the event.
	/// </summary>
	public class GroupBarItemEventArgs : EventArgs
	{
		/// <summary>
		/// The GroupBarItem of the event.
		/// </summary>
		private GroupBarItem gbItem;

		/// <summary>
		/// Gets the GroupBarItem of the event.
		/// </summary>
		public GroupBarItem Item
		{
			get
			{
				return gbItem;
			}
		}

		/// <summary>
		/// Initializes a new instance of the GroupBarItemEventArgs class.
		/// </summary>
		/// <param name="item"></param>
		public GroupBarItemEventArgs( GroupBarItem item )
		{
			// The item is stored as given and can be null.
			this.gbItem = item;
		}
	}

	/// <summary>
	/// Provides the NavigationPaneDropDownClick request context for the event.
	/// </summary>
	public class NavigationPaneDropDownClickEventArgs : EventArgs
	{
		private IContextMenuProvider menuProvider;

		/// <summary>
		/// Gets the ContextMenuProvider object.
		/// </summary>
		public IContextMenuProvider ContextMenuProvider
		{
			get
			{
				return menuProvider;
			}
		}

		/// <summary>
		/// Initializes a new instance of the Syncfusion.Windows.Forms.Tools.NavigationPaneDropDownClickEventArgs class.
		/// </summary>
		/// <param name="provider">The context-menu provider informing the control what is to be shown when displaying drop-down list of items.</param>
		public NavigationPaneDropDownClickEventArgs(IContextMenuProvider provider)
		{
			// The provider is stored as given; this class does not check it for null.
			this.menuProvider = provider;
		}
	}

	/// <summary>
	/// Provides the GroupBarItemSelectionChanging request context for an event.
	/// </summary>
	public class GroupBarItemSelectionChangingEventArgs : System.ComponentModel.CancelEventArgs
	{
		/// <summary>
		/// -1 is the starting value of both indices before the constructor runs.
		/// </summary>
		private int m_nNewSelected = -1;
		
		private int m_nOldSelected = -1;
		
		/// <summary>
		/// Initializes a new instance of the GroupBarItemSelectionChangingEventArgs class.
		/// </summary>
		/// <param name="nNewSelected"></param>
		/// <param name="nOldSelected"></param>
		public GroupBarItemSelectionChangingEventArgs( int nNewSelected, int nOldSelected )
		{
			m_nNewSelected = nNewSelected;
			m_nOldSelected = nOldSelected;
		}

		/// <summary>
		/// Gets the new selected item index.
		/// </summary>
		public int NewSelected
		{
			get
			{
				return m_nNewSelected;
			}
		}

		/// <summary>
		/// Gets the old selected item index.
		/// </summary>
		public int OldSelected
		{
			get
			{
				return m_nOldSelected;
			}
		}
	}
}
