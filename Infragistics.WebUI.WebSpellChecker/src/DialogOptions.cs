using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI;
using Infragistics.WebUI.Shared;
using System.Web.UI.Design;
using System.Web;


namespace Infragistics.WebUI.WebSpellChecker
{
	/// <summary>
	/// Settings used to customize the dialog window.
	/// </summary>
	public class DialogOptions : WebObjectBase
	{
		#region Constants

		/// <summary>
		/// These keys name entries in the state bag; each must stay unique within this object or
		/// two properties would overwrite each other.
		/// </summary>
		private const string WindowHeightId			= "WindowHeight";

		private const string WindowWidthId			= "WindowWidth";

		private const string WindowXId				= "WindowX";

		private const string WindowYId				= "WindowY";

		private const string ModalId				= "Modal";

		private const string ShowFinishedMessageId  = "ShowFinishedMessage";

		private const string ShowNoErrorsMessageId  = "ShowNoErrorsMessage";

		private const string SpellCheckTextId		= "SpellCheckText";
		
		private const string PostBackOnFinishId		= "PostBackOnFinish";

		private const string AllowMultipleDialogsId = "AllowMultipleDialogs";

		#endregion //Constants

		#region Member Variables

		/// <summary>
		/// Fallback values returned when nothing is stored. They must equal the DefaultValue
		/// attributes below, or the designer would treat a default as a change.
		/// </summary>
		private int    WindowWidthDefault			= 360;

		private int    WindowHeightDefault			= 400;

		private int    WindowXDefault				= 100;

		private int    WindowYDefault				= 100;

		private bool   ModalDefault					= false;
		
		/// <summary>
		/// Compared by value in IsEmpty, so a stored string equal to this text still counts as
		/// default.
		/// </summary>
		private string SpellCheckTextDefault		= "Spell Checking Document...";

		private bool   ShowFinishedMessageDefault	= true;

		private bool   ShowNoErrorsMessageDefault	= false;

		private bool   AllowMultipleDialogsDefault	= true;

		#endregion //Member Variables

		#region Constructor

		internal DialogOptions() : base()
		{
		}
		#endregion //Constructor

		#region Base Class Overrides

		#region Public Methods

		#endregion //Public Methods

		#region State Handling

		#endregion //State Handling

		#endregion //Base Class Overrides

		#region Properties

		#region Public Properties

		/// <summary>
		/// Gets or sets an integer value that determines the width of the dialog window. The default value is 360.
		/// </summary>
		[ 
		DefaultValue(360),
		NotifyParentProperty(true),
		LocalizedDescription("LD_DialogOptions_P_WindowWidth")
 		]
		public int WindowWidth
		{
			// An unset width reads as 360; values are not range-checked, so zero or negative sizes
			// pass through unchanged.
			get { return GetValue( WindowWidthId, WindowWidthDefault ); }
			set { SetValue(WindowWidthId, value); }
		}

		/// <summary>
		/// Gets or sets an integer value that determines the height of the dialog window. The default value is 400.
		/// </summary>
		[ 
		LocalizedDescription("LD_DialogOptions_P_WindowHeight"),
		DefaultValue(400),
		NotifyParentProperty(true)
		]
		public int WindowHeight
		{
			get { return GetValue( WindowHeightId, WindowHeightDefault ); }
			set { SetValue(WindowHeightId, value); }
		}

		/// <summary>
		/// Gets or sets an integer value that sets the position, in relation to the screen's left edge, of the left edge of the dialog window.
		/// </summary>
        [
        LocalizedDescription("LD_DialogOptions_P_WindowX"),
		DefaultValue(100),
		NotifyParentProperty(true)
		]
		public int WindowX
		{
			// Offsets are measured from the screen's left edge; the default places the dialog 100
			// pixels in.
			get { return GetValue( WindowXId, WindowXDefault ); }
			set { SetValue(WindowXId, value); }
		}

		/// <summary>
		/// Gets or sets an integer value that sets the position, in relation to the screen's top edge, of the top edge of the dialog window.
		/// </summary>
        [
        LocalizedDescription("LD_DialogOptions_P_WindowY"),
		DefaultValue(100),
		NotifyParentProperty(true)
		]
		public int WindowY
		{
			get { return GetValue( WindowYId, WindowYDefault ); }
			set { SetValue(WindowYId, value); }
		}

