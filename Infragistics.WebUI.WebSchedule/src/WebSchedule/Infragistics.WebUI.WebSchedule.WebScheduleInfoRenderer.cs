/*
 * Builds the client-side data and startup scripts for the schedule info control.
 * GetWebSchedulePropertiesAndAppointments writes a bracketed array that opens with the unique and
 * client ids, then holds control properties, then activity, reminder and snooze lists, and ends
 * with the reminder-dialog flag. RenderCollectionProperties fills those lists in four passes over
 * the shared ReminderList and SnoozeList. The reminder pass removes every snooze that has come
 * due, so the final pass sends only snoozes still pending. FillActivityProps flattens one activity
 * into a positional list, so inserting or reordering an entry shifts every later index. Each
 * Render…Activation and …ControlState method builds a call on the client object "o" + ClientID and
 * registers it through RegisterStartupScript.
 */
namespace Infragistics.WebUI.WebSchedule
{
	using System;
	using System.Web.UI;
	using System.Drawing.Design;
	using System.Web.UI.WebControls;
	using System.Collections;
	using Infragistics.WebUI.Shared;
	using System.Text;
	using System.ComponentModel;
	using Infragistics.WebUI.WebSchedule;
	using Infragistics.WebUI.WebControls;

	/// <summary>
	/// Provides the rendering support for the <tt>WebScheduleInfo</tt> control.
	/// </summary>
	internal class WebScheduleInfoRenderer : WebScheduleRendererBase
	{
        #region Constructor

        public WebScheduleInfoRenderer( WebScheduleInfo scheduleControl )
			: base(scheduleControl)
		{
        }
        #endregion Constructor

        #region ScheduleInfo

        public WebScheduleInfo ScheduleInfo
		{
			get { return this.ScheduleControl; }
		}
        #endregion ScheduleInfo

        #region RenderControlProperties

        /// <summary>
        /// Appends values by position only, so every optional value still takes its slot; a null
        /// date is sent as an empty string rather than skipped.
        /// </summary>
        protected override void RenderControlProperties(ArrayList propertyList, StringBuilder buffer)
		{
			// The cast assumes the rendered control is a WebScheduleInfo; any other type throws
			// InvalidCastException here.
			WebScheduleInfo webControl = (WebScheduleInfo)this.smartWebControl;

			// control properties

			//Property1. Use this to change the default ProgressImageUrl
			propertyList.Add(Infragistics.WebUI.Shared.ImageUrls.getProgressIndicatorImage(Page));

			//Property2.
			propertyList.Add(webControl.AllowAllDayEvents);
			//Property3.
			if (webControl.ActiveDayUtc != null)
				propertyList.Add(webControl.ConvertUtcToTimeZoneTime(webControl.ActiveDayUtc).Value);
			else
				propertyList.Add( string.Empty );
			//Property4.
			propertyList.Add( webControl.FirstDayOfWeek );
			//Property5.
			if (webControl.WorkDayStartTime != null)
				propertyList.Add(webControl.WorkDayStartTime.Value);
			else
				propertyList.Add( string.Empty );
			//Property6.
			if (webControl.WorkDayEndTime != null)
				propertyList.Add(webControl.WorkDayEndTime.Value);
			else
				propertyList.Add( string.Empty );
			//Property7.
			propertyList.Add( webControl.WeekRule );

			//Property9.
			propertyList.Add(webControl.ActiveResourceName);

			// Active Resource Key

			if( webControl.ActiveResource != null )
				propertyList.Add( webControl.ActiveResource.Key );
			else 
				propertyList.Add( "" );
			//Property10.
			propertyList.Add( webControl.appointmentActivator.ClientID );

			// we aren't sure if reminder dialog will be shown , so pass it anyway
			
			//property12
			propertyList.Add(webControl.reminderActivator.ClientID);

			//Property13
			propertyList.Add(webControl.DefaultReminderInterval.Ticks);

			//Property14
			propertyList.Add(webControl.DefaultSnoozeInterval.Ticks);

			//Property15
			propertyList.Add( (int) webControl.TimeDisplayFormatResolved );

			//Property16.
			propertyList.Add( webControl.AllowAllDayEvents );

			//Property17.
			propertyList.Add((int)webControl.ActiveDayClientSynchronization).ToString();

			//Property18.
			propertyList.Add(webControl.PreviousMonth.Value);

			//Property19.
			propertyList.Add(webControl.LastActiveDate.Value);

			//Property20
			propertyList.Add( webControl.EnableSmartCallbacks );
			//Property21
			propertyList.Add( webControl.EnableRecurringActivities );
			//Property22 to ScheduleEngine version
			propertyList.Add( 20062 );
			//Property23
			propertyList.Add( webControl.EnableProgressIndicator ) ;
			//Property24
			propertyList.Add( (int) webControl.snoozePersistenceType);

			// Called last, so the values added above come before anything the base call adds.
			base.RenderControlProperties(propertyList, buffer);
		}
        #endregion RenderControlProperties

