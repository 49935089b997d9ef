#region Using directives
using System;
using System.Globalization; 
using System.Resources; 
using System.Reflection; 
using System.Diagnostics.CodeAnalysis;
using Infragistics.Shared;
#endregion // Using directives

/// <summary>
/// Lives outside any namespace. Both the Resources.Customizer property and SR's string lookup share
/// this one instance.
/// </summary>
internal class ResourceCustomizerLocator
{
	//Putting these in this namespace oddly enough causes MarshalByRefObject to not be serializable and results
	//in a compile error whenever this dll is used from a shell or 2005 web app
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
	internal static readonly Infragistics.Shared.ResourceCustomizer Customizer = new Infragistics.Shared.ResourceCustomizer();
}

namespace Infragistics.WebUI.UltraWebCalcManager.Design
{
	/// <summary>
	/// Provides access to the resource customizer for the designer.
	/// </summary>
	/// <threadsafety static="true" instance="true"/>
	public class Resources
	{
		private Resources()
		{
		}

		/// <summary>
		/// Returns the <see cref="ResourceCustomizer"/> instance that can be used to replace the resource strings for the control.
		/// </summary>
		public static ResourceCustomizer Customizer
		{
			get
			{
				return ResourceCustomizerLocator.Customizer;
			}
		}
	} 
}

#region SR

namespace Infragistics.WebUI.Shared
{
    #region SR Class
	/// <summary>
	/// Provides access to the string and object resources of the designer.
	/// </summary>
	/// <threadsafety static="true" instance="true"/>
	internal sealed class SR
	{

		#region Constructors

		private SR() 
		{
			
			// A semicolon-separated list of resource base names. Empty entries are skipped, and
			// earlier names are searched first.
			string stringsList = "Infragistics.WebUI.UltraWebCalcManager.Design.strings";

			string[] names = stringsList.Split(';');

			int count = 0;

			foreach (string s in names)
			{
				if (s != null && s.Length > 0)
					count++;
			}

			// Sized to the count of non-empty names, so the second loop fills every slot exactly
			// once.
			this.resources = new ResourceManager [ count ];

			Assembly loadedAssembly = this.GetType().Assembly;

			int index = 0;

			foreach (string s in names)
			{
				if (s != null && s.Length > 0)
					this.resources[index++] = new ResourceManager(s, loadedAssembly);
			}

		}

		#endregion //Constructors

		#region Private Methdos


		#region GetLoader
		/// <summary>
		/// Double-checked lock, so only one SR is built even when threads race on the first call.
		/// </summary>
		private static SR GetLoader() 
		{
			if (loader == null) 
			{
				lock( InternalSyncObject ) 
				{
					if (loader == null)
						loader = new SR();
				}
			}

			return loader;
		}
		#endregion //GetLoader

		#region GetString

		/// <summary>
		/// Used to enforce a common method for retrieving the string for a resource.
		/// </summary>
		/// <param name="name">The name of the resource</param>
		/// <param name="culture">The culture for which a resource is being requested.</param>
		/// <returns>The string resource</returns>
		private string GetString(string name, System.Globalization.CultureInfo culture)
		{
			// Get the string for each resource manager until we get one
			foreach (ResourceManager resource in this.resources)
			{
				// A null from one manager means the name is missing there, so the next manager is
				// tried.
				string s = resource.GetString(name, culture);

				if (s != null)
					return s;
			}

			return null;
		}


		#endregion //GetString

		#endregion //Private Methdos	
	
        #region Methods

		#region Util Functions

        #region GetString

        /// <include file='SR..xml' path='SRClass/Methods[@name="GetString"]/*'/>
        public static string GetString(string name) 
		{
            // A null culture lets ResourceManager use the current UI culture.
            return GetString((System.Globalization.CultureInfo)null, name);
        }

        /// <include file='SR..xml' path='SRClass/Methods[@name="GetString"]/*'/>
        public static string GetString(string name, params object[] args)
        {
            return GetString((System.Globalization.CultureInfo)null, name, args);
        }

        /// <include file='SR..xml' path='SRClass/Methods[@name="GetString"]/*'/>
        public static string GetString(System.Globalization.CultureInfo culture, string name) 
		{
            return GetString(culture, name, (object[])null);
        }

		/// <include file='SR..xml' path='SRClass/Methods[@name="GetString"]/*[@name!="name"]'/>
        public static string GetString(System.Globalization.CultureInfo culture, string name, params object[] args) 
		{					
            return GetStringHelper(true, culture, name, args);
        }

        #endregion //GetString

        #region GetString

