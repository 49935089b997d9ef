using System;
using System.Collections.Generic;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.WebSchedule;

namespace DesignHost
{
	/// <summary>
	/// What the host opens of the schedule's design parts (028): the pages and editors that need no
	/// licensed view, on controls the host makes.
	/// </summary>
	public static class ScheduleDesignEntries
	{
		public static void AddTo(IDictionary<string, Action<Host>> entries)
		{
			// The schedule's feature picker on a new WebScheduleInfo; its settings are printed when it closes.
			entries["scheduleinfo-features"] = host =>
			{
				WebScheduleInfo info = host.Add(new WebScheduleInfo { ID = "Schedule1" }, "Schedule1");
				host.ShowDialog(Program.Window("WebScheduleInfo features",
					new Infragistics.WebUI.WebSchedule.Design.WebScheduleInfoFeaturePicker(new SmartControlDesignerForm(), info)));
				host.Write("Schedule1: AllowAllDayEvents=" + info.AllowAllDayEvents + " EnableReminders=" + info.EnableReminders
					+ " FirstDayOfWeek=" + info.FirstDayOfWeek + " WeekRule=" + info.WeekRule);
			};
			entries["weekview-basic"] = host => host.ShowDialog(Program.Window("WebWeekView basic settings",
				new Infragistics.WebUI.WebSchedule.Design.WebWeekViewBasicSettings()));
		}
	}
}
