/*
 * Lets a designer category be given as a resource key: CategoryAttribute passes the key to
 * GetLocalizedString, which looks it up through SR.
 */
using System;
using System.ComponentModel;

namespace Infragistics.WebUI.WebCombo
{
    /// <summary>
    /// Gets the category of the current property
    /// </summary>
    [global::System.AttributeUsage(global::System.AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    internal sealed class LocalizedCategoryAttribute : CategoryAttribute
    {
        public LocalizedCategoryAttribute(string category) : base(category) {
        }
        
        protected override string GetLocalizedString(string value) {
            return SR.GetString(value);
        }
    }
}
