/*
 * Builds the HTML element trees of the day, week and month schedule grids, each constructor
 * creating its whole subtree of TagUIElement children at once. In each grid, a DayBuilder tests
 * days for today or the active day, lists a day's activities and adds an appointment element for
 * each. The day view first creates every slot cell and keeps them in an array, then walks the days
 * a second time to place each activity in its starting cell or in the all-day row. The week view
 * lays seven days out in three rows of two areas. The two month frames share one grid builder and
 * differ only in their parent, first day and an XHTML flag. The day view and the HTML month frame
 * hand back a hierarchy node built from the finished tree.
 */
namespace Infragistics.WebUI.WebSchedule
{
	using System;
	using System.Globalization;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using Infragistics.WebUI.Shared;
	using Infragistics.WebUI.Shared.Render;
	using Style = Infragistics.WebUI.Shared.Style;

	/// <summary>
	/// The day view's grid: the caption, a row of day headings and one of all-day events (the top
	/// part), then a scrolling table of time slots, one row per slot and a column per visible day,
	/// with the time labels at the left and each activity in the slot it starts in.
	/// </summary>
	internal class DayViewFrameUie : TagUIElement
	{
		/// <summary>
		/// Builds the whole day grid and only then the hierarchy node, so the node takes in every
		/// cell and appointment added along the way.
		/// </summary>
		public DayViewFrameUie(DayViewRenderContext context, UIElement parent, out IUIHierarchyNode node)
			: base(parent, HtmlTextWriterTag.Div, null)
		{
			WebDayView view = context.View;
			WebScheduleInfo info = view.WebScheduleInfo;
			string id = view.ClientID + "_";
			SmartDate[] days = context.VisibleDays;
			bool labels = view.TimeSlotLabelAreaVisible;
			// The caption's column span: one column per visible day plus the time label column, so
			// 3 days with labels give 4.
			int columns = days.Length + (labels ? 1 : 0);
			int interval = (int)view.TimeSlotInterval;
			CultureInfo culture = view.CultureInfoResolved;
			// Runs before the slot loop, because AddLabel reads view.timePattern and
			// view.timePatternToLower.
			view.InitTimePattern(view.TimeDisplayFormat);
			DayBuilder builder = new DayBuilder(view, view.AppointmentFormatString, view.AppointmentTooltipFormatString);
			string dayFormat = view.DayHeaderFormatString.Length > 0 ? view.DayHeaderFormatString : WebScheduleInfo.LongDatePatternWithNoYear(culture);
			this.Attr("id", id + WebDayView.ClientMain).Attr(WebDayView.ClientAttrID, WebDayView.ClientMain).Attr("style", "width:100%;");

			TagUIElement top = Table(this, id + WebDayView.ClientTopPart1);
			if (view.CaptionHeaderVisible)
			{
				string caption = view.CaptionHeaderText;
				// Without caption text, the caption is the long date of the first day, followed by
				// " - " and the last day when more than one day is shown; with no days it stays
				// empty.
				if (caption.Length == 0 && days.Length > 0)
				{
					caption = days[0].Value.ToString("D", culture);
					if (days.Length > 1)
						caption += " - " + days[days.Length - 1].Value.ToString("D", culture);
				}
				new CaptionUIElement(top, view, WebScheduleInfo.ToInnerText(caption, false), view.CaptionHeaderStyle, columns,
					id + WebDayView.ClientButton1, id + WebDayView.ClientButton2, view.NavigationButtonStyle, 0);
			}
			// The heading and all-day rows are created empty here and get one cell per day in the
			// second day loop, after any label cell.
			TagUIElement headings = new TagUIElement(top, HtmlTextWriterTag.Tr, null);
			TagUIElement allDay = new TagUIElement(top, HtmlTextWriterTag.Tr, null);
			// Blank cells over the label column keep the top rows' columns in line with the slot
			// rows below.
			if (labels)
			{
				new TagUIElement(headings, HtmlTextWriterTag.Td, view.TimeSlotLabelStyle).Html = "&nbsp;";
				new TagUIElement(allDay, HtmlTextWriterTag.Td, view.TimeSlotLabelStyle).Html = "&nbsp;";
			}

			// ChildSlots is used as the number of slots per hour, so with 2 per hour and a
			// 30-minute interval there are 48 rows.
			int slots = 24 * context.ChildSlots;
			// First slot past the working day, exclusive: with 2 slots per hour and a 30-minute
			// interval, an end of 17:30 gives 34 + 1 = 35, so slot 34 (17:00–17:30) is still
			// working time.
			int endWorkingSlot = info.WorkDayEndTime.Hour * context.ChildSlots + info.WorkDayEndTime.Minute / interval;
			// The activities of each day by the slot they start in; all-day events go to the top part.
			TagUIElement[,] cells = new TagUIElement[days.Length, slots];
			TagUIElement scroll = new TagUIElement(this, HtmlTextWriterTag.Div, null);
			scroll.Attr("id", id + WebDayView.ClientScrollDIV).Attr(WebDayView.ClientAttrID, WebDayView.ClientScrollDIV)
				.Attr("style", "overflow:auto;height:" + ScrollHeight(view) + ";");
			TagUIElement rows = Table(scroll, id + WebDayView.ClientRowsTABLE);
			for (int slot = 0; slot < slots; slot++)
			{
				TagUIElement row = new TagUIElement(rows, HtmlTextWriterTag.Tr, null);
				if (labels)
					this.AddLabel(row, view, slot, context.ChildSlots, interval, culture);
				for (int d = 0; d < days.Length; d++)
				{
					// A slot is working time only if it lies between the start and end working
					// slots and the day is not a weekend day.
					bool working = slot >= context.StartWorkingSlot && slot < endWorkingSlot && !DayOfWeekHeadersUIElement.IsWeekend(days[d].DayOfWeek);
					cells[d, slot] = new TagUIElement(row, HtmlTextWriterTag.Td, working ? view.WorkingTimeSlotStyle : view.NonWorkingTimeSlotStyle);
					// Each cell carries its day and slot index, with the index written in
					// invariant culture digits.
					cells[d, slot].Attr(WebDayView.ClientAttrID, WebDayView.ClientSlot).Attr(WebDayView.ClientAttrDayID, ClientDate(days[d]))
						.Attr("slot", slot.ToString(CultureInfo.InvariantCulture));
				}
			}
			// This second pass runs after every slot row exists, so any cells[d, slot] an activity
			// maps to is already built.
			for (int d = 0; d < days.Length; d++)
			{
				SmartDate day = days[d];
				new DayHeadingUIElement(headings, HtmlTextWriterTag.Td, day, WebScheduleInfo.ToInnerText(day.Value.ToString(dayFormat, culture), false),
					builder.IsToday(day) ? view.TodayHeaderStyle : view.DayHeaderStyle, "DAYHEADER");
				TagUIElement area = new TagUIElement(allDay, HtmlTextWriterTag.Td, view.AllDayEventAreaStyle);
				area.Attr("id", id + WebDayView.ClientAllDayEventArea + d.ToString(CultureInfo.InvariantCulture));
				foreach (Activity activity in builder.Activities(day))
				{
					// All-day events go to the top part only while the schedule allows all-day
					// events; otherwise they are placed by start time like any other activity.
					if (activity.AllDayEvent && info.AllowAllDayEvents)
						builder.Appointment(area, activity, view.AllDayEventStyle);
					else
					{
						SmartDate start = activity.StartDateTime;
						// The start slot is the start time in minutes over the interval, clamped
						// to the array's range: a 9:45 start with a 30-minute interval gives 585 /
						// 30 = 19, the 9:30 row.
						int slot = Math.Min(slots - 1, Math.Max(0, (start.Hour * 60 + start.Minute) / interval));
						builder.Appointment(cells[d, slot], activity, view.AppointmentStyle);
					}
				}
			}
			node = new UIHierarchyBuilder().Build(this);
		}

