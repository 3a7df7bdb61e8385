// Stand-in for the product's licence check, which cannot be had here. It stays in force: it knows no
// key, reads no setting and always refuses, so every component that checks its licence is refused.
using System;
using System.ComponentModel;

namespace Syncfusion.Core.Licensing
{
	/// <summary>
	/// Checks the licence of a component when constructed; this stand-in refuses every type.
	/// </summary>
	public class LicensedComponent
	{
		public LicensedComponent(Type type)
		{
			throw new LicenseException(type, null, "No valid licence was found for " + type.FullName + ".");
		}
	}
}
