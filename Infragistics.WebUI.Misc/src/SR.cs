/*
 * Looks up localized text by resource key through one shared, lazily made loader; every GetString
 * overload passes into the culture-aware one, which formats the text when arguments are given.
 */
using System.Globalization;
using System.Resources;

namespace Infragistics.WebUI.Misc
{
	internal class AssemblyRef
	{
		public const string BaseResourceName = "Infragistics.WebUI.Misc.Strings";
	}

	/// <summary>
	/// Loads the assembly's localized strings through one shared ResourceManager.
	/// </summary>
	internal sealed class SR
	{
		private static SR loader;
		private ResourceManager resources;

		private SR()
		{
			this.resources = new ResourceManager(AssemblyRef.BaseResourceName, this.GetType().Assembly);
		}

		private static SR GetLoader()
		{
			if (loader == null)
			{
				// The second null check under the lock keeps threads that raced past the first
				// from each creating a loader.
				lock (typeof(SR))
				{
					if (loader == null)
						loader = new SR();
				}
			}
			return loader;
		}

		public static string GetString(string name)
		{
			return GetString(null, name, null);
		}

		public static string GetString(string name, params object[] args)
		{
			return GetString(null, name, args);
		}

		public static string GetString(CultureInfo culture, string name, params object[] args)
		{
			// A null culture makes ResourceManager use the current UI culture.
			string resource = GetLoader().resources.GetString(name, culture);
			// Without arguments the text is returned unformatted, so braces in it need no
			// escaping.
			if (args != null && args.Length > 0)
				return string.Format(resource, args);
			return resource;
		}
	}
}