		/// <summary>
		/// Creates a full-width table with no cell spacing or padding and returns it, so callers
		/// can add rows to it.
		/// </summary>
		private static TagUIElement Table(UIElement parent, string id)
		{
			TagUIElement table = new TagUIElement(parent, HtmlTextWriterTag.Table, null);
			return table.Attr("id", id).Attr("cellspacing", "0").Attr("cellpadding", "0").Attr("width", "100%");
		}

		// The slot table's height: the view's pixel height less the top part, else a fixed height.
		private static string ScrollHeight(WebDayView view)
		{
			Unit height = view.Height;
			if (height.Type != UnitType.Pixel || height.IsEmpty)
				return Unit.Pixel(WebDayView.DefaultHeightForPercentInNotIE).ToString();
			// Takes 66 pixels off for the top part, but never goes below 44: a 400px view gives
			// 334px and a 100px view gives 44px.
			return Unit.Pixel(Math.Max(44, (int)height.Value - 66)).ToString();
		}

		// The time label of a slot: the hour on the first slot of each hour; on the others the
		// minutes (Default), the time (All) or nothing (Hours).
		private void AddLabel(UIElement row, WebDayView view, int slot, int childSlots, int interval, CultureInfo culture)
		{
			// DateTime.MinValue serves only as a zero date, so the time of day is slot × interval
			// minutes: slot 19 with 30 minutes is 9:30.
			DateTime time = DateTime.MinValue.AddMinutes(slot * interval);
			// With 2 slots per hour, slots 0, 2, 4 … open an hour and get the hour label and
			// style.
			bool hour = slot % childSlots == 0;
			string text;
			if (hour || view.TimeSlotLabelType == TimeSlotLabelType.All)
			{
				text = time.ToString(view.timePattern, culture);
				if (view.timePatternToLower)
					text = text.ToLower(culture);
			}
			else
				text = view.TimeSlotLabelType == TimeSlotLabelType.Default ? time.ToString("mm", culture) : "&nbsp;";
			TagUIElement label = new TagUIElement(row, HtmlTextWriterTag.Td, hour ? view.TimeSlotLabelStyle : view.TimeSlotLabelMinutesStyle);
			label.Attr(WebDayView.ClientAttrID, WebDayView.ClientSlotLabel).Html = text;
		}
	}

