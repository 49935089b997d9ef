/*
 * Carries a style property's identifier together with the style to use as its default. The
 * constructor may replace the given style with the result of a prototype accessor, and both values
 * are read-only afterwards.
 */
using System;

namespace Infragistics.WebUI.Shared
{
	public sealed class StyleDefaultEventArgs
	{
		#region Private Members
		private Style baseStyleRef;
		private string baseStyleID;
		#endregion Private Members	 
		#region Internal Type Declarations
		internal delegate Style PrototypeAccessor( Style defaultReference );
		#endregion Internal Type Declarations
		// CONSTRUCTORS //
		internal StyleDefaultEventArgs( string stylePropertyID, Style styleRef, PrototypeAccessor getPrototype )
		{
			this.baseStyleID = stylePropertyID;

			// Without an accessor the given style is stored as is. With one, whatever it returns
			// is stored, including null.
			this.baseStyleRef = ( getPrototype != null ? getPrototype( styleRef ) : styleRef );
		}

		public Infragistics.WebUI.Shared.Style Style 
		{
			get { 
				return this.baseStyleRef;
			}
		}

		public string StyleID
		{
			get {
				return this.baseStyleID;
			}
		}
	}
}
