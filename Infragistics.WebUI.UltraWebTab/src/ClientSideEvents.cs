using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using Infragistics.WebUI.Design;

namespace Infragistics.WebUI.UltraWebTab
{
	/// <summary>
	/// Class for holding client side objects that represent folder events.
	/// </summary>
	public class ClientSideEvents : IStateManager
    {
        #region Private Vars
        /// <summary>
		/// Used when creating code based event 
		/// </summary>
		internal const string Initialize_Tabs			= "C_A";
		/// <summary>
		/// These short codes are the view state keys for each handler, so renaming one drops saved
		/// handler script from existing page state.
		/// </summary>
		internal const string After_Select				= "C_B";
		internal const string Before_Select				= "C_C";
		internal const string Mouse_Over				= "C_D";
		internal const string Mouse_Out					= "C_E";
		internal const string Click_ID					= "C_F";
		internal const string BeforeAsyncSubmit_ID		= "C_G";
		internal const string BeforeAsyncResponse_ID	= "C_K";
		internal const string AfterAsyncResponse_ID		= "C_L";

		/// <summary>
		/// Resolved by name at design time, so this must match the design assembly's identity
		/// exactly, like the names in AssemblyRef.
		/// </summary>
		private const string ClientSideEventEditor		= "Infragistics.WebUI.Design.ClientSideEventEditor, "
														  + "Pelvalio.WebUI.Design.v6.3, "
														  + "Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
        #endregion //Private Vars

        #region Constructors

		/// <summary>
		/// ClientSideEvent object constructor.
		/// </summary>
		public ClientSideEvents()
		{
		}

		/// <summary>
		/// Passing true starts tracking at once, so every later property change is saved as dirty
		/// in view state.
		/// </summary>
		internal ClientSideEvents(bool isTrack)
		{
			if (isTrack)
				( ( IStateManager ) this ).TrackViewState();
		}
        #endregion //Constructors

        #region Properties

        #region InitializeTabs
        /// <summary>
		/// Gets or sets a value indicating if InitializeTabs is fired.
		/// </summary>
		/// <remarks>
		/// <p class="body">This Client Side event occurs before the tabs in the <b>UltraWebTab</b> control are rendered to the client.</p>
		/// </remarks>
		[
		Editor(ClientSideEventEditor, typeof(UITypeEditor)),
		ClientSideEventArguments("oWebTab"),
		LocalizedDescription("LD_ClientSideEvents_P_InitializeTabs"),
		DefaultValue(""),
		NotifyParentProperty(true)
		]
		public string InitializeTabs
		{
			get
			{
                // An unset handler reads back as an empty string, never null, so callers can test
                // Length directly.
                return StyleHelper.GetProp(ViewState, Initialize_Tabs, string.Empty);
			}
			set
			{
                StyleHelper.SetProp(ViewState, Initialize_Tabs, value, string.Empty);
			}
		}
        #endregion //InitializeTabs
		
		#region AfterSelectedTabChange

		/// <summary>
		/// Gets or sets a value indicating if AfterSelectedTabChange is fired.
		/// </summary>
		/// <remarks>
		/// <p class="body">This Client Side event occurs after the SelectedTab property is changed.</p>
		/// </remarks>
		[
		Editor(ClientSideEventEditor, typeof(UITypeEditor)),
		ClientSideEventArguments("oWebTab, oTab, oEvent"),
		LocalizedDescription("LD_ClientSideEvents_P_AfterSelectedTabChange"),
		DefaultValue(""),
		NotifyParentProperty(true)
		]
		public string AfterSelectedTabChange
		{
			get
			{
                return StyleHelper.GetProp(ViewState, After_Select, string.Empty);
			}
			set
			{
                StyleHelper.SetProp(  ViewState, After_Select, value, string.Empty );
			}
		}

		#endregion
		
		#region BeforeSelectedTabChange

		/// <summary>
		/// Gets or sets a value indicating if BeforeSelectedTabChange is fired.
		/// </summary>
		/// <remarks>
		/// <p class="body">This Client Side event occurs before the SelectedTab property is changed.</p>
		/// </remarks>
		[
		Editor(ClientSideEventEditor, typeof(UITypeEditor)),
		ClientSideEventArguments("oWebTab, oTab, oEvent"),
		LocalizedDescription("LD_ClientSideEvents_P_BeforeSelectedTabChange"),
		DefaultValue(""),
		NotifyParentProperty(true)
		]
		public string BeforeSelectedTabChange
		{
			get
			{
                return StyleHelper.GetProp(ViewState, Before_Select, string.Empty);
			}
			set
			{
                StyleHelper.SetProp(ViewState, Before_Select, value, string.Empty);
			}
		}

		#endregion
		
		#region MouseOver

