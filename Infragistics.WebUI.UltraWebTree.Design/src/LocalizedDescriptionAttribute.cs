/*
 * A description attribute that uses its constructor argument as a resource key and replaces it
 * with localized text.
 */
namespace Infragistics.WebUI.UltraWebTree.Design
{
    using System;
    using System.ComponentModel;

    [AttributeUsage(AttributeTargets.All, AllowMultiple=false)]
    internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        private bool loaded;

        public LocalizedDescriptionAttribute(string description) : base(description)
        {
        }

        public override string Description
        {
            get
            {
                // The flag limits the lookup to the first read, because after it the stored value
                // is translated text and not a key.
                if (!this.loaded)
                {
                    this.loaded = true;
                    base.DescriptionValue = SR.GetString(base.Description);
                }
                return base.Description;
            }
        }
    }
}
