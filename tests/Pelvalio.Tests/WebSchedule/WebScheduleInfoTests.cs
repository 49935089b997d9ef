/*
 * Tests the schedule's activity events and data provider calls, frame-interval fetching, posted
 * active days, reminders and snoozes, and the client script object. A subclass exposes OnInit and
 * OnPreRender so the tests can run the page lifecycle steps by hand after adding the schedule to a
 * bare Page. A recording provider logs each Fetch and Update so the tests can compare the calls
 * with the events raised. The reminder tests build a fixed set of appointments around the current
 * UTC time and read back the reminder list, the snooze list and the rendered script.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Web;
using System.Web.UI;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.WebSchedule;
using Xunit;

namespace Pelvalio.Tests.WebSchedule
{
	/// <summary>The schedule's events, its reminders and its client object.</summary>
	public class WebScheduleInfoTests
	{
		/// <summary>
		/// OnInit and OnPreRender must run in that order for the reminder and startup scripts to be
		/// prepared before rendering.
		/// </summary>
		private sealed class Info : WebScheduleInfo
		{
			public void Init() { this.OnInit(EventArgs.Empty); }
			public void PreRender() { this.OnPreRender(EventArgs.Empty); }
		}

		/// <summary>
		/// Logs each fetch by the frame's start date and each update by its operation and subject.
		/// </summary>
		private sealed class Provider : IDataFetch, IDataUpdate
		{
			public readonly List<string> Calls = new List<string>();
			public void Fetch(DataContext context) { this.Calls.Add("Fetch " + context.FrameInterval.StartDate.Value.ToString("MM-dd")); }
			public void Update(DataContext context) { this.Calls.Add(context.Operation + " " + ((Appointment)context.Activity).Subject); }
		}

		[Fact]
		public void The_views_refuse_without_a_licence()
		{
			// The exception message names the view that was refused.
			Assert.Contains("WebDayView", Assert.Throws<System.ComponentModel.LicenseException>(() => new WebDayView()).Message);
			Assert.Throws<System.ComponentModel.LicenseException>(() => new WebWeekView());
			Assert.Throws<System.ComponentModel.LicenseException>(() => new WebMonthView());
			Assert.Throws<System.ComponentModel.LicenseException>(() => new WebCalendarView());
		}

		[Fact]
		public void Activity_changes_raise_their_events_and_reach_the_provider_and_a_cancel_stops_them()
		{
			WebScheduleInfo info = RecurrenceTests.Schedule(0);
			Provider provider = new Provider();
			info.DataProvider = provider;
			List<string> raised = new List<string>();
			// Adding is canceled only for the subject "Spam".
			info.ActivityAdding += (s, e) => { raised.Add("Adding " + e.Source); e.Cancel = ((Appointment)e.Activity).Subject == "Spam"; };
			info.ActivityAdded += (s, e) => raised.Add("Added");
			info.ActivityUpdating += (s, e) => raised.Add("Updating");
			info.ActivityUpdated += (s, e) => raised.Add("Updated");
			// The first Deleting arrives as the sixth entry and goes ahead; the second arrives as
			// the tenth and is canceled.
			info.ActivityDeleting += (s, e) => { raised.Add("Deleting"); e.Cancel = raised.Count > 6; };
			info.ActivityDeleted += (s, e) => raised.Add("Deleted");

			Appointment lunch = new Appointment(info) { Subject = "Lunch" };
			Assert.True(info.AddActivity(lunch, "dialog"));
			// A canceled add returns false, leaves the activity out and never reaches the
			// provider.
			Assert.False(info.AddActivity(new Appointment(info) { Subject = "Spam" }, "dialog"));
			Assert.Equal(1, info.Activities.Count);
			Assert.True(info.UpdateActivity(lunch, "drag"));
			Assert.True(info.DeleteActivity(lunch, "key"));
			Assert.Equal(0, info.Activities.Count);
			Assert.True(info.AddActivity(lunch, "dialog"));
			// A canceled delete returns false, and the activity stays in the collection.
			Assert.False(info.DeleteActivity(lunch, "key"));
			Assert.Equal(1, info.Activities.Count);
			Assert.Equal(new[] { "Adding dialog", "Added", "Adding dialog", "Updating", "Updated", "Deleting", "Deleted", "Adding dialog", "Added", "Deleting" }, raised.ToArray());
			// The provider sees only the operations that were not canceled.
			Assert.Equal(new[] { "Add Lunch", "Update Lunch", "Delete Lunch", "Add Lunch" }, provider.Calls.ToArray());
		}

		[Fact]
		public void The_frame_interval_is_widened_by_the_views_then_fetched()
		{
			WebScheduleInfo info = RecurrenceTests.Schedule(0);
			Provider provider = new Provider();
			info.DataProvider = provider;
			info.ActiveDayUtc = new SmartDate(2006, 3, 9);
			// The handler moves the frame's start back 14 days and marks the frame as updated.
			info.FrameIntervalChanging += (s, e) => { e.FrameInterval.StartDate = e.FrameInterval.StartDate.AddDays(-14); e.Updated = true; };
			info.OnPreRenderDependantControl();
			info.OnPreRenderDependantControl();
			// Two calls fetch once, from 23 February, which is 9 March less 14 days.
			Assert.Equal(new[] { "Fetch 02-23" }, provider.Calls.ToArray());
		}

		[Fact]
		public void A_posted_active_day_raises_changing_and_changed_unless_canceled()
		{
			// At +2 hours, 22:00 UTC on 8 March is midnight on 9 March local.
			WebScheduleInfo info = RecurrenceTests.Schedule(2);
			info.ActiveDayUtc = new SmartDate(2006, 3, 8, 22, 0, 0);
			List<string> raised = new List<string>();
			bool cancel = false;
			// Each entry logs the old local day and hour, then the new day and hour in UTC.
			info.ActiveDayChanging += (s, e) => { raised.Add(e.OldDate.Value.ToString("dd HH") + ">" + e.NewDateUTC.Value.ToString("dd HH")); e.Cancel = cancel; };
			info.ActiveDayChanged += (s, e) => raised.Add("changed " + e.NewDate.Value.ToString("dd"));
			Assert.True(info.ActiveDayEventsRegistered());

			IPostBackDataHandler handler = info;
			NameValueCollection post = new NameValueCollection();
			// The posted field is URL-encoded XML, and the ActiveDay value itself is
			// colon-separated with encoded colons: 10 March at midnight local, which is 22:00 UTC
			// on 9 March.
			post[info.UniqueID] = HttpUtility.UrlEncode("<info><ControlState ActiveDay='2006%3a3%3a10%3a0%3a0%3a0'/></info>");
			Assert.True(handler.LoadPostData(info.UniqueID, post));
			handler.RaisePostDataChangedEvent();
			Assert.Equal(new SmartDate(2006, 3, 9, 22, 0, 0), info.ActiveDayUtc);
			cancel = true;
			// The second post asks for 11 March: Changing is raised with the old day now 10 March,
			// then canceled, so Changed is not raised and the day stays.
			handler.LoadPostData(info.UniqueID, post.Count > 0 ? Post(info, "2006%3a3%3a11%3a0%3a0%3a0") : post);
			handler.RaisePostDataChangedEvent();
			Assert.Equal(new SmartDate(2006, 3, 9, 22, 0, 0), info.ActiveDayUtc);
			Assert.Equal(new[] { "09 00>09 22", "changed 10", "10 00>10 22" }, raised.ToArray());
		}

		/// <summary>
		/// Builds a posted active day without URL-encoding the XML.
		/// </summary>
		private static NameValueCollection Post(WebScheduleInfo info, string activeDay)
		{
			NameValueCollection post = new NameValueCollection();
			post[info.UniqueID] = "<info><ControlState ActiveDay='" + activeDay + "'/></info>";
			return post;
		}

		// A schedule with an appointment in 10 minutes, one in 40, one in 5 without reminder, and a
		// daily one whose next occurrence is in 5 minutes; rendered with the snooze given.
		private static Info Reminded(Snooze snooze, out Page page)
		{
			// A zero offset makes local and UTC times the same.
			Info info = new Info { ID = "info", TimeZoneOffset = TimeSpan.Zero };
			SmartDate now = info.UtcNow;
			// Extends the frame by a day so the appointments ahead of now fall inside it.
			info.FrameIntervalChanging += (s, e) => e.FrameInterval.EndDate = e.FrameInterval.EndDate.AddDays(1);
			Appointment soon = new Appointment(info) { Subject = "Soon", DataKey = "1" };
			soon.StartDateTimeUtc = now.AddMinutes(10);
			Appointment later = new Appointment(info) { Subject = "Later", DataKey = "2" };
			later.StartDateTimeUtc = now.AddMinutes(40);
			Appointment quiet = new Appointment(info) { Subject = "Quiet", DataKey = "3", EnableReminder = false };
			quiet.StartDateTimeUtc = now.AddMinutes(5);
			info.Activities.Add(soon);
			info.Activities.Add(later);
			info.Activities.Add(quiet);
			// A daily recurrence started two days ago at now plus 5 minutes, so its next
			// occurrence is 5 minutes away.
			RecurrenceTests.Recurring(info, now.AddMinutes(5 - 2 * 1440), RecurrencePeriod.Daily, 1);
			if (snooze != null)
				info.SnoozeList.Add(snooze);
			page = new Page();
			page.Controls.Add(info);
			info.Init();
			info.PreRender();
			return info;
		}

		private static int Count(string text, string part)
		{
			return text.Split(new[] { part }, StringSplitOptions.None).Length - 1;
		}

		private static string Render(WebScheduleInfo info)
		{
			StringWriter output = new StringWriter();
			info.RenderControl(new HtmlTextWriter(output));
			return output.ToString();
		}

		[Fact]
		public void Reminders_fall_due_by_their_interval_and_a_snoozed_one_waits()
		{
			Page page;
			Info info = Reminded(null, out page);
			List<string> due = new List<string>();
			foreach (Appointment appointment in info.ReminderList)
				due.Add(appointment.Subject);
			// Soon at 10 minutes and the Standup occurrence at 5 are due; Later at 40 minutes is
			// not, and Quiet has its reminder turned off.
			Assert.Equal(new[] { "Soon", "Standup" }, due.ToArray());
			Assert.True(page.ClientScript.IsStartupScriptRegistered(typeof(WebScheduleInfo), "infoReminder"));

			// Snoozed a minute ago for five minutes: it waits in the snooze list, not among the reminders.
			TimeSpan sinceEpoch = DateTime.UtcNow - new DateTime(1970, 1, 1);
			info = Reminded(new Snooze("1", TimeSpan.FromMinutes(5), sinceEpoch - TimeSpan.FromMinutes(1)), out page);
			// Each activity is in the activity array; a reminder shown is in the reminder array too.
			string script = Render(info);
			// Soon is in the activity array only while snoozed, but Standup is in both arrays.
			Assert.Equal(1, Count(script, "\"Soon\""));
			Assert.Equal(2, Count(script, "\"Standup\""));
			// The snooze entry carries key 1 and its interval in ticks: 5 minutes is 3,000,000,000
			// ticks.
			Assert.Contains("[[\"1\", 3000000000, ", script);
			Assert.Single(info.SnoozeList);

			// Snoozed ten minutes ago for five: shown again and out of the snooze list.
			info = Reminded(new Snooze("1", TimeSpan.FromMinutes(5), sinceEpoch - TimeSpan.FromMinutes(10)), out page);
			Assert.Equal(2, Count(Render(info), "\"Soon\""));
			// The expired snooze is removed from the list once the reminder is shown again.
			Assert.Empty(info.SnoozeList);

			info = new Info { ID = "info", EnableReminders = false };
			info.Activities.Add(new Appointment(info) { StartDateTimeUtc = info.UtcNow.AddMinutes(1) });
			info.Init();
			info.PreRender();
			Assert.Equal(0, info.ReminderList.Count);
			// With reminders disabled no reminder is listed and the reminder dialog is not shown.
			Assert.False(info.DisplayReminderDialogResolved());
		}

		[Fact]
		public void The_client_object_carries_the_settings_the_activities_and_the_dialogs()
		{
			Info info = new Info { ID = "info", TimeZoneOffset = TimeSpan.Zero, EnableReminders = false };
			info.ActiveDayUtc = new SmartDate(2006, 3, 6);
			info.ActiveResourceName = "Ann";
			info.VisibleResources.Add(new Resource("5", "Ann"));
			// A Timestamp of 255 is written as 16 hex digits, 00000000000000FF.
			Appointment visit = new Appointment(info) { Subject = "Visit", Location = "Room 1", DataKey = "11", Timestamp = 255, ResourceKey = "5" };
			visit.StartDateTimeUtc = new SmartDate(2006, 3, 6, 10, 0, 0);
			info.Activities.Add(visit);
			// Resource 6 is not among the visible resources, so this appointment is left out of
			// the client object.
			Appointment other = new Appointment(info) { Subject = "Elsewhere", DataKey = "12", ResourceKey = "6" };
			other.StartDateTimeUtc = new SmartDate(2006, 3, 6, 11, 0, 0);
			info.Activities.Add(other);
			Recurrence daily = RecurrenceTests.Recurring(info, new SmartDate(2006, 3, 1, 9, 0, 0), RecurrencePeriod.Daily, 1);
			daily.RootActivity.ResourceKey = "5";
			daily.MaxOccurrences = 10;

			// Changing the active day posts back while the page handles the active day on the server.
			info.ClientEvents.ActiveDayChanged = "dayChanged";
			// A server handler on ActiveDayChanged makes the client event post back, the true in
			// its entry below.
			info.ActiveDayChanged += (s, e) => { };

			Page page = new Page();
			page.Controls.Add(info);
			info.Init();
			// Asking for the dialog before PreRender registers its startup script.
			info.ShowAppointmentDialog(visit);
			info.PreRender();
			System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			// Rendering under invariant culture fixes the date text in the description; the
			// finally block restores the culture.
			System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
			string html;
			try
			{
				html = Render(info);
			}
			finally
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = culture;
			}

			Assert.Contains("var oinfo = ig_CreateWebScheduleInfo([[\"info\", \"info\", ", html);
			// The stand-alone activity of the active resource on the active day, then the recurrence's root.
			Assert.Contains("[[new Date(2006,2,6,10,0,0), 30, \"11\", false, ", html);
			// Strings in the client object are URL-encoded, so the space in "Room 1" becomes '+'.
			Assert.Contains("\"Visit\", \"Room+1\", \"\", \"00000000000000FF\", false, ", html);
			Assert.DoesNotContain("Elsewhere", html);
			Assert.Contains("[\"ActiveDayChanged\", \"dayChanged\", true, ], [\"ActivityAdding\", \"\", false, ]", html);
			// The replacements lower-case the percent escapes so the match holds whichever case
			// the encoder writes.
			Assert.Contains("\"Occurs+every+day+effective+03%2f01%2f2006+until+03%2f10%2f2006+from+09%3a00+to+10%3a00.\"", html.Replace("%2F", "%2f").Replace("%3A", "%3a"));
			// The dialog activators and the post field.
			Assert.Contains("ig_CreateWebDialogActivator([[\"info%24appointmentActivator\", \"info_appointmentActivator\", \"\", \"New+Appointment\", 600, 400, ", html);
			Assert.Contains("<input type=\"hidden\" id=\"info_Data\" name=\"info\" value=\"\" />", html);
			Assert.True(page.ClientScript.IsStartupScriptRegistered(typeof(WebScheduleInfo), "infoShowAppointmentDialog"));
			Assert.True(page.ClientScript.IsStartupScriptRegistered(typeof(WebScheduleInfo), "infoActiveDay"));
			// Reminders are disabled, so no reminder script is registered.
			Assert.False(page.ClientScript.IsStartupScriptRegistered(typeof(WebScheduleInfo), "infoReminder"));
		}
	}
}