	/// <summary>
	/// The week view's grid: the caption, then three rows of two cells: the first three days at
	/// the left, the next two and the weekend (sharing the last cell) at the right; each day with
	/// its heading and activities.
	/// </summary>
	internal class WebWeekViewFrame : TagUIElement
	{
		/// <summary>
		/// The caption spans the grid's 2 columns. Row r puts day r on the left and day r + 3 on
		/// the right; the last right cell holds days 5 and 6 at half height each.
		/// </summary>
		public WebWeekViewFrame(WeekViewRenderContext context, UIElement parent) : base(parent, HtmlTextWriterTag.Div, null)
		{
			WebWeekView view = context.View;
			StyleContext styles = ((DayOrientedScheduleViewRenderer)context.Renderer).styleContext;
			CultureInfo culture = view.CultureInfoResolved;
			DayBuilder builder = new DayBuilder(view, view.AppointmentFormatString, view.AppointmentTooltipFormatString);
			this.Attr("id", view.ClientID + "_main");
			TagUIElement table = new TagUIElement(this, HtmlTextWriterTag.Table, null);
			table.Attr("cellspacing", "0").Attr("cellpadding", "0").Attr("width", "100%").Attr("height", "100%");
			SmartDate first = context.FirstDate;
			if (view.CaptionHeaderVisible)
			{
				// A custom caption format gets the first day as {0} and the day six days later as
				// {1}.
				string caption = view.CaptionFormatString.Length > 0
					? string.Format(culture, view.CaptionFormatString, first.Value, first.AddDays(6).Value)
					: first.Value.ToString(context.dayFormat, culture) + " - " + first.AddDays(6).Value.ToString(context.dayFormat, culture);
				new WebWeekViewCaptionHeader(table, view, WebScheduleInfo.ToInnerText(caption, false),
					styles.GetStyle(typeof(WebWeekViewCaptionHeader), "WeekCaptionHeader"), 2);
			}
			Style areaStyle = styles.GetStyle(typeof(WebWeekViewDayArea), "DayArea");
			for (int row = 0; row < 3; row++)
			{
				TagUIElement tr = new RowUIElement(table, context);
				this.AddDay(new WebWeekViewDayArea(tr, areaStyle), context, styles, builder, first.AddDays(row), "100%");
				WebWeekViewDayArea right = new WebWeekViewDayArea(tr, areaStyle);
				if (row < 2)
					this.AddDay(right, context, styles, builder, first.AddDays(row + 3), "100%");
				else
				{
					this.AddDay(right, context, styles, builder, first.AddDays(5), "50%");
					this.AddDay(right, context, styles, builder, first.AddDays(6), "50%");
				}
			}
		}

