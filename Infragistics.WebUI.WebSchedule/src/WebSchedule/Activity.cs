/*
 * Keeps one scheduled item's settings as keyed values in the WebDataObject store, with most
 * getters returning a fixed default until a value is set. The start is stored in UTC with seconds
 * removed and the duration is stored separately; the base end getters derive the end as start plus
 * duration. The local-time properties convert through the owning WebScheduleInfo when one is
 * attached. An end assigned before any start is parked and replayed when the start arrives, so
 * setting the end and then the start gives the intended span. Kind tells stand-alone,
 * recurrence-root, occurrence and variance activities apart, and the resource, visibility and
 * reminder properties combine the activity's own flags with the schedule's resources and settings.
 */
namespace Infragistics.WebUI.WebSchedule
{
	using System;
	using System.Drawing.Design;
	using System.Text;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Web;
	using System.Web.UI;
	using Infragistics.WebUI.WebSchedule;
	using Infragistics.WebUI.Shared;
	using System.Diagnostics;

	/// <summary>
	/// Summary description for Activity.
	/// </summary>
	public class Activity: WebDataObject
	{
		protected	const	string		ResourceKeyId				=  "OrganizerKey";
		protected	const	string		StartDateTimeId				=  "StartDateTime";
		protected	const	string		DurationId						=  "Duration";
		protected	const	string		AllDayEventId					=  "AllDayEvent";
		protected	const	string		StatusId							=  "Status";
		protected	const	string		EnableReminderId			=  "EnableReminder";
		protected	const	string		ReminderIntervalId		=  "ReminderInterval";
		protected	const	string		ImportanceId					=  "Importance";
		protected	const	string		ShowTimeAsId					=  "ShowTimeAs";
		protected	const	string		IsRecurringId					=  "IsRecurring";
		protected	const	string		KindId						    = "Kind";
		protected	const	string		OriginalStartDateTimeUtcId    = "OriginalStartDateTimeUtcId";
		protected	const	string		RecurrenceKeyId               = "RecurrenceKey";
		protected	const	string		VarianceKeyId                 = "VarianceKey";
		/// <summary>
		/// Private because SaveOriginalRecurrenceKey is the only writer of this key.
		/// </summary>
		private     const   string      OldRecurrenceKeyId            = "OldRecurrenceKey";
		protected	const	string		LockedId					  = "Locked";
		protected	const	string		VisibleId						=  "Visible";
		protected	const	string		StyleId								=  "Style";
		internal	const	string		RecurrenceObjectId		=  "Recurrence";

		private		const	bool					allDayEventDefault		=  false;
		/// <summary>
		/// Thirty minutes. It is the Duration when none is stored, and ResetEndDateTime adds it to
		/// the start.
		/// </summary>
		private	static	TimeSpan	defaultDuration				=  new TimeSpan(TimeSpan.TicksPerMinute * 30);
		private		const	bool					enableReminderDefault	=  true;
		private		const	bool					lockedDefault					= false;
		private		const	ActivityStatus	defaultStatus					=  ActivityStatus.Normal;
		private		const	bool					visibleDefault				=  true;
		private		const	Importance		defaultImportance			=  Importance.Normal;
		private		const	ShowTimeAs		defaultShowTimeAs			=  ShowTimeAs.Busy;

		/// <summary>
		/// Owning schedule. When it is null, the local-time properties treat values as already UTC
		/// and no Version is bumped. Resource, ResetStartDateTime, an unset ReminderInterval and
		/// EnableReminderResolved require it to be set.
		/// </summary>
		private		WebScheduleInfo			scheduleInfo						= null;
		/// <summary>
		/// End time parked by the end setters while no start is stored. The StartDateTimeUtc setter
		/// replays it and clears it.
		/// </summary>
		internal	SmartDate				internalEndDateUtc					= null;
    
		/// <summary>
		/// Returns the Style instance for the Style key, creating it through the Style getter if
		/// needed, so restored state lands in the same object the property returns. Other keys go
		/// to the base.
		/// </summary>
		protected override IStateManager CreateSubObject(string Id)
		{
			if ( Id == StyleId ) {
				return this.Style;
			}
			return base.CreateSubObject (Id);
		}
		