        #region RenderObjectProperties

        /// <summary>
        /// Adds one empty list with an initial capacity of 5 as the first object-property slot,
        /// ahead of whatever the base call adds.
        /// </summary>
        protected override void RenderObjectProperties(ArrayList propertyObjectList, StringBuilder buffer)
		{
			//this array list is used for further extension of control it self
			propertyObjectList.Add(new ArrayList(5));
			base.RenderObjectProperties(propertyObjectList, buffer);
		}
        #endregion RenderObjectProperties

        #region GetWebSchedulePropertiesAndAppointments

        internal string GetWebSchedulePropertiesAndAppointments()
		{
			StringBuilder b = new StringBuilder();
			ArrayList a = new ArrayList();

			// Resolved once before the collection pass and possibly once more after it; see below.
			bool displayReminderDialog = this.ScheduleInfo.DisplayReminderDialogResolved();

			// start array
			b.Append("[");

			// add unique and client ids
			a.Add(this.UniqueID);
			a.Add(this.ClientID);

			// add control properties
			this.RenderControlProperties(a, b);

			// A fresh list goes to the collection pass, so its three lists are not mixed with the
			// control-property values already written.
			a = new ArrayList();
			this.RenderCollectionProperties(a, b);

			// The collection pass can enlist recurrence reminders and remove snoozes, so a false
			// answer is checked again afterwards; a true answer from the first call is kept
			// without a second call.
			if (!displayReminderDialog)
				displayReminderDialog = ScheduleInfo.DisplayReminderDialogResolved();

			// bool.ToString gives "True" or "False", and lowering it yields a JavaScript literal,
			// for example ",[true]".
			b.Append(",[" + displayReminderDialog.ToString().ToLower() + "]");

			b.Append("]");

			return b.ToString();
        }
        #endregion GetWebSchedulePropertiesAndAppointments

        #region IsActivityPropFillingAllowed
        /// <summary>
        /// Occurrences are left out of the per-day pass; when ITERATE 2 runs, recurrences reach the
        /// client through their root activities.
        /// </summary>
        private bool IsActivityPropFillingAllowed( Activity activity)
		{
			if (activity.Kind == ActivityKind.Occurrence)
				return false;

			return true;
        }
        #endregion IsActivityPropFillingAllowed

        #region RenderCollectionProperties

