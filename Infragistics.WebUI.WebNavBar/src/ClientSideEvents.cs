using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.HtmlControls;
namespace Infragistics.WebUI.WebNavBar
{
	/// <summary>
	/// An object containing the client-side script to be fired for specific client-side event.
	/// </summary>
	public class ClientSideEvents : IStateManager
	{
		private const string ClientSideEventEditor = "Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
		/// <summary>
		/// Stays null for instances made with the public constructor; the ViewState property
		/// branches on this.
		/// </summary>
		internal WebNavBar parent = null;

		/// <summary>
		/// Default constructor
		/// </summary>
		public ClientSideEvents()
		{
		}

		/// <summary>
		/// Passing a parent routes all event scripts into the bag the parent returns from GetVS
		/// instead of a private StateBag.
		/// </summary>
		internal ClientSideEvents( WebNavBar parent )
		{
			this.parent = parent;
		}

		/// <summary>
		/// Occurs on the client side when the user clicks on the box.
		/// </summary>
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		[ DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_Click")]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "oNavBar, oButton, oEvent" )]
		public string Click
		{
			get
			{
				// Reads through the ViewState property, so the entry lives in the parent's bag
				// when a parent is set.
				object oValue = this.ViewState[ "Click" ] ;
				// An event that was never set returns null, not the empty string named in
				// DefaultValue; callers rendering the script must handle null.
				return ( null != oValue ? (string)oValue : null );
			}
			set 
			{
				// The key text must match the getter's key exactly, apart from case in a private
				// bag.
				this.ViewState[ "Click" ] = value;
			}
		}

		/// <summary>
		/// Returns or sets the client-side script fired when the WebNavBar is initialized.
		/// </summary>
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		[ DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_Initialize")]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "oNavBar, oEvent" )]
		public string Initialize
		{
			get
			{
				object oValue = this.ViewState[ "Initialize" ] ;
				// A non-string value stored under this key would throw InvalidCastException here.
				return ( null != oValue ? (string)oValue : null );
			}
			set 
			{
				this.ViewState["Initialize"] = value;
			}
		}

		/// <summary>
		/// Returns or sets the client-side code to the fired when the user positions the mouse over the bar.
		/// </summary>
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		[ DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_MouseOver")]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "oNavBar, oItem, oEvent" )]
		public string MouseOver
		{
			get 
			{
				object oValue = this.ViewState[ "MouseOver" ] ;
				return ( null != oValue ? (string)oValue : null );
			}
			set 
			{
				this.ViewState["MouseOver"] = value;
			}
		}

		/// <summary>
		/// Returns or sets the client-side code to the fired when the user moves the mouse off the bar.
		/// </summary>
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		[ DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_MouseOut")]
		[Infragistics.WebUI.Design.ClientSideEventArguments( "oNavBar, oButton, oEvent" )]
		public string MouseOut
		{
			get 
			{
				object oValue = this.ViewState[ "MouseOut" ] ;
				return ( null != oValue ? (string)oValue : null );
			}
			set 
			{
				this.ViewState["MouseOut"] = value;
			}
		}

		/// <summary>
		/// Returns or sets the client-side code to the fired before the NavBar is scrolled to the left.
		/// Setting the myEvent.cancel property to true will cancel the scroll action.
		/// </summary>
		 
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeMoveToStart")]
        [Infragistics.WebUI.Design.ClientSideEventArguments( "oNavBar, oButton, oEvent" )]
        [DefaultValue("")]
		[NotifyParentProperty(true)]		
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		public string BeforeMoveToStart
		{
			get 
			{
				object oValue = this.ViewState[ "BeforeMoveToStart" ] ;
				return ( null != oValue ? (string)oValue : null );
			}
			set 
			{
				this.ViewState["BeforeMoveToStart"] = value;
			}
		}

		/// <summary>
		/// Returns or sets the client-side code to the fired after the NavBar is scrolled to the left.
		/// </summary>
		 
		[LocalizedDescription("LD_ClientSideEvents_P_AfterMoveToStart")]
        [Infragistics.WebUI.Design.ClientSideEventArguments( "oNavBar, oButton, oEvent" )]
        [DefaultValue("")]
		[NotifyParentProperty(true)]		
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		public string AfterMoveToStart
		{
			get 
			{
				object oValue = this.ViewState[ "AfterMoveToStart" ] ;
				return ( null != oValue ? (string)oValue : null );
			}
			set 
			{
				this.ViewState["AfterMoveToStart"] = value;
			}
		}

		/// <summary>
		/// Returns or sets the client-side code to the fired before the NavBar is paged backward. (Smartscroll only).
		/// Setting the myEvent.cancel property to true will cancel the scroll action.
		/// </summary>
		 
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeMoveBackward")]
        [Infragistics.WebUI.Design.ClientSideEventArguments( "oNavBar, oButton, oEvent" )]
        [DefaultValue("")]
		[NotifyParentProperty(true)]		
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		public string BeforeMoveBackward
		{
			get 
			{
				object oValue = this.ViewState[ "BeforeMoveBackward" ] ;
				return ( null != oValue ? (string)oValue : null );
			}
			set 
			{
				this.ViewState["BeforeMoveBackward"] = value;
			}
		}

		/// <summary>
		/// Returns or sets the client-side code to the fired after the NavBar is paged backward. (Smartscroll only).
		/// </summary>
		 
		[LocalizedDescription("LD_ClientSideEvents_P_AfterMoveBackward")]
        [Infragistics.WebUI.Design.ClientSideEventArguments( "oNavBar, oButton, oEvent" )]
        [DefaultValue("")]
		[NotifyParentProperty(true)]		
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		public string AfterMoveBackward
		{
			get 
			{
				object oValue = this.ViewState[ "AfterMoveBackward" ] ;
				return ( null != oValue ? (string)oValue : null );
			}
			set 
			{
				this.ViewState["AfterMoveBackward"] = value;
			}
		}

		/// <summary>
		/// Returns or sets the client-side code to the fired before the NavBar is scrolled backward.
		/// Setting the myEvent.cancel property to true will cancel the scroll action.
		/// </summary>
		 
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeMovePrev")]
        [Infragistics.WebUI.Design.ClientSideEventArguments( "oNavBar, oButton, oEvent" )]
        [DefaultValue("")]
		[NotifyParentProperty(true)]		
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		public string BeforeMovePrev
		{
			get 
			{
				object oValue = this.ViewState[ "BeforeMovePrev" ] ;
				return ( null != oValue ? (string)oValue : null );
			}
			set 
			{
				this.ViewState["BeforeMovePrev"] = value;
			}
		}

		/// <summary>
		/// Returns or sets the client-side code to the fired after the NavBar is scrolled backward.
		/// </summary>
		 
		[LocalizedDescription("LD_ClientSideEvents_P_AfterMovePrev")]
        [Infragistics.WebUI.Design.ClientSideEventArguments( "oNavBar, oButton, oEvent" )]
        [DefaultValue("")]
		[NotifyParentProperty(true)]		
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		public string AfterMovePrev
		{
			get 
			{
				object oValue = this.ViewState[ "AfterMovePrev" ] ;
				return ( null != oValue ? (string)oValue : null );
			}
			set 
			{
				this.ViewState["AfterMovePrev"] = value;
			}
		}

		/// <summary>
		/// Returns or sets the client-side code to the fired before the NavBar is scrolled forward.
		/// Setting the myEvent.cancel property to true will cancel the scroll action.
		/// </summary>
		 
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeMoveNext")]
        [Infragistics.WebUI.Design.ClientSideEventArguments( "oNavBar, oButton, oEvent" )]
        [DefaultValue("")]
		[NotifyParentProperty(true)]		
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		public string BeforeMoveNext
		{
			get 
			{
				object oValue = this.ViewState[ "BeforeMoveNext" ] ;
				return ( null != oValue ? (string)oValue : null );
			}
			set 
			{
				this.ViewState["BeforeMoveNext"] = value;
			}
		}

		/// <summary>
		/// Returns or sets the client-side code to the fired after the NavBar is scrolled forward.
		/// </summary>
		 
		[LocalizedDescription("LD_ClientSideEvents_P_AfterMoveNext")]
        [Infragistics.WebUI.Design.ClientSideEventArguments( "oNavBar, oButton, oEvent" )]
        [DefaultValue("")]
		[NotifyParentProperty(true)]		
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		public string AfterMoveNext
		{
			get 
			{
				object oValue = this.ViewState[ "AfterMoveNext" ] ;
				return ( null != oValue ? (string)oValue : null );
			}
			set 
			{
				this.ViewState["AfterMoveNext"] = value;
			}
		}

		/// <summary>
		/// Returns or sets the client-side code to the fired before the NavBar is paged forward. (Smartscroll only).
		/// Setting the myEvent.cancel property to true will cancel the scroll action.
		/// </summary>
		 
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeMoveForward")]
        [Infragistics.WebUI.Design.ClientSideEventArguments( "oNavBar, oButton, oEvent" )]
        [DefaultValue("")]
		[NotifyParentProperty(true)]		
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		public string BeforeMoveForward
		{
			get 
			{
				object oValue = this.ViewState[ "BeforeMoveForward" ] ;
				return ( null != oValue ? (string)oValue : null );
			}
			set 
			{
				this.ViewState["BeforeMoveForward"] = value;
			}
		}

		/// <summary>
		/// Returns or sets the client-side code to the fired after the NavBar is paged forward. (Smartscroll only).
		/// </summary>
		 
		[LocalizedDescription("LD_ClientSideEvents_P_AfterMoveForward")]
        [Infragistics.WebUI.Design.ClientSideEventArguments( "oNavBar, oButton, oEvent" )]
        [DefaultValue("")]
		[NotifyParentProperty(true)]		
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		public string AfterMoveForward
		{
			get 
			{
				object oValue = this.ViewState[ "AfterMoveForward" ] ;
				return ( null != oValue ? (string)oValue : null );
			}
			set 
			{
				this.ViewState["AfterMoveForward"] = value;
			}
		}

		/// <summary>
		/// Returns or sets the client-side code to the fired before the NavBar is scrolled to the end.
		/// Setting the myEvent.cancel property to true will cancel the scroll action.
		/// </summary>
		 
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeMoveToEnd")]
        [Infragistics.WebUI.Design.ClientSideEventArguments( "oNavBar, oButton, oEvent" )]
        [DefaultValue("")]
		[NotifyParentProperty(true)]		
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		public string BeforeMoveToEnd
		{
			get 
			{
				object oValue = this.ViewState[ "BeforeMoveToEnd" ] ;
				return ( null != oValue ? (string)oValue : null );
			}
			set 
			{
				this.ViewState["BeforeMoveToEnd"] = value;
			}
		}

		/// <summary>
		/// Returns or sets the client-side code to the fired after the NavBar is scrolled to the end.
		/// </summary>
		 
		[LocalizedDescription("LD_ClientSideEvents_P_AfterMoveToEnd")]
        [Infragistics.WebUI.Design.ClientSideEventArguments( "oNavBar, oButton, oEvent" )]
        [DefaultValue("")]
		[NotifyParentProperty(true)]		
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		public string AfterMoveToEnd
		{
			get 
			{
				object oValue = this.ViewState[ "AfterMoveToEnd" ] ;
				return ( null != oValue ? (string)oValue : null );
			}
			set 
			{
				this.ViewState["AfterMoveToEnd"] = value;
			}
		}


		/// <summary>
		/// Returns or sets the client-side code to be fired before a row is inserted.
		/// </summary>
		 
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeInsertRow")]
        [Infragistics.WebUI.Design.ClientSideEventArguments( "oNavBar, oButton, oEvent" )]
        [DefaultValue("")]
		[NotifyParentProperty(true)]		
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		public string BeforeInsertRow
		{
			get 
			{
				object oValue = this.ViewState[ "BeforeInsertRow" ] ;
				return ( null != oValue ? (string)oValue : null );
			}
			set 
			{
				this.ViewState["BeforeInsertRow"] = value;
			}
		}

		/// <summary>
		/// Returns or sets the client-side code to be fired after a row is inserted.
		/// </summary>
		 
		[LocalizedDescription("LD_ClientSideEvents_P_AfterInsertRow")]
        [Infragistics.WebUI.Design.ClientSideEventArguments( "oNavBar, oButton, oEvent" )]
        [DefaultValue("")]
		[NotifyParentProperty(true)]		
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		public string AfterInsertRow
		{
			get 
			{
				object oValue = this.ViewState[ "AfterInsertRow" ] ;
				return ( null != oValue ? (string)oValue : null );
			}
			set 
			{
				this.ViewState["AfterInsertRow"] = value;
			}
		}

		/// <summary>
		/// Returns or sets the client-side code to be fired before a row is deleted.
		/// </summary>
		 
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeDeleteRow")]
        [Infragistics.WebUI.Design.ClientSideEventArguments( "oNavBar, oButton, oEvent" )]
        [DefaultValue("")]
		[NotifyParentProperty(true)]		
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		public string BeforeDeleteRow
		{
			get 
			{
				object oValue = this.ViewState[ "BeforeDeleteRow" ] ;
				return ( null != oValue ? (string)oValue : null );
			}
			set 
			{
				this.ViewState["BeforeDeleteRow"] = value;
			}
		}

		/// <summary>
		/// Returns or sets the client-side code to be fired after a row is deleted (Databased version only).
		/// </summary>
		 
		[LocalizedDescription("LD_ClientSideEvents_P_AfterDeleteRow")]
        [Infragistics.WebUI.Design.ClientSideEventArguments( "oNavBar, oButton, oEvent" )]
        [DefaultValue("")]
		[NotifyParentProperty(true)]		
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		public string AfterDeleteRow
		{
			get 
			{
				object oValue = this.ViewState[ "AfterDeleteRow" ] ;
				return ( null != oValue ? (string)oValue : null );
			}
			set 
			{
				this.ViewState["AfterDeleteRow"] = value;
			}
		}

		
		/// <summary>
		/// ToString override
		/// </summary>
		/// <returns>returns a blank string</returns>
		public override String ToString () 
		{
			// Empty text keeps the object from showing its type name wherever it is rendered as a
			// string.
			return "";
		}


		/// <summary>
		/// Internal method called by any specific ClientSideEvents instance when the ViewState "reset" method is called to re-initialize the ClientSideEvents.
		/// </summary>
		public void Reset() 
		{
			// Only the private bag is dropped and is rebuilt on next access; with a parent nothing
			// changes, because values are read from the parent's bag.
			_viewState = null;
		}

		/// <summary>
		/// copies a ClientSideEvents object to this instance (returns itself)
		/// </summary>
		public ClientSideEvents CopyFrom( ClientSideEvents passin ) 
		{
			// Copying onto itself is short-circuited and returns at once; a null argument throws
			// NullReferenceException at the first read.
			if (passin == this) 
				return this;
			// Every event script, including the move, insert and delete scripts, is copied.
			this.Click = passin.Click;
			this.Initialize = passin.Initialize;
			this.MouseOver = passin.MouseOver;
			this.MouseOut = passin.MouseOut;
			this.BeforeMoveToStart = passin.BeforeMoveToStart;
			this.AfterMoveToStart = passin.AfterMoveToStart;
			this.BeforeMoveBackward = passin.BeforeMoveBackward;
			this.AfterMoveBackward = passin.AfterMoveBackward;
			this.BeforeMovePrev = passin.BeforeMovePrev;
			this.AfterMovePrev = passin.AfterMovePrev;
			this.BeforeMoveNext = passin.BeforeMoveNext;
			this.AfterMoveNext = passin.AfterMoveNext;
			this.BeforeMoveForward = passin.BeforeMoveForward;
			this.AfterMoveForward = passin.AfterMoveForward;
			this.BeforeMoveToEnd = passin.BeforeMoveToEnd;
			this.AfterMoveToEnd = passin.AfterMoveToEnd;
			this.BeforeInsertRow = passin.BeforeInsertRow;
			this.AfterInsertRow = passin.AfterInsertRow;
			this.BeforeDeleteRow = passin.BeforeDeleteRow;
			this.AfterDeleteRow = passin.AfterDeleteRow;
			return this;
		}

		#region ViewState

		/// <summary>
		/// Set by IStateManager.TrackViewState and never cleared in this class.
		/// </summary>
		private bool isTrackingViewState;

		/// <summary>
		/// Used to inform if this instance is tracking its view state.
		/// </summary>
		protected bool IsTrackingViewState 
		{
			get
			{
				return isTrackingViewState;
			}
			set
			{
				isTrackingViewState = value;
			}
		}

		/// <summary>
		/// Saved view state of this instance.
		/// </summary>
		private StateBag _viewState;

		/// <summary>
		/// StateBag that holds view-state information for this object - Overridable. Developers can create their own ViewState which does not belog to a particular parent, allowing their nested objects to participate in ViewState caching good for when serializing controls to strings, etc' (if need be). 
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		protected StateBag ViewState
		{ 
			// With a parent, every access goes to parent.GetVS() and _viewState stays null, so
			// this instance's own save, dirty and tracking paths do nothing and persistence is
			// left to the parent.
			get 
			{
				// If we haven't keep track of state...
				if (_viewState == null) 
				{
					// Create new state bag (without case-sensitivity)
					if (this.parent==null)
					{
						// The false argument makes key lookup case-insensitive, so "click" and
						// "Click" name the same entry.
						_viewState = new StateBag(false);
						// A bag created after TrackViewState has already run must start tracking
						// here, or values set now would be left out of the next SaveViewState.
						if (this.IsTrackingViewState) 
						{
							// Track the view state
							((IStateManager)_viewState).TrackViewState();
						}
					}
						// Its easy in a control because we have it's ViewState to piggyback on
					else
						return parent.GetVS();
				}

				// Return view state
				return _viewState; 
			}
		}

		/// <summary>
		/// Set the sub-items of the ViewState to Dirty. This is necessary for picking up changes on objects that are enumerations and not TypeConverted Objects, such as Borders and Fonts.
		/// </summary>
		internal void SetDirty() 
		{
			//	The ViewState must be Tracking in order for the modified changes to be saved... but when are changes to the ViewState significant?
			//		When they are different from the value saved in the ViewState.
			// 
			//		When you get a StateItem, and you know that you are about to change it's value, you must set it dirty explicitely... and this will only work if the 
			//		ViewState is being tracked. This is the only way to set IsDirty to true in the StateItem.

			if (_viewState!=null)
			{
				// Only keys already in the private bag are marked; before the bag exists, or with
				// a parent, this does nothing.
				ICollection items = _viewState.Keys;
				//If we're already being tracked we need to set each item's isDirty property to force the new value to be saved... 
				foreach ( string item in items) 
				{
					// Marking each key dirty makes SaveViewState include values that were set
					// before tracking began, which it would otherwise skip.
					_viewState.SetItemDirty(item, true);
				}
			}
		}

		#region IStateManager Members

		/// <summary>
		/// Exposes the protected flag through the interface explicitly, so outside callers see it
		/// only as IStateManager.
		/// </summary>
		bool IStateManager.IsTrackingViewState 
		{
			get
			{
				return IsTrackingViewState;
			}
		}

		/// <summary>
		/// A null saved state is ignored, leaving current values as they are.
		/// </summary>
		void IStateManager.LoadViewState( object savedState )
		{
			// And call LoadViewState for each saved StateBag
			if (savedState != null)
			{
				// This will call the method the very generally implemented by StateBag... which is simply a wrapper for
				// LoadViewStateRecursive
				((IStateManager)ViewState).LoadViewState(savedState);
			}
		}
		/// <summary>
		/// Returns null whenever no private bag was ever created, including every instance that has
		/// a parent.
		/// </summary>
		object IStateManager.SaveViewState() 
		{
			object savedState = null;

			// Save Attributes
			if (_viewState != null) 
			{
				// StateBag saves only dirty items, so values set before TrackViewState are missing
				// here unless SetDirty ran.
				savedState = ((IStateManager)_viewState).SaveViewState();

				// we only want the ViewState if changes are noted.   This provides a mechanism
				// for saving viewstate when we change a property, then removing it to its default value
				// (property change), but still have the original "saved viewstate" being preserved (must re-evaluate
				// viewstate changes when we set property values... thus returning true when there is no actual "change" 
				// to viewstate to this component)
				return (savedState);
			}
			return null;
		}
		/// <summary>
		/// The flag is set first so a bag created later by the ViewState getter also begins
		/// tracking.
		/// </summary>
		void IStateManager.TrackViewState() 
		{
			IsTrackingViewState = true;

			// An existing private bag is switched to tracking now; from here on each set marks its
			// entry dirty.
			if (_viewState != null)
				((IStateManager)_viewState).TrackViewState();
		}

		#endregion
		#endregion
	}
}
