using System;
using System.ComponentModel;
using System.Diagnostics;
using Infragistics.WebUI.Shared;

using system = System;
using stream = System.IO;
using web = System.Web;
using ui = System.Web.UI;
using wgshared = Infragistics.WebUI.Shared;
using System.Text;

namespace Infragistics.WebUI.WebSchedule {
    /// <summary>
    /// Defines and controls the behavior of a recurring calendar appointment using properties such as RecurrenceType, Period, PeriodMultiple, Interval, MaxOccurrences, RecurrenceDayOfWeek, and MonthOfYear.
    /// </summary>
    public class Recurrence : Infragistics.WebUI.Shared.WebDataObject {

        #region Constants for Element IDs

		protected const string RecurrenceIdId            = "RecurrenceId";

        protected const string PeriodId                  = "Period";
        protected const string PeriodMultipleId          = "PeriodMultiple";

        protected const string StartDateUtcId            = "StartDate";
        protected const string EndDateUtcId              = "EndDate" ;
        protected const string MaxOccurrencesId          = "MaxOccurrences";

        protected const string DayOfWeekMaskId           = "DaysOfWeek";
        protected const string DayOfMonthId              = "DayOfMonth";
        protected const string MonthOfYearId             = "MonthOfYear" ;

        private const string EditTypeId                 = "EditType";
        private const string LastReminderDateTimeUtcId  = "LastReminderDateTimeUtc";
        private const string UtcOffsetId                = "UtcOffset";
        private const string ChangedId = "Changed";
        #endregion

        #region Default Values

        internal static readonly System.Guid defaultRecurrenceId = System.Guid.Empty;
        internal static readonly System.TimeSpan defaultDuration = System.TimeSpan.Zero;

        internal static readonly int defaultDayOfMonth = 0; // unspecified
        internal static readonly RecurrenceDayOfWeekMask defaultDayOfWeekMask = RecurrenceDayOfWeekMask.None;
        internal static readonly RecurrencePeriod defaultPeriod = RecurrencePeriod.Weekly;
        internal static readonly int defaultPeriodMultiple = 1;
        internal static readonly int defaultMonthOfYear = 0; // unspecified

        internal static readonly Infragistics.WebUI.Shared.SmartDate defaultEndDateUtc =
            Infragistics.WebUI.Shared.SmartDate.MaxValue;
        internal static readonly Infragistics.WebUI.Shared.SmartDate defaultStartDateUtc =
            Infragistics.WebUI.Shared.SmartDate.MinValue;
        internal static readonly int defaultMaxOccurrences = 0;

        internal static readonly RecurrenceEditType defaultEditType = RecurrenceEditType.UserSelect;
        #endregion

        internal static readonly int maxMaxOccurrences = 999;

        /// <summary>
        /// Initializes a new instance of the Recurrence class.
        /// </summary>
        public Recurrence (Activity rootActivity)
		{
            this.rootActivity = rootActivity;
		}

		/// <summary [undocumented="true" locamend="true">
        /// The unique identifier for the recurring appointment record series, which all occurrences and exceptions for the series share.
		/// Read-only.  Gets the ID of this recurrence.
		/// </summary>
		/// <remarks>
		/// Returns -1 when no identifier has been assigned.
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_P_Recurrence_Id")]
		public int RecurrenceId { get { return GetValue(RecurrenceIdId, -1); } }
    
		/// <summary [undocumented="true" locamend="true">
		/// Gets and sets the recurrence pattern day of month by which the recurrence can repeat on.
		/// </summary>
		/// <remarks>
		/// RecurrencePatternDayOfMonth is the day of month that an occurrence can repeat up or any given Day (for example, the 25th day of each month).
		/// <p class="body">It does not take into consideration any instance exceptions that have shifted the date of an instance occurrence.  As such, it may not be the actual day of month that a particular occurrence lies on.</p>
		/// </remarks>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_P_Recurrence_PatternDayOfMonth")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int DayOfMonth
		{
			get
			{
				return GetValue(DayOfMonthId, Recurrence.defaultDayOfMonth);
			}
			set 
			{
				SetValue(Recurrence.ChangedId, true);
				SetValue(Recurrence.DayOfMonthId, value);
			}
		}

		/// <summary [undocumented="true" locamend="true">
		/// Gets and sets the days of the week on which the recurrence repeats, as stored in UTC.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// RecurrenceDayOfWeek is a mask of DayOfWeek values by which the recurrence can occur.  The recurrence can occur on some or all of the days of the week.
		/// </p>
		/// <p class="body">
		/// It does not take into consideration any instance exceptions that have shifted the date of an instance occurrence.  As such, it may not be the actual day of week that a particular occurrence lies on.
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_P_Recurrence_PatternDaysOfWeekUtc")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedCategory("LC_Behavior")]
		public RecurrenceDayOfWeekMask DayOfWeekMaskUtc
		{
			get
			{
				return GetValue(DayOfWeekMaskId, Recurrence.defaultDayOfWeekMask);
			}
			set
			{
				SetValue(Recurrence.ChangedId, true);
				SetValue(Recurrence.DayOfWeekMaskId, value);
			}
		}

		/// <summary [undocumented="true" locamend="true">
		/// Gets and sets the recurrence pattern by which the recurrence can repeat on.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// It does not take into consideration any instance exceptions that have shifted the date of an instance occurrence.  As such, it may not be the actual day of week that a particular occurrence lies on.
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_P_Recurrence_PatternDaysOfWeek")]
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RecurrenceDayOfWeekMask DayOfWeekMask
		{
			get
			{
				// Daily and weekly patterns are shown in the schedule's current zone; monthly and
				// yearly ones use the offset saved with this recurrence.
				if (this.Period == RecurrencePeriod.Daily || this.Period == RecurrencePeriod.Weekly)
				{
                    return GetDayOfWeekMaskForTimezone(ScheduleInfo.TimeZoneOffsetResolved());
				}
				else
				{
					return GetDayOfWeekMaskForTimezone(this.UtcOffset);
				}
			}
			set
			{
			    RecurrenceDayOfWeekMask dayMask = value;

			    // The day masks are stored in UTC; when the start day in local time is later than
			    // in UTC, each local day is one day later than its UTC day, so the mask shifts one
			    // bit down to reach the UTC day.
			    if (((int)rootActivity.StartDateTime.DayOfWeek - (int)rootActivity.StartDateTimeUtc.DayOfWeek + 7) % 7 == 1)
			    {
			        // Moving one day earlier.
			        dayMask = (RecurrenceDayOfWeekMask)((int)value >> 1);

			        // Sundays need to wrap back to Saturday
			        if ((value & RecurrenceDayOfWeekMask.Sunday) != 0)
			        {
			            dayMask |= RecurrenceDayOfWeekMask.Saturday;
			        }
			    }
			    else if (((int)rootActivity.StartDateTime.DayOfWeek - (int)rootActivity.StartDateTimeUtc.DayOfWeek + 7) % 7 == 6)
			    {
			        // Moving one day forward.
			        dayMask = (RecurrenceDayOfWeekMask)((int)value << 1);

					// Saturdays need to wrap back to Sunday
					if ((value & RecurrenceDayOfWeekMask.Saturday) != 0)
					{
						// Removing 128 clears the bit that Saturday was shifted into, then Sunday
						// takes its place; for example Saturday alone (64) becomes 128, then 0,
						// then Sunday (1).
						dayMask = (RecurrenceDayOfWeekMask)((int)dayMask - 128);
						dayMask |= RecurrenceDayOfWeekMask.Sunday;
					}
			    }

			    SetValue(ChangedId, true);
			    SetValue(DayOfWeekMaskId, dayMask);
			}
		}