        /// <summary>
        /// Fills three lists in four passes: activities per day, recurrence roots, due reminders,
        /// and pending snoozes. The reminder pass must run before the snooze pass, because it
        /// removes snoozes that came due.
        /// </summary>
        protected override void RenderCollectionProperties(ArrayList collectionList, StringBuilder buffer)
		{

			// These capacities are only starting sizes; the lists grow as needed.
			ArrayList dataListActivity = new ArrayList(100);
			ArrayList dataListReminder = new ArrayList(10);
			ArrayList dataListSnooze = new ArrayList(10);

			// collection properties

			// add in list of activities
			collectionList.Add(dataListActivity);
			// The lists are added while still empty and filled later through the same references,
			// so their order here (activities, reminders, snoozes) fixes their order in the
			// output.
			collectionList.Add(dataListReminder);
			collectionList.Add(dataListSnooze);

			// the WebScheduleInfo object is used to retrieve the displayed activities

			// ITERATE 1 
			for(SmartDate date = ScheduleInfo.FrameInterval.StartDateUTC; date <= ScheduleInfo.FrameInterval.EndDateUTC; date=date.AddDays(1))
			{			
				// The loop steps one day at a time from the frame's UTC start up to and including
				// its end, and asks only for the active resource's activities on each day.
				ActivitiesSubsetCollection subList = ScheduleInfo.GetActivitiesForDate(ScheduleInfo.ActiveResource,date);
				if (subList != null)
				{
					if( subList.Count > 0 )
					{
						foreach( Activity ap in subList )
						{
							if (IsActivityPropFillingAllowed(ap))
								dataListActivity.Add(FillActivityProps(ap));

						}

					}
				}
			}// END OF ITERATE 1

			// ITERATE 2
			//Done here to avoid adding to the data source repeatedly with no changes, in case 
			//the user is flipping between months.
			if (ScheduleInfo.needsDataBindCalled == 0)
			{
				//for each recurrence, get the rootactivity, fill activity and add it

				foreach (Recurrence recurrence in ScheduleInfo.Recurrences)
				{
					if (recurrence != null && recurrence.RootActivity != null)
					{
						// Added outside the day loop, so root activities are sent whatever the
						// displayed frame is.
						dataListActivity.Add(FillActivityProps(recurrence.RootActivity));
					}
				}

				//populate recurrence reminders into reminderlist
				if (!ScheduleInfo.ReminderList.IsMarked)
				{
					// Runs only while the reminder list is not marked, so recurrence reminders are
					// enlisted on the first pass through here.
					ScheduleInfo.EnlistRecurrenceReminders(ScheduleInfo.Recurrences, ScheduleInfo.ReminderList);
				}
			} //END OF ITERATE 2

			// ITERATE 3
			foreach (Activity ap in ScheduleInfo.ReminderList)
			{
				// Only activities whose resolved reminder setting is on are considered.
				if (ap.EnableReminderResolved)
				{
					// The cast requires DataKey to be a string or null; any other type throws
					// InvalidCastException.
					Snooze snz = GetSnoozeFromKey(ScheduleInfo.SnoozeList, (string)ap.DataKey);
					
					// With no snooze record the reminder is sent with zero last-snooze and zero
					// interval.
					if (snz == null)
					{
						dataListReminder.Add(FillActivityProps(ap, 0, 0));						
					}
					else
					{
						//add to be removed to list
						if (snz.LastSnooze.TotalSeconds == 0)
						{
							// This condition will be true only if appointment is overdue
							// in this case UtcNow will be greater than startdatetime if time has passed
							// and less than if time remaining

							if (ap.StartDateTimeUtc <= ScheduleInfo.UtcNow.AddTicks(snz.Interval.Ticks))
							{
								// A never-snoozed record is sent once the start falls within the
								// interval from now. Example: a 15-minute interval at 10:00 with a
								// 10:10 start gives 10:10 <= 10:15, so it is sent and the record
								// removed; a 10:30 start is not sent and the record stays pending.
								dataListReminder.Add(FillActivityProps(ap, 0, snz.Interval.Ticks));
								ScheduleInfo.SnoozeList.Remove(snz);
							}						
						}
						else
						{
							// LastSnooze is read as a span from 1970-01-01 00:00, so adding its
							// ticks to that date rebuilds the moment of the last snooze.
							SmartDate lastSnoozed = new SmartDate(1970, 1, 1, 0, 0, 0); //epoch

							lastSnoozed = lastSnoozed.AddTicks(snz.LastSnooze.Ticks);
						
							// Due once last snooze plus interval is at or before now; a snooze at
							// 10:00 with a 5-minute interval is due from 10:05, and at 10:03 it is
							// neither sent nor removed.
							if (lastSnoozed.AddTicks(snz.Interval.Ticks) <= ScheduleInfo.UtcNow)
							{
								dataListReminder.Add(FillActivityProps(ap, snz.LastSnooze.Ticks, snz.Interval.Ticks));
								// Removal keeps this snooze out of the pending list built in
								// ITERATE 4.
								ScheduleInfo.SnoozeList.Remove(snz);
							}
						}									

					}
				}
			} // END OF ITERATE 3
			
			// ITERATE 4
			foreach (Snooze snz in ScheduleInfo.SnoozeList)
			{
				// Each pending snooze goes out as [activity key, interval ticks, last-snooze
				// ticks].
				ArrayList items = new ArrayList();
				items.Add(snz.ActivityKey);
				items.Add(snz.Interval.Ticks);
				items.Add(snz.LastSnooze.Ticks);
				dataListSnooze.Add(items);
			}


			// increment property count
			base.RenderCollectionProperties(collectionList, buffer);
        }
        #endregion RenderCollectionProperties

