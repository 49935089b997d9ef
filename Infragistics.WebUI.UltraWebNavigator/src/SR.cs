namespace Infragistics.WebUI.UltraWebNavigator
{
	using System;
	using System.Globalization;
	using System.Resources;

	/// <summary>
	/// Reads localized strings from the resource set "Infragistics.WebUI.UltraWebNavigator.Strings"
	/// embedded in this assembly, and hands out a single shared loader.
	/// </summary>
	internal sealed class SR
	{
		private static SR	loader		= null;					// singleton reference to this class

		private ResourceManager	resources	= null;				// ResourceManager for this class

		#region Constructor

		/// <summary>
		/// The constructor is private, so instances come only from GetLoader.
		/// </summary>
		private SR()
		{
			this.resources = new ResourceManager( "Infragistics.WebUI.UltraWebNavigator.Strings", this.GetType().Assembly );
		}

		#endregion // Constructor

		#region GetLoader

		/// <summary>
		/// Builds the shared loader the first time it is needed.
		/// </summary>
		private static SR GetLoader()
		{
			if ( loader == null )
			{
				// thread-safe lazy initialization (this is ok since we don't hold a reference to the
				// SR instance anywhere)

				lock ( typeof( SR ) )
				{
					// The check is repeated inside the lock so that two threads that both saw null
					// still create only one instance.
					if ( loader == null ) 
					{
						loader = new SR();
					}
				}
			} 

			return loader;
		}

		#endregion // GetLoader

		#region GetString

		public static string GetString(string name)
		{
			return GetString((CultureInfo) null, name);
		}

		/// <summary>
		/// A null culture makes ResourceManager use the current UI culture.
		/// </summary>
		public static string GetString(string name, params object[] args)
		{
			return GetString((CultureInfo) null, name, args);
		}

		public static string GetString(CultureInfo culture, string name)
		{
			return GetString(culture, name, null);
		}

		/// <summary>
		/// Looks up a resource by key and, when arguments are given, runs the text through
		/// String.Format.
		/// </summary>
		public static string GetString(CultureInfo culture, string name, params object[] args)
		{
			SR resourceLoader = GetLoader();
		
			if ( resourceLoader == null )
				return null;

			string s = resourceLoader.resources.GetString( name, culture );

			// Formatting happens only on a string that was found; an unknown key is returned as it
			// stands, without formatting.
			if (s != null && args != null && args.Length > 0)
				s = String.Format(s, args);

			// if the string is not localized, return the key                                               
			if ( s == null )
				s = name;
			
			return s;
		}

		#endregion // GetString
	}
}
