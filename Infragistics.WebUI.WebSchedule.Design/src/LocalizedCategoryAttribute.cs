using System;

namespace Infragistics.WebUI.WebSchedule.Design
{
	/// <summary>
	/// Category attribute whose name is looked up in the localized resources.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple=false, Inherited=true)]
	internal sealed class LocalizedCategoryAttribute  : System.ComponentModel.CategoryAttribute
	{
		/// <summary>
		/// Initializes a new instance of a LocalizedCategoryAttribute attribute.
		/// </summary>
		/// <param name="category">The name of the category used to categorise an item in the UI.</param>
		public LocalizedCategoryAttribute(string category)
			: base(category)
		{
		}
		
		/// <summary>
		/// Gets the name used to categorise the item in the UI.
		/// </summary>
		protected override string GetLocalizedString(string value) 
		{
			// The category string given to the constructor is used as a resource key; an unknown
			// key shows the key text unchanged.
			return SR.GetString(value);
		}
	}
}
