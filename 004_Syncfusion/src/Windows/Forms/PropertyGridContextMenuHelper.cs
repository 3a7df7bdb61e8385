/*
 * Asks a property grid whether its selected item's value would be serialized, by calling a
 * non-public method on the framework's internal GridEntry type through reflection.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

namespace Syncfusion.Windows.Forms
{
	public class PropertyGridContextMenuHelper
	{
		public PropertyGridContextMenuHelper()
		{
			
		}

		public static bool ShouldSerializeSelectedValue(PropertyGrid pg)
		{
			if (pg.SelectedGridItem == null )
			{
				return false;
			}

			GridItem gi = pg.SelectedGridItem;
			// No selection gives false, and a failed type or method lookup falls back to true;
			// otherwise the method runs on the selected item with no arguments.
			Type type = Type.GetType("System.Windows.Forms.PropertyGridInternal.GridEntry, System.Windows.Forms");
			if ( type != null )
			{
				MethodInfo info = type.GetMethod(
					"ShouldSerializePropertyValue",
					BindingFlags.InvokeMethod | 
					BindingFlags.NonPublic |
					BindingFlags.Instance );

				if ( info != null )
				{
					return (bool) info.Invoke(gi,new object[0]);
				}
			}
			return true;
		}
	}
}
