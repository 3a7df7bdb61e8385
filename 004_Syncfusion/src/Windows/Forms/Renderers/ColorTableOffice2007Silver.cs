/*
 * Sets up the silver color table: the base InitColors fills the array, then this override writes
 * fixed ARGB values into chosen ColorsOffice2007 slots. No slot here uses system colors, and the
 * Magnifire slots are left with the base value. Create, an explicit interface member, returns a
 * new silver table.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Syncfusion.Windows.Forms.Renderers{
    ///<summary>
    ///Defines proffesional 2007 renderer color tables for the silver color scheme.
    ///</summary>
    public class ColorTableOffice2007Silver: ColorTableOffice2007,IColorTableOffice2007Creator
    {
        internal ColorTableOffice2007Silver(){}
        protected override void InitColors(ref Color[] colors) 
        {
            // The override depends on the base having filled the array first; every slot below
            // then replaces the base value.
            base.InitColors (ref colors);

            // Border and back share (180, 184, 192), so the check box edge does not stand out from
            // its fill.
            colors[(int)ColorsOffice2007.ChecBoxBorder]				    = Color.FromArgb(180, 184, 192);
            colors[(int)ColorsOffice2007.ChecBoxBack]					= Color.FromArgb(180, 184, 192);
            colors[(int)ColorsOffice2007.ChecBoxPartiallyChecked]		= Color.FromArgb(249, 249, 249);
            colors[(int)ColorsOffice2007.ChecBoxFillLighter]			= Color.FromArgb(193, 193, 197);
            colors[(int)ColorsOffice2007.OptionFillMiddle]				= Color.FromArgb(225, 237, 250);
            colors[(int)ColorsOffice2007.OptionFillLightBorder]		    = Color.FromArgb(165, 211, 240);
            colors[(int)ColorsOffice2007.OptionFillLight]				= Color.FromArgb(199, 231, 248);
                        
            colors[(int)ColorsOffice2007.OptionFilllDarkBorder]		    = Color.FromArgb(110, 201, 242);

            colors[(int)ColorsOffice2007.PopupSplitButtonSplitBorder]	= Color.FromArgb(108, 110, 113);
            colors[(int)ColorsOffice2007.PopupSplitButtonSplitBack]	    = Color.FromArgb(239, 239, 240);
            // The drop-down border and back use the same pair, (125, 132, 142) at the top and (75,
            // 79, 85) at the bottom.
            colors[(int)ColorsOffice2007.DropDownBorderTop]			    = Color.FromArgb(125, 132, 142);
            colors[(int)ColorsOffice2007.DropDownBorderBottom]			= Color.FromArgb(75, 79, 85);
            colors[(int)ColorsOffice2007.DropDownBackTop]				= Color.FromArgb(125, 132, 142);
            colors[(int)ColorsOffice2007.DropDownBackBottom]			= Color.FromArgb(75, 79, 85);
            
            colors[(int)ColorsOffice2007.DocumentButtonBorder]		    = Color.FromArgb(125, 134, 146);
            colors[(int)ColorsOffice2007.DocumentButtonPressedBorder]	= Color.FromArgb(113, 127, 146);

            // The sides differ: top (114, 118, 122) is darkest, bottom (205, 209, 213) lightest,
            // with left, right and inner in between.
            colors[(int)ColorsOffice2007.BorderLeft]					= Color.FromArgb(157, 159, 166);
            colors[(int)ColorsOffice2007.BorderRight]					= Color.FromArgb(153, 156, 162);
            colors[(int)ColorsOffice2007.BorderTop]					    = Color.FromArgb(114, 118, 122);
            colors[(int)ColorsOffice2007.BorderBottom]					= Color.FromArgb(205, 209, 213);
            colors[(int)ColorsOffice2007.BorderInner]					= Color.FromArgb(183, 186, 194);
        }

        /// <summary>
        /// Builds a separate silver table on each call.
        /// </summary>
        ColorTableOffice2007 IColorTableOffice2007Creator.Create()
        {
            return new ColorTableOffice2007Silver ();
        }
    }
}