		/// <summary>
		/// Gets or sets a value indicating if MouseOver is fired.
		/// </summary>
		/// <remarks>
		/// <p class="body">This Client Side event occurs when the mouse is over a tab.</p>
		/// </remarks>
		[
		Editor(ClientSideEventEditor, typeof(UITypeEditor)),
		ClientSideEventArguments("oWebTab, oTab, oEvent"),
		LocalizedDescription("LD_ClientSideEvents_P_MouseOver"),
		DefaultValue(""),
		NotifyParentProperty(true)
		]
		public string MouseOver
		{
			get
			{
                return StyleHelper.GetProp(ViewState, Mouse_Over, string.Empty);
			}
			set
			{
                StyleHelper.SetProp(ViewState, Mouse_Over, value, string.Empty);
			}
		}

		#endregion
		
		#region MouseOut

		/// <summary>
		/// Gets or sets a value indicating if MouseOut is fired.
		/// </summary>
		/// <remarks>
		/// <p class="body">This Client Side event occurs when the mouse is no longer over a tab.</p>
		/// </remarks>
		[
		Editor(ClientSideEventEditor, typeof(UITypeEditor)),
		ClientSideEventArguments("oWebTab, oTab, oEvent"),
		LocalizedDescription("LD_ClientSideEvents_P_MouseOut"),
		DefaultValue(""),
		NotifyParentProperty(true)
		]
		public string MouseOut
		{
			get
			{
                return StyleHelper.GetProp(ViewState, Mouse_Out, string.Empty);
			}
			set
			{
                StyleHelper.SetProp(ViewState, Mouse_Out, value, string.Empty);
			}
		}

		#endregion
		
		#region Click

		/// <summary>
		/// Gets or sets a value indicating if Click is fired.
		/// </summary>
		/// <remarks>
		/// <p class="body">This Client Side event occurs after the tab button is clicked.</p>
		/// </remarks>
		[
		Editor(ClientSideEventEditor, typeof(UITypeEditor)),
		ClientSideEventArguments("oWebTab, oTab, oEvent"),
		LocalizedDescription("LD_ClientSideEvents_P_Click"),
		DefaultValue(""),
		NotifyParentProperty(true)
		]
		public string Click
		{
			get
			{
                return StyleHelper.GetProp(ViewState, Click_ID, string.Empty);
			}
			set
			{
                StyleHelper.SetProp(ViewState, Click_ID, value, string.Empty);
			}
		}

		#endregion
		
		#region BeforeAsyncSubmit

		/// <summary>
		/// Returns or sets a string containing a piece of script code as a result of the client-side BeforeAsyncSubmit event.
		/// </summary>
		[
		Editor(ClientSideEventEditor, typeof(UITypeEditor)),
		ClientSideEventArguments("oWebTab, oWebTab, oEvent"),
		LocalizedDescription("LD_ClientSideEvents_P_BeforeAsyncSubmit"),
		DefaultValue(""),
		NotifyParentProperty(true)
		]
		public string BeforeAsyncSubmit
		{
			get 
			{
				return StyleHelper.GetProp(ViewState, BeforeAsyncSubmit_ID, string.Empty);
			}
			set 
			{
				StyleHelper.SetProp(ViewState, BeforeAsyncSubmit_ID, value, string.Empty);
			}
		}

		#endregion
		
		#region BeforeAsyncResponse

		/// <summary>
		/// Returns or sets a string containing a piece of script code as a result of the client-side BeforeAsyncResponse event.
		/// </summary>
		[
		Editor(ClientSideEventEditor, typeof(UITypeEditor)),
		ClientSideEventArguments("oWebTab, oWebTab, oEvent"),
		LocalizedDescription("LD_ClientSideEvents_P_BeforeAsyncResponse"),
		DefaultValue(""),
		NotifyParentProperty(true)
		]
		public string BeforeAsyncResponse
		{
			get 
			{
				return StyleHelper.GetProp(ViewState, BeforeAsyncResponse_ID, string.Empty);
			}
			set 
			{
				StyleHelper.SetProp(ViewState, BeforeAsyncResponse_ID, value, string.Empty);
			}
		}

		#endregion
		
		#region AfterAsyncResponse

		/// <summary>
		/// Returns or sets a string containing a piece of script code as a result of the client-side AfterAsyncResponse event.
		/// </summary>
		[
		Editor(ClientSideEventEditor, typeof(UITypeEditor)),
		ClientSideEventArguments("oWebTab, oWebTab, oEvent"),
		LocalizedDescription("LD_ClientSideEvents_P_AfterAsyncResponse"),
		DefaultValue(""),
		NotifyParentProperty(true)
		]
		public string AfterAsyncResponse
		{
			get 
			{
				return StyleHelper.GetProp(ViewState, AfterAsyncResponse_ID, string.Empty);
			}
			set 
			{
				StyleHelper.SetProp(ViewState, AfterAsyncResponse_ID, value, string.Empty);
			}
		}

