using System;
using System.Web.UI;
using Infragistics.WebUI.Shared;
using System.ComponentModel;

namespace Infragistics.WebUI.WebSpellChecker
{
	/// <summary>
	/// Class containing properties that dictate whether an associated client side event that will posts back the web page.
	/// </summary>
	public class AutoPostBackFlags : WebObjectBase
	{
		/// <summary>
		/// Key under which the flag is stored in the object's state; changing it orphans values
		/// already saved under the old key.
		/// </summary>
		private const string SpellCheckCompleteId			= "SpellCheckComplete";
		
		internal AutoPostBackFlags() : base()
		{

		}

		#region AutoPostBackFlag Properites

		/// <summary>
		/// Client-side event member
        /// Determines whether the OnSpellCheckComplete client side event will auto post page back.
		/// </summary>
		[ 
		Category( "Behavior" ),
		PersistenceMode( System.Web.UI.PersistenceMode.Attribute ),
		NotifyParentProperty( true ),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		DefaultValue( false ),
		LocalizedDescription("LD_AutoPostBackFlags_P_SpellCheckComplete")
		]
		public bool SpellCheckComplete
		{
			// Falls back to false when no value has been stored, matching the DefaultValue
			// attribute so the designer does not persist an unchanged flag.
			get { return GetValue( AutoPostBackFlags.SpellCheckCompleteId, false ); }
			set { SetValue( AutoPostBackFlags.SpellCheckCompleteId, value ); }
		}

		#endregion  //AutoPostBackFlag Properites
	}
}
