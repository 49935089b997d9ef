/*
 * Writes the calendar view's table straight to an HtmlTextWriter instead of building an element
 * tree. RenderContents first calls InitMembers, which sets the view's visible month, first day of
 * the week and activity days; the caption, the day grid, DayClasses and RenderControlProperties
 * all read these values. Styles are registered with rising priorities for each kind of day, and
 * each day cell gets the class names of every kind it belongs to. GetControlProps puts the
 * control's IDs and the view's state and styles into the client object's argument list.
 */
namespace Infragistics.WebUI.WebSchedule
{
	using System;
	using System.Collections;
	using System.Globalization;
	using System.Text;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using Infragistics.WebUI.Shared;
	using Infragistics.WebUI.WebControls;

	/// <summary>
	/// Writes a <see cref="WebCalendarView"/>: the caption with the previous and next month buttons
	/// and the month and year drop-downs, the day names, six weeks from the first day of the week,
	/// and the footer (its template, else the footer text). Days take the styles of their kind:
	/// of another month, weekend, with activities, today and the active day, in that order.
	/// </summary>
	internal class WebCalendarViewRenderer : SmartRenderer
	{
		public WebCalendarViewRenderer(WebCalendarView view) : base(view)
		{
		}

		private WebCalendarView View
		{
			get { return (WebCalendarView)this.smartWebControl; }
		}

		/// <summary>
		/// Sets the view's visible month and first day of the week from its schedule, and the days
		/// of the six visible weeks that hold activities. The active day is left as
		/// <see cref="WebCalendarView.GetValidatedDay"/> set it (MinValue when clamped).
		/// </summary>
		internal void InitMembers()
		{
			WebCalendarView view = this.View;
			WebScheduleInfo info = view.WebScheduleInfo;
			DateTime day = view.GetValidatedDay();
			view.visibleMonth = new DateTime(day.Year, day.Month, 1);
			view.firstDayOfWeek = info.FirstDayOfWeekResolved;
			ArrayList days = new ArrayList();
			// Walks the 42 visible days and keeps those with at least one activity for the active
			// resource, converting each day from the schedule's time zone to UTC before the
			// lookup.
			for (DateTime d = this.FirstVisibleDay(); d < this.FirstVisibleDay().AddDays(42); d = d.AddDays(1))
				if (info.GetActivitiesForDate(info.ActiveResource, info.ConvertTimeZoneTimeToUtc(new SmartDate(d))).Count > 0)
					days.Add(d);
			// These are midnight dates from the same FirstVisibleDay walk as the grid, so
			// DayClasses can match them with Contains.
			view.activityDays = days;
		}

		private DateTime FirstVisibleDay()
		{
			WebCalendarView view = this.View;
			// Steps back to the first day of the week: a month opening on Wednesday (3) with
			// Sunday (0) first goes back (3 − 0 + 7) % 7 = 3 days; a month opening on Sunday with
			// Monday first goes back 6. Adding 7 keeps the remainder from going negative.
			return view.visibleMonth.AddDays(-(((int)view.visibleMonth.DayOfWeek - (int)view.firstDayOfWeek + 7) % 7));
		}

		protected override void InitializeStyles(StyleRepository styles)
		{
			WebCalendarView view = this.View;
			styles.AddStyle(view, view.CaptionHeaderStyle);
			styles.AddStyle(view, view.DayHeaderStyle);
			styles.AddStyle(view, view.DayStyle);
			styles.AddStyle(view, view.FooterStyle);
			styles.AddStyle(view, view.DropDownStyle);
			// The kinds of day override the plain day in this order.
			styles.AddStyle(view, view.OtherMonthDayStyle, 5);
			styles.AddStyle(view, view.WeekendDayStyle, 10);
			styles.AddStyle(view, view.ActivityDayStyle, 15);
			styles.AddStyle(view, view.TodayDayStyle, 20);
			styles.AddStyle(view, view.ActiveDayStyle, 25);
		}

		/// <summary>
		/// Gives internal callers access to the protected style setup.
		/// </summary>
		internal void initStyles(StyleRepository styles)
		{
			this.InitializeStyles(styles);
		}

