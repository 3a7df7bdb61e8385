using System;
using System.Drawing;

namespace Syncfusion.Windows.Forms.Renderers
{
	/// <summary>
	/// Creates a new colour table of one Office 2007 scheme.
	/// </summary>
	public interface IColorTableOffice2007Creator
	{
		ColorTableOffice2007 Create();
	}

	/// <summary>
	/// Base of the Office 2007 renderer colour tables: InitColors fills every slot with a default,
	/// and each scheme's table overrides the entries it names. A renderer reads a colour back
	/// through the indexer.
	/// </summary>
	public class ColorTableOffice2007
	{
		/// <summary>
		/// The slots of a colour table.
		/// </summary>
		public enum ColorsOffice2007
		{
			ChecBoxBorder,
			ChecBoxBack,
			ChecBoxPartiallyChecked,
			ChecBoxFillLighter,
			OptionFillMiddle,
			OptionFillLightBorder,
			OptionFillLight,
			OptionFilllDarkBorder,
			PopupSplitButtonSplitBorder,
			PopupSplitButtonSplitBack,
			DocumentButtonBark,
			DocumentButtonBorderPresented,
			DocumentButtonDisabled,
			DocumentButtonPressedBack,
			DropDownBorderTop,
			DropDownBorderBottom,
			DropDownBackTop,
			DropDownBackBottom,
			DocumentButtonBorder,
			DocumentButtonPressedBorder,
			MagnifireBack,
			MagnifireBorder,
			BorderLeft,
			BorderRight,
			BorderTop,
			BorderBottom,
			BorderInner
		}

		private Color[] colors;

		public ColorTableOffice2007()
		{
			colors = new Color[Enum.GetValues(typeof(ColorsOffice2007)).Length];
			InitColors(ref colors);
		}

		/// <summary>
		/// Gets the colour of a slot.
		/// </summary>
		public Color this[ColorsOffice2007 color]
		{
			get { return colors[(int)color]; }
		}

		/// <summary>
		/// Fills every slot with its default: borders in the dark control colour, the rest in the
		/// control colour.
		/// </summary>
		protected virtual void InitColors(ref Color[] colors)
		{
			foreach (ColorsOffice2007 color in Enum.GetValues(typeof(ColorsOffice2007)))
			{
				colors[(int)color] = color.ToString().IndexOf("Border") >= 0 ? SystemColors.ControlDark : SystemColors.Control;
			}
		}
	}
}