        /// <summary>
        /// Turns the stored UTC mask into the days seen at the given offset, judged only by how the
        /// start date's weekday differs between UTC and that offset. A shift of more than one day
        /// is never handled.
        /// </summary>
        private RecurrenceDayOfWeekMask GetDayOfWeekMaskForTimezone(TimeSpan utcOffset)
        {
            SmartDate startTimeInTimeZone = rootActivity.StartDateTimeUtc.Add(utcOffset);
            SmartDate startTimeDateUtc = rootActivity.StartDateTimeUtc;

            RecurrenceDayOfWeekMask retVal = DayOfWeekMaskUtc;

            // Adjust for custom timezone dates.
            if (startTimeInTimeZone.DayOfWeek == DayOfWeek.Sunday && startTimeDateUtc.DayOfWeek == DayOfWeek.Saturday)
            {
                retVal = (RecurrenceDayOfWeekMask)((int)DayOfWeekMaskUtc << 1);

                // Saturdays need to wrap back to Sunday
                if ((DayOfWeekMaskUtc & RecurrenceDayOfWeekMask.Saturday) != 0)
                {
                    retVal = (RecurrenceDayOfWeekMask)((int)retVal - 128);
                    retVal |= RecurrenceDayOfWeekMask.Sunday;
                }
            }
            else if (startTimeInTimeZone.DayOfWeek == DayOfWeek.Saturday && startTimeDateUtc.DayOfWeek == DayOfWeek.Sunday)
            {
                retVal = (RecurrenceDayOfWeekMask)((int)DayOfWeekMaskUtc >> 1);

                // Sundays need to wrap back to Saturday
                if ((DayOfWeekMaskUtc & RecurrenceDayOfWeekMask.Sunday) != 0)
                {
                    retVal |= RecurrenceDayOfWeekMask.Saturday;
                }
            }
            else if (startTimeInTimeZone.DayOfWeek > startTimeDateUtc.DayOfWeek)
            {
                // Moving one day forward.
                retVal = (RecurrenceDayOfWeekMask)((int)DayOfWeekMaskUtc << 1);

                // Saturdays need to wrap back to Sunday
                if ((DayOfWeekMaskUtc & RecurrenceDayOfWeekMask.Saturday) != 0)
                {
                    retVal = (RecurrenceDayOfWeekMask)((int)retVal - 128);
                    retVal |= RecurrenceDayOfWeekMask.Sunday;
                }
            }
            else if (startTimeInTimeZone.DayOfWeek < startTimeDateUtc.DayOfWeek)
            {
                // Moving one day earlier.
                retVal = (RecurrenceDayOfWeekMask)((int)DayOfWeekMaskUtc >> 1);

                // Sundays need to wrap back to Saturday
                if ((DayOfWeekMaskUtc & RecurrenceDayOfWeekMask.Sunday) != 0)
                {
                    retVal |= RecurrenceDayOfWeekMask.Saturday;
                }
            }

            return retVal;
        }
        
        /// <summary [undocumented="true" locamend="true">
		/// The frequency, or periodicity, of the recurrence pattern such as daily, weekly, monthly, or yearly.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_P_Recurrence_PatternFrequency")]
		public RecurrencePeriod Period 
		{ 
			get
			{
				return GetValue(Recurrence.PeriodId, Recurrence.defaultPeriod);
			}
			set
			{
                // Unlike most setters here, the value is written before the Changed flag; both
                // writes always happen, so the order has no effect.
                SetValue(Recurrence.PeriodId, value);
				SetValue(Recurrence.ChangedId, true);
			}
		}

		/// <summary [undocumented="true" locamend="true">
		/// Gets and sets the number of days, weeks, months or years between occurrences.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_P_Recurrence_PatternInterval")]
		public int PeriodMultiple
		{
			get
			{
                return GetValue(PeriodMultipleId, Recurrence.defaultPeriodMultiple);
			}
			set
			{
				// The value is clamped instead of rejected: anything below 1 becomes 1, and
				// anything above MaxPeriodMultiple becomes 999 for daily or 99 for other periods.
				if (value < 1)
				{
					value = 1;
				}
				// The limit depends on the current Period, so setting Period after PeriodMultiple
				// does not clamp the value again.
				if (value > this.MaxPeriodMultiple)
				{
					value = this.MaxPeriodMultiple;
				}

                SetValue(PeriodMultipleId, value);
				SetValue(ChangedId, true);
			}
		}

		/// <summary [undocumented="true" locamend="true">
		/// Gets and sets the month of the year on which the appointment occurs.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_P_Recurrence_MonthOfYear")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int MonthOfYear
		{
			get 
			{
                return GetValue(MonthOfYearId, Recurrence.defaultMonthOfYear);
			}

			set
			{
                SetValue(MonthOfYearId, value);
				SetValue(Recurrence.ChangedId, true);
			}
		}



		/// <summary [undocumented="true" locamend="true">
		/// Gets and sets which occurrence within the month (First, Second, Third, Fourth, Last) is used for patterned monthly or yearly appointments.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_P_Recurrence_DayOfMonth")]
		public RecurrenceDayOfMonth RecurrenceDayOfMonth
		{
			// This uses the same stored slot as DayOfMonth, read as an occurrence ordinal; a
			// positive value there is taken as an explicit day by PatternType.
			get
			{
				return (RecurrenceDayOfMonth)GetValue(DayOfMonthId, Recurrence.defaultDayOfMonth);
			}
			set
			{
				SetValue(DayOfMonthId, value);
				SetValue(ChangedId, true);
			}
		}



