/*
 * A category attribute that uses its category text as a resource key and shows the localized
 * string SR finds for it.
 */
namespace Infragistics.WebUI.UltraWebTree.Design
{
    using System;
    using System.ComponentModel;

    [AttributeUsage(AttributeTargets.All, AllowMultiple=false)]
    internal sealed class LocalizedCategoryAttribute : CategoryAttribute
    {
        public LocalizedCategoryAttribute(string category) : base(category)
        {
        }

        protected override string GetLocalizedString(string value)
        {
            return SR.GetString(value);
        }
    }
}
