namespace Infragistics.WebUI.WebSchedule
{
	using System;
	using Infragistics.WebUI.Shared;
	using System.Web.UI;

	/// <summary>
	/// Event arguments for a cancelable change of the active day.
	/// </summary>
	public class ActiveDayChangingEventArgs : CancelableEventArgs
	{
		/// <summary>
		/// Both dates are kept in the control's time zone; the UTC properties convert them each
		/// time they are read.
		/// </summary>
		private SmartDate oldDate;
		private SmartDate newDate;
		private	WebScheduleInfo scheduleInfo;

		/// <summary>
		/// Creates an instance of the ActiveDayChangingEventArgs class.
		/// </summary>
		/// <param name="scheduleInfo">The source scheduleInfo</param>
		/// <param name="oldDate">Old active day in TimeZone</param>
		/// <param name="newDate">New active day in TimeZone</param>
		public ActiveDayChangingEventArgs(WebScheduleInfo scheduleInfo, SmartDate oldDate, SmartDate newDate)
		{			
			this.scheduleInfo = scheduleInfo;
			this.oldDate = oldDate;
			this.newDate = newDate;
		}

		/// <summary>
		/// Gets the old active day in the TimeZone.
		/// </summary>
		public SmartDate OldDate
		{
			get { return this.oldDate; }
		}
		
		/// <summary>
		/// Gets the new active day in the TimeZone.
		/// </summary>
		public SmartDate NewDate
		{
			get { return this.newDate; }
		}

		/// <summary>
		/// Gets the old active day in UTC timezone.
		/// </summary>
		public SmartDate OldDateUTC
		{
			get 
			{ 
				// Without a schedule there is no time zone to convert from, so the stored date is
				// returned unchanged.
				if (this.scheduleInfo != null)
					return this.scheduleInfo.ConvertTimeZoneTimeToUtc(this.oldDate); 
				else
					return this.oldDate;
			}
		}

		/// <summary>
		/// Gets the new active day in UTC timezone.
		/// </summary>
		public SmartDate NewDateUTC
		{
			get 
			{ 
				if (this.scheduleInfo != null)
					return this.scheduleInfo.ConvertTimeZoneTimeToUtc(this.newDate); 
				else
					return this.newDate;
			}
		}
	}
}
