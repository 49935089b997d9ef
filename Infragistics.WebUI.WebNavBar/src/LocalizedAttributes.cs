using System;
using System.ComponentModel;

namespace Infragistics.WebUI.WebNavBar
{
	[AttributeUsage(AttributeTargets.All)]
	internal sealed class LocalizedCategoryAttribute : CategoryAttribute
	{
		public LocalizedCategoryAttribute(string category)
			: base(category)
		{
		}

		/// <summary>
		/// Treats the category text as a resource key.
		/// </summary>
		protected override string GetLocalizedString(string value)
		{
			return SR.GetString(value);
		}
	}

	[AttributeUsage(AttributeTargets.All)]
	internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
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
					loaded = true;
					base.DescriptionValue = SR.GetString(base.Description);
				}
				return base.Description;
			}
		}
	}
}
