using System;
using System.ComponentModel;
using System.Web.UI.WebControls;
using System.Drawing.Design;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.Design;

namespace Infragistics.WebUI.Misc
{
	/// <summary>
	/// The <see cref="WebPanelClientSideEvents"/> class is used to specify the client-side
	/// script event handlers for <see cref="Infragistics.WebUI.WebControls.WebPanel"/> events.
	/// </summary>
	/// <example>
	/// <p>Adding the following code to the Page_Load event in the server-side code sets multiple client-side 
	/// routines as event handlers. A common event to handle is the OnExpandedStateChanging event.</p>
	/// <code>
	/// WebPanel1.ClientSideEvents.OnExpandedStateChanging		= "WebPanel1_OnExpandedStateChanging";
	/// </code>
	/// <p>The following is the client-side code.</p>
	/// <code>
	/// function WebPanel1_OnExpandedStateChanging_1(webPanel, event) 
	/// {
	///		if (!confirm("Are you sure you want to toggle the panel state?"))
	///			event.cancel = true;
	/// }
	/// </code>	
	/// </example>
	public class WebPanelClientSideEvents : WebComponentBase
	{
		private const string ClientSideEventEditor = "Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
	
		/// <summary>
		/// Initializes a new instance of the WebPanelClientSideEvents class. 
		/// </summary>
		public WebPanelClientSideEvents()
			: this(false)
		{ }

		/// <summary>
		/// Initializes a new instance of the WebPanelClientSideEvents class with the specified setting to track view state changes.
		/// </summary>
		public WebPanelClientSideEvents(bool trackViewState) : base()
		{
			// Tracking is optional, so an instance built while parsing markup does not record its
			// initial values as changes.
			if(trackViewState)
			{
				this.TrackViewState();
			}
		}

		/// <summary>
		/// Returns or sets a value indicating the name of the client-side script function to call for <i>ExpandedStateChanging</i> event.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <i>ExpandedStateChanging</i> event occurs when the WebPanel is about the change the expanded state.</p>
		/// </remarks>
		[LocalizedDescription("LD_WebPanelClientSideEvents_P_ExpandedStateChanging")]
		[DefaultValue(null)]
		[NotifyParentProperty(true)]
		[ClientSideEventArgumentsAttribute("oWebPanel, oEvent")]
		[Editor(WebPanelClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		public string ExpandedStateChanging
		{
			get 
			{
				// The storage keys "Expanding" and "Expanded" are persisted names. Renaming them
				// would break round-tripping of existing view state.
				object o = ViewState["Expanding"];
				
				if ( o == null )
					return string.Empty;

				return (string)o;
			}
			set 
			{
				ViewState["Expanding"] = value;
			}
		}

		/// <summary>
		/// Returns or sets a value indicating the name of the client-side script function to call for <i>ExpandedStateChanged</i> event.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <i>ExpandedStateChanged</i> event occurs when the WebPanel has changed the expanded state.</p>
		/// </remarks>
		[LocalizedDescription("LD_WebPanelClientSideEvents_P_ExpandedStateChanged")]
		[DefaultValue(null)]
		[NotifyParentProperty(true)]
		[ClientSideEventArgumentsAttribute("oWebPanel, oEvent")]
		[Editor(WebPanelClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		public string ExpandedStateChanged
		{
			get 
			{
				object o = ViewState["Expanded"];

				if ( o == null )
					return string.Empty;

				return (string)o;
			}
			set
			{
				ViewState["Expanded"] = value;
			}
		}

		/// <summary>
		/// Returns true if any event property has been set and therefore needs to be serialized; otherwise, returns false.
		/// </summary>
		/// <returns>Returns true if any event property has been set; otherwise, returns false.</returns>
		/// <remarks>
		/// <p class="body">This method is typically used only by code that parses a control's opening and closing tags and persists the control's properties.</p>
		/// </remarks> 
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public bool ShouldSerialize() 
		{
			// Any stored key counts as set, even one explicitly assigned its default value.
			return ViewState != null && ViewState.Count > 0;
		}

		/// <summary>
		/// Returns a <see cref="String"/> that represents the current <see cref="WebPanelClientSideEvents"/>.
		/// </summary>
		/// <returns>Return the string representation of the <see cref="WebPanelClientSideEvents"/>.</returns>
		public override string ToString()
		{
			if (!this.ShouldSerialize())
				return string.Empty;

			// Unlike the async panel events, there is no fallback text here if the resource lookup
			// returns null.
			return SR.GetString("LS_HasData");
		}
	}	
}