		/// <summary>The client object's arguments without the trailing comma.</summary>
		internal string GetControlProps()
		{
			ArrayList propertyList = new ArrayList();
			StringBuilder buffer = new StringBuilder();
			// The two IDs lead the list, followed by the view's values and then those of the base
			// class.
			propertyList.Add(this.UniqueID);
			propertyList.Add(this.ClientID);
			this.RenderControlProperties(propertyList, buffer);
			// Drops the last comma written to the buffer, so the arguments end on their last
			// value.
			return buffer.Remove(buffer.ToString().LastIndexOf(','), 1).ToString();
		}

		protected override void RenderControlProperties(ArrayList propertyList, StringBuilder buffer)
		{
			WebCalendarView view = this.View;
			propertyList.Add(view.WebScheduleInfo.ClientID);
			propertyList.Add(view.visibleMonth);
			propertyList.Add(view.activeDay);
			propertyList.Add((int)view.firstDayOfWeek);
			propertyList.Add(view.MinDate);
			propertyList.Add(view.MaxDate);
			propertyList.Add(view.ChangeMonthToDateClicked);
			propertyList.Add(view.DayStyle);
			propertyList.Add(view.OtherMonthDayStyle);
			propertyList.Add(view.WeekendDayStyle);
			propertyList.Add(view.ActivityDayStyle);
			propertyList.Add(view.TodayDayStyle);
			propertyList.Add(view.ActiveDayStyle);
			base.RenderControlProperties(propertyList, buffer);
		}

		public override void RenderContents(HtmlTextWriter writer)
		{
			// Must run first: everything below reads the fields it sets.
			this.InitMembers();
			WebCalendarView view = this.View;
			CultureInfo culture = view.CultureInfoResolved;
			// Today is the date part of the schedule's time-zone now, so it compares equal to the
			// midnight days of the grid.
			DateTime today = view.WebScheduleInfo.TimeZoneNow.Value.Date;
			string id = view.ClientID + "_";
			writer.AddAttribute(HtmlTextWriterAttribute.Id, id + "table");
			writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, view.CellPadding.ToString(CultureInfo.InvariantCulture));
			writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, view.CellSpacing.ToString(CultureInfo.InvariantCulture));
			if (view.BorderCollapse)
				writer.AddStyleAttribute("border-collapse", "collapse");
			writer.RenderBeginTag(HtmlTextWriterTag.Table);

			this.RenderCaption(writer, culture, id);

			DateTime day = this.FirstVisibleDay();
			if (view.DayNamesVisibility != DayNamesVisibility.None)
			{
				string[] names = MonthGridUIElement.DayNames(culture, view.DayNameFormat);
				writer.RenderBeginTag(HtmlTextWriterTag.Tr);
				for (int i = 0; i < 7; i++)
				{
					// Columns start at the first day of the week: with Monday (1) first, column 6
					// is (1 + 6) % 7 = 0, Sunday, which also indexes names.
					DayOfWeek dow = (DayOfWeek)(((int)view.firstDayOfWeek + i) % 7);
					this.RenderStyle(writer, view.DayHeaderStyle);
					writer.RenderBeginTag(HtmlTextWriterTag.Th);
					// Any visibility other than AllDays leaves weekend names blank.
					bool shown = view.DayNamesVisibility == DayNamesVisibility.AllDays || !DayOfWeekHeadersUIElement.IsWeekend(dow);
					writer.Write(shown ? HttpUtility.HtmlEncode(names[(int)dow]) : "&nbsp;");
					writer.RenderEndTag();
				}
				writer.RenderEndTag();
			}

			for (int week = 0; week < 6; week++)
			{
				writer.RenderBeginTag(HtmlTextWriterTag.Tr);
				for (int i = 0; i < 7; i++, day = day.AddDays(1))
				{
					writer.AddAttribute(HtmlTextWriterAttribute.Class, this.DayClasses(day, today));
					writer.AddAttribute("date", TagUIElement.ClientDate(new SmartDate(day)));
					writer.RenderBeginTag(HtmlTextWriterTag.Td);
					writer.Write(day.Day.ToString(culture));
					writer.RenderEndTag();
				}
				writer.RenderEndTag();
			}