        #region FillActivityProps


		/// <summary>
		/// Looks up the activity's snooze by data key and passes its ticks, or zeros when there is
		/// none.
		/// </summary>
		private ArrayList FillActivityProps (Activity activity)
		{

			Snooze s = GetSnoozeFromKey(ScheduleInfo.SnoozeList, (string)activity.DataKey);

			if (s == null)
			{
				return FillActivityProps(activity, 0, 0);
			}
			else
			{
				return FillActivityProps(activity, s.LastSnooze.Ticks, s.Interval.Ticks);
			}
		}


		/// <summary>
		/// Index 0 is the start, 1 the whole minutes of duration (fractions truncated by the int
		/// cast), and 2 the key; later entries follow by fixed position.
		/// </summary>
		private ArrayList FillActivityProps(Activity activity, long lastSnooze, long snoozeInterval)
		{
            
			string key = "";
			if (activity.DataKey != null)
				key = activity.DataKey.ToString();
			// Occurrences get the recurrence-based extended key instead of their own DataKey.
			if (activity.IsOccurrence)
				key = GetExtendedDataKey(activity);

			ArrayList items = new ArrayList();
			// 0. add start date
			items.Add(activity.StartDateTime.Value);
			// 1. add duration in minutes
			items.Add((int) activity.Duration.TotalMinutes);
			// 2. add data key
			items.Add(key);
			// 3. add all day event value
			items.Add(activity.AllDayEvent);
						    
			//item 4
			items.Add(activity.Status);

			// 5
			items.Add(activity.EnableReminder);

			// 6
			items.Add(activity.ReminderInterval.Ticks);

			//7
			items.Add(((int)activity.Importance).ToString());

			//8
			items.Add(((int)activity.ShowTimeAs).ToString());

			//9
			items.Add(lastSnooze);

			//10
			items.Add(snoozeInterval);

			// Subject, location, description and timestamp exist only for appointments; the
			// timestamp is written as 16 uppercase zero-padded hex digits, so 255 becomes
			// "00000000000000FF".
			Appointment a = activity as Appointment;

			if (a != null)
			{
				//11
				items.Add(a.Subject);
				//12
				items.Add(a.Location);
				//13
				items.Add(a.Description);
				//14
				items.Add(a.Timestamp.ToString("X16"));
			}
			else
			{
				// Four empty strings keep the same positions filled for other activity kinds.
				items.Add("");
				items.Add("");
				items.Add("");
				items.Add("");
			}

			//15
			
			bool isRoot = activity.Kind == ActivityKind.RecurrenceRoot;

			items.Add(isRoot);			
			
			ArrayList recur = new ArrayList();
			    
			if (isRoot)
			{
				// The recurrence details go out in a fixed order: edit type, day of month, weekday
				// mask, end date, max occurrences, month, period, multiple, description, key, last
				// reminder time.
				recur.Add((int) activity.Recurrence.EditType);
				recur.Add(activity.Recurrence.DayOfMonth);
				recur.Add((int) activity.Recurrence.DayOfWeekMask);

				// Only the date parts are compared; an end on the maximum date means no end and is
				// sent as an empty string.
				if (activity.Recurrence.EndDateUtc.Date != SmartDate.MaxValue.Date)
				{
					// The end date is converted from UTC to the schedule's time zone before
					// sending.
					recur.Add(ScheduleInfo.ConvertUtcToTimeZoneTime(activity.Recurrence.EndDateUtc).Value);
				}
				else
				{
					recur.Add("");
				}
				
				recur.Add(activity.Recurrence.MaxOccurrences);
				recur.Add(activity.Recurrence.MonthOfYear);
				recur.Add((int) activity.Recurrence.Period);
				recur.Add(activity.Recurrence.PeriodMultiple);
				recur.Add(activity.Recurrence.Description); 
				recur.Add(activity.Recurrence.Key); 
				recur.Add(activity.Recurrence.LastReminderDateTimeUtc.Value); 

				items.Add(recur);
				items.Add(activity.Recurrence.Key); 
			}
			else
			{
				// Two nulls stand in for the recurrence list and recurrence key so later positions
				// do not shift.
				items.Add(null);
				items.Add(null);
			}

			//17. is variance
			items.Add(activity.IsVariance);

			//variancekey
			if (activity.VarianceKey == Guid.Empty)
				items.Add("");
			else
				items.Add(activity.VarianceKey.ToString());

			//19. recur key
			if (activity.Recurrence != null)
			{
				// Applies to any activity with a Recurrence, and requires that recurrence to have
				// a non-null RootActivity.
				items.Add(activity.Recurrence.RootActivity.DataKey);
			}
			else
			{
				items.Add("");
			}

			//18:1
			if (activity.IsVariance)
			{
				// Variances send their original start; the cast throws if IsVariance is true on a
				// type other than AppointmentVariance.
				items.Add(((AppointmentVariance)activity).OriginalStartDateTime.Value);
			}
			else
			{
				if (activity.Recurrence != null)
				{
					// A non-variance member of a recurrence sends its root's start instead.
					items.Add(activity.Recurrence.RootActivity.StartDateTime.Value);
				}
				else
				{
					items.Add("");
				}
			}

			//18:2
			items.Add(GetExtendedDataKey(activity));
						
			return items;
        }
        #endregion FillActivityProps

