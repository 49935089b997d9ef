/*
 * Defines a month calendar web control and the layout options that shape it. Rendering writes a
 * table whose day links post back a day count since 2000-01-01. The prev/next buttons post "prev"
 * and "next", and the drop-downs post "month" and "year". RaisePostBackEvent turns these arguments
 * back into VisibleMonth and Value, both kept in ViewState. The footer template is instantiated as
 * child controls in CreateChildControls, ensured at PreRender, and written inside the footer cell.
 */
namespace Infragistics.WebUI.WebSchedule
{
	using System;
	using System.ComponentModel;
	using System.Globalization;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	/// <summary>A control whose drop-down part can be shown or hidden (at design time, by the designer's verbs).</summary>
	public interface ICanDropDown
	{
		bool DropDownVisible { get; set; }
	}

	/// <summary>What a <see cref="WebCalendar"/> shows and how a click on a day acts.</summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class CalendarLayout
	{
		private ITemplate footerTemplate;
		/// <summary>
		/// These initial values match the DefaultValue attributes below, which the designer
		/// compares against when deciding what to persist.
		/// </summary>
		private bool allowNull = true;
		private bool showNextPrevMonth = true;
		private bool showFooter = true;
		private bool showTitle = true;
		private bool changeMonthToDateClicked = true;
		private bool showYearDropDown;
		private bool showMonthDropDown;

		/// <summary>The footer's content; null for the built-in text (today's date).</summary>
		[Browsable(false), PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(WebCalendar))]
		public ITemplate FooterTemplate { get { return this.footerTemplate; } set { this.footerTemplate = value; } }

		/// <summary>Whether a click on the selected day clears the selection.</summary>
		[DefaultValue(true), NotifyParentProperty(true)]
		public bool AllowNull { get { return this.allowNull; } set { this.allowNull = value; } }

		/// <summary>
		/// When false, RenderButton still writes empty cells, so the title row keeps its seven
		/// columns.
		/// </summary>
		[DefaultValue(true), NotifyParentProperty(true)]
		public bool ShowNextPrevMonth { get { return this.showNextPrevMonth; } set { this.showNextPrevMonth = value; } }

		/// <summary>
		/// When false, the footer row is dropped, but CreateChildControls still instantiates the
		/// template.
		/// </summary>
		[DefaultValue(true), NotifyParentProperty(true)]
		public bool ShowFooter { get { return this.showFooter; } set { this.showFooter = value; } }

		/// <summary>
		/// When false, the whole title row is omitted, including both buttons and both drop-downs.
		/// </summary>
		[DefaultValue(true), NotifyParentProperty(true)]
		public bool ShowTitle { get { return this.showTitle; } set { this.showTitle = value; } }

		/// <summary>Whether a click on a day of the previous or next month shows that month.</summary>
		[DefaultValue(true), NotifyParentProperty(true)]
		public bool ChangeMonthToDateClicked { get { return this.changeMonthToDateClicked; } set { this.changeMonthToDateClicked = value; } }

		/// <summary>
		/// The year drop-down lists the shown year plus or minus YearsAround, so 21 options.
		/// </summary>
		[DefaultValue(false), NotifyParentProperty(true)]
		public bool ShowYearDropDown { get { return this.showYearDropDown; } set { this.showYearDropDown = value; } }

