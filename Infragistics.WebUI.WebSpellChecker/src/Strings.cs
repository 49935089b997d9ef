/*
 * Supplies localized strings and objects from the assembly's embedded resources, plus two
 * attributes that send designer category and description text through the same lookup. SR is a
 * lazily created singleton that holds one ResourceManager for each non-empty base name in a
 * semicolon-separated list. The static GetString and GetUncustomizedString overloads all funnel
 * into GetStringHelper. That helper asks each manager in order, takes the first non-null hit and
 * formats it with any arguments. GetObject follows the same first-hit search for non-string
 * resources.
 */
using System;
using System.Globalization;
using System.Resources;
using System.Reflection;
using System.ComponentModel;
using System.Threading;

using Infragistics.WebUI.WebSpellChecker;

namespace Infragistics.WebUI.WebSpellChecker {
    /// <summary>
	/// Specifies localized category for the property
	/// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    internal sealed class LocalizedCategoryAttribute : CategoryAttribute {
		public LocalizedCategoryAttribute(string category): base(category) {
		}

		/// <summary>
		/// Called by CategoryAttribute when the category text is needed; the key given to the
		/// constructor is looked up in the current UI culture, and an unknown key yields an empty
		/// string here.
		/// </summary>
		protected override string GetLocalizedString(string value) {
			return SR.GetUncustomizedString(null, value);
		}
	}

	/// <summary>
	/// Specifies localized description for the property
	/// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute {
		/// <summary>
		/// Guards the one-time replacement of the resource key held in DescriptionValue with its
		/// localized text.
		/// </summary>
		private bool loaded = false;
		
		public LocalizedDescriptionAttribute(string description): base(description) {
		}

		public override string Description {
			get {
				// After the first read DescriptionValue holds the looked-up text and no longer the
				// key, so the flag stops a second lookup that would treat that text as a key.
				if ( !loaded ) {					
					loaded = true;					
					DescriptionValue = SR.GetUncustomizedString(null, base.Description);
				}
				return base.Description;
			}
		}
	}
	
    /// <summary>
    /// Instances exist only through GetLoader, and their resource managers are built once, in the
    /// private constructor.
    /// </summary>
    internal sealed class SR
    {

        private SR()
        {
            string str = "Infragistics.WebUI.WebSpellChecker.Strings";
            // The list holds one name and no ';', so Split yields a one-element array and one
            // manager is created.
            string[] strings1 = str.Split(';');
            int num1 = 0;
            string[] strings2 = strings1;
            // The first pass counts non-empty names so the array is sized exactly; the second pass
            // fills it in the same order, which becomes the search order of every lookup.
            for (int num2 = 0; num2 < strings2.Length; num2++)
            {
                string text1 = strings2[num2];
                if ((text1 != null) && (text1.Length > 0))
                {
                    num1++;
                }
            }
            this.resources = new ResourceManager[num1];
            
            // Resources are read from the assembly that defines SR.
            Assembly assembly1 = base.GetType().Assembly;
            int num3 = 0;
            strings2 = strings1;
            for (int num4 = 0; num4 < strings2.Length; num4++)
            {
                string text2 = strings2[num4];
                if ((text2 != null) && (text2.Length > 0))
                {
                    this.resources[num3++] = new ResourceManager(text2, assembly1);
                }
            }
        }

        private static SR GetLoader()
        {
            // Double-checked lock on the SR type: the outer test skips locking once the loader
            // exists, and the inner test keeps two threads that both saw null from each building a
            // loader.
            if (loader == null)
            {
                Type type1 = typeof(SR);
                Monitor.Enter(type1);
                try
                {
                    if (loader == null)
                    {
                        loader = new SR();
                    }
                }
                finally
                {
                    Monitor.Exit(type1);
                }
            }
            return loader;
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
			return GetStringHelper(true, culture, name, args);
        }

        private static string GetStringHelper(bool allowCustomizedStrings, CultureInfo culture, string name, params object[] args)
        {
            string text1 = null;
            if (text1 == null)
            {
                SR loader = GetLoader();
                if (loader == null)
                {
                    return string.Empty;
                }
                // A null culture lets each ResourceManager use the current UI culture; a key that
                // no manager has becomes an empty string.
                text1 = loader.GetString(name, culture);
                if (text1 == null)
                {
                    text1 = string.Empty;
                }
            }
            // Formats only when arguments were given and the text is longer than two characters;
            // if string.Format throws, for example because the text contains "{1}" but only one
            // argument was passed, the unformatted text is returned.
            if (((args != null) && (args.Length > 0)) && (text1.Length > 2))
            {
                try
                {
                    text1 = string.Format(null, text1, args);
                }
                catch
                {
                    
                }
            }
            return text1;
        }

        /// <summary>
        /// Asks each manager in array order and returns the first non-null string, or null if none
        /// has the key.
        /// </summary>
        private string GetString(string name, CultureInfo culture)
        {
            ResourceManager[] manager1 = this.resources;
            for (int num1 = 0; num1 < manager1.Length; num1++)
            {
                ResourceManager manager2 = manager1[num1];
                string text1 = manager2.GetString(name, culture);
                if (text1 != null)
                {
                    return text1;
                }
            }
            return null;
        }

        public static string GetUncustomizedString(string name)
        {
            return GetUncustomizedString(null, name);
        }

        public static string GetUncustomizedString(string name, params object[] args)
        {
            return GetUncustomizedString(null, name, args);
        }

        public static string GetUncustomizedString(CultureInfo culture, string name)
        {
            return GetUncustomizedString(culture, name, null);
        }

        public static string GetUncustomizedString(CultureInfo culture, string name, params object[] args)
        {
            return GetStringHelper(false, culture, name, args);
        }

        public static object GetObject(string name)
        {
            return GetObject(null, name);
        }

        public static object GetObject(CultureInfo culture, string name)
        {
            SR loader = GetLoader();
            if (loader == null)
            {
                return null;
            }
            return loader.GetObject(name, culture);

        }

        /// <summary>
        /// Same first-hit search as the string lookup, for resources of any type; returns null if
        /// no manager has the name.
        /// </summary>
        private object GetObject(string name, CultureInfo culture)
        {
            ResourceManager[] manager1 = this.resources;
            for (int num1 = 0; num1 < manager1.Length; num1++)
            {
                ResourceManager manager2 = manager1[num1];
                object obj1 = manager2.GetObject(name, culture);
                if (obj1 != null)
                {
                     return obj1;
                }
            }
            return null;
        }
        /// <summary>
        /// One manager per non-empty base name, in list order; assigned once in the constructor and
        /// only read afterwards.
        /// </summary>
        private ResourceManager[] resources;
        /// <summary>
        /// Created on first use by GetLoader and then shared by all static lookups.
        /// </summary>
        private static SR loader = null;
    }
}
