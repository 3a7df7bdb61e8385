using System;
using System.Resources;

namespace Syncfusion.Windows.Forms.Localization
{
	/// <summary>
	/// Localized strings of the controls, read from the embedded SR resources.
	/// </summary>
	public class SR
	{
		private static ResourceManager s_resources = new ResourceManager(typeof(SR).FullName, typeof(SR).Assembly);

		public static string GetString(string name)
		{
			return s_resources.GetString(name);
		}
	}
}