        #region GetSnoozeFromKey

        /// <summary>
        /// Scans from the end, so when several snoozes share a key the last one added is returned;
        /// an empty list gives null.
        /// </summary>
        private Snooze GetSnoozeFromKey(ArrayList snoozeList, object dataKey)
		{
			for(int i = snoozeList.Count - 1; i >= 0; i--)
			{
				Snooze s = (Snooze)snoozeList[i];
				if (s.ActivityKey == (string)dataKey)
					return s;
			}

			return null;
        }
        #endregion GetSnoozeFromKey

        #region GetExtendedDataKey

        /// <summary>
        /// Occurrences and variances get the recurrence key, an underscore, and the UTC start to
        /// the minute, as in "Key_yyyyMMddHHmm"; two such items of one recurrence starting in the
        /// same minute would share a key. Other kinds keep DataKey as text, or an empty string when
        /// it is null.
        /// </summary>
        internal static string GetExtendedDataKey(Activity activity)
		{
			string key ="";
			if (activity.DataKey != null)
				key = activity.DataKey.ToString();
			if (activity.Kind == ActivityKind.Occurrence ||
				activity.Kind == ActivityKind.Variance)
			{
				//DataKey = RecurrenceKey + starttime
				DateTime dt = activity.StartDateTimeUtc.Value;
				key = activity.Recurrence.Key + string.Format("_{0:yyyyMMddHHmm}", dt);
			}

			return key;

        }
        #endregion GetExtendedDataKey