			if (view.FooterVisible)
			{
				writer.RenderBeginTag(HtmlTextWriterTag.Tr);
				// These attributes are added after the row opens, so they apply to the footer cell
				// and not to the row.
				writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "7");
				writer.AddAttribute(HtmlTextWriterAttribute.Id, id + "footer");
				this.RenderStyle(writer, view.FooterStyle);
				writer.RenderBeginTag(HtmlTextWriterTag.Td);
				// With a footer template, the view's child controls are written in place of the
				// footer text.
				if (view.FooterTemplate != null)
					foreach (Control child in view.Controls)
						child.RenderControl(writer);
				else
					writer.Write(view.GetInternalFooterText());
				writer.RenderEndTag();
				writer.RenderEndTag();
			}
			writer.RenderEndTag();
		}

		// The caption row: previous button, the month (or its drop-down) and the year (or its drop-down), next button.
		private void RenderCaption(HtmlTextWriter writer, CultureInfo culture, string id)
		{
			WebCalendarView view = this.View;
			DateTime month = view.visibleMonth;
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "7");
			this.RenderStyle(writer, view.CaptionHeaderStyle);
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			bool buttons = view.NavigationButtonsVisible;
			if (buttons)
				this.RenderButton(writer, id + "prev", ImageTypes.PrevButton);
			if (view.MonthDropDownVisible)
				this.RenderSelect(writer, id + "month", view.MonthSelectorWidth, 1, 12, month.Month, culture.DateTimeFormat.MonthNames);
			else
				writer.Write(HttpUtility.HtmlEncode(culture.DateTimeFormat.GetMonthName(month.Month)));
			writer.Write("&nbsp;");
			if (view.YearDropDownVisible)
			{
				// The years are centered on the visible year and clamped to 1..9998: year 3 with
				// 10 years gives the range 1 to 7.
				int half = view.DropDownYearsNumber / 2;
				this.RenderSelect(writer, id + "year", view.YearSelectorWidth, Math.Max(1, month.Year - half),
					Math.Min(9998, month.Year - half + view.DropDownYearsNumber - 1), month.Year, null);
			}
			else
				writer.Write(month.Year.ToString(culture));
			if (buttons)
				this.RenderButton(writer, id + "next", ImageTypes.NextButton);
			writer.RenderEndTag();
			writer.RenderEndTag();
		}

		private void RenderButton(HtmlTextWriter writer, string id, ImageTypes image)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Id, id);
			this.RenderStyle(writer, this.View.NavigationButtonStyle);
			writer.RenderBeginTag(HtmlTextWriterTag.Span);
			writer.Write(TagUIElement.WriteImage(this.View, image));
			writer.RenderEndTag();
		}

		private void RenderSelect(HtmlTextWriter writer, string id, Unit width, int first, int last, int selected, string[] names)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Id, id);
			if (!width.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Width, width.ToString());
			this.RenderStyle(writer, this.View.DropDownStyle);
			// The month list passes the month names; the year list passes null.
			WebCalendar.RenderOptions(writer, first, last, selected, names);
		}

		// The classes of a day: the plain day's, then those of each kind it is of.
		private string DayClasses(DateTime day, DateTime today)
		{
			WebCalendarView view = this.View;
			ArrayList styles = new ArrayList();
			styles.Add(view.DayStyle);
			// Kinds are added in the same order as their style priorities: other month, weekend,
			// activity, today, active.
			if (!WebCalendarView.EqualMonth(day, view.visibleMonth))
				styles.Add(view.OtherMonthDayStyle);
			if (DayOfWeekHeadersUIElement.IsWeekend(day.DayOfWeek))
				styles.Add(view.WeekendDayStyle);
			if (view.activityDays != null && view.activityDays.Contains(day))
				styles.Add(view.ActivityDayStyle);
			if (day == today)
				styles.Add(view.TodayDayStyle);
			// An active day of MinValue means no active day is marked.
			if (view.activeDay != DateTime.MinValue && WebCalendarView.EqualDay(day, view.activeDay))
				styles.Add(view.ActiveDayStyle);
			return TagUIElement.ClassNames(styles);
		}
	}
}
