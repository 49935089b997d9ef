using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI.Design;

using Infragistics.WebUI.Design;
using Infragistics.WebUI.WebControls;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.WebSchedule
{
	/// <summary>
	/// <see cref="WebCalendarView"/></summary>
	/// <remarks>
	/// <para class="body">Upon RenderDay, onNavigate, onInitialize, and onSelect events of the WebCalendarView, the feagures described below can be used from your client side code. In all the functions, oCalendarView provides reference to the Igtbl_WebCalendarView javascript object containing the Web CalendarView spec. 
	/// Events are fired from client side script. Event handler can be specified in the namespace declaration using JavaScript attribute or default handler can be used.</para>
	/// </remarks>
	public class WebCalendarViewClientEvents : SmartClientEvents 
	{
		/// <summary>
		/// This constructor is internal, so instances are only created inside this assembly. The
		/// owner and the view state tracking flag are passed unchanged to SmartClientEvents.
		/// </summary>
		internal WebCalendarViewClientEvents( object owner, bool trackViewState ) : base( owner, trackViewState ) { }

		/// <summary>
		/// The position of each name is its index in the property accessors below: Initialize uses
		/// 0 and MouseUp uses 6. Reordering, inserting or removing an entry changes which property
		/// reads and writes which key, so the indexes in every accessor must be updated with it.
		/// The same array is also the list returned by GetClientEventNameList, so any entry added
		/// here becomes part of that list.
		/// </summary>
		private static readonly string[] clientNames = new string[]{ "initialize", "navigate", "renderday", "click", "dblclick", "mousedown", "mouseup" };

		/// <summary>
		///     <b>Syntax:</b> function <i><b>&lt;function_name&gt;</b></i> (oCalendarView)</summary>
		/// <remarks>
		/// <p>The <b>initialize</b> event is fired after web month calendar has completely rendered.</p>
		/// </remarks>
		[ LocalizedDescription("LC_WebCalendarViewClientEvents_P_Initialize") ]
		[ ClientSideEventArgumentsAttribute( "oCalendarView" ) ]
		[ DefaultValue("") ]
		[ NotifyParentProperty(true) ]
		[ Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public string Initialize
		{
			// The fallback is string.Empty, which matches DefaultValue(""). This keeps an unset
			// handler equal to the default the designer compares against, so the getter never
			// returns null when nothing was stored.
			get		{ return this.GetValue( clientNames[0], string.Empty ); }
			// The value is stored under the same key the getter reads. Both accessors must use the
			// same index, or a value that is set would not be read back.
			set		{ this.SetValue( clientNames[0], value ); }
		}	

		/// <summary>
		///     <b>Syntax:</b> function <i><b>&lt;function_name&gt;</b></i> (oCalendarView, oEvent, date)</summary>
		/// <remarks>
		/// <p>Upon <i>click</i> event on the navigation buttons the date of the first cell in the calendar control will be evaluated based on the calendar type and passes to the callback function. For the year cal type all 12 month will be passed as array.</p>
		/// </remarks>
		[ LocalizedDescription("LC_WebCalendarViewClientEvents_P_Navigate") ]
		[ ClientSideEventArgumentsAttribute( "oCalendarView, oEvent, date" ) ]
		[ DefaultValue("") ]
		[ NotifyParentProperty(true) ]
		[ Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public string Navigate
		{
			// Index 1 is "navigate". The handler's argument list is declared separately in
			// ClientSideEventArgumentsAttribute and is not derived from this key.
			get		{ return this.GetValue( clientNames[1], string.Empty ); }
			set		{ this.SetValue( clientNames[1], value ); }
		}

		/// <summary>
		///     <b>Syntax:</b> function <i><b>&lt;function_name&gt;</b></i> (oCalendarView, oEvent, day)</summary>
		/// <remarks>
		/// <p>If the property is set user will be able to customize the appearance and the content of any visible day in the calendar.</p>
		/// </remarks>
		[ LocalizedDescription("LC_WebCalendarViewClientEvents_P_RenderDay") ]
		[ ClientSideEventArgumentsAttribute( "oCalendarView, oEvent, day" ) ]
		[ DefaultValue("") ]
		[ NotifyParentProperty(true) ]
		[ Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public string RenderDay
		{
			// Index 2 is "renderday". The key is all lowercase, while the property is named
			// RenderDay.
			get		{ return this.GetValue( clientNames[2], string.Empty ); }
			set		{ this.SetValue( clientNames[2], value ); }
		}
			

		/// <summary>
		///     <b>Syntax:</b> function <i><b>&lt;function_name&gt;</b></i> (oCalendarView, oEvent, element)</summary>
		/// <remarks>
		/// <p>The <b>Click</b> event is not cancelable. It is fired after a mouse button is clicked (pressed and released) over the control. The click event provides information about the Web CalendarView and the element clicked</p>
		/// <p>Parameter <i>oCalendarView</i> provides reference to the igMonthCal_Object containing the Web controll spec</p>
		/// <p>Parameter <i>element</i> provides reference to the element clicked (clientside element object)</p>
		/// <p>Parameter <i>oEvent</i> provides reference to the event object stadard cancel bubble and return value properties can be set to cancel event buble</p>
		/// </remarks>
		[ LocalizedDescription("LC_WebCalendarViewClientEvents_P_Click") ]
		[ ClientSideEventArgumentsAttribute( "oCalendarView, oEvent, element" ) ]
		[ DefaultValue("") ]
		[ NotifyParentProperty(true) ]
		[ Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public string Click
		{
			// Index 3 is "click". Click and DblClick take the same three arguments and differ only
			// in their key.
			get		{ return this.GetValue( clientNames[3], string.Empty ); }
			set		{ this.SetValue( clientNames[3], value ); }
		}

		/// <summary>
		///     <b>Syntax:</b> function <i><b>&lt;function_name&gt;</b></i> (oCalendarView, oEvent, element)</summary>
		/// <remarks>
		/// <p>The <b>DblClick</b> event is not cancelable. It is fired after a mouse button is double clicked (pressed, released and pressed again) over the control. The dblclick event provides information about the Web CalendarView and the element clicked</p>
		/// <p>Parameter <i>oCalendarView</i> provides reference to the igMonthCal_Object containing the Web controll spec</p>
		/// <p>Parameter <i>element</i> provides reference to the element dblclicked (clientside element object)</p>
		/// <p>Parameter <i>oEvent</i> provides reference to the event object stadard cancel bubble and return value properties can be set to cancel event buble</p>
		/// </remarks>
		[ LocalizedDescription("LC_WebCalendarViewClientEvents_P_DblClick") ]
		[ ClientSideEventArgumentsAttribute( "oCalendarView, oEvent, element" ) ]
		[ DefaultValue("") ]
		[ NotifyParentProperty(true) ]
		[ Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public string DblClick
		{
			// Index 4 is "dblclick". Keep it distinct from "click" at index 3, or the two
			// properties would share one stored value.
			get		{ return this.GetValue( clientNames[4], string.Empty ); }
			set		{ this.SetValue( clientNames[4], value ); }
		}

		/// <summary>
		///     <b>Syntax:</b> function <i><b>&lt;function_name&gt;</b></i> (oCalendarView, oEvent, element)</summary>
		/// <remarks>
		/// <p class="body">The <b>mousedown</b> event is fired for the control when the Web CalendarView or the overflow div element is clicked <b>and</b> the mouse button is pressed.</p>
		/// <p class="body">Parameter <i>oCalendarView</i> provides reference to the igCalendar_Object containing the Web Calendar spec</p>
		/// <p class="body">Parameter <i>element</i> provides reference to the element mouse is down. For WebCalendarView and event bubbles up to it this property is set to null</p>
		/// <p class="body">Parameter <i>oEvent</i> provides reference to the event object stadard cancel bubble and return value properties can be set to cancel event</p>
		/// </remarks>
		[ LocalizedDescription("LC_WebCalendarViewClientEvents_P_MouseDown") ]
		[ ClientSideEventArgumentsAttribute( "oCalendarView, oEvent, element" ) ]
		[ DefaultValue("") ]
		[ NotifyParentProperty(true) ]
		[ Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public string MouseDown
		{
			// Index 5 is "mousedown". It is paired with MouseUp at index 6, and both take the same
			// arguments.
			get		{ return this.GetValue( clientNames[5], string.Empty ); }
			set		{ this.SetValue( clientNames[5], value ); }
		}

		/// <summary>
		///     <b>Syntax:</b> function <i><b>&lt;function_name&gt;</b></i> (oCalendarView, oEvent, element)</summary>
		/// <remarks>
		/// <p class="body">The <b>mouseup</b> event is fired for the control when the mouse is over the control <b>and</b> the mouse button is released.</p>
		/// <p class="body">Parameter <i>oCalendarView</i> provides reference to the igCalendar_Object containing the Web Calendar spec</p>
		/// <p class="body">Parameter <i>element</i> provides reference to the element mouse is up. For WebCalendarView and event bubbles up to it this property is set to null</p>
		/// <p class="body">Parameter <i>oEvent</i> provides reference to the event object stadard cancel bubble and return value properties can be set to cancel event</p>
		/// </remarks>
		[ LocalizedDescription("LC_WebCalendarViewClientEvents_P_MouseUp") ]
		[ ClientSideEventArgumentsAttribute( "oCalendarView, oEvent, element" ) ]
		[ DefaultValue("") ]
		[ NotifyParentProperty(true) ]
		[ Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public string MouseUp
		{
			// Index 6 is "mouseup", the last entry in clientNames. An index past the end of the
			// array would throw IndexOutOfRangeException when this property is accessed.
			get		{ return this.GetValue( clientNames[6], string.Empty ); }
			set		{ this.SetValue( clientNames[6], value ); }
		}


		#region SmartClientEvents Overrides

		/// <summary>
		/// Gets the list of client event names
		/// </summary>
		protected override string[] GetClientEventNameList( )
		{
			// This returns the shared static array itself, not a copy. Writing into the returned
			// array changes the keys that every instance of this class uses for its accessors.
			return clientNames;
		}

		#endregion
	}
}
