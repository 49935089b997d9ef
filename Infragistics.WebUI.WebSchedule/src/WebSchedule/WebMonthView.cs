using Infragistics.WebUI.Shared;
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.Design;
using System.Xml;
using Util = Infragistics.WebUI.Shared.Util;
using Render = Infragistics.WebUI.Shared.Render;
using ClientScript = Infragistics.WebUI.Shared.Util.ClientScript;

namespace Infragistics.WebUI.WebSchedule
{
	/// <summary>
	/// WebMonthView
	/// </summary>
	[ToolboxData( "<{0}:WebMonthView runat='server'></{0}:WebMonthView>" )]
	[ParseChildren( true )]
	[DefaultEvent( "" )]
	[Designer( "Infragistics.WebUI.WebSchedule.Design.WebMonthViewDesigner,Pelvalio.WebUI.WebSchedule.v6.3.Design, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb" )]
	[DefaultProperty( "WebScheduleInfoID" )]
	[Infragistics.WebUI.Shared.UltraLicense( "WebMonthView" )]
	[LicenseProvider( typeof( Infragistics.WebUI.Shared.UltraLicenseProvider ) )]
	public class WebMonthView : DayOrientedScheduleView, Infragistics.WebUI.Shared.ISmartCallbackRender
	{
		#region Constructor
		public WebMonthView()
		{
			// This key and the script resource name identify the client script for this control,
			// and the script is registered under them.
			this.clientScriptRegisterKey = "ig_webmonthview";
			this.defaultJavaScriptFileName = DefaultJavaScriptFileName;
			this.defaultStyleSheetFileName = DefaultStyleSheetFileName;
			this.javaScriptFile = "ig_webmonthview.js";
			this.resourceJavaScript = "Infragistics.WebUI.WebSchedule.js.ig_webmonthview.js";
		}
		#endregion // Constructor

		/// <summary>
		/// Occurs when the <see cref="WebMonthView"/> control is initialized. Initialization is the first step in its lifecycle. 
		/// Registers an EventHandler to the <see cref="WebScheduleInfoConnected"/> event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnInit( EventArgs e )
		{
			// IsAssignableFrom is true only when the runtime type is exactly WebMonthView, so a
			// derived class does not get this handler added for it here.
			if ( GetType().IsAssignableFrom( typeof( Infragistics.WebUI.WebSchedule.WebMonthView ) ) )
				WebScheduleInfoConnected += new WebScheduleInfoConnectedEventHandler( WebMonthView_OnWebScheduleInfoConnected );

			base.OnInit( e );
		}

		#region Overrides
		/// <summary>
		/// internal use
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		protected override IStateManager CreateSubObject( string id )
		{
			// Each id is resolved through its property getter, which creates and registers the
			// style if it does not exist. Unknown ids go to the base class.
			if ( id == WebMonthView.MonthStyleId )
				return this.MonthStyle; // we expose this so we want to create it when needed
			else if ( id == WebMonthView.MonthDayOfWeekHeaderStyleId )
				return this.MonthDayOfWeekHeaderStyle; // we expose this so we want to create it when needed
			else if ( id == WebMonthView.OtherMonthDayStyleId )
				return this.OtherMonthDayStyle; // we expose this so we want to create it when needed
			else if ( id == WebMonthView.OtherCompressedDayStyleId )
				return this.OtherCompressedDayStyle; // we expose this so we want to create it when needed
			else if ( id == WebMonthView.NavigationButtonNextStyleId )
				return this.NavigationButtonNextStyle; // we expose this so we want to create it when needed
			else if ( id == WebMonthView.NavigationButtonPrevStyleId )
				return this.NavigationButtonPrevStyle; // we expose this so we want to create it when needed
			else if ( id == WebMonthView.CompressedDayStyleId )
				return this.CompressedDayStyle; // we expose this so we want to create it when needed
			else if ( id == WebMonthView.OtherMonthDayHeaderStyleId )
				return this.OtherMonthDayHeaderStyle; // we expose this so we want to create it when needed
			else if ( id == WebMonthView.WeekNumberStyleId )
				return this.WeekNumberStyle; // we expose this so we want to create it when needed

			return base.CreateSubObject( id );
		}

		/// <summary>
		/// internal use
		/// </summary>
		protected override string ControlPrefix
		{
			get
			{
				return "igmv_";
			}
		}

		/// <summary>
		/// internal use
		/// </summary>
		protected override Size PreferredSize
		{
			// Size used when no width or height is given.
			get { return new Size( 500, 500 ); }
		}
		#endregion // Overrides

		#region Base Class Overrides

		/// <summary>
		/// internal use
		/// </summary>
		protected override bool SetFrameInterval( FrameInterval frameInterval )
		{
			// The data frame runs from two weeks before the first visible day to six weeks after
			// it, so it covers the whole 42-day grid plus a margin before it. For a first visible
			// day of March 1, that is February 15 to April 12.
			frameInterval.StartDate = this.FirstVisibleDay.AddDays( -14 );
			// 42 days is six rows of seven days, the largest grid this view draws.
			frameInterval.EndDate = this.FirstVisibleDay.AddDays( 42 );
			return true;
		}

		#endregion // Base Class Overrides

		#region NeedsReview
		#region FirstDayHeaderFormatString

		[LocalizedDescription( "LD_WebMonthView_P_FirstDayHeaderFormatString" )]
		[LocalizedCategory( "LC_Appearance" )]
		[PersistenceMode( PersistenceMode.Attribute )]
		[DefaultValue( "" )]
		public string FirstDayHeaderFormatString
		{
			get
			{
				return GetValue( WebMonthView.FirstDayHeaderFormatStringId, "" );
			}
			set
			{
				SetValue( WebMonthView.FirstDayHeaderFormatStringId, value );
			}
		}

