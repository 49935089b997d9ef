namespace Infragistics.WebUI.UltraWebNavigator
{
	using System;
	using System.Web;
	using System.Text;
	using System.Windows.Forms;
	using System.ComponentModel;

	/// <summary>
	/// LocalizedCategoryAttribute allows you to localize her design time categories.
	/// </summary>
	[
	AttributeUsage( AttributeTargets.All )
	]
	internal sealed class LocalizedCategoryAttribute : CategoryAttribute
	{
		/// <summary>
		/// Initializes a new instance of a <see cref="LocalizedCategoryAttribute"/>.
		/// </summary>
		/// <param name="category">Name of the category.</param>
		public  LocalizedCategoryAttribute( string category ) : base( category )
		{
		}

		/// <summary>
		/// Returns localized string if available.
		/// </summary>
		protected override string GetLocalizedString( string value )
		{
			// The category name is used as a resource key; when no entry exists, SR returns the
			// key itself, so the category still shows.
			return SR.GetString( value ); 
		}
	}
}
