namespace Infragistics.WebUI.UltraWebNavigator
{
	using System;
	using System.Web;
	using System.Text;
	using System.Windows.Forms;
	using System.ComponentModel;

	/// <summary>
	/// LocalizedDescriptionAttribute allows you to localize the descriptions for properties and events.
	/// </summary>
	[
	AttributeUsage( AttributeTargets.All )
	]
	internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		// NOTE: This property change invalidates the structure of DescriptionAttribute. To compensate,
		//       we ensure that we only initialize the description value once by first setting its value
		//       at a public level (after loading localized string if available) 

		private bool	loaded		= false;

		/// <summary>
		/// Initializes a new instance of a <see cref="LocalizedDescriptionAttribute"/>.
		/// </summary>
		/// <param name="description">Description of the property or event.</param>
		public LocalizedDescriptionAttribute( string description ) : base( description )
		{
		}

		/// <summary>
		/// Returns localized string if available.
		/// </summary>
		public override string Description 
		{
			get
			{
				// The resource lookup runs on the first read only; later reads return the cached
				// text.
				if ( !this.loaded )
				{
					// The flag is set before the lookup, so even if the lookup throws, it is not
					// attempted again.
					this.loaded			= true;
					// The key passed to the constructor is replaced by the localized text, or left
					// as the key if no resource matches.
					base.DescriptionValue	= SR.GetString( base.Description );
				} 

				return base.Description;
			}
		}
	}
}
