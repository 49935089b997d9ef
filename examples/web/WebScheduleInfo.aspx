<%@ Page Language="C#" %>
<%@ Register TagPrefix="igsch" Namespace="Infragistics.WebUI.WebSchedule" Assembly="Pelvalio.WebUI.WebSchedule.v6.3" %>
<%@ Import Namespace="Infragistics.WebUI.Shared" %>
<%@ Import Namespace="Infragistics.WebUI.WebSchedule" %>
<script runat="server">
  // A schedule of today's activities: a review, a call in ten minutes (its reminder is due) and a daily meeting.
  protected void Page_Load(object sender, EventArgs e)
  {
    SmartDate today = Schedule1.ConvertUtcToTimeZoneTime(Schedule1.UtcNow).Date;
    Schedule1.ActiveDayUtc = Schedule1.ConvertTimeZoneTimeToUtc(today);
    Appointment review = new Appointment(Schedule1) { Subject = "Design review", Location = "Room 2", DataKey = "1" };
    review.StartDateTime = today.Add(TimeSpan.FromHours(14));
    review.Duration = TimeSpan.FromHours(1);
    Schedule1.Activities.Add(review);
    Appointment call = new Appointment(Schedule1) { Subject = "Call", DataKey = "2" };
    call.StartDateTimeUtc = Schedule1.UtcNow.AddMinutes(10);
    Schedule1.Activities.Add(call);
    Appointment standup = new Appointment(Schedule1) { Subject = "Standup", DataKey = "3" };
    standup.StartDateTime = today.AddDays(-3).Add(TimeSpan.FromHours(9));
    standup.Duration = TimeSpan.FromMinutes(15);
    Schedule1.Activities.Add(standup);
    standup.CreateRecurrence();
    standup.Recurrence.Period = RecurrencePeriod.Daily;
    standup.Recurrence.MaxOccurrences = 10;
  }

  // Raised when a posted active day changes the schedule's; while it is handled, the client object
  // marks its ActivityAdding event as one that posts back.
  protected void Schedule1_ActiveDayChanged(object sender, ActiveDayChangedEventArgs e)
  {
  }
</script>
<!DOCTYPE html>
<html>
<head runat="server"><title>WebScheduleInfo</title></head>
<body>
  <form id="form1" runat="server">
    <%-- The schedule's data: its client object holds the settings, the activities, the due reminders and the snoozes. --%>
    <igsch:WebScheduleInfo ID="Schedule1" runat="server" TimeZoneOffset="02:00:00" OnActiveDayChanged="Schedule1_ActiveDayChanged">
      <ClientEvents ActivityAdding="onActivityAdding" />
    </igsch:WebScheduleInfo>
  </form>
</body>
</html>
