/*
 * Provides a week-view schedule control bound to WebScheduleInfo, plus a holder for its
 * client-side event handler names. Server, callback and design-time rendering all go through a
 * WebWeekViewRenderer that EnsureRenderer creates on demand. A postback whose argument starts with
 * "Next" or "Prev" moves the active day by seven days and sets one end of the frame interval, and
 * only then calls the base postback handling. Styles and client events are sub-objects created on
 * first read and stored with SetSubObject, so CreateSubObject and property reads hand back the
 * same instance.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.WebControls;
using Infragistics.WebUI.Design;
using Style = Infragistics.WebUI.Shared.Style;
using Infragistics.WebUI.Shared.Render;
using System.Collections;

namespace Infragistics.WebUI.WebSchedule
{
	[LicenseProvider(typeof(UltraLicenseProvider)), DefaultProperty("WebScheduleInfoID"),
	DefaultEvent(""), Designer("Infragistics.WebUI.WebSchedule.Design.WebWeekViewDesigner,Pelvalio.WebUI.WebSchedule.v6.3.Design, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb"),
	ToolboxData("<{0}:WebWeekView runat='server'></{0}:WebWeekView>"),
	ParseChildren(true), UltraLicense("WebWeekView")]
	public class WebWeekView : DayOrientedScheduleView, ISmartCallbackRender
	{
		/// <summary>
		/// Both file-name constants serve as the constructor's defaults and as the DefaultValue
		/// attributes on the overridden file-name properties, so the two uses stay equal.
		/// </summary>
		private const string DefaultJavaScriptFileName = "";		
		private const string DefaultStyleSheetFileName = "";

		private const string FirstVisibleDayId = "FirstVisibleDay";
		/// <summary>
		/// Returned by AppointmentFormatString when no value is stored, and also named in its
		/// DefaultValue attribute; changing one use without the other would make the designer
		/// persist the default.
		/// </summary>
		private const string DefaultAppointmentFormatString = "<START_DATE_TIME> - <END_DATE_TIME>&nbsp;<REMINDER_IMAGE>&nbsp;<RECURRENCE_IMAGE>&nbsp;<VARIANCE_IMAGE>&nbsp;<SUBJECT> (<LOCATION>)";
		private const string WeekViewFrameStyleId = "WeekViewFrame";
		/// <summary>
		/// Key for the day-area style; CreateSubObject compares against it and the
		/// WeekViewDayAreaStyle getter stores under it, so both must use this same constant.
		/// </summary>
		private const string WeekViewDayAreaStyleId = "DayArea";

		#region Construnction

		/// <summary>
		/// Fills inherited fields with the script registration key and the embedded resource name
		/// of the client script; the file-name defaults come from the constants above.
		/// </summary>
		public WebWeekView()
		{
			this.clientScriptRegisterKey = "ig_webweekview"; //OPTIONAL
			this.defaultJavaScriptFileName = DefaultJavaScriptFileName; //OPTIONAL
			this.defaultStyleSheetFileName = DefaultStyleSheetFileName; //OPTIONAL
			this.javaScriptFile = "ig_webweekview.js";
			this.resourceJavaScript = "Infragistics.WebUI.WebSchedule.js.ig_webweekview.js";
		}

		#endregion

		/// <summary>
		/// Creates the style with the control's current view-state tracking flag and initializes it
		/// under the frame style id.
		/// </summary>
		protected override System.Web.UI.WebControls.Style CreateControlStyle()
		{
			//make weekview styles part of control hierarchy
			Style style = new Style(IsTrackingViewState);
			InitializeStyle(WeekViewFrameStyleId, style);
			return style;
		}

		/// <summary>
		/// When the base asks for a sub-object by id, the day-area id is answered through the
		/// WeekViewDayAreaStyle getter, which creates and stores the style if needed; every other
		/// id goes to the base.
		/// </summary>
		protected override IStateManager CreateSubObject(string id)
		{
			if (id == WeekViewDayAreaStyleId)
				return WeekViewDayAreaStyle;
			else
				return base.CreateSubObject(id);
		}

		/// <summary>
		/// The argument is matched by prefix, so any argument starting with "Next" or "Prev"
		/// navigates, and any other argument only reaches the base handler. A null argument throws
		/// before the base is called.
		/// </summary>
		protected override void OnRaisePostBackEvent(string eventArgument)
		{
			if (eventArgument.StartsWith("Next"))
				this.MoveNextWeek();
			else if (eventArgument.StartsWith("Prev"))
				this.MovePrevWeek();

			// Called after the week has been moved, for every argument.
			base.OnRaisePostBackEvent(eventArgument);
		}

		protected override SmartRenderer CreateRenderer()
		{
			return new WebWeekViewRenderer(this);
		}

		/// <summary>
		/// Under Atlas the control only bumps the registered-control counter on WebScheduleInfo and
		/// skips the base prerender; during a schedule callback it skips prerender entirely.
		/// </summary>
		protected override void OnPreRender(EventArgs e)
		{
			if (this.WebScheduleInfo._IsAtlas)
			{
				WebScheduleInfo._AtlasRegisterdControlsCount++;
				return;
			}
			
			if (this.WebScheduleInfo.IsCallBack)
				return;

			this.EnsureRenderer();
			base.OnPreRender( e );

		}

		/// <summary>
		/// Outside design mode the order is fixed: contents, then the control-creation script
		/// (handed to WebScheduleInfo under Atlas, written by the renderer otherwise), then the
		/// post data field. In design mode only the contents are written, and with no renderer
		/// nothing is written.
		/// </summary>
		protected override void RenderContents( HtmlTextWriter writer )
		{
			this.EnsureRenderer();
			if( this.renderer != null )
				if( this.IsDesignMode == false )
				{
					this.renderer.RenderContents( writer );

					// Inside a callback, WebScheduleInfo also gets this writer so it can ensure
					// its own control-creation output.
					if (Shared.Util.ClientScript.IsInsideOfCallBack(this))
						this.WebScheduleInfo.EnsureRenderControlCreate(writer);

					if (this.WebScheduleInfo._IsAtlas)
						this.WebScheduleInfo.EnsureAtlasRendererControlCreate(((WebWeekViewRenderer)this.renderer).RenderControlScript("WebWeekView").ToString(), false);
					else
						this.renderer.RenderControlCreate( null, "WebWeekView" );

					this.renderer.RenderPostDataField( writer );
				}
				else
					this.renderer.RenderContents( writer );
		}

		#region StyleSheetFileName

		/// <summary>
		/// Overridden only to attach a DefaultValue that matches the constructor default; get and
		/// set pass straight to the base.
		/// </summary>
		[
		DefaultValue(DefaultStyleSheetFileName)
		]
		public override string StyleSheetFileName{ get { return base.StyleSheetFileName; } set { base.StyleSheetFileName = value; } }

		#endregion

		#region JavaScriptFileName

		/// <summary>
		/// Same as StyleSheetFileName, for the script file name.
		/// </summary>
		[
		DefaultValue(DefaultJavaScriptFileName)
		]
		public override string JavaScriptFileName{ get { return base.JavaScriptFileName; } set { base.JavaScriptFileName = value; } }

		#endregion

		#region Style properties

		[
		LocalizedDescription("LC_WebWeekView_P_WeekViewDayAreaStyle"),
		NotifyParentProperty(true),			
		PersistenceMode(PersistenceMode.InnerProperty),
		TypeConverter(typeof(ExpandableObjectConverter))
		]
		public Style WeekViewDayAreaStyle
		{
			// Created on first read, initialized under the day-area id and stored, so later reads
			// and CreateSubObject return this same instance.
			get
			{
				Style style = GetSubObject(WeekViewDayAreaStyleId) as Style;
				if (style == null)
				{
					style = new Style();
					InitializeStyle(WeekViewDayAreaStyleId, style);
					SetSubObject(WeekViewDayAreaStyleId, style);
				}
				return style;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeWeekViewDayAreaStyle()
		{
			// Reads the stored style without going through the property, so the serialization
			// check never creates a style.
			return (Infragistics.WebUI.Shared.Style.HasData(GetSubObject(WeekViewDayAreaStyleId) as Style));
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetWeekViewDayAreaStyle()
		{
			// Resets only a style that already exists and then updates the designer; reading the
			// property here would create a style just to clear it.
			Style style = GetSubObject(WeekViewDayAreaStyleId) as Style;
			if (style != null)
			{
				style.Reset();
				UpdateDesigner(WeekViewDayAreaStyleId);
			}
		}

		#endregion

		protected override string ControlPrefix
		{
			get	{ return "igwv_"; }
		}

		#region ClientEvents 

		[
		TypeConverter(typeof(ExpandableObjectConverter)),
		PersistenceMode(PersistenceMode.InnerProperty),
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LC_WebDayView_P_ClientEvents")
		]
		public WebWeekViewClientEvents ClientEvents
		{
			get
			{
				// Same pattern as the day-area style: created with the current tracking flag,
				// owned by this control and stored under "ClientEvents".
				WebWeekViewClientEvents clientEvents = this.GetSubObject( "ClientEvents" ) as WebWeekViewClientEvents;
				if( clientEvents == null )
				{
					clientEvents = new WebWeekViewClientEvents( this, this.IsTrackingViewState );
					this.SetSubObject( "ClientEvents", clientEvents );
				}
				return clientEvents;
			}
		}

		#endregion

		#region AppointmentFormatString 

		[
		DefaultValue(DefaultAppointmentFormatString),
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LC_WebScheduleView_P_AppointmentFormatString")
		]
		public string AppointmentFormatString
		{
			// Falls back to the format string constant when nothing is stored under
			// AppointmentFormatStringId.
			get { return this.GetValue( AppointmentFormatStringId, DefaultAppointmentFormatString ); }
			set { this.SetValue( AppointmentFormatStringId, value ); }
		}

		#endregion

		#region AppointmentTooltipFormatString 

		[
		DefaultValue("<START_DATE_TIME> - <END_DATE_TIME><NEW_LINE><SUBJECT><NEW_LINE>(<LOCATION>)"),
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LC_WebScheduleView_P_AppointmentTooltipFormatString")
		]
		public string AppointmentTooltipFormatString
		{
			get { return this.GetValue( AppointmentTooltipFormatStringId, DefaultAppointmentTooltipFormatString ); }
			set { this.SetValue( AppointmentTooltipFormatStringId, value ); }
		}

		#endregion

		/// <summary>
		/// Finds the first day of the active week, sets the frame end to two weeks after it and
		/// moves the active day one week on. Example: first day Monday (1), active day Wednesday
		/// (3): the week starts at the active day minus 2, end is that plus 7, and
		/// FrameInterval.EndDate becomes the week start plus 14.
		/// </summary>
		private void MoveNextWeek()
		{
			SmartDate date = new SmartDate();
			// A Default (7) first day is replaced by the culture-resolved day, and Sunday (0) is
			// then treated as Monday (1).
			double firstDayOfWeek = (double)this.WebScheduleInfo.FirstDayOfWeek;
			// Weekday of the UTC active day, 0 for Sunday through 6 for Saturday.
			double activeDayOfWeek = (double)this.WebScheduleInfo.ActiveDayUtc.DayOfWeek;
			if (firstDayOfWeek == (double)FirstDayOfWeek.Default)
				firstDayOfWeek = (int)this.WebScheduleInfo.FirstDayOfWeekResolved;
			if (firstDayOfWeek == 0)
				firstDayOfWeek = 1;

			// get the date of the page first dayof week
			if (activeDayOfWeek == firstDayOfWeek)
				date = this.WebScheduleInfo.ActiveDayUtc;
			else if (activeDayOfWeek < firstDayOfWeek)
				date = this.WebScheduleInfo.ActiveDayUtc.AddDays(-(7 - (firstDayOfWeek - activeDayOfWeek)));
			else
				date = this.WebScheduleInfo.ActiveDayUtc.AddDays(-(activeDayOfWeek - firstDayOfWeek));

			// date now holds the week's first day; for example, an active Sunday (0) with first
			// day Monday (1) takes the middle branch, 7 - (1 - 0) = 6 days back, the preceding
			// Monday.
			SmartDate end = date.AddDays(7);

			// Only the end of the frame is set here; its start is left unchanged.
			this.WebScheduleInfo.FrameInterval.EndDate = end.AddDays(7);

			// Moves by exactly seven days, so the weekday stays the same.
			this.WebScheduleInfo.ActiveDayUtc = this.WebScheduleInfo.ActiveDayUtc.AddDays(7);
		}

		/// <summary>
		/// Mirror of MoveNextWeek: same week-start calculation, then the frame start is set one
		/// week before the week's first day and the active day moves back seven days. Example:
		/// first day Monday, active Wednesday: the week starts at the active day minus 2, so
		/// FrameInterval.StartDate becomes the active day minus 9.
		/// </summary>
		private void MovePrevWeek()
		{
			SmartDate date = new SmartDate();

			double firstDayOfWeek = (double)this.WebScheduleInfo.FirstDayOfWeek;
			double activeDayOfWeek = (double)this.WebScheduleInfo.ActiveDayUtc.DayOfWeek;
			if (firstDayOfWeek == (double)FirstDayOfWeek.Default)
				firstDayOfWeek = (int)this.WebScheduleInfo.FirstDayOfWeekResolved;
			if (firstDayOfWeek == 0)
				firstDayOfWeek = 1;

			// get the date of the page first dayof week
			if (activeDayOfWeek == firstDayOfWeek)
				date = this.WebScheduleInfo.ActiveDayUtc;
			else if (activeDayOfWeek < firstDayOfWeek)
				date = this.WebScheduleInfo.ActiveDayUtc.AddDays(-(7 - (firstDayOfWeek - activeDayOfWeek)));
			else
				date = this.WebScheduleInfo.ActiveDayUtc.AddDays(-(activeDayOfWeek - firstDayOfWeek));

			SmartDate start = date.AddDays(-7);

			// Only the start of the frame is set; its end is left unchanged.
			this.WebScheduleInfo.FrameInterval.StartDate = start;

			this.WebScheduleInfo.ActiveDayUtc = this.WebScheduleInfo.ActiveDayUtc.AddDays(-7);
		}
		/// <summary>
		/// Spans 28 days in UTC, from 21 days before the active day to 7 days after it, and always
		/// returns true.
		/// </summary>
		protected override bool SetFrameInterval(FrameInterval frameInterval)
		{
			frameInterval.StartDateUTC = this.WebScheduleInfo.ActiveDayUtc.AddDays(-21);
			frameInterval.EndDateUTC = this.WebScheduleInfo.ActiveDayUtc.AddDays(7);
			return true;
		}

	    /// <summary>
	    /// An empty name or the default embedded sheet name yields the default sheet name; any
	    /// other name yields null. Example: "" gives the default name, "custom.css" gives null.
	    /// </summary>
	    protected override string GetResourceCss(string cssStyleSheetName)
	    {
	        if (cssStyleSheetName.Length > 0 && !"Infragistics.WebUI.WebSchedule.ResCss.Default.ig_webweekview.css".Equals(cssStyleSheetName))
	            return null;
	        return "Infragistics.WebUI.WebSchedule.ResCss.Default.ig_webweekview.css";
	    }

		#region ISmartCallbackRender Members

        /// <summary>
        /// This method is called by the SmartCallbackRenderer and should generate an HTML fragment representing
        /// the desired contents of the container that is being targeted. As examples, the call back context
        /// could hold information about which area should be updated (like the next top toolbar, for example)
        /// and how often (every few seconds).  When this method is called, the call back context could be inspected
        /// to determine what should be rendered and the result could written to the passed in StringWriter.
        /// </summary>
        /// <param name="context">A <see cref="Hashtable"/> holding the call back context</param>
        /// <returns>A StringWriter object containing the results of the call back.</returns>
		public StringWriter Render(Hashtable context)
		{
			// A missing operation key casts to null and matches no case, as does any unknown
			// operation, so an empty writer is returned.
			string operation = (string)context["operation"];
			StringWriter stringWriter = new StringWriter();
			
			switch (operation)
			{
				// Localized operation names with no leading space seem to be a problem, so they
				// are hardcoded.
				case "Navigate":
				case "ActiveDaySync":
				case "ActivityUpdate":
					{
						HtmlTextWriter writer = new HtmlTextWriter(stringWriter);
						// OnPreRender returns early during schedule callbacks, so this path
						// creates the renderer and sets up fixed image names and styles itself
						// before rendering.
						this.EnsureRenderer();
						this.SetupFixedImageNames();
						
						((WebWeekViewRenderer)this.renderer).initStyles(this.Styles);
						this.renderer.RenderContents(writer);
						string s = stringWriter.ToString();
						// A fresh writer is used so that the returned writer holds only the
						// stripped text.
						stringWriter = new StringWriter();
						// Strips the outermost element's tags and keeps its inner HTML: everything
						// through the first '>' and from the last '<' on is removed. Example:
						// "<div id=x><b>A</b></div>" becomes "<b>A</b>".
						int index = s.IndexOf(">");
						s = s.Remove(0, index + 1);
						index = s.LastIndexOf("<");
						s = s.Remove(index, s.Length - index);
						stringWriter.Write(s);
					}
					break;
			}

			return stringWriter;
		}

		#endregion
	}


	/// <summary>
	/// Holds client handler strings keyed by event name; each property reads and writes the
	/// clientNames entry at its own index, and GetClientEventNameList returns that same array, so
	/// the array order must match the property indices.
	/// </summary>
	public class WebWeekViewClientEvents : SmartClientEvents
	{
		private static readonly string[] clientNames = new string[] { "initialize", "navigatenext", "navigateprevious", "click", "dblclick", "mousedown", "mouseup" };
		/// <summary>
		/// Internal, so code outside the assembly gets instances only through
		/// WebWeekView.ClientEvents.
		/// </summary>
		internal WebWeekViewClientEvents( object owner, bool trackViewState ) : base( owner, trackViewState ) {}

		#region Initialize Event
		[NotifyParentProperty(true),
		LocalizedDescription("LC_WebWeekViewClientEvents_P_Initialize"),
		ClientSideEventArgumentsAttribute("oWeekView"),
		Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),
		DefaultValue("")
		]
		public string Initialize
		{
			// An unset handler reads as an empty string, which matches the DefaultValue attribute.
			get { return this.GetValue(WebWeekViewClientEvents.clientNames[0], string.Empty); }
			set { this.SetValue(WebWeekViewClientEvents.clientNames[0], value); }
		}
		#endregion

		#region NavigateNext Event
		[NotifyParentProperty(true),
		LocalizedDescription("LC_WebWeekViewClientEvents_P_NavigateNext"),
		ClientSideEventArgumentsAttribute("oWeekView, oEvent, numberOfDays"),
		Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),
		DefaultValue("")
		]
		public string NavigateNext
		{
			// Index 1, the "navigatenext" entry.
			get { return this.GetValue(WebWeekViewClientEvents.clientNames[1], string.Empty); }
			set { this.SetValue(WebWeekViewClientEvents.clientNames[1], value); }
		}
		#endregion

		#region NavigatePrevious Event
		[NotifyParentProperty(true),
		LocalizedDescription("LC_WebWeekViewClientEvents_P_NavigatePrevious"),
		ClientSideEventArgumentsAttribute("oWeekView, oEvent, numberOfDays"),
		Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),
		DefaultValue("")
		]
		public string NavigatePrevious
		{
			// Index 2, the "navigateprevious" entry.
			get { return this.GetValue(WebWeekViewClientEvents.clientNames[2], string.Empty); }
			set { this.SetValue(WebWeekViewClientEvents.clientNames[2], value); }
		}
		#endregion

		#region Click Event
		[NotifyParentProperty(true),
		LocalizedDescription("LC_WebWeekViewClientEvents_P_Click"),
		ClientSideEventArgumentsAttribute("oWeekView, oEvent, element"),
		Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),
		DefaultValue("")
		]
		public string Click
		{
			// Index 3, the "click" entry; the mouse events follow at 4 to 6 in array order.
			get { return this.GetValue(WebWeekViewClientEvents.clientNames[3], string.Empty); }
			set { this.SetValue(WebWeekViewClientEvents.clientNames[3], value); }
		}
		#endregion

		#region DblClick Event
		[NotifyParentProperty(true),
		LocalizedDescription("LC_WebWeekViewClientEvents_P_DblClick"),
		ClientSideEventArgumentsAttribute("oWeekView, oEvent, element"),
		Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),
		DefaultValue("")
		]
		public string DblClick
		{
			get { return this.GetValue(WebWeekViewClientEvents.clientNames[4], string.Empty); }
			set { this.SetValue(WebWeekViewClientEvents.clientNames[4], value); }
		}
		#endregion

		#region MouseDown Event
		[NotifyParentProperty(true),
		LocalizedDescription("LC_WebWeekViewClientEvents_P_MouseDown"),
		ClientSideEventArgumentsAttribute("oWeekView, oEvent, element"),
		Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),
		DefaultValue("")
		]
		public string MouseDown
		{
			get { return this.GetValue(WebWeekViewClientEvents.clientNames[5], string.Empty); }
			set { this.SetValue(WebWeekViewClientEvents.clientNames[5], value); }
		}
		#endregion

		#region MouseUp Event
		[NotifyParentProperty(true),
		LocalizedDescription("LC_WebWeekViewClientEvents_P_MouseUp"),
		ClientSideEventArgumentsAttribute("oWeekView, oEvent, element"),
		Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),
		DefaultValue("")
		]
		public string MouseUp
		{
			// Index 6, the last entry of clientNames.
			get { return this.GetValue(WebWeekViewClientEvents.clientNames[6], string.Empty); }
			set { this.SetValue(WebWeekViewClientEvents.clientNames[6], value); }
		}
		#endregion

		protected override string[] GetClientEventNameList()
		{
			// Returns the static array itself, in the same order the properties index it.
			return WebWeekViewClientEvents.clientNames;
		}
	}

}
