namespace Infragistics.WebUI.WebSchedule
{
	using System;
	using Infragistics.WebUI.Shared;

	/// <summary>
	/// Event arguments for a completed change of the active day.
	/// </summary>
	public class ActiveDayChangedEventArgs : EventArgs
	{
		private SmartDate newDate;

		/// <summary>
		/// Creates an instance of the ActiveDayChangedEventArgs class.
		/// </summary>
		/// <param name="newDate">New active day in TimeZone</param>
		public ActiveDayChangedEventArgs(SmartDate newDate)
		{			
			// This date is in the control's time zone, not UTC.
			this.newDate = newDate;
		}

		/// <summary>
		/// Gets the new active day in the TimeZone.
		/// </summary>
		public SmartDate NewDate
		{
			get { return this.newDate; }
		}
	}
}