		/// <summary [undocumented="true" locamend="true">
		/// A SmartDate specifying the end of the appointment series.
		/// </summary>
		/// <remarks>
		/// <p class="body">Sets and gets the SmartDate at which the recurrence of this appointment ends.
		/// The value of MaxValue signifies that the recurrence for this appointment will occur indefinitely.
		/// An end date earlier than the start date is rejected with an ArgumentException.
		/// </p>
		/// <p class="body">Note that this EndDateUtc does not take into account any exceptions that may occur
		/// within the series window.
		/// </p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_P_Recurrence_EndDateUtc")]
		public Infragistics.WebUI.Shared.SmartDate EndDateUtc
		{
			get
			{
                return this.GetValue(Recurrence.EndDateUtcId, Recurrence.defaultEndDateUtc);
			}
			set 
			{
                // bypassEndDateCheck lets callers store an end before the start; in every other
                // case an earlier end throws.
                if (!bypassEndDateCheck)
                {
                    // A null or empty end, or an empty start, skips the check and is stored as it
                    // is.
                    if (value != null && !value.IsEmpty)
                    {
                        if (StartDateUtc != null && !StartDateUtc.IsEmpty)
                        {
                            if (value < StartDateUtc)
                            {
                                throw new System.ArgumentException(
                                    String.Format(
                                        SR.GetString("LE_RecurrenceEndBeforeStart"),
                                        value == null ? "null" : value.ToShortDateString(),
                                        StartDateUtc == null ? "null" : StartDateUtc.ToShortDateString()
                                    )
                                );
                            }
                        }
                    }
                }
                SetValue(EndDateUtcId, value);
				SetValue(ChangedId, true);
			}
		}

