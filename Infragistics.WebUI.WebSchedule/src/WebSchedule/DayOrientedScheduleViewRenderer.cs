/*
 * Prepares the styles of day-oriented schedule views for rendering. InitializeStyles registers
 * each view style with the style repository, some with an explicit priority number. For month
 * views it also adds layout styles that depend on the browser. It then builds a StyleContext that
 * maps UI element types and style names to the view's styles before calling the base initializer.
 * RenderControlProperties appends the view's styles to the property list before the base class
 * handles it.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.WebSchedule
{
	/// <summary>
	/// Summary description for DayOrientedScheduleViewRenderer.
	/// </summary>
	internal class DayOrientedScheduleViewRenderer : Infragistics.WebUI.WebControls.SmartRenderer
	{
		/// <summary>
		/// Holds the view; the View property reads it back typed, giving null if it holds anything
		/// else.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected object view;

		// DayOrientedScheduleView
		private DayOrientedScheduleView View
		{ 
			get
			{
				return this.view as DayOrientedScheduleView; 
			} 
		}
		
		/// <summary>
		/// Rebuilt on every InitializeStyles call. It maps an element type plus a style name, such
		/// as "Today", to the view style for that element.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal StyleContext styleContext;
		
				
		public DayOrientedScheduleViewRenderer(DayOrientedScheduleView view)
			: base(view)
		{
			// Set only if the base constructor left it null, so a value assigned during base
			// construction is kept.
			if ( this.view == null )
				this.view = view;
		}

		protected override void InitializeStyles(StyleRepository styles)
		{
			Control control = this.smartWebControl;
			styles.AddStyle( control, this.View.ActiveDayStyle,					99 );
			styles.AddStyle( control, this.View.ActiveDayHeaderStyle,				99 );
			styles.AddStyle( control, this.View.AppointmentStyle );
			styles.AddStyle( control, this.View.AllDayEventStyle );	
			styles.AddStyle( control, this.View.CaptionHeaderStyle, 0 );
			styles.AddStyle( control, this.View.DayStyle );
			styles.AddStyle( control, this.View.DayHeaderStyle );
			styles.AddStyle( control, this.View.SelectedAppointmentStyle, 20 );
			styles.AddStyle( control, this.View.NavigationButtonStyle );
			styles.AddStyle( control, this.View.TodayStyle, 				15 );
			styles.AddStyle( control, this.View.TodayHeaderStyle,			15 );
			
			// Month views get two extra styles at priority Int32.MaxValue - 1. They are exposed as
			// the structures DayDiv, AllDayDiv and DayHeaderDiv, and AllDayDiv and DayHeaderDiv
			// share one style object.
			if ( this.View is WebMonthView )
			{
				Infragistics.WebUI.Shared.Style scrollerTable		= new Infragistics.WebUI.Shared.Style( false );
				scrollerTable.Width		= Unit.Percentage( 100 );
				scrollerTable.Height	= Unit.Percentage( 100 );
				
				Infragistics.WebUI.WebControls.ClientMachine client = ((WebMonthView)this.View).Client;
				
				// Firefox and Netscape get automatic overflow without wrapping. Other browsers get
				// a fixed table layout that scrolls only vertically.
				if ( client.IsFirefox || client.IsNetscape )
					scrollerTable.CustomRules = "overflow:auto; white-space:nowrap; ";
				else
					scrollerTable.CustomRules = "table-layout:fixed; overflow-x: hidden; overflow-y: auto;";

				scrollerTable.Cursor	= Cursors.Default;

				Infragistics.WebUI.Shared.Style dayHeaderDiv		= new Infragistics.WebUI.Shared.Style(false);
				dayHeaderDiv.Width		= Unit.Percentage(100);
				// 100-99 gives a height of 1%, while the width stays at 100%.
				dayHeaderDiv.Height		= Unit.Percentage(100-99);
				dayHeaderDiv.Cursor		= Cursors.Default;

				int maxPriorityLevel = Int32.MaxValue - 1;
				styles.AddStyle( control, dayHeaderDiv, maxPriorityLevel );
				styles.AddStyle( control, scrollerTable, maxPriorityLevel );

				Structures.Add("DayDiv",			scrollerTable);
				Structures.Add("AllDayDiv",			dayHeaderDiv);
				Structures.Add("DayHeaderDiv",		dayHeaderDiv);
			}
			
			// Prepare style-context
			// - UIElement implementations retrieve styles according to their element-type and named properties.
			// - The context (StyleContext) maintains such associations.
			this.styleContext = new StyleContext();
			
			// Appointment: style-types
			this.styleContext.AddStyle( typeof(AppointmentUIElement), "Appointment", this.View.AppointmentStyle );
			// An AppointmentUIElement asking for "SelectedAppointment" resolves to the view's
			// SelectedAppointmentStyle; the other names resolve the same way.
			this.styleContext.AddStyle( typeof(AppointmentUIElement), "SelectedAppointment", this.View.SelectedAppointmentStyle );
			this.styleContext.AddStyle( typeof(AppointmentUIElement), "AllDayEvent", this.View.AllDayEventStyle );
			
			// DateBox and Panel: style-types
			this.styleContext.AddStyle( typeof(DayFrameUIElement), "ActiveDay", this.View.ActiveDayStyle );
			// Day frames choose among "ActiveDay", "Today" and "Day", each bound to the matching
			// view style.
			this.styleContext.AddStyle( typeof(DayFrameUIElement), "Today", this.View.TodayStyle );
			this.styleContext.AddStyle( typeof(DayFrameUIElement), "Day", this.View.DayStyle );
			
			// DayHeading: style-types
			this.styleContext.AddStyle( typeof(DayHeadingUIElement), "DayHeader", this.View.DayHeaderStyle );
			this.styleContext.AddStyle( typeof(DayHeadingUIElement), "TodayHeader", this.View.TodayHeaderStyle );
			this.styleContext.AddStyle( typeof(DayHeadingUIElement), "ActiveDayHeader", this.View.ActiveDayHeaderStyle );
			
			// NavButtons: style-types
			this.styleContext.AddStyle( typeof(NavButtonUIElement), "NavButton", this.View.NavigationButtonStyle );
			
			// Called last, so the base class sees the repository with these styles already added.
			base.InitializeStyles(styles);
		}
		protected override void RenderControlProperties(ArrayList propertyList, StringBuilder buffer)
		{
			// Each line casts smartWebControl to DayOrientedScheduleView, so any other control
			// type raises an InvalidCastException.
			propertyList.Add(((DayOrientedScheduleView)this.smartWebControl).ActiveDayHeaderStyle);
			propertyList.Add(((DayOrientedScheduleView)this.smartWebControl).ActiveDayStyle);
			propertyList.Add(((DayOrientedScheduleView)this.smartWebControl).AllDayEventStyle);
			propertyList.Add(((DayOrientedScheduleView)this.smartWebControl).AppointmentStyle);
			propertyList.Add(((DayOrientedScheduleView)this.smartWebControl).SelectedAppointmentStyle);
			propertyList.Add(((DayOrientedScheduleView)this.smartWebControl).DayHeaderStyle);
			propertyList.Add(((DayOrientedScheduleView)this.smartWebControl).DayStyle);
			propertyList.Add(((DayOrientedScheduleView)this.smartWebControl).TodayHeaderStyle);
			propertyList.Add(((DayOrientedScheduleView)this.smartWebControl).TodayStyle);
			
			// Nine view styles are queued in this fixed order before the base class processes the
			// list.
			base.RenderControlProperties(propertyList, buffer);
		}


	}
}
