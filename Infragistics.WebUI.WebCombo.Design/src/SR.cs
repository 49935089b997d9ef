using System.Globalization;
using System.Resources;

namespace Infragistics.WebUI.WebCombo.Design
{
	/// <summary>
	/// The design assembly's display strings, read through one shared ResourceManager.
	/// </summary>
	internal sealed class SR
	{
		private const string BaseResourceName = "Infragistics.WebUI.WebCombo.Design.Strings";

		private static SR loader;
		private readonly ResourceManager resources;

		private SR()
		{
			this.resources = new ResourceManager(BaseResourceName, this.GetType().Assembly);
		}

		private static SR GetLoader()
		{
			if (loader == null)
			{
				lock (typeof(SR))
				{
					if (loader == null)
						loader = new SR();
				}
			}
			return loader;
		}

		/// <summary>The string of the current UI culture.</summary>
		public static string GetString(string name)
		{
			return GetLoader().resources.GetString(name, (CultureInfo)null);
		}
	}
}
