namespace Infragistics.WebUI.WebSchedule
{
	using System;
	using System.Collections;
	using System.Text;
	using System.Web.UI;
	using Infragistics.WebUI.Shared;
	using Infragistics.WebUI.WebControls;

	/// <summary>
	/// Writes a <see cref="WebCalendarView"/>: the month of its active day as a table of weeks
	/// with the day names above, and the client object's properties. The view's styles, its
	/// title, navigation and footer are not drawn.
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

		/// <summary>Sets the view's visible month, active day and first day of the week from its schedule.</summary>
		internal void InitMembers()
		{
			WebCalendarView view = this.View;
			view.activeDay = view.GetValidatedDay();
			view.visibleMonth = new DateTime(view.activeDay.Year, view.activeDay.Month, 1);
			view.firstDayOfWeek = view.WebScheduleInfo.FirstDayOfWeekResolved;
		}

		internal void initStyles(StyleRepository styles)
		{
			this.InitializeStyles(styles);
		}

		/// <summary>The client object's arguments without the trailing comma.</summary>
		internal string GetControlProps()
		{
			ArrayList propertyList = new ArrayList();
			StringBuilder buffer = new StringBuilder();
			propertyList.Add(this.UniqueID);
			propertyList.Add(this.ClientID);
			this.RenderControlProperties(propertyList, buffer);
			return buffer.Remove(buffer.ToString().LastIndexOf(','), 1).ToString();
		}

		protected override void RenderControlProperties(ArrayList propertyList, StringBuilder buffer)
		{
			WebCalendarView view = this.View;
			propertyList.Add(view.WebScheduleInfo.ClientID);
			propertyList.Add(view.visibleMonth);
			propertyList.Add(view.activeDay);
			propertyList.Add((int)view.firstDayOfWeek);
			base.RenderControlProperties(propertyList, buffer);
		}

		public override void RenderContents(HtmlTextWriter writer)
		{
			this.InitMembers();
			WebCalendarView view = this.View;
			string[] names = view.CultureInfoResolved.DateTimeFormat.AbbreviatedDayNames;
			DateTime first = view.visibleMonth;
			int back = ((int)first.DayOfWeek - (int)view.firstDayOfWeek + 7) % 7;
			DateTime day = first.AddDays(-back);
			writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
			writer.RenderBeginTag(HtmlTextWriterTag.Table);
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			for (int i = 0; i < 7; i++)
			{
				writer.RenderBeginTag(HtmlTextWriterTag.Th);
				writer.Write(WebScheduleInfo.ToInnerText(names[((int)view.firstDayOfWeek + i) % 7], false));
				writer.RenderEndTag();
			}
			writer.RenderEndTag();
			for (int week = 0; week < 6; week++)
			{
				writer.RenderBeginTag(HtmlTextWriterTag.Tr);
				for (int i = 0; i < 7; i++, day = day.AddDays(1))
				{
					writer.RenderBeginTag(HtmlTextWriterTag.Td);
					writer.Write(day.Day);
					writer.RenderEndTag();
				}
				writer.RenderEndTag();
			}
			writer.RenderEndTag();
		}
	}
}