		/// <summary>
		/// Constructor for Activity. You should not need to call this directly. 
		/// Use WebScheduleInfo.Activities.Add instead.
		/// </summary>
		/// <param name="scheduleInfo"></param>
		public Activity(WebScheduleInfo scheduleInfo)
		{
            this.scheduleInfo = scheduleInfo;
			this.EnableViewState = false;
		}		

		/// <summary>
		/// Create an Activity for a Recurrence. This will be the template Occurrence from 
		/// which all other Occurrences in the series are derived from. This prototype 
		/// Occurrence provides mechaninsm for editing all other occurrences via the 
		/// WebScheduleInfo.ShowActivityDialog method.
		/// </summary>
		/// <param name="recurrence">The Recurrence to create an Occurrence for</param>
		public Activity(Recurrence recurrence)
		{
            this.scheduleInfo = recurrence.ScheduleInfo;
			// SetRecurrence attaches the sub-object and also copies its key into RecurrenceKey.
			this.SetRecurrence(recurrence);
			this.EnableViewState = false;
		}

		/// <summary>
		/// scheduleInfo is assigned before the setters run, so the start and duration setters can
		/// bump the schedule's Version. A null resource key becomes the unassigned key. An empty
		/// string is kept as is here and is only rewritten later, by HasResource.
		/// </summary>
		internal Activity(WebScheduleInfo scheduleInfo, string resourceKey, SmartDate startDateTimeUtc, TimeSpan duration)
		{
			this.scheduleInfo = scheduleInfo;
			if (resourceKey == null)
				ResourceKey = Resource.UnassignedResourceKey;  // no key implies unassigned resource
			else
				ResourceKey = resourceKey;
			this.StartDateTimeUtc = startDateTimeUtc;
			this.Duration = duration;
			this.EnableViewState = false;
		}
			
		internal void InitScheduleInfo(WebScheduleInfo scheduleInfo)
		{
			this.scheduleInfo = scheduleInfo;
		}

		/// <summary>
		/// The base returns null. Appointment overrides this to build an occurrence of its
		/// recurrence.
		/// </summary>
		public virtual Activity CreateOccurrence(SmartDate startDateTime)
		{
			return null;
		}

        #region Activity API


		[
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		 LocalizedDescription("LD_Appointment_P_AllDayEvent"),
		 LocalizedCategory("LC_Behavior")
		]
		public virtual bool AllDayEvent
		{
			get 
			{
				return this.GetValue ( AllDayEventId, allDayEventDefault );
			}
			set 
			{
				this.SetValue ( AllDayEventId, value );
			}
		}

		[
		 LocalizedCategory("LC_Behavior"),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		 LocalizedDescription("LD_Appointment_P_Status")
		]
		public virtual ActivityStatus Status
		{
			get 
			{ 
				return this.GetValue ( StatusId, defaultStatus ) ;
			}
			set 
			{
				this.SetValue ( StatusId, value );
			}
		}

		[
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 LocalizedCategory("LC_Appearance"),
		 LocalizedDescription("LD_Appointment_P_Duration")
		]
		public virtual TimeSpan Duration
		{
			get 
			{ 
				return this.GetValue ( DurationId, defaultDuration );
			}
			set 
			{
				// Writing through this setter increments the schedule's Version. The end setters
				// write DurationId directly and so do not reach this increment.
				this.SetValue ( DurationId, value );
        if ( this.ScheduleInfo != null )
          this.ScheduleInfo.Version++;
			}
		}

