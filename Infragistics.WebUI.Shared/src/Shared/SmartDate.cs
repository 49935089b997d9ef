using System;
using System.ComponentModel;
using System.Globalization;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// A date and time held by reference, so a value can be absent (null) or empty, with the date
	/// arithmetic of <see cref="DateTime"/>.
	/// </summary>
	[Serializable]
	public class SmartDate : IComparable
	{
		private DateTime value;
		private bool isEmpty;

		/// <summary>The empty date.</summary>
		public static readonly SmartDate Empty = new SmartDate();
		/// <summary>The earliest date.</summary>
		public static readonly SmartDate MinValue = new SmartDate(DateTime.MinValue);
		/// <summary>The latest date.</summary>
		public static readonly SmartDate MaxValue = new SmartDate(DateTime.MaxValue);

		/// <summary>Creates an empty date.</summary>
		public SmartDate()
		{
			this.isEmpty = true;
		}

		/// <summary>Creates the date of the value.</summary>
		public SmartDate(DateTime value)
		{
			this.value = value;
		}

		/// <summary>Creates the date at midnight.</summary>
		public SmartDate(int year, int month, int day) : this(new DateTime(year, month, day))
		{
		}

		/// <summary>Creates the date and time.</summary>
		public SmartDate(int year, int month, int day, int hour, int minute, int second) : this(new DateTime(year, month, day, hour, minute, second))
		{
		}

		/// <summary>Today at midnight, local time.</summary>
		public static SmartDate Today { get { return new SmartDate(DateTime.Today); } }

		/// <summary>The date and time; setting it makes the date not empty.</summary>
		public DateTime Value
		{
			get { return this.value; }
			set { this.value = value; this.isEmpty = false; }
		}

		/// <summary>True for a date that was never given a value.</summary>
		[Browsable(false)]
		public bool IsEmpty { get { return this.isEmpty; } }

		/// <summary>The day of the month; setting it keeps the year, month and time.</summary>
		public int Day
		{
			get { return this.value.Day; }
			set { this.Value = this.value.AddDays(value - this.value.Day); }
		}

		/// <summary>The year.</summary>
		public int Year { get { return this.value.Year; } }
		/// <summary>The month.</summary>
		public int Month { get { return this.value.Month; } }
		/// <summary>The hour.</summary>
		public int Hour { get { return this.value.Hour; } }
		/// <summary>The minute.</summary>
		public int Minute { get { return this.value.Minute; } }
		/// <summary>The day of the week.</summary>
		public DayOfWeek DayOfWeek { get { return this.value.DayOfWeek; } }
		/// <summary>The time since midnight.</summary>
		public TimeSpan TimeOfDay { get { return this.value.TimeOfDay; } }
		/// <summary>The date at midnight.</summary>
		public SmartDate Date { get { return new SmartDate(this.value.Date); } }

		/// <summary>The date plus the span.</summary>
		public SmartDate Add(TimeSpan span) { return new SmartDate(this.value.Add(span)); }
		/// <summary>The date minus the span.</summary>
		public SmartDate Subtract(TimeSpan span) { return new SmartDate(this.value.Subtract(span)); }
		/// <summary>The date plus days.</summary>
		public SmartDate AddDays(double days) { return new SmartDate(this.value.AddDays(days)); }
		/// <summary>The date plus minutes.</summary>
		public SmartDate AddMinutes(double minutes) { return new SmartDate(this.value.AddMinutes(minutes)); }
		/// <summary>The date plus months.</summary>
		public SmartDate AddMonths(int months) { return new SmartDate(this.value.AddMonths(months)); }
		/// <summary>The date plus years.</summary>
		public SmartDate AddYears(int years) { return new SmartDate(this.value.AddYears(years)); }
		/// <summary>The date plus ticks.</summary>
		public SmartDate AddTicks(long ticks) { return new SmartDate(this.value.AddTicks(ticks)); }
		/// <summary>The date in universal time.</summary>
		public SmartDate ToUniversalTime() { return new SmartDate(this.value.ToUniversalTime()); }
		/// <summary>The short date text of the current culture.</summary>
		public string ToShortDateString() { return this.value.ToShortDateString(); }
		/// <summary>The short time text of the current culture.</summary>
		public string ToShortTimeString() { return this.value.ToShortTimeString(); }

		/// <summary>The date's text; "" when empty.</summary>
		public override string ToString()
		{
			return this.isEmpty ? string.Empty : this.value.ToString(CultureInfo.CurrentCulture);
		}

		/// <summary>True for a SmartDate of the same value and emptiness.</summary>
		public override bool Equals(object obj)
		{
			SmartDate other = obj as SmartDate;
			return !ReferenceEquals(other, null) && other.isEmpty == this.isEmpty && other.value == this.value;
		}

		/// <summary>The value's hash.</summary>
		public override int GetHashCode()
		{
			return this.value.GetHashCode();
		}

		/// <summary>Orders by value; null comes first.</summary>
		public int CompareTo(object obj)
		{
			SmartDate other = obj as SmartDate;
			return ReferenceEquals(other, null) ? 1 : this.value.CompareTo(other.value);
		}

		/// <summary>The date plus the span.</summary>
		public static SmartDate operator +(SmartDate date, TimeSpan span) { return date.Add(span); }
		/// <summary>The date minus the span.</summary>
		public static SmartDate operator -(SmartDate date, TimeSpan span) { return date.Subtract(span); }
		/// <summary>The time between two dates.</summary>
		public static TimeSpan operator -(SmartDate a, SmartDate b) { return a.value - b.value; }
		/// <summary>True for two nulls or two dates of the same value and emptiness.</summary>
		public static bool operator ==(SmartDate a, SmartDate b) { return ReferenceEquals(a, b) || (!ReferenceEquals(a, null) && a.Equals(b)); }
		/// <summary>False for two nulls or two dates of the same value and emptiness.</summary>
		public static bool operator !=(SmartDate a, SmartDate b) { return !(a == b); }
		/// <summary>Earlier than.</summary>
		public static bool operator <(SmartDate a, SmartDate b) { return a.value < b.value; }
		/// <summary>Earlier than or at.</summary>
		public static bool operator <=(SmartDate a, SmartDate b) { return a.value <= b.value; }
		/// <summary>Later than.</summary>
		public static bool operator >(SmartDate a, SmartDate b) { return a.value > b.value; }
		/// <summary>Later than or at.</summary>
		public static bool operator >=(SmartDate a, SmartDate b) { return a.value >= b.value; }
	}
}