		#endregion
		
		#endregion //Properties

        #region Overrides

        #region ToString
        /// <summary>
		/// Converts the current object to string.
		/// </summary>
		/// <returns>A short note if any event is set, otherwise an empty string.</returns>
		public override string ToString()
		{
			// Any single non-empty handler is enough to show the summary note in a property grid.
			return ClientSideEvents.HasData( this ) ? SR.GetString( "UltraWebTab_HasData") : string.Empty;
		}
        #endregion //ToString

        #endregion //Overrides

        #region Methods

        #region Reset()
        /// <summary>
		/// Initializes all the properties.
		/// </summary>
		public void Reset()
		{
			// Assigning empty strings goes through SetProp with the same default, so a reset
			// handler reads back as empty again.
			this.InitializeTabs			= string.Empty;
			this.AfterSelectedTabChange	= string.Empty;
			this.BeforeSelectedTabChange = string.Empty;
			this.MouseOver				= string.Empty;
			this.MouseOut				= string.Empty;
			this.Click					= string.Empty;
			this.BeforeAsyncSubmit		= string.Empty;
			this.BeforeAsyncResponse	= string.Empty;
			this.AfterAsyncResponse		= string.Empty;
		}
        #endregion //Reset()

        #region CopyFrom( ClientSideEvents source )

        /// <summary>
        /// Copies settings from another instance.
        /// </summary>
        /// <param name="source">The other instance of ClientSideEvents</param>
		public void CopyFrom( ClientSideEvents source )
		{
			// A null source clears every handler instead of leaving the old ones in place.
			if ( source == null )
			{
				this.Reset();
				return;
			}

			
			// When tracking is on, each copied value is written through ViewState, so the copy is
			// saved with the page.
			this.InitializeTabs			= source.InitializeTabs;
			this.AfterSelectedTabChange	= source.AfterSelectedTabChange;
			this. BeforeSelectedTabChange= source.BeforeSelectedTabChange;
			this.MouseOver				= source.MouseOver;
			this.MouseOut				= source.MouseOut;
			this.Click					= source.Click;
			this.BeforeAsyncSubmit		= source.BeforeAsyncSubmit;
			this.BeforeAsyncResponse	= source.BeforeAsyncResponse;
			this.AfterAsyncResponse		= source.AfterAsyncResponse;
		}
        #endregion //CopyFrom

        #region HasData
		/// <summary>
		/// Checks if the specified ClientSideEvents is initialized by any setting
		/// </summary>
		internal static bool HasData( ClientSideEvents events )
		{

			// Null counts as no data, so callers need not check before asking.
			if ( events == null )
				return false;

			return 
				events.InitializeTabs.Length > 0	||
				events.BeforeSelectedTabChange.Length	> 0	||
				events.AfterSelectedTabChange.Length	> 0	||
				events.MouseOver.Length	> 0	||
				events.MouseOut.Length	> 0	||
				events.Click.Length		> 0 ||

				events.BeforeAsyncSubmit.Length		> 0 ||
				events.BeforeAsyncResponse.Length	> 0 ||
				events.AfterAsyncResponse.Length	> 0 
				;
		}
        #endregion //HasData

        #endregion //Methods

        #region IStateManager

		internal StateBag viewState;

		internal StateBag ViewState
		{
			get
			{
				if ( this.viewState == null )
				{
					// Created lazily with case-sensitive keys; if tracking began before this
					// point, the new bag must start tracking too or early changes would not be
					// saved.
					this.viewState = new StateBag( false );

					if ( this.isTrackingViewState )
						( ( IStateManager ) this.viewState ).TrackViewState();
				}
				return this.viewState;
			}
		}

		internal bool isTrackingViewState;

		bool IStateManager.IsTrackingViewState
		{
			get
			{
				return this.isTrackingViewState;
			}
		}

		/// <summary>
		/// Goes through the ViewState property so a bag exists to load into even when nothing was
		/// set yet.
		/// </summary>
		void IStateManager.LoadViewState( object savedState )
		{
			( ( IStateManager ) this.ViewState ).LoadViewState( savedState );
		}

		object IStateManager.SaveViewState()
		{
			// Returns null when no property was ever touched, so nothing is written to page state.
			return this.viewState == null
				? null
				: ( ( IStateManager ) this.viewState ).SaveViewState();
		}

		void IStateManager.TrackViewState()
		{
			// Repeated calls are no-ops.
			if ( this.isTrackingViewState )
				return;

			this.isTrackingViewState = true;

			// A bag created later picks up tracking in the ViewState getter instead.
			if ( this.viewState != null )
				( ( IStateManager ) this.viewState ).TrackViewState();
		}

		#endregion //IStateManager
    }
}