		// A row of the week, as high as the renderer works out once the frame is built.
		private class RowUIElement : TagUIElement
		{
			/// <summary>
			/// The context is kept so that rowHeight is read when the row writes its attributes,
			/// not when the row is created.
			/// </summary>
			private WeekViewRenderContext context;

			public RowUIElement(UIElement parent, WeekViewRenderContext context) : base(parent, HtmlTextWriterTag.Tr, null)
			{
				this.context = context;
			}

			protected override void AddAttributes(HtmlTextWriter writer)
			{
				// A row height of zero or less writes no height, leaving the row to size itself.
				if (this.context.rowHeight > 0)
					writer.AddStyleAttribute(HtmlTextWriterStyle.Height, Unit.Pixel(this.context.rowHeight).ToString());
			}
		}

		private void AddDay(UIElement area, WeekViewRenderContext context, StyleContext styles, DayBuilder builder, SmartDate day, string height)
		{
			WebWeekView view = context.View;
			// The active day takes precedence over today. The state names the frame style and,
			// except for "Day", whose key is "DayHeader", also the heading style key (e.g.
			// "TodayHeader").
			string state = builder.IsActiveDay(day) ? "ActiveDay" : builder.IsToday(day) ? "Today" : "Day";
			DayFrameUIElement frame = new DayFrameUIElement(area, HtmlTextWriterTag.Div, day, styles.GetStyle(typeof(DayFrameUIElement), state), "DAY");
			frame.Attr("style", "height:" + height + ";");
			new DayHeadingUIElement(frame, HtmlTextWriterTag.Div, day, WebScheduleInfo.ToInnerText(day.Value.ToString(context.dayFormat, view.CultureInfoResolved), false),
				styles.GetStyle(typeof(DayHeadingUIElement), state == "Day" ? "DayHeader" : state + "Header"), "DAYHEADER");
			foreach (Activity activity in builder.Activities(day))
				builder.Appointment(frame, activity,
					styles.GetStyle(typeof(AppointmentUIElement), activity.AllDayEvent ? "AllDayEvent" : "Appointment"));
		}
	}

