using System;
using System.Globalization;
using System.Resources;

namespace Infragistics.WebUI.Design
{
	#region SR

	/// <summary>
	/// Class used in place of a resource loader to get project specific resources.
	/// </summary>
	internal sealed class SR
	{
		/// <summary>
		/// Builds the manager over the assembly's "strings" resources; lookups go through the
		/// single loader from GetLoader.
		/// </summary>
		private SR() 
		{
			this.resources = new ResourceManager("Infragistics.WebUI.Design.strings", this.GetType().Assembly);
		}

		/// <summary>
		/// Creates the loader lazily; the second null check inside the lock keeps two threads that
		/// both saw null from each building one.
		/// </summary>
		private static SR GetLoader() 
		{
			if (loader == null) 
			{
				Type type = typeof(SR);
				System.Threading.Monitor.Enter(type);
				try
				{
					if (loader == null) 
					{
						loader = new SR();
					}
				} 
				finally
				{
					// Released in finally so the lock is freed even if the constructor throws.
					System.Threading.Monitor.Exit(type);
				}
			}
			return loader;
		}

		/// <summary>
		/// Get the resource string with the given name
		/// </summary>
		public static string GetString(string name) 
		{
			// A null culture lets ResourceManager use the current UI culture.
			return SR.GetString(null, name);
		}

		/// <summary>
		/// Get the resource string with the given name and arguments
		/// </summary>
		public static string GetString(string name, params object[] args) 
		{
			return SR.GetString(null, name, args);
		}

		/// <summary>
		/// Get the resource string with the given name and CultureInfo
		/// </summary>
		public static string GetString(CultureInfo culture, string name) 
		{
			// Passing null for args skips string.Format, so text containing braces comes back as
			// stored.
			return SR.GetString(culture, name, null);
		}

		/// <summary>
		/// Get the resource string with the given name, CultureInfo, and arguments
		/// </summary>
		public static string GetString(CultureInfo culture, string name, params object[] args) 
		{
			SR loader = SR.GetLoader();
			if (loader == null) 
			{
				return null;
			}

			// Null when no resource has this name.
			string res = loader.resources.GetString(name, culture);
			// Formats only when arguments are given; "{0} items" with 3 gives "3 items".
			if (args != null && args.Length > 0) 
			{
				return string.Format(res, args);
			}
			return res;
		}

		private static SR loader;
		private ResourceManager resources;
	}

	#endregion // SR

	#region Localized Attributes

	#region LocalizedCategoryAttribute

	/// <summary>
	/// LocalizedCategoryAttribute is used to mark the property correct category.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple=false, Inherited=true)]
	internal sealed class LocalizedCategoryAttribute : System.ComponentModel.CategoryAttribute 
	{
		/// <summary>
		/// Creates a new localized category attribute instance.
		/// </summary>
		public LocalizedCategoryAttribute(string category) 
			: base(category) {}
    
		/// <summary>
		/// Overrides the base class and looks up the resource for this category.
		/// </summary>
		protected override string GetLocalizedString(string value) 
		{
			// The category string given to the constructor serves as the resource name.
			return SR.GetString(value);
		}
	} 

	#endregion // LocalizedCategoryAttribute

	#region LocalizedDescriptionAttribute

	/// <summary>
	/// LocalizedDescriptionAttribute is used to mark each property with a description.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple=false, Inherited=true)]
	internal sealed class LocalizedDescriptionAttribute : System.ComponentModel.DescriptionAttribute 
	{
		bool loaded = false;

		/// <summary>
		/// Creates a new localized description attribute instance.
		/// </summary>
		public LocalizedDescriptionAttribute(string description) : base(description) {}

		/// <summary>
		/// Overrides the get property on base class and looks up the resource for 
		/// this description and returns it the first time it is called.
		/// </summary>
		public override string Description 
		{
			get 
			{
				// Runs the lookup once; afterwards base.Description holds the localized text,
				// which must not be looked up again as a name.
				if (!loaded) 
				{
					loaded = true;
					base.DescriptionValue = SR.GetString(base.Description);
				}
				return base.Description;
			}
		}
	} 

	#endregion // LocalizedDescriptionAttribute

	#endregion // Localized Attributes
}
