/*
 * Fills the black color table with fixed ARGB values only, with no system colors, after the base
 * InitColors has run. MagnifireBack and MagnifireBorder are not written here, so they keep the
 * base value, unlike in the generic tables.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Syncfusion.Windows.Forms.Renderers{
    ///<summary>
    ///Defines proffesional 2007 renderer color tables for the black color scheme.
    ///</summary>
    public class ColorTableOffice2007Black : ColorTableOffice2007, IColorTableOffice2007Creator
    {
        internal ColorTableOffice2007Black(){}
        protected override void InitColors(ref Color[] colors) 
        {
            // Base first, overrides after: reversing the order would let the base replace any slot
            // it also writes.
            base.InitColors (ref colors);

            // The check box border (61, 61, 61) is darker than its back (84, 84, 84); both are
            // neutral grays with equal channels.
            colors[(int)ColorsOffice2007.ChecBoxBorder]				    = Color.FromArgb(61, 61, 61);
            colors[(int)ColorsOffice2007.ChecBoxBack]					= Color.FromArgb(84, 84, 84);
            colors[(int)ColorsOffice2007.ChecBoxPartiallyChecked]		= Color.FromArgb(249, 249, 249);
            colors[(int)ColorsOffice2007.ChecBoxFillLighter]			= Color.FromArgb(193, 193, 197);

            colors[(int)ColorsOffice2007.OptionFillMiddle]				= Color.FromArgb(225, 237, 250);
            colors[(int)ColorsOffice2007.OptionFillLightBorder]		    = Color.FromArgb(165, 211, 240);
            colors[(int)ColorsOffice2007.OptionFillLight]				= Color.FromArgb(199, 231, 248);
                        
            colors[(int)ColorsOffice2007.OptionFilllDarkBorder]		    = Color.FromArgb(110, 201, 242);

            colors[(int)ColorsOffice2007.PopupSplitButtonSplitBorder]	= Color.FromArgb(52, 52, 52);
            colors[(int)ColorsOffice2007.PopupSplitButtonSplitBack]	= Color.FromArgb(237, 237, 237);

            // Unlike the generic tables, border and back differ here: the top border is (131, 131,
            // 131) while the top back is the lighter (202, 202, 202).
            colors[(int)ColorsOffice2007.DropDownBorderTop]			= Color.FromArgb(131, 131, 131);
            colors[(int)ColorsOffice2007.DropDownBorderBottom]			= Color.FromArgb(78, 78, 78);
            colors[(int)ColorsOffice2007.DropDownBackTop]				= Color.FromArgb(202, 202, 202);
            colors[(int)ColorsOffice2007.DropDownBackBottom]			= Color.FromArgb(121, 121, 121);

            
            colors[(int)ColorsOffice2007.DocumentButtonBorder]		    = Color.FromArgb(125, 134, 146);
            colors[(int)ColorsOffice2007.DocumentButtonPressedBorder]	= Color.FromArgb(113, 127, 146);

            // The frame is shaded per side, from the darkest top (37, 37, 37) to the lightest
            // bottom (204, 204, 204), with the inner border (112, 112, 112) between them.
            colors[(int)ColorsOffice2007.BorderLeft]					= Color.FromArgb(45, 45, 45);
            colors[(int)ColorsOffice2007.BorderRight]					= Color.FromArgb(54, 54, 54);
            colors[(int)ColorsOffice2007.BorderTop]					    = Color.FromArgb(37, 37, 37);
            colors[(int)ColorsOffice2007.BorderBottom]					= Color.FromArgb(204, 204, 204);
            colors[(int)ColorsOffice2007.BorderInner]					= Color.FromArgb(112, 112, 112);

        }

        /// <summary>
        /// Creates a new black table on every call instead of returning this instance.
        /// </summary>
        ColorTableOffice2007 IColorTableOffice2007Creator.Create()
        {
            return new ColorTableOffice2007Black ();
        }
    }
}
