using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;
using Syncfusion.Runtime.InteropServices;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// Represents an item in the GroupBar control.
	/// <seealso cref="GroupBar"/>
	/// <seealso cref="GroupBarItemCollection"/>
	/// </summary>
	[ToolboxItem(false), DesignTimeVisible(false), DefaultProperty("Client")]
	public class GroupBarItem : System.ComponentModel.Component, ICustomTypeDescriptor
	{
        /// <summary>
		/// Indicates whether the item is enabled.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected bool bEnabled = true;
		
		/// <summary>
		/// Indicates whether the item is visible.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected bool bVisible = true;
		
		/// <summary>
		/// The text for this item.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected string szText = String.Empty;
		
		/// <summary>
		/// The client control for this item.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected Control wndClient = null;
		
		/// <summary>
		/// The icon for this item.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected Icon iItemIcon = null;

		/// <summary>
		/// The image for this item.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected Image iItemImage = null;
		
		/// <summary>
		/// The font for the text.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected Font ftText = null;
		
		/// <summary>
		/// Indicates whether the font was changed.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected bool bFontSet = false;
		
		/// <summary>
		/// The foreground text color.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected Color clrForeGround = SystemColors.ControlText;
		
		/// <summary>
		/// Indicates whether the foreground color was changed.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected bool bForeColorSet = false;
		
		/// <summary>
		/// The background brush.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected Brush brBackground = new SolidBrush(SystemColors.Control);
		
		/// <summary>
		/// Indicates whether the background color was changed.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected bool bBackColorSet = false;
		
		/// <summary>
		/// Holds the border colors for the client.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected BorderColors bdrColors = BorderColors.Default;
		
		/// <summary>
		/// Indicates whether the border colors were changed.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected bool bBorderColorsSet = false;
		
		/// <summary>
		/// Holds an object carrying data about this item.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected object objTag = null;

		/// <summary>
		/// Holds a reference to the GroupBar control.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected GroupBar groupBarCtrl = null;
		
		/// <summary>
		/// Indicates whether the item is in the GroupBar's navigation pane.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected bool bInNavigationPane = false;
		
		/// <summary>
		/// The icon representing the client in the GroupBar's navigation pane.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected Icon iNavPaneIcon = null;

		/// <summary>
		/// Indicates whether the text is drawn.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected bool textDraw = true;
		
		/// <summary>
		/// Occurs when a property value changes.
		/// </summary>
		[Browsable(false)]
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Handles control's OnFontChanged event.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected void GroupBar_FontChanged( object sender, EventArgs e )
		{
			// Only an item whose font was never set explicitly follows the GroupBar's font; an
			// explicit font survives GroupBar changes.
			if ( !bFontSet )
				ResetFont( );
		}
		
		/// <summary>
		/// Handles control's OnForeColorChanged event.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected void GroupBar_ForeColorChanged( object sender, EventArgs e )
		{
			// An explicitly set fore color is kept; otherwise the item tracks the GroupBar's fore
			// color.
			if ( !bForeColorSet )
				ResetForeColor( );
		}
		
		/// <summary>
		/// Handles control's OnBackColorChanged event.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected void GroupBar_BackColorChanged( object sender, EventArgs e )
		{
			// Back color and client border colors are tracked separately, so a set back color does
			// not stop the border colors from following the GroupBar, and the reverse.
			if ( !bBackColorSet )
				ResetBackColor( );
			// The default border colors are derived from the GroupBar's back color, so they are
			// rebuilt whenever it changes unless set explicitly.
			if ( !bBorderColorsSet )
				ResetClientBorderColors( );
		}
		
		/// <summary>
		/// Indicates whether the text is visible.
		/// </summary>
		[Browsable(false)]
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsTextVisible
		{
			get
			{
				return textDraw;
			}
			set
			{
				// No PropertyChanged is raised here, so the GroupBar is not notified when text
				// visibility changes.
				if ( textDraw != value )
				{
					textDraw = value;
				}
			}
		}
		/// <summary>
		/// Indicates image mode.
		/// </summary>
		[Category("Appearance")]
		[DefaultValue(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[RefreshProperties(RefreshProperties.All)]
		public bool LargeImageMode
		{
			get 
			{
				return m_bLargeImageMode;
			}
			set
			{
				m_bLargeImageMode = value;
			}
		}
		/// <summary>
		/// Indicates Y changed
		/// </summary>
		[Browsable(false)]
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool YChanged
		{
			get
			{
				return imageYchanged;
			}
			set
			{
				imageYchanged = value;
			}
		}
		/// <summary>
		/// Indicates whether Y changed.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected bool imageYchanged = false;

		/// <summary>
		/// Indicates Image Mode.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		private bool m_bLargeImageMode = false;
		
		/// <summary>
		/// Gets or sets the text of this item.
		/// </summary>
		[Category("Appearance"), Description("The text displayed in the GroupBarItem."), Localizable(true)]
		public string Text
		{
			get
			{
				return szText;
			}
			set
			{
				if ( szText != value )
				{
					szText = value;
					
					// Fire the event
					OnPropertyChanged( new PropertyChangedEventArgs( "Text" ) );
				}
			}
		}
		
		/// <summary>
		/// The client control instance.
		/// </summary>
		/// <remarks>The client control will be embedded into the GroupBar control and its size will be adjusted to fit the GroupBar client area.</remarks>
		[Category("Behavior"), Description("The client control associated with this item.")]
		public Control Client
		{
			get
			{
				return wndClient;
			}
			set
			{
				if ( wndClient != value )
				{
					Control wndOld = wndClient;
					// The field is cleared before the old control is removed, so code reacting to
					// the removal does not see the old control as this item's client.
					wndClient = null;
					
					// Remove the client control from the GroupBar
					if ( wndOld != null && groupBarCtrl != null )
						groupBarCtrl.Controls.Remove( wndOld );

					// A non-null client raises no PropertyChanged; only clearing the client raises
					// the "Client" notification.
					if ( value != null )
					{
						// With no GroupBar yet, the control only gets a handle and is hidden; it
						// is not added to any Controls collection at this point.
						if ( groupBarCtrl == null )
						{
							// A handle is needed before the GroupBar's IsChild test, and reading
							// Handle on a control without one would create it at that point
							// anyway.
							if ( !value.IsHandleCreated )
								value.CreateControl( );

							// Clients start hidden; the GroupBar decides which client is shown.
							value.Visible = false;
							wndClient = value;
						}
						else if ( !NativeMethods.IsChild( value.Handle, groupBarCtrl.Handle ) && value != groupBarCtrl )
						{
							if ( !value.IsHandleCreated )
								value.CreateControl( );

							value.Visible = false;
							wndClient = value;
							if(!groupBarCtrl.Controls.Contains(value))
							{
								// IsClientSetting is raised only around the Add, so the GroupBar
								// can tell a client being attached from other controls being
								// added.
								groupBarCtrl.IsClientSetting = true;
								groupBarCtrl.Controls.Add(value);
								groupBarCtrl.IsClientSetting = false;

								// Adjust layout
								groupBarCtrl.RecalculateGroupBarLayout( );
								// The layout is recalculated before the active client bounds are
								// set, so the bounds come from the new layout.
								groupBarCtrl.SetActiveClientBounds( );
							}
						}
					}
					else
						OnPropertyChanged( new PropertyChangedEventArgs( "Client" ) );
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the image displayed on the item.
		/// </summary>
		[Category("Appearance"), Description("The image displayed on the GroupBarItem."), Localizable(true), DefaultValue(null)]
		public Image Image
		{
			get
			{
				return iItemImage;
			}
			set
			{
				if ( iItemImage != value )
				{
					iItemImage = value;
					OnPropertyChanged( new PropertyChangedEventArgs( "Image" ) );
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the icon displayed on the item.
		/// </summary>
		[Category("Appearance"), Description("The icon displayed on the GroupBarItem."), Localizable(true), DefaultValue(null)]
		public Icon Icon
		{
			get
			{
				return iItemIcon;
			}
			set
			{
				if ( iItemIcon != value )
				{
					iItemIcon = value;
					OnPropertyChanged( new PropertyChangedEventArgs( "Icon" ) );
				}
			}
		}
		
		/// <summary>
		/// Gets or sets a value indicating whether this item is enabled.
		/// </summary>
		[Category("Behavior"), Description("Indicates whether the item is enabled / disabled."), Localizable(true), DefaultValue(true)]
		public bool Enabled
		{
			get
			{
				return bEnabled;
			}
			set
			{
				if ( bEnabled != value )
				{
					bEnabled = value;
					OnPropertyChanged( new PropertyChangedEventArgs( "Enabled" ) );
				}
			}
		}
		
		/// <summary>
		/// Gets or sets a value indicating whether this item is visible.
		/// </summary>
		[Category("Behavior"), Description("Indicates whether the item is visible."), Localizable(true), DefaultValue(true )]
		public bool Visible
		{
			get
			{
				return bVisible;
			}
			set
			{
				if ( bVisible != value )
				{
					bVisible = value;
					OnPropertyChanged( new PropertyChangedEventArgs( "Visible" ) );
				}
			}
		}

		/// <summary>
		/// The font used to render the text.
		/// </summary>
		[Category("Appearance"), Description("The font used to display the text in the GroupBarItem."), Localizable(true)]
		public Font Font
		{
			get
			{
				return ftText;
			}
			set
			{
				if ( ftText != value )
				{
					ftText = value;
					// The flag is set even when the new value equals the GroupBar's font, so from
					// then on it stops tracking GroupBar font changes until ResetFont.
					bFontSet = true;
					OnPropertyChanged( new PropertyChangedEventArgs( "Font" ) );
				}
			}
		}

		/// <summary>
		/// Indicates whether to serialize the font.
		/// </summary>
		protected bool ShouldSerializeFont()
		{
			return bFontSet;
		}

		/// <summary>
		/// Resets the font to its default value.
		/// </summary>
		public void ResetFont()
		{
			// This assignment goes through the Font setter, which sets bFontSet, so the flag must
			// be cleared after it. Requires a GroupBar reference, or it throws
			// NullReferenceException.
			Font = groupBarCtrl.Font;
			bFontSet = false;
		}
		
		/// <summary>
		/// Gets or sets the foreground color.
		/// </summary>
		[Category("Appearance"), Description("The foreground color used to paint the text in the GroupBarItem.")]
		public Color ForeColor
		{
			get
			{
				return clrForeGround;
			}
			set
			{
				if ( clrForeGround != value )
				{
					clrForeGround = value;
					bForeColorSet = true;
					OnPropertyChanged( new PropertyChangedEventArgs( "ForeColor" ) );
				}
			}
		}
		
		/// <summary>
		/// Indicates whether to serialize the foreground color.
		/// </summary>
		protected bool ShouldSerializeForeColor()
		{
			return bForeColorSet;
		}

		/// <summary>
		/// Resets the foreground color to its default value.
		/// </summary>
		public void ResetForeColor()
		{
			// The ForeColor setter sets bForeColorSet, so it is cleared after the assignment.
			// Requires a GroupBar reference.
			ForeColor = groupBarCtrl.ForeColor;
			bForeColorSet = false;
		}
		
		/// <summary>
		/// Gets or sets the background color.
		/// </summary>
		[Category("Appearance"), Description("The background color used to fill the GroupBarItem.")]
		public Color BackColor
		{
			get
			{
				// A non-solid background brush has no single color, so the GroupBar's back color
				// is reported, and that needs a GroupBar reference.
				if ( brBackground is SolidBrush )
					return ( brBackground as SolidBrush ).Color;
				else
					return groupBarCtrl.BackColor;
			}
			set
			{
				if ( brBackground is SolidBrush )
				{
					if ( ( brBackground as SolidBrush ).Color != value )
					{
						brBackground = new SolidBrush( value );
						bBackColorSet = true;
						OnPropertyChanged( new PropertyChangedEventArgs( "BackColor" ) );
					} 
				}
				else
				{
					// Setting a color always replaces a non-solid brush with a solid one, even
					// when the reported color is unchanged.
					brBackground = new SolidBrush( value );
					bBackColorSet = true;
					OnPropertyChanged( new PropertyChangedEventArgs( "BackColor" ) );
				}
			}
		}
		
		/// <summary>
		/// Indicates whether to serialize the background color.
		/// </summary>
		protected bool ShouldSerializeBackColor()
		{
			return bBackColorSet;
		}
		
		/// <summary>
		/// Resets the background color to its default value.
		/// </summary>
		public void ResetBackColor()
		{
			// The BackColor setter sets bBackColorSet, so it is cleared after the assignment.
			// Requires a GroupBar reference.
			BackColor = groupBarCtrl.BackColor;
			bBackColorSet = false;
		}
		
		/// <summary>
		/// Gets or sets the background brush.
		/// </summary>
		[Browsable(false)]
		public Brush BackgroundBrush
		{
			get
			{
				return brBackground;
			}
			set
			{
				if ( brBackground != value )
				{
					brBackground = value;
					// A custom brush counts as an explicit background, so the item stops following
					// the GroupBar's back color.
					bBackColorSet = true;
					OnPropertyChanged( new PropertyChangedEventArgs( "BackgroundBrush" ) );
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the border colors used to draw borders around the client control.
		/// </summary>
		[Category("Appearance"), Description("The colors used to draw the borders around the client control.")]
		public BorderColors ClientBorderColors
		{
			get
			{
				return bdrColors;
			}
			set
			{
				// The colors are compared side by side rather than by reference, so assigning an
				// equal BorderColors value raises no change and does not mark the colors as set.
				if ( bdrColors.Left != value.Left || bdrColors.Top != value.Top ||
					bdrColors.Right != value.Right || bdrColors.Bottom != value.Bottom )
				{
					bdrColors = value;
					bBorderColorsSet = true;
					OnPropertyChanged( new PropertyChangedEventArgs( "ClientBorderColors" ) );
				}
			}
		}

		/// <summary>
		/// Indicates whether to serialize the border colors.
		/// </summary>
		protected bool ShouldSerializeClientBorderColors()
		{
			return bBorderColorsSet;
		}

		/// <summary>
		/// Resets the border colors to their default values.
		/// </summary>
		public void ResetClientBorderColors()
		{
			// Dark on left and top and light on right and bottom give a sunken frame around the
			// client.
			Color light = groupBarCtrl.BackColor;
			Color dark = ControlPaint.DarkDark( groupBarCtrl.BackColor );
			// The ClientBorderColors setter sets bBorderColorsSet, so it is cleared afterwards.
			// Requires a GroupBar reference.
			ClientBorderColors = new BorderColors( dark, dark, light, light );
			bBorderColorsSet = false;
		}

		/// <summary>
		/// Gets or sets the object that contains data about the item.
		/// </summary>
		[Category("Data"), Description("Gets / sets the object that contains data about the item."), TypeConverter(typeof(StringConverter)), DefaultValue(null)]
		public object Tag
		{
			get
			{
				return objTag;
			}
			set
			{
				objTag = value;
			}
		}
		
		/// <summary>
		/// Gets the GroupBar control containing this item.
		/// </summary>
		[Browsable(false)]
		public GroupBar GroupBar
		{
			get
			{
				return groupBarCtrl;
			}
		}
		
		/// <summary>
		/// Gets/sets a value indicating whether this item is included in the GroupBar's navigation pane.
		/// </summary>
		[Category("Stacked Mode"), Description("Indicates whether the item should be added to the GroupBar's navigation pane."), Localizable(true), DefaultValue(false)]
		public bool InNavigationPane
		{
			get
			{
				return bInNavigationPane;
			}
			set
			{
				if ( bInNavigationPane != value )
				{
					// Turning the option off is always allowed; turning it on is refused only when
					// a GroupBar is attached and not in stacked mode. An item without a GroupBar
					// accepts it.
					if ( value && groupBarCtrl != null && groupBarCtrl.StackedMode == false )
						throw new ApplicationException("This property can be set only when the GroupBar is in the StackedMode.");
						
					bInNavigationPane = value;
					OnPropertyChanged( new PropertyChangedEventArgs( "InNavigationPane" ) );
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the icon representing the item in the GroupBar's navigation pane.
		/// </summary>
		[Category("Stacked Mode"), Description("The icon representing the item in the GroupBar's navigation pane."), Localizable(true), DefaultValue(null)]
		public Icon NavigationPaneIcon
		{
			get
			{
				return iNavPaneIcon;
			}
			set
			{
				if ( iNavPaneIcon != value )
				{
					iNavPaneIcon = value;
					
					// Fire the event
					OnPropertyChanged( new PropertyChangedEventArgs( "NavigationPaneIcon" ) );
				}
			}
		}

		/// <summary>
		/// Gets or sets the image representing the item in the GroupBar's navigation pane.
		/// </summary>
		[Category("Stacked Mode"), Description("Gets or sets image representing the item in the GroupBar's navigation pane."), Localizable(true), DefaultValue(null)]
		public Image NavigationPaneImage
		{
			get
			{
				return iNavPaneImage;
			}
			set
			{
				if ( iNavPaneImage != value )
				{
					iNavPaneImage = value;
					
					// Fire the event
					OnPropertyChanged( new PropertyChangedEventArgs( "NavigationPaneImage" ) );
				}
			}
		}
		
		/// <summary>
		/// Image representing the item in the navigation pane.
		/// </summary>
		private System.Drawing.Image iNavPaneImage = null;
		
		/// <summary>
		/// Sets the reference to the GroupBar control.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected internal void SetGroupBarControlReference( GroupBar ctrl )
		{
			// Handlers are added on every call and never removed here, so calling this twice for
			// the same GroupBar subscribes each handler twice.
			groupBarCtrl = ctrl;
			
			if ( groupBarCtrl != null )
			{
				// Font and fore color are written to the fields directly so no PropertyChanged
				// fires, while back color goes through ResetBackColor, which keeps it unset.
				if ( !bFontSet )
					ftText = groupBarCtrl.Font;
				if ( !bForeColorSet )
					clrForeGround = groupBarCtrl.ForeColor;
				if ( !bBackColorSet )
					ResetBackColor();
				groupBarCtrl.FontChanged += new EventHandler( GroupBar_FontChanged );
				groupBarCtrl.ForeColorChanged += new EventHandler( GroupBar_ForeColorChanged );
				groupBarCtrl.BackColorChanged += new EventHandler( GroupBar_BackColorChanged );
			}
		}

		/// <summary>
		/// Notifies the GroupBar control of property changes.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected void OnPropertyChanged( PropertyChangedEventArgs args )
		{
			if ( PropertyChanged != null )
				PropertyChanged( this, args );
		}

		/// <summary>
		/// Initializes a new instance of the GroupBarItem class.
		/// </summary>
		public GroupBarItem()
		{
		}

		/// <summary>
		/// Releases the unmanaged resources used by the GroupBarItem and optionally releases the 
		/// managed resources.
		/// </summary>
		/// <param name="bdispose">True when managed and unmanaged resources can be disposed, false when only unmanaged.</param>
		protected override void Dispose( bool bdispose )
		{
			if ( bdispose )
			{
				// The GroupBar event subscriptions are removed and the references dropped; the
				// client control is left untouched.
				if ( groupBarCtrl != null )
				{
					groupBarCtrl.FontChanged -= new EventHandler( GroupBar_FontChanged );
					groupBarCtrl.ForeColorChanged -= new EventHandler( GroupBar_ForeColorChanged );
					groupBarCtrl.BackColorChanged -= new EventHandler( GroupBar_BackColorChanged );
				}
				wndClient = null;
				groupBarCtrl = null;
			}
			base.Dispose( bdispose );
		}

		/// <summary>
		/// Gets the design mode state of the component.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		protected internal bool InDesignMode
		{
			get { return DesignMode; }
		}
		/// <summary>
		/// Gets a collection of type PropertyDescriptor containing the property descriptions for the component.
		/// </summary>
		/// <param name="attributes"></param>
		/// <returns></returns>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties( Attribute[] attributes )
		{
			// Passing true skips this custom descriptor and avoids recursing back into this
			// method.
			PropertyDescriptorCollection allProperties=TypeDescriptor.GetProperties( this, attributes, true );
			bool hasStackedModeProperty=false;
			bool largeImageMode=false;
			string hiddenPropertyName="";
			foreach(PropertyDescriptor property in allProperties)
			{
				// This only records that the type has a "Stacked Mode" property; it says nothing
				// about the GroupBar's current mode.
				if(property.Category=="Stacked Mode")
				{
					hasStackedModeProperty=true;
				}
				if(property.Category=="Appearance")
				{
					if(groupBarCtrl!=null && !groupBarCtrl.IsInitializing)
					{
						// With LargeImageMode on, Icon is hidden; with it off, Image is hidden.
						// Nothing is hidden while the GroupBar is initializing or absent, since
						// hiddenPropertyName then stays empty.
						if(property.Name=="LargeImageMode")
						{
							largeImageMode=(bool)property.GetValue(this);
							if(largeImageMode)
								hiddenPropertyName="Icon";
							else
								hiddenPropertyName="Image";
						}
					}
				}
			}
			ArrayList descriptors=new ArrayList();
			// Outside stacked mode every "Stacked Mode" property is hidden, together with the
			// hidden Icon or Image.
			if(hasStackedModeProperty==true && groupBarCtrl!=null && !groupBarCtrl.StackedMode)
			{
				for(int i=0;i<allProperties.Count;i++)
				{
					PropertyDescriptor descriptor=allProperties[i];
					if(descriptor.Name == hiddenPropertyName || descriptor.Category=="Stacked Mode" )
					{
						if(descriptor.Name == hiddenPropertyName)
						{
							// The hidden property is also reset, so a value it holds is cleared
							// instead of silently kept.
							ResetValue(descriptor);
						}

					}
					else
					{
						descriptors.Add(descriptor);
					}
				}
			}
			else
			{
				for(int i=0;i<allProperties.Count;i++)
				{
					PropertyDescriptor descriptor=allProperties[i];
					// The hidden descriptor is skipped by advancing the index and taking the next
					// one, which assumes the hidden property is never the last in the collection.
					if(descriptor.Name==hiddenPropertyName)
					{
						ResetValue(descriptor);
						i=i+1;
						descriptor=allProperties[i];
					}
					descriptors.Add(descriptor);
				}
				
			}
			int j=0;
			PropertyDescriptor[] shownProperties=new PropertyDescriptor[descriptors.Count];
			
			foreach ( PropertyDescriptor obj in descriptors)
			{
				shownProperties[j++]=obj;
			}
			return new PropertyDescriptorCollection(shownProperties);
		}
		private void ResetValue(PropertyDescriptor prop)
		{
			// Only non-null values are reset, so an Icon or Image that is already empty is left
			// alone.
			if(prop.GetValue(this)!=null)
				prop.ResetValue(this);
		}

		#region ICustomTypeDescriptor Members
		/// <summary>
		/// Returns a collection of custom attributes for the Syncfusion.Windows.Forms.Tools.
		/// </summary>
		/// <returns></returns>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		AttributeCollection ICustomTypeDescriptor.GetAttributes()
		{
			return (TypeDescriptor.GetAttributes(this, true));
		}

		/// <summary>
		/// Returns the class name of this instance, or the component name.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		string ICustomTypeDescriptor.GetClassName()
		{
			return TypeDescriptor.GetClassName(this, true);
		}

		/// <summary>
		/// Returns the name of this instance, or the name of a component.
		/// </summary>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		string ICustomTypeDescriptor.GetComponentName()
		{
			return TypeDescriptor.GetComponentName(this, true);
		}

		/// <summary>
		/// Returns a type converter for the Syncfusion.Windows.Forms.Tools.
		/// </summary>
		/// <returns></returns>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		TypeConverter ICustomTypeDescriptor.GetConverter()
		{
			return (TypeDescriptor.GetConverter(this, true));
		}

		/// <summary>
		/// Returns the default event for the Syncfusion.Windows.Forms.Tools.
		/// </summary>
		/// <returns></returns>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
		{
			return (TypeDescriptor.GetDefaultEvent(this, true));
		}

		/// <summary>
		///  Returns a collection of type EventDescriptor containing the event description for the Syncfusion.Windows.Forms.Tools.
		/// </summary>
		/// <param name="attributes"></param>
		/// <returns></returns>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
		{
			return (TypeDescriptor.GetEvents(this, attributes, true));
		}

		/// <summary>
		/// Returns a collection of type EventDescriptor containing the event descriptions for the object.
		/// </summary>
		/// <returns></returns>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
		{
			return (TypeDescriptor.GetEvents(this, true));
		}

		/// <summary>
		/// Returns the default property from this instance.
		/// </summary>
		/// <returns></returns>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
		{
			return (TypeDescriptor.GetDefaultProperty(this, true));
		}

		/// <summary>
		/// Returns a collection of type PropertyDescriptor containing the property descriptions for the Syncfusion.Windows.Forms.Tools.
		/// </summary>
		/// <returns></returns>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
		{
			return (TypeDescriptor.GetProperties(this, true));
		}
		/// <summary>
		/// Returns an editor of the specified type for this instance.
		/// </summary>
		/// <param name="editorBaseType"></param>
		/// <returns></returns>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		object ICustomTypeDescriptor.GetEditor(Type editorBaseType)
		{
			return (TypeDescriptor.GetEditor(this, editorBaseType, true));
		}

		/// <summary>
		/// Returns an object that contains the property described by the specified property descriptor.
		/// </summary>
		/// <param name="pd"></param>
		/// <returns></returns>
		[Syncfusion.Documentation.DocumentationExcludeAttribute]
		object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
		{
			return this;
		}

		#endregion

		/// <summary>
		/// Gets or sets the padding of the GroupBarItem.
		/// </summary>
		[Category("Appearance")]
		[DefaultValue(0)]
		[Description("Gets or sets padding for GroupBarItem")]
		public int Padding
		{
			get
			{
				return m_padding;
			}
			set
			{
				if(m_padding!=value)
				{
					// The range check runs only when the value changes; negative values throw
					// ArgumentException and leave the padding unchanged.
					if(value<0)
					{
						throw new ArgumentException("Value cannot be negative.");
					}
					this.m_padding=value;
					OnPropertyChanged(new PropertyChangedEventArgs("Padding"));
				}
			}
		}
		
		/// <summary>
		/// Determines whether to serialize Padding property or not.
		/// </summary>
		/// <returns></returns>
		public bool ShouldSerializePadding()
		{
			// Zero is the default, so only a non-zero padding is written by the designer.
			if(m_padding==0)
				return false;
			return true;
		}
		/// <summary>
		/// Holds value of GroupBarItem Padding.
		/// </summary>
		private int m_padding=0;
	}
}
