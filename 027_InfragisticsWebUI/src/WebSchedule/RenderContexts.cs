namespace Infragistics.WebUI.WebSchedule
{
	using System;
	using System.Collections;
	using System.Web.UI;
	using Infragistics.WebUI.Shared;
	using Infragistics.WebUI.Shared.Render;
	using Infragistics.WebUI.WebControls;
	using Style = Infragistics.WebUI.Shared.Style;

	/// <summary>What a view's element tree is drawn from: the view and its renderer.</summary>
	internal class RenderContextBase
	{
		private WebScheduleViewBase view;
		private SmartRenderer renderer;

		public WebScheduleViewBase View
		{
			get { return this.view; }
			set { this.view = value; }
		}

		public SmartRenderer Renderer
		{
			get { return this.renderer; }
			set { this.renderer = value; }
		}
	}

	/// <summary>The day view's visible days, its slots per hour and the first slot of the work day.</summary>
	internal class DayViewRenderContext : RenderContextBase
	{
		private SmartDate[] visibleDays;
		private int childSlots;
		private int startWorkingSlot;

		public DayViewRenderContext(WebDayView view, WebDayViewRenderer renderer)
		{
			base.View = view;
			base.Renderer = renderer;
			WebScheduleInfo info = view.WebScheduleInfo;
			SmartDate first = info.ConvertUtcToTimeZoneTime(info.ActiveDayUtc).Date;
			this.visibleDays = new SmartDate[Math.Max(view.VisibleDays, 0)];
			for (int i = 0; i < this.visibleDays.Length; i++)
				this.visibleDays[i] = first.AddDays(i);
			this.childSlots = 60 / (int)view.TimeSlotInterval;
			this.startWorkingSlot = info.WorkDayStartTime.Hour * this.childSlots + info.WorkDayStartTime.Minute / (int)view.TimeSlotInterval;
		}

		public SmartDate[] VisibleDays { get { return this.visibleDays; } }

		public int ChildSlots { get { return this.childSlots; } }

		public int StartWorkingSlot { get { return this.startWorkingSlot; } }

		public new WebDayView View { get { return (WebDayView)base.View; } }
	}

	/// <summary>The month view, its schedule and the styles its elements are written with.</summary>
	internal class MonthRenderContext : RenderContextBase
	{
		private WebScheduleInfo scheduleInfo;
		private StyleContext styleContext;

		public MonthRenderContext(WebMonthView view, WebScheduleInfo scheduleInfo, WebMonthViewRenderer renderer, StyleContext styleContext)
		{
			base.View = view;
			base.Renderer = renderer;
			this.scheduleInfo = scheduleInfo;
			this.styleContext = styleContext;
		}

		public new WebMonthView View { get { return (WebMonthView)base.View; } }

		public WebScheduleInfo ScheduleInfo { get { return this.scheduleInfo; } }

		public StyleContext StyleContext { get { return this.styleContext; } }
	}

	/// <summary>The styles of a view's elements, by element type and name; closed once all are added.</summary>
	internal class StyleContext
	{
		private Hashtable styles = new Hashtable();
		private bool closed;

		public void AddStyle(Type elementType, string name, Style style)
		{
			if (this.closed)
				throw new InvalidOperationException();
			this.styles[elementType.Name + "." + name] = style;
		}

		public Style GetStyle(Type elementType, string name)
		{
			return (Style)this.styles[elementType.Name + "." + name];
		}

		public void Close()
		{
			this.closed = true;
		}
	}

	/// <summary>
	/// Outer element of a view's grid. It writes a table with one cell per visible day, each
	/// headed by the day's date; the activities inside the days are not drawn.
	/// </summary>
	internal class ViewFrameElement : UIElement
	{
		private IList days;

		protected ViewFrameElement(IList days, UIElement parent) : base(parent)
		{
			this.days = days;
		}

		protected override void RenderBegin(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
			writer.RenderBeginTag(HtmlTextWriterTag.Table);
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			foreach (SmartDate day in this.days)
			{
				writer.RenderBeginTag(HtmlTextWriterTag.Td);
				writer.Write(WebScheduleInfo.ToInnerText(day.Value.ToShortDateString(), false));
				writer.RenderEndTag();
			}
			writer.RenderEndTag();
		}

		protected override void RenderEnd(HtmlTextWriter writer)
		{
			writer.RenderEndTag();
		}

		protected static IList Days(SmartDate first, int count)
		{
			ArrayList list = new ArrayList();
			for (int i = 0; i < count; i++)
				list.Add(first.AddDays(i));
			return list;
		}
	}

	internal class DayViewFrameUie : ViewFrameElement
	{
		public DayViewFrameUie(DayViewRenderContext context, UIElement parent, out IUIHierarchyNode node)
			: base(context.VisibleDays, parent)
		{
			node = new UIHierarchyNode(this, null);
		}
	}

	internal class WebWeekViewFrame : ViewFrameElement
	{
		public WebWeekViewFrame(WeekViewRenderContext context, UIElement parent) : base(Days(context.FirstDate, 7), parent)
		{
		}
	}

	internal class WebMonthViewFrame : ViewFrameElement
	{
		public WebMonthViewFrame(MonthRenderContext context, UIElement parent) : base(Days(context.View.FirstVisibleDay, 42), parent)
		{
		}
	}

	internal class MonthFrameUIElement : ViewFrameElement
	{
		public MonthFrameUIElement(MonthRenderContext context, SmartDate firstVisibleDay, out IUIHierarchyNode node)
			: base(Days(firstVisibleDay, 42), null)
		{
			node = new UIHierarchyNode(this, null);
		}
	}

	// The element kinds the views' styles are kept under in their StyleContext.
	internal class AppointmentUIElement { }
	internal class DayFrameUIElement { }
	internal class DayHeadingUIElement { }
	internal class NavButtonUIElement { }
	internal class WeekNumberUIElement { }
	internal class MonthHeaderCaptionUIElement { }
	internal class DayOfWeekHeadersUIElement { }
	internal class WebWeekViewCaptionHeader { }
	internal class WebWeekViewDayArea { }
}
