using System;
using System.ComponentModel;

namespace Syncfusion.Windows.Forms.Design
{
	/// <summary>
	/// Type converter of visual style enums, as the base enum converter shows them.
	/// </summary>
	public class DefaultVisualStyleEnumFilter : EnumConverter
	{
		public DefaultVisualStyleEnumFilter(Type type) : base(type)
		{
		}
	}
}
