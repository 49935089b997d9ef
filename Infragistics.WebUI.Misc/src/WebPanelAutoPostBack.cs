using System;
using System.ComponentModel;
using System.Security.Permissions;
using System.Web.UI;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.Misc
{
	/// <summary>
	/// Used to enable/disable the postback of the panel for a given action.
	/// </summary>
	/// <remarks>
	/// <p class="body">The <see cref="WebPanelAutoPostBack"/> class is not normally instantiated in code; rather it is instantiated automatically when the associated
	/// control is added to the page. 
	/// </p>
	/// </remarks>
	public class WebPanelAutoPostBack : WebComponentBase
	{
		/// <summary>
		/// Initializes a new instance of the class.
		/// </summary>
		public WebPanelAutoPostBack()
			: this(false)
		{ }

		/// <summary>
		/// Initializes a new instance of the class with the specified setting to track state changes.
		/// </summary>
		public WebPanelAutoPostBack(bool trackViewState)
			: base()
		{
			if(trackViewState)
				base.TrackViewState();
		}

		/// <summary>
		/// Gets or sets a value indicating wheather the panel should postback when the panel is expanded.
		/// </summary>
		[DefaultValue(true)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_WebPanelAutoPostBack_P_ExpandedStateChanged")]
		public bool ExpandedStateChanged
		{
			get
			{
				// The default is true: an unset value means the panel posts back.
				object b = ViewState["Expanded"];

				if ( b == null )
					return true;

				return (bool)b;
			}
			set
			{
				ViewState["Expanded"] = value;
			}
		}
		/// <summary>
		/// Gets or sets a value indicating wheather the panel should postback when the panel is expanding.
		/// </summary>
		[DefaultValue(true)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_WebPanelAutoPostBack_P_ExpandedStateChanging")]
		public bool ExpandedStateChanging
		{
			get
			{
				object b = ViewState["Expanding"];

				if ( b == null )
					return true;

				return (bool)b;
			}
			set
			{
				ViewState["Expanding"] = value;
			}
		}

		/// <summary>
		/// Returns true if any property has been set and therefore needs to be serialized; otherwise, returns false. 
		/// Also, this method is typically used only by code that parses a control's opening and closing tags and persists the control's properties.
		/// </summary>
		/// <returns>True if any property has been set; otherwise, returns false. </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public bool ShouldSerialize() 
		{
			// Any stored key counts as set. Setting a property to true, its default, still marks
			// the object for serialization.
			return ViewState != null && ViewState.Count > 0;
		}
		/// <summary>
		/// Overridden. Returns a string that represents the current WebPanelAutoPostBack.
		/// </summary>
		/// <returns>String representation of this WebPanelAutoPostBack</returns>
		public override string ToString()
		{
			if (!this.ShouldSerialize())
			{
				return string.Empty;
			}
			
			return SR.GetString("LS_HasData");
		}
	}
}
