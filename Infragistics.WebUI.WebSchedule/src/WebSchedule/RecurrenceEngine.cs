namespace Infragistics.WebUI.WebSchedule
{
	using System;
	using System.Collections;
	using Infragistics.WebUI.Shared;

	/// <summary>
	/// Lists the occurrences of a recurrence's pattern that fall in a window, whatever the
	/// recurrence's end (callers that count up to an end pass it as the window's end, see
	/// <see cref="IsBeforeEnd"/>): each <see cref="Current"/> is an occurrence's start in UTC. Dates
	/// are worked out in the zone the pattern is kept in (the schedule's zone for daily and weekly
	/// patterns, the recurrence's offset for the others). A window ending at midnight takes in that
	/// whole day. Enumerating starts again from the window's start.
	/// </summary>
	public abstract class RecurrenceEngine : IEnumerable, IEnumerator
	{
		protected Recurrence recurrence;
		protected FrameInterval frameInterval;
		// The pattern's start day and time of day in its zone.
		protected SmartDate startDate;
		protected TimeSpan startTime;
		private TimeSpan offset;
		private SmartDate cursor;
		private SmartDate current;

		protected RecurrenceEngine(Recurrence recurrence, FrameInterval frameInterval)
		{
			this.recurrence = recurrence;
			this.frameInterval = frameInterval;
			bool scheduleZone = recurrence.Period == RecurrencePeriod.Daily || recurrence.Period == RecurrencePeriod.Weekly;
			if (scheduleZone && recurrence.ScheduleInfo != null)
				this.offset = recurrence.ScheduleInfo.TimeZoneOffsetResolved();
			else
				this.offset = recurrence.UtcOffset;
			SmartDate start = recurrence.RootActivity.StartDateTimeUtc.Add(this.offset);
			this.startDate = start.Date;
			this.startTime = start.TimeOfDay;
			this.Reset();
		}

		/// <summary>The engine of the recurrence's period.</summary>
		public static RecurrenceEngine RecurrenceEngineFactory(Recurrence recurrence, FrameInterval frameInterval)
		{
			switch (recurrence.Period)
			{
				case RecurrencePeriod.Daily:
					return new DailyRecurrenceEngine(recurrence, frameInterval);
				case RecurrencePeriod.Weekly:
					return new WeeklyRecurrenceEngine(recurrence, frameInterval);
				case RecurrencePeriod.Monthly:
					return new MonthlyRecurrenceEngine(recurrence, frameInterval);
				default:
					return new YearlyRecurrenceEngine(recurrence, frameInterval);
			}
		}

		/// <summary>The first occurrence day on or after the day given, in the pattern's zone; null when none is left.</summary>
		protected abstract SmartDate NextDate(SmartDate from);

		/// <summary>The start in UTC of the current occurrence.</summary>
		public SmartDate Current
		{
			get { return this.current; }
		}

		object IEnumerator.Current
		{
			get { return this.current; }
		}

		public bool MoveNext()
		{
			if (this.cursor == null)
				return false;
			SmartDate day = this.NextDate(this.cursor);
			if (day == null || day.Year >= SmartDate.MaxValue.Year - 1)
				return this.Stop();
			SmartDate start = day.Add(this.startTime);
			SmartDate startUtc = start.Subtract(this.offset);
			if (!IsWithin(start, this.frameInterval.EndDate))
				return this.Stop();
			this.current = startUtc;
			this.cursor = day.AddDays(1);
			return true;
		}

		// Whether a start is not past an end; an end at midnight stands for its whole day.
		private static bool IsWithin(SmartDate start, SmartDate end)
		{
			return end.TimeOfDay == TimeSpan.Zero ? start.Date <= end : start <= end;
		}

		/// <summary>Whether an occurrence starting at the UTC time is not past the recurrence's end.</summary>
		public bool IsBeforeEnd(SmartDate startUtc)
		{
			SmartDate end = this.recurrence.EndDateUtc;
			if (end == null || end.IsEmpty || end.Date == SmartDate.MaxValue.Date)
				return true;
			return IsWithin(startUtc.Add(this.offset), end.Add(this.offset));
		}

		private bool Stop()
		{
			this.cursor = null;
			this.current = null;
			return false;
		}

		public void Reset()
		{
			SmartDate frameStart = this.frameInterval.StartDate;
			this.cursor = frameStart != null && frameStart.Date > this.startDate ? frameStart.Date : this.startDate;
			this.current = null;
		}

		public IEnumerator GetEnumerator()
		{
			this.Reset();
			return this;
		}

		/// <summary>Whether a day's weekday is in the mask.</summary>
		protected static bool InMask(SmartDate day, RecurrenceDayOfWeekMask mask)
		{
			return (mask & Recurrence.GetDayOfWeekMaskFromDayOfWeek(day.DayOfWeek)) != 0;
		}

		/// <summary>
		/// The day of a month a pattern names: a positive ordinal is the day itself (the month's last
		/// day when the month is shorter); First to Fourth and Last pick among the days whose weekday
		/// is in the mask (every day for an empty mask); 0 is the pattern's own start day.
		/// </summary>
		public SmartDate IdoToDate(RecurrenceDayOfMonth ido, RecurrenceDayOfWeekMask mask, int month, int year)
		{
			int days = DateTime.DaysInMonth(year, month);
			int ordinal = (int)ido;
			if (ordinal == 0)
				ordinal = this.startDate.Day;
			if (ordinal > 0)
				return new SmartDate(year, month, Math.Min(ordinal, days));
			if (mask == RecurrenceDayOfWeekMask.None)
				mask = RecurrenceDayOfWeekMask.All;
			ArrayList matches = new ArrayList();
			for (int day = 1; day <= days; day++)
			{
				SmartDate date = new SmartDate(year, month, day);
				if (InMask(date, mask))
					matches.Add(date);
			}
			if (ido == RecurrenceDayOfMonth.Last)
				return (SmartDate)matches[matches.Count - 1];
			int index = Math.Min(-ordinal - 1, matches.Count - 1);
			return (SmartDate)matches[index];
		}

		/// <summary>The pattern's day in a month: explicit, or by ordinal and weekday mask.</summary>
		protected SmartDate DayInMonth(int month, int year)
		{
			return this.IdoToDate((RecurrenceDayOfMonth)this.recurrence.DayOfMonth, this.recurrence.DayOfWeekMask, month, year);
		}

		/// <summary>Whether the search may stop: the day is past the window.</summary>
		protected bool PastEnd(SmartDate day)
		{
			return day.Year >= SmartDate.MaxValue.Year - 1 || day > this.frameInterval.EndDate.AddDays(1);
		}
	}

	/// <summary>Every n-th day from the start, or each day of the weekday mask.</summary>
	public class DailyRecurrenceEngine : RecurrenceEngine
	{
		public DailyRecurrenceEngine(Recurrence recurrence, FrameInterval frameInterval) : base(recurrence, frameInterval)
		{
		}

		protected override SmartDate NextDate(SmartDate from)
		{
			RecurrenceDayOfWeekMask mask = this.recurrence.DayOfWeekMask;
			if (mask == RecurrenceDayOfWeekMask.None || mask == RecurrenceDayOfWeekMask.All)
			{
				int step = this.recurrence.PeriodMultiple;
				int days = (from - this.startDate).Days;
				int periods = (days + step - 1) / step;
				return this.startDate.AddDays((double)periods * step);
			}
			for (SmartDate day = from; !this.PastEnd(day); day = day.AddDays(1))
				if (InMask(day, mask))
					return day;
			return null;
		}
	}

	/// <summary>The mask's weekdays (the start's weekday for none) of every n-th week from the start's week.</summary>
	public class WeeklyRecurrenceEngine : RecurrenceEngine
	{
		private SmartDate firstWeek;

		public WeeklyRecurrenceEngine(Recurrence recurrence, FrameInterval frameInterval) : base(recurrence, frameInterval)
		{
			this.firstWeek = this.WeekStart(this.startDate);
		}

		private SmartDate WeekStart(SmartDate day)
		{
			DayOfWeek first = this.recurrence.ScheduleInfo != null ? this.recurrence.ScheduleInfo.FirstDayOfWeekResolved : DayOfWeek.Sunday;
			int back = ((int)day.DayOfWeek - (int)first + 7) % 7;
			return day.AddDays(-back);
		}

		protected override SmartDate NextDate(SmartDate from)
		{
			RecurrenceDayOfWeekMask mask = this.recurrence.DayOfWeekMask;
			if (mask == RecurrenceDayOfWeekMask.None)
				mask = Recurrence.GetDayOfWeekMaskFromDayOfWeek(this.startDate.DayOfWeek);
			int step = this.recurrence.PeriodMultiple;
			for (SmartDate day = from; !this.PastEnd(day); day = day.AddDays(1))
			{
				int week = (this.WeekStart(day) - this.firstWeek).Days / 7;
				if (week % step != 0)
				{
					// Skip to the first day of the next week that counts.
					day = this.WeekStart(day).AddDays(7 * (step - week % step) - 1);
					continue;
				}
				if (InMask(day, mask))
					return day;
			}
			return null;
		}
	}

	/// <summary>The pattern's day of every n-th month from the start's month.</summary>
	public class MonthlyRecurrenceEngine : RecurrenceEngine
	{
		public MonthlyRecurrenceEngine(Recurrence recurrence, FrameInterval frameInterval) : base(recurrence, frameInterval)
		{
		}

		protected override SmartDate NextDate(SmartDate from)
		{
			int step = this.recurrence.PeriodMultiple;
			SmartDate month = new SmartDate(this.startDate.Year, this.startDate.Month, 1);
			int skip = ((from.Year - month.Year) * 12 + from.Month - month.Month) / step;
			if (skip > 0)
				month = month.AddMonths(skip * step);
			for (; !this.PastEnd(month); month = month.AddMonths(step))
			{
				SmartDate day = this.DayInMonth(month.Month, month.Year);
				if (day >= from && day >= this.startDate)
					return day;
			}
			return null;
		}
	}

	/// <summary>The pattern's day in its month of every n-th year from the start's year.</summary>
	public class YearlyRecurrenceEngine : RecurrenceEngine
	{
		public YearlyRecurrenceEngine(Recurrence recurrence, FrameInterval frameInterval) : base(recurrence, frameInterval)
		{
		}

		protected override SmartDate NextDate(SmartDate from)
		{
			int step = this.recurrence.PeriodMultiple;
			int monthOfYear = this.recurrence.MonthOfYear > 0 ? this.recurrence.MonthOfYear : this.startDate.Month;
			int year = this.startDate.Year;
			if (from.Year > year)
				year += (from.Year - year) / step * step;
			for (; !this.PastEnd(new SmartDate(year, 1, 1)); year += step)
			{
				SmartDate day = this.DayInMonth(monthOfYear, year);
				if (day >= from && day >= this.startDate)
					return day;
			}
			return null;
		}
	}
}