		#endregion FirstDayHeaderFormatString

		#region WebScheduleInfo

		/// <summary>
		/// internal use
		/// </summary>
		public override WebScheduleInfo WebScheduleInfo
		{
			set
			{				
				// The handler is moved from the old schedule info to the new one only after the
				// connected event has run. Before that, the connected handler attaches it, so it
				// is never attached twice.
				if ( this._scheduleInfoInitialized == true
					&& this.webScheduleInfo != null
					&& value != null )
				{
					this.WebScheduleInfo.InternalActiveDayChanged -= new ActiveDayChangedEventHandler(WebMonthView_OnActiveDayChanged);
					
					value.InternalActiveDayChanged  += new ActiveDayChangedEventHandler(WebMonthView_OnActiveDayChanged);
					base.WebScheduleInfo = value;
					
					// Switching schedule info can change the active day, so the visible month is
					// checked again.
					this.CalculateCurrentMonth();
				}
				else
				{
 					base.WebScheduleInfo = value;
				}
			}
		}

		#endregion WebScheduleInfo

		#region StyleSheetFileName


		/// <summary>
		/// internal use
		/// </summary>
		[DefaultValue( DefaultStyleSheetFileName )]
		public override string StyleSheetFileName
		{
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
		/// internal use
		/// </summary>
		[DefaultValue( DefaultJavaScriptFileName )]
		public override string JavaScriptFileName
		{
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

		#region OnRaisePostBackEvent

		/// <summary>
		/// Raises the RaisePostBackEvent method when un-handled by parent class
		/// </summary>
		/// <param name="eventArgument"></param>
		protected override void OnRaisePostBackEvent( string eventArgument )
		{
			base.OnRaisePostBackEvent( eventArgument );
		}

		#endregion OnRaisePostBackEvent

		#region OnLoadPostControlState

		/// <summary>
		/// Called after controlState
		/// is loaded will restore the current month from the control state
		/// </summary>
		/// <param name="xmlNode">The XmlNode object</param>
		/// <param name="targetObject">Object where you can set the state to</param>
		/// <param name="eventList">If you know it to be an event state you can add your event handler</param>
		protected override void OnLoadPostControlState( XmlNode xmlNode , object targetObject,
			ArrayList eventList )
		{
			// Control state holds the month as three colon-separated integers that are passed
			// straight to the SmartDate constructor. A value with fewer parts or non-numeric parts
			// throws here.
			if ( "ControlState".Equals( xmlNode.Name ) && xmlNode.Attributes[ "CurrentMonth" ] != null )
			{
				XmlAttribute currentMonthAttribute = xmlNode.Attributes[ "CurrentMonth" ];
				// The attribute is URL-decoded with UTF-7 before it is split.
				string value = HttpUtility.UrlDecode( currentMonthAttribute.Value, System.Text.Encoding.UTF7 );

					// parse the strings.
				string[] arr = value.Split(':' );

				this._currentMonth = new SmartDate( int.Parse( arr[0] ), int.Parse( arr[1] ), int.Parse( arr[2] ) );
				// This flag allows CalculateCurrentMonth to run during a postback before the
				// schedule info is initialized.
				this._currentMonthInitialized = true;
			}
		}

		#endregion OnLoadPostControlState

		#region CreateRenderer

		/// <summary>
		/// Called by EnsureRenderer to return an implementation of a renderer that can be used
		/// in smart rendering schenario
		/// </summary>
		protected override Infragistics.WebUI.WebControls.SmartRenderer CreateRenderer()
		{
			return new WebMonthViewRenderer( this );
		}

		#endregion CreateRenderer

		#region OnPreRender
		/// <summary>
		/// PreRender event override
		/// </summary>
		/// <param name="e">empty EventArgs</param>
		protected override void OnPreRender( EventArgs e )
		{
			// Under Atlas each registered control is counted. A plain callback returns before
			// base.OnPreRender because the callback renders its output itself.
			if ( this.WebScheduleInfo._IsAtlas )
				this.WebScheduleInfo._AtlasRegisterdControlsCount++;
			else
			{
				if (this.WebScheduleInfo.IsCallBack)
					return;

				// RenderContents reads this flag so that in design mode OnPreRender is not run a
				// second time.
				this.preRenderCalled = true;
			}
			
			base.OnPreRender( e );
		}
		#endregion OnPreRender

		#region RenderContents

		/// <summary>
		/// RenderContents event override that creates a writer for rendering the contents
		/// of this scheduleview 
		/// </summary>
		/// <param name="writer"></param>
		protected override void RenderContents( System.Web.UI.HtmlTextWriter writer )
		{
			this.EnsureRenderer( );

			if ( this.renderer != null )
			{
				if ( this.IsDesignMode )
				{
					// The designer does not support any callbacks, so we won't have smart style
					// or smart state coming from a callback and it is safe to call OnPreRender here.
					//
					if (false == this.preRenderCalled)
						this.OnPreRender(EventArgs.Empty);

					renderer.RenderContents( writer );
				}
				else
				{
					// If we are in a callback, we should at least render a control that it will use to host the callback result.
					// This will allow the callback renderer to optimally update the page by only replacing inner html instead
					// of whole document.write
					//
					if ( ClientScript.IsInsideOfCallBack( this ) == false )
						renderer.RenderContents( writer );

					// This will make sure that the control renders on the initial render of a callback
					// so that it can set the renderState and the callback result can just contain the update.
					if ( ClientScript.IsInsideOfCallBack( this ) == true )
						this.WebScheduleInfo.EnsureRenderControlCreate( writer );

					if ( this.WebScheduleInfo._IsAtlas )
						this.WebScheduleInfo.EnsureAtlasRendererControlCreate( this.renderer.RenderControlScript( "WebMonthView" ).ToString( ), false );
					else
						this.renderer.RenderControlCreate( null, "WebMonthView" );

					// The post data field is written in both callback and normal rendering so that
					// the client state comes back on postback.
					renderer.RenderPostDataField( writer );
				}
			}
		}

		#endregion RenderContents
		#endregion NeedsReview

		#region DayOfWeekHeaderFormat

		/// <summary>
		/// internal use
		/// </summary>
		[PersistenceMode( PersistenceMode.Attribute )]
		[LocalizedDescription( "LD_WebMonthView_P_DayOfWeekHeaderFormat" )]
		[DefaultValue( System.Web.UI.WebControls.DayNameFormat.Short )]
		[LocalizedCategory( "LC_Appearance" )]
		public System.Web.UI.WebControls.DayNameFormat DayOfWeekHeaderFormat
		{
			get
			{
                return GetValue(WebMonthView.DayOfWeekHeaderFormatId, defaultDayOfWeekHeaderFormat);
			}
			set
			{
				SetValue( WebMonthView.DayOfWeekHeaderFormatId, value );
			}
		}


		#endregion // DayOfWeekHeaderFormat

		#region DayOfWeekHeadersVisible

		/// <summary>
		/// internal use
		/// </summary>
		[PersistenceMode( PersistenceMode.Attribute )]
		[LocalizedDescription( "LD_WebMonthView_P_DayOfWeekHeadersVisible" )]
		[DefaultValue(true)]
		[LocalizedCategory( "LC_Appearance" )]
		public bool DayOfWeekHeadersVisible
		{
			get
			{
				return GetValue( WebMonthView.DayOfWeekHeadersVisibleId, this.defaultDayOfWeekHeadersVisible);
			}
			set
			{
				SetValue( WebMonthView.DayOfWeekHeadersVisibleId, value );
			}
		}

		#endregion // DayOfWeekHeadersVisible

		#region WeekNumbersVisible


		/// <summary>
		/// internal use
		/// </summary>
		[PersistenceMode( PersistenceMode.Attribute )]
		[LocalizedDescription( "LD_WebMonthView_P_WeekNumbersVisible" )]
		[DefaultValue(true)]
		[LocalizedCategory( "LC_Appearance" )]
		public bool WeekNumbersVisible
		{
			get
			{
				return GetValue( WebMonthView.WeekNumbersVisibleId, this.defaultWeekNumbersVisible);
			}
			set
			{
				SetValue( WebMonthView.WeekNumbersVisibleId, value );
			}
		}

		#endregion // WeekNumbersVisible

		#region FirstVisibleDay


		/// <summary>
		/// internal use
		/// </summary>
		internal Infragistics.WebUI.Shared.SmartDate FirstVisibleDay
		{
			get
			{
				// A stored first visible day takes precedence. When none is stored, it is computed
				// from CurrentMonth each time and is not saved.
				Infragistics.WebUI.Shared.SmartDate firstVisibleDay = GetValue( WebMonthView.FirstVisibleDayId, Infragistics.WebUI.Shared.SmartDate.Empty );
				if ( firstVisibleDay == Infragistics.WebUI.Shared.SmartDate.Empty )
				{
					firstVisibleDay = CalculateFirstVisibleDay( this.CurrentMonth );
				}

				return firstVisibleDay;
			}
			set
			{
				SetValue( WebMonthView.FirstVisibleDayId, value );
			}
		}

		internal Infragistics.WebUI.Shared.SmartDate  CurrentMonth
		{
			get
			{
				// The month defaults to today in the schedule's time zone the first time it is
				// read. This requires WebScheduleInfo to be set.
				if ( this._currentMonth == null )
					this._currentMonth = this.WebScheduleInfo.ConvertUtcToTimeZoneTime( this.WebScheduleInfo.UtcToday );

				return this._currentMonth;
			}
			set
			{
				this._currentMonth = value;
			}

		}

		#endregion FirstVisibleDay

		#region CalculateFirstVisibleDay


		internal Infragistics.WebUI.Shared.SmartDate CalculateFirstVisibleDay( Infragistics.WebUI.Shared.SmartDate date )
		{
			Infragistics.WebUI.Shared.SmartDate firstVisibleDay = new Infragistics.WebUI.Shared.SmartDate();

			firstVisibleDay.Value = date.Value;
			firstVisibleDay.Day = 1;

						
			// Stepping back 10 days and then forward to the first day of the week places the first
			// visible day 4 to 10 days before the 1st. Example: the 1st is a Sunday and the week
			// starts on Sunday; minus 10 gives a Thursday, and three steps forward reach the
			// Sunday 7 days before the 1st.
			firstVisibleDay = firstVisibleDay.AddDays( -10 );

			DayOfWeek firstDayOfWeek = this.WebScheduleInfo.FirstDayOfWeekResolved;

			// if there is no start day, then Sunday is assumed, bump to Monday if they elected to compress weekends
			if ( firstDayOfWeek == DayOfWeek.Sunday && this.WeekendDisplayFormat == WeekendDisplayFormat.Compressed )
				firstDayOfWeek = DayOfWeek.Monday;

			// This loop runs at most six times because any weekday is reached within seven days.
			while (firstVisibleDay.DayOfWeek != firstDayOfWeek)
				firstVisibleDay = firstVisibleDay.AddDays( 1 );

			return firstVisibleDay;
		}

		#endregion // CalculateFirstVisibleDay
		
		#region Month
		int GetVisibleMonth( )
		{
			Infragistics.WebUI.Shared.SmartDate firstVisibleDay = this.FirstVisibleDay;

			return (firstVisibleDay.Month + 1) % 12 + 1;
		}

		#endregion Month
		

		#region WeekendCompressedDisplayFormat

		/// <summary>
		/// internal use - identifies how to display weekend if WeekendsVisible = true
		/// </summary>
		[LocalizedDescription( "LD_WebMonthView_P_WeekendDisplayFormat" )]
		[DefaultValue(WeekendDisplayFormat.Compressed)]
		[LocalizedCategory( "LC_Appearance" )]
		[PersistenceMode( PersistenceMode.Attribute )]
		public WeekendDisplayFormat WeekendDisplayFormat
		{
			get
			{
				return GetValue(WebMonthView.WeekendDisplayFormatId, defaultWeekendDisplayFormat);
			}
			set
			{
				SetValue( WebMonthView.WeekendDisplayFormatId, value );
			}
		}


		#endregion // WeekendCompressedDisplayFormat

		#region AppointmentFormatString

		private const string DefaultAppointmentFormatString = "<START_DATE_TIME>&nbsp;<REMINDER_IMAGE>&nbsp;<RECURRENCE_IMAGE>&nbsp;<VARIANCE_IMAGE>&nbsp;<SUBJECT> (<LOCATION>)";

		/// <summary>
		/// internal use
		/// </summary>
		[DefaultValue( DefaultAppointmentFormatString )]
		[LocalizedCategory( "LC_Behavior" )]
		[LocalizedDescription( "LC_WebScheduleView_P_AppointmentFormatString" )]
		public string AppointmentFormatString
		{
			get
			{
				return GetValue( WebMonthView.AppointmentFormatStringId, DefaultAppointmentFormatString );
			}
			set
			{
				SetValue( WebMonthView.AppointmentFormatStringId, value );
			}
		}

		#endregion AppointmentFormatString

		#region AppointmentTooltipFormatString

		/// <summary>
		/// internal use
		/// </summary>
		[LocalizedCategory( "LC_Behavior" )]
		[DefaultValue( "<START_DATE_TIME> - <END_DATE_TIME><NEW_LINE><SUBJECT><NEW_LINE>(<LOCATION>)" )]
		[LocalizedDescription( "LC_WebScheduleView_P_AppointmentTooltipFormatString" )]
		public string AppointmentTooltipFormatString
		{
			get
			{
				return GetValue( WebMonthView.AppointmentTooltipFormatStringId, DefaultAppointmentTooltipFormatString );
			}
			set
			{
				SetValue( WebMonthView.AppointmentTooltipFormatStringId, value );
			}
		}
		#endregion AppointmentTooltipFormatString

		#region DocType

		/// <summary>
		/// internal use
		/// </summary>
		[LocalizedCategory( "LC_Behavior" )]
		[DefaultValue( DocType.NotSet )]
		[LocalizedDescription( "LC_WebScheduleView_P_DocType" )]
		[Browsable(false), EditorBrowsable( EditorBrowsableState.Never )]
		public DocType DocType
		{
			get
			{
				return GetValue(WebMonthView.DocTypeId, defaultDocType);
			}
			set
			{
				SetValue( WebMonthView.DocTypeId, value );
			}
		}

		/// <summary>
		/// internal use
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public DocType ResolveDocType()
		{
			// NotSet resolves to XHTML, so callback rendering uses the XHTML frame unless HTML is
			// chosen explicitly.
			DocType docType = this.DocType;
			if ( docType == DocType.NotSet )
				docType = DocType.XHTML;

			return docType;
		}

		#endregion // DocType


		#region Styles

		#region MonthStyle
		/// <summary>
		/// Object that represents the style properties for the month.
		/// </summary>
		[LocalizedDescription( "LD_WebMonthView_P_MonthStyle" )]
		[LocalizedCategory( "LC_Appearance" )]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		public Style MonthStyle
		{
			get
			{
				// The style is created on first read and stored as a sub object, so
				// CreateSubObject can return it when saved state is restored. The other style
				// getters follow the same pattern.
				Style style = this.GetSubObject( WebMonthView.MonthStyleId ) as Style;

				if ( style == null )
				{
					style = new Style();
					InitializeStyle( WebMonthView.MonthStyleId, style );
					this.SetSubObject( WebMonthView.MonthStyleId, style );
				}

				return style;
			}
		}

		/// <summary>
		/// internal use
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeMonthStyle()
		{
			// Only styles that were actually created and hold data are persisted. An unread style
			// is null and is not saved.
			return Infragistics.WebUI.Shared.Style.HasData( this.GetSubObject( WebMonthView.MonthStyleId ) as Style );
		}

		/// <summary>
		/// internal use
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetMonthStyle()
		{
			Style s = this.GetSubObject( WebMonthView.MonthStyleId ) as Style;
			if ( null != s )
			{
				s.Reset();
				this.UpdateDesigner( WebMonthView.MonthStyleId );
			}
		}
		#endregion MonthStyle

		#region MonthDayOfWeekHeaderStyle
		/// <summary>
		/// Object that represents the style properties for the month day of week header.
		/// </summary>
		[LocalizedDescription( "LD_WebMonthView_P_MonthDayOfWeekHeaderStyle" )]
		[LocalizedCategory( "LC_Appearance" )]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		public Style MonthDayOfWeekHeaderStyle
		{
			get
			{
				Style style = this.GetSubObject( WebMonthView.MonthDayOfWeekHeaderStyleId ) as Style;

				if ( style == null )
				{
					style = new Style();
					InitializeStyle( WebMonthView.MonthDayOfWeekHeaderStyleId, style );
					this.SetSubObject( WebMonthView.MonthDayOfWeekHeaderStyleId, style );
				}

				return style;
			}
		}

		/// <summary>
		/// internal use
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeMonthDayOfWeekHeaderStyle()
		{
			return Infragistics.WebUI.Shared.Style.HasData( this.GetSubObject( WebMonthView.MonthDayOfWeekHeaderStyleId ) as Style );
		}

		/// <summary>
		/// internal use
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetMonthDayOfWeekHeaderStyle()
		{
			Style s = this.GetSubObject( WebMonthView.MonthDayOfWeekHeaderStyleId ) as Style;
			if ( null != s )
			{
				s.Reset();
				this.UpdateDesigner( WebMonthView.MonthDayOfWeekHeaderStyleId );
			}
		}
		#endregion MonthDayOfWeekHeaderStyle

		#region OtherMonthDayStyle
		/// <summary>
		/// Object that represents the style properties for day cells for days spanning into prev/next month.
		/// </summary>
		[LocalizedDescription( "LD_WebMonthView_P_OtherMonthDayStyle" )]
		[LocalizedCategory( "LC_Appearance" )]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		public Style OtherMonthDayStyle
		{
			get
			{
				Style style = this.GetSubObject( WebMonthView.OtherMonthDayStyleId ) as Style;

				if ( style == null )
				{
					style = new Style();
					InitializeStyle( WebMonthView.OtherMonthDayStyleId, style );
					this.SetSubObject( WebMonthView.OtherMonthDayStyleId, style );
				}

				return style;
			}
		}

		#endregion OtherMonthDayStyle


		#region CompressedDayStyle
		/// <summary>
		/// Object that represents the style properties for day cells for compressed weekends.
		/// </summary>
		[LocalizedDescription( "LD_WebMonthView_P_CompressedDayStyle" )]
		[LocalizedCategory( "LC_Appearance" )]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		public Style CompressedDayStyle
		{
			get
			{
				Style style = this.GetSubObject( WebMonthView.CompressedDayStyleId ) as Style;

				if ( style == null )
				{
					style = new Style();
					InitializeStyle( WebMonthView.CompressedDayStyleId, style );
					this.SetSubObject( WebMonthView.CompressedDayStyleId, style );
				}

				return style;
			}
		}
		#endregion CompressedDayStyle

		#region NavigationButtonNextStyle

		/// <summary>
		/// object that represents the styles for next button - no longer in use
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		public Style NavigationButtonNextStyle
		{
			get
			{
				Style style = this.GetSubObject( WebMonthView.NavigationButtonNextStyleId ) as Style;

				if ( style == null )
				{
					style = new Style();
					InitializeStyle( WebMonthView.NavigationButtonNextStyleId, style );
					this.SetSubObject( WebMonthView.NavigationButtonNextStyleId, style );
				}

				return style;
			}
		}

		#endregion NavigationButtonNextStyle	

		#region NavigationButtonPrevStyle

		/// <summary>
		/// object that represents the styles for prev button - no longer used
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public Style NavigationButtonPrevStyle
		{
			get
			{
				Style style = this.GetSubObject( WebMonthView.NavigationButtonPrevStyleId ) as Style;

				if ( style == null )
				{
					style = new Style();
					InitializeStyle( WebMonthView.NavigationButtonPrevStyleId, style );
					this.SetSubObject( WebMonthView.NavigationButtonPrevStyleId, style );
				}

				return style;
			}
		}

		#endregion NavigationButtonPrevStyle

		/// <summary>
		/// internal use
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeNavigationButtonNextStyle()
		{
			return Infragistics.WebUI.Shared.Style.HasData( this.GetSubObject( WebMonthView.NavigationButtonNextStyleId ) as Style );
		}

		/// <summary>
		/// internal use
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeNavigationButtonPrevStyle()
		{
			return Infragistics.WebUI.Shared.Style.HasData( this.GetSubObject( WebMonthView.NavigationButtonPrevStyleId ) as Style );
		}

		/// <summary>
		/// internal use
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetNavigationButtonNextStyle()
		{
			Style s = this.GetSubObject( WebMonthView.NavigationButtonNextStyleId ) as Style;
			if ( null != s )
			{
				s.Reset();
				this.UpdateDesigner( WebMonthView.NavigationButtonNextStyleId );
			}
		}

		/// <summary>
		/// internal use
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetNavigationButtonPrevStyle()
		{
			Style s = this.GetSubObject( WebMonthView.NavigationButtonPrevStyleId ) as Style;
			if ( null != s )
			{
				s.Reset();
				this.UpdateDesigner( WebMonthView.NavigationButtonPrevStyleId );
			}
		}



		#region OtherCompressedDayStyle

		/// <summary>
		/// Object that represents the style properties for day cells for days spanning into prev/next month AND are compressed
		/// </summary>
		[LocalizedDescription( "LD_WebMonthView_P_OtherCompressedDayStyle" )]
		[LocalizedCategory( "LC_Appearance" )]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		public Style OtherCompressedDayStyle
		{
			get
			{
				Style style = this.GetSubObject( WebMonthView.OtherCompressedDayStyleId ) as Style;

				if ( style == null )
				{
					style = new Style();
					InitializeStyle( WebMonthView.OtherCompressedDayStyleId, style );
					this.SetSubObject( WebMonthView.OtherCompressedDayStyleId, style );
				}

				return style;
			}
		}

		#endregion OtherCompressedDayStyle		

		#endregion Styles

		#region ShouldSerialize

		/// <summary>
		/// internal use
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeOtherMonthDayStyle()
		{
			return Infragistics.WebUI.Shared.Style.HasData( this.GetSubObject( WebMonthView.OtherMonthDayStyleId ) as Style );
		}

		/// <summary>
		/// internal use
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeOtherCompressedDayStyle()
		{
			return Infragistics.WebUI.Shared.Style.HasData( this.GetSubObject( WebMonthView.OtherCompressedDayStyleId ) as Style );
		}

		/// <summary>
		/// internal use
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeCompressedDayStyle()
		{
			return Infragistics.WebUI.Shared.Style.HasData( this.GetSubObject( WebMonthView.CompressedDayStyleId ) as Style );
		}


		#endregion ShouldSerialize

		#region Reset... Methods

		/// <summary>
		/// internal use
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetOtherCompressedDayStyle()
		{
			Style s = this.GetSubObject( WebMonthView.OtherCompressedDayStyleId ) as Style;
			if ( null != s )
			{
				s.Reset();
				this.UpdateDesigner( WebMonthView.OtherCompressedDayStyleId );
			}
		}

		/// <summary>
		/// internal use
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetCompressedDayStyle()
		{
			Style s = this.GetSubObject( WebMonthView.CompressedDayStyleId ) as Style;
			if ( null != s )
			{
				s.Reset();
				this.UpdateDesigner( WebMonthView.CompressedDayStyleId );
			}
		}

		/// <summary>
		/// internal use
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetOtherMonthDayStyle()
		{
			Style s = this.GetSubObject( WebMonthView.OtherMonthDayStyleId ) as Style;
			if ( null != s )
			{
				s.Reset();
				this.UpdateDesigner( WebMonthView.OtherMonthDayStyleId );
			}
		}

		#endregion Reset... Methods

		#region OtherMonthDayHeaderStyle
		/// <summary>
		/// Object that represents the style properties for day cell header for days spanning into prev/next month.
		/// </summary>
		[LocalizedDescription( "LD_WebMonthView_P_OtherMonthDayHeaderStyle" )]
		[LocalizedCategory( "LC_Appearance" )]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		public Style OtherMonthDayHeaderStyle
		{
			get
			{
				Style style = this.GetSubObject( WebMonthView.OtherMonthDayHeaderStyleId ) as Style;

				if ( style == null )
				{
					style = new Style();
					InitializeStyle( WebMonthView.OtherMonthDayHeaderStyleId, style );
					this.SetSubObject( WebMonthView.OtherMonthDayHeaderStyleId, style );
				}

				return style;
			}
		}

		/// <summary>
		/// internal use
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeOtherMonthDayHeaderStyle()
		{
			return Infragistics.WebUI.Shared.Style.HasData( this.GetSubObject( WebMonthView.OtherMonthDayHeaderStyleId ) as Style );
		}

		/// <summary>
		/// internal use
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetOtherMonthDayHeaderStyle()
		{
			Style s = this.GetSubObject( WebMonthView.OtherMonthDayHeaderStyleId ) as Style;
			if ( null != s )
			{
				s.Reset();
				this.UpdateDesigner( WebMonthView.OtherMonthDayHeaderStyleId );
			}
		}
		#endregion OtherMonthDayHeaderStyle

		#region WeekNumberStyle
		/// <summary>
		/// Object that represents the style properties for the week number column.
		/// </summary>
		[LocalizedDescription( "LD_WebMonthView_P_WeekNumberStyle" )]
		[LocalizedCategory( "LC_Appearance" )]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		public Style WeekNumberStyle
		{
			get
			{
				Style style = this.GetSubObject( WebMonthView.WeekNumberStyleId ) as Style;

				if ( style == null )
				{
					style = new Style();
					InitializeStyle( WebMonthView.WeekNumberStyleId, style );
					this.SetSubObject( WebMonthView.WeekNumberStyleId, style );
				}

				return style;
			}
		}

		/// <summary>
		/// internal use
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeWeekNumberStyle()
		{
			return Infragistics.WebUI.Shared.Style.HasData( this.GetSubObject( WebMonthView.WeekNumberStyleId ) as Style );
		}

		/// <summary>
		/// internal use
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetWeekNumberStyle()
		{
			Style s = this.GetSubObject( WebMonthView.WeekNumberStyleId ) as Style;
			if ( null != s )
			{
				s.Reset();
				this.UpdateDesigner( WebMonthView.WeekNumberStyleId );
			}
		}
		#endregion WeekNumberStyle
		
	
		#region ClientEvents
		/// <summary>
		/// Gets the ClientEvents (read-only)
		/// </summary>
		[LocalizedDescription( "LD_WebMonthView_P_ClientEvents" )]
		[LocalizedCategory( "LC_Behavior" )]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		[TypeConverter( typeof( ExpandableObjectConverter) )]
		public WebMonthViewClientEvents ClientEvents
		{
			get
			{
				WebMonthViewClientEvents clientEvents = this.GetSubObject( "ClientEvents" ) as WebMonthViewClientEvents;
				if ( clientEvents == null )
				{
					// The events object is given the current tracking state so that changes made
					// after tracking starts are saved in view state.
					clientEvents = new WebMonthViewClientEvents( this, this.IsTrackingViewState );
					this.SetSubObject( "ClientEvents", clientEvents );
				}

				return clientEvents;
			}
		}
		#endregion ClientEvents

		#region IsAlternateMonth
		/// <summary>
		/// internal use
		/// </summary>
		/// <param name="month"></param>
		/// <returns></returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		internal bool IsAlternateMonth( int month )
		{			
			return false;
		}

		#endregion IsAlternateMonth


		/// <summary>
		/// These names are shared with the client script, so changing one here requires the same
		/// change there.
		/// </summary>
		internal const string ClientAttrID = "uie";
		internal const string ClientDateID = "date";
		internal const string ClientButtonNext = "NEXT";
		internal const string ClientButtonPrev = "PREV";
		// Other navigation stuff
		internal const string ClientDay = "DAY";
		internal const string ClientCompressedDay = "COMPDAY";
		internal const string ClientDayHeader = "DAYHEADER";
		internal const string ClientCompressedDayHeader = "COMPDAYHEADER";
		internal const string ClientDayHeaders = "DAYHEADERS";
		internal const string ApptArea = "APPTAREA";

		#region private

		#region FileNames
		private const string DefaultJavaScriptFileName = "";
		private const string DefaultStyleSheetFileName = "";
		#endregion FileNames

		#region PreRender
		private bool preRenderCalled;
		#endregion PreRender

		#region MonthStyle
		/// <summary>
		/// These ids are the keys under which each style is stored as a sub object and restored
		/// through CreateSubObject. Renaming one breaks restoring state saved under the old name.
		/// </summary>
		private const string MonthStyleId = "MonthStyle";
		#endregion MonthStyle

		#region MonthDayOfWeekHeaderStyle
		private const string MonthDayOfWeekHeaderStyleId = "MonthDayOfWeekHeaderStyle";
		#endregion MonthDayOfWeekHeaderStyle	

		#region CompressedDayStyle
		private const string CompressedDayStyleId = "CompressedDayStyle";
		#endregion CompressedDayStyle

		#region OtherCompressedDayStyle
		private const string OtherCompressedDayStyleId = "OtherCompressedDayStyle";
		#endregion OtherCompressedDayStyle		

		#region OtherMonthDayStyle
		private const string OtherMonthDayStyleId = "OtherMonthDayStyle";
		#endregion OtherMonthDayStyle

		#region OtherMonthDayHeaderStyle
		private const string OtherMonthDayHeaderStyleId = "OtherMonthDayHeaderStyle";
		#endregion OtherMonthDayHeaderStyle

		#region WeekNumberStyle
		private const string WeekNumberStyleId = "WeekNumberStyle";
		#endregion WeekNumberStyle


		#region NavigationButtonNextStyle
		private const string NavigationButtonNextStyleId = "NavigationButtonNextStyle";
		#endregion NavigationButtonNextStyle

		#region NavigationButtonPrevStyle
		private const string NavigationButtonPrevStyleId = "NavigationButtonPrevStyle";
		#endregion NavigationButtonPrevStyle
		
		#region DayOfWeekHeaderFormat
		private const string DayOfWeekHeaderFormatId = "DayOfWeekHeaderFormat";
		private System.Web.UI.WebControls.DayNameFormat defaultDayOfWeekHeaderFormat = System.Web.UI.WebControls.DayNameFormat.Short;
		#endregion // DayOfWeekHeaderFormat

		#region DayOfWeekHeadersVisible
		private const string DayOfWeekHeadersVisibleId = "DayOfWeekHeadersVisible";
		private bool defaultDayOfWeekHeadersVisible = true;
		#endregion // DayOfWeekHeadersVisible

		#region WeekNumbersVisible
		private const string WeekNumbersVisibleId = "WeekNumbersVisible";
		private bool defaultWeekNumbersVisible = true;
		#endregion // WeekNumbersVisible

		#region FirstVisibleDay
		private const string FirstVisibleDayId = "FirstVisibleDay";
		#endregion // FirstVisibleDay

		#region WeekendDisplayFormat
		private const string WeekendDisplayFormatId = "WeekendDisplayFormat";
		private WeekendDisplayFormat defaultWeekendDisplayFormat = WeekendDisplayFormat.Compressed;
		#endregion WeekendDisplayFormat

		#region CurrentMonth
		private const string CurrentMonthId = "CurrentMonthId";
		/// <summary>
		/// Null until it is first read or restored. After CalculateCurrentMonth runs it holds the
		/// first day of the displayed month.
		/// </summary>
		internal Infragistics.WebUI.Shared.SmartDate _currentMonth;
		internal bool _currentMonthInitialized = false;
		internal bool _scheduleInfoInitialized = false;
		#endregion CurrentMonth

		#region FirstDayHeaderFormatString
		private const string FirstDayHeaderFormatStringId = "FirstDayHeaderFormatString";
		internal string cachedFirstDayNumberFmtStr;
		#endregion FirstDay..

		#region DocType
		private const string DocTypeId = "DocType";
		private DocType defaultDocType = DocType.NotSet;
		#endregion DocType	

		#region CalculateCurrentMonth

		private void CalculateCurrentMonth()
		{
			if ( this.WebScheduleInfo == null )
			{
				this._currentMonth.Value = this.WebScheduleInfo.ActiveDayUtc.Value;
				this._currentMonth.Day	 = 1;
				return;
			}

			// don't initialize the current month until the schedule info is initialized
			if ( !this.WebScheduleInfo._webScheduleInitialized
				&& Page.IsPostBack )
			{
				if( Page.IsPostBack
					&& !this._currentMonthInitialized )
					return;
			}

			if ( this._currentMonth == null )
				this._currentMonth = this.WebScheduleInfo.ConvertUtcToTimeZoneTime( this.WebScheduleInfo.UtcToday );

			DateTime activeDay = this.WebScheduleInfo.ConvertUtcToTimeZoneTime( this.WebScheduleInfo.ActiveDayUtc ).Value;
			DateTime firstVisDate = this.CalculateFirstVisibleDay( _currentMonth ).Value;
			// The visible range is inclusive: the first visible day plus 41 more days.
			DateTime lastVisDate = firstVisDate.AddDays( 41 );
			 
			// The month moves only when the active day falls outside the visible grid. Selecting a
			// day from the next or previous month that is already on screen does not move it.
			if ( activeDay.Date < firstVisDate.Date || activeDay.Date > lastVisDate.Date )
			{
				this._currentMonth.Value = activeDay;
				// The current month is always kept as the first day of a month.
				this._currentMonth.Day = 1;
			}
		}
		#endregion	//CalculateCurrentMonth
	
		#region Event Handlers

		#region WebMonthView_OnWebScheduleInfoConnected

		private void WebMonthView_OnWebScheduleInfoConnected( object sender, WebScheduleInfoConnectedEventArgs e )
		{
			this._scheduleInfoInitialized = true;

			this.WebScheduleInfo.InternalActiveDayChanged += new ActiveDayChangedEventHandler(WebMonthView_OnActiveDayChanged);
		}

		#endregion  WebMonthView_OnWebScheduleInfoConnected

		#region WebMonthView_OnActiveDayChanged

		private void WebMonthView_OnActiveDayChanged( object sender, ActiveDayChangedEventArgs e )
		{
			this.CalculateCurrentMonth();
		}
		
		#endregion WebMonthView_OnActiveDayChanged
		
		#endregion  Event Handlers
		
		#region GetResourceCss
		/// <summary>
		/// Called to get the embedded resource containing the style sheet based on the
		/// specified name.
		/// </summary>
		/// <param name="cssStyleSheetName">requested style sheet name</param>
		/// <returns>resource name or null if no inbox themes are supported for the specified control</returns>
		protected override string GetResourceCss( string cssStyleSheetName )
		{
			// this control will return a default resource for the current control
			// if the default or no style sheet specified.
			//
			if ( cssStyleSheetName.Length > 0
				&& "Infragistics.WebUI.WebSchedule.ResCss.Default.ig_webmonthview.css" != cssStyleSheetName )
				return null;
			
			return "Infragistics.WebUI.WebSchedule.ResCss.Default.ig_webmonthview.css";
		}
		#endregion GetResourceCss

		#endregion  private
		#region ISmartCallbackRender Members

		/// <summary>
		/// This method will be envoked by framework on the server side.
		/// Users should implement this method to custom render this control instead of using the default Render method.
		/// </summary>
		/// <param name="context">Hashtable that contain all server side context information. <b>Operation</b> and <b>requestType</b> are always availble from this context.</param>
		/// <returns>The server side rendering output is TextWriter.</returns>
		public System.IO.StringWriter Render(Hashtable context)
		{
			string operation = (string)context["operation"];
			StringWriter sw = new StringWriter();
			// Only these three operations produce output. Any other operation returns an empty
			// writer.
			switch (operation)
			{
				case "Navigate":
				case "ActiveDaySync":
				case "ActivityUpdate":					
					string requestType = (string)context["requestType"];
					// "html" re-renders the month body. "json" returns only the control
					// properties. Any other request type returns empty output.
					if (requestType == "html")
					{
						if (context["CurrentMonth"] != null) 
						{
							string value = (string)context["CurrentMonth"];
								// parse the strings.
							string[] arr = value.Split(':');

							// The month must be set before rendering, because FirstVisibleDay is
							// computed from CurrentMonth when no first visible day is stored. The
							// value has the same three-part colon format as control state.
							this.CurrentMonth = new SmartDate( int.Parse( arr[0] ), int.Parse( arr[1] ), int.Parse( arr[2] ) );
						}

						HtmlTextWriter writer = new HtmlTextWriter(sw);
						
						this.EnsureRenderer();
						this.SetupFixedImageNames();
						WebMonthViewRenderer renderer = (WebMonthViewRenderer)this.renderer;
						// Styles are applied to the renderer before the frame elements are built
						// from its style context.
						renderer.initStyles(this.Styles);
						// Each doc type has its own element tree. HTML builds a
						// MonthFrameUIElement and XHTML builds a WebMonthViewFrame.
						if (this.ResolveDocType() == DocType.HTML)
						{
							Render.IUIHierarchyNode rootNode = null;
                            MonthRenderContext context2 = new MonthRenderContext(this, this.WebScheduleInfo, renderer, renderer.styleContext);
							MonthFrameUIElement monthFrame = new MonthFrameUIElement(context2, this.FirstVisibleDay, out rootNode);
							monthFrame.Render(writer);	
						}
						else if (this.ResolveDocType() == DocType.XHTML)
						{
                            MonthRenderContext context2 = new MonthRenderContext(this, this.WebScheduleInfo, renderer, renderer.styleContext);
							WebMonthViewFrame monthViewFrame = new WebMonthViewFrame(context2, null);
							monthViewFrame.Render(writer);
						}
					}else if (requestType == "json") {
						this.EnsureRenderer();
						sw.Write(((WebMonthViewRenderer)renderer).GetControlProps());
					}

					break;
			}

			return sw;
		}

		#endregion ISmartCallbackRender Members
	}
}
