using System;
using System.Collections.Generic;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.WebSchedule;

namespace DesignHost
{
	/// <summary>
	/// What the host opens of the schedule's design parts (Infragistics.WebUI.WebDateChooser.Design, Infragistics.WebUI.WebSchedule.Design, Infragistics.WebUI.WebScheduleDataProvider.Design): the pages and editors that need no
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
			// The date chooser's Value editor (Infragistics.WebUI.WebDateChooser.Design): a month calendar, and a button for no date; the value it returns is printed.
			entries["datevalue"] = host =>
			{
				WebDateChooser chooser = host.Add(new WebDateChooser { ID = "Chooser1", Value = new DateTime(2026, 12, 24) }, "Chooser1");
				host.EditValue(new Infragistics.WebUI.WebSchedule.Design.DateValueEditor(), chooser, "Value");
				host.Write("Chooser1.Value: " + (chooser.Value ?? "(none)"));
			};
			// The data provider's feature picker (Infragistics.WebUI.WebScheduleDataProvider.Design) on an empty page: no provider can be made without a licence, so no schedule is named and the page is disabled.
			entries["dataprovider-features"] = host => host.ShowDialog(Program.Window("WebScheduleDataProvider features",
				new Infragistics.WebUI.WebScheduleDataProvider.Design.WebScheduleInfoFeaturePicker(new SmartControlDesignerForm(), null)));
			entries["weekview-basic"] = host => host.ShowDialog(Program.Window("WebWeekView basic settings",
				new Infragistics.WebUI.WebSchedule.Design.WebWeekViewBasicSettings()));
		}
	}
}