		/// <summary [undocumented="true" locamend="true">
		/// Maximum number of occurrences in series
		/// </summary>
		/// <remarks>
		/// <p class="body">This property dynamically calculates the number of occurrences between the start of the series and EndDateUtc.  0 signifies an indefinite recurrence. </p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_P_Recurrence_MaxOccurrences")]
		public int MaxOccurrences
		{
			get
			{
			    // An end in the SmartDate.MaxValue year counts as open-ended, and 0 means no
			    // limit.
			    if (EndDateUtc.Year == Infragistics.WebUI.Shared.SmartDate.MaxValue.Year)
			    {
			        return 0;
			    }

			    int maxOccurrences = 0;

                // The start is the local date of the root activity, while EndDateUtc.Date is still
                // a UTC date, so the span can be off by a day near midnight.
                Infragistics.WebUI.Shared.SmartDate startDateTime = rootActivity.StartDateTime.Date;
                Infragistics.WebUI.Shared.SmartDate endDateTime   = EndDateUtc.Date;
			    
				switch (Period)
				{
					// Compute the distance between the start and end Period and divide it by the mult value.
					case RecurrencePeriod.Daily:
                        // With no days or all days chosen, every PeriodMultiple-th day counts,
                        // including the start and the end; for example from day 0 to day 10 every
                        // 3 days gives 10/3+1 = 4.
                        if (DayOfWeekMask == RecurrenceDayOfWeekMask.None || DayOfWeekMask == RecurrenceDayOfWeekMask.All)
						{
                            TimeSpan interval = endDateTime - startDateTime;
                            maxOccurrences = (interval.Days / PeriodMultiple) + 1;
						}
						else 
						{
						    // Specific weekdays cannot be counted with arithmetic, so the engine
						    // lists each occurrence up to the local end and the loop counts them.
						    int pOccurrences = 0;
						    RecurrenceEngine engine = RecurrenceEngine.RecurrenceEngineFactory(this,
                                new FrameInterval(ScheduleInfo, startDateTime, ScheduleInfo.ConvertUtcToTimeZoneTime(EndDateUtc)));
						    while(engine.MoveNext())
						    {
						        pOccurrences++;
						    }
						    return pOccurrences;
						}
						break;

					case RecurrencePeriod.Weekly:
						if (DayOfWeekMask == RecurrenceDayOfWeekMask.None)
						{
                            TimeSpan interval = endDateTime - startDateTime;
                            // No +1 here, unlike daily: with every 2 weeks over 28 days the result
                            // is 28/14 = 2.
                            maxOccurrences = interval.Days / (PeriodMultiple * 7);
						}
						else
						{
							// Compute the number of occurrences within the interval by iterating.
						    int pOccurrences = 0;
						    RecurrenceEngine engine = RecurrenceEngine.RecurrenceEngineFactory(this,
                                new FrameInterval(ScheduleInfo, startDateTime, ScheduleInfo.ConvertUtcToTimeZoneTime(EndDateUtc)));
						    while(engine.MoveNext())
						    {
						        pOccurrences++;
						    }
						    return pOccurrences;
						}
						break;

					case RecurrencePeriod.Monthly:
					    // Monthly counting uses the stored UtcOffset on both ends instead of the
					    // schedule's zone, to match how monthly patterns are displayed.
					    startDateTime = rootActivity.StartDateTimeUtc.Add(UtcOffset).Date;
					    endDateTime = rootActivity.Recurrence.EndDateUtc.Add(UtcOffset).Date;
					    RecurrenceEngine engine2 = RecurrenceEngine.RecurrenceEngineFactory(this, 
                                new FrameInterval(
                                    ScheduleInfo, 
                                    startDateTime,
                                    endDateTime
                                )
                           );
						// After stepping by PeriodMultiple months, each date is snapped to the
						// pattern's day in the new month, so months of different length still
						// count once each.
						while (startDateTime <= endDateTime)
						{
							maxOccurrences++ ;
							startDateTime = startDateTime.AddMonths(this.PeriodMultiple);
							startDateTime = engine2.IdoToDate((RecurrenceDayOfMonth)this.DayOfMonth, this.DayOfWeekMask, startDateTime.Month, startDateTime.Year);
						}
						break;

					case RecurrencePeriod.Yearly:
						// Yearly counting steps whole years from the local start date and counts
						// the start year as well.
						while (startDateTime <= endDateTime)
						{
							maxOccurrences++ ;
							startDateTime = startDateTime.AddYears(this.PeriodMultiple); 
						}
						break;
				}

				return maxOccurrences;
			}
			set
			{
                // The raw count is kept before any clamping or converting, so callers can still
                // read exactly what was asked for.
                origMaxOccurrences = value;

			    // Zero or a negative count makes the series open-ended by setting the end to
			    // MaxValue.
			    if (value <= 0)
			    {
			        EndDateUtc = Infragistics.WebUI.Shared.SmartDate.MaxValue;
			        return;
			    }

			    Infragistics.WebUI.Shared.SmartDate startDateTime = this.rootActivity.StartDateTimeUtc.Date;
				Infragistics.WebUI.Shared.SmartDate endDateTime = startDateTime;

				switch (Period)
				{
					// compute a day mult (MaxOccurrences - 1) periods from RecurrencePeriod.StartDateTimeUtc.  set that date to EndDateUtc
					case RecurrencePeriod.Daily:
						if (this.DayOfWeekMask == RecurrenceDayOfWeekMask.None)
						{
						    // With n occurrences there are n-1 gaps; for example 5 occurrences
						    // every 2 days end 8 days after the start.
						    endDateTime = startDateTime.AddDays((value - 1) * this.PeriodMultiple);
						}
						else 
						{
						    startDateTime = rootActivity.StartDateTime.Date;
						    int counter = 0;
						    // The frame ends a year before MaxValue so that the engine's date
						    // arithmetic has room to step past it.
						    RecurrenceEngine engine = RecurrenceEngine.RecurrenceEngineFactory(this, 
                                new FrameInterval(ScheduleInfo, startDateTime, 
                                SmartDate.MaxValue.AddYears(-1)));
						    foreach(Infragistics.WebUI.Shared.SmartDate d in engine)
						    {
						        // The loop stops once value dates have been read, so endDateTime
						        // is the value-th occurrence.
						        if(counter >= value)
						            break;
						        endDateTime = d;
						        counter++;
						    }
						}
						break;

					case RecurrencePeriod.Weekly:
						if (this.DayOfWeekMask == RecurrenceDayOfWeekMask.None)
						{
						    // This adds value full weeks, not value-1, unlike the daily case; this
						    // matches the getter, which divides without adding 1.
						    endDateTime = startDateTime.AddDays(value * 7 * this.PeriodMultiple);
						}
						else
						{
						    startDateTime = rootActivity.StartDateTime.Date;
						    int counter = 0;
						    RecurrenceEngine engine = RecurrenceEngine.RecurrenceEngineFactory(this, 
                                new FrameInterval(ScheduleInfo, startDateTime,
                                SmartDate.MaxValue.AddYears(-1)));
						    foreach(Infragistics.WebUI.Shared.SmartDate d in engine)
						    {
						        if(counter >= value)
						            break;
						        endDateTime = d;
						        counter++;
						    }
						}
						break;

					case RecurrencePeriod.Monthly:
						// Because months are irregular, I can't multiply them -- I need to interatively go
						// through them.

						endDateTime = rootActivity.StartDateTime;
						// Add the number of months, because we don't want an off by one error later.
						endDateTime = endDateTime.AddMonths(value * this.PeriodMultiple);

						// For patterns such as "the second Tuesday", the occurrence in the start
						// month may fall before the start; when it does not, that month already
						// counts as the first occurrence, so one period is taken back.
						if (this.PatternType == RecurrencePatternType.Calculated)
						{
						    MonthlyRecurrenceEngine engine = new MonthlyRecurrenceEngine(this, 
                                new FrameInterval(ScheduleInfo, startDateTime, 
                                SmartDate.MaxValue.AddYears(-1)));

						    // This is not a countable quantity.  We must get the date of the last instance.
						    SmartDate aDate = engine.IdoToDate((RecurrenceDayOfMonth)this.DayOfMonth, this.DayOfWeekMask,
								startDateTime.Month, startDateTime.Year);
						    aDate = aDate.Add(rootActivity.StartDateTime.TimeOfDay);
					        aDate = ScheduleInfo.ConvertTimeZoneTimeToUtc(aDate);

						    if (aDate.Date >= startDateTime.Date)
							{
								// We don't want to include the created occurrence.
								endDateTime = endDateTime.AddMonths(-this.PeriodMultiple);
							}
						    // The month arrived at is then snapped to the pattern day inside it.
						    endDateTime = engine.IdoToDate((RecurrenceDayOfMonth)this.DayOfMonth, this.DayOfWeekMask,
								endDateTime.Month, endDateTime.Year);
						}
						else
						{
							// For an explicit day the last occurrence is value-1 periods after the
							// start; for example 3 occurrences every month from 15 January end on
							// 15 March.
							endDateTime = endDateTime.AddMonths(-this.PeriodMultiple);

							// Our dates will be off if we do things this way.
							if (this.DayOfMonth > endDateTime.Day)
							{
							    // The first of the next month minus one day gives the length of
							    // the month.
							    System.DateTime localEndDate = new System.DateTime(endDateTime.Year, endDateTime.Month, 1);
								localEndDate = localEndDate.AddMonths(1).AddDays(-1);
								if (this.DayOfMonth <= localEndDate.Day)
								{
									endDateTime.Day = this.DayOfMonth;
								}
								else 
								{
									endDateTime.Day = localEndDate.Day;
								}
							}
						}

						// Set the time to the same as the original value.
						endDateTime = new Infragistics.WebUI.Shared.SmartDate(endDateTime.Year, endDateTime.Month, endDateTime.Day,
                            rootActivity.StartDateTime.Hour, rootActivity.StartDateTime.Minute, 0);

						// Convert back to UTC.
					    endDateTime = ScheduleInfo.ConvertTimeZoneTimeToUtc(endDateTime);
						break;

					case RecurrencePeriod.Yearly:
						endDateTime = endDateTime.AddYears(value * this.PeriodMultiple);

						// This follows the same rule as the calculated monthly case: the start
						// year counts only when its pattern date is on or after the start.
						if (this.PatternType == RecurrencePatternType.Calculated)
						{
						    YearlyRecurrenceEngine engine = new YearlyRecurrenceEngine(this, new FrameInterval(ScheduleInfo,
                                startDateTime, SmartDate.MaxValue.AddYears(-1)));

						    // This is not a countable quantity.  We must get the date of the last instance.
							SmartDate aDate = engine.IdoToDate((RecurrenceDayOfMonth)this.DayOfMonth, this.DayOfWeekMask,
								startDateTime.Month, startDateTime.Year);
							aDate = aDate.Add(rootActivity.StartDateTime.TimeOfDay);
						    aDate = ScheduleInfo.ConvertTimeZoneTimeToUtc(aDate);
              
						    if (aDate.Date >= startDateTime.Date)
							{
								// We don't want to include the created occurrence.
								endDateTime = endDateTime.AddYears(-this.PeriodMultiple);
							}
						    endDateTime = engine.IdoToDate((RecurrenceDayOfMonth)this.DayOfMonth, this.DayOfWeekMask,
								endDateTime.Month, endDateTime.Year);
						}
						else
						{
							// An explicit yearly date ends value-1 years after the start.
							endDateTime = endDateTime.AddYears(-this.PeriodMultiple);
						}
						break;
				}

				EndDateUtc = endDateTime;
			}
		}
		
		/// <summary [undocumented="true" locamend="true">
		/// Sets MaxOccurrences to Recurrence.defaultMaxOccurrences
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaxOccurrences()
		{
			// The default of 0 makes the series open-ended.
			this.MaxOccurrences = Recurrence.defaultMaxOccurrences;
		}

        /// <summary [undocumented="true" locamend="true">
		/// Returns the UTC starting date of the appointment.
		/// </summary>
		[LocalizedDescription("LD_P_Recurrence_RangeStartDate")]
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Infragistics.WebUI.Shared.SmartDate StartDateUtc
		{
			get
			{
				// A recurrence not yet tied to an activity has no start; callers in this file then
				// check for null or empty.
				if (this.RootActivity == null)
				{
					return null;
				}
				return this.RootActivity.StartDateTimeUtc;
			}
		}

