using System.Web.UI;

// The views' default images, served through Page.ClientScript.GetWebResourceUrl.
[assembly: WebResource("Infragistics.WebUI.WebSchedule.Images.ig_sched_next.gif", "image/gif")]
[assembly: WebResource("Infragistics.WebUI.WebSchedule.Images.ig_sched_prev.gif", "image/gif")]
[assembly: WebResource("Infragistics.WebUI.WebSchedule.Images.ig_sched_reminder.gif", "image/gif")]
[assembly: WebResource("Infragistics.WebUI.WebSchedule.Images.ig_sched_recurrence.gif", "image/gif")]
[assembly: WebResource("Infragistics.WebUI.WebSchedule.Images.ig_sched_variance.gif", "image/gif")]
[assembly: WebResource("Infragistics.WebUI.WebSchedule.Images.TodayHeader_bg.png", "image/png")]
[assembly: WebResource("Infragistics.WebUI.WebSchedule.Images.MonthHeaderCaption_bg.png", "image/png")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Pelvalio.Tests")]
