namespace Infragistics.WebUI.WebCombo
{

    using System.Resources;
    using System.Globalization;
    using System.Reflection;
	using System;


    /// <summary>
    /// Lazily created wrapper around the resource manager for the combo's localized strings.
    /// </summary>
    internal sealed class SR
    {
        
        private static SR loader = null;

        private ResourceManager resources;

        private const string name = "Infragistics.WebUI.WebCombo.Strings";

        /// <summary>
        /// Constructs the <see cref="SR"/> object which looks up resources in the assembly that defines <see cref="SR"/>.
        /// </summary>
        private SR() {
            // Class constructed in exception resource to get the proper name inside the Resource Manager.
            resources = new ResourceManager(name, this.GetType().Assembly);
        }

        /// <summary>
        /// Loads the resource manager for theWebCombo.
        /// </summary>
        /// <returns>The SR class (singleton).</returns>
        private static SR GetLoader()
        {
            // Standard singleton pattern
            if (loader == null) 
            {
                // Double-checked creation: the second null test inside the lock keeps two threads
                // from each building a loader.
                Type type = typeof(SR);
                // Locking on the type object serialises creation across all callers in the
                // process.
                System.Threading.Monitor.Enter(type);
                try
                {
                    if (loader == null)
					{
                        loader = new SR();
					}                }
                finally
                {
                    System.Threading.Monitor.Exit(type);
                }
            }
            return loader;
        }
        
        /// <summary>
        /// Retrieves the specified string from the resource manager.
        /// </summary>
        /// <param name="name">The string to retrieve.</param>
        /// <returns>The formatted string.</returns>
        public static string GetString(string name) 
        {
            // A null culture lets the resource manager use the current UI culture.
            return GetString(null, name);
        }
        
        /// <summary>
        /// Retrieves the specified string from the resource manager.
        /// </summary>
        /// <param name="name">The string to retrieve.</param>
        /// <param name="args">Formatting arguments.</param>
        /// <returns>The formatted string.</returns>
        public static string GetString(string name, params object[] args) 
        {
            return GetString(null, name, args);
        }
        
        /// <summary>
        /// Retrieves the specified string from the resource manager.
        /// </summary>
        /// <param name="culture">The culture to use in lookup.</param>
        /// <param name="name">The string to retrieve.</param>
        /// <returns>The formatted string.</returns>
        public static string GetString(CultureInfo culture, string name) 
        {
            return GetString(culture, name, null);
        }
        
        /// <summary>
        /// Retrieves the specified string from the resource manager.
        /// </summary>
        /// <param name="culture">The culture to use in lookup.</param>
        /// <param name="name">The string to retrieve.</param>
        /// <param name="args">Formatting arguments.</param>
        /// <returns>The formatted string.</returns>
        /// <remarks>
        /// Returns "text {id} more text {id}".  Braces must be doubled to show once.
        /// </remarks>
        public static string GetString(CultureInfo culture, string name, params object[] args) {
            SR sys = GetLoader();
            if (sys == null)
            {
                return null;
            }
            // A name with no resource yields null, and formatting is then skipped only if no
            // arguments were given.
            string res = sys.resources.GetString(name, culture);
            // Formatting happens only when arguments are given, so a string with braces is
            // returned unchanged when called without them.
            if (args != null && args.Length > 0) {
                res = string.Format(res, args);
            }
            return res;
        }	}
}