		/// <summary [undocumented="true" locamend="true">
		/// Gets a value indicating whether the recurrence pattern uses an explicit day of the month, such as 'the 22nd', or a calculated one, such as 'the second Tuesday'.
		/// </summary>
		[LocalizedDescription("LD_P_AppointmentRecurrence_PatternType")]
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal RecurrencePatternType PatternType 
		{
			get
			{
				// The value 0 (unset) and any negative ordinal mean Calculated; only positive days
				// are Explicit.
				if (this.DayOfMonth > 0)
				{
					return RecurrencePatternType.Explicit;
				}
				else
				{
					return RecurrencePatternType.Calculated;
				}
			}
		}

		/// <summary [undocumented="true" locamend="true">
		/// Gets or sets the value specifing how changes to the series are specified
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_P_AppointmentRecurrence_EditType")]
		[LocalizedCategory("LC_Behavior")]
		public RecurrenceEditType EditType
		{
			get
			{
				return GetValue(EditTypeId, Recurrence.defaultEditType);
			}

			set
			{
				SetValue(EditTypeId, value);
				SetValue(ChangedId, true);
			}
		}


		/// <summary [undocumented="true" locamend="true">
		/// Returns the series root appointment.
		/// </summary>
		[LocalizedDescription("LD_P_Recurrence_RootAppointment")]
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Activity RootActivity 
		{
			get
			{
				return this.rootActivity;
			}
		}

		/// <summary [undocumented="true" locamend="true">
		/// Gets the collection of variances (modified or removed occurrences) of this recurrence, creating it on first access.
		/// </summary>
		public VariancesCollection Variances
		{
			get
			{
				if (this.variances == null)
				{
					this.variances = new VariancesCollection(this);
				}
				return this.variances;
			}
		}



		/// <summary [undocumented="true" locamend="true">
		/// Flag to determine if this recurrence has variances.  The use of this flag is to quickly determine if it is not necessary to search for variances (create their collections) when reassigning the recurrence to another appoitnment.
		/// </summary>
		public bool HasVariances
		{
			get
			{
				// This looks only at whether the collection was ever created, not at whether it
				// holds anything, so reading Variances makes this true.
				return (this.variances != null);
			}
		}


        internal bool bypassEndDateCheck = false;

        internal int origMaxOccurrences;

		/// <summary [undocumented="true" locamend="true">
		/// Returns a text description of the recurrence.
		/// </summary>
		/// <remarks>
		/// <p class="body">This read-only property is for display purposes only. Use it to generate a human-readable representation of the calendar appointment.</p>
		/// </remarks>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_P_Recurrence_Description")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Description
		{
			get
			{
				// Each part starts with a space, so the parts follow "Occurs" with spaces between
				// them; a part left unused is a lone space, except the range end and duration,
				// which are emptied outright.
				System.Text.StringBuilder sb = new System.Text.StringBuilder(" ", 50);
				System.Text.StringBuilder sbEffective = new System.Text.StringBuilder(" ", 50);
				System.Text.StringBuilder sbRangeEnd = new System.Text.StringBuilder(" ", 50);
				System.Text.StringBuilder sbDuration = new System.Text.StringBuilder(" ", 50);

				switch (this.Period)
				{
					case RecurrencePeriod.Daily:
						// A daily mask other than AllWeekdays, All or None adds nothing here,
						// leaving the description without a pattern.
						if (this.DayOfWeekMask == RecurrenceDayOfWeekMask.AllWeekdays)
						{
							sb.Append("every weekday");
						}
						else if (this.DayOfWeekMask == RecurrenceDayOfWeekMask.All || this.DayOfWeekMask == RecurrenceDayOfWeekMask.None)
						{
							sb.Append("every");
							if (this.PeriodMultiple == 1)
							{
								sb.Append(" day");
							}
							else
							{
								sb.Append(" ");
								sb.Append(this.PeriodMultiple.ToString());
								sb.Append(" days");
							}
						}
						break;

					case RecurrencePeriod.Weekly:
						sb.Append("every");
						if (this.PeriodMultiple > 1)
						{
							sb.Append(" ");
							sb.Append(this.PeriodMultiple.ToString());
							sb.Append(" weeks on");
						}
						sb.Append(" ");
						sb.Append(Recurrence.GetDaysOfWeekMaskAsString(this.DayOfWeekMask));
						break;

					case RecurrencePeriod.Monthly:
						if (this.PatternType == RecurrencePatternType.Explicit)
						{
							sb.Append("day ");
							sb.Append(this.DayOfMonth.ToString());
						}
						else
						{
							sb.Append("the ");
							sb.Append(((RecurrenceDayOfMonth)this.DayOfMonth).ToString().ToLower());
							sb.Append(" ");
							sb.Append(Recurrence.GetDaysOfWeekMaskAsString(this.DayOfWeekMask));
						}
						sb.Append(" of every");
						if (this.PeriodMultiple == 1)
						{
							sb.Append(" month");
						}
						else
						{
							sb.Append(" ");
							sb.Append(this.PeriodMultiple.ToString());
							sb.Append(" months");
						}
						break;

					case RecurrencePeriod.Yearly:
						// MonthOfYear must be 1–12; the default of 0 throws an
						// IndexOutOfRangeException for yearly patterns.
						string monthOfYearString = Recurrence.MonthsOfYear[this.MonthOfYear - 1];

						if (this.PatternType == RecurrencePatternType.Explicit)
						{
							sb.Append("every ");
							sb.Append(monthOfYearString);
							sb.Append(" ");
							sb.Append(this.DayOfMonth.ToString());
						}
						else
						{
							sb.Append("the ");
							sb.Append(((RecurrenceDayOfMonth)this.DayOfMonth).ToString().ToLower());
							sb.Append(" ");
							sb.Append(Recurrence.GetDaysOfWeekMaskAsString(this.DayOfWeekMask));
							sb.Append(" of ");
							sb.Append(monthOfYearString);
						}
						break;

				}
				if (!this.StartDateUtc.IsEmpty)
				{
					sbEffective.Append("effective ");
					if (Period == RecurrencePeriod.Daily || Period == RecurrencePeriod.Weekly)
						sbEffective.Append(ScheduleInfo.ConvertUtcToTimeZoneTime(this.StartDateUtc).ToShortDateString());
					else
						sbEffective.Append(this.StartDateUtc.Add(UtcOffset).ToShortDateString());
				}

				if (this.EndDateUtc.Date != Infragistics.WebUI.Shared.SmartDate.MaxValue.Date)
				{
					sbRangeEnd.Append("until ");
					if (Period == RecurrencePeriod.Daily || Period == RecurrencePeriod.Weekly)
						sbRangeEnd.Append(ScheduleInfo.ConvertUtcToTimeZoneTime(this.EndDateUtc).ToShortDateString());
					else
						sbRangeEnd.Append(this.EndDateUtc.Add(UtcOffset).ToShortDateString());
				}
				else
				{
					sbRangeEnd.Remove(0, sbRangeEnd.Length);
				}

				bool isAllDayEvent;

				// An all-day event is exactly one day long starting at 00:00 UTC, so it leaves out
				// the time range.
				if (this.RootActivity.Duration.TotalDays == 1 &&
					this.RootActivity.StartDateTimeUtc.Hour == 0 &&
					this.RootActivity.StartDateTimeUtc.Minute == 0)
				{
					isAllDayEvent = true;
				}
				else
				{
					isAllDayEvent = false;
				}

				if (!isAllDayEvent)
				{
					sbDuration.Append("from ");
					if (Period == RecurrencePeriod.Daily || Period == RecurrencePeriod.Weekly)
						sbDuration.Append(ScheduleInfo.ConvertUtcToTimeZoneTime(this.RootActivity.StartDateTimeUtc).ToShortTimeString());
					else
						sbDuration.Append(this.RootActivity.StartDateTimeUtc.Add(UtcOffset).ToShortTimeString());
					// Durations of a day or more are shown as a length, because an end clock time
					// would hide the extra days.
					if (this.RootActivity.Duration.TotalDays >= 1)
					{
						sbDuration.Append(" for ");
						sbDuration.Append(Recurrence.FormatTimeSpan(this.RootActivity.Duration, false));
					}
					else
					{
						sbDuration.Append(" to ");
						if (Period == RecurrencePeriod.Daily || Period == RecurrencePeriod.Weekly)
							sbDuration.Append(ScheduleInfo.ConvertUtcToTimeZoneTime(this.RootActivity.StartDateTimeUtc.Add(this.RootActivity.Duration)).ToShortTimeString());
						else
							sbDuration.Append(this.RootActivity.StartDateTimeUtc.Add(this.RootActivity.Duration).Add(UtcOffset).ToShortTimeString());
					}
				}
				else
				{
					sbDuration.Remove(0, sbDuration.Length);
				}

				StringBuilder result = new System.Text.StringBuilder("Occurs", 200);
				if (sb.Length > 0)
					result.Append(sb.ToString());
				if (sbEffective.Length > 0)
					result.Append(sbEffective.ToString());
				if (sbRangeEnd.Length > 0)
					result.Append(sbRangeEnd.ToString());
				if (sbDuration.Length > 0)
					result.Append(sbDuration.ToString());

				// The offset is shown only for monthly and yearly patterns whose saved offset
				// differs from the schedule's current zone, because only those are drawn in that
				// offset.
				if (UtcOffset != ScheduleInfo.TimeZoneOffsetResolved() && Period != RecurrencePeriod.Daily && Period != RecurrencePeriod.Weekly)
                {
                    // Hours and minutes are formatted apart, so a negative offset such as -5:30
                    // shows both parts with a minus sign.
                    result.Append(" (UTC " + String.Format("{00,2:d2}", this.UtcOffset.Hours) + ":" + String.Format("{00,2:d2}", this.UtcOffset.Minutes) + ")");
                }


				result.Append(".");
				return result.ToString();
			}
		}

