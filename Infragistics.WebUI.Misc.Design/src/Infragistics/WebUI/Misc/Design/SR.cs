/*
 * Looks up this assembly's localized strings by key and formats them when arguments are given. All
 * four GetString overloads end in the culture-and-arguments one, which reads the resources through
 * a single ResourceManager built on first use.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Globalization;
using System.ComponentModel;


namespace Infragistics.WebUI.Misc.Design
{
    internal sealed class SR 
	{
        private static SR loader = null;
        private ResourceManager resources;
        private SR() 
		{
            resources = new ResourceManager(AssemblyRef.BaseResourceName, this.GetType().Assembly);
        }

        /// <summary>
        /// Double-checked locking on the SR type: the unlocked test skips the lock once the loader
        /// exists, and the test inside the lock stops two simultaneous first callers from each
        /// building one.
        /// </summary>
        private static SR GetLoader() 
		{
            if (SR.loader == null) 
			{
                Type type = typeof(SR);
                System.Threading.Monitor.Enter(type);
                try 
				{
                    if (SR.loader == null) 
					{
                        SR.loader = new SR();
                    }
                }
                finally 
				{
                    System.Threading.Monitor.Exit(type);
                } // finally
            }
            return SR.loader;
        }

        public static string GetString(string name) 
		{
            return SR.GetString((CultureInfo) null, name);
        }
        public static string GetString(string name, params object[] args) 
		{
            return SR.GetString((CultureInfo) null, name, args);
        }

        public static string GetString(CultureInfo culture, string name) 
		{
            return SR.GetString(culture, name, (object[]) null);
        }
        public static string GetString(CultureInfo culture, string name, params object[] args) 
		{
            SR sys = SR.GetLoader();
            if (sys == null)
                return null;
            // A null culture makes the ResourceManager use the current UI culture.
            string res = sys.resources.GetString(name, culture);
            // Without arguments the text comes back as stored, so braces in it are not treated as
            // format items.
            if (args != null && args.Length > 0) 
			{
                return string.Format(res, args);
            }
            return res;
        }
    }
}
