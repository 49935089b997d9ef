/*
 * Tests the Theme property's drop-down editor. EditValue gets the DropDown fake from the provider
 * passed in, and the fake records the listed entries and selects the entry named by Pick. The test
 * shows embedded themes listed as "Name (Embedded)", the picked text mapped back to its enum
 * value, and the original value kept when nothing is picked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.WebUI.WebNavBar;
using Infragistics.WebUI.WebNavBar.Design;
using Xunit;

namespace Pelvalio.Tests.WebNavBar
{
	/// <summary>The theme drop-down of the bar's Theme property.</summary>
	public class ThemeEditorTests
	{
		// Plays the property grid's drop-down: records the list shown and picks an entry.
		private sealed class DropDown : IWindowsFormsEditorService, IServiceProvider
		{
			public string Pick;
			public readonly List<string> Shown = new List<string>();
			/// <summary>
			/// Returns itself only for the editor service, so any other service the editor asks for
			/// is null.
			/// </summary>
			public object GetService(Type serviceType) { return serviceType == typeof(IWindowsFormsEditorService) ? this : null; }
			public void DropDownControl(Control control)
			{
				ListBox list = (ListBox)control;
				foreach (object item in list.Items)
					Shown.Add(item.ToString());
				// IndexOf gives -1 for a name that is not listed, the same as no pick, leaving
				// nothing selected.
				list.SelectedIndex = Pick == null ? -1 : list.Items.IndexOf(Pick);
			}
			public void CloseDropDown() { }
			/// <summary>
			/// Throws, so a dialog opened by the editor would fail the test.
			/// </summary>
			public DialogResult ShowDialog(Form dialog) { throw new NotSupportedException(); }
		}

		[Fact]
		public void The_themes_are_listed_last_first_with_embedded_ones_named_readably_and_the_pick_parsed_back()
		{
			ThemeUIEditor editor = new ThemeUIEditor();
			DropDown dropDown = new DropDown { Pick = "CorporateSilver (Embedded)" };
			Assert.Equal(NavBarTheme.CorporateSilver_Embedded, editor.EditValue(null, dropDown, NavBarTheme.Custom));
			Assert.Equal(new[] { "CorporateSilver (Embedded)", "Custom", "CorporateSilver" }, dropDown.Shown);

			dropDown.Pick = null;
			// With nothing selected, EditValue returns the value it was given.
			Assert.Equal(NavBarTheme.Custom, editor.EditValue(null, dropDown, NavBarTheme.Custom));
			// Without a property to edit no drop-down is offered.
			Assert.Equal(System.Drawing.Design.UITypeEditorEditStyle.None, editor.GetEditStyle(null));
		}
	}
}
