/*
 * Builds the blue generic color table: the base InitColors runs first, and this override then
 * replaces chosen ColorsOffice2007 slots. Besides the slots the other tables in this group set, it
 * also fills DocumentButtonBark, DocumentButtonBorderPresented, DocumentButtonDisabled and
 * DocumentButtonPressedBack. Check box and border slots take SystemColors.Window instead of fixed
 * values. IColorTableOffice2007Creator.Create is implemented explicitly, so it is reached only
 * through that interface.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Syncfusion.Windows.Forms.Renderers{
    ///<summary>
    ///Defines proffesional 2007 renderer color tables for the blue color scheme.
    ///</summary>
    public class ColorTableGenericOffice2007Blue: ColorTableOffice2007,IColorTableOffice2007Creator
    {
        internal ColorTableGenericOffice2007Blue(){}
        protected override void InitColors(ref Color[] colors) 
        {
            // Running the base first keeps these assignments in force; placed after them, it would
            // overwrite any slot it also writes. Slots left out below keep the base value.
            base.InitColors (ref colors);

            colors[(int)ColorsOffice2007.ChecBoxBorder]				    = SystemColors.Window;
            colors[(int)ColorsOffice2007.ChecBoxBack]					= SystemColors.Window;
            colors[(int)ColorsOffice2007.ChecBoxPartiallyChecked]		= Color.FromArgb(229, 234, 238);
            colors[(int)ColorsOffice2007.ChecBoxFillLighter]			= Color.FromArgb(201, 212, 225);

            colors[(int)ColorsOffice2007.OptionFillMiddle]				= Color.FromArgb(216, 232, 249);
            colors[(int)ColorsOffice2007.OptionFillLightBorder]		    = Color.FromArgb(176, 209, 242);
            colors[(int)ColorsOffice2007.OptionFillLight]				= Color.FromArgb(180, 209, 247);
                        
            colors[(int)ColorsOffice2007.OptionFilllDarkBorder]		    = Color.FromArgb(121, 173, 241);

            colors[(int)ColorsOffice2007.PopupSplitButtonSplitBorder]	= Color.FromArgb(96, 111, 148);
            colors[(int)ColorsOffice2007.PopupSplitButtonSplitBack]	    = Color.FromArgb(225, 231, 239);
            // These four DocumentButton slots are assigned only in this table; in the other tables
            // of this group they keep the base value.
            colors[(int)ColorsOffice2007.DocumentButtonBark]			= Color.FromArgb(60, 110, 176);
            colors[(int)ColorsOffice2007.DocumentButtonBorderPresented]= Color.FromArgb(253, 253, 255);
            colors[(int)ColorsOffice2007.DocumentButtonDisabled]		= Color.FromArgb(23, 73, 138);
            colors[(int)ColorsOffice2007.DocumentButtonPressedBack]    = Color.FromArgb(194, 211, 231);
            
            colors[(int)ColorsOffice2007.DropDownBorderTop]			    = Color.FromArgb(110, 126, 166);
            colors[(int)ColorsOffice2007.DropDownBorderBottom]			= Color.FromArgb(66, 75, 99);

            // The back pair repeats the border pair, (110, 126, 166) at the top and (66, 75, 99)
            // at the bottom, so border and fill share a color at each end.
            colors[(int)ColorsOffice2007.DropDownBackTop]				= Color.FromArgb(110, 126, 166);
            colors[(int)ColorsOffice2007.DropDownBackBottom]			= Color.FromArgb(66, 75, 99);
            colors[(int)ColorsOffice2007.DocumentButtonBorder]		    = Color.FromArgb(139, 142, 144);
            colors[(int)ColorsOffice2007.DocumentButtonPressedBorder]	= Color.FromArgb(120, 126, 134);
            colors[(int)ColorsOffice2007.MagnifireBack]				= Color.FromArgb(209, 209, 209);
            colors[(int)ColorsOffice2007.MagnifireBorder]				= Color.FromArgb(217, 217, 217);

            // All five border slots, the inner one included, take the system window color, so
            // borders follow the user's theme rather than a fixed ARGB.
            colors[(int)ColorsOffice2007.BorderLeft]					= SystemColors.Window;
            colors[(int)ColorsOffice2007.BorderRight]					= SystemColors.Window;
            colors[(int)ColorsOffice2007.BorderTop]					= SystemColors.Window;
            colors[(int)ColorsOffice2007.BorderBottom]					= SystemColors.Window;
            colors[(int)ColorsOffice2007.BorderInner]					= SystemColors.Window;
        }

        /// <summary>
        /// Hands back a fresh blue table on each call rather than this instance.
        /// </summary>
        ColorTableOffice2007 IColorTableOffice2007Creator.Create()
        {
            return new ColorTableGenericOffice2007Blue ();
        }
        
    }
}
