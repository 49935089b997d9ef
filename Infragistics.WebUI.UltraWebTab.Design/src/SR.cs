/*
 * Lazily creates one shared ResourceManager over this assembly's Strings resources. It exposes
 * GetString overloads that all funnel into the culture-and-arguments form. A null culture is
 * passed straight to ResourceManager.
 */
#region Using directives

using System.Globalization;
using System.Resources;
using System.Reflection;	

#endregion

namespace Infragistics.WebUI.UltraWebTab.Design
{
	internal class AssemblyRef
	{
		public const string BaseResourceName = "Infragistics.WebUI.UltraWebTab.Design.Strings";
	}

	internal sealed class SR
	{
		private static SR loader;
		private ResourceManager resources;

		private SR()
		{
			this.resources = new ResourceManager(AssemblyRef.BaseResourceName, this.GetType().Assembly);
		}

		static private SR GetLoader()
		{
			if (loader == null)
			{
				// The second null test inside the lock stops two threads that both passed the
				// first test from building two loaders.
				lock (typeof(SR))
				{
					if (loader == null)
					{
						loader = new SR();
					}
				}
			}
			return loader;
		}

		static public string GetString(string name)
		{
			return GetString(null, name);
		}

		static public string GetString(string name, params object[] args)
		{
			return GetString(null, name, args);
		}

		static public string GetString(CultureInfo culture, string name)
		{
			return GetString(culture, name, null);
		}

		static public string GetString(CultureInfo culture, string name, params object[] args)
		{
			SR sr = GetLoader();
			if (sr == null)
				return null;

			string resource = sr.resources.GetString(name, culture);

			// Formatting is applied only when at least one argument is given, so a plain lookup
			// returns the resource text unchanged.
			if (args != null && args.Length > 0)
			{
				return string.Format(resource, args);
			}

			return resource;
		}
	}
}
