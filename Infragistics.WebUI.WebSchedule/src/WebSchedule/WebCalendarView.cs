namespace Infragistics.WebUI.WebSchedule
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Globalization;
	using Infragistics.WebUI.Shared;
	using Infragistics.WebUI.WebControls;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.Design.WebControls;
	using System.IO;
	using System.Collections.Generic;
	using System.Resources;
	using Style = Infragistics.WebUI.Shared.Style;

	/// <summary>
    /// Represents a server control used for creating a calendar like visual interface in which time can be managed.
    /// </summary>
	[
	ToolboxData("<{0}:WebCalendarView runat=server></{0}:WebCalendarView>"),
	System.ComponentModel.LicenseProviderAttribute(typeof(Infragistics.WebUI.Shared.UltraLicenseProvider)),
	System.ComponentModel.Designer("Infragistics.WebUI.WebSchedule.Design.WebCalendarViewDesigner,Pelvalio.WebUI.WebSchedule.v6.3.Design, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb"),
	System.ComponentModel.DefaultProperty("WebScheduleInfoID"),
	Infragistics.WebUI.Shared.UltraLicense("WebCalendarView")
	]
	public class WebCalendarView : 
		WebScheduleViewBase, 
		System.Web.UI.INamingContainer, 
		Infragistics.WebUI.Shared.ISmartCallbackRender
	{
		
		#region Private and internal fields


		private const string DefaultJavaScriptFileName	= "";
		private const string DefaultStyleSheetFileName	= "";
		private const string StylePrefix	= "igcv_";
		private const string CellPaddingID = "A";
		private const string CellSpacingID = "B";
		private const string DayNameFormatID = "C";
		private const string MonthDropDownVisibleID = "G";
		private const string YearDropDownVisibleID = "H";
		private const string FooterVisibleID = "K";
		private const string FooterFormatID = "S";
		private const string DayNamesVisibilityID = "V";
		private const string MaxDateID = "W";
		private const string MinDateID = "X";
		private const string DropDownYearsNumberID = "B1";
		private const string ChangeMonthToDateClickedID = "C1";
		private const string MonthSelectorWidthID = "D1";
		private const string YearSelectorWidthID = "E1";
		private const string BorderCollapseID = "F1";

		private const string DefaultFooterFormat = "Today: {0:d}";
		private const int DefaultDropDownYearsNumber = 20;
		private const int DefaultCellSpacing = 0;
		private const int DefaultCellPadding = 2;
		private const bool DefaultFooterVisible = true;
		private const bool DefaultYearDropDownVisible = true;
		private const bool DefaultMonthDropDownVisible = true;
		private const bool DefaultChangeMonthToDateClicked = false;
		private const bool DefaultBorderCollapse = true;
		private const System.Web.UI.WebControls.DayNameFormat DefaultDayNameFormat = System.Web.UI.WebControls.DayNameFormat.Short;
		private const DayNamesVisibility DefaultDayNamesVisibility = DayNamesVisibility.AllDays;

		// sub object IDs
		private const string DayHeaderStyleId = "DayHeaderStyle";
		private const string DayStyleId = "DayStyle";
		private const string OtherMonthDayStyleId = "OtherMonthDayStyle";
		private const string ActiveDayStyleId = "ActiveDayStyle";
		private const string CaptionHeaderStyleId = "CaptionHeaderStyle";
		private const string TodayDayStyleId = "TodayDayStyle";
		private const string WeekendDayStyleId = "WeekendDayStyle";
		private const string FooterStyleId = "FooterStyle";
		private const string DropDownStyleId = "DropDownStyle";
		private const string ActivityDayStyleId = "ActivityDayStyle";

		private ITemplate footerTemplate;

		// to be set by WebCalendarViewRenderer
		internal IList activityDays;
		/// <summary>
		/// Starts as today's date after conversion to UTC; the renderer sets the visible month
		/// later.
		/// </summary>
		internal DateTime visibleMonth = DateTime.Today.ToUniversalTime().Date;
		/// <summary>
		/// DateTime.MinValue marks no valid active day; GetValidatedDay sets it.
		/// </summary>
		internal DateTime activeDay = DateTime.MinValue;
		internal DayOfWeek firstDayOfWeek;


		#endregion Private and internal fields


		#region Constructor

		/// <summary>
		/// Contructor.
		/// </summary>
		public WebCalendarView()
		{
			this.clientScriptRegisterKey			= "ig_webcalendarview";
			this.defaultJavaScriptFileName			= DefaultJavaScriptFileName;
			this.defaultStyleSheetFileName			= DefaultStyleSheetFileName;
			this.javaScriptFile						= "ig_webcalendarview.js";
			this.resourceJavaScript					= "Infragistics.WebUI.WebSchedule.js.ig_webcalendarview.js";
		}

		#endregion Constructor


		#region CreateControlStyle

		/// <summary>
		/// Returns an object of type Style.
		/// </summary>
		/// <returns>A Style object.</returns>
		protected override System.Web.UI.WebControls.Style CreateControlStyle()
		{
			Style frameStyle = new Style(this.IsTrackingViewState);
			base.InitializeStyle("CalendarViewFrame", frameStyle);
			return frameStyle;
		} // CreateControlStyle



		#endregion //CreateControlStyle

		#region OnPreRender

		/// <summary>
		/// OnPreRender
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPreRender(System.EventArgs e)
		{
			// During an Atlas request the control only counts itself and returns early, so base
			// pre-render and the creation script are skipped; the script is injected later during
			// rendering.
			if (this.WebScheduleInfo._IsAtlas)
			{
				//  an Atlas request is pending, need to make sure finally the Atlas client-side code will be given so that
				//  the Atlas client can support this control;
				//  hold off the rendering to the same time as rendering the control
				//  and check the count of HTML rendering,
				//  if equal, inject the code at the end of the page.
				this.WebScheduleInfo._AtlasRegisterdControlsCount++;
				return;
			}
			// Callbacks render their output through Render(Hashtable), so the normal pre-render
			// work is skipped here.
			if (this.WebScheduleInfo.IsCallBack)
				return;
			base.OnPreRender(e);

			// Registers the client-side creation script for the "Calendar" object; this runs only
			// for full, non-Atlas, non-callback requests.
			this.renderer.RenderControlCreate(null, "Calendar");
		}

		#endregion OnPreRender

		#region CreateRenderer

		/// <summary>
		/// Creates a smart renderer for the calendar view.
		/// </summary>
		/// <returns>A WebCalendarViewRenderer object.</returns>
		protected override SmartRenderer CreateRenderer()
		{
			return new WebCalendarViewRenderer(this);
		}

		#endregion CreateRenderer

		#region RenderContents

		/// <summary>
		/// Actual html rendering.
		/// </summary>
		/// <param name="writer">Render output stream.</param>
		protected override void RenderContents(System.Web.UI.HtmlTextWriter writer)
		{
			// Ensure renderer is installed.
			this.EnsureRenderer();

			if (!this.IsDesignMode)
			{

				// Inside a callback the creation script goes through the schedule info, and in an
				// Atlas request it is handed over as script text; in both cases the post data
				// field and contents are still rendered.
				if (Infragistics.WebUI.Shared.Util.ClientScript.IsInsideOfCallBack(this))
					this.WebScheduleInfo.EnsureRenderControlCreate(writer);
				else if (this.WebScheduleInfo._IsAtlas)
				{
					this.WebScheduleInfo.EnsureAtlasRendererControlCreate(
						this.renderer.RenderControlScript("Calendar").ToString(), false);
				}
				this.renderer.RenderPostDataField(writer);
			}
			else
			{
				((WebCalendarViewRenderer)this.renderer).InitMembers();
			}

			this.renderer.RenderContents(writer);			
		} // RenderContents

		#endregion RenderContents

		#region SetFrameInterval

		protected override bool SetFrameInterval(FrameInterval frameInterval)
		{
			DateTime day = GetValidatedDay();
			DateTime monthStart = new DateTime(day.Year, day.Month, 1);

			// we always want the previous week to be visible
			frameInterval.StartDate = new SmartDate(monthStart.AddDays(-7));
			// The grid spans one week before the first of the month through 42 days after it, so a
			// six-week month view plus the preceding week is always covered. For a month starting
			// on the 1st of March, the interval runs from 22 February to 12 April.
			frameInterval.EndDate = new SmartDate(monthStart.AddDays(42));

			return true;
		}

		#endregion SetFrameInterval

		#region GetValidatedDay

		internal DateTime GetValidatedDay() 
		{
			// activeDay is first set to the active day converted from UTC into the schedule's time
			// zone; it is reset to DateTime.MinValue below whenever clamping moves the day, so the
			// renderer can tell that the stored active day lies outside the allowed range.
			DateTime day = this.activeDay =
				this.WebScheduleInfo.ConvertUtcToTimeZoneTime(this.WebScheduleInfo.ActiveDayUtc).Value;

			DateTime limit = this.MinDate;
			// DateTime.MinValue means no lower limit was set, because the MinDate getter returns
			// it when nothing is stored in view state.
			if (!limit.Equals(DateTime.MinValue))
				if (day.CompareTo(limit) < 0) 
				{
					day = limit;
					this.activeDay = DateTime.MinValue;
				}
			limit = this.MaxDate;
			// For the upper limit, both DateTime.MinValue (the unset value returned by the getter)
			// and DateTime.MaxValue are treated as no limit.
			if (!limit.Equals(DateTime.MinValue) && !limit.Equals(DateTime.MaxValue))
				if (day.CompareTo(limit) > 0) 
				{
					day = limit;
					this.activeDay = DateTime.MinValue;
				}
			
			// The returned day is always within MinDate and MaxDate when those are set, even when
			// activeDay has been cleared.
			return day;
		}

		#endregion GetValidatedDay


		#region htmlID
		internal string htmlID
		{
			get
			{
				return this.ClientID;
			}
		}
		#endregion


		#region Controls

		/// <summary>
		/// Gets the collection of child controls within the control.
		/// Useful for inserting controls such as buttons.
		/// </summary>
		public override ControlCollection Controls
		{
			get
			{
				// Makes sure footer template controls exist before anyone enumerates or adds to
				// the collection.
				this.EnsureChildControls();
				return base.Controls;
			}
		}


		#endregion //Controls

		#region CreateChildControls


		/// <summary>
		/// Called by the ASP.NET page framework to notify server controls that use composition-based implementation to create any child controls they contain in preparation for posting back or rendering.
		/// </summary>
		protected override void CreateChildControls()
		{
			ITemplate template = this.FooterTemplate;
			if (template != null)
			{
				// Existing children are cleared before the template is instantiated again, so
				// calling this twice (as DataBind does) does not duplicate the footer controls.
				this.Controls.Clear();
				try
				{
					// a NullReferenceException was thrown in VS.NET 2003
					template.InstantiateIn(this);
				}
				catch (System.NullReferenceException)
				{
				}
			}
		}

		#endregion //CreateChildControls

		
		#region DataBind

		public override void DataBind()
		{
			// Child controls are rebuilt before binding so template expressions bind against fresh
			// controls; setting ChildControlsCreated stops EnsureChildControls from building them
			// a second time.
			this.CreateChildControls();
			this.ChildControlsCreated = true;
			base.DataBind();
		}

		#endregion //DataBind


		#region OnDataBinding

		/// <summary>
		/// Raises the <see cref="databinding"/> event.
		/// </summary>
		/// <param name="e">Event parameters.</param>
		protected override void OnDataBinding(EventArgs e)
		{
			this.EnsureChildControls();
			base.OnDataBinding(e);
		} // OnDataBinding

		#endregion //OnDataBinding


		#region FindControl
		/// <summary>
		/// Method to find the specified child control within the control. Can be used for localized or complex controls.
		/// Because a CalendatView can have a FooterTemplate we need to search it for the control
		/// </summary>
		/// <param name="id">Control identifier.</param>
		/// <returns>Reference to the control.</returns>
		public override Control FindControl(string id)
		{
			// A null or empty id returns null without creating child controls.
			if (id == null || id.Length == 0)
				return null;

			this.EnsureChildControls();
			// The id is lower-cased once here; the recursive search compares it with lower-cased
			// child IDs, so matching ignores case.
			return FindControl(this, id.ToLower(), false);
		}

		/// <summary>
		/// Depth-first search of the control tree. The root passed in with doTest false is never
		/// matched itself, only its descendants are.
		/// </summary>
		private static Control FindControl(Control cc, string id, bool doTest)
		{
			if (doTest)
			{
				string cid = cc.ID;
				// A control without an ID stops the search of that branch, so controls nested
				// under an unnamed container are not found.
				if (cid == null)
					return null;
				cid = cid.ToLower();
				// Also matches a qualified id ending in ":" plus the child's ID, for example
				// "footer:btnok" matches a child with ID "btnOK".
				if (id.Equals(cid) || id.EndsWith(":" + cid))
					return cc;
			}
			
			if (cc.HasControls())
			{
				foreach (Control c in cc.Controls)
				{
					Control o = FindControl(c, id, true);
					if (o != null)
						return o;
				}
			}

			return null;
		}

		#endregion //FindControl

		#region StyleSheetFileName

		/// <summary>
		/// Gets or sets the name of the cascased style sheet file for the control.
		/// </summary>
		[DefaultValue(DefaultStyleSheetFileName)]
		public override string StyleSheetFileName 
		{
			get { return base.StyleSheetFileName; }
			set { base.StyleSheetFileName = value; }
		}
		#endregion //StyleSheetFileName

		#region JavaScriptFileName

		/// <summary>
		/// Specify the path of the  javaScript file for this control.
		/// </summary>
		[	
        DefaultValue(DefaultJavaScriptFileName)
		]
		public override string JavaScriptFileName 
		{
			get { return base.JavaScriptFileName; }
			set { base.JavaScriptFileName = value; }
		}

		#endregion //JavaScriptFileName

		#region FooterTemplate

		/// <summary>
		/// Optional user defined footer.
		/// </summary>
		[
		Browsable(false),
		TemplateContainer(typeof(WebCalendarView)), 
		DefaultValue(null), 
		PersistenceMode(PersistenceMode.InnerProperty)]		
		public ITemplate FooterTemplate
		{
			get { return this.footerTemplate; }
			set { this.footerTemplate = value; }
		}
		#endregion //FooterTemplate

		#region MaxDate

		/// <summary>
		/// Gets or sets the latest date that can be selected.
		/// </summary>
		/// <remarks>
		/// When set, the entire grid is disabled after the set date 
		/// even if the property &gt;EnableDayBeyondMonths&lt; is true.
		/// </remarks>

		[LocalizedDescription("LD_WebCalendarView_MaxDate")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(typeof(DateTime), "")]
		public DateTime MaxDate
		{
			get 
			{
				object maxDate = this.ViewState[ MaxDateID ];
				// An unset or wrongly typed view state entry yields DateTime.MinValue, which
				// GetValidatedDay reads as no limit.
				return maxDate != null && maxDate is DateTime ? (DateTime)maxDate : DateTime.MinValue;
			}
			set
			{
				this.ViewState[ MaxDateID ] = value;
			}
		}

		#endregion //MaxDate

		#region MinDate

		/// <summary>
		/// Gets or sets the earliest date that can be selected.
		/// </summary>
		/// <remarks>
		/// When set, the entire grid is disabled before the set date 
		/// even if the property &gt;EnableDayBeyondMonths&lt; is true.
		/// </remarks>
		[LocalizedDescription("LD_WebCalendarView_MinDate")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(typeof(DateTime), "")]
		public DateTime MinDate
		{
			get 
			{
				object minDate = this.ViewState[ MinDateID ];
				// An unset or wrongly typed view state entry yields DateTime.MinValue, which
				// GetValidatedDay reads as no limit.
				return minDate != null && minDate is DateTime ? (DateTime)minDate : DateTime.MinValue;
			}
			set
			{
				this.ViewState[ MinDateID ] = value;
			}
		}

		#endregion //MinDate

		#region CellSpacing

		/// <summary>
		/// Gets or sets the space between cells.
		/// </summary>
		/// <value>An int representing the cell spacing. Default is 0 (No space between cells).</value>
		[
		LocalizedDescription("LD_WebCalendarView_CellSpacing"),
		LocalizedCategory("LC_Appearance"),
		DefaultValue(DefaultCellSpacing)
		]
		public int CellSpacing
		{
			get{ return this.GetValue(CellSpacingID, DefaultCellSpacing); }
			set{ this.SetValue(CellSpacingID, value); }
		}

		#endregion CellSpacing

		#region CellPadding

		/// <summary>
		/// Gets or sets the space between the cell boundaries and its contents.
		/// </summary>
		/// <value>An int representing the cell padding. Default is 2 (only 2px space between cell boundaries and contents).</value>
		[
		LocalizedDescription("LD_WebCalendarView_CellPadding"),
		LocalizedCategory("LC_Appearance"),
		DefaultValue(DefaultCellPadding)
		]
		public int CellPadding
		{
			get{ return this.GetValue(CellPaddingID, DefaultCellPadding); }
			set{ SetValue(CellPaddingID, value); }
		}

		#endregion CellPadding

		#region DropDownYearsNumber

		/// <summary>
		/// Gets or sets the number of years contained by the year dropdown (defaults to 20 years).
		/// </summary>
		[LocalizedDescription("LD_WebCalendarView_DropDownYearsNumber")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(DefaultDropDownYearsNumber)]
		public int DropDownYearsNumber
		{
			get { return this.GetValue(DropDownYearsNumberID, DefaultDropDownYearsNumber); }
			set { this.SetValue(DropDownYearsNumberID, value); }
		}

		#endregion DropDownYearsNumber

		#region FooterFormat

		/// <summary>
		/// Gets or sets string expression defining the footer output. Use {0:dateformat} to display current date as part of the footer.
		/// </summary>
		/// <value>Footer format expression. Default is "Today: {0:d}".</value>
		[LocalizedDescription("LD_WebCalendarView_FooterFormat")]
		[LocalizedCategory("LC_Appearance")]
		public string FooterFormat
		{
			get { return this.GetValue(FooterFormatID, this.FooterFormatDefault); }
			set { this.SetValue(FooterFormatID, value); }
		}

		/// <summary>
		/// Determines if FooterFormat should be persisted
		/// </summary>
		/// <returns>Returns true if FooterFormat differs from its default value</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeFooterFormat()
		{
			// The comparison is against the resolved default, so the localized default text is not
			// persisted as a custom value.
			return !this.FooterFormat.Equals(this.FooterFormatDefault);
		}

		/// <summary>
		/// Resets the value for the FooterFormat property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetFooterFormat()
		{
			this.FooterFormat = this.FooterFormatDefault;
		}

		
		/// <summary>
		/// Default footer format: the localized resource string when present and non-empty,
		/// otherwise "Today: {0:d}".
		/// </summary>
		private string FooterFormatDefault
		{
			get
			{
				string sReturn = String.Empty;
				try {
					// A missing resource set is caught below so that the built-in default is used
					// instead.
					sReturn = SR.GetString("LD_WebCalendarView_FooterFormat_Default");
				}
				catch (MissingManifestResourceException) {}  //Default value, if resource is missing
				return (sReturn != null && sReturn.Length > 0) ? sReturn : DefaultFooterFormat;
			}
		}
		#endregion FooterFormat

		#region MonthDropDownVisible

		/// <summary>
		/// Gets or sets a value indicating status of month selection dropdown.
		/// </summary>
		/// <value>Boolean flag indicating if dropdown should be shown. Default is true.</value>
		[LocalizedDescription("LD_WebCalendarView_MonthDropDownVisible")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(DefaultMonthDropDownVisible)]
		public bool MonthDropDownVisible
		{
			get { return this.GetValue(MonthDropDownVisibleID, DefaultMonthDropDownVisible); }
			set { SetValue(MonthDropDownVisibleID, value); }
		}

		#endregion

		#region YearDropDownVisible

		/// <summary>
		/// Gets or sets a value indicating status of year selection dropdown.
		/// </summary>
		/// <value>Boolean flag indicating if dropdown should be shown. Default is true.</value>
		[LocalizedDescription("LD_WebCalendarView_YearDropDownVisible")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(DefaultYearDropDownVisible)]
		public bool YearDropDownVisible
		{
			get { return this.GetValue(YearDropDownVisibleID, DefaultYearDropDownVisible); }
			set { this.SetValue(YearDropDownVisibleID, value); }
		}
		#endregion YearDropDownVisible

		#region FooterVisible

		/// <summary>
		/// Gets or sets a value indicating whether the footer row is visible.
		/// </summary>
		/// <value>Boolean flag indicating status of footer row. Default is true.</value>
		[LocalizedDescription("LD_WebCalendarView_FooterVisible")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(DefaultFooterVisible)]
		public bool FooterVisible
		{
			get { return this.GetValue(FooterVisibleID, DefaultFooterVisible); }
			set { this.SetValue(FooterVisibleID, value); }
		}
		#endregion VisibleFooter

		#region ChangeMonthToDateClicked

		/// <summary>
		/// Indicates if active day should change to the previous or next months first day if clicked on a day outside the current month.
		/// </summary>
		/// <value>Boolean flag indicating if ChangeMonthToDateClicked. Default is false.</value>
		[LocalizedDescription("LD_WebCalendarView_ChangeMonthToDateClicked")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(DefaultChangeMonthToDateClicked)]
		public bool ChangeMonthToDateClicked
		{
			get { return this.GetValue(ChangeMonthToDateClickedID, DefaultChangeMonthToDateClicked); }
			set { this.SetValue(ChangeMonthToDateClickedID, value); }
		}
		#endregion ChangeMonthToDateClicked

		#region BorderCollapse

		/// <summary>
		/// Gets or sets a value indicating if the grids cell border lines should be collapsed.
		/// </summary>
		/// <value>Boolean flag indicating if borders should be collapsed. Default is true.</value>
		[LocalizedDescription("LD_WebCalendarView_BorderCollapse")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(DefaultBorderCollapse)]
		public bool BorderCollapse
		{
			get { return this.GetValue(BorderCollapseID, DefaultBorderCollapse); }
			set { this.SetValue(BorderCollapseID, value); }
		}
		#endregion BorderCollapse

		#region DayNameFormat

		/// <summary>
		/// Gets or sets format of the day name labels.
		/// </summary>
		/// <value>DayNameFormat value Full, FirstLetter, FirstTwoLetters or Short (default).</value>
		[LocalizedDescription("LD_WebCalendarView_DayNameFormat")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(DefaultDayNameFormat)]
		public DayNameFormat DayNameFormat
		{
			get 
			{ 
				object dayNameFormat = this.ViewState[ DayNameFormatID ];
				// Values of another type in view state fall back to the Short default.
				return dayNameFormat != null && dayNameFormat is DayNameFormat ? (DayNameFormat)dayNameFormat : DefaultDayNameFormat;
			}
			set { this.SetValue( DayNameFormatID, value ); }
		}
		#endregion DayNameFormat

		#region DayNamesVisibility

		/// <summary>
		/// Gets or sets the visibility of day labels.
		/// </summary>
		/// <value>DayNamesVisibility value AllDays (default), WorkDays or WeekendDays.</value>
		[LocalizedDescription("LD_WebCalendarView_DayNamesVisibility")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(DefaultDayNamesVisibility)]
		public DayNamesVisibility DayNamesVisibility
		{
			get
			{
				object dayNameVisibility = ViewState[DayNamesVisibilityID];
				// Values of another type in view state fall back to AllDays.
				return dayNameVisibility != null && dayNameVisibility is DayNamesVisibility ? 
					(DayNamesVisibility)dayNameVisibility : DefaultDayNamesVisibility;
			}
			set { this.SetValue(DayNamesVisibilityID, value); }
		}
		#endregion DayNamesVisibility

		#region MonthSelectorWidth

		/// <summary>
		/// Gets or sets the width of the month dropdown.
		/// </summary>
		[LocalizedDescription("LD_WebCalendarView_MonthSelectorWidth")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(typeof(Unit), "")]
		public Unit MonthSelectorWidth
		{
			get
			{
				object monthSelectorWidth = this.ViewState[ MonthSelectorWidthID ];
				// An empty Unit means no explicit width is rendered for the month selector.
				return monthSelectorWidth != null && monthSelectorWidth is Unit ? (Unit)monthSelectorWidth : Unit.Empty;
			}
			set{ this.SetValue(MonthSelectorWidthID, value); }
		}
		#endregion MonthSelectorWidth

		#region YearSelectorWidth

		/// <summary>
		/// Gets or sets the width of the year dropdown.
		/// </summary>
		/// <value>Unit value specifying year dropdown width.</value>
		[LocalizedDescription("LD_WebCalendarView_YearSelectorWidth")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(typeof(Unit), "")]
		public Unit YearSelectorWidth
		{
			get
			{
				object yearSelectorWidth = this.ViewState[ YearSelectorWidthID ];
				// An empty Unit means no explicit width is rendered for the year selector.
				return yearSelectorWidth != null && yearSelectorWidth is Unit ? (Unit)yearSelectorWidth : Unit.Empty;
			}
			set{ this.SetValue(YearSelectorWidthID, value ); }
		}
		#endregion YearSelectorWidth
            
		#region Public TimeLine Properties that are not supported

        #region AccessKey

		/// <summary>
		/// Gets or sets the access key that allows you to navigate to the Web server control by pressing ALT+ the specified key.
		/// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public override string AccessKey
        {
            get { return base.AccessKey; }
            set { base.AccessKey = value; }
        }

        #endregion //AccessKey

        #region AppointmentStyle

		/// <summary>
		/// Returns the default Style for the CalendarView AppointmentStyle. Not used for the CalendarView.
		/// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override Style AppointmentStyle
		{
			get { return base.AppointmentStyle; }
		}

		#endregion AppointmentStyle

		#region SelectedAppointmentStyle

		/// <summary>
		/// Returns the default style for the SelectedAppointmentStyle. Not used for calendar view
		/// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override Style SelectedAppointmentStyle
		{
			get { return base.SelectedAppointmentStyle; }
		}

		#endregion SelectedAppointmentStyle

        #endregion Public TimeLine Properties that are not supported


		#region Sub Object Properties


		#region DayHeaderStyle

		/// <summary>
		/// Gets the style of the day header.
		/// </summary>
		[
		LocalizedDescription("LD_WebCalendarView_DayHeaderStyle"),
		LocalizedCategory("LC_Appearance"),
		TypeConverter(typeof(ExpandableObjectConverter)),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty)
		]
		public Style DayHeaderStyle
		{
			get
			{
				// Each style is created on first access, initialised with its sub-object id and
				// registered, so later reads and view state restore share the same instance. The
				// other style properties follow the same pattern.
				Style style = GetSubObject(DayHeaderStyleId) as Style;
				if (style == null)
				{
					style = new Style();
					this.InitializeStyle(DayHeaderStyleId, style);
					this.SetSubObject(DayHeaderStyleId, style);
				}
				return style;
			}
		}

		/// <summary>
		/// Determines if DayHeaderStyle should be persisted
		/// </summary>
		/// <returns>Returns true if any of the DayHeaderStyle properties have data</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeDayHeaderStyle()
		{
			// Only a style that has already been created and holds data is persisted; reading
			// DayHeaderStyle here would create an empty one.
			return Infragistics.WebUI.Shared.Style.HasData(GetSubObject(DayHeaderStyleId) as Style);
		}

		/// <summary>
		/// Resets the value for the DayHeaderStyle property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetDayHeaderStyle()
		{
			Style style = GetSubObject(DayHeaderStyleId) as Style;
			// Nothing to reset if the style was never created.
			if (style == null)
				return;
			style.Reset();
			this.UpdateDesigner(DayHeaderStyleId);
		}

		#endregion //DayHeaderStyle

		#region DayStyle

		/// <summary>
		/// Gets the style of days.
		/// </summary>
		[
		LocalizedDescription("LD_WebCalendarView_DayStyle"),
		LocalizedCategory("LC_Appearance"),
		TypeConverter(typeof(ExpandableObjectConverter)),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty)
		]
		public Style DayStyle
		{
			get
			{
				Style style = GetSubObject(DayStyleId) as Style;
				if (style == null)
				{
					style = new Style();
					this.InitializeStyle(DayStyleId, style);
					this.SetSubObject(DayStyleId, style);
				}
				return style;
			}
		}

		/// <summary>
		/// Determines if DayStyle should be persisted
		/// </summary>
		/// <returns>Returns true if any of the DayStyle properties have data</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeDayStyle()
		{
			return Infragistics.WebUI.Shared.Style.HasData(GetSubObject(DayStyleId) as Style);
		}

		/// <summary>
		/// Resets the value of the DayStyle property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetDayStyle()
		{
			Style style = GetSubObject(DayStyleId) as Style;
			if (style == null)
				return;
			style.Reset();
			this.UpdateDesigner(DayStyleId);
		}

		#endregion //DayStyle

		#region OtherMonthDayStyle

		/// <summary>
		/// Gets the style of days that belongs to other months.
		/// </summary>
		[
		LocalizedDescription("LD_WebCalendarView_OtherMonthDayStyle"),
		LocalizedCategory("LC_Appearance"),
		TypeConverter(typeof(ExpandableObjectConverter)),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty)
		]
		public Style OtherMonthDayStyle
		{
			get
			{
				Style style = GetSubObject(OtherMonthDayStyleId) as Style;
				if (style == null)
				{
					style = new Style();
					this.InitializeStyle(OtherMonthDayStyleId, style);
					this.SetSubObject(OtherMonthDayStyleId, style);
				}
				return style;
			}
		}

		/// <summary>
		/// Determines if OtherMonthDayStyle should be persisted
		/// </summary>
		/// <returns>Returns true if any of the OtherMonthDayStyle properties have data</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeOtherMonthDayStyle()
		{
			return Infragistics.WebUI.Shared.Style.HasData(GetSubObject(OtherMonthDayStyleId) as Style);
		}

		/// <summary>
		/// Resets the value for the OtherMonthDayStyle property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetOtherMonthDayStyle()
		{
			Style style = GetSubObject(OtherMonthDayStyleId) as Style;
			if (style == null)
				return;
			style.Reset();
			this.UpdateDesigner(OtherMonthDayStyleId);
		}

		#endregion //OtherMonthDayStyle

		#region ActiveDayStyle

		/// <summary>
		/// Gets the style of the selected day.
		/// </summary>
		[
		LocalizedDescription("LD_WebCalendarView_ActiveDayStyle"),
		LocalizedCategory("LC_Appearance"),
		TypeConverter(typeof(ExpandableObjectConverter)),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty)
		]
		public Style ActiveDayStyle
		{
			get
			{
				Style style = GetSubObject(ActiveDayStyleId) as Style;
				if (style == null)
				{
					style = new Style();
					this.InitializeStyle(ActiveDayStyleId, style);
					this.SetSubObject(ActiveDayStyleId, style);
				}
				return style;
			}
		}

		/// <summary>
		/// Determines if ActiveDayStyle should be persisted
		/// </summary>
		/// <returns>Returns true if any of the ActiveDayStyle properties have data</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeActiveDayStyle()
		{
			return Infragistics.WebUI.Shared.Style.HasData(GetSubObject(ActiveDayStyleId) as Style);
		}

		/// <summary>
		/// Resets the value of the ActiveDayStyle property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetActiveDayStyle()
		{
			Style style = GetSubObject(ActiveDayStyleId) as Style;
			if (style == null)
				return;
			style.Reset();
			this.UpdateDesigner(ActiveDayStyleId);
		}

		#endregion //ActiveDayStyle

		#region CaptionHeaderStyle

		/// <summary>
		/// Gets the style of the caption header.
		/// </summary>
		[
		LocalizedDescription("LD_WebCalendarView_CaptionHeaderStyle"),
		LocalizedCategory("LC_Appearance"),
		TypeConverter(typeof(ExpandableObjectConverter)),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty)
		]
		public Style CaptionHeaderStyle
		{
			get
			{
				Style style = GetSubObject(CaptionHeaderStyleId) as Style;
				if (style == null)
				{
					style = new Style();
					this.InitializeStyle(CaptionHeaderStyleId, style);
					this.SetSubObject(CaptionHeaderStyleId, style);
				}
				return style;
			}
		}

		/// <summary>
		/// Determines if CaptionHeaderStyle should be persisted
		/// </summary>
		/// <returns>Returns true if any of the CaptionHeaderStyle properties have data</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeCaptionHeaderStyle()
		{
			return Infragistics.WebUI.Shared.Style.HasData(GetSubObject(CaptionHeaderStyleId) as Style);
		}

		/// <summary>
		/// Resets the value for the CaptionHeaderStyle property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetCaptionHeaderStyle()
		{
			Style style = GetSubObject(CaptionHeaderStyleId) as Style;
			if (style == null)
				return;
			style.Reset();
			this.UpdateDesigner(CaptionHeaderStyleId);
		}

		#endregion //CaptionHeaderStyle

		#region TodayDayStyle

		/// <summary>
		/// Gets the style of today.
		/// </summary>
		[
		LocalizedDescription("LD_WebCalendarView_TodayDayStyle"),
		LocalizedCategory("LC_Appearance"),
		TypeConverter(typeof(ExpandableObjectConverter)),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty)
		]
		public Style TodayDayStyle
		{
			get
			{
				Style style = GetSubObject(TodayDayStyleId) as Style;
				if (style == null)
				{
					style = new Style();
					this.InitializeStyle(TodayDayStyleId, style);
					this.SetSubObject(TodayDayStyleId, style);
				}
				return style;
			}
		}

		/// <summary>
		/// Determines if TodayDayStyle should be persisted
		/// </summary>
		/// <returns>Returns true if any of the TodayDayStyle properties have data</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeTodayDayStyle()
		{
			return Infragistics.WebUI.Shared.Style.HasData(GetSubObject(TodayDayStyleId) as Style);
		}

		/// <summary>
		/// Resets the value for the TodayDayStyle property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetTodayDayStyle()
		{
			Style style = GetSubObject(TodayDayStyleId) as Style;
			if (style == null)
				return;
			style.Reset();
			this.UpdateDesigner(TodayDayStyleId);
		}

		#endregion //TodayDayStyle

		#region WeekendDayStyle

		/// <summary>
		/// Gets the style of weekend days.
		/// </summary>
		[
		LocalizedDescription("LD_WebCalendarView_WeekendDayStyle"),
		LocalizedCategory("LC_Appearance"),
		TypeConverter(typeof(ExpandableObjectConverter)),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty)
		]
		public Style WeekendDayStyle
		{
			get
			{
				Style style = GetSubObject(WeekendDayStyleId) as Style;
				if (style == null)
				{
					style = new Style();
					this.InitializeStyle(WeekendDayStyleId, style);
					this.SetSubObject(WeekendDayStyleId, style);
				}
				return style;
			}
		}

		/// <summary>
		/// Determines if WeekendDayStyle should be persisted
		/// </summary>
		/// <returns>returns true if any of the WeekendDayStyle properties.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeWeekendDayStyle()
		{
			return Infragistics.WebUI.Shared.Style.HasData(GetSubObject(WeekendDayStyleId) as Style);
		}

		/// <summary>
		/// Resets the value for the WeekendDayStyle property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetWeekendDayStyle()
		{
			Style style = GetSubObject(WeekendDayStyleId) as Style;
			if (style == null)
				return;
			style.Reset();
			this.UpdateDesigner(WeekendDayStyleId);
		}

		#endregion //WeekendDayStyle

		#region FooterStyle

		/// <summary>
		/// Gets the style of the footer.
		/// </summary>
		[
		LocalizedDescription("LD_WebCalendarView_FooterStyle"),
		LocalizedCategory("LC_Appearance"),
		TypeConverter(typeof(ExpandableObjectConverter)),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty)
		]
		public Style FooterStyle
		{
			get
			{
				Style style = GetSubObject(FooterStyleId) as Style;
				if (style == null)
				{
					style = new Style();
					this.InitializeStyle(FooterStyleId, style);
					this.SetSubObject(FooterStyleId, style);
				}
				return style;
			}
		}

		/// <summary>
		/// Determines if FooterStyle should be persisted
		/// </summary>
		/// <returns>Returns true if any of the FooterStyle properties have data</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeFooterStyle()
		{
			return Infragistics.WebUI.Shared.Style.HasData(GetSubObject(FooterStyleId) as Style);
		}

		/// <summary>
		/// Resets the value for the FooterStyle property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetFooterStyle()
		{
			Style style = GetSubObject(FooterStyleId) as Style;
			if (style == null)
				return;
			style.Reset();
			this.UpdateDesigner(FooterStyleId);
		}

		#endregion //FooterStyle

		#region DropDownStyle

		/// <summary>
		/// Gets the style to be applied to the dropdowns.
		/// </summary>
		[
		LocalizedDescription("LD_WebCalendarView_DropDownStyle"),
		LocalizedCategory("LC_Appearance"),
		TypeConverter(typeof(ExpandableObjectConverter)),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty)
		]
		public Style DropDownStyle
		{
			get
			{
				Style style = GetSubObject(DropDownStyleId) as Style;
				if (style == null)
				{
					style = new Style();
					this.InitializeStyle(DropDownStyleId, style);
					this.SetSubObject(DropDownStyleId, style);
				}
				return style;
			}
		}

		/// <summary>
		/// Determines if DropDownStyle should be persisted
		/// </summary>
		/// <returns>Returns true if any of the DropDonwStyle properties have data</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeDropDownStyle()
		{
			return Infragistics.WebUI.Shared.Style.HasData(GetSubObject(DropDownStyleId) as Style);
		}

		/// <summary>
		/// Resets the value of the DropDownStyle property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetDropDownStyle()
		{
			Style style = GetSubObject(DropDownStyleId) as Style;
			if (style == null)
				return;
			style.Reset();
			this.UpdateDesigner(DropDownStyleId);
		}

		#endregion //DropDownStyle

		#region ActivityDayStyle

		/// <summary>
		/// Gets the style of days containing activities.
		/// </summary>
		[
		LocalizedDescription("LD_WebCalendarView_ActivityDayStyle"),
		LocalizedCategory("LC_Appearance"),
		TypeConverter(typeof(ExpandableObjectConverter)),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty)
		]
		public Style ActivityDayStyle
		{
			get
			{
				Style style = GetSubObject(ActivityDayStyleId) as Style;
				if (style == null)
				{
					style = new Style();
					this.InitializeStyle(ActivityDayStyleId, style);
					this.SetSubObject(ActivityDayStyleId, style);
				}
				return style;
			}
		}

		/// <summary>
		/// Determines if ActivityDayStyle should be persisted
		/// </summary>
		/// <returns>Returns true if the ActivityDayStyle has any properties containing data</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeActivityDayStyle()
		{
			return Infragistics.WebUI.Shared.Style.HasData(GetSubObject(ActivityDayStyleId) as Style);
		}

		/// <summary>
		/// Resets the value for the ActivityDayStyle property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetActivityDayStyle()
		{
			Style style = GetSubObject(ActivityDayStyleId) as Style;
			if (style == null)
				return;
			style.Reset();
			this.UpdateDesigner(ActivityDayStyleId);
		}

		#endregion //ActivityDayStyle


        #region EnableAutoActivityDialog   
		/// <summary>
		///Because this property is not used in this control, it will return false. The property is useful in TimeLine, CalendarView, and WeekView controls.
		/// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public override bool EnableAutoActivityDialog 
        {
            get { return base.EnableAutoActivityDialog; }
            // Assignments are ignored on purpose; the getter still reports the base value.
            set { } // no effect in this control
        }            
        #endregion
		#region ReminderImage

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public override Infragistics.WebUI.WebControls.Image ReminderImage 
        {
            get { return base.ReminderImage; }
        }
        #endregion



		#region ClientEvents

		/// <summary>
		/// Gets the ClientEvents object which is used to define event handlers
		/// for various client events such as ActiveAppointmentChanging, ActiveDayChanging, DateChanging, and DoubleClick.
		/// </summary>
		[
		LocalizedDescription("LC_WebCalendarView_ClientEvents"),
		LocalizedCategory("LC_Behavior"),
		TypeConverter(typeof(ExpandableObjectConverter)),
		PersistenceMode(PersistenceMode.InnerProperty)
		]
		public WebCalendarViewClientEvents ClientEvents
		{
			get
			{
				WebCalendarViewClientEvents clientEvents = this.GetSubObject("ClientEvents") as WebCalendarViewClientEvents;
				if (clientEvents == null)
				{
					// Created on first access with the current view state tracking flag, so values
					// set after tracking starts are saved.
					clientEvents = new WebCalendarViewClientEvents(this, this.IsTrackingViewState);
					SetSubObject("ClientEvents", clientEvents);
				}
				return clientEvents;
			}	
		}

		#endregion //ClientEvents

		#region CreateSubObject

		protected override IStateManager CreateSubObject(string id)
		{
			// Maps a restored sub-object id to its lazily created property; unknown ids go to the
			// base class.
			return  id == DayHeaderStyleId	?	this.DayHeaderStyle		:
					id == DayStyleId		?	this.DayStyle			:
					id == OtherMonthDayStyleId 	?	this.OtherMonthDayStyle	:
					id == ActiveDayStyleId	?	this.ActiveDayStyle		:
					id == CaptionHeaderStyleId	?	this.CaptionHeaderStyle	:
					id == TodayDayStyleId	?	this.TodayDayStyle		:
					id == WeekendDayStyleId	?	this.WeekendDayStyle	:
					id == FooterStyleId		?	this.FooterStyle		:
					id == DropDownStyleId	?	this.DropDownStyle		:
					id == ActivityDayStyleId	?	this.ActivityDayStyle	:
												base.CreateSubObject(id);
		}

		#endregion //CreateSubObject


		#endregion


		#region Data Access Properties



		#region ActivityDays

		/// <summary>
		/// Indicates the days that have activities.
		/// </summary>
		/// <remarks>
		/// <p>Defined type of the property is IList.
		/// The exact type of IList element should be WebCalendarDayEventArgs.</p>
		/// <p>The property should be set before PreRender event.
		/// If ActivityDayStyle has not been set, the ActiveDay will not be rendered differently.
		/// </p>
		/// </remarks>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		
		public IList ActivityDays
		{
			get { return this.activityDays; }
			set { this.activityDays = value; }
		}
		
		#endregion // ActivityDays


		#endregion // Data Access Properties


		#region Public methods and utilities


		#region EqualDay

		/// <summary>
		/// Compares two dates.
		/// </summary>
		/// <param name="d1">A DateTime object.</param>
		/// <param name="d2">A DateTime object.</param>
		/// <returns>True if the dates represent the same day.</returns>
		internal static bool EqualDay(DateTime d1, DateTime d2) 
		{
			return d1.Day == d2.Day && EqualMonth(d1, d2);
		}
		#endregion EqualDay

		#region EqualMonth

		/// <summary>
		/// Compares two dates.
		/// </summary>
		/// <param name="d1">A DateTime object.</param>
		/// <param name="d2">A DateTime object.</param>
		/// <returns>True if both dates are in the same month of the same year.</returns>
		internal static bool EqualMonth(DateTime d1, DateTime d2) 
		{
			return d1.Month == d2.Month && d1.Year == d2.Year;
		}
		#endregion EqualMonth


		#endregion // Public methods and utilities


		#region Overridden Abstract Methods

		#region ControlPrefix

		/// <summary>
		/// Overriden method which returns the CSS prefix string for the calendar view
		/// to mark all CSS class names.
		/// </summary>
		protected override string ControlPrefix 
		{
			get { return WebCalendarView.StylePrefix; }
		}
		#endregion ControlPrefix


		#region Enabled
		/// <summary>
		/// Enable/Disable the control.
		/// </summary>
		[
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never)
		]
		public override bool Enabled
		{
			get{ return base.Enabled; }
			set{ base.Enabled = value; }
		}
		#endregion // Enabled




		#endregion // Overrided Abstract Methods

		protected override string GetResourceCss(string cssStyleSheetName) 
		{
			// Only the built-in calendar view style sheet is served from resources; any other
			// non-empty name returns null. An empty name also resolves to the built-in sheet.
			if (cssStyleSheetName.Length > 0
				&& !"Infragistics.WebUI.WebSchedule.ResCss.Default.ig_webcalendarview.css".Equals(cssStyleSheetName))
				return null;
			return "Infragistics.WebUI.WebSchedule.ResCss.Default.ig_webcalendarview.css";
		}

		#region Internal methods and utilities




		#region GetInternalFooterText

		[EditorBrowsable( EditorBrowsableState.Never )]
		public string GetInternalFooterText() 
		{
			string customText = this.FooterFormat;
			// An empty format shows just the short date of the current time in the schedule's time
			// zone.
			if (customText.Length == 0) 
				customText = "{0:d}";
			// Formatting happens only when a "{0" placeholder is present, so plain footer text
			// containing other braces is not passed to string.Format.
			if (customText.IndexOf("{0") >= 0) 
			{
				CultureInfo culture = this.CultureInfoResolved;
				customText = string.Format( culture, customText, this.WebScheduleInfo.TimeZoneNow.Value );
			}
			// The text is converted for output as inner text after formatting, so the formatted
			// date is processed the same way as literal text.
			return WebScheduleInfo.ToInnerText( customText, false );
		}

		#endregion GetInternalFooterText


		#endregion // Internal methods and utilities

		#region Callback code
		
		/// <summary>
		/// Client Render as Callback
		/// </summary>
		/// <param name="context"></param>
		public StringWriter Render(System.Collections.Hashtable context)
		{
			//	context[string[operation						= Navigate, ActiveDaySync, ActivityUpdate
			//	context[string[requestType						= html (Viewable) or json (Settings)		

			
			string operationToPerform = (string)context["operation"];
			StringWriter result = new StringWriter();

			// The three supported operations render the same way; unknown operations return an
			// empty writer.
			switch (operationToPerform)
			{
				case "Navigate":
				case "ActiveDaySync":
				case "ActivityUpdate":
				{
					// Determine how to render the results, just the context view or the control settings
					string sRequestType = (string)context["requestType"];
					// "html" returns the re-rendered calendar markup and "json" returns the
					// control settings; any other request type leaves the result empty.
					if (sRequestType == "html")
					{
						// Create an HtmlTextWriter
						HtmlTextWriter htmlWriter = new HtmlTextWriter(result);

						// Ensure renderer is installed.
						this.EnsureRenderer();
						((WebCalendarViewRenderer)this.renderer).initStyles(this.Styles);

						this.renderer.RenderContents(htmlWriter);
					}
					else if (sRequestType == "json")
					{
						this.EnsureRenderer();
						result.Write(((WebCalendarViewRenderer)this.renderer).GetControlProps());
					}
				}
					break;
				default:
				{
					break;
				}
			}
			return result;

		}
		#endregion

	}
}
