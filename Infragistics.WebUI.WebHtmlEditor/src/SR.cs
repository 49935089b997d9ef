/*
 * Fetches the editor's localized strings through one ResourceManager made on first use; a
 * description attribute swaps its key for the looked-up text on first read.
 */
using System.Globalization;
using System.Resources;

namespace Infragistics.WebUI.WebHtmlEditor
{
	/// <summary>
	/// Loads the assembly's localized strings through one shared ResourceManager.
	/// </summary>
	internal sealed class SR
	{
		private static SR loader;
		private ResourceManager resources;

		private SR()
		{
			this.resources = new ResourceManager(AssemblyRef.BaseResourceName, this.GetType().Assembly);
		}

		private static SR GetLoader()
		{
			if (loader == null)
			{
				lock (typeof(SR))
				{
					// Tested again under the lock so two threads cannot each create a loader.
					if (loader == null)
						loader = new SR();
				}
			}
			return loader;
		}

		public static string GetString(string name)
		{
			return GetString(null, name, null);
		}

		public static string GetString(CultureInfo culture, string name, params object[] args)
		{
			string resource = GetLoader().resources.GetString(name, culture);
			// Formatting runs only with arguments, so a string fetched without them keeps its
			// braces as stored.
			if (args != null && args.Length > 0)
				return string.Format(resource, args);
			return resource;
		}
	}

	[System.AttributeUsage(System.AttributeTargets.All)]
	internal sealed class LocalizedDescriptionAttribute : System.ComponentModel.DescriptionAttribute
	{
		private bool loaded = false;

		public LocalizedDescriptionAttribute(string description)
			: base(description)
		{
		}

		public override string Description
		{
			get
			{
				// The key given to the constructor is replaced by its text on first read.
				if (!loaded)
				{
					// Set before the lookup, so a lookup that throws is not retried; a missing key
					// leaves a null description.
					loaded = true;
					base.DescriptionValue = SR.GetString(base.Description);
				}
				return base.Description;
			}
		}
	}
}
