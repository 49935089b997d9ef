namespace Infragistics.WebUI.WebSchedule
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Globalization;
	using System.Text;
	using System.Threading;
	using System.Web;
	using System.Web.UI;
	using System.Xml;
	using Infragistics.WebUI.Shared;
	using Infragistics.WebUI.WebControls;
	using Infragistics.WebUI.WebDialog;

	/// <summary>
	/// The data a page's schedule views share: the activities and resources, the active day, the
	/// time zone, reminders and snoozes. It raises the activity and active-day events, hands reads
	/// and writes to its data provider, opens the appointment and reminder dialogs, and writes the
	/// client object the views work with.
	/// </summary>
	[ToolboxData("<{0}:WebScheduleInfo runat=server></{0}:WebScheduleInfo>")]
	[Infragistics.WebUI.Design.IntellisenseTargetNamespace(WebScheduleInfo.NamespaceStatic)]
	public class WebScheduleInfo : SmartWebControl, INamingContainer, ICallbackEventHandler
	{
		/// <summary>The namespace the page editor's schema of the schedule controls uses.</summary>
		public const string NamespaceStatic = "http://schemas.infragistics.com/ASPNET/WebControls/WebSchedule";

		#region Fields

		private const string ActiveDayUtcId = "ActiveDayUtc";
		private const string FirstDayOfWeekId = "FirstDayOfWeek";
		private const string WeekRuleId = "WeekRule";
		private const string CultureId = "Culture";
		private const string TimeDisplayFormatId = "TimeDisplayFormat";
		private const string TimeZoneOffsetId = "TimeZoneOffset";
		private const string LastActiveDateId = "LastActiveDate";

		private ActivitiesCollection activities;
		private ResourcesCollection visibleResources = new ResourcesCollection();
		private AppointmentsSubsetCollection reminderList;
		private ArrayList snoozeList = new ArrayList();
		private ArrayList recurrences = new ArrayList();
		private FrameInterval frameInterval;
		private bool frameIntervalSet;
		private SmartDate postedActiveDay;
		private bool controlCreateWritten;
		private ArrayList atlasScripts = new ArrayList();
		private int version;
		private int appointmentsVersion;
		private bool appointmentDialogRequested;

		internal WebDialogActivator appointmentActivator;
		internal WebDialogActivator reminderActivator;
		internal int needsDataBindCalled;
		internal SnoozePersistenceType snoozePersistenceType = SnoozePersistenceType.ControlState;
		internal bool _IsAtlas;
		internal int _AtlasRegisterdControlsCount;
		internal bool _webScheduleInitialized;

		#endregion Fields

		public WebScheduleInfo()
		{
			this.activities = new ActivitiesCollection(this);
			this.reminderList = new AppointmentsSubsetCollection(this);
			this.appointmentActivator = new WebDialogActivator();
			this.appointmentActivator.ID = "appointmentActivator";
			this.appointmentActivator.Caption = SR.GetString("DefaultAppointmentSubject");
			this.appointmentActivator.FormWidth = 600;
			this.appointmentActivator.FormHeight = 400;
			this.reminderActivator = new WebDialogActivator();
			this.reminderActivator.ID = "reminderActivator";
			this.reminderActivator.FormWidth = 400;
			this.reminderActivator.FormHeight = 300;
		}

		#region Dates and time zone

		/// <summary>The day the views show, in UTC.</summary>
		public SmartDate ActiveDayUtc
		{
			get { return this.GetValue(ActiveDayUtcId, this.UtcToday); }
			set
			{
				SmartDate old = this.GetValue(ActiveDayUtcId, (SmartDate)null);
				this.SetValue(ActiveDayUtcId, value);
				if (old != value && this.internalActiveDayChanged != null && value != null)
					this.internalActiveDayChanged(this, new ActiveDayChangedEventArgs(this.ConvertUtcToTimeZoneTime(value)));
			}
		}

		public SmartDate UtcNow
		{
			get { return new SmartDate(DateTime.UtcNow); }
		}

		public SmartDate UtcToday
		{
			get { return this.UtcNow.Date; }
		}

		/// <summary>The time now in the schedule's time zone.</summary>
		public SmartDate TimeZoneNow
		{
			get { return this.ConvertUtcToTimeZoneTime(this.UtcNow); }
		}

		/// <summary>The schedule's offset from UTC; null (the default) takes the server's.</summary>
		[DefaultValue(null)]
		public TimeSpan? TimeZoneOffset
		{
			get { return this.GetValue(TimeZoneOffsetId, (TimeSpan?)null); }
			set { this.SetValue(TimeZoneOffsetId, value); }
		}

		public TimeSpan TimeZoneOffsetResolved()
		{
			TimeSpan? offset = this.TimeZoneOffset;
			return offset.HasValue ? offset.Value : TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now);
		}

		public SmartDate ConvertUtcToTimeZoneTime(SmartDate utc)
		{
			if (utc == null || utc.IsEmpty || utc == SmartDate.MinValue || utc == SmartDate.MaxValue)
				return utc;
			return utc.Add(this.TimeZoneOffsetResolved());
		}

		public SmartDate ConvertTimeZoneTimeToUtc(SmartDate time)
		{
			if (time == null || time.IsEmpty || time == SmartDate.MinValue || time == SmartDate.MaxValue)
				return time;
			return time.Subtract(this.TimeZoneOffsetResolved());
		}

		/// <summary>The date with its seconds and smaller parts dropped.</summary>
		public static SmartDate RemoveSeconds(SmartDate date)
		{
			if (date == null || date.IsEmpty)
				return date;
			DateTime value = date.Value;
			return new SmartDate(value.AddTicks(-(value.Ticks % TimeSpan.TicksPerMinute)));
		}

		/// <summary>The culture's long date pattern without its year and the separators beside it.</summary>
		public static string LongDatePatternWithNoYear(CultureInfo culture)
		{
			string pattern = culture.DateTimeFormat.LongDatePattern;
			int start = pattern.IndexOf('y');
			if (start < 0)
				return pattern;
			int end = pattern.LastIndexOf('y') + 1;
			while (start > 0 && " ,./-".IndexOf(pattern[start - 1]) >= 0)
				start--;
			if (start == 0)
				while (end < pattern.Length && " ,./-".IndexOf(pattern[end]) >= 0)
					end++;
			return pattern.Remove(start, end - start).Trim();
		}

		/// <summary>The text made safe to write as an element's content; spaces kept as non-breaking ones when asked.</summary>
		public static string ToInnerText(string text, bool keepSpaces)
		{
			if (text == null)
				return string.Empty;
			string encoded = HttpUtility.HtmlEncode(text);
			return keepSpaces ? encoded.Replace(" ", "&nbsp;") : encoded;
		}

		#endregion Dates and time zone

		#region Display

		[DefaultValue(FirstDayOfWeek.Default)]
		public FirstDayOfWeek FirstDayOfWeek
		{
			get { return this.GetValue(FirstDayOfWeekId, FirstDayOfWeek.Default); }
			set { this.SetValue(FirstDayOfWeekId, value); }
		}

		public DayOfWeek FirstDayOfWeekResolved
		{
			get
			{
				FirstDayOfWeek first = this.FirstDayOfWeek;
				return first == FirstDayOfWeek.Default ? this.CultureInfoResolved.DateTimeFormat.FirstDayOfWeek : (DayOfWeek)(int)first;
			}
		}

		[DefaultValue(CalendarWeekRule.FirstDay)]
		public CalendarWeekRule WeekRule
		{
			get { return this.GetValue(WeekRuleId, CalendarWeekRule.FirstDay); }
			set { this.SetValue(WeekRuleId, value); }
		}

		/// <summary>Name of the culture dates are shown in; "" for the request's.</summary>
		[DefaultValue("")]
		public string Culture
		{
			get { return this.GetValue(CultureId, string.Empty); }
			set { this.SetValue(CultureId, value); }
		}

		public CultureInfo CultureInfoResolved
		{
			get
			{
				string name = this.Culture;
				return name.Length > 0 ? CultureInfo.GetCultureInfo(name) : Thread.CurrentThread.CurrentCulture;
			}
		}

		[DefaultValue(TimeDisplayFormat.Default)]
		public TimeDisplayFormat TimeDisplayFormat
		{
			get { return this.GetValue(TimeDisplayFormatId, TimeDisplayFormat.Default); }
			set { this.SetValue(TimeDisplayFormatId, value); }
		}

		/// <summary>The clock set, or for Default the one the culture's short time pattern uses.</summary>
		public TimeDisplayFormat TimeDisplayFormatResolved
		{
			get
			{
				TimeDisplayFormat format = this.TimeDisplayFormat;
				if (format != TimeDisplayFormat.Default)
					return format;
				return this.CultureInfoResolved.DateTimeFormat.ShortTimePattern.IndexOf('H') >= 0 ? TimeDisplayFormat.Time24Hour : TimeDisplayFormat.Time12Hour;
			}
		}

		public SmartDate WorkDayStartTime
		{
			get { return this.GetValue("WorkDayStartTime", new SmartDate(DateTime.MinValue.AddHours(9))); }
			set { this.SetValue("WorkDayStartTime", value); }
		}

		public SmartDate WorkDayEndTime
		{
			get { return this.GetValue("WorkDayEndTime", new SmartDate(DateTime.MinValue.AddHours(17))); }
			set { this.SetValue("WorkDayEndTime", value); }
		}

		/// <summary>The first day of the month last shown, in the schedule's time zone.</summary>
		public SmartDate PreviousMonth
		{
			get
			{
				SmartDate active = this.LastActiveDate;
				return this.GetValue("PreviousMonth", new SmartDate(active.Year, active.Month, 1));
			}
			set { this.SetValue("PreviousMonth", value); }
		}

		/// <summary>The active day the client last showed, in the schedule's time zone.</summary>
		public SmartDate LastActiveDate
		{
			get { return this.GetValue(LastActiveDateId, this.ConvertUtcToTimeZoneTime(this.ActiveDayUtc)); }
			set { this.SetValue(LastActiveDateId, value); }
		}

		[DefaultValue(ActiveDayClientSynchronization.Always)]
		public ActiveDayClientSynchronization ActiveDayClientSynchronization
		{
			get { return this.GetValue("ActiveDayClientSynchronization", ActiveDayClientSynchronization.Always); }
			set { this.SetValue("ActiveDayClientSynchronization", value); }
		}

		[DefaultValue(true)]
		public bool AllowAllDayEvents
		{
			get { return this.GetValue("AllowAllDayEvents", true); }
			set { this.SetValue("AllowAllDayEvents", value); }
		}

		[DefaultValue(true)]
		public bool EnableRecurringActivities
		{
			get { return this.GetValue("EnableRecurringActivities", true); }
			set { this.SetValue("EnableRecurringActivities", value); }
		}

		[DefaultValue(true)]
		public bool EnableSmartCallbacks
		{
			get { return this.GetValue("EnableSmartCallbacks", true); }
			set { this.SetValue("EnableSmartCallbacks", value); }
		}

		[DefaultValue(true)]
		public bool EnableProgressIndicator
		{
			get { return this.GetValue("EnableProgressIndicator", true); }
			set { this.SetValue("EnableProgressIndicator", value); }
		}

		#endregion Display

		#region Data

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ActivitiesCollection Activities
		{
			get { return this.activities; }
		}

		/// <summary>The recurrences of the schedule: those added and those of the recurring activities.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IList Recurrences
		{
			get
			{
				foreach (Activity activity in this.activities)
					if (activity.IsRecurring && activity.Recurrence != null && !this.recurrences.Contains(activity.Recurrence))
						this.recurrences.Add(activity.Recurrence);
				return this.recurrences;
			}
		}

		public void AddRecurrence(Recurrence recurrence)
		{
			if (recurrence != null && !this.recurrences.Contains(recurrence))
				this.recurrences.Add(recurrence);
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ResourcesCollection VisibleResources
		{
			get { return this.visibleResources; }
		}

		/// <summary>Name of the resource whose schedule is shown.</summary>
		[DefaultValue("")]
		public string ActiveResourceName
		{
			get { return this.GetValue("ActiveResourceName", string.Empty); }
			set { this.SetValue("ActiveResourceName", value); }
		}

		/// <summary>The visible resource named <see cref="ActiveResourceName"/>; null for none.</summary>
		public Resource ActiveResource
		{
			get
			{
				string name = this.ActiveResourceName;
				if (name.Length == 0)
					return null;
				foreach (Resource resource in this.visibleResources)
					if (resource.Name == name)
						return resource;
				return null;
			}
		}

		/// <summary>The user signed on; when set, only the active resource's own activities remind.</summary>
		[DefaultValue("")]
		public string LoggedOnUserName
		{
			get { return this.GetValue("LoggedOnUserName", string.Empty); }
			set { this.SetValue("LoggedOnUserName", value); }
		}

		/// <summary>Goes up with each change of an activity's times.</summary>
		[Browsable(false)]
		public int Version
		{
			get { return this.version; }
			set { this.version = value; }
		}

		/// <summary>Goes up with each activity added or removed.</summary>
		[Browsable(false)]
		public int AppointmentsVersion
		{
			get { return this.appointmentsVersion; }
			set { this.appointmentsVersion = value; }
		}

		/// <summary>
		/// The data provider (an <see cref="IDataFetch"/> and <see cref="IDataUpdate"/>) that reads the
		/// schedule's activities and stores its changes; null keeps them in memory only.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object DataProvider
		{
			get { return this.dataProvider; }
			set { this.dataProvider = value; }
		}
		private object dataProvider;

		/// <summary>The window of time whose activities are loaded and rendered.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public FrameInterval FrameInterval
		{
			get
			{
				if (this.frameInterval == null)
				{
					SmartDate day = this.ConvertUtcToTimeZoneTime(this.ActiveDayUtc).Date;
					this.frameInterval = new FrameInterval(this, day, day.AddDays(1).AddTicks(-1));
				}
				return this.frameInterval;
			}
		}

		/// <summary>
		/// Sets the window to the active day, lets each view widen it through
		/// <see cref="FrameIntervalChanging"/>, then has the data provider fetch it.
		/// </summary>
		public void SetFrameInterval()
		{
			this.frameInterval = null;
			FrameIntervalChangingEventArgs e = new FrameIntervalChangingEventArgs(this.FrameInterval);
			if (this.frameIntervalChanging != null)
				this.frameIntervalChanging(this, e);
			this.frameIntervalSet = true;
			IDataFetch fetch = this.dataProvider as IDataFetch;
			if (fetch != null)
				fetch.Fetch(new DataContext(this, DataOperation.Fetch, null));
		}

		/// <summary>
		/// The activities of the resource (all for null) starting on the day that begins at the UTC
		/// time given, earliest first: stand-alone activities, variances, and the occurrences of the
		/// recurring ones that no variance replaces.
		/// </summary>
		public ActivitiesSubsetCollection GetActivitiesForDate(Resource resource, SmartDate date)
		{
			AppointmentsSubsetCollection list = new AppointmentsSubsetCollection(this);
			SmartDate end = date.AddDays(1);
			foreach (Activity activity in this.activities)
			{
				if (!this.IsOfResource(activity, resource) || !activity.VisibleResolved)
					continue;
				if (activity.IsRecurring && activity.Recurrence != null)
				{
					this.AddOccurrences(list, activity, date, end.AddTicks(-1));
				}
				else if (activity.StartDateTimeUtc >= date && activity.StartDateTimeUtc < end)
				{
					AppointmentVariance variance = activity as AppointmentVariance;
					if (variance == null || !variance.IsRemoved)
						list.Add(activity);
				}
			}
			foreach (Recurrence recurrence in this.Recurrences)
			{
				if (!recurrence.HasVariances || !this.IsOfResource(recurrence.RootActivity, resource))
					continue;
				foreach (AppointmentVariance variance in recurrence.Variances)
					if (!variance.IsRemoved && !((IList)this.activities).Contains(variance)
						&& variance.StartDateTimeUtc >= date && variance.StartDateTimeUtc < end)
						list.Add(variance);
			}
			list.Sort(true);
			return list;
		}

		private void AddOccurrences(ActivitiesSubsetCollection list, Activity root, SmartDate startUtc, SmartDate endUtc)
		{
			Recurrence recurrence = root.Recurrence;
			// A day more on each side, for patterns kept in another offset than the schedule's.
			FrameInterval window = new FrameInterval(this, this.ConvertUtcToTimeZoneTime(startUtc).AddDays(-1), this.ConvertUtcToTimeZoneTime(endUtc).AddDays(1));
			RecurrenceEngine engine = RecurrenceEngine.RecurrenceEngineFactory(recurrence, window);
			while (engine.MoveNext())
			{
				SmartDate occurrenceStart = engine.Current;
				if (occurrenceStart < startUtc || occurrenceStart > endUtc || !engine.IsBeforeEnd(occurrenceStart))
					continue;
				if (recurrence.HasVariances && recurrence.Variances[occurrenceStart] != null)
					continue;
				list.Add(root.CreateOccurrence(occurrenceStart));
			}
		}

		private bool IsOfResource(Activity activity, Resource resource)
		{
			if (resource == null)
				return true;
			string key = activity.ResourceKey;
			return key == resource.Key || (resource.IsUnassigned && (key == null || key.Length == 0));
		}

		#endregion Data

		#region Activity changes

		/// <summary>Adds the activity unless an ActivityAdding handler cancels; true when it was added.</summary>
		public bool AddActivity(Activity activity, string source)
		{
			CancelableActivityEventArgs e = new CancelableActivityEventArgs(activity, source);
			if (this.activityAdding != null)
				this.activityAdding(this, e);
			if (e.Cancel)
				return false;
			this.activities.Add(activity);
			this.Store(DataOperation.Add, activity);
			if (this.activityAdded != null)
				this.activityAdded(this, new ActivityEventArgs(activity, source));
			return true;
		}

		/// <summary>Stores the activity's changes unless an ActivityUpdating handler cancels; true when stored.</summary>
		public bool UpdateActivity(Activity activity, string source)
		{
			CancelableActivityEventArgs e = new CancelableActivityEventArgs(activity, source);
			if (this.activityUpdating != null)
				this.activityUpdating(this, e);
			if (e.Cancel)
				return false;
			this.version++;
			this.Store(DataOperation.Update, activity);
			if (this.activityUpdated != null)
				this.activityUpdated(this, new ActivityEventArgs(activity, source));
			return true;
		}

		/// <summary>Removes the activity unless an ActivityDeleting handler cancels; true when removed.</summary>
		public bool DeleteActivity(Activity activity, string source)
		{
			CancelableActivityEventArgs e = new CancelableActivityEventArgs(activity, source);
			if (this.activityDeleting != null)
				this.activityDeleting(this, e);
			if (e.Cancel)
				return false;
			if (((IList)this.activities).Contains(activity))
				this.activities.Remove(activity);
			this.Store(DataOperation.Delete, activity);
			if (this.activityDeleted != null)
				this.activityDeleted(this, new ActivityEventArgs(activity, source));
			return true;
		}

		private void Store(DataOperation operation, Activity activity)
		{
			IDataUpdate update = this.dataProvider as IDataUpdate;
			if (update != null)
				update.Update(new DataContext(this, operation, activity));
		}

		/// <summary>
		/// Makes the day (in the schedule's time zone) the active one unless an ActiveDayChanging
		/// handler cancels; true when it changed.
		/// </summary>
		public bool ChangeActiveDay(SmartDate newDate)
		{
			SmartDate oldDate = this.ConvertUtcToTimeZoneTime(this.ActiveDayUtc);
			if (oldDate == newDate)
				return false;
			ActiveDayChangingEventArgs e = new ActiveDayChangingEventArgs(this, oldDate, newDate);
			if (this.activeDayChanging != null)
				this.activeDayChanging(this, e);
			if (e.Cancel)
				return false;
			this.ActiveDayUtc = this.ConvertTimeZoneTimeToUtc(newDate);
			if (this.activeDayChanged != null)
				this.activeDayChanged(this, new ActiveDayChangedEventArgs(newDate));
			return true;
		}

		/// <summary>Whether the page handles the active day events on the server.</summary>
		public bool ActiveDayEventsRegistered()
		{
			return this.activeDayChanging != null || this.activeDayChanged != null;
		}

		#endregion Activity changes

		#region Reminders

		/// <summary>The appointments whose reminder is due now.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AppointmentsSubsetCollection ReminderList
		{
			get { return this.reminderList; }
		}

		/// <summary>The reminders put off, as <see cref="Snooze"/> items.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ArrayList SnoozeList
		{
			get { return this.snoozeList; }
		}

		[DefaultValue(true)]
		public bool EnableReminders
		{
			get { return this.GetValue("EnableReminders", true); }
			set { this.SetValue("EnableReminders", value); }
		}

		public TimeSpan DefaultReminderInterval
		{
			get { return this.GetValue("DefaultReminderInterval", TimeSpan.FromMinutes(15)); }
			set { this.SetValue("DefaultReminderInterval", value); }
		}

		public TimeSpan DefaultSnoozeInterval
		{
			get { return this.GetValue("DefaultSnoozeInterval", TimeSpan.FromMinutes(5)); }
			set { this.SetValue("DefaultSnoozeInterval", value); }
		}

		/// <summary>Whether a reminder is due: reminders are on and the list holds one not snoozed.</summary>
		public bool DisplayReminderDialogResolved()
		{
			if (!this.EnableReminders)
				return false;
			foreach (Appointment appointment in this.reminderList)
			{
				if (!appointment.EnableReminderResolved)
					continue;
				bool snoozed = false;
				foreach (Snooze snooze in this.snoozeList)
					if (snooze.ActivityKey == (appointment.DataKey as string))
						snoozed = true;
				if (!snoozed)
					return true;
			}
			return false;
		}

		private static bool IsReminderDue(Activity activity, SmartDate start, SmartDate now)
		{
			return start.Subtract(activity.ReminderInterval) <= now && start.Add(activity.Duration) > now;
		}

		/// <summary>Puts the stand-alone appointments and variances whose reminder is due into the reminder list.</summary>
		internal void EnlistReminders()
		{
			this.reminderList.Clear();
			if (!this.EnableReminders)
				return;
			SmartDate now = this.UtcNow;
			foreach (Activity activity in this.activities)
				if (activity is Appointment && !activity.IsRecurring && activity.EnableReminderResolved
					&& IsReminderDue(activity, activity.StartDateTimeUtc, now))
					this.reminderList.Add(activity);
		}

		/// <summary>
		/// Adds to the list the occurrences of the recurrences whose reminder is due and was not given
		/// since the recurrence's last reminder, then marks the list.
		/// </summary>
		public void EnlistRecurrenceReminders(IList recurrences, AppointmentsSubsetCollection reminders)
		{
			SmartDate now = this.UtcNow;
			foreach (Recurrence recurrence in recurrences)
			{
				Activity root = recurrence.RootActivity;
				if (root == null || !root.EnableReminderResolved)
					continue;
				FrameInterval window = new FrameInterval(this, this.ConvertUtcToTimeZoneTime(now.Subtract(root.Duration)).Date,
					this.ConvertUtcToTimeZoneTime(now.Add(root.ReminderInterval)));
				RecurrenceEngine engine = RecurrenceEngine.RecurrenceEngineFactory(recurrence, window);
				while (engine.MoveNext())
				{
					SmartDate start = engine.Current;
					if (start <= recurrence.LastReminderDateTimeUtc || !engine.IsBeforeEnd(start) || !IsReminderDue(root, start, now))
						continue;
					if (recurrence.HasVariances && recurrence.Variances[start] != null)
						continue;
					reminders.Add(root.CreateOccurrence(start));
				}
			}
			reminders.Mark();
		}

		#endregion Reminders

		#region Dialogs

		/// <summary>The client id of the appointment dialog's activator.</summary>
		[Browsable(false)]
		public string AppointmentDialogID
		{
			get { return this.appointmentActivator.ClientID; }
		}

		[Browsable(false)]
		public bool AppointmentDialogIsOccurrence
		{
			get { return this.GetValue("AppointmentDialogIsOccurrence", false); }
			set { this.SetValue("AppointmentDialogIsOccurrence", value); }
		}

		/// <summary>The data key of the appointment the dialog edits; -1 for a new one.</summary>
		[Browsable(false)]
		public int AppointmentDialogDataKey
		{
			get { return this.GetValue("AppointmentDialogDataKey", -1); }
			set { this.SetValue("AppointmentDialogDataKey", value); }
		}

		[Browsable(false)]
		public SmartDate AppointmentDialogStartTime
		{
			get { return this.GetValue("AppointmentDialogStartTime", SmartDate.MinValue); }
			set { this.SetValue("AppointmentDialogStartTime", value); }
		}

		[Browsable(false)]
		public SmartDate AppointmentDialogPrevOccur
		{
			get { return this.GetValue("AppointmentDialogPrevOccur", SmartDate.MinValue); }
			set { this.SetValue("AppointmentDialogPrevOccur", value); }
		}

		[Browsable(false)]
		public SmartDate AppointmentDialogNextOccur
		{
			get { return this.GetValue("AppointmentDialogNextOccur", SmartDate.MinValue); }
			set { this.SetValue("AppointmentDialogNextOccur", value); }
		}

		/// <summary>Opens the appointment dialog on the page for a new appointment starting at the time (schedule's zone).</summary>
		public void ShowAddAppointmentDialog(SmartDate startTime)
		{
			this.AppointmentDialogDataKey = -1;
			this.AppointmentDialogIsOccurrence = false;
			this.AppointmentDialogStartTime = startTime;
			this.appointmentDialogRequested = true;
		}

		/// <summary>
		/// Opens the appointment dialog on the page for the activity (its data key must be a number);
		/// for an occurrence the dialog opens at the occurrence's start.
		/// </summary>
		public void ShowAppointmentDialog(Activity activity)
		{
			Activity keyed = activity.IsOccurrence ? activity.Recurrence.RootActivity : activity;
			this.AppointmentDialogDataKey = Convert.ToInt32(keyed.DataKey, CultureInfo.InvariantCulture);
			this.AppointmentDialogIsOccurrence = activity.IsOccurrence;
			this.AppointmentDialogStartTime = activity.StartDateTime;
			this.AppointmentDialogPrevOccur = activity.PreviousOccurrence != null ? activity.PreviousOccurrence.StartDateTime : SmartDate.MinValue;
			this.AppointmentDialogNextOccur = activity.NextOccurrence != null ? activity.NextOccurrence.StartDateTime : SmartDate.MinValue;
			this.appointmentDialogRequested = true;
		}

		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public WebScheduleInfoClientEvents ClientEvents
		{
			get
			{
				WebScheduleInfoClientEvents clientEvents = this.GetSubObject("ClientEvents") as WebScheduleInfoClientEvents;
				if (clientEvents == null)
				{
					clientEvents = new WebScheduleInfoClientEvents(this, this.IsTrackingViewState);
					this.SetSubObject("ClientEvents", clientEvents);
				}
				return clientEvents;
			}
		}

		protected override IStateManager CreateSubObject(string id)
		{
			if (id == "ClientEvents")
				return this.ClientEvents;
			return base.CreateSubObject(id);
		}

		#endregion Dialogs

		#region Events

		private ActiveDayChangingEventHandler activeDayChanging;
		private ActiveDayChangedEventHandler activeDayChanged;
		private ActiveDayChangedEventHandler internalActiveDayChanged;
		private ActivityAddingEventHandler activityAdding;
		private ActivityAddedEventHandler activityAdded;
		private ActivityUpdatingEventHandler activityUpdating;
		private ActivityUpdatedEventHandler activityUpdated;
		private ActivityDeletingEventHandler activityDeleting;
		private ActivityDeletedEventHandler activityDeleted;
		private FrameIntervalChangingEventHandler frameIntervalChanging;

		public event ActiveDayChangingEventHandler ActiveDayChanging { add { this.activeDayChanging += value; } remove { this.activeDayChanging -= value; } }
		public event ActiveDayChangedEventHandler ActiveDayChanged { add { this.activeDayChanged += value; } remove { this.activeDayChanged -= value; } }
		internal event ActiveDayChangedEventHandler InternalActiveDayChanged { add { this.internalActiveDayChanged += value; } remove { this.internalActiveDayChanged -= value; } }
		public event ActivityAddingEventHandler ActivityAdding { add { this.activityAdding += value; } remove { this.activityAdding -= value; } }
		public event ActivityAddedEventHandler ActivityAdded { add { this.activityAdded += value; } remove { this.activityAdded -= value; } }
		public event ActivityUpdatingEventHandler ActivityUpdating { add { this.activityUpdating += value; } remove { this.activityUpdating -= value; } }
		public event ActivityUpdatedEventHandler ActivityUpdated { add { this.activityUpdated += value; } remove { this.activityUpdated -= value; } }
		public event ActivityDeletingEventHandler ActivityDeleting { add { this.activityDeleting += value; } remove { this.activityDeleting -= value; } }
		public event ActivityDeletedEventHandler ActivityDeleted { add { this.activityDeleted += value; } remove { this.activityDeleted -= value; } }
		public event FrameIntervalChangingEventHandler FrameIntervalChanging { add { this.frameIntervalChanging += value; } remove { this.frameIntervalChanging -= value; } }

		#endregion Events

		#region Post data

		/// <summary>Reads the active day ("y:m:d:h:m:s", schedule's zone) and last active date the client posts.</summary>
		protected override void OnLoadPostControlState(XmlNode xmlNode, object targetObject, ArrayList eventList)
		{
			if (xmlNode.Name == "Snooze")
			{
				this.LoadSnooze(xmlNode.Attributes["Key"], xmlNode.Attributes["Interval"], xmlNode.Attributes["LastSnooze"]);
				return;
			}
			if (xmlNode.Name != "ControlState")
				return;
			XmlAttribute activeDay = xmlNode.Attributes["ActiveDay"];
			if (activeDay != null)
			{
				this.postedActiveDay = ParseClientDate(activeDay.Value);
				eventList.Add("ActiveDayChanging");
			}
			XmlAttribute lastActive = xmlNode.Attributes["LastActiveDate"];
			if (lastActive != null)
				this.LastActiveDate = ParseClientDate(lastActive.Value);
			this._webScheduleInitialized = true;
		}

		// A snooze the client took (key, interval and last snooze in ticks) replaces the one of its activity.
		private void LoadSnooze(XmlAttribute key, XmlAttribute interval, XmlAttribute lastSnooze)
		{
			long intervalTicks, lastTicks;
			if (key == null || interval == null || lastSnooze == null
				|| !long.TryParse(interval.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out intervalTicks)
				|| !long.TryParse(lastSnooze.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out lastTicks))
				return;
			string activityKey = HttpUtility.UrlDecode(key.Value);
			for (int i = this.snoozeList.Count - 1; i >= 0; i--)
				if (((Snooze)this.snoozeList[i]).ActivityKey == activityKey)
					this.snoozeList.RemoveAt(i);
			this.snoozeList.Add(new Snooze(activityKey, new TimeSpan(intervalTicks), new TimeSpan(lastTicks)));
		}

		/// <summary>Keeps the snoozes in the control's state, so they last from request to request.</summary>
		protected override object SaveViewState()
		{
			StringBuilder snoozes = new StringBuilder();
			foreach (Snooze snooze in this.snoozeList)
				snoozes.Append(snooze.ActivityKey).Append('\t').Append(snooze.Interval.Ticks.ToString(CultureInfo.InvariantCulture))
					.Append('\t').Append(snooze.LastSnooze.Ticks.ToString(CultureInfo.InvariantCulture)).Append('\n');
			this.ViewState["Snoozes"] = snoozes.Length == 0 ? null : snoozes.ToString();
			return base.SaveViewState();
		}

		protected override void LoadViewState(object savedState)
		{
			base.LoadViewState(savedState);
			string snoozes = (string)this.ViewState["Snoozes"];
			this.snoozeList.Clear();
			if (snoozes != null)
				foreach (string line in snoozes.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
				{
					string[] parts = line.Split('\t');
					this.snoozeList.Add(new Snooze(parts[0], new TimeSpan(long.Parse(parts[1], CultureInfo.InvariantCulture)),
						new TimeSpan(long.Parse(parts[2], CultureInfo.InvariantCulture))));
				}
		}

		private static SmartDate ParseClientDate(string text)
		{
			string[] parts = HttpUtility.UrlDecode(text).Split(':');
			int[] values = new int[6];
			for (int i = 0; i < values.Length && i < parts.Length; i++)
				values[i] = int.Parse(parts[i], CultureInfo.InvariantCulture);
			return new SmartDate(values[0], values[1], values[2], values[3], values[4], values[5]);
		}

		protected override void OnRaisePostBackEvent(string eventArgument)
		{
			if (eventArgument == "ActiveDayChanging" && this.postedActiveDay != null)
			{
				SmartDate posted = this.postedActiveDay;
				this.postedActiveDay = null;
				this.ChangeActiveDay(posted);
			}
			base.OnRaisePostBackEvent(eventArgument);
		}

		#endregion Post data

		#region Rendering

		/// <summary>Whether the request is a callback of one of the schedule's views.</summary>
		[Browsable(false)]
		public bool IsCallBack
		{
			get { return this.Page != null && this.Page.IsCallback; }
		}

		protected override SmartRenderer CreateRenderer()
		{
			return new WebScheduleInfoRenderer(this);
		}

		private WebScheduleInfoRenderer InfoRenderer
		{
			get
			{
				this.EnsureRenderer();
				return (WebScheduleInfoRenderer)this.renderer;
			}
		}

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			this.Controls.Add(this.appointmentActivator);
			this.Controls.Add(this.reminderActivator);
		}

		/// <summary>Called by each view before it renders: the data window is set and fetched once.</summary>
		public void OnPreRenderDependantControl()
		{
			if (!this.frameIntervalSet)
				this.SetFrameInterval();
		}

		protected override void OnPreRender(EventArgs e)
		{
			this.OnPreRenderDependantControl();
			if (this.IsCallBack)
				return;
			base.OnPreRender(e);
			if (this.IsDesignMode)
				return;
			this.EnlistReminders();
			WebScheduleInfoRenderer infoRenderer = this.InfoRenderer;
			if (!this.reminderList.IsMarked)
				this.EnlistRecurrenceReminders(this.Recurrences, this.reminderList);
			if (this.DisplayReminderDialogResolved())
			{
				infoRenderer.RenderReminderActivation(null, this.reminderList);
				infoRenderer.RenderReminderDisplayTimeStampControlState(new HtmlTextWriter(new System.IO.StringWriter()));
			}
			if (this.appointmentDialogRequested)
				infoRenderer.RenderAppointmentActivation(null);
			infoRenderer.RenderActiveDayControlState(null);
			infoRenderer.RenderLastActiveDateControlState(null);
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			WebScheduleInfoRenderer infoRenderer = this.InfoRenderer;
			infoRenderer.RenderContents(writer);
			if (this.IsDesignMode)
				return;
			this.EnsureRenderControlCreate(writer);
			infoRenderer.RenderPostDataField(writer);
			this.appointmentActivator.RenderControl(writer);
			this.reminderActivator.RenderControl(writer);
		}

		/// <summary>Writes the script creating the client object, once per request.</summary>
		public void EnsureRenderControlCreate(HtmlTextWriter writer)
		{
			if (this.controlCreateWritten)
				return;
			this.controlCreateWritten = true;
			this.InfoRenderer.RenderControlCreate(writer, "WebScheduleInfo");
		}

		/// <summary>
		/// Keeps a view's creation script for a partial-page update; the schedule's own script goes
		/// first, and the collected scripts are written once the last registered view handed its own in.
		/// </summary>
		public void EnsureAtlasRendererControlCreate(string script, bool isScheduleInfo)
		{
			if (this.atlasScripts.Count == 0 && !isScheduleInfo)
				this.atlasScripts.Add(this.InfoRenderer.RenderControlScript("WebScheduleInfo").ToString());
			this.atlasScripts.Add(script);
			if (this.Page != null && this.atlasScripts.Count > this._AtlasRegisterdControlsCount)
				this.Page.ClientScript.RegisterStartupScript(typeof(WebScheduleInfo), this.ClientID + "Atlas",
					string.Join("\r\n", (string[])this.atlasScripts.ToArray(typeof(string))), true);
		}

		private string callBackResult;

		/// <summary>
		/// Answers a view's smart callback. The argument is a query string: <c>target</c> names the
		/// view (its ID), <c>operation</c> (Navigate, ActiveDaySync, ActivityUpdate), <c>requestType</c>
		/// (html or json) and the view's own values are handed to its
		/// <see cref="ISmartCallbackRender.Render"/>. The state the client posts along (the active day)
		/// was loaded before; the data window is fetched here, as a callback has no PreRender.
		/// </summary>
		void ICallbackEventHandler.RaiseCallbackEvent(string eventArgument)
		{
			Hashtable context = new Hashtable();
			System.Collections.Specialized.NameValueCollection values = HttpUtility.ParseQueryString(eventArgument ?? string.Empty);
			foreach (string key in values.AllKeys)
				if (key != null)
					context[key] = values[key];
			string target = (string)context["target"];
			ISmartCallbackRender view = target == null ? null : this.FindControlInPage(target) as ISmartCallbackRender;
			this.OnPreRenderDependantControl();
			string schedule = this.GetWebSchedulePropertiesAndAppointments();
			this.callBackResult = view == null ? schedule : schedule + "\u0001" + view.Render(context).ToString();
		}

		/// <summary>The schedule's client values, then, after '\u0001', the view's answer.</summary>
		string ICallbackEventHandler.GetCallbackResult()
		{
			return this.callBackResult;
		}

		/// <summary>The schedule's properties and activities as the JSON a view's callback answers with.</summary>
		internal string GetWebSchedulePropertiesAndAppointments()
		{
			return this.InfoRenderer.GetWebSchedulePropertiesAndAppointments();
		}

		#endregion Rendering
	}

	/// <summary>Base of the renderers of the schedule's own client object.</summary>
	public abstract class WebScheduleRendererBase : SmartRenderer
	{
		protected WebScheduleRendererBase(WebScheduleInfo scheduleControl) : base(scheduleControl)
		{
		}

		/// <summary>The schedule rendered.</summary>
		public WebScheduleInfo ScheduleControl
		{
			get { return (WebScheduleInfo)this.smartWebControl; }
		}
	}
}
