/*
 * Defines the silver generic color table by overwriting chosen ColorsOffice2007 slots after the
 * base InitColors has filled the array. Every value matches the generic black table, so the two
 * schemes look alike until one of them is edited. Window-backed slots follow the system window
 * color; the rest are fixed ARGB values.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Syncfusion.Windows.Forms.Renderers{
    ///<summary>
    ///Defines proffesional 2007 renderer color tables for the silver color scheme.
    ///</summary>
    public class ColorTableGenericOffice2007Silver: ColorTableOffice2007,IColorTableOffice2007Creator
    {
        internal ColorTableGenericOffice2007Silver(){}
        protected override void InitColors(ref Color[] colors) 
        {
            // The base must run before the writes below, or it could replace them; slots not
            // written here keep whatever the base set.
            base.InitColors (ref colors);

            colors[(int)ColorsOffice2007.ChecBoxBorder]				    = SystemColors.Window;
            colors[(int)ColorsOffice2007.ChecBoxBack]					= SystemColors.Window;
            colors[(int)ColorsOffice2007.ChecBoxPartiallyChecked]		= Color.FromArgb(249, 249, 249);
            colors[(int)ColorsOffice2007.ChecBoxFillLighter]			= Color.FromArgb(193, 193, 197);

            colors[(int)ColorsOffice2007.OptionFillMiddle]				= Color.FromArgb(225, 237, 250);
            colors[(int)ColorsOffice2007.OptionFillLightBorder]		= Color.FromArgb(165, 211, 240);
            colors[(int)ColorsOffice2007.OptionFillLight]				= Color.FromArgb(199, 231, 248);
                        
            colors[(int)ColorsOffice2007.OptionFilllDarkBorder]		= Color.FromArgb(110, 201, 242);

            // (157, 157, 157) has equal red, green and blue, so the split border is a neutral gray
            // against the slightly bluer back (239, 239, 240).
            colors[(int)ColorsOffice2007.PopupSplitButtonSplitBorder]	= Color.FromArgb(157, 157, 157);
            colors[(int)ColorsOffice2007.PopupSplitButtonSplitBack]	= Color.FromArgb(239, 239, 240);

            colors[(int)ColorsOffice2007.DropDownBorderTop]			= Color.FromArgb(110, 126, 166);
            colors[(int)ColorsOffice2007.DropDownBorderBottom]			= Color.FromArgb(66, 75, 99);
            colors[(int)ColorsOffice2007.DropDownBackTop]				= Color.FromArgb(110, 126, 166);
            colors[(int)ColorsOffice2007.DropDownBackBottom]			= Color.FromArgb(66, 75, 99);
            
            colors[(int)ColorsOffice2007.DocumentButtonBorder]		= Color.FromArgb(125, 134, 146);
            colors[(int)ColorsOffice2007.DocumentButtonPressedBorder]	= Color.FromArgb(113, 127, 146);

            colors[(int)ColorsOffice2007.MagnifireBack]				= Color.FromArgb(210, 210, 210);
            colors[(int)ColorsOffice2007.MagnifireBorder]				= Color.FromArgb(214, 214, 214);

            // Each border slot, inner included, uses SystemColors.Window rather than the fixed
            // grays of the non-generic silver table.
            colors[(int)ColorsOffice2007.BorderLeft]					= SystemColors.Window;
            colors[(int)ColorsOffice2007.BorderRight]					= SystemColors.Window;
            colors[(int)ColorsOffice2007.BorderTop]					= SystemColors.Window;
            colors[(int)ColorsOffice2007.BorderBottom]					= SystemColors.Window;
            colors[(int)ColorsOffice2007.BorderInner]					= SystemColors.Window;
        }

        /// <summary>
        /// Each call builds a separate silver table, not a reference to this one.
        /// </summary>
        ColorTableOffice2007 IColorTableOffice2007Creator.Create()
        {
            return new ColorTableGenericOffice2007Silver ();
        }
        
    }
}
