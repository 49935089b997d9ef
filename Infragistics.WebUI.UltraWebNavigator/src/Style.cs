namespace Infragistics.WebUI.UltraWebNavigator
{
	using System.Web.UI;

	/// <summary>
	/// Style is an object that composes the UWScheme object, describing how the UWScheme display a given text. 
	/// The UWScheme type supports different types of item states such as the UWScheme and CheckedStyle properties. 
	/// For example, if want use same style tag for all thte Nodes in the UltraWebNavigator, you can set the
	/// <b>NodeStyle</b> property of the UltraWebNavigator. This is a convenient way to give the UltraWebNavigator 
	/// a unified look.
	/// </summary>
	/// <seealso cref="Infragistics.WebUI.UltraWebNavigator.UWScheme"/>
	/// <seealso cref="Infragistics.WebUI.UltraWebNavigator.UltraWebNavigator.NodeStyle"/>
	/// <seealso cref="Infragistics.WebUI.UltraWebNavigator.UltraWebNavigator.CheckedStyle"/>
	public class Style : Infragistics.WebUI.Shared.Style
	{
		
		#region Constructor
		/// <summary>
		/// Initializes a new <b>Style</b> instance.
		/// </summary>
		public Style( ) : base()
		{
		}
		#endregion // Constructor

		#region Overrides
		/// <summary>
		/// Returns the CssClass property.
		/// </summary>
		public override string ToString() {
			// The designer and any string conversion show the CSS class name, which is null when
			// no class is set.
			return this.CssClass;
		}
		#endregion // Overrides
	}
}