		/// <summary [undocumented="true" locamend="true">
		/// Gets and sets the utc offset.
		/// </summary>
		public System.TimeSpan UtcOffset
		{
			get
			{
                // The machine's offset is used only when there is no schedule; a stored UtcOffset
                // always comes before either.
                System.TimeSpan utcOffset = System.TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now);

                if (ScheduleInfo != null)
                {
                    utcOffset = ScheduleInfo.TimeZoneOffsetResolved();
                }

				return GetValue(Recurrence.UtcOffsetId, utcOffset);
			}
			set
			{
				this.SetValue(Recurrence.UtcOffsetId, value);
				this.SetValue(ChangedId, true);
			}
		}

		/// <summary [undocumented="true" locamend="true">
		/// Time of the last flyout for the recurring appointment.
		/// </summary>
		[LocalizedDescription("LD_Recurrence_P_LastReminderDateTimeUtc")]
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Infragistics.WebUI.Shared.SmartDate LastReminderDateTimeUtc
		{
			get
			{
                return GetValue(Recurrence.LastReminderDateTimeUtcId, Infragistics.WebUI.Shared.SmartDate.MinValue);
			}

			set
			{
				SetValue(Recurrence.LastReminderDateTimeUtcId, value);
				SetValue(ChangedId, true);
			}
		}

		private Activity rootActivity;

		private VariancesCollection variances;

		private int variancesVersion;

		internal int VariancesVersion
		{
			get { return this.variancesVersion; }
		}

		/// <summary [undocumented="true" locamend="true">
		/// Initializes properties in recurrence based on values from the root appointment.
		/// </summary>
		private void InitializePropertyValuesFromRootAppointment()
		{
		    this.InitializePropertyValuesFromRootAppointment(PropertyIds.RangeStartDate, true, false);
		}

		/// <summary [undocumented="true" locamend="true">
		/// Initializes properties in recurrence based on values from specified appointment.
		/// </summary>
		internal void InitializePropertyValuesFromRootAppointment(
			PropertyIds propertyId, 
			bool all, 
			bool overwriteExistingValue
		) {
            // This returns at once and changes no properties.
            return;
		}

		/// <summary [undocumented="true" locamend="true">
		/// Gets the schedule information of the root activity.
		/// </summary>
		internal WebScheduleInfo ScheduleInfo { get { return rootActivity.ScheduleInfo; } }

		/// <summary [undocumented="true" locamend="true">
		/// Date and time at which the last occurrence of this recurrence ends.
		/// </summary>
		internal Infragistics.WebUI.Shared.SmartDate EndOfRecurrence
		{
			get
			{
			    if (EndDateUtc.Date == Infragistics.WebUI.Shared.SmartDate.MaxValue.Date)
			    {
			        return Infragistics.WebUI.Shared.SmartDate.MaxValue;
			    }

			    // If adding the duration to the end would pass MaxValue, MaxValue is returned
			    // instead so the addition never overflows.
			    if (Infragistics.WebUI.Shared.SmartDate.MaxValue.Subtract(rootActivity.Duration) < EndDateUtc)
			    // overflow check
			    {
			        return Infragistics.WebUI.Shared.SmartDate.MaxValue;
			    }

			    // The end date is used with the start's UTC hour and minute, giving the end of the
			    // last occurrence.
			    Infragistics.WebUI.Shared.SmartDate lastOccurrenceStartUtc = new Infragistics.WebUI.Shared.SmartDate(
                    EndDateUtc.Year,
                    EndDateUtc.Month,
                    EndDateUtc.Day,
                    rootActivity.StartDateTimeUtc.Hour,
                    rootActivity.StartDateTimeUtc.Minute,
                    0);

			    return lastOccurrenceStartUtc.Add(rootActivity.Duration);
			}
		}

