/*
 * Tests appointment recurrences: the occurrences listed per day, how MaxOccurrences and EndDateUtc
 * derive each other, daily, weekly, monthly and yearly patterns, variances, descriptions, and
 * conversion between UTC and the schedule's offset. Helpers build a schedule with a fixed offset,
 * attach a one-hour recurring appointment, and collect occurrence starts day by day through
 * GetActivitiesForDate. Each test sets the invariant culture for the thread and restores the
 * previous culture on Dispose, because the expected dates and descriptions are culture-formatted
 * strings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.WebSchedule;
using Xunit;

namespace Pelvalio.Tests.WebSchedule
{
	/// <summary>Recurrences of appointments: their occurrences, their count and end date, their text and their day masks.</summary>
	public class RecurrenceTests : IDisposable
	{
		/// <summary>
		/// The field initializer runs before the constructor body, so it captures the thread's
		/// culture before the constructor replaces it.
		/// </summary>
		private readonly CultureInfo culture = Thread.CurrentThread.CurrentCulture;

		public RecurrenceTests()
		{
			// Invariant culture fixes the MM/dd/yyyy dates and HH:mm times that the descriptions
			// and date strings are compared against.
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
		}

		public void Dispose()
		{
			Thread.CurrentThread.CurrentCulture = this.culture;
		}

		/// <summary>
		/// Shared with the other schedule tests: a schedule whose local time is UTC plus the given
		/// number of hours.
		/// </summary>
		internal static WebScheduleInfo Schedule(double offsetHours)
		{
			return new WebScheduleInfo { ID = "info", TimeZoneOffset = TimeSpan.FromHours(offsetHours) };
		}

		// A one-hour appointment at the local time given, made recurring.
		internal static Recurrence Recurring(WebScheduleInfo info, SmartDate localStart, RecurrencePeriod period, int every)
		{
			Appointment root = new Appointment(info) { Subject = "Standup", DataKey = "7" };
			root.StartDateTime = localStart;
			root.Duration = TimeSpan.FromHours(1);
			info.Activities.Add(root);
			// The first call creates the recurrence and returns true; a second returns false
			// because one already exists.
			Assert.True(root.CreateRecurrence());
			Assert.False(root.CreateRecurrence());
			root.Recurrence.Period = period;
			root.Recurrence.PeriodMultiple = every;
			return root.Recurrence;
		}

		// The local starts of the occurrences between two local days, as the schedule lists them day by day.
		private static List<string> Occurrences(WebScheduleInfo info, SmartDate from, int days)
		{
			// Each local day is converted to UTC before the query; every activity returned must be
			// an occurrence, never the root appointment itself.
			List<string> starts = new List<string>();
			for (int i = 0; i < days; i++)
				foreach (Activity activity in info.GetActivitiesForDate(null, info.ConvertTimeZoneTimeToUtc(from.AddDays(i))))
				{
					Assert.True(activity.IsOccurrence);
					starts.Add(activity.StartDateTime.Value.ToString("yyyy-MM-dd HH:mm"));
				}
			return starts;
		}

		[Fact]
		public void A_daily_count_sets_the_end_date_and_the_schedule_lists_that_many_occurrences()
		{
			WebScheduleInfo info = Schedule(0);
			// Every 2 days from Monday 6 March at 09:00 with 4 occurrences gives 6, 8, 10 and 12
			// March, so the end date is 12 March.
			Recurrence every2Days = Recurring(info, new SmartDate(2006, 3, 6, 9, 0, 0), RecurrencePeriod.Daily, 2);
			every2Days.MaxOccurrences = 4;
			Assert.Equal(new SmartDate(2006, 3, 12), every2Days.EndDateUtc);
			Assert.Equal(4, every2Days.MaxOccurrences);
			Assert.Equal(new[] { "2006-03-06 09:00", "2006-03-08 09:00", "2006-03-10 09:00", "2006-03-12 09:00" },
				Occurrences(info, new SmartDate(2006, 3, 1), 20));

			// Every weekday: the engine counts, skipping the weekend.
			every2Days.PeriodMultiple = 1;
			// Weekdays only from Monday 6 March: 6, 7, 8, 9 and 10 March are five occurrences, and
			// the sixth is Monday 13 March at 09:00.
			every2Days.DayOfWeekMask = RecurrenceDayOfWeekMask.AllWeekdays;
			every2Days.MaxOccurrences = 6;
			Assert.Equal(new SmartDate(2006, 3, 13, 9, 0, 0), every2Days.EndDateUtc);
			Assert.Equal(6, every2Days.MaxOccurrences);
			Assert.Equal(6, Occurrences(info, new SmartDate(2006, 3, 1), 30).Count);
		}

		[Fact]
		public void A_weekly_pattern_repeats_its_weekdays_every_nth_week_up_to_its_end_date()
		{
			WebScheduleInfo info = Schedule(0);
			info.FirstDayOfWeek = Infragistics.WebUI.WebSchedule.FirstDayOfWeek.Monday;
			// Every second week on Monday and Wednesday from 6 March gives the weeks of 6 March,
			// 20 March and 3 April; the end date of Wednesday 5 April is included.
			Recurrence weekly = Recurring(info, new SmartDate(2006, 3, 6, 9, 0, 0), RecurrencePeriod.Weekly, 2);
			weekly.DayOfWeekMask = RecurrenceDayOfWeekMask.Monday | RecurrenceDayOfWeekMask.Wednesday;
			weekly.EndDateUtc = new SmartDate(2006, 4, 5);
			Assert.Equal(new[] { "2006-03-06 09:00", "2006-03-08 09:00", "2006-03-20 09:00", "2006-03-22 09:00", "2006-04-03 09:00", "2006-04-05 09:00" },
				Occurrences(info, new SmartDate(2006, 3, 1), 60));
			// Setting the end date derives the count: six occurrences up to 5 April.
			Assert.Equal(6, weekly.MaxOccurrences);

			weekly.MaxOccurrences = 3;
			// Three occurrences are 6, 8 and 20 March, so the end moves to 20 March at 09:00.
			Assert.Equal(new SmartDate(2006, 3, 20, 9, 0, 0), weekly.EndDateUtc);
			// An end before the start is refused.
			Assert.Throws<ArgumentException>(() => weekly.EndDateUtc = new SmartDate(2006, 3, 1));
		}

		[Fact]
		public void A_monthly_pattern_takes_an_explicit_day_or_an_ordinal_weekday()
		{
			WebScheduleInfo info = Schedule(0);
			// Day 31 of each month from 31 January: February has no 31st, so the count of 3 ends
			// on 31 March.
			Recurrence explicitDay = Recurring(info, new SmartDate(2006, 1, 31, 9, 0, 0), RecurrencePeriod.Monthly, 1);
			explicitDay.DayOfMonth = 31;
			explicitDay.MaxOccurrences = 3;
			Assert.Equal(new SmartDate(2006, 3, 31, 9, 0, 0), explicitDay.EndDateUtc);
			// A short month takes its last day.
			Assert.Equal(new[] { "2006-01-31 09:00", "2006-02-28 09:00", "2006-03-31 09:00" }, Occurrences(info, new SmartDate(2006, 1, 1), 100));

			// A separate schedule keeps the first recurrence's occurrences out of this listing.
			WebScheduleInfo other = Schedule(0);
			// 10 January 2006 is the second Tuesday; February and March each begin on a Wednesday,
			// so their second Tuesdays fall on the 14th.
			Recurrence secondTuesday = Recurring(other, new SmartDate(2006, 1, 10, 9, 0, 0), RecurrencePeriod.Monthly, 1);
			secondTuesday.RecurrenceDayOfMonth = RecurrenceDayOfMonth.Second;
			secondTuesday.DayOfWeekMask = RecurrenceDayOfWeekMask.Tuesday;
			secondTuesday.MaxOccurrences = 3;
			Assert.Equal(new SmartDate(2006, 3, 14, 9, 0, 0), secondTuesday.EndDateUtc);
			Assert.Equal(3, secondTuesday.MaxOccurrences);
			Assert.Equal(new[] { "2006-01-10 09:00", "2006-02-14 09:00", "2006-03-14 09:00" }, Occurrences(other, new SmartDate(2006, 1, 1), 100));
		}

		[Fact]
		public void A_yearly_pattern_repeats_in_its_month()
		{
			WebScheduleInfo info = Schedule(0);
			// The last Friday of May is 26 May 2006, 25 May 2007 and 30 May 2008 before the end
			// date of 31 December 2008, so the count is 3.
			Recurrence lastFriday = Recurring(info, new SmartDate(2006, 5, 26, 9, 0, 0), RecurrencePeriod.Yearly, 1);
			lastFriday.MonthOfYear = 5;
			lastFriday.RecurrenceDayOfMonth = RecurrenceDayOfMonth.Last;
			lastFriday.DayOfWeekMask = RecurrenceDayOfWeekMask.Friday;
			lastFriday.EndDateUtc = new SmartDate(2008, 12, 31);
			Assert.Equal(3, lastFriday.MaxOccurrences);
			List<string> starts = new List<string>();
			// The engine walks the pattern over a 2006 to 2010 window, which is why a 2009 date
			// appears though it lies past the recurrence's end.
			RecurrenceEngine engine = RecurrenceEngine.RecurrenceEngineFactory(lastFriday, new FrameInterval(info, new SmartDate(2006, 1, 1), new SmartDate(2010, 1, 1)));
			// The engine lists the pattern in the window; the recurrence's end is checked apart.
			foreach (SmartDate start in engine)
				starts.Add(start.Value.ToString("yyyy-MM-dd") + (engine.IsBeforeEnd(start) ? "" : " after the end"));
			Assert.Equal(new[] { "2006-05-26", "2007-05-25", "2008-05-30", "2009-05-29 after the end" }, starts);
		}

		[Fact]
		public void A_variance_replaces_its_occurrence()
		{
			WebScheduleInfo info = Schedule(0);
			Recurrence daily = Recurring(info, new SmartDate(2006, 3, 6, 9, 0, 0), RecurrencePeriod.Daily, 1);
			daily.MaxOccurrences = 3;
			// The variance is keyed by the original start of 7 March at 09:00 and moves that
			// occurrence to 15:00.
			AppointmentVariance moved = (AppointmentVariance)daily.RootActivity.CreateVariance(new SmartDate(2006, 3, 7, 9, 0, 0), new SmartDate(2006, 3, 7, 15, 0, 0));
			// Variances are looked up by the occurrence's original start; a start without a
			// variance gives null.
			Assert.Same(moved, daily.Variances[new SmartDate(2006, 3, 7, 9, 0, 0)]);
			Assert.Null(daily.Variances[new SmartDate(2006, 3, 8, 9, 0, 0)]);
			// A variance cannot itself create a variance.
			Assert.Throws<InvalidOperationException>(() => moved.CreateVariance(null, null));

			List<string> subjects = new List<string>();
			foreach (Activity activity in info.GetActivitiesForDate(null, new SmartDate(2006, 3, 7)))
				subjects.Add(activity.StartDateTime.Value.ToString("HH:mm") + (activity.IsVariance ? " variance" : " occurrence"));
			// On 7 March only the moved variance is listed; the 09:00 occurrence it replaces is
			// not.
			Assert.Equal(new[] { "15:00 variance" }, subjects);
		}

		[Fact]
		public void The_description_tells_the_pattern_its_range_and_its_times()
		{
			WebScheduleInfo info = Schedule(0);
			Recurrence weekly = Recurring(info, new SmartDate(2006, 3, 6, 9, 0, 0), RecurrencePeriod.Weekly, 2);
			weekly.DayOfWeekMask = RecurrenceDayOfWeekMask.Monday | RecurrenceDayOfWeekMask.Wednesday | RecurrenceDayOfWeekMask.Friday;
			weekly.EndDateUtc = new SmartDate(2006, 3, 31);
			Assert.Equal("Occurs every 2 weeks on Monday, Wednesday and Friday effective 03/06/2006 until 03/31/2006 from 09:00 to 10:00.", weekly.Description);

			// Starting at midnight and lasting exactly one day, the occurrence is whole-day, so
			// the description leaves out the times.
			Recurrence monthly = Recurring(info, new SmartDate(2006, 1, 10, 0, 0, 0), RecurrencePeriod.Monthly, 3);
			monthly.RecurrenceDayOfMonth = RecurrenceDayOfMonth.Second;
			monthly.DayOfWeekMask = RecurrenceDayOfWeekMask.Tuesday;
			monthly.RootActivity.Duration = TimeSpan.FromDays(1);
			Assert.Equal("Occurs the second Tuesday of every 3 months effective 01/10/2006.", monthly.Description);

			// A monthly pattern kept in another offset says so; a long one tells its length.
			monthly.UtcOffset = TimeSpan.FromHours(-5);
			// 14:00 UTC at an offset of -5 hours is 09:00 in the recurrence's zone, and 36 hours
			// is written as 1.5 days.
			monthly.RootActivity.StartDateTimeUtc = new SmartDate(2006, 1, 10, 14, 0, 0);
			monthly.RootActivity.Duration = TimeSpan.FromHours(36);
			Assert.Equal("Occurs the second Tuesday of every 3 months effective 01/10/2006 from 09:00 for 1.5 days (UTC -05:00).", monthly.Description);
		}

		[Fact]
		public void Start_and_end_convert_between_utc_and_the_schedule_zone_and_the_day_mask_follows()
		{
			WebScheduleInfo info = Schedule(3);
			Appointment late = new Appointment(info);
			// At +3 hours, 01:30:45 local is 22:30 UTC the day before; the seconds are dropped.
			late.StartDateTime = new SmartDate(2006, 3, 6, 1, 30, 45);
			Assert.Equal(new SmartDate(2006, 3, 5, 22, 30, 0), late.StartDateTimeUtc);
			// An end of 03:00 local after a 01:30 start gives 90 minutes and an end of 00:00 UTC.
			late.EndDateTime = new SmartDate(2006, 3, 6, 3, 0, 0);
			Assert.Equal(TimeSpan.FromMinutes(90), late.Duration);
			Assert.Equal(new SmartDate(2006, 3, 6, 0, 0, 0), late.EndDateTimeUtc);
			// A start moved later keeps the duration, whichever end was set before it.
			late.StartDateTimeUtc = new SmartDate(2006, 3, 6, 1, 0, 0);
			Assert.Equal(TimeSpan.FromMinutes(90), late.Duration);
			// An end before the start moves the start.
			late.EndDateTimeUtc = new SmartDate(2006, 3, 5, 20, 0, 0);
			Assert.Equal(new SmartDate(2006, 3, 5, 20, 0, 0), late.StartDateTimeUtc);
			// The earlier call left start and end equal, so this end sets the duration to 60
			// minutes, and the later start keeps those 60 minutes.
			late.EndDateTimeUtc = new SmartDate(2006, 3, 5, 21, 0, 0);
			late.StartDateTimeUtc = new SmartDate(2006, 3, 5, 22, 0, 0);
			Assert.Equal(TimeSpan.FromMinutes(60), late.Duration);

			// Monday 01:30 local is Sunday in UTC: the mask is stored a day earlier and read back as set.
			Recurrence weekly = Recurring(info, new SmartDate(2006, 3, 6, 1, 30, 0), RecurrencePeriod.Weekly, 1);
			// The start is 22:30 UTC on Sunday, so each local day is stored one day earlier:
			// Monday becomes Sunday and Sunday becomes Saturday.
			weekly.DayOfWeekMask = RecurrenceDayOfWeekMask.Monday | RecurrenceDayOfWeekMask.Sunday;
			Assert.Equal(RecurrenceDayOfWeekMask.Sunday | RecurrenceDayOfWeekMask.Saturday, weekly.DayOfWeekMaskUtc);
			Assert.Equal(RecurrenceDayOfWeekMask.Monday | RecurrenceDayOfWeekMask.Sunday, weekly.DayOfWeekMask);
			weekly.MaxOccurrences = 2;
			// With two occurrences, the local starts are Monday 6 March and Sunday 12 March, the
			// days set in local terms.
			Assert.Equal(new[] { "2006-03-06 01:30", "2006-03-12 01:30" }, Occurrences(info, new SmartDate(2006, 3, 1), 20));

			// Sunday 01:30 local is Saturday in UTC, across the end of the week.
			Recurrence sunday = Recurring(info, new SmartDate(2006, 3, 5, 1, 30, 0), RecurrencePeriod.Weekly, 1);
			sunday.DayOfWeekMask = RecurrenceDayOfWeekMask.Monday | RecurrenceDayOfWeekMask.Sunday;
			Assert.Equal(RecurrenceDayOfWeekMask.Sunday | RecurrenceDayOfWeekMask.Saturday, sunday.DayOfWeekMaskUtc);
		}
	}
}
