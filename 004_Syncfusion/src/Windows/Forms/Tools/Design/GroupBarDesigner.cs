using System;
using System.Windows.Forms.Design;

namespace Syncfusion.Windows.Forms.Tools.Design
{
	/// <summary>
	/// Designer of the GroupBar, as a parent control designer.
	/// </summary>
	public class GroupBarDesigner : ParentControlDesigner
	{
		public GroupBarDesigner()
		{
		}
	}
}
