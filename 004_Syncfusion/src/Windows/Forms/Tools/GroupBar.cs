/*
 * Defines part of a Windows Forms control that shows related child controls as selectable groups,
 * either as stacked bars or in a stacked layout with a header and navigation pane. A static
 * constructor runs once per application domain and loads images and tooltip strings into static
 * fields that every instance shares. The events store their handlers in private delegate fields,
 * and each add and remove accessor locks on the instance. Most property setters update a backing
 * field only when the value changes, then refresh the control. Settings that change geometry call
 * RecalculateGroupBarLayout, then SetActiveClientBounds, then Invalidate, while purely visual
 * settings only repaint. Stacked mode excludes animated selection and integrated scrolling, and
 * the Office2007 visual style pulls its colors from a color table and saves the user's header
 * color so it can be put back.
 */
using System;
using System.Text;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.ComponentModel.Design;
using System.Drawing.Design;
using Syncfusion.Windows.Forms.Localization;
using Syncfusion.Windows.Forms.Tools.Design;
using Syncfusion.Globalization;
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms.Accessibility;
using Syncfusion.Windows.Forms.Internal;
using Syncfusion.Windows.Forms;





namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// Displays a set of related controls as selectable groups or tabs.
	/// </summary>
	[ToolboxBitmapAttribute(typeof(PopupControlContainer), "ToolboxIcons.groupbar.bmp")]
	[DefaultEvent("GroupBarItemSelected")]
	[Description("Displays a set of related controls as selectable groups or tabs.")]
	[Designer(typeof(GroupBarDesigner), typeof(IDesigner))]
	[DefaultProperty("GroupBarItems")]
	public partial class GroupBar : Control, IIntegratedScrollContainer, IGroupBarDesignerInvoke, ISupportInitialize
	{
		#region Constructors and Destructor
		// Static Constructor
		static GroupBar()
		{
			// The try/finally keeps the assembly resolver in place only while the licensing object
			// is built, and detaches it even if that construction throws.
			try
			{
				// The resolver is attached first so that assembly loads triggered by the next line
				// can be answered by SharedBaseAssembly.AssemblyResolver.
				AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler( SharedBaseAssembly.AssemblyResolver );
				// The new object is not stored, so only the side effects of its constructor matter
				// here.
				new Syncfusion.Core.Licensing.LicensedComponent(typeof(Syncfusion.Windows.Forms.Tools.GroupBar));
			}
            finally
            {
                // A new delegate built from the same static method compares equal to the one added
                // above, so this removes that handler.
                AppDomain.CurrentDomain.AssemblyResolve -= new ResolveEventHandler( SharedBaseAssembly.AssemblyResolver );
            }
			// Resources load after the resolver is detached. If anything here throws, the type
			// initializer fails and the GroupBar type cannot be used for the rest of the
			// application domain.
			GroupBar.InitResources();
		}

		/// <summary>
		/// Fills the static image and string fields once for all instances. Static field
		/// initializers such as s_resPath have already run by the time the static constructor calls
		/// this.
		/// </summary>
		private static void InitResources()
		{
			// Load Images used in this group bar
			Type controlType = typeof(GroupBar);
			// Images come from the assembly that defines GroupBar, not from the calling assembly,
			// so the resources stay reachable when a derived control lives elsewhere.
			Assembly asm = Assembly.GetAssembly(controlType);
			// The resource base name is s_resPath followed by ".GroupBar", so changing s_resPath
			// moves this lookup as well as the manifest-resource lookups below.
			ResourceManager rm = new ResourceManager(s_resPath + ".GroupBar", asm);

			// Store the up-arrow and down-arrow icons for navigation pane items
			s_ilNavPaneItems = new ImageList();
			// Images get indices in the order they are added, so the up arrow is index 0 and the
			// down arrow is index 1. The "as Icon" cast yields null rather than throwing when the
			// object is not an Icon.
			s_ilNavPaneItems.Images.Add(rm.GetObject("UpArrow") as Icon);
			// Keep this after the up arrow, because swapping the two lines swaps their indices.
			s_ilNavPaneItems.Images.Add(rm.GetObject("DownArrow") as Icon);

			// Load bitmaps from resources
			s_defaultCollapseImage = new Bitmap(asm.GetManifestResourceStream(s_resPath + ".CollapseButton.png"));
			// Both bitmaps are read from embedded manifest streams whose names start with
			// s_resPath. A missing resource gives a null stream, which makes the Bitmap
			// constructor throw inside the type initializer.
			s_defaultExpandImage = new Bitmap(asm.GetManifestResourceStream(s_resPath + ".ExpandButton.png"));

			// Get strings for tool tips from resources
			s_sDropDownToolTip = SR.GetString("GroupBarDropDownToolTip");
			s_sExpandButtonToolTip = SR.GetString("GroupBarExpandButtonToolTip");
			s_sMinimizeButtonToolTip = SR.GetString("GroupBarMinimizeButtonToolTip");
			s_sNavigationPaneTooltip = SR.GetString("GroupBarNavigationPaneTooltip");
			s_sAddRemoveButton = SR.GetString("GroupBarAddRemoveButton");
		}

		#endregion

		#region Data Members

		// *************** Protected Data Members ***************
		#region Protected Constants
		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="constant"]/*' />
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected const int nTxtOffset = 4;
		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="c_nIconSize"]/*' />
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected const int c_nIconSize = 16;
		#endregion

		#region Protected Static

		/// <summary>
		/// Used as the shared prefix for every resource name in InitResources. It is a static
		/// readonly initializer, so it is assigned before the static constructor body runs.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		private static readonly string s_resPath = "Syncfusion.Windows.Forms.GroupBar";

		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="nStartTick"]/*' />
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected static int nStartTick = 0;

		#endregion

		#region Protected Non-Static

		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="m_bShowImageInHeader"]/*' />
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected bool m_bShowImageInHeader = false;

		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="newScrolling"]/*' />
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected bool bIntegratedScrolling = false;

		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="flatLook"]/*' />
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected bool bFlatLook = false;

		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="m_office2007Theme"]/*' />
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected Office2007Theme m_office2007Theme = Office2007Theme.Blue;

		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="gDefaultCursor"]/*' />
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected Cursor gDefaultCursor = null;

		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="bStackedMode"]/*' />
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected bool bStackedMode = false;

		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="s_sDropDownToolTip"]/*' />
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected static string s_sDropDownToolTip;

		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="s_ilNavPaneItems"]/*' />
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected static ImageList s_ilNavPaneItems;

		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="hdrFont"]/*' />
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected Font hdrFont = new Font("Arial", 12, FontStyle.Bold);

		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="eButtonsState"]/*' />
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected ButtonsState eButtonsState = ButtonsState.noButtons;

		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="bHighlight"]/*' />
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected bool bHighlight = false;

		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="tmrScrolling"]/*' />
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected Timer tmrScrolling = null;

		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="eInScroll"]/*' />
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected ButtonsState eInScroll = ButtonsState.noButtons;

		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="ctrlRename"]/*' />
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected RenameTextBox ctrlRename = null;

		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="cllnGroupBarItems"]/*' />
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected GroupBarItemCollection cllnGroupBarItems;

		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="bThemesEnabled"]/*' />
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected bool bThemesEnabled = false;

		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="tdButton"]/*' />
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected ThemedControlDrawing tdButton;

		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="tdScrollBar"]/*' />
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected ThemedControlDrawing tdScrollBar;

		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="compToolTip"]/*' />
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected ToolTip compToolTip;

		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="bDrawClientBorder"]/*' />
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected bool bDrawClientBorder = false;
		#endregion

		#region Private*Data Members*

		// *************** Private Data Members ***************
		private VisibleGroupBarItemsCollection m_visibleGroupBarItems = null;
		/// <summary>
		/// Private flag set to false at construction.
		/// </summary>
		private bool m_bDrawingHeader = false;
		/// <summary>
		/// Loaded only while VisualStyle is Office2007, by OnStyleChanged or
		/// OnOffice2007ThemeChanged. It stays null until the style is first set to Office2007.
		/// </summary>
		private Office2007Colors m_office2007ColorTable;

		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="menuProvider"]/*' />
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected IContextMenuProvider menuProvider = null;
		
		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="m_IconRenderingMode"]/*' />
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		private IconRenderingMode m_IconRenderingMode = IconRenderingMode.AlphaBlended;

		/// <summary>
		/// Backing fields for the events declared below. Each holds null when no handler is
		/// attached, so any code that raises an event must check for null first.
		/// </summary>
		private EventHandler groupBarItemSelected;
		/// <summary>
		/// Handler list for GroupBarItemSelectionChanging, kept apart from the selected event so
		/// the two can have different handler sets.
		/// </summary>
		private GroupBarItemSelectionChangingEventHandler groupBarItemSelectionChanging;
		private GroupItemRenamedEventHandler groupBarItemRenamed;
		private GroupBarItemEventHandler groupBarItemAdded;
		private GroupBarItemEventHandler groupBarItemRemoved;
		private EventHandler showContextMenu;
		private ProvideGroupBarItemBrushEventHandler provideGroupBarItemBrush;
		private NavigationPaneDropDownClickEventHandler navigationPaneDropDownClick;
		#endregion

		// *************** Non Serialized Data Members ***************

		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="m_bIsClientSetting"]/*' />
		private bool m_bIsClientSetting = false;

		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="gbiAccesibleObjects"]/*' />
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected GroupBarItemAccessibleObjectsIndexer gbiAccesibleObjects = null;

		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="m_bInitializing"]/*' />
		private bool m_bInitializing = false;

		#region Collapsed Stacked GroupBar members
		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="sc_sCollapsedText"]/*' />
		private static readonly string c_sDefaultCollapsedText = "Navigation Pane";

		/// <include file='Doc/GroupBar.xml' path='docs/public_field[@name="c_nOffset"]/*' />
		private const int c_nOffset				= 1;
		/// <include file='Doc/GroupBar.xml' path='docs/public_field[@name="c_nGroupBarItemBorders"]/*' />
		private const int c_nGroupBarItemBorders = 3;
		/// <include file='Doc/GroupBar.xml' path='docs/public_field[@name="c_nPressedOffset"]/*' />
		private const int c_nPressedOffset		= 1;
		/// <include file='Doc/GroupBar.xml' path='docs/public_field[@name="c_nPressedGroupBarItemBorders"]/*' />
		private const int c_nPressedGroupBarItemBorders = 3;
		/// <include file='Doc/GroupBar.xml' path='docs/public_field[@name="DEF_MINITEMS_COUNT"]/*' />
		private const int DEF_MINITEMS_COUNT = 2;

		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="c_nDefaultCollapsedWidth"]/*' />
		private const int c_nDefaultCollapsedWidth = 32;
		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="c_nCollapseButtonWidth"]/*' />
		private const int c_nCollapseButtonWidth = 18;
		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="c_nCollapseButtonHeight"]/*' />
		private const int c_nCollapseButtonHeight = 18;
		/// <include file='Doc/GroupBar.xml' path='docs/public_field[@name="c_nCollapseButtonPadRight"]/*' />
		private const int c_nCollapseButtonPadRight = 5;
		/// <include file='Doc/GroupBar.xml' path='docs/public_field[@name="c_nCollapseButtonPadTop"]/*' />
		private const int c_nCollapseButtonPadTop = 5;
		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="c_nMinCollapsedWidth"]/*' />
		private const int c_nMinCollapsedWidth = 20;

		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="m_bCollapsed"]/*' />
		private bool m_bCollapsed = false;
		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="m_bCollapsedInitValue"]/*' />
		private bool m_bCollapsedInitValue = false;
		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="m_bAllowCollapse"]/*' />
		private bool m_bAllowCollapse = true;
		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="m_nExpandedWidth"]/*' />
		private int m_nExpandedWidth = -1;
		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="m_nItemPopupHeigth"]/*' />
		private int m_nItemPopupHeight = -1;
		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="m_collapseButtonState"]/*' />
		private ButtonsState m_collapseButtonState;
		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="m_collapsedClientAreaState"]/*' />
		private ButtonsState m_collapsedClientAreaState;
		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="m_itemPopup"]/*' />
		private GroupBarItemPopup m_itemPopup;
		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="m_bAllowItemPopup"]/*' />
		private bool m_bAllowItemPopup = true;
		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="m_ilNavMenu"]/*' />
		private ImageList m_ilNavMenu = null;
		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="m_ilAddRemove"]/*' />
		private ImageList m_ilAddRemove = null;
		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="m_htPopupSize"]/*' />
		private Hashtable m_htPopupSize = null;
		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="m_bShowPopupGripper"]/*' />
		private bool m_bShowPopupGripper = true;
		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="m_bPopupLocationFlippedX"]/*' />
		private bool m_bPopupLocationFlippedX = false;
		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="m_bPopupLocationFlippedY"]/*' />
		private bool m_bPopupLocationFlippedY = false;
		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="m_bPopupAutoClose"]/*' />
		private bool m_bPopupAutoClose = false;
		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="s_sfCollapsedText"]/*' />
		private static StringFormat s_sfCollapsedText;
		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="s_defaultCollapseImage"]/*' />
		private static Image s_defaultCollapseImage;
		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="s_defaultExpandImage"]/*' />
		private static Image s_defaultExpandImage;
		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="s_sExpandButtonToolTip"]/*' />
		private static string s_sExpandButtonToolTip;
		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="s_sMinimizeButtonToolTip"]/*' />
		private static string s_sMinimizeButtonToolTip;
		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="s_sNavigationPaneTooltip"]/*' />
		private static string s_sNavigationPaneTooltip;
		/// <include file='Doc/GroupBar.xml' path='docs/field[@name="s_sAddRemoveButton"]/*' />
		private static string s_sAddRemoveButton;
		/// <summary>
		/// Backing delegates for events declared in another part of this partial class.
		/// </summary>
		private System.EventHandler collapsedChanged;
		private System.ComponentModel.CancelEventHandler collapsedChanging;
		private BeforePopupEventHandler beforePopup;
		#endregion Collapsed Stacked GroupBar members
		#endregion Data Members

		#region KeyEvent Definitions
		/// <include file='Doc/GroupBar.xml' path='docs/event[@name="GroupBarItemSelected"]/*' />
		[Category("Behavior")]
		[Description("Event fired when an item in the GroupBar control is selected.")]
		public event System.EventHandler GroupBarItemSelected
		{
			// MethodImplOptions.Synchronized on an instance accessor locks on the GroupBar itself,
			// so concurrent add and remove calls on one control are serialized.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// Delegate.Combine returns the new handler unchanged when the field is null, so
				// the first subscription simply stores it.
				groupBarItemSelected = (System.EventHandler) System.Delegate.Combine(groupBarItemSelected, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				// Delegate.Remove returns null once the last handler is gone, and does nothing if
				// the handler was never added.
				groupBarItemSelected = (System.EventHandler) System.Delegate.Remove(groupBarItemSelected, value);
			}
		}

		/// <include file='Doc/GroupBar.xml' path='docs/event[@name="GroupBarItemSelectionChanging"]/*' />
		[Category("Behavior")]
		[Description("Event fired when an item in the GroupBar control is being selected.")]
		public event GroupBarItemSelectionChangingEventHandler GroupBarItemSelectionChanging
		{
			// Uses the same locked Combine/Remove pattern as GroupBarItemSelected, but on a
			// separate delegate field.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				groupBarItemSelectionChanging = (GroupBarItemSelectionChangingEventHandler) System.Delegate.Combine(groupBarItemSelectionChanging, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				groupBarItemSelectionChanging = (GroupBarItemSelectionChangingEventHandler) System.Delegate.Remove(groupBarItemSelectionChanging, value);
			}
		}

		/// <include file='Doc/GroupBar.xml' path='docs/event[@name="GroupBarItemRenamed"]/*' />
		[Category("Behavior")]
		[Description("Event fired after an in-place rename operation.")]
		public event GroupItemRenamedEventHandler GroupBarItemRenamed
		{
			// Subscribers are notified after an in-place rename finishes, according to the event's
			// Description.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				groupBarItemRenamed = (GroupItemRenamedEventHandler) System.Delegate.Combine(groupBarItemRenamed, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				groupBarItemRenamed = (GroupItemRenamedEventHandler) System.Delegate.Remove(groupBarItemRenamed, value);
			}
		}

		/// <include file='Doc/GroupBar.xml' path='docs/event[@name="GroupBarItemAdded"]/*' />
		[Category("Behavior")]
		[Description("Event fired after a GroupBarItem has been added to the GroupBar control.")]
		[Browsable(false)]
		public event GroupBarItemEventHandler GroupBarItemAdded
		{
			// Hidden from the property grid by Browsable(false), so handlers for this event must
			// be attached in code.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				groupBarItemAdded = (GroupBarItemEventHandler) System.Delegate.Combine(groupBarItemAdded, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				groupBarItemAdded = (GroupBarItemEventHandler) System.Delegate.Remove(groupBarItemAdded, value);
			}
		}

		/// <include file='Doc/GroupBar.xml' path='docs/event[@name="GroupBarItemRemoved"]/*' />
		[Category("Behavior")]
		[Description("Event fired after a GroupBarItem has been removed from the GroupBar control.")]
		[Browsable(false)]
		public event GroupBarItemEventHandler GroupBarItemRemoved
		{
			// Also Browsable(false). Its handler type is the same as GroupBarItemAdded's, but it
			// is stored in its own field.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				groupBarItemRemoved = (GroupBarItemEventHandler) System.Delegate.Combine(groupBarItemRemoved, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				groupBarItemRemoved = (GroupBarItemEventHandler) System.Delegate.Remove(groupBarItemRemoved, value);
			}
		}

		/// <include file='Doc/GroupBar.xml' path='docs/event[@name="ShowContextMenu"]/*' />
		[Category("Behavior")]
		[Description("Event fired when the right mouse button is clicked over the control.")]
		public event EventHandler ShowContextMenu
		{
			// A plain EventHandler, so handlers get no item index; ContextMenuItem exposes
			// nContextMenuItem for that purpose.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				showContextMenu = (System.EventHandler) System.Delegate.Combine(showContextMenu, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				showContextMenu = (System.EventHandler) System.Delegate.Remove(showContextMenu, value);
			}
		}
			
		/// <include file='Doc/GroupBar.xml' path='docs/event[@name="ProvideGroupBarItemBrush"]/*' />
		[Category("Appearance")]
		[Description("Event occurs when a GroupBarItem is about to be drawn.")]
		public event ProvideGroupBarItemBrushEventHandler ProvideGroupBarItemBrush
		{
			// Same accessor pattern, applied to the brush-provider delegate.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				provideGroupBarItemBrush = (ProvideGroupBarItemBrushEventHandler) System.Delegate.Combine(provideGroupBarItemBrush, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				provideGroupBarItemBrush = (ProvideGroupBarItemBrushEventHandler) System.Delegate.Remove(provideGroupBarItemBrush, value);
			}
		}

		/// <include file='Doc/GroupBar.xml' path='docs/event[@name="NavigationPaneDropDownClick"]/*' />
		[Category("Behavior")]
		[Description("Event fired when the GroupBar's navigation pane drop-down button is clicked.")]
		public event NavigationPaneDropDownClickEventHandler NavigationPaneDropDownClick
		{
			// Same accessor pattern, applied to the navigation-pane drop-down delegate.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				navigationPaneDropDownClick = (NavigationPaneDropDownClickEventHandler) System.Delegate.Combine(navigationPaneDropDownClick, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				navigationPaneDropDownClick = (NavigationPaneDropDownClickEventHandler) System.Delegate.Remove(navigationPaneDropDownClick, value);
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the default size of the control.
		/// </summary>
		protected override Size DefaultSize
		{
			// Base Control uses this when no size has been assigned, so a new GroupBar starts at
			// 220 by 300 pixels.
			get { return new Size(220, 300); }
		}

		/// <include file='Doc/GroupBar.xml' path='docs/property[@name="IconRenderingMode"]/*' />
		[Category("Behavior")]
		[DefaultValue(IconRenderingMode.AlphaBlended)]
		[Description("Indicates the type of rendering done to icons.")]
		public IconRenderingMode IconRenderingMode
		{
			// Returns the stored mode without any conversion.
			get
			{
				return this.m_IconRenderingMode;
			}
			set
			{
				// The setter does not call Invalidate, so a new mode appears only at the control's
				// next repaint.
				this.m_IconRenderingMode = value;
			}
		}

		/// <include file='Doc/GroupBar.xml' path='docs/property[@name="VisibleGroupBarItems"]/*' />
		[Browsable(false)]
		public VisibleGroupBarItemsCollection VisibleGroupBarItems
		{
			// Lazily creates the collection on first read.
			get 
			{
				// Built once around activeItemsList on first access. The same wrapper instance is
				// returned on every later read.
				if ( this.m_visibleGroupBarItems == null )
				{
					this.m_visibleGroupBarItems = new VisibleGroupBarItemsCollection( this.activeItemsList );
				}
				return this.m_visibleGroupBarItems; 
			}
		}
		/// <include file='Doc/GroupBar.xml' path='docs/property[@name="GroupBarItems"]/*' />
		[Category("GroupBarItems")]
		[Description("The GroupBarItems present in the control.")]
		[DesignerSerializationVisibilityAttribute (DesignerSerializationVisibility.Content)]
		public GroupBarItemCollection GroupBarItems
		{
			// The property has no setter. Content serialization makes the designer write out the
			// items inside this collection rather than assigning a new collection.
			get{ return cllnGroupBarItems; }
		}

		/// <include file='Doc/GroupBar.xml' path='docs/property[@name="TextAlign"]/*' />
		[Category("Appearance")]
		[Description("Specifies the horizontal alignment of the GroupBarItem text.")]
		[DefaultValue(TextAlignment.Center)]
		[Localizable(true)]
		public TextAlignment TextAlign
		{
			// nAlignment is also changed directly by the IntegratedScrolling setter, which
			// bypasses this setter.
			get{ return nAlignment; }
			set
			{
				// Assigning the same alignment does nothing, which avoids a needless repaint.
				if( nAlignment != value )
				{
					nAlignment = value;
					Invalidate();
				}
			}
		}

		/// <include file='Doc/GroupBar.xml' path='docs/property[@name="BarHighlight"]/*' />
		[Category("Behavior")]
		[Description("Indicates whether moving the cursor over a GroupBarItem will highlight it.")]
		[DefaultValue(true)]
		public bool BarHighlight
		{
			// Reads the stored flag.
			get{return bBarHighlight;}
			// Stores the flag without repainting, so a change affects only later mouse movement
			// and drawing.
			set{bBarHighlight = value;}
		}

		/// <include file='Doc/GroupBar.xml' path='docs/property[@name="AnimatedSelection"]/*' />
		[Category("Behavior")]
		[Description("Indicates whether animated selection is enabled.")]
		[DefaultValue(true)]
		public bool AnimatedSelection
		{
			// Reads the stored flag.
			get{return bAnimation;}
			set
			{
				// Only real changes are processed. Turning the flag off is always accepted.
				if(bAnimation != value)
				{
					// Turning animation on while bStackedMode is true is ignored without any
					// error. For example, setting true in stacked mode leaves bAnimation false.
					if(value && bStackedMode)
						return;

					bAnimation = value;
				}
			}
		}

		/// <include file='Doc/GroupBar.xml' path='docs/property[@name="SelectedItem"]/*' />
		[Category("Behavior")]
		[Description("The 0-based index of the current selected GroupBarItem.")]
		[DefaultValue(-1)]
		public int SelectedItem
		{
			// Returns nSelectedItem as stored.
			get { return nSelectedItem; }
			set
			{
				// Indices that GroupExists rejects are ignored without any error, and the
				// selection stays as it was.
				if (GroupExists(value))
				{
					// The previous index is passed only when it differs from the new one, and -1
					// is passed otherwise. For example, going from item 2 to item 5 calls
					// SelectItem(5, 2), while setting 2 again calls SelectItem(2, -1).
					this.SelectItem(value, (nSelectedItem != value)? nSelectedItem : -1);
				}
			}
		}

		/// <include file='Doc/GroupBar.xml' path='docs/property[@name="HighlightItem"]/*' />
		[Browsable(false)]
		[DesignerSerializationVisibilityAttribute (DesignerSerializationVisibility.Hidden)]
		public int HighlightItem
		{
			// Read-only; nHighlightItem is kept elsewhere in the class.
			get { return nHighlightItem; }
		}

		/// <include file='Doc/GroupBar.xml' path='docs/property[@name="ContextMenuItem"]/*' />
		[Browsable(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[
		Description("Returns the index of the GroupBarItem that triggered the ShowContextMenu event.")
		]
		public int ContextMenuItem
		{
			// Read-only index captured for the ShowContextMenu event.
			get{ return nContextMenuItem; }
		}

		/// <include file='Doc/GroupBar.xml' path='docs/property[@name="GroupBarItemHeight"]/*' />
		[Category("Behavior")]
		[Description("Determines the height for the GroupBarItems.")]
		[DefaultValue(22)]
		[Localizable(true)]
		public int GroupBarItemHeight
		{ 
			// Reads the stored height.
			get{return nItemHeight;} 
			set
			{
				// Only an actual change triggers the size nudge below.
				if(nItemHeight != value)
				{
					nItemHeight = value;
					// The two Size assignments shrink the control by one pixel and then grow it
					// back. Each differs from the current size, so each raises a resize and
					// rebuilds the layout with the new item height. For example, 220x300 goes to
					// 219x299 and back to 220x300.
					Size = new Size(this.Width-1, this.Height-1);
					Size = new Size(this.Width+1, this.Height+1);
				}		
			}
		}

		/// <include file='Doc/GroupBar.xml' path='docs/property[@name="IntegratedScrolling"]/*' />
		[Category("Behavior")]
		[Description("Indicates whether the GroupBar should provide the scroll buttons for the client controls.")]
		[DefaultValue(false)]
		public bool IntegratedScrolling
		{
			// Reads the stored flag.
			get {return bIntegratedScrolling;}
			set 
			{ 
				// Only a real change is processed.
				if (bIntegratedScrolling != value)
				{
					if (value)
					{  
						// Enabling is refused without an error in stacked mode, which keeps
						// integrated scrolling and stacked mode mutually exclusive.
						if (bStackedMode) return;
						// Enabling forces left-aligned text by writing the field directly, so the
						// TextAlign setter's Invalidate is skipped. Disabling does not restore the
						// earlier alignment.
						nAlignment = TextAlignment.Left;
					}
					bIntegratedScrolling = value;			
					// Covers the repaint for both the flag change and any alignment change.
					Invalidate();
				}
			}
		}

		/// <include file='Doc/GroupBar.xml' path='docs/property[@name="BorderStyle"]/*' />
		[Category("Appearance")]
		[Description("The border style of the control.")]
		[DefaultValue(BorderStyle.Fixed3D)]
		public BorderStyle BorderStyle
		{
			// Reads the stored style.
			get{return bdrStyle;}
			set
			{
				if( bdrStyle != value )
				{
					// The value is checked only when it differs from the current one. An undefined
					// numeric value cast to BorderStyle throws InvalidEnumArgumentException and
					// leaves the style unchanged.
					if (!Enum.IsDefined(typeof(BorderStyle), value))
						throw new InvalidEnumArgumentException("value", (int)value, typeof(BorderStyle));

					bdrStyle = value;

					// The border width changes the available area, so the layout is recomputed
					// first. Client bounds are then set from the new layout, and finally the
					// control repaints. Reversing the first two steps would size the client from
					// stale geometry.
					RecalculateGroupBarLayout();
					SetActiveClientBounds();
					Invalidate();
				}
			}
		}
	

		/// <include file='Doc/GroupBar.xml' path='docs/property[@name="ThemesEnabled"]/*' />
		[Description("Specifies whether XP Themes (visual styles) should be used for drawing the control.")]
		[DefaultValue(false)]
		[Category("Appearance")]
		public bool ThemesEnabled
		{
			// Reads the stored flag.
			get { return this.bThemesEnabled; }
			set 
			{ 
				if ( this.bThemesEnabled != value )
				{
					this.bThemesEnabled = value;
					// Invalidate(false) repaints only this control, not its child controls.
					Invalidate(false); 
				}
			}
		}

		/// <summary>
		/// Private helper that drawing code checks before using themed rendering.
		/// </summary>
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		private bool UseThemedDrawing
		{
			// ThemesEnabled alone does not turn on themed drawing. XPThemes.IsAppThemed must also
			// be true.
			get { return ( ThemesEnabled && XPThemes.IsAppThemed ); }
		}

		/// <include file='Doc/GroupBar.xml' path='docs/property[@name="FlatLook"]/*' />
		[Category("Appearance")]
		[Description("Gets / sets a value indicating whether the control is displayed with a flat look.")]
		[DefaultValue(false)]
		public bool FlatLook
		{
			// Reads the stored flag.
			get { return this.bFlatLook; }
			set 
			{ 
				if ( this.bFlatLook != value )
				{
					// Changing the flat look only repaints and does not recompute the layout.
					this.bFlatLook = value;
					Invalidate(); 
				}
			}
		}

		/// <include file='Doc/GroupBar.xml' path='docs/property[@name="VisualStyle"]/*' />
		[Category("Appearance")]
		[Description("Gets or sets a value indicating the style used for drawing the control.")]
		[DefaultValue(VisualStyle.OfficeXP)]
		[TypeConverter(typeof(Syncfusion.Windows.Forms.Design.DefaultVisualStyleEnumFilter))]
		public VisualStyle VisualStyle
		{
			// Reads the stored style.
			get { return vStyle; }
			set 
			{ 
				if ( vStyle != value )
				{
					vStyle = value;
					// Applies the colors, font and border that go with the new style.
					OnStyleChanged();
				}
			}
		}

		/// <summary>
		/// Applies the side effects of the current vStyle. Office2007 loads its color table, makes
		/// the font bold and copies the table's text colors into ForeColor and hdrForeColor. Any
		/// other style puts back the header color saved in prev_hdrForeColor.
		/// </summary>
		private void OnStyleChanged()
		{
			if (vStyle == VisualStyle.Office2007)
			{
				// Loads the table for the theme already stored, so a theme chosen before switching
				// to Office2007 takes effect here.
				this.m_office2007ColorTable = Office2007Colors.GetColorTable(this.m_office2007Theme);

				if (this.DesignMode)
				{
					// Only at design time, and it goes through the BorderStyle setter, so the
					// layout is recomputed as well.
					this.BorderStyle = BorderStyle.FixedSingle;
				}

				// Replaces the control's font with a bold version of itself. The other style
				// branch does not undo this.
				this.Font = FontUtil.CreateFont(this.Font, FontStyle.Bold);

				this.ForeColor = m_office2007ColorTable.GroupBarItemTextColor;
				// This writes hdrForeColor but not prev_hdrForeColor, so the header color last set
				// through HeaderForeColor survives in prev_hdrForeColor.
				this.hdrForeColor = m_office2007ColorTable.GroupBarHeaderTextColor;
			}
			else
			{
				// Puts back the color saved by the HeaderForeColor setter, undoing the Office2007
				// header color.
				hdrForeColor = prev_hdrForeColor;
			}

			Invalidate();
		}

		/// <include file='Doc/GroupBar.xml' path='docs/property[@name="Office2007Theme"]/*' />
		[Description("Gets / sets a value indicating the Office2007 theme used for drawing the control.")]
		[Category("Appearance")]
		[DefaultValue(Office2007Theme.Blue)]
		public Office2007Theme Office2007Theme
		{
			// Reads the stored theme.
			get { return this.m_office2007Theme; }
			set
			{
				if (this.m_office2007Theme != value)
				{
					this.m_office2007Theme = value;
					// Reloads the color table if needed and repaints.
					this.OnOffice2007ThemeChanged();
				}
			}
		}

		/// <summary>
		/// Refreshes the color table only while the Office2007 style is active. Otherwise the table
		/// is loaded later, when OnStyleChanged switches the style to Office2007.
		/// </summary>
		private void OnOffice2007ThemeChanged()
		{
			if (this.VisualStyle == VisualStyle.Office2007)
			{
				// Only the table is replaced here. ForeColor and hdrForeColor keep the values
				// copied from the previous table.
				this.m_office2007ColorTable = Office2007Colors.GetColorTable(this.m_office2007Theme);
			}

			this.Invalidate();
		}

		/// <include file='Doc/GroupBar.xml' path='docs/property[@name="Cursor"]/*' />
		[Category("Appearance")]
		[Description("Gets / sets the cursor that is displayed when the mouse pointer is over the control.")]
		public new Cursor Cursor
		{
			// Reads the cursor from the base control.
			get { return base.Cursor; }
			set
			{ 
				// This property hides Control.Cursor rather than overriding it. An assignment
				// through a reference typed as Control goes straight to the base setter and skips
				// the copy below.
				if (base.Cursor != value )
				{
					base.Cursor = value;
					// Keeps a copy of the control-level cursor in gDefaultCursor, separate from
					// itemCursor.
					gDefaultCursor = value;
				}
			}
		}

		/// <include file='Doc/GroupBar.xml' path='docs/method[@name="ShouldSerializeGroupBarItemCursor"]/*' />
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected bool ShouldSerializeGroupBarItemCursor() { return itemCursor != Cursors.Arrow; }

		/// <include file='Doc/GroupBar.xml' path='docs/method[@name="ResetGroupBarItemCursor"]/*' />
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		public void ResetGroupBarItemCursor() { itemCursor = Cursors.Arrow; }

		/// <include file='Doc/GroupBar.xml' path='docs/property[@name="GroupBarItemCursor"]/*' />
		[Category("Appearance")]
		[Description("Gets / sets the cursor that is displayed when the mouse pointer is over the GroupBarItems.")]
		public Cursor GroupBarItemCursor 
		{
			// Reads the stored item cursor.
			get { return itemCursor; }
			set
			{ 
				// Stores the cursor without repainting or changing the current cursor.
				if (itemCursor != value )
				{
					itemCursor = value;
				}
			}
		}

		/// <include file='Doc/GroupBar.xml' path='docs/property[@name="StackedMode"]/*' />
		[Category("Behavior")]
		[Description("Gets / sets a value indicating whether GroupBarItems are stacked.")]
		[DefaultValue(false)]
		public bool StackedMode
		{
			// Reads the stored flag.
			get{return bStackedMode;}
			set
			{
				if(bStackedMode != value)
				{
					if (value == false)
					{
						// Collapsed is cleared while bStackedMode is still true, before the flag
						// changes below.
						Collapsed = false;
					}

					bStackedMode = value;

					// In the designer, TypeDescriptor.Refresh makes the property grid query the
					// properties again after the mode changes.
					if( this.DesignMode )
					{
						TypeDescriptor.Refresh(this);
					}

					// Entering stacked mode clears integrated scrolling and animation directly,
					// keeping the same exclusion that their setters enforce. For example, with
					// both on, setting StackedMode true leaves both false, and leaving stacked
					// mode does not turn them back on.
					if(value)
					{
						if(bIntegratedScrolling)
							bIntegratedScrolling = false;
					
						if(bAnimation)
							bAnimation = false;
					}

					// The mode changes the whole arrangement, so it uses the full layout, client
					// bounds and repaint sequence.
					RecalculateGroupBarLayout();
					SetActiveClientBounds();
					Invalidate();
				}
			}
		}

		/// <include file='Doc/GroupBar.xml' path='docs/property[@name="HeaderHeight"]/*' />
		[Category("Stacked Mode")]
		[Description("Determines the height of the GroupBar header.")]
		[DefaultValue(26)]
		[Localizable(true)]
		public int HeaderHeight
		{
			// Reads the stored header height.
			get{return nHeaderHeight;}
			set
			{
				if(nHeaderHeight != value)
				{
					// The header height moves the client area, so the full relayout sequence
					// follows.
					nHeaderHeight = value;

					RecalculateGroupBarLayout();
					SetActiveClientBounds();
					Invalidate();
				}
			}
		}
        
		/// <include file='Doc/GroupBar.xml' path='docs/property[@name="HeaderFont"]/*' />
		[Category("Stacked Mode")]
		[Description("Determines the font of the text displayed in the GroupBar header.")]
		[Localizable(true)]
		public Font HeaderFont
		{
			// Reads the stored header font.
			get{return hdrFont;}
			set
			{
				// This compares references, so assigning an equal but separate Font object still
				// causes a repaint.
				if(hdrFont != value)
				{
					hdrFont = value;

					// Only the header strip is repainted: the top nHeaderHeight pixels across the
					// bounded rectangle's width.
					Rectangle grpBarBounds = GetBoundedRectangle();
					Invalidate(new Rectangle(grpBarBounds.Left,grpBarBounds.Top, grpBarBounds.Width,nHeaderHeight));
				}
			}
		}
        
		/// <include file='Doc/GroupBar.xml' path='docs/method[@name="ShouldSerializeHeaderFont"]/*' />
		protected bool ShouldSerializeHeaderFont()
		{
			// Matches the field initializer and ResetHeaderFont (Arial, 12, bold), so only a font
			// that differs is written by the designer.
			if(hdrFont.FontFamily.Name == "Arial" && hdrFont.Size == 12 && hdrFont.Style == FontStyle.Bold)
				return false;

			return true;
		}
        
		/// <include file='Doc/GroupBar.xml' path='docs/method[@name="ResetHeaderFont"]/*' />
		public void ResetHeaderFont()
		{
			// Restores the initial font without repainting.
			hdrFont = new Font("Arial", 12, FontStyle.Bold);
		}

		/// <include file='Doc/GroupBar.xml' path='docs/property[@name="HeaderForeColor"]/*' />
		[Category("Stacked Mode")]
		[Description("Determines the forecolor for the GroupBar header.")]
		[Localizable(true)]
		public Color HeaderForeColor
		{
			// Reads the stored header text color.
			get{return hdrForeColor;}
			set{ 
					if(hdrForeColor != value)
					{
						hdrForeColor = value;
						// Also saved in prev_hdrForeColor so that OnStyleChanged can put this
						// color back after leaving the Office2007 style.
						prev_hdrForeColor = value;

						// Repaints only the header strip, the same way the HeaderFont setter does.
						Rectangle grpBarBounds = GetBoundedRectangle();
						Invalidate(new Rectangle(grpBarBounds.Left,grpBarBounds.Top, grpBarBounds.Width,nHeaderHeight));
					}
				}
		}
        
		/// <include file='Doc/GroupBar.xml' path='docs/method[@name="ShouldSerializeHeaderForeColor"]/*' />
		protected bool ShouldSerializeHeaderForeColor()
		{
			// White is treated as the default, so only other colors are serialized.
			if(hdrForeColor == Color.White)
				return false;

			return true;
		}
        
		/// <include file='Doc/GroupBar.xml' path='docs/method[@name="ResetHeaderForeColor"]/*' />
		public void ResetHeaderForeColor()
		{
			// Sets only hdrForeColor and does not repaint.
			hdrForeColor = Color.White;
		}

        
		/// <include file='Doc/GroupBar.xml' path='docs/property[@name="HeaderBackColor"]/*' />
		[Category("Stacked Mode")]
		[Description("Determines the background color for the GroupBar header.")]
		[Localizable(true)]
		public Color HeaderBackColor
		{
			// Reads the stored header background color.
			get{return hdrBackColor;}
			set{ 
					if(hdrBackColor != value)
					{
						// Only the header strip is invalidated below, because the background color
						// affects only that area.
						hdrBackColor = value;

						Rectangle grpBarBounds = GetBoundedRectangle();
						Invalidate(new Rectangle(grpBarBounds.Left,grpBarBounds.Top, grpBarBounds.Width,nHeaderHeight));
					}
				}
		}
        
		/// <include file='Doc/GroupBar.xml' path='docs/method[@name="ShouldSerializeHeaderBackColor"]/*' />
		protected bool ShouldSerializeHeaderBackColor()
		{
			// ControlDark is treated as the default and is not serialized.
			if(hdrBackColor == SystemColors.ControlDark)
				return false;

			return true;
		}
        
		/// <include file='Doc/GroupBar.xml' path='docs/method[@name="ResetHeaderBackColor"]/*' />
		public void ResetHeaderBackColor()
		{
			// Sets the color back to ControlDark without repainting.
			hdrBackColor = SystemColors.ControlDark;
		}
        
		/// <include file='Doc/GroupBar.xml' path='docs/property[@name="NavigationPaneHeight"]/*' />
		[Category("Stacked Mode")]
		[Description("Determines the height of the GroupBar navigation pane.")]
		[DefaultValue(32)]
		[Localizable(true)]
		public int NavigationPaneHeight
		{
			// Reads the stored navigation pane height.
			get{return nNavigationPaneHeight;}
			set
			{
				if(nNavigationPaneHeight != value)
				{
					// The pane height changes the space left for the client, so the full relayout
					// sequence follows.
					nNavigationPaneHeight = value;

					RecalculateGroupBarLayout();
					SetActiveClientBounds();
					Invalidate();
				}

			}
		}

		/// <include file='Doc/GroupBar.xml' path='docs/property[@name="NavigationPaneButtonWidth"]/*' />
		[Category("Stacked Mode")]
		[Description("Determines the width of the items in the GroupBar navigation pane.")]
		[DefaultValue(22)]
		[Localizable(true)]
		public int NavigationPaneButtonWidth
		{
			// Reads the stored button width.
			get{return nNavigationButtonWidth;}
			set
			{
				if(nNavigationButtonWidth != value)
				{
					// The button width only repaints and does not recompute the layout or client
					// bounds.
					nNavigationButtonWidth = value;

					Invalidate();
				}
			}
		}

		/// <include file='Doc/GroupBar.xml' path='docs/property[@name="DrawClientBorder"]/*' />
		[Category("Appearance")]
		[Description("Determines whether a border is drawn around the GroupBar's client window.")]
		[DefaultValue(false)]
		[Localizable(true)]
		public bool DrawClientBorder
		{
			// Reads the stored flag.
			get{return bDrawClientBorder;}
			set
			{
				if(bDrawClientBorder != value)
				{
					// Drawing a client border changes the client rectangle, so the layout and
					// client bounds are recomputed before repainting.
					bDrawClientBorder = value;
					RecalculateGroupBarLayout();
					SetActiveClientBounds();
					Invalidate();
				}
			}
		}

		/// <include file='Doc/GroupBar.xml' path='docs/property[@name="BackgroundImage"]/*' />
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		[Browsable(false)]
		[DesignerSerializationVisibilityAttribute (DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override Image BackgroundImage
		{
			// The getter always returns null and the setter ignores its value, so background
			// images cannot be used. The attributes hide the property from the designer and from
			// code completion.
			get{ return null;}
			set{}
		}

		/// <include file='Doc/GroupBar.xml' path='docs/property[@name="BackgroundImageLayout"]/*' />
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		[Browsable(false)]
		[DesignerSerializationVisibilityAttribute (DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override ImageLayout BackgroundImageLayout
		{
			// Same as BackgroundImage: the layout always reads as None and assignments are
			// ignored.
			get{ return ImageLayout.None;}
			set{}
		}

		/// <include file='Doc/GroupBar.xml' path='docs/property[@name="ContextMenuProvider"]/*' />
		[Category("Behavior")]
		[Browsable(false)]
		[Description("Specifies the context menu provider for the GroupBar control.")]
		[DesignerSerializationVisibilityAttribute (DesignerSerializationVisibility.Hidden)]
		public IContextMenuProvider ContextMenuProvider
		{
			// Reads the stored provider.
			get{ return menuProvider; }
			set
			{
				if( menuProvider != value )
				{
					// Stores the provider only; nothing is repainted or rebuilt.
					menuProvider = value;
				}
			}
		}

		/// <include file='Doc/GroupBar.xml' path='docs/property[@name="ScrollTimerInterval"]/*' />
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibilityAttribute (DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int ScrollTimerInterval
		{
			// Reads the interval directly from tmrScrolling, whose field starts as null, so the
			// timer must have been created before this is read or set.
			get { return tmrScrolling.Interval; }
			set 
			{
				if ( tmrScrolling.Interval != value )
				{
					// A Windows Forms Timer rejects intervals below 1 with
					// ArgumentOutOfRangeException.
					tmrScrolling.Interval = value;
				}
			}
		}

		/// <include file='Doc/GroupBar.xml' path='docs/property[@name="ShowChevron"]/*' />
		[Category("Stacked Mode")]
		[Browsable(true)]
		[Description("Gets / sets value indicating if Chevron button on the Navigation Panel is shown in the Stacked GroupBar or not.")]
		[DefaultValue(true)]
		[Localizable(true)]
		public bool ShowChevron
		{
			// Reads the stored flag.
			get{return bShowChevron;}
			set
			{
				if(bShowChevron != value)
				{
					// Showing or hiding the chevron only repaints.
					bShowChevron = value;
					Invalidate();
				}
			}
		}

		/// <include file='Doc/GroupBar.xml' path='docs/property[@name="ShowItemImageInHeader"]/*' />
		[Category("Stacked Mode")]
		[Description("Gets / sets value indicating if selected item's image is shown in header in the Stacked GroupBar or not.")]
		[DefaultValue(false)]
		[Localizable(true)]
		public bool ShowItemImageInHeader
		{
			// Reads the stored flag.
			get{return m_bShowImageInHeader;}
			set
			{
				if( m_bShowImageInHeader != value )
				{	
					// Only a repaint is needed, because the header's size does not change.
					m_bShowImageInHeader = value;
					Invalidate();
				}
			}
		}
		#endregion
	}
}
