using System;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.WebControls;
using System.Drawing.Design;
using System.ComponentModel;

namespace Infragistics.WebUI.WebSchedule
{
	///<summary>
	///Contains a collection of client events.
	///</summary>
	public partial class WebMonthViewClientEvents : SmartClientEvents
	{
		#region Constructor

		/// <summary>
		/// The owner and view-state flag are passed straight to SmartClientEvents, which holds the
		/// handler names set through the properties below.
		/// </summary>
		internal WebMonthViewClientEvents( object owner, bool trackViewState ) : base( owner, trackViewState ) { }

		#endregion Constructor

		#region Properties
		#region Initialize

		/// <summary>
		/// <p class="body">Represents the name of the JavaScript function to invoke when the <b>WebMonthView</b> is initialized.</p>
		/// </summary>
		[ LocalizedDescription("LD_WebMonthViewClientEvents_P_Initialize") ]
		[ Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)), ClientSideEventArguments("oMonthView") ]
		[ NotifyParentProperty(true), DefaultValue("") ]
		public string Initialize 
		{ 
			// An unset handler reads back as an empty string, matching the DefaultValue of "" so
			// the designer does not persist it.
			get { return  GetValue( clientNames[(int)EventIndexes.Initialize], string.Empty ); } 
			// The key comes from clientNames by enum position, so the EventIndexes order must
			// match the array order exactly.
			set { SetValue( clientNames[(int)EventIndexes.Initialize], value );  }
		}

		#endregion Initialize
		#region NavigateNext

		/// <summary>
		/// <p class="body">Represents the name of the JavaScript function to invoke when the user navigates to the next month.</p>
		/// </summary>
		[ LocalizedDescription("LD_WebMonthViewClientEvents_P_NavigateNext") ]
		[ Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)), ClientSideEventArguments("oMonthView, oEvent, numberOfMonths") ]
		[ NotifyParentProperty(true), DefaultValue("") ]
		public string NavigateNext 
		{ 
			// Handlers receive the month view, the event object and the number of months moved, as
			// declared in ClientSideEventArguments.
			get { return  GetValue( clientNames[(int)EventIndexes.NavigateNext], string.Empty ); } 
			set { SetValue( clientNames[(int)EventIndexes.NavigateNext], value );  }
		}

		#endregion NavigateNext
		#region NavigatePrevious

		/// <summary>
		/// <p class="body">Represents the name of the JavaScript function to invoke when the user navigates to the previous month.</p>
		/// </summary>
		[ LocalizedDescription("LD_WebMonthViewClientEvents_P_NavigatePrevious") ]
		[ Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)), ClientSideEventArguments("oMonthView, oEvent, numberOfMonths") ]
		[ NotifyParentProperty(true), DefaultValue("") ]
		public string NavigatePrevious 
		{ 
			// Same arguments as NavigateNext; only the client key differs.
			get { return  GetValue( clientNames[(int)EventIndexes.NavigatePrevious], string.Empty ); } 
			set { SetValue( clientNames[(int)EventIndexes.NavigatePrevious], value );  }
		}

		#endregion NavigatePrevious
		#region Click

		/// <summary>
		/// <p class="body">Returns/sets the name of the JavaScript function to invoke when the <b>WebMonthView</b> control is clicked.</p>
		/// </summary>
		[ LocalizedDescription("LD_WebMonthViewClientEvents_P_Click") ]
		[ Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)), ClientSideEventArguments("oMonthView, oEvent, element") ]
		[ DefaultValue(""), NotifyParentProperty(true) ]
		public string Click 
		{ 
			// Click, DblClick, MouseDown and MouseUp all pass the element under the pointer as the
			// third argument.
			get { return  GetValue( clientNames[(int)EventIndexes.Click], string.Empty ); } 
			set { SetValue( clientNames[(int)EventIndexes.Click], value );  }
		}

		#endregion Click
		#region DblClick

		/// <summary>
		/// <p class="body">Returns/sets the name of the JavaScript function to invoke when the <b>WebMonthView</b> control is double-clicked.</p>
		/// </summary>
		[ LocalizedDescription("LD_WebMonthViewClientEvents_P_DblClick") ]
		[ Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)), ClientSideEventArguments("oMonthView, oEvent, element") ]
		[ NotifyParentProperty(true), DefaultValue("") ]
		public string DblClick 
		{ 
			get { return  GetValue( clientNames[(int)EventIndexes.DblClick], string.Empty ); } 
			set { SetValue( clientNames[(int)EventIndexes.DblClick], value );  }
		}

		#endregion DblClick
		#region MouseDown

		/// <summary>
		/// <p class="body">Returns/sets the name of the JavaScript function to invoke when a mouse button is down in the <b>WebMonthView</b> control.</p>
		/// </summary>
		[ LocalizedDescription("LD_WebMonthViewClientEvents_P_MouseDown") ]
		[ Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)), ClientSideEventArguments("oMonthView, oEvent, element") ]
		[ NotifyParentProperty(true), DefaultValue("") ]
		public string MouseDown 
		{ 
			get { return  GetValue( clientNames[(int)EventIndexes.MouseDown], string.Empty ); } 
			set { SetValue( clientNames[(int)EventIndexes.MouseDown], value );  }
		}

		#endregion MouseDown
		#region MouseUp

		/// <summary>
		/// <p class="body">Returns/sets the name of the JavaScript function to invoke when a mouse button is released in the <b>WebMonthView</b> control.</p>
		/// </summary>
		[ LocalizedDescription("LD_WebMonthViewClientEvents_P_MouseUp") ]
		[ Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)), ClientSideEventArguments("oMonthView, oEvent, element") ]
		[ NotifyParentProperty(true), DefaultValue("") ]
		public string MouseUp 
		{ 
			get { return  GetValue( clientNames[(int)EventIndexes.MouseUp], string.Empty ); } 
			set { SetValue( clientNames[(int)EventIndexes.MouseUp], value );  }
		}

		#endregion MouseUp
		#endregion Properties
		#region Methods
		#region Private Methods

		/// <summary>
		/// These lower-case names are the keys rendered to the client, and their order is the index
		/// order used by every property above. Inserting a name anywhere but the end shifts every
		/// later event onto the wrong handler.
		/// </summary>
		private static readonly string[] clientNames = new string[]{ "initialize",
																	 "navigatenext",
																	 "navigateprevious",
																	 "click", 
																	 "dblclick", 
																	 "mousedown", 
																	 "mouseup"
																   };

		#endregion Private Methods
		#region Protected/Internal Methods

		/// <summary>
		/// Returns the tag to use when rendering the corresponding SmartClientProperty objects.
		/// </summary>
		/// <returns>The tag to use when rendering the corresponding SmartClientProperty objects.</returns>
		protected override string[] GetClientEventNameList( )
		{
			// The same shared array is returned on every call, so callers must not modify it.
			return clientNames;
		}

		#endregion Protected/Internal Methods
		#endregion Methods
	}

}
