/*
 * Tests the calendar and date chooser controls, the schedule's callback routing and posted
 * snoozes, and the rendering of the view elements. Calendar clicks go through RaisePostBackEvent
 * with a day number counted from 1 January 2000, and the chooser reads posted text through
 * LoadPostData. A callback is routed by its target to a control on the page that implements
 * ISmartCallbackRender. Element tests render single UI elements or small element trees to strings,
 * dropping line breaks and tabs before comparing.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Web.UI;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.WebSchedule;
using Xunit;
using Style = Infragistics.WebUI.Shared.Style;

namespace Pelvalio.Tests.WebSchedule
{
	/// <summary>The calendar, the date chooser, the schedule's callbacks and snoozes, and the views' elements.</summary>
	public class ViewPartsTests
	{
		/// <summary>
		/// Renders a control on its own into a string.
		/// </summary>
		private static string Html(Control control)
		{
			StringWriter output = new StringWriter();
			control.RenderControl(new HtmlTextWriter(output));
			return output.ToString();
		}

		/// <summary>
		/// The calendar's postback argument for a day: whole days since 1 January 2000, written in
		/// invariant digits.
		/// </summary>
		private static string Day(DateTime day)
		{
			return ((int)(day - new DateTime(2000, 1, 1)).TotalDays).ToString(CultureInfo.InvariantCulture);
		}

		[Fact]
		public void The_calendar_shows_six_weeks_of_its_month_and_a_click_selects_a_day()
		{
			WebCalendar calendar = new WebCalendar { ID = "cal", Value = new DateTime(2026, 2, 10) };
			int changes = 0;
			calendar.ValueChanged += (s, e) => changes++;
			string html = Html(calendar);
			// Splitting on the opening of a cell with an igc_ class gives one more piece than
			// there are cells, so 42 cells means six weeks of seven days.
			Assert.Equal(42, html.Split(new[] { "<td class=\"igc_" }, StringSplitOptions.None).Length - 1);
			Assert.Contains("igc_Day igc_Selected", html);
			Assert.Contains(calendar.GetInternalFooterText(), html);

			// A click on 20 February selects that day and raises ValueChanged.
			calendar.RaisePostBackEvent(Day(new DateTime(2026, 2, 20)));
			Assert.Equal(new DateTime(2026, 2, 20), calendar.Value);
			// A click on the selected day clears it, as the layout allows no date.
			calendar.RaisePostBackEvent(Day(new DateTime(2026, 2, 20)));
			Assert.Null(calendar.Value);
			// The selection and the clearing each raised ValueChanged once.
			Assert.Equal(2, changes);
			// A day of the next month shows that month, unless the layout says otherwise.
			calendar.RaisePostBackEvent(Day(new DateTime(2026, 3, 1)));
			Assert.Equal(new DateTime(2026, 3, 1), calendar.VisibleMonth);
			calendar.Layout.ChangeMonthToDateClicked = false;
			// With ChangeMonthToDateClicked off, clicking 2 April leaves the value at 1 March.
			calendar.RaisePostBackEvent(Day(new DateTime(2026, 4, 2)));
			Assert.Equal(new DateTime(2026, 3, 1), calendar.Value);
			// "prev" moves the visible month back one, from March to February.
			calendar.RaisePostBackEvent("prev");
			Assert.Equal(new DateTime(2026, 2, 1), calendar.VisibleMonth);
		}

		[Fact]
		public void The_date_chooser_takes_the_posted_text_or_the_calendars_click()
		{
			WebDateChooser chooser = new WebDateChooser { ID = "date", NullDateLabel = "(none)" };
			int changes = 0;
			chooser.ValueChanged += (s, e) => changes++;
			// With no value, the text box shows the NullDateLabel.
			Assert.Contains("value=\"(none)\"", Html(chooser));

			NameValueCollection post = new NameValueCollection();
			post["date"] = "2026-12-24";
			// Parsed text sets the value and reports a change.
			Assert.True(chooser.LoadPostData("date", post));
			Assert.Equal(new DateTime(2026, 12, 24), chooser.Value);
			post["date"] = "not a date";
			// Text that does not parse reports no change and keeps the last value.
			Assert.False(chooser.LoadPostData("date", post));
			Assert.Equal(new DateTime(2026, 12, 24), chooser.Value);
			chooser.Format = DateFormat.Long;
			// With the Long format the box text is the "D" pattern of the current culture.
			Assert.Equal(new DateTime(2026, 12, 24).ToString("D", CultureInfo.CurrentCulture), chooser.Text);
			post["date"] = "(none)";
			// Posting the null label clears the value.
			Assert.True(chooser.LoadPostData("date", post));
			Assert.Null(chooser.Value);

			chooser.Calendar.RaisePostBackEvent(Day(new DateTime(2026, 12, 15)));
			Assert.Equal(new DateTime(2026, 12, 15), chooser.Value);
			// LoadPostData raised no ValueChanged by itself; the single change counted comes from
			// the calendar click, which sets the chooser's value.
			Assert.Equal(1, changes);
			// The calendar drops down only when asked.
			Assert.Contains("id=\"date_drop\" style=\"display:none;\"", Html(chooser));
			chooser.DropDownVisible = true;
			Assert.DoesNotContain("display:none", Html(chooser));
		}

		[Fact]
		public void On_a_design_surface_the_calendar_footer_and_the_choosers_box_and_button_are_designer_regions()
		{
			// A site marks the control as being on a design surface, which is what adds the
			// designer region attributes.
			WebCalendar calendar = new WebCalendar { ID = "cal", Site = Infragistics.WebUI.Shared.SiteSurrogate.Instance };
			Assert.Contains("<td colspan=\"7\" _designerRegion=\"0\">", Html(calendar));
			Assert.DoesNotContain("_designerRegion", Html(new WebCalendar { ID = "cal" }));

			// The chooser's regions in the designer's order; its own calendar adds none.
			string html = Html(new WebDateChooser { ID = "date", Site = Infragistics.WebUI.Shared.SiteSurrogate.Instance });
			Assert.Contains("<input _designerRegion=\"0\" type=\"text\"", html);
			Assert.Contains("<input _designerRegion=\"1\" type=\"button\"", html);
			// Exactly two regions: the box and the button.
			Assert.Equal(2, html.Split(new[] { "_designerRegion" }, StringSplitOptions.None).Length - 1);
		}

		/// <summary>
		/// A view stub that keeps the callback context it receives and answers with the operation
		/// name inside a table.
		/// </summary>
		private sealed class View : Control, ISmartCallbackRender
		{
			public Hashtable Context;

			public StringWriter Render(Hashtable context)
			{
				this.Context = context;
				StringWriter output = new StringWriter();
				output.Write("<table>" + context["operation"] + "</table>");
				return output;
			}
		}

		[Fact]
		public void A_callback_is_answered_by_the_view_it_names_after_the_schedules_values()
		{
			Page page = new Page();
			WebScheduleInfo info = RecurrenceTests.Schedule(0);
			View view = new View { ID = "week" };
			page.Controls.Add(info);
			page.Controls.Add(view);
			ICallbackEventHandler handler = info;

			// The callback arguments are URL-encoded pairs; the target names the view's ID, and
			// CurrentMonth carries encoded colons.
			handler.RaiseCallbackEvent("target=week&operation=Navigate&requestType=html&CurrentMonth=2026%3a12%3a1");
			string[] parts = handler.GetCallbackResult().Split('\u0001');
			Assert.StartsWith("[[\"info\", \"info\", ", parts[0]);
			Assert.Equal("<table>Navigate</table>", parts[1]);
			Assert.Equal("2026:12:1", view.Context["CurrentMonth"]);
			Assert.Equal("html", view.Context["requestType"]);

			// Without a target, no view answers and the result has no view part.
			handler.RaiseCallbackEvent("operation=ActiveDaySync");
			Assert.DoesNotContain("\u0001", handler.GetCallbackResult());
		}

		/// <summary>
		/// Exposes view state saving and loading for the round trip below.
		/// </summary>
		private sealed class Info : WebScheduleInfo
		{
			public object Save() { this.TrackViewState(); return this.SaveViewState(); }
			public void Load(object state) { this.TrackViewState(); this.LoadViewState(state); }
		}

		[Fact]
		public void Snoozes_posted_by_the_client_replace_their_activitys_and_last_to_the_next_request()
		{
			Info info = new Info { ID = "info" };
			info.SnoozeList.Add(new Snooze("1", TimeSpan.FromMinutes(5), TimeSpan.FromTicks(100)));
			NameValueCollection post = new NameValueCollection();
			// Key 1 gets a 10-minute interval and LastSnooze 200; key 2 has an Interval of 'x',
			// and the count of 1 afterwards shows it was not added.
			post["info"] = "<info><Snooze Key='1' Interval='" + TimeSpan.FromMinutes(10).Ticks + "' LastSnooze='200'/><Snooze Key='2' Interval='x' LastSnooze='1'/></info>";
			info.LoadPostData("info", post);
			Assert.Equal(1, info.SnoozeList.Count);

			Info next = new Info { ID = "info" };
			// The snooze list survives saving and loading into a fresh schedule.
			next.Load(info.Save());
			Snooze snooze = (Snooze)Assert.Single(next.SnoozeList);
			Assert.Equal("1", snooze.ActivityKey);
			Assert.Equal(TimeSpan.FromMinutes(10), snooze.Interval);
			Assert.Equal(200, snooze.LastSnooze.Ticks);
		}

		[Fact]
		public void An_activitys_text_follows_the_format_with_the_images_it_has()
		{
			WebScheduleInfo info = RecurrenceTests.Schedule(0);
			Recurrence recurrence = RecurrenceTests.Recurring(info, new SmartDate(2026, 3, 2, 9, 0, 0), RecurrencePeriod.Daily, 1);
			((Appointment)recurrence.RootActivity).Subject = "Plan <b>";
			Activity occurrence = info.GetActivitiesForDate(null, new SmartDate(2026, 3, 4))[0];
			// Each image token becomes its type name in brackets, which shows which images were
			// emitted.
			ImageHtml images = type => "[" + type + "]";
			string format = "<START_DATE_TIME>-<END_DATE_TIME>&nbsp;<REMINDER_IMAGE><RECURRENCE_IMAGE><VARIANCE_IMAGE><SUBJECT><NEW_LINE>(<LOCATION>)";
			// As HTML: the times use h:mmtt, the subject is encoded, NEW_LINE becomes <br />, the
			// empty location leaves "()", and only the reminder and recurrence images appear, with
			// no variance image.
			Assert.Equal("9:00am-10:00am&nbsp;[Reminder][Recurrence]Plan &lt;b&gt;<br />()",
				AppointmentUIElement.FormatText(format, occurrence, "h:mmtt", true, CultureInfo.InvariantCulture, images));
			// As plain text with no image source: &nbsp; becomes a space, the images drop out,
			// NEW_LINE becomes \n and the subject stays unencoded.
			Assert.Equal("09:00-10:00 Plan <b>\n()",
				AppointmentUIElement.FormatText(format, occurrence, "HH:mm", false, CultureInfo.InvariantCulture, null));

			StringWriter output = new StringWriter();
			new AppointmentUIElement(null, occurrence, "text", "tip", new Style()).Render(new HtmlTextWriter(output));
			// An occurrence's key is the recurrence key, an underscore and its start as
			// yyyyMMddHHmm.
			Assert.Contains("key=\"" + recurrence.Key + "_202603040900\"", output.ToString());
		}

		[Fact]
		public void The_day_names_compress_or_leave_out_the_weekend()
		{
			// The names start from Sunday, index 0.
			string[] names = MonthGridUIElement.DayNames(CultureInfo.InvariantCulture, System.Web.UI.WebControls.DayNameFormat.FirstTwoLetters);
			Assert.Equal("Su", names[0]);
			Func<DayOfWeek, WeekendDisplayFormat, bool, string> row = (first, weekend, numbers) =>
			{
				StringWriter output = new StringWriter();
				new DayOfWeekHeadersUIElement(null, first, names, null, weekend, numbers).Render(new HtmlTextWriter(output));
				// Line breaks and tabs are stripped so the markup compares as a single line.
				return output.ToString().Replace("\r", "").Replace("\n", "").Replace("\t", "");
			};
			// From Monday with the weekend compressed, Saturday and Sunday share the last cell as
			// "Sa/Su".
			Assert.Equal("<tr uie=\"DAYHEADERS\"><td>Mo</td><td>Tu</td><td>We</td><td>Th</td><td>Fr</td><td>Sa/Su</td></tr>",
				row(DayOfWeek.Monday, WeekendDisplayFormat.Compressed, false));
			// With week numbers an empty leading cell appears, and WeekendDisplayFormat.None drops
			// both weekend days.
			Assert.Equal("<tr uie=\"DAYHEADERS\"><td></td><td>Mo</td><td>Tu</td><td>We</td><td>Th</td><td>Fr</td></tr>",
				row(DayOfWeek.Monday, WeekendDisplayFormat.None, true));
			// A week from Sunday keeps the two weekend days apart.
			Assert.Contains("<td>Su</td><td>Mo</td>", row(DayOfWeek.Sunday, WeekendDisplayFormat.Compressed, false));
			Assert.EndsWith("<td>Sa</td></tr>", row(DayOfWeek.Sunday, WeekendDisplayFormat.Compressed, false));
		}

		[Fact]
		public void An_element_writes_its_styles_classes_then_its_children_inside_its_tag()
		{
			Style day = new Style { CssClass = "day" };
			Style today = new Style { CssClass = "today" };
			// The frame starts with the day class, and AddStyle appends the today class after it.
			DayFrameUIElement frame = new DayFrameUIElement(null, HtmlTextWriterTag.Td, new SmartDate(2026, 1, 5), day, "DAY");
			frame.AddStyle(today);
			// Passing the frame as parent makes the heading its child.
			new DayHeadingUIElement(frame, HtmlTextWriterTag.Div, new SmartDate(2026, 1, 5), "5", null, "DAYHEADER");
			StringWriter output = new StringWriter();
			frame.Render(new HtmlTextWriter(output));
			// The day attribute counts months from zero, so 5 January 2026 is written as 2026-0-5.
			Assert.Equal("<td class=\"day today\" uie=\"DAY\" day=\"2026-0-5\"><div uie=\"DAYHEADER\" day=\"2026-0-5\">5</div></td>",
				output.ToString().Replace("\r", "").Replace("\n", "").Replace("\t", ""));
			// The frames hand back the same tree as nodes.
			Infragistics.WebUI.Shared.Render.IUIHierarchyNode node = new Infragistics.WebUI.Shared.Render.UIHierarchyBuilder().Build(frame);
			// The builder wraps the elements rather than copying them: the child node holds the
			// same element object, and its parent is the root node.
			Assert.Same(frame.ChildElements[0], node.ChildNodes[0].Node);
			Assert.Same(node, node.ChildNodes[0].ParentNode);
		}
	}
}
