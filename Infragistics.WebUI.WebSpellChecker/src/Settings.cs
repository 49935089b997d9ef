using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI;
using System.ComponentModel.Design;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.WebControls;

namespace Infragistics.WebUI.WebSpellChecker
{
	/// <summary>
	/// Settings object for the web spell checker.
	/// </summary>
	[ Serializable,
	TypeConverter( typeof( ExpandableObjectConverter ) ) ]
	public class Settings : WebObjectBase
	{
		#region Constants

		/// <summary>
		/// The stored key text differs from the property name; saved state depends on the key, so
		/// renaming the property alone is harmless but changing this string is not.
		/// </summary>
		private const string SpellOptionsId					= "SpellingSettings";
		private const string DialogOptionsId				= "DialogSettings";
		#endregion //Constants

		#region Member Variables

		/// <summary>
		/// Owning control, used to refresh the designer after a reset; reset methods assume it is
		/// not null.
		/// </summary>
		private WebSpellChecker webSpellChecker = null;

		#endregion //Member Variables

		#region Constructor
		internal Settings( WebSpellChecker webSpellChecker ) : base()
		{
			this.webSpellChecker = webSpellChecker;
		}
		#endregion //Constructor

		#region Properties

		#region Public properties
			/// <summary>
			/// Gets or sets the SpellOptions object. The properties of this object define spell checking options
			/// </summary>
			[ NotifyParentProperty( true ),
			LocalizedDescription("LD_WebSpellChecker_P_SpellOptions"),
			DesignerSerializationVisibility( DesignerSerializationVisibility.Content ),
			TypeConverter( typeof( ExpandableObjectConverter ) ),
			]
		public SpellOptions SpellOptions
		{
			get
			{
				// Created lazily on first read so the getter never returns null.
				SpellOptions SpellOptionsObject = (SpellOptions)GetSubObject( SpellOptionsId );

				if ( null == SpellOptionsObject )
				{
					SpellOptionsObject = new SpellOptions();
					// Stored at once so later reads return this same instance rather than a fresh
					// default.
					SetSubObject( SpellOptionsId, SpellOptionsObject );
				}

				return SpellOptionsObject;
			}
		}

		/// <summary>
		/// Resets the SpellOptions object to its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetSpellOptions()
		{
			// Reads the stored object directly instead of the property so a reset does not create
			// an object that was never used.
			SpellOptions SpellOptionsObject = (SpellOptions)GetSubObject( SpellOptionsId );

			if ( SpellOptionsObject != null )
			{
				SpellOptionsObject.Reset();
				// Tells the designer the sub-object changed so its view reflects the reset values.
				this.webSpellChecker.UpdateDesigner( SpellOptionsId );
			}

		}

		/// <summary>
		/// Indicates whether the sub-properties should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeSpellOptions()
		{
			// Uses the raw sub-object so asking whether to serialize never creates one; a missing
			// object means nothing to save.
			SpellOptions spellOptionsObject = this.GetSubObject( SpellOptionsId ) as SpellOptions;

			if ( spellOptionsObject != null )
				return 	spellOptionsObject.IsEmpty == false;
			return false;
		}

		/// <summary>
		/// Gets or sets the DialogOptions object. The properties of this object define the dialog options.
		/// </summary>
		[ 
		LocalizedDescription("LD_WebSpellChecker_P_DialogOptions"),
		TypeConverter( typeof( ExpandableObjectConverter ) ),
		NotifyParentProperty( true ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Content ),
		]
		public DialogOptions DialogOptions
		{
			get
			{
				// Same lazy creation as SpellOptions: the first read creates and stores a default
				// DialogOptions.
				DialogOptions dialogOptions= (DialogOptions)GetSubObject( DialogOptionsId );

				if ( null == dialogOptions )
				{
					dialogOptions = new DialogOptions();
					SetSubObject( DialogOptionsId, dialogOptions );
				}
				
				return dialogOptions;
			}
		}

		/// <summary>
		/// Resets the DialogOptions object to its default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetDialogOptions()
		{
			DialogOptions dialogOptions = (DialogOptions)GetSubObject( DialogOptionsId );

			if ( dialogOptions != null )
			{
				dialogOptions.Reset();

				// Refresh happens only when an object existed and was reset; otherwise there is
				// nothing to update.
				this.webSpellChecker.UpdateDesigner( DialogOptionsId );
			}

		}

		/// <summary>
		/// Indicates whether the sub-properties should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeDialogOptions()
		{
			DialogOptions dialogOptions= this.GetSubObject( DialogOptionsId ) as DialogOptions;

			// Serialized only when at least one dialog setting differs from its default.
			if ( dialogOptions != null )
				return 	dialogOptions.IsEmpty == false;
			return false;
		}

		#endregion //Public properties
		#region Private properties

		#endregion //Private properties

		#endregion //Properties
	}
}
