/*
 * Puts schedule controls, a text box, a subclassed schedule and a test provider on a page. It then
 * runs the provider's schedule ID editor through a small class that plays the property grid. The
 * grid records what the drop-down lists and what it preselects, picks the first entry, and counts
 * change notifications. The test checks which IDs are offered and that the picked one is written
 * to the provider.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web.UI;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.WebUI.Data;
using Infragistics.WebUI.WebSchedule;
using Infragistics.WebUI.WebScheduleDataProvider.Design;
using Xunit;

namespace Pelvalio.Tests.WebScheduleDesign
{
	/// <summary>The data provider's schedule ID editor on a page.</summary>
	public class IDEditorTests
	{
		// The provider base carries no licence check of its own; the licensed providers derive from it.
		private class PageProvider : WebScheduleDataProviderBase
		{
			public override void Fetch(DataContext context) { }
			public override void Update(DataContext context) { }
		}

		/// <summary>
		/// Derived1 is left out of the expected list below, so a subclass of the schedule type is
		/// not offered.
		/// </summary>
		private class DerivedInfo : WebScheduleInfo { }

		// The property grid's side: the context of the edited property and the drop-down service.
		private class Grid : ITypeDescriptorContext, IWindowsFormsEditorService
		{
			public object Instance { get; set; }
			public Action<ListBox> OnDropDown;
			public List<string> Listed = new List<string>();
			public string Selected;
			public int Changes;
			public IContainer Container => null;
			public PropertyDescriptor PropertyDescriptor => null;
			public void OnComponentChanged() => Changes++;
			public bool OnComponentChanging() => true;
			/// <summary>
			/// Returns itself only for the drop-down service. The editor gets null for any other
			/// service.
			/// </summary>
			public object GetService(Type serviceType) => serviceType == typeof(IWindowsFormsEditorService) ? this : null;
			public void CloseDropDown() { }
			/// <summary>
			/// Records the items and the selection as the editor shows them, then lets the test's
			/// callback choose an entry.
			/// </summary>
			public void DropDownControl(System.Windows.Forms.Control control)
			{
				ListBox list = (ListBox)control;
				Listed = list.Items.Cast<object>().Select(i => i.ToString()).ToList();
				// Read before the callback runs, so it holds the editor's own preselection of the
				// current value.
				Selected = (string)list.SelectedItem;
				OnDropDown?.Invoke(list);
			}
			public DialogResult ShowDialog(Form dialog) => DialogResult.None;
		}

		[Fact]
		public void ListsThePagesSchedulesAndSetsThePickedOne()
		{
			Page page = new Page();
			page.Controls.Add(new WebScheduleInfo { ID = "Schedule1" });
			page.Controls.Add(new System.Web.UI.WebControls.TextBox { ID = "Text1" });
			page.Controls.Add(new DerivedInfo { ID = "Derived1" });
			page.Controls.Add(new WebScheduleInfo { ID = "Schedule2" });
			PageProvider provider = new PageProvider { ID = "Provider1", WebScheduleInfoID = "Schedule2" };
			page.Controls.Add(provider);
			// Adding the provider to a container gives it a site, which a designer-side editor
			// expects on its component.
			new Container().Add(provider, "Provider1");

			// The callback selects index 0, which is Schedule1 in the listed order.
			Grid grid = new Grid { Instance = provider, OnDropDown = list => list.SelectedIndex = 0 };
			new WebScheduleDataProviderIDEditor().EditValue(grid, grid, provider.WebScheduleInfoID);

			// Only the two plain schedule controls appear, in page order. The text box and
			// Derived1 are skipped.
			Assert.Equal(new[] { "Schedule1", "Schedule2" }, grid.Listed);
			Assert.Equal("Schedule2", grid.Selected);
			// The value passed in was Schedule2, so this proves the picked entry replaced it.
			Assert.Equal("Schedule1", provider.WebScheduleInfoID);
			// Exactly one change notification is raised for the one edit.
			Assert.Equal(1, grid.Changes);
		}
	}
}