	/// <summary>
	/// The month view's grid: the caption with the month, the day names, then six weeks from the
	/// first visible day, each led by its week number; a weekend shares one column when it is
	/// compressed and is left out when it is not shown. Days of other months, today and the
	/// active day take their own styles.
	/// </summary>
	internal abstract class MonthGridUIElement : TagUIElement
	{
		/// <summary>
		/// Walks 42 days from firstVisibleDay, six rows of seven, and advances the date even for
		/// days it leaves out, so every row starts one week after the previous one.
		/// </summary>
		protected MonthGridUIElement(MonthRenderContext context, SmartDate firstVisibleDay, UIElement parent, bool xhtml)
			: base(parent, HtmlTextWriterTag.Table, context.StyleContext.GetStyle(typeof(MonthFrameUIElement), "Month"))
		{
			WebMonthView view = context.View;
			WebScheduleInfo info = context.ScheduleInfo;
			StyleContext styles = context.StyleContext;
			CultureInfo culture = view.CultureInfoResolved;
			WeekendDisplayFormat weekend = view.WeekendDisplayFormat;
			DayBuilder builder = new DayBuilder(view, view.AppointmentFormatString, view.AppointmentTooltipFormatString);
			int month = view.CurrentMonth.Month;
			this.Attr("cellspacing", "0").Attr("cellpadding", "0").Attr("width", "100%").Attr("height", "100%");
			// Five weekday columns, plus two weekend columns, one shared column or none, plus a
			// week number column: Compressed with week numbers gives 7.
			int columns = (weekend == WeekendDisplayFormat.Full ? 7 : weekend == WeekendDisplayFormat.Compressed ? 6 : 5) + (view.WeekNumbersVisible ? 1 : 0);
			if (view.CaptionHeaderVisible)
			{
				string caption = view.CaptionFormatString.Length > 0 ? string.Format(culture, view.CaptionFormatString, view.CurrentMonth.Value)
					: view.CurrentMonth.Value.ToString(culture.DateTimeFormat.YearMonthPattern, culture);
				new MonthHeaderCaptionUIElement(this, view, WebScheduleInfo.ToInnerText(caption, false),
					styles.GetStyle(typeof(MonthHeaderCaptionUIElement), "CaptionHeader"), columns);
			}
			if (view.DayOfWeekHeadersVisible)
				new DayOfWeekHeadersUIElement(this, firstVisibleDay.DayOfWeek, DayNames(culture, view.DayOfWeekHeaderFormat),
					styles.GetStyle(typeof(DayOfWeekHeadersUIElement), "MonthDayOfWeekHeader"), weekend, view.WeekNumbersVisible);
			// The first day of a month and the grid's first cell get the month-and-day format;
			// other days get "%d", where the % makes a single d a custom day-number pattern and
			// not the short-date standard format.
			string firstFormat = view.FirstDayHeaderFormatString.Length > 0 ? view.FirstDayHeaderFormatString : "MMM d";
			string dayFormat = view.DayHeaderFormatString.Length > 0 ? view.DayHeaderFormatString : "%d";
			Style full = (Style)context.Renderer.Structures["MonthFItem"];
			Style compressed = (Style)context.Renderer.Structures["MonthCItem"];
			SmartDate day = firstVisibleDay;
			for (int week = 0; week < 6; week++)
			{
				TagUIElement row = new TagUIElement(this, HtmlTextWriterTag.Tr, null);
				if (view.WeekNumbersVisible)
					new WeekNumberUIElement(row, culture.Calendar.GetWeekOfYear(day.Value, info.WeekRule, info.FirstDayOfWeekResolved),
						styles.GetStyle(typeof(WeekNumberUIElement), "WeekNumber"));
				for (int i = 0; i < 7; i++, day = day.AddDays(1))
				{
					// With weekends not shown, the weekend day is skipped but the loop still
					// advances the date.
					if (DayOfWeekHeadersUIElement.IsWeekend(day.DayOfWeek) && weekend == WeekendDisplayFormat.None)
						continue;
					// When this day and the next share a compressed cell, both go into one cell at
					// half height, and i and day are advanced an extra step so the second day is
					// not visited again.
					bool pair = DayOfWeekHeadersUIElement.PairsWithNext(day.DayOfWeek, i, weekend);
					TagUIElement cell = new TagUIElement(row, HtmlTextWriterTag.Td, pair ? compressed : full);
					cell.Attr("valign", "top");
					this.AddDay(cell, context, builder, day, month, pair, xhtml, day.Day == 1 || day == firstVisibleDay ? firstFormat : dayFormat);
					if (pair)
					{
						day = day.AddDays(1);
						i++;
						this.AddDay(cell, context, builder, day, month, true, xhtml, day.Day == 1 ? firstFormat : dayFormat);
					}
				}
			}
		}

