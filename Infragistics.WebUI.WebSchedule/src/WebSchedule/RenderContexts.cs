namespace Infragistics.WebUI.WebSchedule
{
	using System;
	using System.Collections;
	using Infragistics.WebUI.Shared;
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

}
