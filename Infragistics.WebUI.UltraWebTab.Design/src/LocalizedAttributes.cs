/*
 * Property-grid category and description attributes whose text argument is a resource key, which
 * each resolves through SR.GetString. The category attribute uses the base class's
 * GetLocalizedString hook. The description attribute looks up its key on the first read of
 * Description and caches the result.
 */
#region Using directives

using System;
using System.ComponentModel;

#endregion

namespace Infragistics.WebUI.UltraWebTab.Design 
{

	[AttributeUsage(AttributeTargets.All)]
    internal sealed class LocalizedCategoryAttribute : CategoryAttribute
    {
		public LocalizedCategoryAttribute(string category)
            : base(category)
        {
        }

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
				if (!loaded)
				{
					// The flag is set before the lookup, so later reads return the stored
					// DescriptionValue without calling SR again.
					loaded = true;
					base.DescriptionValue = SR.GetString(base.Description);
				}
				return base.Description;
			}
        }
    }

}