		private void AddDay(UIElement cell, MonthRenderContext context, DayBuilder builder, SmartDate day, int month, bool compressed, bool xhtml, string format)
		{
			WebMonthView view = context.View;
			StyleContext styles = context.StyleContext;
			// Only the month number is compared with the current month, not the year.
			bool other = day.Month != month;
			// Precedence is active day, then today, then another month, then a plain day.
			string state = builder.IsActiveDay(day) ? "ActiveDay" : builder.IsToday(day) ? "Today" : other ? "OtherMonthDay" : "Day";
			DayFrameUIElement frame = new DayFrameUIElement(cell, HtmlTextWriterTag.Div, day, styles.GetStyle(typeof(DayFrameUIElement), state),
				compressed ? WebMonthView.ClientCompressedDay : WebMonthView.ClientDay);
			// Compressed days add their own styles only in the XHTML grid.
			if (compressed && xhtml)
				frame.AddStyle(other ? view.OtherCompressedDayStyle : view.CompressedDayStyle);
			frame.Attr("style", compressed ? "height:50%;" : "height:100%;");
			new DayHeadingUIElement(frame, HtmlTextWriterTag.Div, day, WebScheduleInfo.ToInnerText(day.Value.ToString(format, view.CultureInfoResolved), false),
				styles.GetStyle(typeof(DayHeadingUIElement), state == "Day" ? "DayHeader" : state + "Header"),
				compressed ? WebMonthView.ClientCompressedDayHeader : WebMonthView.ClientDayHeader);
			TagUIElement area = new TagUIElement(frame, HtmlTextWriterTag.Div, null);
			area.Attr(WebMonthView.ClientAttrID, WebMonthView.ApptArea);
			foreach (Activity activity in builder.Activities(day))
				builder.Appointment(area, activity, styles.GetStyle(typeof(AppointmentUIElement), activity.AllDayEvent ? "AllDayEvent" : "Appointment"));
		}

		/// <summary>The names of the days (Sunday first) in the format the view asks for.</summary>
		internal static string[] DayNames(CultureInfo culture, DayNameFormat format)
		{
			DateTimeFormatInfo info = culture.DateTimeFormat;
			string[] names = new string[7];
			// The index follows DayOfWeek, so Sunday is 0, as in the DateTimeFormatInfo arrays.
			for (int i = 0; i < 7; i++)
			{
				switch (format)
				{
					case DayNameFormat.Full: names[i] = info.DayNames[i]; break;
					case DayNameFormat.Shortest: names[i] = info.ShortestDayNames[i]; break;
					case DayNameFormat.FirstLetter: names[i] = info.DayNames[i].Substring(0, 1); break;
					// Taking at most the name's length keeps a one-character day name from
					// overflowing Substring.
					case DayNameFormat.FirstTwoLetters: names[i] = info.DayNames[i].Substring(0, Math.Min(2, info.DayNames[i].Length)); break;
					// Any other format falls back to the abbreviated day names.
					default: names[i] = info.AbbreviatedDayNames[i]; break;
				}
			}
			return names;
		}
	}

	/// <summary>The month grid written for an HTML document.</summary>
	internal class MonthFrameUIElement : MonthGridUIElement
	{
		/// <summary>
		/// Builds the grid with no parent and XHTML off, then the hierarchy node over the finished
		/// grid.
		/// </summary>
		public MonthFrameUIElement(MonthRenderContext context, SmartDate firstVisibleDay, out IUIHierarchyNode node)
			: base(context, firstVisibleDay, null, false)
		{
			node = new UIHierarchyBuilder().Build(this);
		}
	}

	/// <summary>The month grid written for an XHTML document: compressed days take their own styles.</summary>
	internal class WebMonthViewFrame : MonthGridUIElement
	{
		/// <summary>
		/// Builds the grid under the given parent, starting from the view's own first visible day,
		/// with XHTML on.
		/// </summary>
		public WebMonthViewFrame(MonthRenderContext context, UIElement parent) : base(context, context.View.FirstVisibleDay, parent, true)
		{
		}
	}
}
