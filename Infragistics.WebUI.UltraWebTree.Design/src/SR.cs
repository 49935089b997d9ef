/*
 * Lazily creates one shared loader holding a ResourceManager for the strings named by
 * AssemblyRef.BaseResourceName, and offers static lookups that can also apply string.Format. Every
 * overload ends in the culture-and-arguments overload, where a null culture means the current UI
 * culture.
 */
namespace Infragistics.WebUI.UltraWebTree.Design
{
    using Infragistics.Shared;
    using System;
    using System.Globalization;
    using System.Reflection;
    using System.Resources;
    using System.Threading;

    internal sealed class SR
    {
        private static SR loader;
        private ResourceManager resources;

        private SR()
        {
            this.resources = new ResourceManager(AssemblyRef.BaseResourceName, base.GetType().Assembly);
        }

        public static string GetString(string name)
        {
            return GetString(null, name);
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
            SR sr = GetLoader();
            if (sr == null)
            {
                return null;
            }
            string str = sr.resources.GetString(name, culture);
            // Formatting runs only when arguments are given, so a plain lookup leaves braces in
            // the text untouched.
            if ((args != null) && (args.Length > 0))
            {
                str = string.Format(str, args);
            }
            return str;
        }

        private static SR GetLoader()
        {
            // Double-checked creation: the lock on the SR type object is taken only while no
            // loader exists, and the second check stops two threads that both saw null from each
            // creating one.
            if (loader == null)
            {
                Type type = typeof(SR);
                Monitor.Enter(type);
                try
                {
                    if (loader == null)
                    {
                        loader = new SR();
                    }
                }
                finally
                {
                    Monitor.Exit(type);
                }
            }
            return loader;
        }
    }
}
