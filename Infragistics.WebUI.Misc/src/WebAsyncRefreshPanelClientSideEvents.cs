using System;
using System.ComponentModel;
using System.Web.UI.WebControls;
using System.Drawing.Design;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.Design;

namespace Infragistics.WebUI.Misc
{
	/// <summary>
	/// The <see cref="WebAsyncRefreshPanelClientSideEvents"/> class is used to specify the client-side
	/// script event handlers for <see cref="WebAsyncRefreshPanel"/> events.
	/// </summary>
	/// <example>
	/// <p>Adding the following code to the Page_Load event in the server-side code sets multiple client-side 
	/// routines as event handlers. A common event to handle is the RefreshComplete event.</p>
	/// <code>
	/// WebAsyncRefreshPanel1.ClientSideEvents.RefreshComplete		= "WebAsyncRefreshPanel1_RefreshComplete";
	/// </code>
	/// <p>The following is the corresponding client-side code.</p>
	/// <code>
	/// function WebAsyncRefreshPanel1_RefreshComplete(oPanel)
	/// {
	///	// Opens a client-side pop-up window
	///	window.open("PopupPage.aspx", "popUp window");
	/// }
	/// </code>
	/// </example>
	public class WebAsyncRefreshPanelClientSideEvents
	{
		
		/// <summary>
		/// The owner holds the actual handler names; this object only forwards to it, so two
		/// instances over the same owner share one set of values.
		/// </summary>
		private WebAsyncRefreshPanel owner;

		/// <summary>
		/// Assembly-qualified name of the design-time editor, resolved by string so this assembly
		/// carries no compile-time reference to the design assembly.
		/// </summary>
		private const string ClientSideEventEditor = "Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

		/// <summary>
		/// Created only by the owning panel. A null owner is tolerated: every property then reads
		/// as empty and ignores writes.
		/// </summary>
		internal WebAsyncRefreshPanelClientSideEvents(WebAsyncRefreshPanel owner)
			: base()
		{
			this.owner = owner;
		}

		/// <summary>
		/// Returns or sets a value indicating the name of the client-side script function to call for the <i>InitializePanel</i> event.
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired when the <see cref="WebAsyncRefreshPanel"/> is created.</p>
		/// </remarks>
		[LocalizedDescription("LD_WebAsyncRefreshPanelClientSideEvents_P_InitializePanel")]
		[Editor(WebAsyncRefreshPanelClientSideEvents.ClientSideEventEditor, typeof(UITypeEditor))]
		[DefaultValue("")]
		[ClientSideEventArgumentsAttribute("oPanel")]
		[NotifyParentProperty(true)]
		public string InitializePanel
		{
			get
			{
				// Without an owner there is nowhere to store the value, so the getter reports the
				// declared default of an empty string.
				if (this.owner != null)
				{
					return this.owner.InitializePanel;
				}

				return string.Empty;
			}
			set
			{
				// A write with no owner is silently dropped rather than throwing.
				if (this.owner != null)
				{
					this.owner.InitializePanel = value;
				}
			}
		}

		/// <summary>
		/// Returns or sets a value indicating the name of the client-side script function to call for the <i>RefreshResponse</i> event.
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired when response is received from the server for the request initiated by the client-side script.</p>
		/// </remarks>		
		[LocalizedDescription("LD_WebAsyncRefreshPanelClientSideEvents_P_RefreshResponse")]
		[Editor(WebAsyncRefreshPanelClientSideEvents.ClientSideEventEditor, typeof(UITypeEditor))]
		[DefaultValue("")]
		[ClientSideEventArgumentsAttribute("oPanel, oEvent")]
		[NotifyParentProperty(true)]
		public string RefreshResponse
		{
			get
			{
				// Same forwarding rule as InitializePanel: reads fall back to empty and writes are
				// dropped when there is no owner.
				if (this.owner != null)
				{
					return this.owner.RefreshResponse;
				}

				return string.Empty;
			}
			set
			{
				if (this.owner != null)
				{
					this.owner.RefreshResponse = value;
				}
			}
		}
		
		/// <summary>
		/// Returns or sets a value indicating the name of the client-side script function to call for the <i>RefreshRequest</i> event.
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired when a request is initiated by the client-side script to refresh the panel.</p>
		/// </remarks>
		[LocalizedDescription("LD_WebAsyncRefreshPanelClientSideEvents_P_RefreshRequest")]
		[Editor(WebAsyncRefreshPanelClientSideEvents.ClientSideEventEditor, typeof(UITypeEditor))]
		[DefaultValue("")]
		[ClientSideEventArgumentsAttribute("oPanel, oEvent")]
		[NotifyParentProperty(true)]
		public string RefreshRequest
		{
			get
			{
				// Same forwarding rule as InitializePanel: reads fall back to empty and writes are
				// dropped when there is no owner.
				if (this.owner != null)
				{
					return this.owner.RefreshRequest;
				}

				return string.Empty;
			}
			set
			{
				if (this.owner != null)
				{
					this.owner.RefreshRequest = value;
				}
			}
		}
		
		/// <summary>
		/// Returns or sets a value indicating the name of the client-side script function to call for the <i>RefreshComplete</i> event.
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired when the refresh triggered on client-side is complete.</p>
		/// </remarks>
		[LocalizedDescription("LD_WebAsyncRefreshPanelClientSideEvents_P_RefreshComplete")]
		[Editor(WebAsyncRefreshPanelClientSideEvents.ClientSideEventEditor, typeof(UITypeEditor))]
		[DefaultValue("")]
		[ClientSideEventArgumentsAttribute("oPanel")]
		[NotifyParentProperty(true)]
		public string RefreshComplete
		{
			get
			{
				// Same forwarding rule as InitializePanel: reads fall back to empty and writes are
				// dropped when there is no owner.
				if (this.owner != null)
				{
					return this.owner.RefreshComplete;
				}

				return string.Empty;
			}
			set
			{
				if (this.owner != null)
				{
					this.owner.RefreshComplete = value;
				}
			}
		}

		/// <summary>
		/// Returns true if all event properties have default values and therefore do not need to be serialized; otherwise, returns false.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method is typically used only by code that parses a control's opening and closing tags and persists the control's properties.</p>
		/// </remarks>
		/// <returns>Returns true if all event properties have default values and therefore do not need to be serialized; otherwise, returns false.</returns>
		public bool IsEmpty()
		{
			// With no owner nothing can have been set, so the object counts as empty.
			if (this.owner == null)
				return true;

			// Emptiness is decided by the owner's own serialization check, so this stays
			// consistent with what the owner persists.
			return !this.owner.ShouldSerializeClientSideEvents();
		}

		/// <summary>
		/// Resets all event properties to their default values.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method is typically used only by code that parses a control's opening and closing tags and persists the control's properties.</p>
		/// </remarks>
		public void Reset()
		{
			// Clearing is delegated to the owner, because the values live there and not here.
			if (this.owner != null)
			{
				this.owner.ResetClientSideEvents();
			}
		}

		/// <summary>
		/// Returns a <see cref="String"/> that represents the current <see cref="WebAsyncRefreshPanelClientSideEvents"/>.
		/// </summary>
		/// <returns>Return the string representation of the <see cref="WebAsyncRefreshPanelClientSideEvents"/>.</returns>
		public override string ToString()
		{
			// Empty objects show a blank string, so the designer property grid shows nothing for
			// an unset events object.
			if (IsEmpty())
				return string.Empty;

			string hasData = SR.GetString("LS_HasData");
			// Falls back to a fixed English text when the localized resource lookup returns null.
			if (hasData != null)
				return hasData;

			return "(Has Data)";
		}
	}
}
