/*
 * Supplies the colour sets that the Office 2007 and Office 2003 painting code reads, each mapped
 * to a SystemColors entry. Office2007Colors returns the same colours for every scheme, since
 * GetColorTable hands back the one shared instance. Properties read the system colours on each
 * access, so a system colour change shows on the next paint with no cache to refresh, and the
 * SysColorsChanged and UpdateMenuColors calls have no work to do.
 */
using System;
using System.Drawing;

namespace Syncfusion.Windows.Forms
{
	/// <summary>
	/// Colour table of the Office 2007 style. Every scheme uses the system colours here.
	/// </summary>
	public class Office2007Colors
	{
		/// <summary>
		/// One shared table, created when the class is first used; Default and GetColorTable both
		/// return it.
		/// </summary>
		private static Office2007Colors s_default = new Office2007Colors();

		public Office2007Colors()
		{
		}

		public static Office2007Colors Default
		{
			get { return s_default; }
		}

		/// <summary>
		/// Every theme value, Managed included, yields s_default, so asking for Blue, Silver or
		/// Black gives identical colours.
		/// </summary>
		public static Office2007Colors GetColorTable(Office2007Theme theme)
		{
			return s_default;
		}

		/// <summary>
		/// Several entries share a source: the GroupBar border, splitter-dark and header-dark
		/// colours all come from ControlDark, and Highlight serves the selected parts and the hot
		/// floating button border.
		/// </summary>
		public Color ActiveFormBorderColor { get { return SystemColors.ActiveBorder; } }
		public Color ActiveTitleGradientBegin { get { return SystemColors.ActiveCaption; } }
		public Color ActiveTitleGradientEnd { get { return SystemColors.GradientActiveCaption; } }
		public Color FloatHighlightButtonBorderColor { get { return SystemColors.Highlight; } }
		public Color FloatHighlightButtonColor { get { return SystemColors.ControlLight; } }
		public Color FloatPressCloseButtonColor { get { return SystemColors.ControlDark; } }
		public Color FormBackground { get { return SystemColors.Control; } }
		public Color FormTextColor { get { return SystemColors.ActiveCaptionText; } }
		public Color GroupBarBorderColor { get { return SystemColors.ControlDark; } }
		public Color GroupBarClientAreaBackground { get { return SystemColors.Window; } }
		public Color GroupBarHeaderColorDark { get { return SystemColors.ControlDark; } }
		public Color GroupBarHeaderColorLight { get { return SystemColors.ControlLight; } }
		public Color GroupBarHeaderTextColor { get { return SystemColors.ControlText; } }
		public Color GroupBarHighlightColorDark { get { return SystemColors.ControlDark; } }
		public Color GroupBarHighlightColorLight { get { return SystemColors.ControlLightLight; } }
		public Color GroupBarItemColorDark { get { return SystemColors.Control; } }
		public Color GroupBarItemColorLight { get { return SystemColors.ControlLightLight; } }
		public Color GroupBarItemTextColor { get { return SystemColors.ControlText; } }
		public Color GroupBarSelectedColorDark { get { return SystemColors.Highlight; } }
		public Color GroupBarSelectedColorLight { get { return SystemColors.ControlLight; } }
		public Color GroupBarSelectedHighlightColorDark { get { return SystemColors.Highlight; } }
		public Color GroupBarSelectedHighlightColorLight { get { return SystemColors.ControlLightLight; } }
		public Color GroupBarSelectedTopColorDark { get { return SystemColors.Highlight; } }
		public Color GroupBarSelectedTopColorLight { get { return SystemColors.ControlLight; } }
		public Color GroupBarSplitterColorDark { get { return SystemColors.ControlDark; } }
		public Color GroupBarSplitterColorLight { get { return SystemColors.Control; } }
		/// <summary>
		/// Inactive frame colours take the inactive system entries matching the active ones above.
		/// </summary>
		public Color InactiveFormBorderColor { get { return SystemColors.InactiveBorder; } }
		public Color InactiveTitleGradientBegin { get { return SystemColors.InactiveCaption; } }
		public Color InactiveTitleGradientEnd { get { return SystemColors.GradientInactiveCaption; } }
		/// <summary>
		/// Pressed caption buttons run ControlDark to Control inside a ControlDarkDark border,
		/// while selected ones stay light, ControlLightLight to ControlLight.
		/// </summary>
		public Color SystemButtonBorderPressed { get { return SystemColors.ControlDarkDark; } }
		public Color SystemButtonBorderSelected { get { return SystemColors.ControlDark; } }
		public Color SystemButtonPressedGradientBegin { get { return SystemColors.ControlDark; } }
		public Color SystemButtonPressedGradientEnd { get { return SystemColors.Control; } }
		public Color SystemButtonSelectedGradientBegin { get { return SystemColors.ControlLightLight; } }
		public Color SystemButtonSelectedGradientEnd { get { return SystemColors.ControlLight; } }
		public Color XPTaskBarBoxForeColor { get { return SystemColors.ControlText; } }
	}

	/// <summary>
	/// Colours of the Office 2003 style, taken from the system colours.
	/// </summary>
	public class Office2003Colors
	{
		/// <summary>
		/// The names these share with Office2007Colors, such as GroupBarHeaderColorDark or
		/// GroupBarSelectedColorDark, map to the same system colours there.
		/// </summary>
		public static Color CommandBarDropDownColorDark { get { return SystemColors.ControlDark; } }
		public static Color CommandBarDropDownColorLight { get { return SystemColors.ControlLight; } }
		public static Color GroupBarHeaderColorDark { get { return SystemColors.ControlDark; } }
		public static Color GroupBarHeaderColorLight { get { return SystemColors.ControlLight; } }
		public static Color GroupBarHighlightColorDark { get { return SystemColors.ControlDark; } }
		public static Color GroupBarHighlightColorLight { get { return SystemColors.ControlLightLight; } }
		public static Color GroupBarItemTextColor { get { return SystemColors.ControlText; } }
		public static Color GroupBarItemTextSelectedHighlightColor { get { return SystemColors.HighlightText; } }
		public static Color GroupBarSelectedColorDark { get { return SystemColors.Highlight; } }
		public static Color GroupBarSelectedColorLight { get { return SystemColors.ControlLight; } }
		public static Color GroupBarSelectedHighlightColorDark { get { return SystemColors.Highlight; } }
		public static Color GroupBarSelectedHighlightColorLight { get { return SystemColors.ControlLightLight; } }
		public static Color MenuMarginColorDark { get { return SystemColors.ControlDark; } }
		public static Color MenuMarginColorLight { get { return SystemColors.ControlLight; } }

		/// <summary>
		/// Nothing is cached in this class, so a system colour change leaves nothing here to
		/// rebuild.
		/// </summary>
		public static void SysColorsChanged(bool b)
		{
		}

		public static void UpdateMenuColors()
		{
		}
	}

	/// <summary>
	/// Menu colours; they follow the system colours, so there is nothing to refresh.
	/// </summary>
	public class MenuColors
	{
		public static void SysColorsChanged(bool b)
		{
		}

		public static void UpdateMenuColors()
		{
		}
	}
}
