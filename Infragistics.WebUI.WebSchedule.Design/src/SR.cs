/*
 * Looks up localized strings from one resource manager bound to the base resource name and this
 * assembly, created lazily and shared through a static instance. Every GetString overload funnels
 * into the culture-and-args version, which formats when arguments are given and falls back to the
 * requested name.
 */
using System;
using System.Globalization;

namespace Infragistics.WebUI.WebSchedule.Design
{
	/// <summary>
	/// Loads localized strings from the design assembly's resources.
	/// </summary>
	internal sealed class SR
	{			
		private static SR loader = null;

		private System.Resources.ResourceManager resources = null;

		private SR()
		{
			this.resources = new System.Resources.ResourceManager( AssemblyRef.BaseResourceName, GetType().Assembly );
		}

		private static SR GetLoader()
		{
			if ( loader == null )
			{
				Type type = typeof(SR);
				// Double-checked lock on the SR type, so concurrent first callers create only one
				// loader.
				System.Threading.Monitor.Enter(type);
				try
				{
					if ( loader == null )
					{
						loader = new SR();
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(type);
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

		public static string GetString(CultureInfo culture, string name)
		{
			return GetString(culture, name, null);
		}

		public static string GetString(CultureInfo culture, string name, params object[] args)
		{
			SR sys = GetLoader();

			if (sys == null)
				return null;

			string res = sys.resources.GetString( name, culture );

			if ((args != null) && (args.Length > 0) && (res != null))
				res = string.Format(res, args);

			// A missing key returns the key itself, unformatted, so GetString("FeaturePicker")
			// yields "FeaturePicker" when no resource matches.
			if (res == null)
				res = name;

			return res;
		}
	}
}
