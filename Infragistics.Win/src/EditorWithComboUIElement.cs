#region using
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;



#endregion
namespace Infragistics.Win
{
	/// <summary>
	/// UI element for the Combo embeddable editor.
	/// </summary>
	public class EditorWithComboUIElement : EditorWithTextAndDropDownUIElementBase
	{
		#region Member Variables

		/// <summary>
		/// Holds the same editor passed to the base constructor, typed as EditorWithCombo so the
		/// combo-specific alignment, display style and button appearance can be read.
		/// </summary>
		private EditorWithCombo editorWithCombo = null;

		#endregion //Member Variables

		#region Constructor
		/// <summary>
		/// Overloaded constructor.
		/// </summary>
		/// <param name="parentElement">Parent UIElement.</param>
		/// <param name="owner">Embeddable Editor Owners.</param>
		/// <param name="editor">EditorWithCombo</param>
		/// <param name="ownerContext">Context of the Owner</param>
		/// <param name="includeEditElements">true if the UIElement should include the editElements.</param>
		/// <param name="reserveSpaceForEditElements">True if the EditElement space should always be reserved with a blank area for the editElements.</param>
		/// <param name="drawOuterBorders">true if the UIElement should draw outer borders.</param>
		/// <param name="isToolTip">True if this is for a tooltip.</param>
		public EditorWithComboUIElement( UIElement parentElement, 
			EmbeddableEditorOwnerBase owner, 
			EditorWithCombo editor,
			object ownerContext, 
			bool includeEditElements, 
			bool reserveSpaceForEditElements, 
			bool drawOuterBorders, 
			bool isToolTip ) : base( parentElement, owner, editor, ownerContext, 
			includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip )
		{
			this.editorWithCombo = editor;
		}
		#endregion //Constructor

		#region CreateDropDownButton

		/// <summary>
		/// Creates a EditorWithComboDropDownButtonUIElement for the Combobox editor control. If a EditorWithComboDropDownButtonUIElement is fouund in the supplied oldElements array, that EditorWithComboDropDownButtonUIElement is used and returned. If no already created EditorWithComboDropDownButtonUIElement is available with in the supplied oldElements, a new instance of EditorWithComboDropDownButtonUIElement is created and this method returns a reference to the created element. 
		/// </summary>
		/// <param name="oldElements">A collection of UIElements to be searched for a drop down button.</param>
		/// <returns>A reference to an instance of EditorWithComboDropDownButtonUIElement.</returns>
		protected override EditorWithTextBaseDropDownButtonUIElement CreateDropDownButton( UIElementsCollection oldElements )
		{
			// See if an old EditorWithComboDropDownButtonUIElement exists
			EditorWithComboDropDownButtonUIElement dropDownButton = 
				(EditorWithComboDropDownButtonUIElement)UIElement.ExtractExistingElement( 
				oldElements, typeof( EditorWithComboDropDownButtonUIElement ), true );

			// ExtractExistingElement was asked to take the match out of oldElements, so a reused
			// button is not found again and each layout pass yields at most one drop-down button.
			if (dropDownButton == null)
			{
				// none was found, so create a new EditorWithComboDropDownButtonUIElement
				dropDownButton = new EditorWithComboDropDownButtonUIElement( this );
			}

			return dropDownButton;
		}

		#endregion //CreateDropDownButton

		#region ButtonAlignment

		/// <summary>
		/// Returns the alignment of the buttons.
		/// </summary>
		protected internal override ButtonAlignment ButtonAlignment
		{
			get
			{
				// Assumes the constructor received a non-null editor; unlike
				// ApplyDefaultButtonAppearance, no null check is made here or in
				// IncludeDropDownButton.
				return this.editorWithCombo.ButtonAlignment;
			}
		}

		#endregion ButtonAlignment

		#region ApplyDefaultButtonAppearance
		
		/// <summary>
		/// Called to apply an AppearanceData object with the default settings for a button in the Editor.
		/// </summary>
		/// <param name="appData">The AppearanceData object that should be populated with defaults.</param>
		/// <param name="requestedProps">An AppearancePropFlags object specifying which properties are being requested.</param>
		protected override void ApplyDefaultButtonAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			// With no editor, appData is left unchanged and the button keeps whatever defaults
			// were already set.
			if ( this.editorWithCombo != null )
				this.editorWithCombo.ApplyDefaultButtonAppearance(ref appData, ref requestedProps);
		}

		#endregion //ApplyDefaultButtonAppearance	
	
		#region IncludeDropDownButton	

		/// <summary>
		/// Returns a boolean value indicating whether a button should be displayed
		/// </summary>
		protected override bool IncludeDropDownButton
		{
			get
			{
				if ( this.editorWithCombo.ButtonDisplayStyle == Infragistics.Win.ButtonDisplayStyle.Never )
					return false;

				if ( this.editorWithCombo.ButtonDisplayStyle == Infragistics.Win.ButtonDisplayStyle.Always )
					return true;


				// ButtonDisplayStyle is neither Never nor Always here, so the owner's DrawAsActive
				// answer decides first; only a Default result falls through to the hot-tracking
				// and mouse checks below.
				DefaultableBoolean draw = this.Owner.DrawAsActive( this.OwnerContext );

				if ( draw == DefaultableBoolean.True )
					return true;
				else if ( draw == DefaultableBoolean.False )
					return false;

				bool bHotTrackingEnabled = this.Owner.IsHotTrackingEnabled( this.OwnerContext );

				// With hot tracking off and no explicit active state from the owner, the button
				// stays hidden even while the element is in edit mode.
				if ( false == bHotTrackingEnabled )
					return false;

				// Hot tracking is on, so the button shows while the mouse is over the element or
				// it is in edit mode, and is hidden otherwise.
				if ( false == this.IsMouseOver && false == this.IsInEditMode )
					return false;

				return true;
			}
		}
		#endregion //IncludeDropDownButton
	}
}