		/// <summary>
		/// Gets or sets a value that determines whether or not the dialog window is modal. The default value is false.
		/// </summary>
		[ 
        LocalizedDescription("LD_DialogOptions_P_Modal"),
		DefaultValue(false),
		NotifyParentProperty(true)
		]
		public bool Modal
		{
			get { return GetValue(ModalId, ModalDefault); }
			set { SetValue(ModalId, value); }
		}

		/// <summary>
		/// Gets or sets the string displayed when the spell checking process is running. The default value is "Spell Checking Document…"
		/// <seealso cref="ShowFinishedMessageDefault"/>
		/// </summary>
		[
        LocalizedDescription("LD_DialogOptions_P_SpellCheckText"),
		DefaultValue("Spell Checking Document..."),
		NotifyParentProperty(true)
		]
		public string SpellCheckText
		{
			get { return GetValue(SpellCheckTextId, SpellCheckTextDefault); }
			set { SetValue(SpellCheckTextId, value); }
		}

		/// <summary>
		/// Gets or sets a value that determines whether or not spell check finished message will be displayed. The default value is true.
		/// </summary>
		[ 
        LocalizedDescription("LD_DialogOptions_P_ShowFinishedMessage"),
		DefaultValue(true),
		NotifyParentProperty(true)
		]
		public bool ShowFinishedMessage
		{
			get { return GetValue(ShowFinishedMessageId, ShowFinishedMessageDefault); }
			set { SetValue(ShowFinishedMessageId, value); }
		}

		/// <summary>
		/// Gets or sets a value that determines whether or not a No Errors message window will be displayed. The default value is false.
		/// </summary>
        [
        LocalizedDescription("LD_DialogOptions_P_ShowNoErrorsMessage"),
		DefaultValue(false),
		NotifyParentProperty(true)
		]
		public bool ShowNoErrorsMessage
		{
			get { return GetValue(ShowNoErrorsMessageId, ShowNoErrorsMessageDefault); }
			set { SetValue(ShowNoErrorsMessageId, value); }
		}

		/// <summary>
		/// Gets or sets a value that determines whether or not the spell checker allows multiple dialogs to be shown at the same time. The default value is true.
		/// </summary>
        [
        LocalizedDescription("LD_DialogOptions_P_AllowMultipleDialogs"),
		DefaultValue(true),
		NotifyParentProperty(true)
		]
		public bool AllowMultipleDialogs
		{
			get { return GetValue(AllowMultipleDialogsId,AllowMultipleDialogsDefault); }
			set { SetValue(AllowMultipleDialogsId,value); }
		}

		/// <summary>
		/// Determines whether or not there are properties that need to be serialized.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false) ]
		public virtual bool IsEmpty
		{
			get
			{
				// True only when every property equals its fallback. A property added to this
				// class must also be added here, or a change to it alone would not be serialized.
				return this.AllowMultipleDialogs == this.AllowMultipleDialogsDefault
					&& this.Modal				== this.ModalDefault
					&& this.ShowFinishedMessage	== this.ShowFinishedMessageDefault
					&& this.ShowNoErrorsMessage	== this.ShowNoErrorsMessageDefault
					&& this.SpellCheckText		== this.SpellCheckTextDefault
					&& this.WindowHeight		== this.WindowHeightDefault
					&& this.WindowWidth			== this.WindowWidthDefault
					&& this.WindowX				== this.WindowXDefault
					&& this.WindowY				== this.WindowYDefault;
			}
		}

		/// <summary>
		/// Returns a string containing the name of the component
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// An empty result lets the property grid show nothing for an untouched object.
			string str = string.Empty;;

			// Any value that differs from its default makes the grid show "(Has Data)" instead.
			if ( false == this.IsEmpty )
			{
				try
				{
					str = "(Has Data)";
				}
				catch( System.Resources.MissingManifestResourceException )
				{
				}
			}
			
			return str;
		}

		#endregion //Public Properties

		#region Private Properties

		#endregion //Private Properties

		#endregion //Properties
	}
}
