namespace Infragistics.WebUI.WebSchedule
{
	/// <summary>
	/// Specifies the first day of the week.
	/// </summary>
	public enum FirstDayOfWeek
	{
		/// <summary>
		/// The first day of the week is Sunday.
		/// </summary>
		Sunday = 0,
		/// <summary>
		/// The first day of the week is Monday.
		/// </summary>
		Monday = 1,
		/// <summary>
		/// The first day of the week is Tuesday.
		/// </summary>
		Tuesday = 2,
		/// <summary>
		/// The first day of the week is Wednesday.
		/// </summary>
		Wednesday = 3,
		/// <summary>
		/// The first day of the week is Thursday.
		/// </summary>
		Thursday = 4,

		/// <summary>
		/// The first day of the week is Friday.
		/// </summary>
		Friday = 5,

		/// <summary>
		/// The first day of the week is Saturday.
		/// </summary>
		Saturday = 6,
		
		/// <summary>
		/// The first day of the week is determined by the current Culture settings.
		/// </summary>
		Default = 7
	}

	/// <summary>
	/// Specifies the type of document for which the object provides information.
	/// </summary>
	public enum DocType
	{
		/// <summary>
		/// Not set. It selects the type automatically based on controls's markup.
		/// </summary>
		NotSet = 0,

		/// <summary>
		/// Document is HTML for 3.X rendering browsers
		/// </summary>
		HTML = 1,

		/// <summary>
		/// Document is XHTML
		/// </summary>
		XHTML = 2
	
	}


	/// <summary>
	/// Specifies the way in which the Web Schedule will synchronize the ActiveDay on the client.
	/// </summary>
	public enum ActiveDayClientSynchronization
	{
		/// <summary>
		/// Always do active day synchronization
		/// </summary>
		Always,
		/// <summary>
		/// No do syncronization.
		/// </summary>
		None
	}

	/// <summary>
	/// Determines when days of the week are displayed in the Calendar.
	/// </summary>
	public enum DayNamesVisibility
	{
		/// <summary>
		/// Day names are always visible
		/// </summary>
		AllDays,
		/// <summary>
		/// Day names are visible only for weekday columns ("WorkWeek")
		/// </summary>
		WeekDays,
		/// <summary>
		/// Day names are not displayed at all
		/// </summary>
		None
	}

	/// <summary>
	/// Specifies the unit of time to show in the column headers of the DayView.
	/// </summary>
	public enum DisplayIntervalUnits
	{
		/// <summary>
		/// One header per minute.
		/// </summary>
		Minutes,
		/// <summary>
		/// One header per hour.
		/// </summary>
		Hours,
		/// <summary>
		/// One header per day.
		/// </summary>
		Days,
		/// <summary>
		/// One header per month (calculation is 30 days). 
		/// </summary>
		Months
	}

	/// <summary>
	/// Specifies what activities are being rendered in the WebSchedule control.
	/// </summary>
	public enum ActivityKind
	{
		/// <summary>
		/// StandaloneActivities = 0 
		/// </summary>
		StandAlone			=	 0,
		/// <summary>
		/// RecurrenceRoot = 1
		/// </summary>
		RecurrenceRoot		=	 1,
		/// <summary>
		/// RecurrenceOccurrence = 2
		/// </summary>
		Occurrence			=	 2,
		/// <summary>
		/// RecurrenceVariance = 3
		/// </summary>
		Variance			=	 3
		
	}

	/// <summary>
	/// Specifies the status of the activity being rendered in the WebSchedule control.
	/// </summary>
	public enum ActivityStatus
	{
		/// <summary>
		/// Deleted = -1
		/// </summary>
		Deleted				=	-1,
		/// <summary>
		/// Normal = 0
		/// </summary>
		Normal				=	 0,
		/// <summary>
		/// Expired = 3
		/// </summary>
		Expired				=	 3
	}

	/// <summary>
	/// Values start at 1.
	/// </summary>
	internal enum ImageCssTypes
	{
		MonthHeader = 1,
		TodayHeader = 2
	}

	/// <summary>
	/// Specifies the relative importance of this activity.
	/// </summary>
	public enum Importance
	{
		/// <summary>
		/// Declaration order gives Low = 0, Normal = 1, High = 2.
		/// </summary>
		Low,
		Normal,
		High
	}

	/// <summary>
	/// Specifies how the header is being drawn in the MonthView.
	/// </summary>
	public enum MonthHeaderCaptionStyle
	{
		/// <summary>
		/// Shows the short description of the month in the header.
		/// </summary>
		ShortDescription,
		/// <summary>
		/// Shows the long description of the month in the header.
		/// </summary>
		LongDescription
	}

	internal enum ImageTypes
	{
		Reminder,
		PrevButton,
		NextButton,
		Recurrence,
		Variance,
		/// <summary>
		/// Must stay last: its value equals the number of image types before it, and it can size
		/// arrays indexed by ImageTypes.
		/// </summary>
		CountOfImages		
	}

	/// <summary>
	/// Specifies the animated rate at with an update will occur.
	/// </summary>
	public enum AnimationRate
	{
		/// <summary>
		/// None animation
		/// </summary>
		None = 0,
		/// <summary>
		/// Accelerate in animation
		/// </summary>
		Accelerate = 1,
		/// <summary>
		/// Decelerate in animation
		/// </summary>
		Decelerate = 2,
		/// <summary>
		/// Accel Decel animation
		/// </summary>
		AccelDecel = 3,
		/// <summary>
		/// Linear animation
		/// </summary>
		Linear = 4
	}
}
