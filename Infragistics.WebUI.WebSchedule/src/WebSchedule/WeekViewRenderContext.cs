using System;
using System.Collections;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.WebSchedule
{
	/// <summary>
	/// Holds the per-render state of a week view: the first shown date, the active day, the day
	/// header format and the computed row height. It also serves as a comparer of DateTime values.
	/// </summary>
	internal class WeekViewRenderContext : RenderContextBase, IComparer
	{
		internal SmartDate firstDate;
		internal string dayFormat;
		internal DateTime activeDay;
		private bool section508Compliant;
		internal int rowHeight = 0;
		internal int designTimeRow = -1; //default value
		internal bool isWeekend; // to store IsWeekend result for dates => avoid one more calculation when rendering

		internal WeekViewRenderContext(WebWeekView view, WebWeekViewRenderer renderer)
		{
			base.View = view;
			base.Renderer = renderer;
			// First day of a week depends on the Culture settings (WebScheduleInfo.FirstDayOfWeekResolved property)
			// and may be different from the default value of the WebScheduleInfo.FirstDayOfWeek - Sunday
			this.activeDay = view.WebScheduleInfo.ConvertUtcToTimeZoneTime(view.WebScheduleInfo.ActiveDayUtc).Value.Date;
			// FirstDayOfWeek.Default (7) is replaced by the resolved value, and 0 (Sunday) is then
			// turned into 1. So the computed week never starts on Sunday.
			double dayOfWeek = (double)view.WebScheduleInfo.FirstDayOfWeek;
			double activeDayOfWeek = (double)this.activeDay.DayOfWeek;
			if (dayOfWeek == (double)FirstDayOfWeek.Default)
				dayOfWeek = (int)view.WebScheduleInfo.FirstDayOfWeekResolved;
			if (dayOfWeek == 0)
				dayOfWeek = 1;

			this.firstDate = new SmartDate(this.activeDay);	
			// Steps back to the week start. For example, a Wednesday (3) with Monday (1) as first
			// day goes back 2 days, and a Sunday (0) goes back 7 - (1 - 0) = 6 days to the
			// previous Monday. A day equal to the first day is left as is.
			if( activeDayOfWeek > dayOfWeek)
				this.firstDate = firstDate.AddDays( -(activeDayOfWeek - dayOfWeek));
			else if( activeDayOfWeek < dayOfWeek )
				this.firstDate = firstDate.AddDays( -( 7 - ( dayOfWeek - activeDayOfWeek )));

			// Both halves of this test reduce to: in design mode, the active day equals today.
			if( this.View.IsDesignMode &&
				( ( this.activeDay == this.firstDate.Value && this.activeDay == view.WebScheduleInfo.UtcToday.Value.Date ) ||
				  ( this.activeDay != this.firstDate.Value && this.activeDay == view.WebScheduleInfo.UtcToday.Value.Date ) ) )
				if( this.activeDay == this.firstDate.Value ) // Designer check for invalid ActiveDay value.
					this.activeDay = this.firstDate.AddDays( 1 ).Value;
				else
					this.activeDay = this.firstDate.Value;


			// The time pattern is reset on every render; an empty format string falls back to the
			// default time display pattern.
			this.View.timePatternToLower = false;
			this.View.timePattern = this.View.TimeLabelFormatString;
			if ( this.View.timePattern.Length == 0 )
				this.View.InitTimePattern(TimeDisplayFormat.Default);

			this.dayFormat = this.View.DayHeaderFormatString;
			// An empty day header format falls back to the culture's long date pattern without the
			// year.
			if (this.dayFormat.Length == 0)
				this.dayFormat = WebScheduleInfo.LongDatePatternWithNoYear(this.View.CultureInfoResolved);

			this.section508Compliant = this.View.Section508Compliant;
		}
		#region Public properties
		public SmartDate FirstDate{ get {return this.firstDate;} }
		public WebWeekView View{ get { return base.View as WebWeekView;} set { base.View = value;} }
		internal WebWeekViewRenderer Renderer{ get { return base.Renderer as WebWeekViewRenderer;} set { base.Renderer = value;} }
		/// <summary>
		/// The tick difference is divided by 60000 before its sign is taken, so values less than
		/// 60000 ticks apart compare as equal.
		/// </summary>
		int IComparer.Compare(object x, object y)
		{
			return Math.Sign((((DateTime)x).Ticks - ((DateTime)y).Ticks)/60000);
		}
		internal bool Section508Compliant { get { return section508Compliant; } }
		#endregion
	}
}