		[DefaultValue(false), NotifyParentProperty(true)]
		public bool ShowMonthDropDown { get { return this.showMonthDropDown; } set { this.showMonthDropDown = value; } }
	}

	/// <summary>
	/// A month calendar: the title (month and year, or their drop-downs) between the previous and
	/// next month buttons, the day names, six weeks of days and a footer. A click on a day posts
	/// back and selects it (<see cref="Value"/>); the buttons and drop-downs change the month shown.
	/// </summary>
	[ToolboxData("<{0}:WebCalendar runat=server></{0}:WebCalendar>"), ParseChildren(true), PersistChildren(false),
	Designer("Infragistics.WebUI.WebSchedule.Design.CalendarDesigner, Pelvalio.WebUI.WebDateChooser.v6.3.Design, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb"),
	DefaultEvent("ValueChanged")]
	public class WebCalendar : WebControl, INamingContainer, IPostBackEventHandler
	{
		private const string ValueId = "Value";
		private const string VisibleMonthId = "VisibleMonth";
		/// <summary>
		/// These are appended to UniqueID for the select names; RaisePostBackEvent reads
		/// Request.Form under the same names.
		/// </summary>
		private const string MonthSelectName = "_month";
		private const string YearSelectName = "_year";
		private const int YearsAround = 10;

		private CalendarLayout layout = new CalendarLayout();
		private static readonly object ValueChangedKey = new object();

		/// <summary>
		/// The control's output is wrapped in a div.
		/// </summary>
		public WebCalendar() : base(HtmlTextWriterTag.Div)
		{
		}

		/// <summary>
		/// This property is get-only; the designer persists its content as an inner element.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public CalendarLayout Layout
		{
			get { return this.layout; }
		}

		/// <summary>The selected day; null for none.</summary>
		[Bindable(true), DefaultValue(null), TypeConverter(typeof(NullableConverter))]
		public DateTime? Value
		{
			get { return (DateTime?)this.ViewState[ValueId]; }
			// Only the date part is stored, so a value at 15:30 becomes midnight and compares
			// equal to the rendered and clicked days.
			set { this.ViewState[ValueId] = value.HasValue ? (object)value.Value.Date : null; }
		}

		/// <summary>The first day of the month shown: the selected day's month, else today's.</summary>
		[Browsable(false)]
		public DateTime VisibleMonth
		{
			get
			{
				object month = this.ViewState[VisibleMonthId];
				// An explicit month comes first, then the selected day, then today; the result is
				// always moved to day 1.
				DateTime day = month != null ? (DateTime)month : this.Value ?? DateTime.Today;
				return new DateTime(day.Year, day.Month, 1);
			}
			set { this.ViewState[VisibleMonthId] = new DateTime(value.Year, value.Month, 1); }
		}

		/// <summary>Raised when a click changed the selected day.</summary>
		public event EventHandler ValueChanged
		{
			add { this.Events.AddHandler(ValueChangedKey, value); }
			remove { this.Events.RemoveHandler(ValueChangedKey, value); }
		}

		protected virtual void OnValueChanged(EventArgs e)
		{
			EventHandler handler = (EventHandler)this.Events[ValueChangedKey];
			if (handler != null)
				handler(this, e);
		}

		/// <summary>The footer text when there is no footer template: today's date.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string GetInternalFooterText()
		{
			return WebScheduleInfo.ToInnerText(string.Format(CultureInfo.CurrentCulture, SR.GetString("LD_WebCalendarView_FooterFormat_Default"), DateTime.Today), false);
		}

		protected override void CreateChildControls()
		{
			// Clearing first keeps repeated calls from instantiating the footer template twice.
			this.Controls.Clear();
			if (this.layout.FooterTemplate != null)
				this.layout.FooterTemplate.InstantiateIn(this);
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			// Ensures the footer template's controls exist before RenderContents writes them with
			// base.RenderContents.
			this.EnsureChildControls();
		}

		/// <summary>
		/// Handles a click: "prev"/"next" move the month, "month" and "year" take the drop-downs'
		/// posted values, a day number (days since 2000-01-01) selects that day.
		/// </summary>
		public void RaisePostBackEvent(string eventArgument)
		{
			// The month shown before the click is captured first, so every branch works from it.
			DateTime month = this.VisibleMonth;
			if (eventArgument == "prev" || eventArgument == "next")
				this.VisibleMonth = month.AddMonths(eventArgument == "prev" ? -1 : 1);
			else if (eventArgument == "month" || eventArgument == "year")
			{
				int m, y;
				string posted = this.Page.Request.Form[this.UniqueID + MonthSelectName];
				// Both selects are read whatever changed, and a missing, non-numeric or
				// out-of-range value keeps the shown one; for example, a posted month of "13"
				// keeps the current month.
				m = posted != null && int.TryParse(posted, out m) && m >= 1 && m <= 12 ? m : month.Month;
				posted = this.Page.Request.Form[this.UniqueID + YearSelectName];
				y = posted != null && int.TryParse(posted, out y) && y >= 1 && y <= 9998 ? y : month.Year;
				this.VisibleMonth = new DateTime(y, m, 1);
			}
			else
			{
				int days;
				// The argument is parsed in the invariant culture, as it was written; an
				// unparseable argument is ignored.
				if (!int.TryParse(eventArgument, NumberStyles.Integer, CultureInfo.InvariantCulture, out days))
					return;
				// Examples: 0 gives 2000-01-01, 31 gives 2000-02-01, and -1 gives 1999-12-31.
				DateTime day = new DateTime(2000, 1, 1).AddDays(days);
				// This branch handles the leading and trailing cells that belong to the adjacent
				// months.
				if (day.Year != month.Year || day.Month != month.Month)
				{
					// With this option off, such a click is ignored entirely, and the day is not
					// selected either.
					if (!this.layout.ChangeMonthToDateClicked)
						return;
					this.VisibleMonth = day;
				}
				DateTime? old = this.Value;
				// A click on the already-selected day clears it only when AllowNull is set;
				// otherwise the same day stays selected and no event follows.
				this.Value = old == day && this.layout.AllowNull ? (DateTime?)null : day;
				// The event is raised only when the selection actually changed.
				if (old != this.Value)
					this.OnValueChanged(EventArgs.Empty);
			}
		}

		// The script posting the event argument back to this control.
		private string PostBack(string argument)
		{
			// Without a Page, the link's href is empty.
			return this.Page == null ? string.Empty : this.Page.ClientScript.GetPostBackClientHyperlink(this, argument);
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			// The current culture supplies the month names, the day names and the first day of the
			// week.
			DateTimeFormatInfo format = CultureInfo.CurrentCulture.DateTimeFormat;
			DateTime month = this.VisibleMonth;
			writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "2");
			writer.RenderBeginTag(HtmlTextWriterTag.Table);
			if (this.layout.ShowTitle)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Class, "igc_Title");
				writer.RenderBeginTag(HtmlTextWriterTag.Tr);
				this.RenderButton(writer, "prev", "&lt;");
				// The five cells here plus the two button cells give seven columns, matching the
				// day rows.
				writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "5");
				writer.AddAttribute(HtmlTextWriterAttribute.Align, "center");
				writer.RenderBeginTag(HtmlTextWriterTag.Td);
				if (this.layout.ShowMonthDropDown)
					this.RenderSelect(writer, MonthSelectName, "month", 1, 12, month.Month, format.MonthNames);
				else
					writer.Write(Encode(format.GetMonthName(month.Month)));
				writer.Write(' ');
				if (this.layout.ShowYearDropDown)
					this.RenderSelect(writer, YearSelectName, "year", month.Year - YearsAround, month.Year + YearsAround, month.Year, null);
				else
					writer.Write(month.Year);
				writer.RenderEndTag();
				this.RenderButton(writer, "next", "&gt;");
				writer.RenderEndTag();
			}
			writer.AddAttribute(HtmlTextWriterAttribute.Class, "igc_DayNames");
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			for (int i = 0; i < 7; i++)
			{
				writer.RenderBeginTag(HtmlTextWriterTag.Th);
				// The names are rotated to start at FirstDayOfWeek; with Monday (1) first, i=6
				// gives index 0, so Sunday comes last.
				writer.Write(Encode(format.AbbreviatedDayNames[((int)format.FirstDayOfWeek + i) % 7]));
				writer.RenderEndTag();
			}
			writer.RenderEndTag();
			// This steps back to the week's first day; a month starting on Wednesday (3) with
			// Monday (1) first gives (3-1+7)%7=2, so the grid starts two days earlier.
			DateTime day = month.AddDays(-(((int)month.DayOfWeek - (int)format.FirstDayOfWeek + 7) % 7));
			DateTime? selected = this.Value;
			// Six rows of seven cells give 42 cells, enough for any month and its offset.
			for (int week = 0; week < 6; week++)
			{
				writer.RenderBeginTag(HtmlTextWriterTag.Tr);
				for (int i = 0; i < 7; i++, day = day.AddDays(1))
				{
					string classes = day.Month != month.Month ? "igc_OtherMonthDay" : "igc_Day";
					if (day == DateTime.Today)
						classes += " igc_Today";
					// When no day is selected, selected is null and this comparison is always
					// false.
					if (day == selected)
						classes += " igc_Selected";
					writer.AddAttribute(HtmlTextWriterAttribute.Class, classes);
					writer.RenderBeginTag(HtmlTextWriterTag.Td);
					// The link posts the day count from the same 2000-01-01 base that
					// RaisePostBackEvent adds back; days before 2000 give negative counts.
					writer.AddAttribute(HtmlTextWriterAttribute.Href, this.PostBack(((int)(day - new DateTime(2000, 1, 1)).TotalDays).ToString(CultureInfo.InvariantCulture)));
					writer.AddAttribute(HtmlTextWriterAttribute.Title, day.ToString("D", CultureInfo.CurrentCulture));
					writer.RenderBeginTag(HtmlTextWriterTag.A);
					writer.Write(day.Day);
					writer.RenderEndTag();
					writer.RenderEndTag();
				}
				writer.RenderEndTag();
			}
			if (this.layout.ShowFooter)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Class, "igc_Footer");
				writer.RenderBeginTag(HtmlTextWriterTag.Tr);
				writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "7");
				// On a design surface the footer is the designer's region 0, edited in place.
				if (this.Site != null && this.Site.DesignMode)
					writer.AddAttribute("_designerRegion", "0");
				writer.RenderBeginTag(HtmlTextWriterTag.Td);
				if (this.layout.FooterTemplate != null)
					base.RenderContents(writer);
				else
					writer.Write(this.GetInternalFooterText());
				writer.RenderEndTag();
				writer.RenderEndTag();
			}
			writer.RenderEndTag();
		}

		private static string Encode(string text)
		{
			return System.Web.HttpUtility.HtmlEncode(text);
		}

		private void RenderButton(HtmlTextWriter writer, string argument, string text)
		{
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			if (this.layout.ShowNextPrevMonth)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Href, this.PostBack(argument));
				// The buttons get the ids ClientID_prev and ClientID_next.
				writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_" + argument);
				writer.RenderBeginTag(HtmlTextWriterTag.A);
				writer.Write(text);
				writer.RenderEndTag();
			}
			writer.RenderEndTag();
		}

		private void RenderSelect(HtmlTextWriter writer, string name, string argument, int first, int last, int selected, string[] names)
		{
			// The select's name must match the Request.Form key that RaisePostBackEvent reads.
			writer.AddAttribute(HtmlTextWriterAttribute.Name, this.UniqueID + name);
			writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + name);
			if (this.Page != null)
				writer.AddAttribute(HtmlTextWriterAttribute.Onchange, this.Page.ClientScript.GetPostBackEventReference(this, argument));
			// The attributes queued above are emitted on the select tag that RenderOptions opens.
			RenderOptions(writer, first, last, selected, names);
		}

		/// <summary>Writes a drop-down of the numbers from first to last (the names given, else the numbers) with one selected.</summary>
		internal static void RenderOptions(HtmlTextWriter writer, int first, int last, int selected, string[] names)
		{
			writer.RenderBeginTag(HtmlTextWriterTag.Select);
			for (int i = first; i <= last; i++)
			{
				// Option values are invariant-culture numbers, which RaisePostBackEvent parses
				// back.
				writer.AddAttribute(HtmlTextWriterAttribute.Value, i.ToString(CultureInfo.InvariantCulture));
				if (i == selected)
					writer.AddAttribute(HtmlTextWriterAttribute.Selected, "selected");
				writer.RenderBeginTag(HtmlTextWriterTag.Option);
				// When names are given, they must cover indexes first-1 to last-1; the year select
				// passes null, so it shows plain numbers.
				writer.Write(names == null ? i.ToString(CultureInfo.InvariantCulture) : Encode(names[i - 1]));
				writer.RenderEndTag();
			}
			writer.RenderEndTag();
		}
	}
}
