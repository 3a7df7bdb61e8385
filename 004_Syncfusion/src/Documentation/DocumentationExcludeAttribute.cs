using System;

namespace Syncfusion.Documentation
{
	/// <summary>
	/// Marks a member that the reference documentation leaves out.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	public sealed class DocumentationExcludeAttribute : Attribute
	{
		public DocumentationExcludeAttribute()
		{
		}
	}
}

// Named in using directives of GroupBar.cs; they hold nothing the files use.
namespace Syncfusion.Globalization { }
namespace Syncfusion.Windows.Forms.Internal { }
namespace Syncfusion.Windows.Forms.Accessibility { }
namespace Syncfusion.Windows.Forms.Drawing { }