        #region RenderContents

        /// <summary>
        /// Writes only at design time: a table with the control's image and site name. At run time
        /// nothing is written here.
        /// </summary>
        public override void RenderContents(HtmlTextWriter output)
		{			
			if (this.ScheduleInfo.Site != null && this.ScheduleInfo.Site.DesignMode)
			{
				string tmpl = 
					"<table cellpadding='0' cellspacing='0' style='margin: 10px;'><tr><td width='46'><img src='{0}design/wsInfo.png' width='46' height='44'></td><td background='{0}design/formElementBG.png'><div style='margin-left: 5px; margin-right: 5px; vertical-align: middle; line-height: 39px; font-family: Verdana, Arial, Helvetica, sans-serif; font-size: 10px; color: #000000;'>{1}</div></td><td><img src='{0}design/formElementBGRight.png' width='3' ></td></tr></table>";

				output.Write(string.Format(tmpl, ((IProvideImageDirectoryResolution)this).ImageDirectoryResolved, ScheduleInfo.Site.Name));
			}
        }
        #endregion RenderContents

        #region RenderReminderActivation

        internal string RenderReminderActivation(HtmlTextWriter writer, AppointmentsSubsetCollection pendingActivityList)
		{
			StringBuilder b = new StringBuilder();			

			// The script calls showReminders on the client object named "o" plus the client id.
			b.Append("\t\to" + this.ClientID + ".showReminders();");
            
			RegisterStartupScript("Reminder", b.ToString());

			return b.ToString();
        }
        #endregion RenderReminderActivation

        #region RenderAppointmentActivation