		// The period can be either days, months, or years.
		/// <summary [undocumented="true" locamend="true">
		/// Max value of the multiplier for the recurrence
		/// </summary>
		internal int MaxPeriodMultiple
		{
			get
			{
				if (Period == RecurrencePeriod.Daily)
					return 999;
				else
					return 99;
			}
		}


		/// <summary [undocumented="true" locamend="true">
		/// Gets a value indicating whether a variance exists at the specified date.
		/// </summary>
		private bool HasVariance(Infragistics.WebUI.Shared.SmartDate date)
		{
			return (this.Variances[date] != null);
		}

		internal void BumpVariancesVersion()
		{
			this.variancesVersion++;
		}


		private Infragistics.WebUI.Shared.SmartDate GetExactOccurrenceStartDateTime(Infragistics.WebUI.Shared.SmartDate occurrenceDate)
        {
			return new Infragistics.WebUI.Shared.SmartDate(occurrenceDate.Year, occurrenceDate.Month, occurrenceDate.Day, this.rootActivity.StartDateTimeUtc.Hour, this.rootActivity.StartDateTimeUtc.Minute, 0);
        }

        private Infragistics.WebUI.Shared.SmartDate GetExactOccurrenceEndDateTime(Infragistics.WebUI.Shared.SmartDate occurrenceDate)
        {
			return this.GetExactOccurrenceStartDateTime(occurrenceDate).Add(rootActivity.Duration);
        }

        private void VerifyRootAppointmentTimes()
        {
            if (rootActivity == null)
                return;

            // This realigns the stored start to whole minutes and resets the end from the
            // duration, which keeps start plus duration equal to end.
            if (StartDateUtc != Infragistics.WebUI.Shared.SmartDate.MinValue)
            {
                Infragistics.WebUI.Shared.SmartDate startDateTimeUtc =
                    new Infragistics.WebUI.Shared.SmartDate(
                    StartDateUtc.Year,
                    StartDateUtc.Month,
                    StartDateUtc.Day,
                    this.rootActivity.StartDateTimeUtc.Hour,
                    this.rootActivity.StartDateTimeUtc.Minute,
                    0);
                Infragistics.WebUI.Shared.SmartDate endDateTimeUtc = startDateTimeUtc.Add(rootActivity.Duration);
                rootActivity.StartDateTimeUtc = startDateTimeUtc;
                rootActivity.EndDateTimeUtc = endDateTimeUtc;
            }
        }

		internal static string FormatTimeSpan(System.TimeSpan timeSpan, bool encloseInParentheses)
		{
			// For formatting we want to format as Day(s), Weeks(s), Month(s) or Minute(s), Hour(s).
			double totalMinutes	= timeSpan.TotalMinutes;
			// Minutes keep their sign, so a negative span fails the checks on the larger units and
			// ends up in the minutes branch.
			double totalHours	= System.Math.Abs(timeSpan.TotalHours);
			double totalDays	= System.Math.Abs(timeSpan.TotalDays);
			double totalWeeks	= System.Math.Abs(totalDays / 7d);
			double totalMonths	= System.Math.Abs(totalDays / 30d);

			// This is checked first because IsFormattable rejects values below 1 in every unit.
			if (totalMinutes == 0)
			{
				return encloseInParentheses == false ? SR.GetString("LOC_ZeroMinutes") : string.Format("({0})", SR.GetString("LOC_ZeroMinutes"));
			}

			// obtain formatter string
			string formatSpecifier = "f0";
			string retVal = string.Empty;
			// The largest unit that gives a whole, half or quarter count is used; for example 36
			// hours gives 1.5 days, since 1.5 % 0.5 == 0 gives "f1". A month here is 30 days.
			if (IsFormattable(totalMonths, out formatSpecifier))
			{
                retVal = (totalMonths > 1) ? SR.GetString("LOC_Months", totalMonths.ToString(formatSpecifier)) : SR.GetString("LOC_Month", totalMonths.ToString(formatSpecifier));
			}
			else if (IsFormattable(totalWeeks, out formatSpecifier))
			{
                retVal = (totalWeeks > 1) ? SR.GetString("LOC_Weeks", totalWeeks.ToString(formatSpecifier)) : SR.GetString("LOC_Week", totalWeeks.ToString(formatSpecifier));
			}
			else if (IsFormattable(totalDays, out formatSpecifier))
			{
                retVal = (totalDays > 1) ? SR.GetString("LOC_Days", totalDays.ToString(formatSpecifier)) : SR.GetString("LOC_Day", totalDays.ToString(formatSpecifier));
			}
            else if (IsFormattable(totalHours, out formatSpecifier))
            {
                retVal = (totalHours > 1) ? SR.GetString("LOC_Hours", totalHours.ToString(formatSpecifier)) : SR.GetString("LOC_Hour", totalHours.ToString(formatSpecifier));
            }
            else
            {
                // Minutes are the fallback and keep whatever format the last failed check left,
                // which is always "f0".
                retVal = (totalMinutes > 1) ? SR.GetString("LOC_Minutes", totalMinutes.ToString(formatSpecifier)) : SR.GetString("LOC_Minute", totalMinutes.ToString(formatSpecifier));
			}

			if (encloseInParentheses == true)
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder(10);
				sb.Append("(");
				sb.Append(retVal);
				sb.Append(")");
				retVal = sb.ToString();
			}

