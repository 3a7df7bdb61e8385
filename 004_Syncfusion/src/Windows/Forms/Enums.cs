using System;

namespace Syncfusion.Windows.Forms
{
	/// <summary>
	/// Office 2007 colour schemes. Managed, the only negative value, follows the client area's
	/// scheme; Blue, Silver and Black index the caption button strip of Office2007Form.
	/// </summary>
	public enum Office2007Theme
	{
		Managed = -1,
		Blue = 0,
		Silver = 1,
		Black = 2
	}

	/// <summary>
	/// How a popup was closed.
	/// </summary>
	public enum PopupCloseType
	{
		None,
		Done,
		Canceled,
		Deactivated
	}

	/// <summary>
	/// Visual styles of the controls.
	/// </summary>
	public enum VisualStyle
	{
		Default,
		OfficeXP,
		Office2003,
		VS2005,
		Office2007,
		Office2007Outlook
	}

	/// <summary>
	/// How icons are drawn.
	/// </summary>
	public enum IconRenderingMode
	{
		Default,
		GDI,
		SystemIconsGDIPlus,
		AlphaBlended
	}
}