		// This function directly handles the Open and the Reopen of Appointment Dialog. It does not take into account
		// the Cancel/Save functionality since the client side function will handle this part of the work.
        internal string RenderAppointmentActivation(HtmlTextWriter writer )
		{
			StringBuilder b = new StringBuilder();

			// Three cases: an existing appointment that is not an occurrence, an occurrence of a
			// recurrence, and otherwise a new appointment at the dialog start time.
			if(this.ScheduleControl.AppointmentDialogDataKey > -1
				&& !this.ScheduleInfo.AppointmentDialogIsOccurrence)
			{
				// show the dialog for an appointment
				b.Append("\t\to" + this.ClientID + "._internalShowUpdateAppointmentDialog(" + 
					this.ScheduleControl.AppointmentDialogDataKey + ", '"
					+  this.ScheduleControl.AppointmentDialogID + "'");

				if( this.ScheduleControl.AppointmentDialogPrevOccur != SmartDate.MinValue )
				{
					DateTime date = this.ScheduleControl.AppointmentDialogPrevOccur.Value;
					// Month is lowered by one because JavaScript Date months run from 0 to 11.
					b.Append(", new Date(")
						.Append(date.Year)
						.Append(",")
						.Append(date.Month - 1)
						.Append(",")
						.Append(date.Day)
						.Append(",")
						.Append(date.Hour)
						.Append(",")
						.Append(date.Minute)
						.Append(",")
						.Append(date.Second)
						.Append(")");
				}
				else
				{
					// A missing previous occurrence is passed as null, while a missing next
					// occurrence is simply left out of the call.
					b.Append(", null");
				}

				if( this.ScheduleControl.AppointmentDialogNextOccur != SmartDate.MinValue )
				{
					DateTime date = this.ScheduleControl.AppointmentDialogNextOccur.Value;
					b.Append(", new Date(")
						.Append(date.Year)
						.Append(",")
						.Append(date.Month - 1)
						.Append(",")
						.Append(date.Day)
						.Append(",")
						.Append(date.Hour)
						.Append(",")
						.Append(date.Minute)
						.Append(",")
						.Append(date.Second)
						.Append(")");
				}

				b.Append(");");
			}
			else if( this.ScheduleControl.AppointmentDialogDataKey > -1
				&& this.ScheduleInfo.AppointmentDialogIsOccurrence )
			{
				// show the dialog for an occurrence
				DateTime date = this.ScheduleControl.AppointmentDialogStartTime.Value;

				// In this branch the data key is quoted as a string, unlike the update call above.
				b.Append("\t\to" + this.ClientID + ".showAddAppointmentDialogForOccurrence('" +
					this.ScheduleControl.AppointmentDialogDataKey + "', ");

				b.Append("new Date(")
					.Append(date.Year)
					.Append(",")
					.Append(date.Month - 1)
					.Append(",")
					.Append(date.Day)
					.Append(",")
					.Append(date.Hour)
					.Append(",")
					.Append(date.Minute)
					.Append(",")
					.Append(date.Second)
					.Append(")");

				b.Append(", '" + this.ScheduleInfo.AppointmentDialogID + "'");

				if( this.ScheduleControl.AppointmentDialogPrevOccur != SmartDate.MinValue )
				{
					date = this.ScheduleControl.AppointmentDialogPrevOccur.Value;
					b.Append(", new Date(")
						.Append(date.Year)
						.Append(",")
						.Append(date.Month - 1)
						.Append(",")
						.Append(date.Day)
						.Append(",")
						.Append(date.Hour)
						.Append(",")
						.Append(date.Minute)
						.Append(",")
						.Append(date.Second)
						.Append(")");
				}
				else
				{
					b.Append(", null");
				}

				if( this.ScheduleControl.AppointmentDialogNextOccur != SmartDate.MinValue )
				{
					date = this.ScheduleControl.AppointmentDialogNextOccur.Value;
					b.Append(", new Date(")
						.Append(date.Year)
						.Append(",")
						.Append(date.Month - 1)
						.Append(",")
						.Append(date.Day)
						.Append(",")
						.Append(date.Hour)
						.Append(",")
						.Append(date.Minute)
						.Append(",")
						.Append(date.Second)
						.Append(")");
				}

				b.Append(");");
			}
			else
			{
				// show the dialog for a new appointment starting at the dialog start time

				DateTime startTime = this.ScheduleControl.AppointmentDialogStartTime.Value;

				// The new appointment is created on the client and passed straight into the add
				// dialog call.
				b.Append("\t\to" + this.ClientID + ".showAddAppointmentDialog(o" + this.ClientID + ".createNewAppointment(");
				b.Append("new Date(")
					.Append(startTime.Year)
					.Append(",")
					.Append(startTime.Month - 1)
					.Append(",")
					.Append(startTime.Day)
					.Append(",")
					.Append(startTime.Hour)
					.Append(",")
					.Append(startTime.Minute)
					.Append(",")
					.Append(startTime.Second);
                
				// Closes the Date constructor; the next line closes createNewAppointment and adds
				// the dialog id.
				b.Append(")");

				b.Append(") , '" + this.ScheduleInfo.AppointmentDialogID + "');");
						
			}

			this.RegisterStartupScript("ShowAppointmentDialog", b.ToString());

			return b.ToString();
        }
        #endregion RenderAppointmentActivation

        #region RenderReminderDisplayTimeStampControlState

        // ClientState methods to update HiddenFields in Schedule Control 

