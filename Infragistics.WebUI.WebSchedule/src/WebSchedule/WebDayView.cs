/*
 * Renders a schedule day pane as an ASP.NET web control and answers its partial-page callback
 * requests. Every simple setting is kept in the inherited keyed store through GetValue and
 * SetValue under a string id, with a constant default that is returned when nothing is stored.
 * Each style, and the client event set, is a sub-object created on first read and registered under
 * its id, and CreateSubObject maps those ids back to the same getters. All markup and client
 * script come from the WebDayViewRenderer built in CreateRenderer. EnsureRenderer must run before
 * the renderer field is used, as RenderContents and Render do. The Render method rebuilds the pane
 * as HTML or as JSON properties into a StringWriter for the Navigate, ActiveDaySync and
 * ActivityUpdate operations.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing.Design;
using System.Drawing.Text;
using System.Web;
using System.Xml.Serialization;
using System.Web.Security;
using System.Security.Permissions;
using System.Data;

using Infragistics.WebUI.Shared;


using Style = Infragistics.WebUI.Shared.Style;

namespace Infragistics.WebUI.WebSchedule
{
	/// <summary>
	/// A control for displaying appointment-type items relative to a pane
	/// which goes from the start of the day (normally 12 AM) to the end of
	/// the day (normally 12 AM).
	/// </summary>
	[DefaultProperty("WebScheduleInfoID")]
	[
	ToolboxData("<{0}:WebDayView runat=server></{0}:WebDayView>"),
	ParseChildren(true),
	Designer("Infragistics.WebUI.WebSchedule.Design.WebDayViewDesigner,Pelvalio.WebUI.WebSchedule.v6.3.Design, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb"),
	LicenseProvider(typeof(UltraLicenseProvider)),
	Infragistics.WebUI.Shared.UltraLicense("WebDayView")
	]
	[DefaultEvent("")]
	public class WebDayView :
		  WebScheduleViewBase,
		  Infragistics.WebUI.Shared.ISmartCallbackRender
	{
		/// <summary>
		/// Both file-name defaults are copied into the inherited defaultJavaScriptFileName and
		/// defaultStyleSheetFileName fields by the constructor. The script that is actually named
		/// comes from javaScriptFile and resourceJavaScript, which the constructor sets separately.
		/// </summary>
		private const string DefaultJavaScriptFileName = "";
		private const string DefaultStyleSheetFileName = "";

		#region Constants

		/// <summary>
		/// These ids are the keys under which the property values live in the inherited state
		/// store. Changing one makes its getter read a different slot, so a value already stored
		/// under the old key would no longer be seen and the default would be returned instead.
		/// </summary>
		private const string TimeSlotIntervalId = "TimeSlotInterval";
		private const string DayHeaderFormatStringId = "DayHeaderFormatString";
		private const string CaptionHeaderTextId = "CaptionHeaderText";
		private const string VisibleDaysId = "VisibleDays";
		private const string ActivityWidthMinimumId = "ActivityWidthMinimum";
		private const string ActivityHeightMinimumId = "ActivityHeightMinimum";
		private const string TimeSlotLabelTypeId = "TimeSlotLabelType";
		private const string EnableInPlaceActivityEditingId = "EnableInPlaceActivityEditing";
		private const string EnableActivityResizingId = "EnableActivityResizing";
		private const string EnableActivityMovingId = "EnableActivityMoving";
		private const string TimeSlotLabelAreaVisibleId = "TimeSlotLabelAreaVisible";
		private const string ScrollPositionId = "ScrollPosition";
		private const string TimeDisplayFormatId = "TimeDisplayFormat";

		/// <summary>
		/// These defaults are what the getters return when no value is stored under the matching
		/// id. Most are also named in the DefaultValue attributes on the properties, which the
		/// designer compares against to decide whether a value needs persisting, so the two must
		/// stay equal.
		/// </summary>
		private const TimeSlotInterval DefaultTimeSlotInterval = Infragistics.WebUI.WebSchedule.TimeSlotInterval.ThirtyMinutes;
		private const string DefaultDayHeaderFormatString = "";
		private const string DefaultCaptionHeaderText = "";
		/// <summary>
		/// The VisibleDays setter clamps into the range 1 to MaximumNumberOfDays, so this default
		/// sits at the low end of that range.
		/// </summary>
		private const int DefaultVisibleDays = 1;
		private const int DefaultActivityHeightMinimum = 0;
		/// <summary>
		/// ActivityWidthMinimum's setter raises negatives to zero and applies no upper limit, so
		/// this 15 is only the unset value, not a bound.
		/// </summary>
		private const int DefaultActivityWidthMinimum = 15;
		private const TimeSlotLabelType DefaultTimeSlotLabelType = Infragistics.WebUI.WebSchedule.TimeSlotLabelType.Default;
		private const bool DefaultCaptionHeaderVisible = true;
		private const bool DefaultEnableAutoActivityDialog = true;
		private const bool DefaultEnableInPlaceActivityEditing = false;
		private const bool DefaultEnableActivityResizing = true;
		private const bool DefaultEnableActivityMoving = true;
		private const bool DefaultTimeSlotLabelAreaVisible = true;
		internal const int DefaultHeightForPercentInNotIE = 300;
		internal const int DefaultWidthPerDay = 360;
		/// <summary>
		/// This caps VisibleDays in its setter. SetFrameInterval writes its own literal 14 for the
		/// days loaded before the active day, so changing this constant does not move that start
		/// date.
		/// </summary>
		internal const int MaximumNumberOfDays = 14;
		/// <summary>
		/// ControlPrefix returns this prefix for the control.
		/// </summary>
		private const string StylePrefix = "igdv_";
		private const TimeDisplayFormat DefaultTimeDisplayFormat = Infragistics.WebUI.WebSchedule.TimeDisplayFormat.Default;
		/// <summary>
		/// The getter of AppointmentFormatString falls back to this text. The angle-bracket tokens
		/// are placeholders that are replaced elsewhere, and the same constant is named in the
		/// property's DefaultValue attribute so an unchanged value is not persisted.
		/// </summary>
		private const string DefaultAppointmentFormatString = "<REMINDER_IMAGE>&nbsp;<RECURRENCE_IMAGE>&nbsp;<VARIANCE_IMAGE>&nbsp;<SUBJECT> (<LOCATION>)";

		/// <summary>
		/// Short fixed identifiers that are internal, so the rest of the assembly can read them.
		/// Any code that matches on these exact strings depends on their values staying as they
		/// are.
		/// </summary>
		internal const string ClientAttrDayID = "day";
		internal const string ClientAttrID = "uie";
		internal const string ClientMain = "MAIN";
		internal const string ClientMainFullHeight = "FULL";
		internal const string ClientTopPart1 = "TOP1";
		internal const string ClientTopPart2 = "TOP2";
		internal const string ClientBottomPart = "BOTT";
		internal const string ClientScrollDIV = "SCRL";
		internal const string ClientBottomPartScrollDIV = "SCRL1";
		internal const string ClientRowsTABLE = "ROWS";
		internal const string ClientCaptionTD = "CAPT";
		internal const string ClientAllDayEventApp = "_ADE";
		internal const string ClientAllDayEventArea = "_ADA";
		internal const string ClientSlot = "SLOT";
		internal const string ClientSlotLabel = "LABL";
		internal const string ClientButton1 = "BUT1";
		internal const string ClientButton2 = "BUT2";
		internal const string ClientFixWidthForScrollbar0 = "FIX0";
		internal const string ClientFixWidthForScrollbar1 = "FIX1";
		internal const string ClientAppAttrKey = "key";
		internal const string ClientAppTABLE = "ATBL";
		internal const string ClientAppTD = "A_TD";
		internal const string ClientAppDIV = "ADIV";
		internal const string ClientAppTextTD = "ATXT";
		internal const string ClientAppImageRemindIMG = "AIMA";
		internal const string ClientAppImageCancelIMG = "AIMC";
		internal const string ClientAppImageRecurIMG = "AIMR";
		internal const string ClientAppImageVarianceIMG = "AIMV";
		internal const string ClientAppLeftTD = "ALEF";
		internal const string ClientAppTopTD = "ATOP";
		internal const string ClientAppBottomTD = "ABOT";

		/// <summary>
		/// Each style id does three jobs. It is the sub-object key, it is the name passed to
		/// InitializeStyle when the style is first created, and it is the string CreateSubObject
		/// compares against, so all three uses must agree.
		/// </summary>
		private const string CaptionHeaderStyleId = "CaptionHeaderStyle";
		private const string DayHeaderStyleId = "DayHeaderStyle";
		private const string WorkingTimeSlotStyleId = "WorkingTimeSlotStyle";
		private const string NonWorkingTimeSlotStyleId = "NonWorkingTimeSlotStyle";
		private const string TodayHeaderStyleId = "TodayHeaderStyle";
		private const string TimeSlotLabelStyleId = "TimeSlotLabelStyle";
		private const string TimeSlotLabelMinutesStyleId = "TimeSlotLabelMinutesStyle";
		private const string AllDayEventAreaStyleId = "AllDayEventAreaStyle";
		private const string AllDayEventAreaSelectedStyleId = "AllDayEventAreaSelectedStyle";
		private const string AllDayEventStyleId = "AllDayEventStyle";
		private const string AllDayEventSelectedStyleId = "AllDayEventSelectedStyle";
		private const string ActivityEdgeStyleId = "ActivityEdgeStyle";
		private const string ActivityEdgeLeftStyleId = "ActivityEdgeLeftStyle";
		private const string ActivityHoverStyleId = "ActivityHoverStyle";
		private const string ActivityEdgeBusyStyleId = "ActivityEdgeBusyStyle";
		private const string ActivityEdgeTentativeStyleId = "ActivityEdgeTentativeStyle";
		private const string ActivityEdgeOutofOfficeStyleId = "ActivityEdgeOutofOfficeStyle";
		private const string ActivityEdgeFreeStyleId = "ActivityEdgeFreeStyle";

		#endregion Constants

		#region Bool to string 

		/// <summary>
		/// Internal flags that other classes in the assembly can read or change. They start out
		/// false and true when the control is constructed.
		/// </summary>
		internal bool twoDigitHour = false;
		internal bool twelveHours = true;

		#endregion Bool to string 

		#region Constructor

		/// <summary>
		/// Sets the inherited fields that name the client script before any render: the
		/// registration key, the script file name and the embedded resource name. The empty
		/// defaults are handed to the base fields so the base class has its own starting values.
		/// </summary>
		public WebDayView()
		{
			this.clientScriptRegisterKey = "ig_webdayview";
			this.defaultJavaScriptFileName = DefaultJavaScriptFileName;
			this.defaultStyleSheetFileName = DefaultStyleSheetFileName;

			this.javaScriptFile = "ig_webdayview.js";

			this.resourceJavaScript = "Infragistics.WebUI.WebSchedule.js.ig_webdayview.js";
		}

		#endregion Constructor

		#region Overrides of WebControl implementation

		/// <summary>
		/// Creates a new style object. Override of WebControl implementation.
		/// </summary>
		/// <returns>
		/// Returns a newly initialized style object
		/// </returns>
		protected override System.Web.UI.WebControls.Style CreateControlStyle()
		{
			// The new style receives IsTrackingViewState, so it starts in the same view-state
			// tracking mode as the control. It is then set up under the name "DayViewFrame", which
			// is not one of the sub-style ids declared above.
			Style style = new Style(this.IsTrackingViewState);
			
			this.InitializeStyle("DayViewFrame", style);

			return style;
		}
		#endregion Overrides of WebControl implementation

		#region Protected Methods

		#region CreateSubObject
		/// <summary>
		/// Overriden. Subobject factory.
		/// </summary>
		/// <param name="id">Type name.</param>
		/// <returns>Instance of sub object with specified type.</returns>
		protected override IStateManager CreateSubObject(string id)
		{
			// Resolves a sub-object id to the matching property. Reading that property creates and
			// registers the style on first use, so asking for "DayHeaderStyle" returns the same
			// instance every later read sees. The comparisons use string ==, which is ordinal and
			// case-sensitive, so "dayheaderstyle" falls through to the base.
			if (WebDayView.CaptionHeaderStyleId == id)
				return this.CaptionHeaderStyle;
			else
			if (WebDayView.DayHeaderStyleId == id)
				return this.DayHeaderStyle;
			else
			if (WebDayView.WorkingTimeSlotStyleId == id)
				return this.WorkingTimeSlotStyle;
			else
			if (WebDayView.NonWorkingTimeSlotStyleId == id)
				return this.NonWorkingTimeSlotStyle;
			else
			if (WebDayView.TodayHeaderStyleId == id)
				return this.TodayHeaderStyle;
			else
			if (WebDayView.TimeSlotLabelStyleId == id)
				return this.TimeSlotLabelStyle;
			else
			if (WebDayView.TimeSlotLabelMinutesStyleId == id)
				return this.TimeSlotLabelMinutesStyle;
			else
			if (WebDayView.AllDayEventAreaStyleId == id)
				return this.AllDayEventAreaStyle;
			else
			if (WebDayView.AllDayEventAreaSelectedStyleId == id)
				return this.AllDayEventAreaSelectedStyle;
			else
			if (WebDayView.AllDayEventStyleId == id)
				return this.AllDayEventStyle;
			else
			if (WebDayView.AllDayEventSelectedStyleId == id)
				return this.AllDayEventSelectedStyle;
			else
			if (WebDayView.ActivityEdgeStyleId == id)
				return this.ActivityEdgeStyle;
			else
			if (WebDayView.ActivityEdgeLeftStyleId == id)
				return this.ActivityEdgeLeftStyle;
			else
			if (WebDayView.ActivityHoverStyleId == id)
				return this.ActivityHoverStyle;
			else
			if (WebDayView.ActivityEdgeBusyStyleId == id)
				return this.ActivityEdgeBusyStyle;
			else
			if (WebDayView.ActivityEdgeTentativeStyleId == id)
				return this.ActivityEdgeTentativeStyle;
			else
			if (WebDayView.ActivityEdgeOutofOfficeStyleId == id)
				return this.ActivityEdgeOutofOfficeStyle;
			else
			if (WebDayView.ActivityEdgeFreeStyleId == id)
				return this.ActivityEdgeFreeStyle;
			else			
			if ("ClientEvents" == id)
				return this.ClientEvents;
			
			// Ids that are not style ids and not "ClientEvents" are left for the base class to
			// resolve.
			return base.CreateSubObject(id);
		}
		#endregion CreateSubObject

		#region OnPreRender
		/// <summary>
		/// Overriden. Raises PreRender event.
		/// </summary>
		/// <param name="e">EventArgs.</param>
		protected override void OnPreRender(EventArgs e)
		{
            // When the schedule info's _IsAtlas flag is set, the only work here is counting this
            // control in _AtlasRegisterdControlsCount. base.OnPreRender is skipped in that case,
            // and the create script is handed over later from RenderContents through
            // EnsureAtlasRendererControlCreate instead.
            if (this.WebScheduleInfo._IsAtlas)
            {
                WebScheduleInfo._AtlasRegisterdControlsCount++;
                return;
            }

			// During a callback the page lifecycle stops here too, so neither the base pre-render
			// nor the create script runs. Render supplies the markup for callbacks instead.
			if(this.WebScheduleInfo.IsCallBack)
				return;

			// The base pre-render runs first, and only then does the renderer emit the client
			// create call for "WebDayView", with no writer passed.
			base.OnPreRender(e);

			this.renderer.RenderControlCreate(null, "WebDayView");

		}
		#endregion OnPreRender

		#region CreateRenderer
		/// <summary>
		/// Virtual method responsible for creation of the appropriate smart renderer.		
		/// Should be called always after the EnsureRenderer.
		/// </summary>
		/// <returns></returns>
		protected override Infragistics.WebUI.WebControls.SmartRenderer CreateRenderer()
		{
			// This renderer is bound to this control. Render casts the renderer field to
			// WebDayViewRenderer, so that cast only holds while this override returns that type or
			// a subclass of it.
			return new WebDayViewRenderer( this );
		}
		#endregion CreateRenderer

		#region RenderContents
		/// <summary>
		/// Method writes out the markup for the element in question. This is a
		/// server-side control so this method will write the html required to
		/// create the desired output. Since the control extends the WebControl
		/// class this method is called by the RenderControl method, when acting
		/// in that context the control's Controls collection will have already
		/// been populated with any child nested controls declared on the page
		/// and _childControl will have been created at the top of this method.
		/// </summary>
		/// <param name="writer">An HtmlTextWriter used to render the server control.
		/// This parameter is exposed publicly in the overridden Render method.</param>
		protected override void RenderContents(System.Web.UI.HtmlTextWriter writer)
		{
			// Make sure the renderer is created
			base.EnsureRenderer();
			
			// Render the client-side container
			if ( ! this.IsDesignMode )
			{
				// At design time none of this client wiring runs and only the contents are
				// rendered. Inside a callback the create script is written through the schedule
				// info's EnsureRenderControlCreate. With _IsAtlas set, the create script text is
				// passed on with false as its second argument. On a normal page nothing is added
				// here, because OnPreRender already emitted the create call.
				if (Infragistics.WebUI.Shared.Util.ClientScript.IsInsideOfCallBack(this))
					this.WebScheduleInfo.EnsureRenderControlCreate(writer);
                else if (this.WebScheduleInfo._IsAtlas)
                    this.WebScheduleInfo.EnsureAtlasRendererControlCreate(this.renderer.RenderControlScript("WebDayView").ToString(), false);

				// Render the net post data input field
				this.renderer.RenderPostDataField(writer);
			}

			// Delegates to the renderer
			this.renderer.RenderContents(writer);
		}
		#endregion RenderContents

		#endregion Protected Methods

		#region Public Members

		#region StyleSheetFileName
		/// <summary>
		/// Name of the cascading style sheet file.
		/// </summary>
		[DefaultValue("")]									
		public override string StyleSheetFileName
		{
			// Passes straight through to the base property. The override changes only its
			// attributes, giving the DefaultValue of "".
			get
			{
				return base.StyleSheetFileName;
			}
			set
			{
				base.StyleSheetFileName = value;
			}
		}

		#endregion StyleSheetFileName

		#region JavaScriptFileName
		/// <summary>
		/// Name of the JavaScript file.
		/// </summary>
		[DefaultValue("")]									
		public override string JavaScriptFileName
		{
			// Passes straight through to the base property. Only the attributes differ.
			get
			{
				return base.JavaScriptFileName;
			}
			set
			{
				base.JavaScriptFileName = value;
			}
		}

		#endregion JavaScriptFileName

		#region Appearance

		#region CaptionFormatString

		/// <summary>
		/// Format string for the caption.
		/// </summary>
		[Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never)]
		public override string CaptionFormatString
		{
			// Hidden from the property grid and from editor member lists. The value itself is
			// stored and read by the base class unchanged.
			get
			{
				return base.CaptionFormatString;
			}
			set
			{
				base.CaptionFormatString = value;
			}
		}

		#endregion CaptionFormatString

		#region TimeSlotInterval
		/// <summary>
		/// Timeslot interval. Default is thirty minutes.
		/// </summary>
		[LocalizedDescription("LC_WebDayView_P_TimeSlotInterval")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(Infragistics.WebUI.WebSchedule.TimeSlotInterval.ThirtyMinutes)]
		public TimeSlotInterval TimeSlotInterval
		{
			// When nothing is stored this returns DefaultTimeSlotInterval, which is ThirtyMinutes
			// and matches the DefaultValue attribute.
			get
			{									
				// The setter stores whatever enum value it receives.
				return this.GetValue(TimeSlotIntervalId, WebDayView.DefaultTimeSlotInterval);
			}
			set
			{
				this.SetValue(TimeSlotIntervalId, value);
			}
		}

		#endregion TimeSlotInterval

		#region DayHeaderFormatString
		
		[LocalizedDescription("LC_WebDayView_P_DayHeaderFormatString")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue("")]									
		public string DayHeaderFormatString
		{
			get
			{
				// Returns DefaultDayHeaderFormatString when unset. The setter stores any string it
				// is given, null included.
				return this.GetValue(DayHeaderFormatStringId, WebDayView.DefaultDayHeaderFormatString);
			}
			set
			{
				this.SetValue(DayHeaderFormatStringId, value);
			}
		}

		#endregion DayHeaderFormatString

		#region CaptionHeaderText

		[LocalizedDescription("LC_WebDayView_P_CaptionHeaderText")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue("")]									
		public string CaptionHeaderText
		{
			get
			{
				// Returns DefaultCaptionHeaderText when unset. The setter does no checking.
				return this.GetValue(CaptionHeaderTextId, WebDayView.DefaultCaptionHeaderText);
			}
			set
			{
				this.SetValue(CaptionHeaderTextId, value);
			}
		}

		#endregion CaptionHeaderText

		#region VisibleDays
		/// <summary>
		/// Gets/sets a value indicating how many days are displayed at once.
		/// </summary>
		[LocalizedDescription("LC_WebDayView_P_VisibleDays")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(WebDayView.DefaultVisibleDays)]
		public int VisibleDays
		{
			get
			{				
				// This getter does not clamp. Values written through the setter are already
				// between 1 and 14.
				return this.GetValue(VisibleDaysId, WebDayView.DefaultVisibleDays);
			}
			set
			{
				// Clamps out-of-range input instead of throwing. For example, 0 is stored as 1, 20
				// is stored as 14, and 7 is stored as 7.
				if ( value < 1 )
					value = 1;

				if ( value > MaximumNumberOfDays )
					value = MaximumNumberOfDays;

				this.SetValue(VisibleDaysId, value);
			}
		}

		#endregion VisibleDays		
		
		#region ActivityHeightMinimum
		/// <summary>
		/// Minimum height of the activity in pixels.
		/// </summary>
		[LocalizedDescription("LC_WebDayView_P_ActivityHeightMinimum")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(DefaultActivityHeightMinimum)]
		public int ActivityHeightMinimum
		{
			get
			{
				return this.GetValue(ActivityHeightMinimumId, WebDayView.DefaultActivityHeightMinimum);
			}
			set
			{
				// Negative heights are stored as 0, for example -5 becomes 0. There is no upper
				// limit.
				if ( value < 0 )
					value = 0;

				this.SetValue(ActivityHeightMinimumId, value);
				
			
			}
		}

		#endregion ActivityHeightMinimum

		#region ActivityWidthMinimum
		/// <summary>
		/// Minimum width of activity expressed as a number of percent
		/// relative to size available.
		/// </summary>
		[LocalizedDescription("LC_WebDayView_P_ActivityWidthMinimum")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(DefaultActivityWidthMinimum)]
		public int ActivityWidthMinimum
		{
			get
			{
				return this.GetValue(ActivityWidthMinimumId, WebDayView.DefaultActivityWidthMinimum);
				
			}
			set
			{
				// Negatives become 0. Values above 100 are stored unchanged, even though the
				// summary calls this a percentage.
				if ( value < 0 )
					value = 0;

				this.SetValue(ActivityWidthMinimumId, value);
								
			}
		}

		#endregion ActivityWidthMinimum

		#region TimeSlotLabelType

		/// <summary>
		/// Gets/sets the format of the time slot label.
		/// </summary>
		[LocalizedDescription("LC_WebDayView_P_TimeSlotLabelType")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(TimeSlotLabelType.Default)]
		public TimeSlotLabelType TimeSlotLabelType
		{
			get
			{
				// Returns TimeSlotLabelType.Default when unset, the same value the DefaultValue
				// attribute names.
				return this.GetValue(TimeSlotLabelTypeId, WebDayView.DefaultTimeSlotLabelType);
			}
			set
			{
				this.SetValue(TimeSlotLabelTypeId, value);
			}
		}

		#endregion TimeSlotLabelType

		#region ScrollPosition
		/// <summary>
		/// Gets/sets the scroll position of the pane.
		/// </summary>
		[LocalizedDescription("LC_WebDayView_P_ScrollPosition")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(-1)]
		public int ScrollPosition
		{
			get
			{
				// -1 is returned when nothing is stored, matching the DefaultValue attribute. The
				// setter accepts any int, negatives included.
				return this.GetValue(ScrollPositionId, -1);
			}
			set
			{                
				this.SetValue(ScrollPositionId, value);
			}
		}

		#endregion ScrollPosition

		#region TimeDisplayFormat
		/// <summary>
		/// Gets/sets a value which controls the string format used for display the date/time
		/// </summary>
		[LocalizedDescription("LD_WebScheduleViewBase_P_TimeDisplayFormat")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(TimeDisplayFormat.Default)]
		public TimeDisplayFormat TimeDisplayFormat
		{
			get
			{
				// The stored value is read into an object, and the type test below guards the
				// cast. If the slot holds anything that is not a TimeDisplayFormat, for example a
				// value of another type, the getter returns Default instead of throwing.
				object format = this.GetValue(TimeDisplayFormatId, Infragistics.WebUI.WebSchedule.TimeDisplayFormat.Default);
				
				if ( !(format is TimeDisplayFormat) )
					return Infragistics.WebUI.WebSchedule.TimeDisplayFormat.Default;

				return (TimeDisplayFormat) format;
			}
			set
			{
				this.SetValue(TimeDisplayFormatId, value);
			}
		}
		#endregion 

		#region AppointmentFormatString

		/// <summary>
		/// Format string for the appointments.
		/// </summary>
		[LocalizedDescription("LC_WebScheduleView_P_AppointmentFormatString")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(DefaultAppointmentFormatString)]		
		public string AppointmentFormatString
		{
			get
			{
				// Returns DefaultAppointmentFormatString when unset. The same constant appears in
				// the DefaultValue attribute, so the designer only persists a changed format.
				return this.GetValue(AppointmentFormatStringId, WebDayView.DefaultAppointmentFormatString);
			}
			set
			{ 
				this.SetValue(AppointmentFormatStringId, value);
			}
		}

		#endregion AppointmentFormatString

		#region AppointmentTooltipFormatString
		
		/// <summary>
		/// The DefaultValue attribute spells out its literal, while the getter falls back to
		/// DefaultAppointmentTooltipFormatString. The two need to hold identical text for the
		/// designer to treat an untouched value as default.
		/// </summary>
		[LocalizedDescription("LC_WebScheduleView_P_AppointmentTooltipFormatString")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue("<START_DATE_TIME> - <END_DATE_TIME><NEW_LINE><SUBJECT><NEW_LINE>(<LOCATION>)")]		
		public string AppointmentTooltipFormatString
		{
			get
			{
				// The getter and setter do no token checking. The format string is stored exactly
				// as given.
				return this.GetValue(AppointmentTooltipFormatStringId, WebDayView.DefaultAppointmentTooltipFormatString);
			}
			set
			{ 
				this.SetValue(AppointmentTooltipFormatStringId, value);
			}
		}

		#endregion AppointmentTooltipFormatString

		#region AccessKey
		/// <summary>
		/// AccessKey not currently supported for WebSchedule.
		/// </summary>
		[Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never)]
		public override string AccessKey
		{
			// Hidden from the property grid and editors. It passes through to the base value
			// unchanged.
			get
			{
				return base.AccessKey;
			}
			set
			{
				base.AccessKey = value;
			}
		}

		#endregion AccessKey
		
		#region EnableInPlaceActivityEditing
		/// <summary>
		/// Flag which indicates whether the activities can be edited within the pane.
		/// </summary>
		[Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never)]
		[LocalizedDescription("LC_WebDayView_P_EnableInPlaceActivityEditing")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(DefaultEnableInPlaceActivityEditing)]
		public bool EnableInPlaceActivityEditing
		{
			// Stored and returned like the other flags even though it is hidden from the property
			// grid. Its default is false.
			get
			{
				return this.GetValue(EnableInPlaceActivityEditingId,
					WebDayView.DefaultEnableInPlaceActivityEditing);
			}
			set
			{
				this.SetValue(EnableInPlaceActivityEditingId, value);
			}
		}

		#endregion EnableInPlaceActivityEditing

		#region EnableActivityResizing
		/// <summary>
		/// Flag which indicates whether the activities can be resized by the end-user.
		/// </summary>
		[LocalizedDescription("LC_WebDayView_P_EnableActivityResizing")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(DefaultEnableActivityResizing)]
		public bool EnableActivityResizing
		{
			get
			{
				// True unless it has been set otherwise.
				return this.GetValue(EnableActivityResizingId,
					WebDayView.DefaultEnableActivityResizing);
			}
			set
			{
				this.SetValue(EnableActivityResizingId, value);
			}
		}

		#endregion EnableActivityResizing

		#region EnableActivityMoving
		/// <summary>
		/// Flag which indicates whether the activities can be moved by the end-user.
		/// </summary>
		[LocalizedDescription("LC_WebDayView_P_EnableActivityMoving")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(DefaultEnableActivityMoving)]
		public bool EnableActivityMoving
		{
			get
			{
				// True unless it has been set otherwise.
				return this.GetValue(EnableActivityMovingId,
					WebDayView.DefaultEnableActivityMoving);
			}
			set
			{
				this.SetValue(EnableActivityMovingId, value);
			}
		}

		#endregion EnableActivityMoving

		#region TimeSlotLabelAreaVisible
		/// <summary>
		/// Flag which determines whether the time slot label area
		/// for the pane is displayed.
		/// </summary>
		[LocalizedDescription("LC_WebDayView_P_TimeSlotLabelAreaVisible")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(DefaultTimeSlotLabelAreaVisible)]
		public bool TimeSlotLabelAreaVisible
		{
			get
			{
				// True unless it has been set otherwise.
				return this.GetValue(TimeSlotLabelAreaVisibleId,
					WebDayView.DefaultTimeSlotLabelAreaVisible);
			}
			set
			{
				this.SetValue(TimeSlotLabelAreaVisibleId, value);
			}
		}

		#endregion TimeSlotLabelAreaVisible

		#region Style

		#region CaptionHeaderStyle

		/// <summary>
		/// Style object which controls the appearance of the caption.
		/// </summary>
		[LocalizedDescription("LC_WebDayView_P_CaptionHeaderStyle")]
		[LocalizedCategory("LC_Appearance")]
		[TypeConverter(typeof(ExpandableObjectConverter)),
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		public Style CaptionHeaderStyle
		{
			// The first read has a side effect. If no style is registered under
			// CaptionHeaderStyleId, a new one is created, set up by InitializeStyle with the id,
			// and stored with SetSubObject. Every later read, and CreateSubObject, then return
			// that same instance. The other style getters below follow this exact pattern, each
			// under its own id.
			get
			{
				Style style = this.GetSubObject(CaptionHeaderStyleId) as Style;
	
				if ( (style) == null )
				{
					style = new Style();
					this.InitializeStyle(CaptionHeaderStyleId, style);
					this.SetSubObject(CaptionHeaderStyleId, style);
				}

				return style;
			}
		}

		/// <summary>
		/// [Version 3.0]
		/// </summary>		
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeCaptionHeaderStyle()
		{    				
			// Reads the sub-object directly instead of through the property, so asking whether to
			// serialize never creates a style. HasData receives null when the style was never
			// created.
			return Infragistics.WebUI.Shared.Style.HasData(this.GetSubObject(CaptionHeaderStyleId) as Style);
		}

		/// <summary>
		/// [Version 3.0]
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetCaptionHeaderStyle()
		{
			// Does nothing when the style was never created. Otherwise the existing instance is
			// reset in place, not replaced, so references already held keep working. Then
			// UpdateDesigner is told the id.
			Style style = this.GetSubObject(CaptionHeaderStyleId) as Style;

			if ( (style) == null )
				return;

			style.Reset();

			this.UpdateDesigner(CaptionHeaderStyleId);			
		}

		#endregion CaptionHeaderStyle

		#region DayHeaderStyle

		/// <summary>
		/// Style object which controls the appearance of the day header.
		/// </summary>
		[LocalizedDescription("LC_WebDayView_P_DayHeaderStyle")]
		[LocalizedCategory("LC_Appearance")]
		[TypeConverter(typeof(ExpandableObjectConverter)),
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		public Style DayHeaderStyle
		{
			get
			{
				// Created on first read under DayHeaderStyleId, following the CaptionHeaderStyle
				// pattern.
				Style style = this.GetSubObject(DayHeaderStyleId) as Style;
	
				if ( (style) == null )
				{
					style = new Style();
					this.InitializeStyle(DayHeaderStyleId, style);
					this.SetSubObject(DayHeaderStyleId, style);
				}

				return style;
			}
		}

		/// <summary>
		/// [Version 3.0]
		/// </summary>		
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeDayHeaderStyle()
		{    				
			// Checks the stored sub-object without creating one.
			return Infragistics.WebUI.Shared.Style.HasData(this.GetSubObject(DayHeaderStyleId) as Style);
		}

		/// <summary>
		/// [Version 3.0]
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetDayHeaderStyle()
		{
			// Reset is a no-op until the style exists.
			Style style = this.GetSubObject(DayHeaderStyleId) as Style;

			if ( (style) == null )
				return;

			style.Reset();

			this.UpdateDesigner(DayHeaderStyleId);			
		}

		#endregion DayHeaderStyle

		#region WorkingTimeSlotStyle

		/// <summary>
		/// Style object which controls the appearance of the working time slot.
		/// </summary>
		[LocalizedDescription("LC_WebDayView_P_WorkingTimeSlotStyle")]
		[LocalizedCategory("LC_Appearance")]
		[TypeConverter(typeof(ExpandableObjectConverter)),
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		public Style WorkingTimeSlotStyle
		{
			get
			{
				// Created on first read under WorkingTimeSlotStyleId.
				Style style = this.GetSubObject(WorkingTimeSlotStyleId) as Style;
	
				if ( (style) == null )
				{
					style = new Style();
					this.InitializeStyle(WorkingTimeSlotStyleId, style);
					this.SetSubObject(WorkingTimeSlotStyleId, style);
				}

				return style;
			}
		}

		/// <summary>
		/// [Version 3.0]
		/// </summary>		
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeWorkingTimeSlotStyle()
		{    				
			// Checks the stored sub-object without creating one.
			return Infragistics.WebUI.Shared.Style.HasData(this.GetSubObject(WorkingTimeSlotStyleId) as Style);
		}

		/// <summary>
		/// [Version 3.0]
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetWorkingTimeSlotStyle()
		{
			// Reset is a no-op until the style exists.
			Style style = this.GetSubObject(WorkingTimeSlotStyleId) as Style;

			if ( (style) == null )
				return;

			style.Reset();

			this.UpdateDesigner(WorkingTimeSlotStyleId);			
		}

		#endregion WorkingTimeSlotStyle

		#region NonWorkingTimeSlotStyle

		/// <summary>
		/// Style object which controls the appearance of the non working time slot.
		/// </summary>
		[LocalizedDescription("LC_WebDayView_P_NonWorkingTimeSlotStyle")]
		[LocalizedCategory("LC_Appearance")]
		[TypeConverter(typeof(ExpandableObjectConverter)),
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		public Style NonWorkingTimeSlotStyle
		{
			get
			{
				// Created on first read under NonWorkingTimeSlotStyleId.
				Style style = this.GetSubObject(NonWorkingTimeSlotStyleId) as Style;
	
				if ( (style) == null )
				{
					style = new Style();
					this.InitializeStyle(NonWorkingTimeSlotStyleId, style);
					this.SetSubObject(NonWorkingTimeSlotStyleId, style);
				}

				return style;
			}
		}

		/// <summary>
		/// [Version 3.0]
		/// </summary>		
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeNonWorkingTimeSlotStyle()
		{    				
			// Checks the stored sub-object without creating one.
			return Infragistics.WebUI.Shared.Style.HasData(this.GetSubObject(NonWorkingTimeSlotStyleId) as Style);
		}

		/// <summary>
		/// [Version 3.0]
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetNonWorkingTimeSlotStyle()
		{
			// Reset is a no-op until the style exists.
			Style style = this.GetSubObject(NonWorkingTimeSlotStyleId) as Style;

			if ( (style) == null )
				return;

			style.Reset();

			this.UpdateDesigner(NonWorkingTimeSlotStyleId);			
		}

		#endregion NonWorkingTimeSlotStyle

		#region TodayHeaderStyle

		/// <summary>
		/// Style object which controls the appearance of the today's date in the day header.
		/// </summary>
		[LocalizedDescription("LC_WebDayView_P_TodayHeaderStyle")]
		[LocalizedCategory("LC_Appearance")]
		[TypeConverter(typeof(ExpandableObjectConverter)),
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		public Style TodayHeaderStyle
		{
			get
			{
				// Created on first read under TodayHeaderStyleId.
				Style style = this.GetSubObject(TodayHeaderStyleId) as Style;
	
				if ( (style) == null )
				{
					style = new Style();
					this.InitializeStyle(TodayHeaderStyleId, style);
					this.SetSubObject(TodayHeaderStyleId, style);
				}

				return style;
			}
		}

		/// <summary>
		/// [Version 3.0]
		/// </summary>		
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeTodayHeaderStyle()
		{    				
			// Checks the stored sub-object without creating one.
			return Infragistics.WebUI.Shared.Style.HasData(this.GetSubObject(TodayHeaderStyleId) as Style);
		}

		/// <summary>
		/// [Version 3.0]
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetTodayHeaderStyle()
		{
			// Reset is a no-op until the style exists.
			Style style = this.GetSubObject(TodayHeaderStyleId) as Style;

			if ( (style) == null )
				return;

			style.Reset();

			this.UpdateDesigner(TodayHeaderStyleId);			
		}

		#endregion TodayHeaderStyle

		#region TimeSlotLabelStyle

		/// <summary>
		/// Style object which controls the appearance of the appearance of the text within the
		/// timeslot label.
		/// </summary>
		[LocalizedDescription("LC_WebDayView_P_TimeSlotLabelStyle")]
		[LocalizedCategory("LC_Appearance")]
		[TypeConverter(typeof(ExpandableObjectConverter)),
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		public Style TimeSlotLabelStyle
		{
			get
			{
				// Created on first read under TimeSlotLabelStyleId.
				Style style = this.GetSubObject(TimeSlotLabelStyleId) as Style;
	
				if ( (style) == null )
				{
					style = new Style();
					this.InitializeStyle(TimeSlotLabelStyleId, style);
					this.SetSubObject(TimeSlotLabelStyleId, style);
				}

				return style;
			}
		}

		/// <summary>
		/// [Version 3.0]
		/// </summary>		
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeTimeSlotLabelStyle()
		{    				
			// Checks the stored sub-object without creating one.
			return Infragistics.WebUI.Shared.Style.HasData(this.GetSubObject(TimeSlotLabelStyleId) as Style);
		}

		/// <summary>
		/// [Version 3.0]
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetTimeSlotLabelStyle()
		{
			// Reset is a no-op until the style exists.
			Style style = this.GetSubObject(TimeSlotLabelStyleId) as Style;

			if ( (style) == null )
				return;

			style.Reset();

			this.UpdateDesigner(TimeSlotLabelStyleId);			
		}

		#endregion TimeSlotLabelStyle

		#region TimeSlotLabelMinutesStyle

		/// <summary>
		/// Style object which controls the appearance of the minutes of the timeslot.
		/// </summary>
		[LocalizedDescription("LC_WebDayView_P_TimeSlotLabelMinutesStyle")]
		[LocalizedCategory("LC_Appearance")]
		[TypeConverter(typeof(ExpandableObjectConverter)),
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		public Style TimeSlotLabelMinutesStyle
		{
			get
			{
				// Created on first read under TimeSlotLabelMinutesStyleId.
				Style style = this.GetSubObject(TimeSlotLabelMinutesStyleId) as Style;
	
				if ( (style) == null )
				{
					style = new Style();
					this.InitializeStyle(TimeSlotLabelMinutesStyleId, style);
					this.SetSubObject(TimeSlotLabelMinutesStyleId, style);
				}

				return style;
			}
		}

		/// <summary>
		/// [Version 3.0]
		/// </summary>		
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeTimeSlotLabelMinutesStyle()
		{    				
			// Checks the stored sub-object without creating one.
			return Infragistics.WebUI.Shared.Style.HasData(this.GetSubObject(TimeSlotLabelMinutesStyleId) as Style);
		}

		/// <summary>
		/// [Version 3.0]
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetTimeSlotLabelMinutesStyle()
		{
			// Reset is a no-op until the style exists.
			Style style = this.GetSubObject(TimeSlotLabelMinutesStyleId) as Style;

			if ( (style) == null )
				return;

			style.Reset();

			this.UpdateDesigner(TimeSlotLabelMinutesStyleId);			
		}

		#endregion TimeSlotLabelMinutesStyle

		#region AllDayEventAreaStyle

		/// <summary>
		/// Style object which controls the appearance of the all day events area.
		/// </summary>
		[LocalizedDescription("LC_WebDayView_P_AllDayEventAreaStyle")]
		[LocalizedCategory("LC_Appearance")]
		[TypeConverter(typeof(ExpandableObjectConverter)),
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		public Style AllDayEventAreaStyle
		{
			get
			{
				// Created on first read under AllDayEventAreaStyleId.
				Style style = this.GetSubObject(AllDayEventAreaStyleId) as Style;
	
				if ( (style) == null )
				{
					style = new Style();
					this.InitializeStyle(AllDayEventAreaStyleId, style);
					this.SetSubObject(AllDayEventAreaStyleId, style);
				}

				return style;
			}
		}

		/// <summary>
		/// [Version 3.0]
		/// </summary>		
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeAllDayEventAreaStyle()
		{    				
			// Checks the stored sub-object without creating one.
			return Infragistics.WebUI.Shared.Style.HasData(this.GetSubObject(AllDayEventAreaStyleId) as Style);
		}

		/// <summary>
		/// [Version 3.0]
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetAllDayEventAreaStyle()
		{
			// Reset is a no-op until the style exists.
			Style style = this.GetSubObject(AllDayEventAreaStyleId) as Style;

			if ( (style) == null )
				return;

			style.Reset();

			this.UpdateDesigner(AllDayEventAreaStyleId);			
		}

		#endregion AllDayEventAreaStyle

		#region AllDayEventAreaSelectedStyle

		/// <summary>
		/// Style object which controls the appearance of the all day event area when selected.
		/// </summary>
		[LocalizedDescription("LC_WebDayView_P_AllDayEventAreaSelectedStyle")]
		[LocalizedCategory("LC_Appearance")]
		[TypeConverter(typeof(ExpandableObjectConverter)),
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		public Style AllDayEventAreaSelectedStyle
		{
			get
			{
				// Created on first read under AllDayEventAreaSelectedStyleId.
				Style style = this.GetSubObject(AllDayEventAreaSelectedStyleId) as Style;
	
				if ( (style) == null )
				{
					style = new Style();
					this.InitializeStyle(AllDayEventAreaSelectedStyleId, style);
					this.SetSubObject(AllDayEventAreaSelectedStyleId, style);
				}

				return style;
			}
		}

		/// <summary>
		/// [Version 3.0]
		/// </summary>		
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeAllDayEventAreaSelectedStyle()
		{    				
			// Checks the stored sub-object without creating one.
			return Infragistics.WebUI.Shared.Style.HasData(this.GetSubObject(AllDayEventAreaSelectedStyleId) as Style);
		}

		/// <summary>
		/// [Version 3.0]
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetAllDayEventAreaSelectedStyle()
		{
			// Reset is a no-op until the style exists.
			Style style = this.GetSubObject(AllDayEventAreaSelectedStyleId) as Style;

			if ( (style) == null )
				return;

			style.Reset();

			this.UpdateDesigner(AllDayEventAreaSelectedStyleId);			
		}

		#endregion AllDayEventAreaSelectedStyle

		#region AllDayEventStyle

		/// <summary>
		/// Style object which controls the appearance of the all day event.
		/// </summary>
		[LocalizedDescription("LC_WebDayView_P_AllDayEventStyle")]
		[LocalizedCategory("LC_Appearance")]
		[TypeConverter(typeof(ExpandableObjectConverter)),
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		public Style AllDayEventStyle
		{
			get
			{
				// Created on first read under AllDayEventStyleId.
				Style style = this.GetSubObject(AllDayEventStyleId) as Style;
	
				if ( (style) == null )
				{
					style = new Style();
					this.InitializeStyle(AllDayEventStyleId, style);
					this.SetSubObject(AllDayEventStyleId, style);
				}

				return style;
			}
		}

		/// <summary>
		/// [Version 3.0]
		/// </summary>		
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeAllDayEventStyle()
		{    				
			// Checks the stored sub-object without creating one.
			return Infragistics.WebUI.Shared.Style.HasData(this.GetSubObject(AllDayEventStyleId) as Style);
		}

		/// <summary>
		/// [Version 3.0]
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetAllDayEventStyle()
		{
			// Reset is a no-op until the style exists.
			Style style = this.GetSubObject(AllDayEventStyleId) as Style;

			if ( (style) == null )
				return;

			style.Reset();

			this.UpdateDesigner(AllDayEventStyleId);			
		}

		#endregion AllDayEventStyle

		#region AllDayEventSelectedStyle

		/// <summary>
		/// Style object which controls the appearance of the all day event when selected.
		/// </summary>
		[LocalizedDescription("LC_WebDayView_P_AllDayEventSelectedStyle")]
		[LocalizedCategory("LC_Appearance")]
		[TypeConverter(typeof(ExpandableObjectConverter)),
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		public Style AllDayEventSelectedStyle
		{
			get
			{
				// Created on first read under AllDayEventSelectedStyleId.
				Style style = this.GetSubObject(AllDayEventSelectedStyleId) as Style;
	
				if ( (style) == null )
				{
					style = new Style();
					this.InitializeStyle(AllDayEventSelectedStyleId, style);
					this.SetSubObject(AllDayEventSelectedStyleId, style);
				}

				return style;
			}
		}

		/// <summary>
		/// [Version 3.0]
		/// </summary>		
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeAllDayEventSelectedStyle()
		{    				
			// Checks the stored sub-object without creating one.
			return Infragistics.WebUI.Shared.Style.HasData(this.GetSubObject(AllDayEventSelectedStyleId) as Style);
		}

		/// <summary>
		/// [Version 3.0]
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetAllDayEventSelectedStyle()
		{
			// Reset is a no-op until the style exists.
			Style style = this.GetSubObject(AllDayEventSelectedStyleId) as Style;

			if ( (style) == null )
				return;

			style.Reset();

			this.UpdateDesigner(AllDayEventSelectedStyleId);			
		}

		#endregion AllDayEventSelectedStyle

		#region ActivityEdgeStyle

		/// <summary>
		/// Style object which controls the appearance of edge of the activity.
		/// </summary>
		[LocalizedDescription("LC_WebDayView_P_ActivityEdgeStyle")]
		[LocalizedCategory("LC_Appearance")]
		[TypeConverter(typeof(ExpandableObjectConverter)),
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		public Style ActivityEdgeStyle
		{
			get
			{
				// Created on first read under ActivityEdgeStyleId.
				Style style = this.GetSubObject(ActivityEdgeStyleId) as Style;
	
				if ( (style) == null )
				{
					style = new Style();
					this.InitializeStyle(ActivityEdgeStyleId, style);
					this.SetSubObject(ActivityEdgeStyleId, style);
				}

				return style;
			}
		}

		/// <summary>
		/// [Version 3.0]
		/// </summary>		
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeActivityEdgeStyle()
		{    				
			// Checks the stored sub-object without creating one.
			return Infragistics.WebUI.Shared.Style.HasData(this.GetSubObject(ActivityEdgeStyleId) as Style);
		}

		/// <summary>
		/// [Version 3.0]
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetActivityEdgeStyle()
		{
			// Reset is a no-op until the style exists.
			Style style = this.GetSubObject(ActivityEdgeStyleId) as Style;

			if ( (style) == null )
				return;

			style.Reset();

			this.UpdateDesigner(ActivityEdgeStyleId);			
		}

		#endregion ActivityEdgeStyle

		#region ActivityEdgeLeftStyle

		/// <summary>
		/// Style object which controls the appearance of left edge of the activity.
		/// </summary>
		[LocalizedDescription("LC_WebDayView_P_ActivityEdgeLeftStyle")]
		[LocalizedCategory("LC_Appearance")]
		[TypeConverter(typeof(ExpandableObjectConverter)),
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		public Style ActivityEdgeLeftStyle
		{
			get
			{
				// Created on first read under ActivityEdgeLeftStyleId.
				Style style = this.GetSubObject(ActivityEdgeLeftStyleId) as Style;
	
				if ( (style) == null )
				{
					style = new Style();
					this.InitializeStyle(ActivityEdgeLeftStyleId, style);
					this.SetSubObject(ActivityEdgeLeftStyleId, style);
				}

				return style;
			}
		}

		/// <summary>
		/// [Version 3.0]
		/// </summary>		
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeActivityEdgeLeftStyle()
		{    				
			// Checks the stored sub-object without creating one.
			return Infragistics.WebUI.Shared.Style.HasData(this.GetSubObject(ActivityEdgeLeftStyleId) as Style);
		}

		/// <summary>
		/// [Version 3.0]
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetActivityEdgeLeftStyle()
		{
			// Reset is a no-op until the style exists.
			Style style = this.GetSubObject(ActivityEdgeLeftStyleId) as Style;

			if ( (style) == null )
				return;

			style.Reset();

			this.UpdateDesigner(ActivityEdgeLeftStyleId);			
		}

		#endregion ActivityEdgeLeftStyle

		#region ActivityHoverStyle

		/// <summary>
		/// Style object which controls the appearance of the activity when hovered over.
		/// </summary>
		[LocalizedDescription("LC_WebDayView_P_ActivityHoverStyle")]
		[LocalizedCategory("LC_Appearance")]
		[TypeConverter(typeof(ExpandableObjectConverter)),
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		public Style ActivityHoverStyle
		{
			get
			{
				// Created on first read under ActivityHoverStyleId.
				Style style = this.GetSubObject(ActivityHoverStyleId) as Style;
	
				if ( (style) == null )
				{
					style = new Style();
					this.InitializeStyle(ActivityHoverStyleId, style);
					this.SetSubObject(ActivityHoverStyleId, style);
				}

				return style;
			}
		}

		/// <summary>
		/// [Version 3.0]
		/// </summary>		
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeActivityHoverStyle()
		{    				
			// Checks the stored sub-object without creating one.
			return Infragistics.WebUI.Shared.Style.HasData(this.GetSubObject(ActivityHoverStyleId) as Style);
		}

		/// <summary>
		/// [Version 3.0]
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetActivityHoverStyle()
		{
			// Reset is a no-op until the style exists.
			Style style = this.GetSubObject(ActivityHoverStyleId) as Style;

			if ( (style) == null )
				return;

			style.Reset();

			this.UpdateDesigner(ActivityHoverStyleId);			
		}

		#endregion ActivityHoverStyle

		#region ActivityEdgeBusyStyle

		/// <summary>
		/// Style object which controls the appearance of the left edge of the activity
		/// when the user is marked busy.
		/// </summary>
		[LocalizedDescription("LC_WebDayView_P_ActivityEdgeBusyStyle")]
		[LocalizedCategory("LC_Appearance")]
		[TypeConverter(typeof(ExpandableObjectConverter)),
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		public Style ActivityEdgeBusyStyle
		{
			get
			{
				// Created on first read under ActivityEdgeBusyStyleId.
				Style style = this.GetSubObject(ActivityEdgeBusyStyleId) as Style;
	
				if ( (style) == null )
				{
					style = new Style();
					this.InitializeStyle(ActivityEdgeBusyStyleId, style);
					this.SetSubObject(ActivityEdgeBusyStyleId, style);
				}

				return style;
			}
		}

		/// <summary>
		/// [Version 3.0]
		/// </summary>		
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeActivityEdgeBusyStyle()
		{    				
			// Checks the stored sub-object without creating one.
			return Infragistics.WebUI.Shared.Style.HasData(this.GetSubObject(ActivityEdgeBusyStyleId) as Style);
		}

		/// <summary>
		/// [Version 3.0]
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetActivityEdgeBusyStyle()
		{
			// Reset is a no-op until the style exists.
			Style style = this.GetSubObject(ActivityEdgeBusyStyleId) as Style;

			if ( (style) == null )
				return;

			style.Reset();

			this.UpdateDesigner(ActivityEdgeBusyStyleId);			
		}

		#endregion ActivityEdgeBusyStyle

		#region ActivityEdgeTentativeStyle

		/// <summary>
		/// Style object which controls the appearance of the left edge of the activity
		/// when the user is marked tentative.
		/// </summary>
		[LocalizedDescription("LC_WebDayView_P_ActivityEdgeTentativeStyle")]
		[LocalizedCategory("LC_Appearance")]
		[TypeConverter(typeof(ExpandableObjectConverter)),
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		public Style ActivityEdgeTentativeStyle
		{
			get
			{
				// Created on first read under ActivityEdgeTentativeStyleId.
				Style style = this.GetSubObject(ActivityEdgeTentativeStyleId) as Style;
	
				if ( (style) == null )
				{
					style = new Style();
					this.InitializeStyle(ActivityEdgeTentativeStyleId, style);
					this.SetSubObject(ActivityEdgeTentativeStyleId, style);
				}

				return style;
			}
		}

		/// <summary>
		/// [Version 3.0]
		/// </summary>		
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeActivityEdgeTentativeStyle()
		{    				
			// Checks the stored sub-object without creating one.
			return Infragistics.WebUI.Shared.Style.HasData(this.GetSubObject(ActivityEdgeTentativeStyleId) as Style);
		}

		/// <summary>
		/// [Version 3.0]
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetActivityEdgeTentativeStyle()
		{
			// Reset is a no-op until the style exists.
			Style style = this.GetSubObject(ActivityEdgeTentativeStyleId) as Style;

			if ( (style) == null )
				return;

			style.Reset();

			this.UpdateDesigner(ActivityEdgeTentativeStyleId);			
		}

		#endregion ActivityEdgeTentativeStyle

		#region ActivityEdgeOutofOfficeStyle

		/// <summary>
		/// Style object which controls the appearance of the left edge of the activity
		/// when the user is marked out of office.
		/// </summary>
		[LocalizedDescription("LC_WebDayView_P_ActivityEdgeOutofOfficeStyle")]
		[LocalizedCategory("LC_Appearance")]
		[TypeConverter(typeof(ExpandableObjectConverter)),
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		public Style ActivityEdgeOutofOfficeStyle
		{
			get
			{
				// Created on first read under ActivityEdgeOutofOfficeStyleId.
				Style style = this.GetSubObject(ActivityEdgeOutofOfficeStyleId) as Style;
	
				if ( (style) == null )
				{
					style = new Style();
					this.InitializeStyle(ActivityEdgeOutofOfficeStyleId, style);
					this.SetSubObject(ActivityEdgeOutofOfficeStyleId, style);
				}

				return style;
			}
		}

		/// <summary>
		/// [Version 3.0]
		/// </summary>		
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeActivityEdgeOutofOfficeStyle()
		{    				
			// Checks the stored sub-object without creating one.
			return Infragistics.WebUI.Shared.Style.HasData(this.GetSubObject(ActivityEdgeOutofOfficeStyleId) as Style);
		}

		/// <summary>
		/// [Version 3.0]
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetActivityEdgeOutofOfficeStyle()
		{
			// Reset is a no-op until the style exists.
			Style style = this.GetSubObject(ActivityEdgeOutofOfficeStyleId) as Style;

			if ( (style) == null )
				return;

			style.Reset();

			this.UpdateDesigner(ActivityEdgeOutofOfficeStyleId);			
		}

		#endregion ActivityEdgeOutofOfficeStyle

		#region ActivityEdgeFreeStyle

		/// <summary>
		/// Style object which controls the appearance of the left edge of the activity
		/// when the user is marked free.
		/// </summary>
		[LocalizedDescription("LC_WebDayView_P_ActivityEdgeFreeStyle")]
		[LocalizedCategory("LC_Appearance")]
		[TypeConverter(typeof(ExpandableObjectConverter)),
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		public Style ActivityEdgeFreeStyle
		{
			get
			{
				// Created on first read under ActivityEdgeFreeStyleId.
				Style style = this.GetSubObject(ActivityEdgeFreeStyleId) as Style;
	
				if ( (style) == null )
				{
					style = new Style();
					this.InitializeStyle(ActivityEdgeFreeStyleId, style);
					this.SetSubObject(ActivityEdgeFreeStyleId, style);
				}

				return style;
			}
		}

		/// <summary>
		/// [Version 3.0]
		/// </summary>		
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeActivityEdgeFreeStyle()
		{    				
			// Checks the stored sub-object without creating one.
			return Infragistics.WebUI.Shared.Style.HasData(this.GetSubObject(ActivityEdgeFreeStyleId) as Style);
		}

		/// <summary>
		/// [Version 3.0]
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetActivityEdgeFreeStyle()
		{
			// Reset is a no-op until the style exists.
			Style style = this.GetSubObject(ActivityEdgeFreeStyleId) as Style;

			if ( (style) == null )
				return;

			style.Reset();

			this.UpdateDesigner(ActivityEdgeFreeStyleId);			
		}

		#endregion ActivityEdgeFreeStyle

		#endregion Style

		#endregion Appearance

		/// <summary>
		/// Event handlers used for client side events.
		/// </summary>
		[LocalizedDescription("LC_WebDayView_P_ClientEvents")]
		[LocalizedCategory("LC_Behavior")]
		[TypeConverter(typeof(ExpandableObjectConverter)),
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		public WebDayViewClientEvents ClientEvents
		{
			get
			{
				// Created on first read and registered under the literal "ClientEvents", the same
				// string CreateSubObject compares against, so the two must stay identical. Unlike
				// the styles, the client events object receives this control and the current
				// view-state tracking flag when it is built.
				WebDayViewClientEvents events = this.GetSubObject("ClientEvents") as WebDayViewClientEvents;
				
				if ( (events) == null )
				{
					events = new WebDayViewClientEvents(this,  this.IsTrackingViewState);
					base.SetSubObject("ClientEvents", events);
				}

				return events;
			}
		}
		#endregion Public Members

		protected override string ControlPrefix
		{		
			get {
				// Supplies the "igdv_" prefix that the base class uses for this control.
				return WebDayView.StylePrefix;
			}
		}
		
		/// <summary>
		/// Allows to update specific calendar info properties on the fly, before
		/// calendar to render.
		/// </summary>
		/// <param name="frameInterval">calendar info.</param>
		override protected bool SetFrameInterval(FrameInterval frameInterval){
			// Sets the date window in UTC around the schedule's active day. It starts 14 days
			// before that day and ends VisibleDays after it. With the active day at D and
			// VisibleDays at 3, StartDateUTC is D minus 14 days and EndDateUTC is D plus 3 days, a
			// 17-day span. It always returns true.
			frameInterval.StartDateUTC = WebScheduleInfo.ActiveDayUtc.AddDays(-14);
			frameInterval.EndDateUTC = WebScheduleInfo.ActiveDayUtc.AddDays(this.VisibleDays);
			return true;
		}

        /// <summary>
		/// Overridden. Gets value indicating whether this calendar is enabled.
		/// </summary>
		[Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never)]
		public override bool Enabled{
			// Hidden from the property grid and editors. It passes through to the base value
			// unchanged.
			get{
				return base.Enabled;
			}
			set{
				base.Enabled = value;
			}
		}

        protected override string GetResourceCss(string cssStyleSheetName)
        {
            // An empty name, or exactly the default resource name under an ordinal, case-sensitive
            // comparison, maps to the default day-view style sheet resource. Any other name
            // returns null. The argument must not be null, because its Length is read first.
            if (cssStyleSheetName.Length == 0 ||
                "Infragistics.WebUI.WebSchedule.ResCss.Default.ig_webdayview.css".Equals(cssStyleSheetName))
                return "Infragistics.WebUI.WebSchedule.ResCss.Default.ig_webdayview.css";
            return null;
        }

        #region ISmartCallbackRender Members

        public StringWriter Render(Hashtable context)
        {
            // The context must map "operation" to a string, or the cast throws. A missing key
            // gives null, which matches no case, so an empty writer is returned.
            string operation = (string)context["operation"];


            // This writer is what the method returns. It stays empty for any operation or request
            // type not handled below.
            StringWriter builder = new StringWriter();
            switch (operation)
            {
                // The three operations share one path, and the output depends only on requestType.
                case "Navigate":
                case "ActiveDaySync":
                case "ActivityUpdate":
                    string requestType = (string)context["requestType"];
                    if (requestType == "html")
                    {
                        // Before rendering, the renderer is made sure to exist, the fixed image
                        // names are set, and the renderer's styles are loaded from base.Styles.
                        // Only then are the pane's contents written into the builder.
                        HtmlTextWriter writer =  new HtmlTextWriter(builder);
                        base.EnsureRenderer();

                        this.SetupFixedImageNames();

                        ((WebDayViewRenderer)renderer).initStyles(base.Styles);
                        renderer.RenderContents(writer);
                        string data = builder.ToString();
                        // A fresh writer replaces the one that holds the full markup, so the
                        // returned writer carries only the trimmed text written below.
                        builder = new StringWriter();

                        // Both searches run on a lower-cased copy and match the text anywhere,
                        // attributes included. When "div" is found before "table", the outer
                        // wrapper is removed by cutting through the first '>' and from the last
                        // '<' to the end. For example, "<div a><table>x</table></div>" becomes
                        // "<table>x</table>".
                        int divInd = data.ToLower().IndexOf("div");
                        int tableInd = data.ToLower().IndexOf("table");
                          
                        if (divInd < tableInd)
                        {
                            int startIndex = data.IndexOf(">");
                            data = data.Remove(0,startIndex + 1);

                            int lastInd = data.LastIndexOf("<");

                            data = data.Remove(lastInd,data.Length - lastInd);
                        }
                        builder.Write(data);
                    }
                    else if (requestType == "json")
                    {
                        // The JSON path only needs the renderer, not the style or image setup done
                        // for HTML, and writes its control properties as they are.
                        this.EnsureRenderer();
                        builder.Write(((WebDayViewRenderer)renderer).GetControlProps());
                    }
                    break;
            }
           
            // For an unhandled operation or request type this is the empty writer created above.
            return builder;
        }

        #endregion
    }
}
