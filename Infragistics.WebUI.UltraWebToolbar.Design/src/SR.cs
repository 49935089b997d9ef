using System.Globalization;
using System.Resources;
namespace Infragistics.WebUI.UltraWebToolbar.Design
{
	/// <summary>
	/// The container for all localizable strings used by this assembly.
	/// </summary>
    internal sealed class SR
    {

		#region Members

		private static SR loader;

		private ResourceManager resources;
 
        #endregion // Members
        
		#region Construction
		
		private SR()
        {
            // Must match the embedded resource name.
			this.resources = new ResourceManager(AssemblyRef.BaseResourceName, this.GetType().Assembly );
        }

		#endregion // Construction
		
		// Internal access to the ResourceManager class.
        private static SR GetLoader()
        {
            // Double-checked lock: the outer check skips locking once the loader exists, and the
            // inner one stops two threads from both creating it.
            if (SR.loader == null)
			{
                lock (typeof(SR))
				{
                    if (SR.loader == null)
					{
                        SR.loader = new SR();
                    }
                }
            }
            return SR.loader;
        }

        /// <summary>
		/// Get string using default culture.
		/// </summary>
		public static string GetString(string name)
        {
            // A null culture makes the resource manager use the current UI culture.
            return SR.GetString((CultureInfo) null, name);
        }

        /// <summary>
		/// Get string using default culture.
		/// </summary>
        public static string GetString(string name, params object[] args)
        {
            return SR.GetString((CultureInfo) null, name, args);
        }

        /// <summary>
		/// Gets a localized string.
		/// </summary>
        public static string GetString(CultureInfo culture, string name)
        {
            return SR.GetString(culture, name, (object[]) null);
        }

		/// <summary>
		/// Gets a localized string, formatted with the given arguments.
		/// </summary>
        public static string GetString(CultureInfo culture, string name, params object[] args)
        {
            SR sr = SR.GetLoader();
            // GetLoader always creates the loader, so this branch is not reached in the code
            // shown.
            if (sr == null)
			{
                return null;
            }
            string text = sr.resources.GetString(name, culture);
            // Formatting only runs when arguments are given, so text with braces but no arguments
            // is returned unchanged.
            if (((args != null) && (args.Length > 0)))
			{
                text = string.Format(text, args);
            }
            return text;
        }
    }
}
