using System;
using System.ComponentModel;

namespace Infragistics.WebUI.WebScheduleDataProvider.Design
{
    /// <summary>
    /// Built off of the example at 
    /// http://msdn.microsoft.com/library/default.asp?url=/library/en-us/vbcon/html/vcoriLanguageResources.asp
    /// to get all of our custom descriptive proerty localized.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute    
    {        
        private bool loaded;    
        public LocalizedDescriptionAttribute(string description) : base(description){}    
        /// <summary>        
        /// Gets the description stored in this attribute.        
        /// </summary>        
        /// <value>The description stored in this attribute.</value>        
        public override string Description
        {            
            get
            {                
                // The lookup runs only once per attribute instance; after that the stored
                // DescriptionValue is returned as is.
                if (!this.loaded)
                {                    
                    this.loaded = true;                    
                    // The constructor argument acts as the resource key and is replaced by the
                    // localized text, or stays the same key when SR finds no match.
                    DescriptionValue = SR.GetString(base.Description);                
                }                
                return base.Description;            
            }        
        }    
    }
}
