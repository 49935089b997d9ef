namespace Infragistics.WebUI.WebSchedule
{
	using System;
	using System.Collections;
	using System.Globalization;
	using System.IO;
	using System.Text;
	using System.Web;
	using System.Web.UI;
	using Infragistics.WebUI.Shared;
	using Infragistics.WebUI.Shared.Render;
	using Style = Infragistics.WebUI.Shared.Style;

	/// <summary>The HTML of a view's image (reminder, recurrence...); "" for none.</summary>
	internal delegate string ImageHtml(ImageTypes type);

	/// <summary>
	/// An element written as one tag: its attributes, the classes of its styles, its inner HTML,
	/// then its child elements. The views' trees are built of these.
	/// </summary>
	internal class TagUIElement : UIElement
	{
		private HtmlTextWriterTag tag;
		private ArrayList styles = new ArrayList();
		private ArrayList attributes = new ArrayList();
		private string html;

		public TagUIElement(UIElement parent, HtmlTextWriterTag tag, Style style) : base(parent)
		{
			this.tag = tag;
			this.AddStyle(style);
		}

		public TagUIElement AddStyle(Style style)
		{
			if (style != null)
				this.styles.Add(style);
			return this;
		}

		public TagUIElement Attr(string name, string value)
		{
			this.attributes.Add(new string[] { name, value });
			return this;
		}

		/// <summary>Inner HTML written before the children.</summary>
		public string Html
		{
			get { return this.html; }
			set { this.html = value; }
		}

		protected virtual void AddAttributes(HtmlTextWriter writer)
		{
		}

		protected override void RenderBegin(HtmlTextWriter writer)
		{
			string classes = ClassNames(this.styles);
			if (classes.Length > 0)
				writer.AddAttribute(HtmlTextWriterAttribute.Class, classes);
			foreach (string[] attribute in this.attributes)
				writer.AddAttribute(attribute[0], attribute[1]);
			this.AddAttributes(writer);
			writer.RenderBeginTag(this.tag);
			if (this.html != null)
				writer.Write(this.html);
		}

		protected override void RenderEnd(HtmlTextWriter writer)
		{
			writer.RenderEndTag();
		}

		/// <summary>The classes of the styles, in their order.</summary>
		internal static string ClassNames(IList styles)
		{
			StringBuilder classes = new StringBuilder();
			foreach (Style style in styles)
			{
				string names = style.ClassNames();
				if (names.Length > 0)
					classes.Append(classes.Length > 0 ? " " : string.Empty).Append(names);
			}
			return classes.ToString();
		}

		/// <summary>A day as the client's Date takes it: year-month-day, months counted from 0.</summary>
		internal static string ClientDate(SmartDate day)
		{
			return string.Format(CultureInfo.InvariantCulture, "{0}-{1}-{2}", day.Year, day.Month - 1, day.Day);
		}

		/// <summary>The view's image as HTML, through its <see cref="WebScheduleViewBase.WriteImage"/>.</summary>
		internal static string WriteImage(WebScheduleViewBase view, ImageTypes type)
		{
			StringWriter text = new StringWriter();
			using (HtmlTextWriter writer = new HtmlTextWriter(text))
				return view.WriteImage(writer, type) ? text.ToString() : string.Empty;
		}
	}

	/// <summary>The heading of a day: its date as text, the day's client attributes.</summary>
	internal class DayHeadingUIElement : TagUIElement
	{
		public DayHeadingUIElement(UIElement parent, HtmlTextWriterTag tag, SmartDate day, string text, Style style, string clientAttr)
			: base(parent, tag, style)
		{
			this.Attr(WebDayView.ClientAttrID, clientAttr).Attr(WebDayView.ClientAttrDayID, ClientDate(day));
			this.Html = text;
		}
	}

	/// <summary>A day's cell or box; its heading and activities are its children.</summary>
	internal class DayFrameUIElement : TagUIElement
	{
		public DayFrameUIElement(UIElement parent, HtmlTextWriterTag tag, SmartDate day, Style style, string clientAttr)
			: base(parent, tag, style)
		{
			this.Attr(WebDayView.ClientAttrID, clientAttr).Attr(WebDayView.ClientAttrDayID, ClientDate(day));
		}
	}

	/// <summary>An activity: a box with its key (the client finds it by) and its text, its tooltip as title.</summary>
	internal class AppointmentUIElement : TagUIElement
	{
		public AppointmentUIElement(UIElement parent, Activity activity, string html, string tooltip, Style style)
			: base(parent, HtmlTextWriterTag.Div, style)
		{
			if (activity.HasStyle)
				this.AddStyle(activity.Style);
			string key = activity.IsOccurrence || activity.IsVariance ? WebScheduleInfoRenderer.GetExtendedDataKey(activity)
				: activity.DataKey == null ? string.Empty : activity.DataKey.ToString();
			this.Attr(WebDayView.ClientAttrID, WebDayView.ClientAppDIV).Attr(WebDayView.ClientAppAttrKey, key);
			if (tooltip.Length > 0)
				this.Attr("title", tooltip);
			this.Html = html;
		}

		/// <summary>
		/// The activity's text by a view's format string: &lt;SUBJECT&gt;, &lt;LOCATION&gt;,
		/// &lt;START_DATE_TIME&gt; and &lt;END_DATE_TIME&gt; (in the time pattern, schedule's zone),
		/// &lt;NEW_LINE&gt;, and the reminder, recurrence and variance images where the activity has
		/// them. As HTML the values are encoded and images written; as plain text (a tooltip) images
		/// are left out and lines break with '\n'.
		/// </summary>
		internal static string FormatText(string format, Activity activity, string timePattern, bool timeToLower, CultureInfo culture, ImageHtml images)
		{
			bool html = images != null;
			Appointment appointment = activity as Appointment;
			string subject = appointment == null ? string.Empty : appointment.Subject ?? string.Empty;
			string location = appointment == null ? string.Empty : appointment.Location ?? string.Empty;
			string start = activity.StartDateTime.Value.ToString(timePattern, culture);
			string end = activity.EndDateTime.Value.ToString(timePattern, culture);
			if (timeToLower)
			{
				start = start.ToLower(culture);
				end = end.ToLower(culture);
			}
			StringBuilder text = new StringBuilder(html ? format : format.Replace("&nbsp;", " "));
			text.Replace("<SUBJECT>", html ? HttpUtility.HtmlEncode(subject) : subject);
			text.Replace("<LOCATION>", html ? HttpUtility.HtmlEncode(location) : location);
			text.Replace("<START_DATE_TIME>", start).Replace("<END_DATE_TIME>", end);
			text.Replace("<NEW_LINE>", html ? "<br />" : "\n");
			text.Replace("<REMINDER_IMAGE>", html && activity.EnableReminderResolved ? images(ImageTypes.Reminder) : string.Empty);
			text.Replace("<RECURRENCE_IMAGE>", html && activity.IsOccurrence ? images(ImageTypes.Recurrence) : string.Empty);
			text.Replace("<VARIANCE_IMAGE>", html && activity.IsVariance ? images(ImageTypes.Variance) : string.Empty);
			return text.ToString();
		}
	}

	/// <summary>A previous or next button of a view's caption: the view's button image.</summary>
	internal class NavButtonUIElement : TagUIElement
	{
		public NavButtonUIElement(UIElement parent, WebScheduleViewBase view, bool next, string id, Style style)
			: base(parent, HtmlTextWriterTag.Span, style)
		{
			this.Attr("id", id);
			this.Html = view == null ? string.Empty : WriteImage(view, next ? ImageTypes.NextButton : ImageTypes.PrevButton);
		}
	}

	/// <summary>
	/// A view's caption row: one cell across the columns with the previous button, the text and
	/// the next button (when the view shows navigation buttons).
	/// </summary>
	internal class CaptionUIElement : TagUIElement
	{
		private WebScheduleViewBase view;
		private Style style;
		private ImageCssTypes backImage;

		public CaptionUIElement(UIElement parent, WebScheduleViewBase view, string text, Style style, int columns, string prevId, string nextId, Style navStyle, ImageCssTypes backImage)
			: base(parent, HtmlTextWriterTag.Tr, null)
		{
			this.view = view;
			this.style = style;
			this.backImage = backImage;
			TagUIElement cell = new TagUIElement(this, HtmlTextWriterTag.Td, style);
			cell.Attr("colspan", columns.ToString(CultureInfo.InvariantCulture)).Attr(WebDayView.ClientAttrID, WebDayView.ClientCaptionTD);
			bool buttons = view != null && view.NavigationButtonsVisible;
			if (buttons)
				new NavButtonUIElement(cell, view, false, prevId, navStyle);
			new TagUIElement(cell, HtmlTextWriterTag.Span, null).Html = text;
			if (buttons)
				new NavButtonUIElement(cell, view, true, nextId, navStyle);
		}

		protected override void AddAttributes(HtmlTextWriter writer)
		{
			if (this.view != null && this.style != null && this.backImage != 0)
				this.view.WriteEmbeddedBackImage(writer, this.style, this.backImage);
		}
	}

	/// <summary>The month view's caption: the month shown.</summary>
	internal class MonthHeaderCaptionUIElement : CaptionUIElement
	{
		public MonthHeaderCaptionUIElement(UIElement parent, WebMonthView view, string text, Style style, int columns)
			: base(parent, view, text, style, columns, view.ClientID + "_" + WebMonthView.ClientButtonPrev,
				view.ClientID + "_" + WebMonthView.ClientButtonNext, view.NavigationButtonStyle, ImageCssTypes.MonthHeader)
		{
		}
	}

	/// <summary>The week view's caption: the first and last day of the week.</summary>
	internal class WebWeekViewCaptionHeader : CaptionUIElement
	{
		public WebWeekViewCaptionHeader(UIElement parent, WebWeekView view, string text, Style style, int columns)
			: base(parent, view, text, style, columns, view.ClientID + "_" + WebDayView.ClientButton1,
				view.ClientID + "_" + WebDayView.ClientButton2, view.NavigationButtonStyle, 0)
		{
		}
	}

	/// <summary>The week number heading a row of the month.</summary>
	internal class WeekNumberUIElement : TagUIElement
	{
		public WeekNumberUIElement(UIElement parent, int week, Style style) : base(parent, HtmlTextWriterTag.Td, style)
		{
			this.Attr(WebMonthView.ClientAttrID, "WEEKNUMBER");
			this.Html = week.ToString(CultureInfo.InvariantCulture);
		}
	}

	/// <summary>
	/// The row of day names above the month: from the first day of the week, Saturday and Sunday
	/// in one column when the weekend is compressed, left out when it is not shown.
	/// </summary>
	internal class DayOfWeekHeadersUIElement : TagUIElement
	{
		public DayOfWeekHeadersUIElement(UIElement parent, DayOfWeek firstDay, string[] names, Style style, WeekendDisplayFormat weekend, bool weekNumberColumn)
			: base(parent, HtmlTextWriterTag.Tr, null)
		{
			this.Attr(WebMonthView.ClientAttrID, WebMonthView.ClientDayHeaders);
			if (weekNumberColumn)
				new TagUIElement(this, HtmlTextWriterTag.Td, style);
			for (int i = 0; i < 7; i++)
			{
				DayOfWeek day = (DayOfWeek)(((int)firstDay + i) % 7);
				if (IsWeekend(day) && weekend == WeekendDisplayFormat.None)
					continue;
				string text = names[(int)day];
				if (PairsWithNext(day, i, weekend))
				{
					text += "/" + names[(int)(day + 1) % 7];
					i++;
				}
				new TagUIElement(this, HtmlTextWriterTag.Td, style).Html = HttpUtility.HtmlEncode(text);
			}
		}

		internal static bool IsWeekend(DayOfWeek day)
		{
			return day == DayOfWeek.Saturday || day == DayOfWeek.Sunday;
		}

		/// <summary>Whether the day shares its column with the next: a Saturday followed by Sunday in a compressed weekend.</summary>
		internal static bool PairsWithNext(DayOfWeek day, int column, WeekendDisplayFormat weekend)
		{
			return weekend == WeekendDisplayFormat.Compressed && day == DayOfWeek.Saturday && column < 6;
		}
	}

	/// <summary>A cell of the week view holding one day, or the two days of the weekend.</summary>
	internal class WebWeekViewDayArea : TagUIElement
	{
		public WebWeekViewDayArea(UIElement parent, Style style) : base(parent, HtmlTextWriterTag.Td, style)
		{
			this.Attr("valign", "top").Attr("width", "50%");
		}
	}

	/// <summary>Builds the days of the frames: their styles, headings and activities.</summary>
	internal sealed class DayBuilder
	{
		private WebScheduleViewBase view;
		private WebScheduleInfo info;
		private string format;
		private string tooltipFormat;
		private SmartDate today;
		private SmartDate activeDay;
		private ImageHtml images;

		public DayBuilder(WebScheduleViewBase view, string format, string tooltipFormat)
		{
			this.view = view;
			this.info = view.WebScheduleInfo;
			this.format = format;
			this.tooltipFormat = tooltipFormat;
			this.today = this.info.TimeZoneNow.Date;
			this.activeDay = this.info.ConvertUtcToTimeZoneTime(this.info.ActiveDayUtc).Date;
			this.images = delegate(ImageTypes type) { return TagUIElement.WriteImage(view, type); };
			if (view.timePattern == null || view.timePattern.Length == 0)
				view.InitTimePattern(TimeDisplayFormat.Default);
		}

		public bool IsToday(SmartDate day) { return day == this.today; }

		public bool IsActiveDay(SmartDate day) { return day == this.activeDay; }

		/// <summary>The activities of the local day, of the schedule's active resource.</summary>
		public ActivitiesSubsetCollection Activities(SmartDate day)
		{
			return this.info.GetActivitiesForDate(this.info.ActiveResource, this.info.ConvertTimeZoneTimeToUtc(day));
		}

		public AppointmentUIElement Appointment(UIElement parent, Activity activity, Style style)
		{
			CultureInfo culture = this.view.CultureInfoResolved;
			string pattern = this.view.timePattern;
			bool lower = this.view.timePatternToLower;
			return new AppointmentUIElement(parent, activity,
				AppointmentUIElement.FormatText(this.format, activity, pattern, lower, culture, this.images),
				AppointmentUIElement.FormatText(this.tooltipFormat, activity, pattern, lower, culture, null), style);
		}
	}
}
