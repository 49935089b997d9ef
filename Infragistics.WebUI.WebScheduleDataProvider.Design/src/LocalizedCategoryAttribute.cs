using System;

namespace Infragistics.WebUI.WebScheduleDataProvider.Design
{
    /// <summary>
    /// New attribute class to get our custom properties 
    /// localized when showing in the property grid.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class LocalizedCategoryAttribute : System.ComponentModel.CategoryAttribute
    {
        public LocalizedCategoryAttribute(string category) : base(category)	{}

        /// <summary>
        /// Called by the property grid for the category name; an unknown key comes back unchanged,
        /// because SR returns the key when no resource matches.
        /// </summary>
        protected override string GetLocalizedString(string value)
        {
            string local = Infragistics.WebUI.WebScheduleDataProvider.Design.SR.GetString(value);
            return (local == null ? value : local);
        }
    }
}