		internal string RenderReminderDisplayTimeStampControlState( HtmlTextWriter writer )
		{
			StringBuilder buffer = new StringBuilder();
			// Uses the current time in the schedule's time zone.
			DateTime LastReminderActivatedTime = this.ScheduleInfo.TimeZoneNow.Value;

			buffer.Append("\t\to" + this.ClientID + ".updateControlState('ReminderDisplayTimeStamp','");
			// Sent as "Y:M:D:H:m:s" with a 1-based month and no zero padding, so 9:05:07 becomes
			// "9:5:7".
			buffer.Append(LastReminderActivatedTime.Year).Append(":")
				.Append(LastReminderActivatedTime.Month).Append(":")
				.Append(LastReminderActivatedTime.Day).Append(":")
				.Append(LastReminderActivatedTime.Hour).Append(":")
				.Append(LastReminderActivatedTime.Minute).Append(":")
				.Append(LastReminderActivatedTime.Second);
			buffer.Append("');");			
			// Only this script gets a trailing newline.
			buffer.Append( writer.NewLine );

			this.RegisterStartupScript("ReminderDisplayTimeStamp", buffer.ToString());

			return buffer.ToString();
        }
        #endregion RenderReminderDisplayTimeStampControlState

        #region RenderActiveDayControlState

        internal string RenderActiveDayControlState( HtmlTextWriter writer )
		{
			StringBuilder buffer = new StringBuilder();
			// The active day is converted from UTC to the time zone before formatting, in the same
			// colon-separated form.
			DateTime ActiveDay = this.ScheduleInfo.ConvertUtcToTimeZoneTime(this.ScheduleInfo.ActiveDayUtc).Value;

			buffer.Append("\t\to" + this.ClientID + ".updateControlState('ActiveDay','");
			buffer.Append(ActiveDay.Year).Append(":")
				.Append(ActiveDay.Month).Append(":")
				.Append(ActiveDay.Day).Append(":")
				.Append(ActiveDay.Hour).Append(":")
				.Append(ActiveDay.Minute).Append(":")
				.Append(ActiveDay.Second);
			buffer.Append("');");

			this.RegisterStartupScript("ActiveDay", buffer.ToString());

			return buffer.ToString();
        }
        #endregion RenderActiveDayControlState

        #region RenderLastActiveDateControlState

        internal string RenderLastActiveDateControlState( HtmlTextWriter writer )
		{
			StringBuilder buffer = new StringBuilder();
			// LastActiveDate is formatted as stored, with no time-zone conversion.
			DateTime LastActiveDate = this.ScheduleInfo.LastActiveDate.Value;

			buffer.Append("\t\to" + this.ClientID + ".updateControlState('LastActiveDate','");
			buffer.Append(LastActiveDate.Year).Append(":")
				.Append(LastActiveDate.Month).Append(":")
				.Append(LastActiveDate.Day).Append(":")
				.Append(LastActiveDate.Hour).Append(":")
				.Append(LastActiveDate.Minute).Append(":")
				.Append(LastActiveDate.Second);
			buffer.Append("');");			

			this.RegisterStartupScript("LastActiveDate", buffer.ToString());

			return buffer.ToString();
        }
        #endregion RenderLastActiveDateControlState

        #region RegisterStartupScript

        /// <summary>
        /// Outside Atlas mode the script is wrapped in a script tag with an HTML comment guard. The
        /// key is the client id plus the id, so a second registration with the same key on the same
        /// page is ignored.
        /// </summary>
        private void RegisterStartupScript(string id, string value)
		{
			StringBuilder sb = new StringBuilder();
			
			if( !ScheduleInfo._IsAtlas )
			{
                sb.Append("  <script type='text/javascript'><!--");
				sb.Append("\r\n");
			}
			sb.Append(value);
			if( !ScheduleInfo._IsAtlas )
			{
				sb.Append("\r\n");
				sb.Append("// -->");
				sb.Append("\r\n");
				sb.Append("  </script>");
				sb.Append("\r\n");
			}	

			Page page = this.smartWebControl.Page;
			// Without a page nothing is registered, but callers still return the built script
			// text.
			if (page == null)
				return;

           // In Atlas mode nothing is registered here; only the returned string carries the
           // script.
           if( !ScheduleInfo._IsAtlas )
                page.ClientScript.RegisterStartupScript(typeof(WebScheduleInfo), string.Format("{0}{1}", ClientID, id), sb.ToString());
		}
        #endregion RegisterStartupScript        
	}
}
