using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing.Design;
using Infragistics.WebUI.WebControls;
using System.Threading;
using Infragistics.WebUI.WebSchedule;
using Infragistics.WebUI.Shared;
using System.Globalization;
using System.Web;
using Infragistics.WebUI.Design;
using System.Diagnostics;
using Style = Infragistics.WebUI.Shared.Style;
using Image = Infragistics.WebUI.WebControls.Image;

namespace Infragistics.WebUI.WebSchedule
{
	#region class WebScheduleViewBase
	[LicenseProvider(typeof(UltraLicenseProvider))]
	[IntellisenseTargetNamespace(Infragistics.WebUI.WebSchedule.WebScheduleInfo.NamespaceStatic)]
	public abstract class WebScheduleViewBase:SmartWebControl, IUltraLicensedComponent
	{
		#region Base Members
		#region Ids

		private const string WebScheduleInfoIDId = "WebScheduleInfoID";
        private const string CaptionHeaderVisibleId = "CaptionHeaderVisible";
		private const string EnableAutoActivityDialogId = "EnableAutoActivityDialog";
        private const string NavigationButtonsVisibleId = "NavigationButtonsVisible";
		private const string CultureInfoId = "CultureInfo";
        
        private const string NextButtonImageId = "NextButtonImage";
        private const string PrevButtonImageId = "PrevButtonImage";
        private const string ReminderImageId = "ReminderImage";
        internal const string CaptionFormatStringId = "CaptionFormatString";
        internal const string AppointmentFormatStringId = "AppointmentFormatString";
        internal const string AppointmentTooltipFormatStringId = "AppointmentTooltipFormatString";
		private const string RecurrenceImageId = "RecurrenceImage";
		internal const string NavigationAnimationId = "NavigationAnimation";
        private const string VarianceImageId = "VarianceImage";
		private const string Section508Id = "Section508";

		 
		#endregion //Ids

		#region Defaults

		private const bool DefaultEnableAutoActivityDialog = true;
		private const bool DefaultCaptionHeaderVisible = true;
        private const bool DefaultNavigationButtonsVisible = true;
        private const string DefaultCultureInfoName = "";

		private const bool DefaultSection508 = false;

		#endregion //Defaults

		#region Static Fields and Constants
				
            private const string DefaultNextButtonImageUrl = "Infragistics.WebUI.WebSchedule.Images.ig_sched_next.gif";
            private const string DefaultPrevButtonImageUrl = "Infragistics.WebUI.WebSchedule.Images.ig_sched_prev.gif";
            private const string DefaultReminderImageUrl = "Infragistics.WebUI.WebSchedule.Images.ig_sched_reminder.gif";
            private const string DefaultRecurrenceImageUrl = "Infragistics.WebUI.WebSchedule.Images.ig_sched_recurrence.gif";
		    private const string DefaultVarianceImageUrl = "Infragistics.WebUI.WebSchedule.Images.ig_sched_variance.gif";
            private const string TodayHeaderBgImageDefaultUrl= "Infragistics.WebUI.WebSchedule.Images.TodayHeader_bg.png";
            private const string MonthHeaderCaptionBgImageDefaultUrl= "Infragistics.WebUI.WebSchedule.Images.MonthHeaderCaption_bg.png";

            internal const string DefaultAppointmentTooltipFormatString = "<START_DATE_TIME> - <END_DATE_TIME><NEW_LINE><SUBJECT><NEW_LINE>(<LOCATION>)";
            
		    private const string NavigationButtonStyleId = "NavigationButtonStyle";
            private const string AppointmentStyleId = "AppointmentStyle";
            private const string SelectedAppointmentStyleId = "SelectedAppointmentStyle";

        private const string EnableKeyboardNavigationId = "EnableKeyboardNavigation";
		private const bool DefaultEnableKeyboardNavigation = false;

		#endregion Static Fields and Constants

		#region Fields
		private UltraLicense license;

		internal WebScheduleInfo webScheduleInfo;
		private CultureInfo cultureInfo = null;
		private bool cultureInfoChanged = true;
        private bool webScheduleInfoWasSet = false;

		internal string              timePattern;
		internal bool                timePatternToLower = true;
        private string[] fixedImageNames;

        #endregion //Fields

		#region ctor/IUltraLicensedComponent
		/// <summary>
		/// The constructor of the object.
		/// </summary>
		public WebScheduleViewBase()
			: base()
		{
			// The license is validated when the control is constructed, and it is released again
			// in Dispose.
			license = System.ComponentModel.LicenseManager.Validate( this.GetType(), this ) as UltraLicense;
        }

		UltraLicense IUltraLicensedComponent.License
		{
			get { return license; }
		}

		#endregion // ctor/IUltraLicensedComponent

		#region OnInit/OnPreRender


        /// <summary>
		/// Overridden - Initializes the object.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnInit( EventArgs e )
		{
            // The schedule info is resolved before base initialization, so it is available to any
            // initialization logic that runs after this.
            EnsureWebScheduleInfo();
                       
			base.OnInit( e );
		}

        /// <summary>
		/// Overridden - Prepares the object for rendering.
		/// </summary>
		/// <param name="e">The <see cref="EventArgs"/> for the event.</param>	
		protected override void OnPreRender( EventArgs e )
		{
            // Each activity style is registered before base.OnPreRender, so it is in place when
            // the base class prepares rendering.
            if(!IsDesignMode && webScheduleInfo != null)
            {
                webScheduleInfo.OnPreRenderDependantControl();
                foreach(Activity activity in webScheduleInfo.Activities)
                {
                    if(activity.HasStyle)
                        this.Styles.AddStyle(this, activity.Style, 10);
                }
            }
            
            base.OnPreRender( e );
            if( IsDesignMode )
                return;
            
			// A new array of five nulls is created on each prerender, so image URLs are resolved
			// afresh for every render.
			SetupFixedImageNames();
           
            // If the schedule info was not assigned explicitly, the reference is dropped and
            // looked up again from WebScheduleInfoID. This picks up a control that may have become
            // findable since OnInit.
            if( !webScheduleInfoWasSet )
            {
                webScheduleInfo = null;
                EnsureWebScheduleInfo();
            }
            
            // A view cannot render without shared schedule data. Having neither WebScheduleInfo
            // nor a resolvable WebScheduleInfoID stops the page here.
            if( webScheduleInfo == null )
            {
                throw new NullReferenceException("The property WebScheduleInfoID or WebScheduleInfo should be set");
            }
        }