		/// <summary>
		/// A customized string, when allowed, takes priority over the resource string. A missing
		/// name yields an empty string, never null.
		/// </summary>
		private static string GetStringHelper(bool allowCustomizedStrings, System.Globalization.CultureInfo culture, string name, params object[] args)
		{
			string s = null;

			if(allowCustomizedStrings)
			{
				s = ResourceCustomizerLocator.Customizer.GetCustomizedString(name);
			}

			if ( s == null  )
			{
				SR loader = GetLoader();
				if (loader == null)
					return string.Empty;
				s = loader.GetString(name, culture);
				if (s == null)
					s = string.Empty;
			}

			// Formats only when args are given and the text is at least 3 characters long, the
			// length of "{0}". A format error leaves the text as it was.
			if (args != null && args.Length > 0 && s.Length > 2)//could be "{0}". shortest string that can have args, 1 char for arg
			{
				try
				{
					s = string.Format(null, s, args);//(IFormatProvider)null will result in use of the CurrentCulture
				}
				catch
				{
					//Just return the unformatted string. It doesn't matter that no substitution took place.
				}
			}
			return s;
		}

		#endregion //GetString

	#region GetString Methods from FormEngine

	#region GetUncustomizedString
		/// <summary>
		/// Returns a string but doesn't allow for customized strings.
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public static string GetUncustomizedString(string name) 
		{
			return GetUncustomizedString((CultureInfo)null, name);
		}

		/// <summary>
		/// Returns a string but doesn't allow for customized strings.
		/// </summary>
		/// <param name="name"></param>
		/// <param name="args"></param>
		/// <returns></returns>
		public static string GetUncustomizedString(string name, params object[] args)
		{
			return GetUncustomizedString((CultureInfo)null, name, args);
		}

		/// <summary>
		/// Returns a string but doesn't allow for customized strings.
		/// </summary>
		/// <param name="culture"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		public static string GetUncustomizedString(CultureInfo culture, string name) 
		{
			return GetUncustomizedString(culture, name, null);
		}

		/// <summary>
		/// Returns a string but doesn't allow for customized strings.
		/// </summary>
		/// <param name="culture"></param>
		/// <param name="name"></param>
		/// <param name="args"></param>
		/// <returns></returns>
		public static string GetUncustomizedString(CultureInfo culture, string name, params object[] args) 
		{					
			// Skips the customizer, so users cannot override these strings.
			return GetStringHelper(false, culture, name, args);
		}
		#endregion //GetUncustomizedString

	#endregion //GetString Methods from FormEngine

    
    #region GetObject

        /// <include file='SR..xml' path='SRClass/Methods[@name="GetObject"]/*'/>
        public static object GetObject(string name) 
		{
            return GetObject((System.Globalization.CultureInfo)null, name);
        }

		/// <include file='SR..xml' path='SRClass/Methods[@name="GetObject"]/*'/>
        public static object GetObject(System.Globalization.CultureInfo culture, string name) 
		{
			// Unlike GetString, a missing object gives null, not an empty value.
			SR loader = GetLoader();
			if (loader == null)
				return null;
			return loader.GetObject(name, culture);
        }


		/// <summary>
		/// Attempts to retieve the specifed resource object for the<paramref name="culture"/>
		/// </summary>
		/// <param name="name">The name of the resource object</param>
		/// <param name="culture">The culture to which the object is associated</param>
		/// <returns>The resource object</returns>
        private object GetObject(string name, System.Globalization.CultureInfo culture)
        {
			// Get the object for each resource manager until we get one
			foreach (ResourceManager resource in this.resources)
			{
				object obj = resource.GetObject(name, culture);

				if (obj != null)
					return obj;
			}

			return null;
        }

        #endregion //GetObject

		#endregion //Util Functions

        #endregion //Methods

		#region Private Vars
		private static readonly Object InternalSyncObject = new Object();
		private static SR loader;

		// Support multiple resource files for localization
		private ResourceManager[] resources;
		#endregion //Private Vars
	}

    #endregion // SR Class
}

namespace Infragistics.WebUI.Shared
{
    #region LocalizedCategoryAttribute Class

	[System.AttributeUsage(System.AttributeTargets.All, AllowMultiple = false, Inherited = true)]
	internal sealed class LocalizedCategoryAttribute : System.ComponentModel.CategoryAttribute
    { 
		public LocalizedCategoryAttribute( string category )
            : base( category ) {} 

        /// <summary>
        /// Category text is not customizable; the category passed in is used as the resource name.
        /// </summary>
        protected override string GetLocalizedString( string value )
        { 
            return SR.GetUncustomizedString((System.Globalization.CultureInfo)null, value); 
        } 
    }

    #endregion //LocalizedCategoryAttribute Class

    #region LocalizedDescriptionAttribute Class

	[System.AttributeUsage(System.AttributeTargets.All, AllowMultiple = false, Inherited = true)]
	internal sealed class LocalizedDescriptionAttribute : System.ComponentModel.DescriptionAttribute
    { 
		private bool loaded = false;

		public LocalizedDescriptionAttribute( string description )
            : base( description ) {} 

        public override string Description
        { 
            get
            {
				// Resolves the text once and caches it in DescriptionValue. The stored text is
				// used as the resource name, and a missing resource leaves an empty description.
				if ( !this.loaded )
				{
					this.loaded = true;
					this.DescriptionValue = SR.GetUncustomizedString((System.Globalization.CultureInfo)null, base.Description); 
				}
				return base.Description;
            }
        } 
    }

    #endregion //LocalizedDescriptionAttribute Class

}
#endregion //SR
