namespace Infragistics.WebUI.WebSchedule
{
	using System;

	/// <summary>Length of one time slot of the day view (minutes, sent to the client as int).</summary>
	public enum TimeSlotInterval
	{
		FiveMinutes = 5,
		SixMinutes = 6,
		TenMinutes = 10,
		FifteenMinutes = 15,
		ThirtyMinutes = 30,
		SixtyMinutes = 60
	}

	/// <summary>Which time slots carry a label in the day view.</summary>
	public enum TimeSlotLabelType
	{
		Default,
		All,
		Hours
	}

	/// <summary>How the month view shows Saturday and Sunday.</summary>
	public enum WeekendDisplayFormat
	{
		Compressed,
		Full,
		None
	}

	/// <summary>Clock used for the times the views show.</summary>
	public enum TimeDisplayFormat
	{
		Default,
		Time12Hour,
		Time24Hour
	}

	/// <summary>How an activity shows its time to others.</summary>
	public enum ShowTimeAs
	{
		Free,
		Tentative,
		Busy,
		OutOfOffice
	}

	/// <summary>Unit a recurrence repeats in.</summary>
	public enum RecurrencePeriod
	{
		Daily,
		Weekly,
		Monthly,
		Yearly
	}

	/// <summary>Whether an edit applies to an occurrence or the whole series.</summary>
	public enum RecurrenceEditType
	{
		UserSelect,
		Occurrence,
		Series
	}

	/// <summary>An explicit day of month, or a day calculated from an ordinal and a weekday mask.</summary>
	public enum RecurrencePatternType
	{
		Calculated,
		Explicit
	}

	/// <summary>Properties a recurrence takes from its root activity.</summary>
	public enum PropertyIds
	{
		RangeStartDate
	}

	/// <summary>Days of the week, bit n for <see cref="System.DayOfWeek"/> n.</summary>
	[Flags]
	public enum RecurrenceDayOfWeekMask
	{
		None = 0,
		Sunday = 1,
		Monday = 2,
		Tuesday = 4,
		Wednesday = 8,
		Thursday = 16,
		Friday = 32,
		Saturday = 64,
		AllWeekdays = Monday | Tuesday | Wednesday | Thursday | Friday,
		AllWeekendDays = Sunday | Saturday,
		All = AllWeekdays | AllWeekendDays
	}

	/// <summary>
	/// Ordinal of a calculated monthly day; it shares the slot of the explicit day of month, where
	/// a value above 0 is an explicit day.
	/// </summary>
	public enum RecurrenceDayOfMonth
	{
		First = -1,
		Second = -2,
		Third = -3,
		Fourth = -4,
		Last = -5
	}

	/// <summary>Format of the date a <see cref="WebDateChooser"/> shows.</summary>
	public enum DateFormat
	{
		Short,
		Long
	}

	/// <summary>Where the snoozed reminders are kept between requests.</summary>
	internal enum SnoozePersistenceType
	{
		ControlState,
		Cookie
	}

	public partial class WebScheduleInfoClientEvents
	{
		/// <summary>Positions of the client event names, in the order of <c>clientNames</c>.</summary>
		internal enum IndexesToValues
		{
			ActiveDayChanging,
			ActiveDayChanged,
			ActivityAdding,
			ActivityDialogEdit,
			ActivityUpdating,
			ActivityDeleting,
			ActivityDialogOpening,
			ReminderDialogOpening
		}
	}

	public partial class WebMonthViewClientEvents
	{
		/// <summary>Positions of the client event names, in the order of <c>clientNames</c>.</summary>
		internal enum EventIndexes
		{
			Initialize,
			NavigateNext,
			NavigatePrevious,
			Click,
			DblClick,
			MouseDown,
			MouseUp
		}
	}
}
