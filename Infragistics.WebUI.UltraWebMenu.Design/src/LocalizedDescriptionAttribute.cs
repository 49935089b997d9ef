/*
 * A description attribute that, the first time Description is read, replaces its constructor text
 * with the SR resource string of that name.
 */
using System;

namespace Infragistics.WebUI.UltraWebMenu.Design {
    /// <summary>
    /// Provides a localized version of the System.ComponentModel.DescriptionAttribute
    /// class.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple=false, Inherited=true)]
    internal sealed class LocalizedDescriptionAttribute : System.ComponentModel.DescriptionAttribute {    
        
        private bool loaded;
        
        public LocalizedDescriptionAttribute(string description)
        : base(description) {
        }

        /// <summary>
        /// The flag is set before the lookup, so the lookup runs at most once per attribute
        /// instance; later reads return the stored result.
        /// </summary>
        public override string Description {
            get {
                if (!this.loaded) {
                    this.loaded = true;
                    this.DescriptionValue = SR.GetString(base.Description);
                }
            return base.Description;
            }
        }
    }
}
