/*
 * A category attribute whose text is looked up: the framework passes the given category key to
 * GetLocalizedString, which returns the SR resource string of that name.
 */
using System;

namespace Infragistics.WebUI.UltraWebMenu.Design {
    /// <summary>
    /// Provides a localized version of the System.ComponentModel.CategoryAttribute
    /// class.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple=false, Inherited=true)]	
    internal sealed class LocalizedCategoryAttribute : System.ComponentModel.CategoryAttribute {
        
        public LocalizedCategoryAttribute(string category)
        : base(category) {
        }
        
        protected override string GetLocalizedString(string value) {
            return SR.GetString(value);
        }
    }
}
