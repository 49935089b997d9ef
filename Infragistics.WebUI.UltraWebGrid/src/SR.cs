using System;
using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>The grid's localized strings, read from its Strings table.</summary>
	internal static class SR
	{
		private static readonly ResourceManager resources = new ResourceManager("Infragistics.WebUI.UltraWebGrid.Strings", typeof(SR).Assembly);

		/// <summary>The string of the key; the key itself when the table lacks it.</summary>
		public static string GetString(string name)
		{
			return resources.GetString(name, CultureInfo.CurrentUICulture) ?? name;
		}
	}

	/// <summary>A description read from the grid's Strings table by its key.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
	internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		private bool loaded;

		public LocalizedDescriptionAttribute(string key) : base(key)
		{
		}

		public override string Description
		{
			get
			{
				if (!this.loaded)
				{
					this.loaded = true;
					this.DescriptionValue = SR.GetString(base.Description);
				}
				return base.Description;
			}
		}
	}
}
