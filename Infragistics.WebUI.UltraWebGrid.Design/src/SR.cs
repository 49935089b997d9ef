/*
 * Gives the design assembly its localized strings. A single ResourceManager over the resource
 * named by AssemblyRef.BaseResourceName is created on first use and shared. Every GetString
 * overload funnels into the culture-and-arguments one, and a null culture means the current UI
 * culture.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Security.Permissions;
using System.Windows.Forms;

namespace Infragistics.WebUI.UltraWebGrid.Design {
    /// <summary>
    /// SR is a helper class for retrieving localized exception messages.
    /// </summary>
	internal sealed class SR {
        private static SR loader = null;
        private ResourceManager resources;
        
        private SR() {
            resources = new ResourceManager(
                AssemblyRef.BaseResourceName, GetType().Assembly);
        }
        
        /// <summary>
        /// Double-checked locking, so threads racing on the first call create only one instance.
        /// </summary>
        private static SR GetLoader() {
            if (loader == null) 
            {
                lock(typeof(SR))
                { 
                    if (loader == null) 
                    { 
                        loader = new SR(); 
                    }
                }
            }

            return loader;
        }
        
        public static string GetString(string name) {           
            // The cast picks the culture overload, not the params one.
            return GetString((CultureInfo)null, name);
        }

        public static string GetString(string name, params object[] args) {
            return GetString((CultureInfo)null, name, args);
        }

        public static string GetString(CultureInfo culture, string name) {
            // Null arguments skip formatting, so braces in the text are returned as they are.
            return GetString(culture, name, (object[])null);
        }
        
        public static string GetString(CultureInfo culture, string name, params object[] args) {
            SR sys = GetLoader();
            if (sys == null)
                return null;
            string res = sys.resources.GetString(name, culture);            
            // A string "Row {0}" with arguments [3] gives "Row 3". A missing key leaves res null,
            // and String.Format then throws.
            if (args != null && args.Length > 0) {
                return String.Format(res, args);
            }
            else {
                return res;
            }
        }

    }

}
