using System.Globalization;
using System.Resources;

namespace Infragistics.UltraChart.Design
{
	/// <summary>
	/// The assembly's strings, read from the resources named by AssemblyRef.BaseResourceName.
	/// </summary>
	internal sealed class SR
	{
		private static ResourceManager resources;

		private SR()
		{
		}

		/// <summary>
		/// The string of that name in the current UI culture; null when there is none.
		/// </summary>
		public static string GetString(string name)
		{
			if (resources == null)
				resources = new ResourceManager(AssemblyRef.BaseResourceName, typeof(SR).Assembly);
			return resources.GetString(name, (CultureInfo)null);
		}
	}
}