			return retVal;
		}

        internal static RecurrenceDayOfWeekMask GetDayOfWeekMaskFromDayOfWeek(System.DayOfWeek dayOfWeek)
        {
            int dayOfWeekInt = (int)dayOfWeek;
            // Bit n stands for DayOfWeek n, with Sunday as 1 and Saturday as 64, which matches the
            // shifts used for the masks.
            int retVal = (int)System.Math.Pow(2, dayOfWeekInt);
            return (RecurrenceDayOfWeekMask)retVal;
        }
		internal static System.DayOfWeek GetDayOfWeekFromRecurrencePatternDaysOfWeek(RecurrenceDayOfWeekMask dayOfWeek)
		{
			// Only a single-day mask maps to a day; combined masks and None fall back to Sunday.
			switch (dayOfWeek)
			{
				case RecurrenceDayOfWeekMask.Sunday:
					return System.DayOfWeek.Sunday;
				case RecurrenceDayOfWeekMask.Monday:
					return System.DayOfWeek.Monday;
				case RecurrenceDayOfWeekMask.Tuesday:
					return System.DayOfWeek.Tuesday;
				case RecurrenceDayOfWeekMask.Wednesday:
					return System.DayOfWeek.Wednesday;
				case RecurrenceDayOfWeekMask.Thursday:
					return System.DayOfWeek.Thursday;
				case RecurrenceDayOfWeekMask.Friday:
					return System.DayOfWeek.Friday;
				case RecurrenceDayOfWeekMask.Saturday:
					return System.DayOfWeek.Saturday;
				default:
					return System.DayOfWeek.Sunday;
			}
		}

		internal static string[] MonthsOfYear
		{
			get
			{
				// CultureInfo gives 13 month names (the last is empty for 12-month calendars), so
				// only the first 12 are copied.
				string [] theMonthsOfYear = new string [12];
				string [] nativeNames = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.MonthNames;
				for (int i = 0 ; i < 12; i++)
				{
					theMonthsOfYear[i] = nativeNames[i];
				}
				return theMonthsOfYear;
			}
		}

		internal static string[] DaysOfWeek
		{
			get
			{
				Debug.Assert(System.Enum.GetValues(typeof(System.DayOfWeek)).Length == 7, "The number of members of the DayOfWeek enumeration has changed.");
				return System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.DayNames;
			}
		}

		internal static RecurrenceDayOfMonth GetRecurrenceDayOfMonth(Infragistics.WebUI.Shared.SmartDate date)
		{
			Infragistics.WebUI.Shared.SmartDate monthStart = new Infragistics.WebUI.Shared.SmartDate(
				date.Year,
				date.Month,
				1,
				0,
				0,
				0);

			int i;

			// Find the nearest date of the same type.
			for (i = 1 ; i <= 7 ; i++)
			{
				if (monthStart.DayOfWeek == date.DayOfWeek)
				{
					break;
				}
				else
				{
					monthStart = monthStart.AddDays(1);
				}
			}

			if (monthStart.Date == date.Date)
			{
				return RecurrenceDayOfMonth.First;
			}
			else
			{
				Infragistics.WebUI.Shared.SmartDate adjusted = monthStart.Date.AddDays(7);

				// If a week later is already in the next month, date must be the last such
				// weekday.
				if (adjusted.Month != date.Month)
				{
					return RecurrenceDayOfMonth.Last;
				}

				if (adjusted == date.Date)
				{
					return RecurrenceDayOfMonth.Second;
				}
				else
				{
					adjusted = monthStart.Date.AddDays(14);

					if (adjusted.Month != date.Month)
					{
						return RecurrenceDayOfMonth.Last;
					}

					if (adjusted == date.Date)
					{
						return RecurrenceDayOfMonth.Third;
					}
					else
					{
						adjusted = monthStart.Date.AddDays(21);

						if (adjusted.Month != date.Month)
						{
							return RecurrenceDayOfMonth.Last;
						}

						if (adjusted == date.Date)
						{
							return RecurrenceDayOfMonth.Fourth;
						}
						else
						{
							// Anything past the fourth, which is the fifth, counts as Last.
							return RecurrenceDayOfMonth.Last;
						}
					}
				}
			}
		}

		private static bool IsFormattable(double value, out string formatSpecifier)
		{
			formatSpecifier = "f0";
			bool retVal = false;

			// Values below 1 are never formatted in this unit, so the caller moves on to a smaller
			// one.
			if (value < 1)
				return retVal;

			if (value % 1 == 0)
			{
				retVal = true;
				formatSpecifier = "f0";
			}
			else if (value % 0.5 == 0)
			{
				retVal = true;
				formatSpecifier = "f1";
			}
			else if (value % 0.25 == 0 || value % 0.75 == 0)
			{
				retVal = true;
				formatSpecifier = "f2";
			}

			return retVal;
		}

		internal static string GetDaysOfWeekMaskAsString(RecurrenceDayOfWeekMask daysOfWeekMask)
		{
			// The special masks are handled first; None is returned as its enum name.
			if (daysOfWeekMask == RecurrenceDayOfWeekMask.None)
				return daysOfWeekMask.ToString();

			if (daysOfWeekMask == RecurrenceDayOfWeekMask.All)
				return "day";

			if (daysOfWeekMask == RecurrenceDayOfWeekMask.AllWeekdays)
				return "weekday";

			if (daysOfWeekMask == RecurrenceDayOfWeekMask.AllWeekendDays)
				return "weekend day";

			System.Text.StringBuilder daysOfWeekMaskAsString = new System.Text.StringBuilder(string.Empty, 100);

			int     cOccurrences = 0;
			int     highestEnum  = 0;
			int     lowestEnum   = 0;

			// Find the maximum and minimum values.
			for (int i = 1 ; i <= (int)RecurrenceDayOfWeekMask.Saturday ; i*= 2)
			{
				if ((daysOfWeekMask & (RecurrenceDayOfWeekMask)i) == (RecurrenceDayOfWeekMask)i)
				{
					cOccurrences++;
					highestEnum = i;

					if (lowestEnum == 0)
					{
						lowestEnum = i;
					}
				}
			}

			// Get the name monikers from the sort
			string[] daysOfWeekArray = Recurrence.DaysOfWeek;
			int      currentDayOfWeek = 0;

			// Concatenate the list.
			for (int i = 1 ; i <= (int)RecurrenceDayOfWeekMask.Saturday; i*= 2)
			{
				if((daysOfWeekMask & (RecurrenceDayOfWeekMask)i) == (RecurrenceDayOfWeekMask)i)
				{
					// The lowest day gets no separator; the highest gets " and " when more than
					// one day is set; for example Monday, Wednesday and Friday gives "Monday,
					// Wednesday and Friday".
					if (i != lowestEnum && i != highestEnum)
					{
						// A ', ' should go in the majority of cases.
						daysOfWeekMaskAsString.Append(", ");
					}
					else if (i == highestEnum && cOccurrences > 1)
					{
						// A ' and ' should go in the rest.
						daysOfWeekMaskAsString.Append(" and ");
					}

					// Append the actual day.
					daysOfWeekMaskAsString.Append(daysOfWeekArray[currentDayOfWeek]);
				}

				// Advance the date.
				currentDayOfWeek++;
			}

			return daysOfWeekMaskAsString.ToString();
		}

		/// <summary [undocumented="true" locamend="true">
		/// Do not call it.  Use Appointment.RecurrenceApi instead.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public void InitializeFromAppointment(Appointment appointment)
        {
            // A recurrence belongs to one activity; assigning a second one throws.
            if (rootActivity != null)
            {
                throw new System.Exception(SR.GetString("LE_Recurrence_CannotAssignToMultipleAppointments"));
            }

            rootActivity = appointment;

			// The times are aligned before the other properties are set up from the appointment.
			this.VerifyRootAppointmentTimes();
			this.InitializePropertyValuesFromRootAppointment();
		}
    }
}
