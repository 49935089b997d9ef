/*
 * Gives a property a designer category whose display text is looked up through SR from the key
 * passed to the constructor.
 */
namespace Infragistics.WebUI.UltraWebToolbar.Design
{
	using System;

	/// <summary>
	/// Localized CategoryAttribute.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple=false, Inherited=true)]
    internal sealed class LocalizedCategoryAttribute : System.ComponentModel.CategoryAttribute
    {
	
		/// <summary>
		/// LocalizedCategoryAttribute constructor
		/// </summary>
		/// <param name="category">category name.</param>
		public LocalizedCategoryAttribute(string category) : base( category )
		{
		}
	
		/// <summary>
		/// CategoryAttribute calls this to turn the category key into the text it shows.
		/// </summary>
		protected override string GetLocalizedString(string value)
		{
			return SR.GetString( value );
		}

	}

}
