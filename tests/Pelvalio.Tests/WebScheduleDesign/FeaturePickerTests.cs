/*
 * Builds the schedule feature picker for a schedule control inside a designer form. It checks that
 * the picker's named check boxes write their state straight to the schedule and mark the form
 * dirty. Dirtiness is read through the form's non-public InternalIsDirty property.
 */
using System.Reflection;
using System.Windows.Forms;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.WebSchedule;
using Infragistics.WebUI.WebSchedule.Design;
using Xunit;

namespace Pelvalio.Tests.WebScheduleDesign
{
	/// <summary>The schedule's feature picker, on the layout its resources give it.</summary>
	public class FeaturePickerTests
	{
		[Fact]
		public void CheckBoxesWriteToTheScheduleAndMarkTheDialogDirty()
		{
			WebScheduleInfo info = new WebScheduleInfo { ID = "Schedule1" };
			using (SmartControlDesignerForm form = new SmartControlDesignerForm())
			using (WebScheduleInfoFeaturePicker picker = new WebScheduleInfoFeaturePicker(form, info))
			{
				PropertyInfo dirty = typeof(SmartControlDesignerForm).GetProperty("InternalIsDirty", BindingFlags.Instance | BindingFlags.NonPublic);
				// The form starts clean, so the later true can only come from the check box
				// changes.
				Assert.False((bool)dirty.GetValue(form));
				CheckBox reminders = (CheckBox)picker.Controls["EnableReminders"];
				Assert.Equal("Enable reminders", reminders.Text);
				// Setting true and then false raises a change whatever the starting state, and it
				// leaves the schedule property false.
				reminders.Checked = true;
				reminders.Checked = false;
				Assert.False(info.EnableReminders);
				Assert.True((bool)dirty.GetValue(form));
				((CheckBox)picker.Controls["AllowAllDayEvents"]).Checked = true;
				((CheckBox)picker.Controls["AllowAllDayEvents"]).Checked = false;
				// A second box shows the same write-through for a different schedule property.
				Assert.False(info.AllowAllDayEvents);
			}
		}
	}
}
