using System;
using System.ComponentModel;

namespace Infragistics.WebUI.WebCombo
{    /// <summary>
    /// Gets the description that a grid can display when showing information about a property or event.
    /// </summary>
    [global::System.AttributeUsage(global::System.AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute {
        
        private bool loaded;
        
        
        public LocalizedDescriptionAttribute(string description) : base(description) {
        }
        
        public override string Description {
            get {
                // The resource lookup happens once; later reads return the cached text. The flag
                // is set before the lookup, so a failing lookup is not retried.
                if (!loaded) {
                    loaded = true;
                    // The description text passed to the constructor is a resource key, replaced
                    // here by the localized string.
                    DescriptionValue = SR.GetString(base.Description);
                }
                return base.Description;
            }
        }
    }
}
