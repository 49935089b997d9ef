using System;
using System.ComponentModel;
using System.Reflection;
using System.Resources;
using System.Globalization;
using System.Threading;

namespace Infragistics.WebUI.WebSchedule.Design
{
	/// <summary>
	/// Provides access to string resources.
	/// </summary>
	internal sealed class SR 
	{
		/// <summary>
		/// Created on first use by GetLoader and then shared by every lookup.
		/// </summary>
		private static SR loader = null;
		private ResourceManager resources = null;

		private SR() 
		{
			this.resources = new ResourceManager(StringResourcesBaseName, GetType().Assembly);
		}
		
		const string StringResourcesBaseName = AssemblyRef.BaseResourceName;

		/// <summary>
		/// Double-checked creation: the unlocked test skips the lock once the loader exists, and
		/// the second test inside the lock stops two threads from each building one.
		/// </summary>
		private static SR GetLoader() 
		{
			if (loader == null) 
			{
				Type t = typeof(SR);
				// Lock the loader manipulation.
				Monitor.Enter(t);
				try 
				{
					if(loader == null)
						loader = new SR();
				}
				finally 
				{
					Monitor.Exit(t);
				}
			}
			return loader;
		}

		/// <summary>
		/// Provides access to the specified string resource.
		/// </summary>
		/// <param name="name">The resource to retrieve.</param>
		/// <returns></returns>
		public static string GetString(string name) 
		{
			// A null culture makes the ResourceManager use the current UI culture.
			return GetString((CultureInfo)null, name);
		}

		/// <summary>
		/// Provides access to the specified formatted string resource.
		/// </summary>
		/// <param name="name">The resource to retrieve.</param>
		/// <param name="args">The objects used to format the string.</param>
		/// <returns></returns>
		public static string GetString(string name, params object[] args) 
		{
			return GetString((CultureInfo)null, name, args);
		}

		/// <summary>
		/// Provides access to the specified string resource.
		/// </summary>
		/// <param name="culture">The specific culture to retrieve the resource in.</param>
		/// <param name="name">The resource to retrieve.</param>
		/// <returns></returns>
		public static string GetString(CultureInfo culture, string name) 
		{
			return GetString(culture, name, null);
		}
		
		/// <summary>
		/// Provides access to the specified formatted string resource.
		/// </summary>
		/// <param name="culture">The specific culture to retrieve the resource in.</param>
		/// <param name="name">The resource to retrieve.</param>
		/// <param name="args">The objects used to format the string.</param>
		/// <returns></returns>
		public static string GetString(CultureInfo culture, string name, params object[] args) 
		{
			SR sys = GetLoader();
			if (sys == null)
				return null;
			// A missing key gives null, and string.Format then throws for a null format when args
			// are given.
			string res = sys.resources.GetString(name, culture);
			// Formatting is skipped when there are no args, so a resource holding literal braces
			// comes back unchanged.
			if (args != null && args.Length > 0)
				return string.Format(res, args);
			else
				return res;
		}
	}

	[AttributeUsage(AttributeTargets.All)]
	internal sealed class LocalizedCategoryAttribute : CategoryAttribute
	{

		/// <summary>
		/// Creates a new LocalizedCategoryAttribute with the specified keyname.
		/// </summary>
		/// <param name="category">The display name of the category to retrieve from Strings.</param>
		public LocalizedCategoryAttribute(string category) : base(category) 
		{
		}

		/// <summary>
		/// Gets the localized Category name for the specified value.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		protected override string GetLocalizedString(string value) 
		{
			return SR.GetString(value);
		}
	}

	[AttributeUsage(AttributeTargets.All)]
	internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute 
	{
	
		/// <summary>
		/// The lookup happens once per attribute instance; later reads return the cached text.
		/// </summary>
		private bool loaded;
		
		/// <summary>
		/// Creates a new LocalizedDescriptionAttribute with the specified keyname.
		/// </summary>
		/// <param name="description">The keyname of the description to load from Strings.</param>
		public LocalizedDescriptionAttribute(string description) : base(description)
		{
		}
		
		/// <summary>
		/// Gets the localized description for the specified key.
		/// </summary>
		public override string Description 
		{
			get 
			{
				if (!loaded) 
				{
					loaded = true;
					// The constructor argument is a resource key; it is replaced here by the
					// localized text before the first return.
					DescriptionValue = SR.GetString(base.Description);
				}
				return base.Description;
			}
		}
	}
}