        internal void SetupFixedImageNames()
        {
            fixedImageNames = new string[(int)ImageTypes.CountOfImages];
        }
		#endregion // OnInit/OnPreRender
        
        #region PresetMaskResourcePath 
        /// <summary>
        /// Support for editing downlevel attributes through presets code
        /// </summary>
        protected override string PresetMaskResourcePath
        {
            get { 
							// For example, a view type named MonthView in the namespace
							// Infragistics.WebUI.WebSchedule gives
							// "Infragistics.WebUI.WebSchedule.MonthView.MonthViewPresetMask.xml".
							return GetType().Namespace+"."+ this.GetType().Name+"."+ this.GetType().Name +"PresetMask.xml";
						}
        }
        #endregion // PresetMaskResourcePath 

        #region WebScheduleInfo

		/// <summary>
		/// This property is used for binding to the programmatically created <b>WebScheduleInfo</b> object instead of binding to this control.
		/// </summary>
		/// <remarks>
		/// <para class="body">To use via code-behind, just create an instance of a <b>WebScheduleInfo</b> and then set it to this property.</para>
		/// <para class="note"><b>Note: </b>this property is used in design time despite it is not browsable.</para>
		/// <para class="body">To use this property in design time there should be created an instance of the <b>WebScheduleInfo</b> and set to this property.</para>
		/// <para class="note"><b>Note: </b>if this property is set then <see cref="WebScheduleInfoID"/> is ignored.</para>
		/// </remarks>
		[Browsable(false), 
        DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public virtual WebScheduleInfo WebScheduleInfo
        {
            get
            {
                // With no schedule info set, the getter creates a placeholder at design time but
                // throws at run time. Code that may run without schedule info should read the
                // webScheduleInfo field instead.
                if(webScheduleInfo == null)
                {
                    // avoid overriding webScheduleInfo when WebScheduleInfo is first set then retrieved
                    webScheduleInfoWasSet = false;

					if( IsDesignMode )
					{
						webScheduleInfo = new WebScheduleInfo();
                        webScheduleInfo.ID = String.Format( "{0}X{1}", this.ID, "WebScheduleInfo");
                        webScheduleInfo.ActiveDayUtc = webScheduleInfo.UtcNow;
                    }
					else
                        throw new ArgumentException(string.Format(SR.GetString("LE_WebScheduleViewBase_NoScheduleInfoAssigned"), this.GetType().Name));							
                }
                return webScheduleInfo;
            }
            set
            {
                webScheduleInfo = value;
                if(value != null)
                {
                    // The handler is removed before it is added. Assigning the same schedule info
                    // more than once therefore leaves a single subscription.
                    webScheduleInfo.FrameIntervalChanging -= new FrameIntervalChangingEventHandler(SetFrameIntervalInternal);
                    webScheduleInfo.FrameIntervalChanging += new FrameIntervalChangingEventHandler(SetFrameIntervalInternal);
                    // The ID is stored as well, so it is persisted and can be used to find the
                    // control again on a later request.
                    SetValue(WebScheduleInfoIDId, webScheduleInfo.UniqueID);
                }

                // Don't treat a null setting as an actual value.
                //
                webScheduleInfoWasSet = (value != null);
            }
        }

        internal void SetFrameIntervalInternal(object sender, FrameIntervalChangingEventArgs e)
        {
            // The shared info learns through e.Updated whether this view accepted the interval.
            // The base implementation always reports false.
            e.Updated = this.SetFrameInterval(e.FrameInterval);
        }

        /// <summary>
        /// Invoked when <see cref="WebScheduleInfo"/>.<see cref="WebScheduleInfo.FrameInterval"/> is changed
        /// through <see cref="WebScheduleInfo.SetFrameInterval"/>.
        /// </summary>
        /// <param name="frameInterval">The new interval to use.</param>
        /// <returns>True if the control was updated to use the newly requested interval; false if the interval was not supported.</returns>
        /// <seealso cref="FrameIntervalChangingEventArgs"/>
        protected virtual bool SetFrameInterval(FrameInterval frameInterval)
        {
            return false;
        }

		/// <summary>
		/// String identifier (<see cref="WebControl.ID"/>) of the <see cref="Infragistics.WebUI.WebSchedule.WebScheduleInfo"/> object associated with this control.
		/// </summary>
		/// <remarks>
		/// <para class="body">Note: this property is used in design time despite it is not browsable.</para>
		/// <para class="body">Setting this to read-only value causes an exception.</para>
		/// <para class="body">To use this property in code-behind please use the <see cref="WebScheduleInfo"/> property instead.</para>
		/// <para class="note"><b>Note: </b>if <see cref="WebScheduleInfo"/> property instead is set then this property is ignored.</para>
		/// </remarks>
		[LocalizedCategory("LC_Behavior"),
        LocalizedDescription("LD_WebScheduleViewBase_P_WebScheduleInfoId"),
        Editor("Infragistics.WebUI.WebSchedule.Design.WebScheduleInfoIDEditor, Pelvalio.WebUI.WebSchedule.v6.3.Design, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)),
        DefaultValue(""),
        EditorBrowsable(EditorBrowsableState.Never)]
		public string WebScheduleInfoID
		{
			get
			{
				return GetValue(WebScheduleInfoIDId, String.Empty);
			}
			set
			{
				// The current reference is cleared first. Otherwise EnsureWebScheduleInfo would
				// return early and keep the old schedule info instead of binding to the new ID.
				WebScheduleInfo = null;
				SetValue(WebScheduleInfoIDId, value);
				EnsureWebScheduleInfo();
			}
		}

		// To be called when the properties webScheduleInfo and WebScheduleInfoID have been reset or changed
		internal void EnsureWebScheduleInfo()
		{
			// Nothing is looked up when there is no ID or a reference is already held. Callers
			// must clear webScheduleInfo first to force a lookup.
			if(WebScheduleInfoID == null || WebScheduleInfoID.Length == 0)
				return;
			if( webScheduleInfo != null )
				return;

			Control c = FindControlInPage(WebScheduleInfoID);
			// A control that has the ID but is not a WebScheduleInfo is ignored, and the reference
			// stays null.
			if( c!= null && c is WebScheduleInfo )
			{
                WebScheduleInfo prevInfo = webScheduleInfo;
                // Assigning through the property subscribes to FrameIntervalChanging and marks the
                // value as explicitly set.
                WebScheduleInfo = c as WebScheduleInfo;
                if ( onWebScheduleInfoConnected != null )   
                    onWebScheduleInfoConnected(this, new WebScheduleInfoConnectedEventArgs(prevInfo, c as WebScheduleInfo));
			}
		}

        private WebScheduleInfoConnectedEventHandler onWebScheduleInfoConnected;

        internal event WebScheduleInfoConnectedEventHandler WebScheduleInfoConnected
        {            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                onWebScheduleInfoConnected += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                onWebScheduleInfoConnected -= value;
            }
        }
		#endregion // WebScheduleInfo

        #region CaptionHeaderVisible

		/// <summary>
		/// Returns or sets if the caption should be displayed.
		/// </summary>
		/// <remarks>
		/// <para class="body">The format of the caption in the header is taken from <see cref="CaptionFormatString"/> property.</para>
		/// </remarks>
		[LocalizedCategory("LC_Appearance"),
        LocalizedDescription("LD_WebScheduleViewBase_P_CaptionHeaderVisible"),
		DefaultValue(DefaultCaptionHeaderVisible),
        PersistenceMode(PersistenceMode.Attribute)]
		public bool CaptionHeaderVisible
		{
			get
			{
				return GetValue(CaptionHeaderVisibleId, DefaultCaptionHeaderVisible);
			}
			set
			{
				SetValue(CaptionHeaderVisibleId, value);
			}
		}

		/// <summary>
		/// String supplying the format for the caption in the header. It can be seen if <see cref="CaptionHeaderVisible"/> property is set to true.
		/// </summary>
		[LocalizedCategory("LC_Appearance"),
        LocalizedDescription("LD_WebScheduleViewBase_P_CaptionFormatString"),
		DefaultValue(""),
        PersistenceMode(PersistenceMode.Attribute)]
		public virtual string CaptionFormatString
		{
			get
			{
				return GetValue(CaptionFormatStringId, String.Empty);
			}
			set
			{
				SetValue(CaptionFormatStringId, value);
			}
		}

		#endregion //CaptionHeaderVisible

        #region EnableAutoActivityDialog
		/// <summary>
		/// Turns on/off the opening of the <see cref="Infragistics.WebUI.WebSchedule.WebScheduleActivityDialog"/> for the user.
		/// </summary>
		/// <remarks>
		/// <para class="note"><b>Note: </b>This property only applies for the <see cref="DayOrientedScheduleView"/>. It is not supported by the <see cref="MonthView"/>.</para>
		/// </remarks>
		[DefaultValue(DefaultEnableAutoActivityDialog),
        PersistenceMode(PersistenceMode.Attribute),
		LocalizedCategory("LC_Behavior"),
        LocalizedDescription("LD_WebScheduleViewBase_P_EnableAutoActivityDialog"),        
		]
		public virtual bool EnableAutoActivityDialog
		{
			get
			{
				return GetValue(EnableAutoActivityDialogId, DefaultEnableAutoActivityDialog);
			}
			set
			{
				SetValue(EnableAutoActivityDialogId, value);
			}
		}

        #endregion EnableAutoActivityDialog

        #region NavigationButtonsVisible

        /// <summary>
		/// Specifies if the Back and Forward buttons should be displayed in the header.
		/// </summary>
		[LocalizedCategory("LC_Appearance"),
        LocalizedDescription("LD_WebScheduleViewBase_P_NavigationButtonsVisible"),
		DefaultValue(DefaultNavigationButtonsVisible),
        PersistenceMode(PersistenceMode.Attribute)]
		public bool NavigationButtonsVisible
		{
			get
			{
				return GetValue(NavigationButtonsVisibleId, DefaultNavigationButtonsVisible);
			}
			set
			{
				SetValue(NavigationButtonsVisibleId, value);
			}
		}


		/// <summary>
		/// Controls the appearance of the back and forward buttons in the header.
		/// </summary>
		/// <remarks>
		/// <para class="body"><b>NavigationButtonStyle</b> allows you to specify the appearance attributes of back and forward buttons in the header (see <see cref="NavigationButtonsVisible"/>). The properties of the Style may be set to the desired values. Each PropertyId determines which property to use and each corresponding PropertyValue specifies the property's value. Not all properties of the <see cref="Style"/> are applicable for this element - such properties are ignored.</para>
		/// </remarks>
		[LocalizedCategory("LC_Appearance"),
        LocalizedDescription("LD_WebScheduleViewBase_P_NavigationButtonStyle"),
        PersistenceMode(PersistenceMode.InnerProperty)]
		public Style NavigationButtonStyle
		{
			get
			{
				// The style is created on first access and stored as a sub-object, so all later
				// reads return the same instance.
				Style s = GetSubObject(NavigationButtonStyleId) as Style;

				if (s == null)
				{
					s = new Style();
					InitializeStyle(NavigationButtonStyleId, s);
					SetSubObject(NavigationButtonStyleId, s);
				}

				return s;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeNavigationButtonStyle()
		{
			// The style is serialized only when it exists and holds data, so an untouched default
			// style is left out of the markup.
			return Infragistics.WebUI.Shared.Style.HasData(GetSubObject(NavigationButtonStyleId) as Style);

		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetNavigationButtonStyle()
		{

			Style s = GetSubObject(NavigationButtonStyleId) as Style;

			// Nothing has been created yet, so there is nothing to reset.
			if (s == null) return;

			s.Reset();

			UpdateDesigner(NavigationButtonStyleId);
		}
        #endregion NavigationButtonsVisible

		#region AppointmentStyle
        /// <summary>
        /// Controls the appearance of the appointment items.
        /// </summary>
        /// <remarks>
        /// <para class="body">There are four possible styles which control the appearance of appointments: <b>Style</b>, <b>SelectedStyle</b>, <b>ActivityStyle</b>, and <b>ReminderStyle</b>. To set the appearance of the appointment item, you should use settings in the following order:</para>
        /// <para class="body"><b>1.</b> Set the default appearance with the <b>Style</b> property.</para>
        /// <para class="body"><b>2.</b> Set the appearance when the appointment is selected with the <b>SelectedStyle</b> property.</para>
        /// <para class="body"><b>3.</b> Set the appearance for any appointment which is assigned an activity via the <see cref="Activity.Style"/> property.</para>
        /// <para class="body"><b>4.</b> Set the appearance for an appointment/reminder using the <see cref="SimpleReminder.Style"/>.</para>
        /// </remarks>
        [LocalizedCategory("LC_Appearance"),
        LocalizedDescription("LD_DayOrientedScheduleView_P_AppointmentStyle"),
        TypeConverter(typeof(ExpandableObjectConverter)),
        PersistenceMode(PersistenceMode.InnerProperty)]
        public virtual Style AppointmentStyle
        {
            get
            {
                Style style = GetSubObject(AppointmentStyleId) as Style;

                if(style == null)
                {
                    style = new Style();
                    InitializeStyle(AppointmentStyleId, style);
                    SetSubObject(AppointmentStyleId, style);
                }

                return style;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetAppointmentStyle()
        {
            Style style = GetSubObject(AppointmentStyleId) as Style;

            if(style == null) return;

            style.Reset();

            UpdateDesigner(AppointmentStyleId);
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeAppointmentStyle()
        {
            return Infragistics.WebUI.Shared.Style.HasData(GetSubObject(AppointmentStyleId) as Style);
        }

		#endregion AppointmentStyle

		#region SelectedAppointmentStyle
        /// <summary>
        /// Controls the appearance of the appointment items when the appointment is selected.
        /// </summary>
        /// <remarks>
        /// <para class="body">There are four possible styles which control the appearance of appointments: <b>Style</b>, <b>SelectedStyle</b>, <b>ActivityStyle</b>, and <b>ReminderStyle</b>. To set the appearance of the appointment item, you should use settings in the following order:</para>
        /// <para class="body"><b>1.</b> Set the default appearance with the <b>Style</b> property.</para>
        /// <para class="body"><b>2.</b> Set the appearance when the appointment is selected with the <b>SelectedStyle</b> property.</para>
        /// <para class="body"><b>3.</b> Set the appearance for any appointment which is assigned an activity via the <see cref="Activity.Style"/> property.</para>
        /// <para class="body"><b>4.</b> Set the appearance for an appointment/reminder using the <see cref="SimpleReminder.Style"/>.</para>
        /// </remarks>
        [LocalizedDescription("LD_WebScheduleViewBase_P_SelectedAppointmentStyle"),
        LocalizedCategory("LC_Appearance"),
        TypeConverter(typeof(ExpandableObjectConverter)),
        PersistenceMode(PersistenceMode.InnerProperty)]
        public virtual Style SelectedAppointmentStyle
        {
            get
            {
                Style style = GetSubObject(SelectedAppointmentStyleId) as Style;

                if(style == null)
                {
                    style = new Style();
                    InitializeStyle(SelectedAppointmentStyleId, style);
                    SetSubObject(SelectedAppointmentStyleId, style);
                }

                return style;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetSelectedAppointmentStyle()
        {
            Style style = GetSubObject(SelectedAppointmentStyleId) as Style;

            if(style == null) return;

            style.Reset();

            UpdateDesigner(SelectedAppointmentStyleId);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeSelectedAppointmentStyle()
        {
            return Infragistics.WebUI.Shared.Style.HasData(GetSubObject(SelectedAppointmentStyleId) as Style);
        }

		#endregion SelectedAppointmentStyle

		#region ImageProperties
		
        #region NextButtonImage
		/// <summary>
		/// Indicates the Next button's image in the header of the WebSchedule.
		/// </summary>
		[LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_WebScheduleViewBase_P_NextButtonImage"),
		TypeConverter(typeof(ExpandableObjectConverter)),
        PersistenceMode(PersistenceMode.InnerProperty)]
		public Image NextButtonImage
		{
			get
			{
				Image nextButtonImage = GetSubObject(NextButtonImageId) as Image;

				if (nextButtonImage == null)
				{
					// The image tracks view state from the start if the control already does, so
					// later changes to it are saved.
					nextButtonImage = new Image(null, IsTrackingViewState);

                    string alternateText = SR.GetString("LD_NextButtonImage_P_AlternateTextDefault");
                    // The "{0}" placeholder in the localized text is removed, since no value is
                    // put into it here.
                    if (alternateText != null)
                        nextButtonImage.DefaultAlternateText = alternateText.Replace("{0}", "");

                    
					SetSubObject(NextButtonImageId, nextButtonImage);
				}

				return nextButtonImage;
			}
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeNextButtonImage()
        {
            Image i = GetSubObject(NextButtonImageId) as Image;

            return (i != null) && i.ShouldSerialize();
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetNextButtonImage()
        {

            Image nextButtonImage = GetSubObject(NextButtonImageId) as Image;

            if (nextButtonImage == null)
                return;

            nextButtonImage.Reset();			
            UpdateDesigner(NextButtonImageId);
        }
        #endregion NextButtonImage

        #region PrevButtonImage
		/// <summary>
		/// Indiates the Prev button's image in the header of the WebSchedule.
		/// </summary>
		[LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_WebScheduleViewBase_P_PrevButtonImage"),
        PersistenceMode(PersistenceMode.InnerProperty),
		TypeConverter(typeof(ExpandableObjectConverter))]
		public Image PrevButtonImage
		{
			get
			{
				Image prevButtonImage = GetSubObject(PrevButtonImageId) as Image;

				if (prevButtonImage == null)
				{
					prevButtonImage = new Image(null, IsTrackingViewState);

                    string alternateText = SR.GetString("LD_PrevButtonImage_P_AlternateTextDefault");
                    if (alternateText != null)
                        prevButtonImage.DefaultAlternateText = alternateText.Replace("{0}", "");


					SetSubObject(PrevButtonImageId, prevButtonImage);
				}

				return prevButtonImage;
			}
		}
 
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializePrevButtonImage()
        {
            Image i = GetSubObject(PrevButtonImageId) as Image;

            return (i != null) && i.ShouldSerialize();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetPrevButtonImage()
        {

            Image prevButtonImage = GetSubObject(PrevButtonImageId) as Image;

            if (prevButtonImage == null)
                return;

            prevButtonImage.Reset();			
            UpdateDesigner(PrevButtonImageId);
        }

        #endregion PrevButtonImage

        #region ReminderImage
		/// <summary>
		/// Indicates the Reminder image displayed in the schedule when there are reminders.
		/// </summary>
		[LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_WebScheduleViewBase_P_ReminderImage"),
        PersistenceMode(PersistenceMode.InnerProperty),
		TypeConverter(typeof(ExpandableObjectConverter))]
		public virtual Image ReminderImage
		{
			get
			{
				Image reminderImage = GetSubObject(ReminderImageId) as Image;

				if (reminderImage == null)
				{
					reminderImage = new Image(null, IsTrackingViewState);

                    reminderImage.DefaultAlternateText = SR.GetString("LD_ReminderImage_P_AlternateTextDefault");
					
					SetSubObject(ReminderImageId, reminderImage);
				}

				return reminderImage;
			}
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeReminderImage()
        {
            Image i = GetSubObject(ReminderImageId) as Image;

            return (i != null) && i.ShouldSerialize();
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetReminderImage()
        {

            Image reminderImage = GetSubObject(ReminderImageId) as Image;

            if (reminderImage == null)
                return;

            reminderImage.Reset();			
            UpdateDesigner(ReminderImageId);
        }
        #endregion ReminderImage

        #region RecurrenceImage
		/// <summary>
		/// Indicates the image displayed in the page when there are recurring activities.
		/// </summary>
		[LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_WebScheduleViewBase_P_RecurrenceImage"),
        PersistenceMode(PersistenceMode.InnerProperty),
		TypeConverter(typeof(ExpandableObjectConverter))]
		public virtual Image RecurrenceImage
		{
			get
			{
				Image recurrenceImage = GetSubObject(RecurrenceImageId) as Image;

				if (recurrenceImage == null)
				{
					recurrenceImage = new Image(null, IsTrackingViewState);

                    recurrenceImage.DefaultAlternateText = SR.GetString("LD_RecurrenceImage_P_AlternateTextDefault");
					
					SetSubObject(RecurrenceImageId, recurrenceImage);
				}

				return recurrenceImage;
			}
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeRecurrenceImage()
        {
            Image i = GetSubObject(RecurrenceImageId) as Image;

            return (i != null) && i.ShouldSerialize();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetRecurrenceImage()
        {

            Image recurrenceImage = GetSubObject(RecurrenceImageId) as Image;

            if (recurrenceImage == null)
                return;

            recurrenceImage.Reset();			
            UpdateDesigner(RecurrenceImageId);
        }

        #endregion RecurrenceImage

        #region VarianceImage

        [
        LocalizedCategory("LC_Appearance"),
        LocalizedDescription("LD_WebScheduleViewBase_P_VarianceImage"),
        PersistenceMode(PersistenceMode.InnerProperty),
        TypeConverter(typeof(ExpandableObjectConverter))
        ]
        public virtual Image VarianceImage
		{
			get
			{
				Image varianceImage = GetSubObject(VarianceImageId) as Image;

				if (varianceImage == null)
				{
					varianceImage = new Image(null, IsTrackingViewState);

                    varianceImage.DefaultAlternateText = SR.GetString("LD_VarianceImage_P_AlternateTextDefault");
					
					SetSubObject(VarianceImageId, varianceImage);
				}

				return varianceImage;
			}
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeVarianceImage()
        {
            Image i = GetSubObject(VarianceImageId) as Image;

            return (i != null) && i.ShouldSerialize();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetVarianceImage()
        {

            Image varianceImage = GetSubObject(VarianceImageId) as Image;

            if (varianceImage == null)
                return;

            varianceImage.Reset();
            UpdateDesigner(VarianceImageId);
        }
        #endregion VarianceImage
        
        #endregion //ImageProperties

		#region NavigationAnimation
		/// <summary>
		/// Determines the rate of animation used during screen refreshes.
		/// </summary>
		/// <remarks>
		/// <para class="body">This property specifies the rate of animation in the user interface when navigating between pages.</para>
		/// <para class="body">The <b>NavigationAnimation</b> property uses <see cref="AnimationRate"/> enumeration.</para>
		/// </remarks>
		[LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_WebScheduleViewBase_P_NavigationAnimation"),
		DefaultValue(AnimationRate.None),
        PersistenceMode(PersistenceMode.Attribute)]
		public AnimationRate NavigationAnimation
		{
			get
			{
				AnimationRate ret = GetValue(WebScheduleViewBase.NavigationAnimationId, AnimationRate.None);

				// In Firefox animation is always reported as None. The stored value is kept, so
				// other browsers still get the configured rate.
				if (Client.IsFirefox)
					ret = AnimationRate.None;

				return ret;
			}
			set
			{
				SetValue(WebScheduleViewBase.NavigationAnimationId, value);
			}
		}

		#endregion //NavigationAnimation

		#region Section508
		/// <summary>
		/// Indicates whether's code should be generated in the "enhanced accessibility" mode.
		/// </summary>
		/// <remarks>
		/// <para class="body">The Section 508 specification calls for certain requirements for web applications to improve accessibilty. These requirements are often seen as breaking the standards outlined in the XHTML 1.0 specification.</para>
		/// <para class="body">Setting the <b>Section508Compliant</b> property to true will adhere to the 508 specification as opposed to XHTML 1.0 specification.</para>
      /// </remarks>
		[LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_WebScheduleViewBase_P_Section508"),
		DefaultValue(DefaultSection508),
        PersistenceMode(PersistenceMode.Attribute)]
		public virtual bool Section508Compliant
		{
			get
			{
				return GetValue(WebScheduleViewBase.Section508Id, DefaultSection508);
			}
			set
			{
				SetValue(WebScheduleViewBase.Section508Id, value);
			}
		}

		#endregion

		#region EnableKeyboardNavigation
        /// <summary>
        /// Determines whether the control handles the KeyDown event for the purposes of using the keyboard for selection, navigation, etc.
        /// </summary>
        /// <remarks>
        /// <para class="body">It is sometimes more efficient to get the keyboard handling client-side script from the client. However, there are times when the client-side keyboard handling script can interfere with the behavior of your page.</para>
        /// <para class="note"><b>Note:</b> The client keyboard handling script is not loaded in the <b>Macintosh</b> version of the <b>Safari</b> browser.</para>
        /// </remarks>
        [
        LocalizedDescription("LD_WebScheduleViewBase_P_EnableKeyboardNavigation"),
        LocalizedCategory("LC_Behavior"),
		DefaultValue(DefaultEnableKeyboardNavigation),
        PersistenceMode(PersistenceMode.Attribute)]
		public virtual bool EnableKeyboardNavigation
		{
			get
			{
				return GetValue(EnableKeyboardNavigationId, DefaultEnableKeyboardNavigation);
			}
			set
			{
				SetValue(EnableKeyboardNavigationId, value);
			}
		}

		#endregion 

		#region BrowserTarget

		/// <summary>
		/// Hidden in Schedule
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override Infragistics.WebUI.WebControls.BrowserTarget BrowserTarget
		{
			get
			{
				return base.BrowserTarget;
			}
			set
			{
				base.BrowserTarget = value;
			}
		}

		#endregion //BrowserTarget

		#region StyleSheetDirectory

		/// <summary>
		/// Hidden in Schedule
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public string StyleSheetDirectory
		{
			get
			{
				return base.StyleSheetDirectory;
			}
			set
			{
				base.StyleSheetDirectory = value;
			}
		}

		#endregion //StyleSheetDirectory

		#region CultureInfo



		/// <summary>
		/// Returns or sets the culture information of the control.
		/// </summary>
		/// <remarks>
		/// <para class="body">Returns or sets the culture information of the control. By default this property returns a CultureInfo object that represents the culture information of the containing Thread.CurrentThread. Setting a non-existing culture causes an exception.</para>	
		/// </remarks>
		[LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_WebScheduleViewBase_P_CultureInfo"),
		Editor(typeof(UITypeEditor), typeof(CultureInfoConverter)) ]
		public CultureInfo CultureInfo
		{
			get
			{
				// cultureInfoChanged makes the stored name be parsed only once after each
				// assignment. An unknown name therefore yields null every time without being
				// retried.
				if(cultureInfo == null && cultureInfoChanged)
				{
					cultureInfoChanged = false;

					// An empty stored name leaves the culture null. CultureInfoResolved then falls
					// back to the schedule info or the current thread culture.
					String cultureName = GetValue(WebScheduleViewBase.CultureInfoId, WebScheduleViewBase.DefaultCultureInfoName);
					cultureInfo = null;
					if(cultureName.Length >0)
					try
					{
						cultureInfo = new CultureInfo(cultureName);
					}
					catch(ArgumentException)
					{}
				}

				return cultureInfo;
			}
			set
			{
				if (value != null)
				{
					// Neutral cultures are rejected because a view needs a specific culture for
					// its date and time formats.
					if (value.IsNeutralCulture)
						throw new ArgumentException(SR.GetString("LE_WebScheduleViewBase_NoNeutralCultureInfo"));

                    // At design time the invariant culture is stored as null, so no culture name
                    // is persisted for it.
                    if(IsDesignMode && value.EnglishName.StartsWith("Invariant"))
                        value = null;
				}

				cultureInfoChanged = true;
				cultureInfo = value;

				string valueString = null;
				if(value != null)
					valueString = value.Name;

				// Only the culture name goes into state. The object is rebuilt from the name on
				// the next read after it is reloaded.
				SetValue(WebScheduleViewBase.CultureInfoId, valueString);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeCultureInfo()
		{
			// The culture is serialized only when a non-empty culture name is stored.
			return (GetValue(WebScheduleViewBase.CultureInfoId, String.Empty).Length > 0) ;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetCultureInfo()
		{
			// Assigning null clears the stored name and the cached culture together.
			CultureInfo = null;
		}

		/// <summary>
		/// Returns the computed CultureInfo based on the <see cref="CultureInfo"/> or if that is not set and WebScheduleInfo is set, returns CultureInfoResolved.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CultureInfo CultureInfoResolved
		{
			get
			{
                // The culture is resolved in order: the culture set on this view, then the shared
                // schedule info's resolved culture, then the current thread culture.
                CultureInfo ci = this.CultureInfo;
                if (ci != null)
                    return ci;

                if (webScheduleInfo != null)
                    return webScheduleInfo.CultureInfoResolved;

                return Thread.CurrentThread.CurrentCulture;
			}
		}

		#endregion // CultureInfo

        #region EnableAutoActivityDialogResolved
        
        /// <summary>
        /// Getting the Value of the AutoActivityDialogResolved Property
        /// </summary>

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableAutoActivityDialogResolved
        {
            get
            {
                // An explicit false always wins. When the dialog is enabled, this reads the
                // webScheduleInfo field directly, so the view must already be bound.
                if (!this.EnableAutoActivityDialog)
                    return this.EnableAutoActivityDialog;

                // The dialog is turned off when a user is logged on and the active resource
                // belongs to someone else.
                if (webScheduleInfo.LoggedOnUserName != null && webScheduleInfo.LoggedOnUserName.Length > 0 && webScheduleInfo.LoggedOnUserName != webScheduleInfo.ActiveResourceName)
                {
                    return false;
                }
              
                return true;
               
            }
        }
        #endregion

		#region CreateSubObject
		/// <summary>
		/// Overridden. Creates the type associated with the specified identifier.
		/// </summary>
		/// <param name="id">The unique identifier associated with the sub object.</param>
		/// <returns>An object that implements <see cref="IStateManager"/>.</returns>
		protected override System.Web.UI.IStateManager CreateSubObject(string id)
		{
			// These IDs map to the lazily created property values, so state restored for a
			// sub-object goes into the same instance the property returns.
			if (id == NavigationButtonStyleId)
				return this.NavigationButtonStyle;
			if (id == AppointmentStyleId)
                return this.AppointmentStyle;
            if(id == SelectedAppointmentStyleId)
                return this.SelectedAppointmentStyle;
            
			if (id == PrevButtonImageId)
				return PrevButtonImage;
			if (id == NextButtonImageId)
				return NextButtonImage;
			if (id == ReminderImageId)
				return ReminderImage;
			if (id == RecurrenceImageId)
				return RecurrenceImage;
            if(id == VarianceImageId)
                return VarianceImage;
           
			return base.CreateSubObject(id);
		}


		#endregion //CreateSubObject

		#region Helper Methods
        internal void InitTimePattern(TimeDisplayFormat format)
        {
            // Default defers to the shared schedule info's TimeDisplayFormat. If that is also
            // Default, the culture's own pattern is kept unchanged.
            if (format == TimeDisplayFormat.Default && this.WebScheduleInfo != null)
                format = this.WebScheduleInfo.TimeDisplayFormat;

            CultureInfo ci = this.CultureInfoResolved;

            timePattern = ci.DateTimeFormat.ShortTimePattern;
            // If the culture supplies no short time pattern, a 12-hour pattern with an AM/PM
            // marker is used. Otherwise spaces are removed, so "h:mm tt" becomes "h:mmtt".
            if (timePattern == null || timePattern.Length < 1)
                timePattern = "h:mmtt";
            else
                timePattern = timePattern.Replace(" ", "");

            // The pattern is rewritten only when its hour style disagrees with the requested
            // format. A pattern with no "H" is 12-hour, and it is wrong only when 24-hour is
            // requested. A pattern with "H" is wrong only when 12-hour is requested.
            if (format != TimeDisplayFormat.Default && (timePattern.IndexOf("H") < 0) == (format == TimeDisplayFormat.Time24Hour))
            {
                // For example, "h:mm tt" first becomes "h:mmtt" because spaces are removed. Here
                // the "t" characters are stripped and "h" becomes "H", giving "H:mm".
                if (format == TimeDisplayFormat.Time24Hour)
                    timePattern = timePattern.Replace("t", "").Replace("h", "H").Trim();
                else
                {
                    // For example, "HH:mm" becomes "hh:mm". Because it has no AM/PM marker, "tt"
                    // is appended, giving "hh:mmtt".
                    timePattern = timePattern.Replace("H", "h");
                    if (timePattern.IndexOf("t") < 0)
                        timePattern += "tt";
                }
            }

            // The flag is true for any pattern without "H", that is, for 12-hour patterns such as
            // "h:mmtt".
            timePatternToLower = timePattern.IndexOf("H") < 0;
        }

        internal bool WriteImage(HtmlTextWriter html, ImageTypes type)
        {
            Image img = null;
            switch (type)
            {
                case ImageTypes.Reminder:
                    img = this.ReminderImage;
                    break;
                case ImageTypes.PrevButton:
                    img = this.PrevButtonImage;
                    break;
                case ImageTypes.NextButton:
                    img = this.NextButtonImage;
                    break;
                case ImageTypes.Recurrence:
                    img = this.RecurrenceImage;
                    break;
                case ImageTypes.Variance:
                    img = this.VarianceImage;
                    break;
            }

            // fixedImageNames caches one resolved URL per ImageTypes value for the current render,
            // indexed by the enum's integer value. Every ImageTypes value passed here must
            // therefore be in the range 0 to 4. Before SetupFixedImageNames runs, the array is
            // null and nothing is cached.
            string imgFileName = this.fixedImageNames == null ? null : this.fixedImageNames[(int)type];
            bool hasFixedImageName = imgFileName != null;

            // This branch runs only the first time an image type is written in a render. Later
            // calls reuse the name stored below and skip resolving the path again.
            if (!hasFixedImageName)
            {
                // In Atlas mode an explicit Url is used exactly as given. Only an empty Url goes
                // through ImagePath, which supplies the embedded default.
                if (this.IsAtlas)
                {
                    if (img.Url == null || img.Url.Length == 0)
                        imgFileName = this.ImagePath(img, type);
                    else
                        imgFileName = img.Url;
                }
                else
                    imgFileName = this.ImagePath(img, type);

                // A null result is cached as well. Because the slot stays null, a later call sees
                // no cached name and resolves the path again.
                if (this.fixedImageNames != null)
                    this.fixedImageNames[(int)type] = imgFileName;
            }

            // ImagePath returns null for an image URL shorter than three characters. In that case
            // nothing is rendered and the caller gets false.
            if (imgFileName == null)
                return false;

            // In design mode a fresh Image with only height, width and alternate text is rendered.
            // The configured image is therefore not given the resolved URL, and none of its other
            // settings reach the designer output.
            if (this.IsDesignMode)
            {
                Image tImg = new Image();
                tImg.Height = img.Height;
                tImg.Width = img.Width;
                tImg.AlternateText = img.AlternateText;
                img = tImg;
            }

            // On a cached hit the Url is not assigned again. The image renders with the Url it was
            // given on the first call of this render.
            if (!hasFixedImageName)
                img.Url = imgFileName;

            img.Render(html);

            return true;
        }

		private string ImagePath( Image img, ImageTypes type )
		{
			if( img == null )
				return null;

			string image = img.Url;

			if( image == null || image.Length == 0 )
			{
				switch (type)
				{
					case ImageTypes.Reminder:
						image = DefaultReminderImageUrl;
						break;
					case ImageTypes.PrevButton:
						image = DefaultPrevButtonImageUrl;
						break;
					case ImageTypes.NextButton:
						image = DefaultNextButtonImageUrl;
						break;
					case ImageTypes.Recurrence:
						image = DefaultRecurrenceImageUrl;
						break;
					case ImageTypes.Variance:
						image = DefaultVarianceImageUrl;
						break;
				}
			}
			
			// A URL shorter than three characters is treated as not valid. This also rejects "[]",
			// because a bracketed embedded name needs at least one character between the brackets.
			int len = image == null ? 0 : image.Length;

			// not a valid URL - for example, used in other modes
			if (len < 3)
				return null;  

			// look for embedded URLs
			if (image[0] == '[' && image[len - 1] == ']')
				image = "Infragistics.WebUI.WebSchedule.Images." + image.Substring(1, len - 2);

			// Names carrying the embedded resource prefix are served as web resources of this
			// control's type. Any other value is resolved against the image directory. Without a
			// Page no resource URL can be built, so an empty string is returned.
			if (image.StartsWith("Infragistics.WebUI.WebSchedule.Images."))
			{
                if (this.Page != null)
                    return this.Page.ClientScript.GetWebResourceUrl(this.GetType(), image);
                else
                    return string.Empty;
			}
			else
				return ((IProvideImageDirectoryResolution)this).ResolveImageUrl(image);
		}

        internal void WriteEmbeddedBackImage(System.Web.UI.HtmlTextWriter html, Style style, ImageCssTypes type)
        {
            // The embedded background is added only when the style has no other source of a
            // background. It is skipped if the style has a background image, a CSS class, or a
            // custom rule mentioning "background", or if a style sheet file is set or there is no
            // Page.
            if (style.BackgroundImage.Length > 0
                || style.CssClass.Length > 0
                || style.CustomRules.ToLower().IndexOf("background") >= 0
                || Page == null
                || this.StyleSheetFileName.Length > 0)

                return;

            string relativeBgImg = null;
            switch (type)
            {
                case ImageCssTypes.MonthHeader:
                    relativeBgImg = MonthHeaderCaptionBgImageDefaultUrl;
                    break;
                case ImageCssTypes.TodayHeader:
                    // The today-header background is written only at design time. At run time this
                    // method adds nothing for TodayHeader.
                    if (!IsDesignMode)
                        return;
                    relativeBgImg = TodayHeaderBgImageDefaultUrl;
                    break;
                default:
                    break;
            }

            // Types without a default background fall through the switch to this point and write
            // nothing.
            if (relativeBgImg == null)
                return;

            relativeBgImg = this.Page.ClientScript.GetWebResourceUrl(this.GetType(), relativeBgImg);

            html.AddStyleAttribute("background-image", String.Format("url({0})", relativeBgImg));
        }

		#endregion // Helper Methods

		#region Dispose
		public override void Dispose()
		{
			// The license is released and the reference cleared, so a repeated Dispose does not
			// dispose it twice.
			if( license != null )
				license.Dispose();
			license = null;

			base.Dispose();
		}

		#endregion // Dispose

		#region LoadViewState

		protected override void LoadViewState(object savedState)
		{
			// The ID is captured before state is loaded. This shows whether the restored state
			// points the view at a different schedule info.
			string currentInfo = this.WebScheduleInfoID;

			base.LoadViewState(savedState);

			// Assigning the ID to itself runs the setter. The setter drops the old reference and
			// binds to the control named by the restored ID.
			if (currentInfo != this.WebScheduleInfoID)
				this.WebScheduleInfoID = this.WebScheduleInfoID;
		}

		#endregion //LoadViewState

		#endregion // Base Members
	}
	#endregion // WebScheduleViewBase
}