		[
		 LocalizedCategory("LC_Appearance"),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 LocalizedDescription("LD_Appointment_P_EndDateTimeUtc")
		]
		public virtual SmartDate EndDateTimeUtc
		{
			get { return this.StartDateTimeUtc + this.Duration; }
			set 
			{
				// Seconds are dropped first, so 10:30:45 is handled as 10:30. If no start is
				// stored yet, the end is also parked. When the start is set later it is replayed:
				// setting the end to 10:30 and then the start to 10:00 gives a 30-minute duration.
				SmartDate endUtc = WebScheduleInfo.RemoveSeconds(value);
				if (this.GetValue(StartDateTimeId, (SmartDate)null) == null)
					this.internalEndDateUtc = endUtc;
				// An end equal to the current end causes no write.
				if (endUtc != this.EndDateTimeUtc) 
				{
					// An end before the start moves the start to that end, which leaves a zero
					// duration: with start 10:00 and end 9:00 the result is 9:00 to 9:00.
					if (endUtc < this.StartDateTimeUtc)
					{
						this.StartDateTimeUtc = endUtc;
					}
                    this.SetValue(DurationId, endUtc - this.StartDateTimeUtc);
				}
			}
		}

		[
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 LocalizedCategory("LC_Appearance"),
		 LocalizedDescription("LD_Appointment_P_EndDateTime")
		]
		public virtual SmartDate EndDateTime
		{
			get { return this.StartDateTime + this.Duration; }
			set 
			{
				SmartDate endUtc = value;
				
				// The value is taken as schedule-local time and converted to UTC. Without a
				// schedule it is used as UTC unchanged.
				if ( this.ScheduleInfo != null )
				{
					endUtc = this.scheduleInfo.ConvertTimeZoneTimeToUtc(endUtc);
				}

				if (this.GetValue(StartDateTimeId, (SmartDate)null) == null)
					this.internalEndDateUtc = endUtc;
				// An end at or after the start only rewrites Duration, and the start stays where
				// it is.
				if (endUtc >= this.StartDateTimeUtc) 
				{
					this.SetValue(DurationId,  endUtc - this.StartDateTimeUtc);
				}
				else
				{
					this.StartDateTimeUtc = endUtc;
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetEndDateTime() 
		{
			// Sets the end to the local start plus 30 minutes, with seconds removed, through the
			// EndDateTime setter so the time-zone conversion applies.
			this.EndDateTime = WebScheduleInfo.RemoveSeconds(StartDateTime.Add(defaultDuration));
		}

		/// <summary>
		/// For timed activities this is the later of start and end. For all-day activities it is
		/// midnight after the end's date: an end at 14:00 on day D resolves to 00:00 on day D+1, so
		/// the last day is covered in full.
		/// </summary>
		protected SmartDate EndDateTimeResolved
		{
			get 
			{
				SmartDate startDateTime = this.StartDateTime;
				SmartDate endDateTime = this.EndDateTime;
				SmartDate laterOfStartAndEnd  = startDateTime > endDateTime ? startDateTime : endDateTime;				
				if (!this.AllDayEvent) 
				{
					return laterOfStartAndEnd;
				}
				return endDateTime.Date.AddDays(1);
			}
		}

		[
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 LocalizedDescription("LD_Appointment_P_StartDateTimeUtc"),
		 LocalizedCategory("LC_Appearance")		
		]
		public virtual SmartDate StartDateTimeUtc
		{
			get 
			{ 
				// With nothing stored, the start is the schedule's UtcToday. Without a schedule it
				// is today's date converted to UTC with the time cut off.
				if (this.scheduleInfo != null) 
				{
					return this.GetValue(StartDateTimeId, this.scheduleInfo.UtcToday);
				} 
				else 
				{
					return this.GetValue(StartDateTimeId, SmartDate.Today.ToUniversalTime().Date);
				}
			}
			set 
			{
                // The start is stored before any parked end is replayed, because EndDateTimeUtc
                // measures the duration from this new start. Clearing the parked value stops it
                // from being replayed on later start changes. Changing only the start keeps
                // Duration, so the end moves along with it.
                SmartDate startUtc = WebScheduleInfo.RemoveSeconds(value);             
                this.SetValue(StartDateTimeId, startUtc);
                if (internalEndDateUtc != null)
                {
                    this.EndDateTimeUtc = internalEndDateUtc;
                    internalEndDateUtc = null;
                }
				if ( this.ScheduleInfo != null )
					this.ScheduleInfo.Version++;
			}
		}

		[
		 LocalizedCategory("LC_Appearance"),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 LocalizedDescription("LD_Appointment_P_StartDateTime")
		]
		public virtual SmartDate StartDateTime
		{
			get 
			{ 
				if ( this.ScheduleInfo != null )
				{
					// The stored UTC start is shown in the schedule's time zone. Without a
					// schedule the UTC start is returned as is.
					return this.scheduleInfo.ConvertUtcToTimeZoneTime(this.StartDateTimeUtc);
				}
				else
				{
					return this.StartDateTimeUtc;		  		
				}
			}
			set 
			{
				if ( this.ScheduleInfo != null )
				{				 
					this.StartDateTimeUtc = this.scheduleInfo.ConvertTimeZoneTimeToUtc(value);
				}
				else
				{
					this.StartDateTimeUtc = value;
				}							
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetStartDateTime() 
		{
			// Moves the start to 9:00 on the date of the schedule's UtcToday, applied as
			// schedule-local time through the StartDateTime setter, and requires a schedule. If
			// the new start lies after the end, the end is reset to the start plus 30 minutes.
			if (this.StartDateTime != this.GetDefaultAppointmentStart(this.scheduleInfo.UtcToday))
			{
				this.StartDateTime = this.GetDefaultAppointmentStart(this.scheduleInfo.UtcToday);
				if(this.StartDateTime > this.EndDateTime)
				{
					this.ResetEndDateTime();
				}
			}
		}
        
		/// <summary>
		/// Earlier of the local start and end. For all-day activities it is cut to midnight of that
		/// day, so 10:15 on day D becomes 00:00 on day D. Together with EndDateTimeResolved this
		/// gives whole-day bounds for all-day items.
		/// </summary>
		protected SmartDate StartDateTimeResolved
		{
			get 
			{
				SmartDate startDateTime = this.StartDateTime;
				SmartDate endDateTime = this.EndDateTime;
				SmartDate earlierOfStartAndEnd  = startDateTime < endDateTime ? startDateTime : endDateTime;				
				if (!this.AllDayEvent) 
				{
					return earlierOfStartAndEnd;
				}
				return earlierOfStartAndEnd.Date;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SmartDate OriginalStartDateTimeUtc
		{
			// Read-only here. It is null unless a value has been stored under its key.
			get { return this.GetValue(OriginalStartDateTimeUtcId, (SmartDate)null); }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Guid VarianceKey
		{
		   // Guid.Empty and an absent value mean the same thing: the setter stores null for
		   // Guid.Empty, and the getter maps null back to Guid.Empty.
		   get
			{
			   object varianceKey = GetValue( VarianceKeyId, (object)null );
			   return varianceKey == null ? Guid.Empty : (Guid)varianceKey;
			}
			set
			{
			   if ( value == Guid.Empty )
				   SetValue( VarianceKeyId, (object)null );
               else
                   SetValue( VarianceKeyId, value );
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public virtual Infragistics.WebUI.Shared.Style Style
		{
			get	
			{
			  // Created on first read and stored as a sub-object, so reading Style always leaves
			  // one in place. HasStyle tests for it without creating one.
			  Infragistics.WebUI.Shared.Style s =   this.GetSubObject( StyleId) as Infragistics.WebUI.Shared.Style;
			  if ( s == null )
			  {
			    s = new Style();
                SetSubObject(StyleId, s);
			  }

			  return s;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
		public virtual bool HasStyle
		{
			get	
			{
				Style s = this.GetSubObject( StyleId) as Style;
				return !(null == s);
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[Browsable(false)]
		public WebScheduleInfo ScheduleInfo
		{
			get { return this.scheduleInfo; }
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[Browsable(false)]
		public bool HasScheduleInfo
		{
			get { return this.scheduleInfo != null; }
		}
		#endregion Activity API

		#region Internal Methods & Properties

		private SmartDate GetDefaultAppointmentStart(SmartDate dateTime)
		{
			// Keeps only the date of the argument and sets the time to 09:00:00.
			return new SmartDate(dateTime.Year, dateTime.Month, dateTime.Day, 9, 0, 0);
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		internal bool IsSelected
		{
			get 
			{
				return false;
			}
		}
    
		[
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), 
		 LocalizedCategory("LC_Behavior"),
		 LocalizedDescription("LD_Appointment_P_Visible")
		]
		public virtual bool Visible
		{
			get 
			{ 
				return this.GetValue(VisibleId, visibleDefault);
			}
			set 
			{
				this.SetValue(VisibleId, value);
			}
		}

		private SmartDate Min(SmartDate d1, SmartDate d2)
		{
			if (d1 < d2) 
			{
				return d1;
			}
			return d2;
		}

		[
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 LocalizedCategory("LC_Behavior"),
		 LocalizedDescription("LD_P_Appointment_Recurrence")
		]
		public Recurrence Recurrence
		{
			get { return this.GetSubObject(RecurrenceObjectId) as Recurrence; }
		}

	    internal void SetRecurrence(Recurrence recurrence)
	    {
	        // Keeps the sub-object and RecurrenceKey in step, and passing null clears both. It
	        // writes the key directly, so the old-key save in the RecurrenceKey setter does not
	        // run.
	        this.SetSubObject(RecurrenceObjectId, recurrence);
	        this.SetValue(RecurrenceKeyId, recurrence != null ? recurrence.Key : null);
	    }

	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string RecurrenceKey
		{
			get { return this.GetValue(RecurrenceKeyId, (string)null); }
			set 
			{
				// Clearing the key (null or empty) first records the current key under
				// OldRecurrenceKeyId. This has to happen before SetValue overwrites the key.
				if (value == null || value.Length == 0)
				{
					this.SaveOriginalRecurrenceKey();
				}

				this.SetValue(RecurrenceKeyId, value);
			}
		}

		private void SaveOriginalRecurrenceKey() 
		{
			// Does nothing when there is no current key. A numeric key is stored as an int, so
			// "42" becomes 42. A key that int.Parse rejects with a FormatException stores -999
			// instead.
			string recurKey = this.RecurrenceKey;			
			
			if (recurKey == null || recurKey.Length == 0)
			{ 
				return; 
			}

			int key = -999;
					
			try 
			{
				if (recurKey != null)
				{
					key = int.Parse(recurKey);	
				}
			}
			catch(System.FormatException)
			{}

			this.SetValue(OldRecurrenceKeyId, key);
		}

		public bool CreateRecurrence() 
		{
			// Occurrences and variances cannot start a recurrence. An activity that already has
			// one returns false with no change. Otherwise it becomes a RecurrenceRoot, and the
			// recurrence is registered with the schedule only when both Owner and the schedule are
			// set.
			if (this.Kind ==  ActivityKind.Occurrence || this.Kind ==  ActivityKind.Variance) 
			{
				throw new InvalidOperationException(SR.GetString("E_ActivityKind"));
			}

			if (this.Recurrence != null)
			{ 
				return false; 
			}
			Recurrence recur = new Recurrence(this);
			this.SetRecurrence(recur);
			this.Kind = ActivityKind.RecurrenceRoot;

			if (this.Owner != null && this.scheduleInfo != null) 
			{
				this.scheduleInfo.AddRecurrence(recur);
            }
         
			return true;
		}
	
		public virtual Activity CreateVariance(SmartDate OriginalStartDateTimeUtc, SmartDate NewStartDateTimeUtc) 
		{
			// Throws unless this is a recurrence root, and the base then returns null. Appointment
			// overrides it to build a variance.
			if (this.Kind !=  ActivityKind.RecurrenceRoot) 
			{
				throw new InvalidOperationException(SR.GetString("E_ActivityKind"));
			}
			return null;	
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsStandAlone
		{
			// IsStandAlone, IsRecurring, IsVariance and IsOccurrence all read Kind with StandAlone
			// as the default, so exactly one of them is true for any of those four kinds.
			get 
			{ 
				return base.GetValue(KindId, ActivityKind.StandAlone) ==  ActivityKind.StandAlone;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsRecurring
		{
			get 
			{ 
				return base.GetValue(KindId, ActivityKind.StandAlone) ==  ActivityKind.RecurrenceRoot;
			}
		}	

		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsVariance
		{
			get 
			{ 
				return base.GetValue(KindId, ActivityKind.StandAlone) ==  ActivityKind.Variance;
			}
		}			

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsOccurrence
		{
			get { return base.GetValue(KindId, ActivityKind.StandAlone) ==  ActivityKind.Occurrence; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]		
		protected internal ActivityKind Kind
		{
			get { return base.GetValue(KindId, ActivityKind.StandAlone); }
			set { base.SetValue(KindId, value);}
		}

		internal void SetRecurring(bool bRecurring)
		{
          // Stores a separate IsRecurring value. The IsRecurring property reads Kind, not this
          // value.
          this.SetValue(IsRecurringId,  bRecurring);
		}

		internal Activity PreviousOccurrence
		{
			get { return this.prevOccur; }
			set { this.prevOccur = value; }
		}

		internal Activity NextOccurrence
		{
			get { return this.nextOccur; }
			set { this.nextOccur = value; }
		}

		/// <summary>
		/// Backing fields for PreviousOccurrence and NextOccurrence, which are null until assigned.
		/// </summary>
		internal Activity prevOccur		= null;
		internal Activity nextOccur		= null;
 		
		internal void OffsetStartTime(TimeSpan timeChange)
		{
			SmartDate startDateTime		=  this.StartDateTime;
			SmartDate endDateTime		=  this.EndDateTime;
			// Both shifted times are computed before either is assigned, so an ArgumentException
			// while shifting leaves the activity untouched. That exception is wrapped with a
			// localized message.
			try 
			{
				startDateTime			=  this.StartDateTime.Add(timeChange);
				endDateTime				=  this.EndDateTime.Add(timeChange);
			}
			catch (ArgumentException ex) 
			{
				throw new Exception(SR.GetString("LE_Exception_3"), ex);
			}
			// Start is set first and keeps Duration, so setting the end afterwards recomputes the
			// same Duration: 10:00 to 10:30 shifted by one hour gives 11:00 to 11:30.
			this.StartDateTime			=  startDateTime;
			this.EndDateTime			=  endDateTime;		
		}

		private void DetachTimer()
		{
		}
		#endregion Internal Methods & Properties

		#region AppView-related
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool IsMultiDay
		{
		    get
		    {
                SmartDate start = this.StartDateTime;
                SmartDate end = this.EndDateTime;
                
                // An end at exactly midnight after the start's date is special: 22:00 to 00:00 the
                // next day counts as multi-day only for all-day activities. Otherwise any change
                // of calendar date between start and end makes it multi-day.
                if (end == end.Date	&& end.AddDays(-1).Date == start.Date)
                {
                    return this.AllDayEvent;
                }
				
				return start.Date != end.Date;
		    }
		}

		public string ResourceKey
		{
		    get { return this.GetValue(ResourceKeyId, (string)null); }
		    set{ this.SetValue(ResourceKeyId, value); }
		}

		public Resource Resource
		{
		    // Looked up by ResourceKey in the schedule's VisibleResources, and needs a schedule.
		    get { return  this.scheduleInfo.VisibleResources[this.ResourceKey]; }
		}

		public bool HasResource
		{
		    // False without a schedule or without any visible resources. With resources present,
		    // an unassigned activity is true at once. Otherwise the result is false unless some
		    // resource is not the unassigned one, and then it depends on whether the key is
		    // present: with only the unassigned resource and key "R1", the result is false.
		    get
		    {
				if ( this.scheduleInfo == null )
					return false;

		        ResourcesCollection resources = this.scheduleInfo.VisibleResources;
                
                int count =  resources.Count;
                bool hasAnyResources = count > 0;
                bool actvityIsUnAssigned = false;
                string resKey = ResourceKey; 

                if ( resKey != null )
                {
                    if (resKey.CompareTo( Resource.UnassignedResourceKey) == 0)
                        actvityIsUnAssigned = true;
                    else
                    {
                        // Only an empty, non-null key is rewritten, and the rewrite is stored, so
                        // reading this property can change ResourceKey.
                        if (resKey.Length == 0)
                        {
                            this.ResourceKey = Resource.UnassignedResourceKey;
                            actvityIsUnAssigned = true;    
                        }
                    }
                }
                
                bool foundAssignedResource = false;

                // if there are resources defined look for a more specific match
                if (hasAnyResources)
				{
					if (actvityIsUnAssigned)
						return true;

					for (int i = 0; i < count; i++)
					{
						if (!resources[i].IsUnassigned)
						{
							foundAssignedResource = true;
							break;
						}
					}
				}        

                // no assigned resources found - no match
                if (!foundAssignedResource)
                {
                    return false; // no match found
                }

                return resources.ContainsKey(resKey);          
		    }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		internal bool VisibleResolved
		{
		  get
		  {
		    // A hidden activity is never visible. Otherwise a matching resource decides. Without
		    // one, the unassigned resource's Visible decides, and with no schedule the result is
		    // true.
		    if (!this.Visible)
		    {
		      return false; 
		    }

		    Resource r = this.scheduleInfo == null ? null : this.Resource;
		    if (r != null)
		    {
                return r.Visible;
		    }

            return this.scheduleInfo == null ? true : scheduleInfo.VisibleResources.UnassignedResource.Visible;
		  }
		}

		[
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		 LocalizedCategory("LC_Behavior"),
		 LocalizedDescription("LD_Appointment_P_EnableReminder")
		]
		public virtual bool EnableReminder
		{
			get 
			{ 
				return this.GetValue(EnableReminderId, enableReminderDefault);
			}
			set 
			{
				this.SetValue(EnableReminderId, value);
			}
		}

		[
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		 LocalizedDescription("LD_Appointment_P_ReminderInterval"),
		 LocalizedCategory("LC_Behavior")
		]
		public TimeSpan ReminderInterval
		{
			get 
			{ 
				// The fallback comes from the schedule, so reading an unset interval requires a
				// schedule.
				return this.GetValue(ReminderIntervalId,  this.ScheduleInfo.DefaultReminderInterval);
			}
			set 
			{
				this.SetValue(ReminderIntervalId, value);
			}
		}
    

		[
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		 LocalizedCategory("LC_Behavior"),
		 LocalizedDescription("LD_Appointment_P_Importance"),
		]
		public virtual Importance Importance
		{
			get 
			{ 
				return this.GetValue(ImportanceId, defaultImportance);
			}
			set 
			{
				this.SetValue(ImportanceId, value);
			}
		}

		[
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		 LocalizedCategory("LC_Behavior"),
		 LocalizedDescription("LD_Appointment_P_ShowTimeAs"),
		 DefaultValue(ShowTimeAs.Busy)
		]
		public virtual ShowTimeAs ShowTimeAs
		{
			get 
			{ 
				return this.GetValue(ShowTimeAsId,  defaultShowTimeAs);
			}
			set 
			{
				this.SetValue(ShowTimeAsId, value);
			}
		}        

		public bool EnableReminderResolved
		{
		  get
		  {
             // These checks run in order, and any of them returns false: reminders off for the
             // schedule, the resource's EnableReminders set to False, the activity's own flag off,
             // a non-empty logged-on user name that differs from ActiveResourceName, or Expired
             // status. A schedule is required.
             if ( !this.scheduleInfo.EnableReminders )
                return false;

            if (this.HasResource && this.Resource.EnableReminders == DefaultableBoolean.False)
            {
              return false;
            }

            if (!this.EnableReminder)
            {
              return false;
            }
            if (this.scheduleInfo.LoggedOnUserName != null && 
				this.scheduleInfo.LoggedOnUserName.Length > 0 && 
				this.scheduleInfo.LoggedOnUserName != this.scheduleInfo.ActiveResourceName)
            {
		    	return false;
            }
            if (this.Status == ActivityStatus.Expired)
            {
              return false;
            }
		    return true;
		  }
		}
		#endregion AppView-related
	}

}
