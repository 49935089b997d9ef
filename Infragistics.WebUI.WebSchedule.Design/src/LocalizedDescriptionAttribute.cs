using System;

namespace Infragistics.WebUI.WebSchedule.Design
{
	/// <summary>
	/// Description attribute whose text is looked up in the localized resources.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple=false, Inherited=true)]
	internal sealed class LocalizedDescriptionAttribute : System.ComponentModel.DescriptionAttribute
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Infragistics.WebUI.WebSchedule.Design.LocalizedDescriptionAttribute"/> class.
		/// </summary>
		/// <param name="description">The description for a web component property.</param>
		public LocalizedDescriptionAttribute(string description)
			: base(description)
		{
		}
		
		public override string Description  
		{
			get 
			{
				// The lookup runs once per attribute instance; the loaded flag stops repeat
				// resource reads and stops the translated text being looked up again as a key.
				if (!loaded) 
				{
					loaded = true;
					// The lookup key is the text given to the constructor; DescriptionValue is
					// replaced so base.Description then returns the translated text.
					DescriptionValue=SR.GetString(base.Description);
				}
				return base.Description;
			}
		}

		bool loaded = false;
	}
}
