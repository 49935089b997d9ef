/*
 * Exercises the combo's license check and, behind it, the RenderProps object that holds the
 * combo's display state over a data-bound drop-down grid. BoundProps builds a grid bound to a
 * three-row table, joins it to a fresh RenderProps with its text and value fields set, and most
 * tests start from it. The tests then drive selection by data value, drop-down sizing through
 * DropDownLayout, view-state round trips through IStateManager, and column moves on the bound
 * grid. A last check loads the preset mask XML and confirms that every property it names exists on
 * the combo.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using Infragistics.WebUI.UltraWebGrid;
using Infragistics.WebUI.WebCombo;
using Xunit;
using Grid = Infragistics.WebUI.UltraWebGrid.UltraWebGrid;

namespace Pelvalio.Tests.WebCombo
{
	/// <summary>
	/// The licensed combo's refusal and, behind it, its render properties over the drop-down grid.
	/// </summary>
	public class WebComboTests
	{
		// Render properties over a grid bound to Id/City, as the combo's constructor joins them.
		private static RenderProps BoundProps()
		{
			// Id 2 appears twice, on Bergen at row 1 and on Molde at row 2, so the value test can
			// show that the first matching row is the one chosen.
			DataTable cities = new DataTable();
			cities.Columns.Add("Id", typeof(int));
			cities.Columns.Add("City", typeof(string));
			cities.Rows.Add(1, "Oslo");
			cities.Rows.Add(2, "Bergen");
			cities.Rows.Add(2, "Molde");
			Grid grid = new Grid("_Grid");
			// The grid gets a Page parent before DataSource and DataBind are set, so binding runs
			// with the grid already in a control tree.
			new Page().Controls.Add(grid);
			grid.DataSource = cities;
			grid.DataBind();
			RenderProps rp = new RenderProps();
			// DataTextField picks the column shown as text, and DataValueField picks the column
			// that DataValue is matched against.
			rp.grid = grid;
			rp.DataTextField = "City";
			rp.DataValueField = "Id";
			return rp;
		}

		[Fact]
		public void The_combo_refuses_to_construct_without_an_installed_key()
		{
			// Constructing the combo without an installed key throws LicenseException. Only the
			// message's mention of the control's name is checked, not its full wording.
			Assert.Contains("WebCombo", Assert.Throws<LicenseException>(() => new Infragistics.WebUI.WebCombo.WebCombo()).Message);
		}

		[Fact]
		public void A_data_value_selects_the_first_row_holding_it_and_an_unknown_one_becomes_the_text_of_an_editable_combo()
		{
			RenderProps rp = BoundProps();

			// Trace: the rows hold Ids 1, 2 and 2, so value 2 matches Bergen at index 1 first and
			// Molde at index 2 is never reached. Reading DataValue back gives 2.
			rp.DataValue = 2;
			Assert.Equal(1, rp.SelectedIndex);
			Assert.Equal(2, rp.DataValue);

			// No row holds 7: the selection goes and, before the combo joins (no XmlHTTP), the value
			// is shown as typed text only when the combo is editable.
			rp.DataValue = 7;
			// A value that no row holds clears SelectedRow. Because Editable is still false, the
			// display text becomes empty rather than showing the value.
			Assert.Null(rp.SelectedRow);
			Assert.Equal(string.Empty, rp.DisplayValue);
			// Setting the same value 7 again after Editable turns true puts its string form "7" in
			// DisplayValue.
			rp.Editable = true;
			rp.DataValue = 7;
			Assert.Equal("7", rp.DisplayValue);
		}

		[Fact]
		public void A_percentage_drop_down_size_fills_the_grid_and_stays_a_percentage_on_the_combo()
		{
			RenderProps rp = BoundProps();
			// DropDownLayout writes through to the RenderProps it wraps, so its setters change
			// rp.grid directly.
			DropDownLayout layout = new DropDownLayout(rp);

			// With a percentage width, the grid fills its container at 100% while the layout still
			// reports the 50% that was asked for. A pixel height passes straight to the grid as
			// 90px.
			layout.DropdownWidth = Unit.Percentage(50);
			layout.DropdownHeight = Unit.Pixel(90);

			Assert.Equal(Unit.Percentage(100), rp.grid.Width);
			Assert.Equal(Unit.Percentage(50), layout.DropdownWidth);
			Assert.Equal(Unit.Pixel(90), rp.grid.Height);
		}

		[Fact]
		public void Effects_client_events_settings_and_style_come_back_from_view_state_and_other_state_is_refused()
		{
			RenderProps before = BoundProps();
			((IStateManager)before).TrackViewState();
			// Tracking starts before any setting, so each change is marked dirty in the state bags
			// and included by SaveViewState.
			before.ExpandEffects.Type = ExpandEffectType.Slide;
			before.ClientSideEvents.AfterSelectChange = "picked";
			before.ComboTypeAhead = TypeAhead.Suggest;
			// The directory is written with a backslash and no trailing slash. After the round
			// trip it reads back as img/combo/, so it is normalised to forward slashes with a
			// trailing slash.
			before.ImageDirectory = "img\\combo";
			before.Style.BackColor = System.Drawing.Color.Red;
			object state = ((IStateManager)before).SaveViewState();

			// The receiving RenderProps has no grid, which shows that these settings load without
			// a bound grid.
			RenderProps after = new RenderProps();
			((IStateManager)after).LoadViewState(state);

			Assert.Equal(ExpandEffectType.Slide, after.ExpandEffects.Type);
			Assert.Equal("picked", after.ClientSideEvents.AfterSelectChange);
			// An event that was never set reads back as an empty string, not null.
			Assert.Equal(string.Empty, after.ClientSideEvents.BeforeDropDown);
			Assert.Equal(TypeAhead.Suggest, after.ComboTypeAhead);
			Assert.Equal("img/combo/", after.ImageDirectory);
			Assert.Equal(System.Drawing.Color.Red, after.Style.BackColor);
			// A state array of the wrong shape, here two null slots, is rejected with
			// ArgumentException.
			Assert.Throws<ArgumentException>(() => ((IStateManager)new RenderProps()).LoadViewState(new object[2]));

			// Tracking that starts before any setting made the state bag still saves the style.
			RenderProps bare = new RenderProps();
			((IStateManager)bare).TrackViewState();
			// Here the style is the only thing set after tracking began, and its colour must still
			// appear in the saved state.
			bare.Style.BackColor = System.Drawing.Color.Blue;
			RenderProps back = new RenderProps();
			((IStateManager)back).LoadViewState(((IStateManager)bare).SaveViewState());
			Assert.Equal(System.Drawing.Color.Blue, back.Style.BackColor);
		}

		[Fact]
		public void A_column_moved_as_the_collection_editor_moves_it_takes_its_cells_along_and_values_still_select_rows()
		{
			RenderProps rp = BoundProps();
			// In the bound order Id comes first, so the City column starts at index 1.
			UltraGridColumn city = rp.grid.Columns.FromKey("City");

			// Moving to Index - 1 is how the collection editor shifts a column up one place; here
			// it takes City from index 1 to 0.
			city.Move(city.Index - 1);

			Assert.Equal(0, city.Index);
			// Cells move with their column: row 1 (Bergen, Id 2) now shows its city in cell 0, and
			// its Id is still found by key.
			Assert.Equal("Bergen", rp.grid.Rows[1].Cells[0].Text);
			Assert.Equal(2, rp.grid.Rows[1].Cells.FromKey("Id").Value);
			// Selection by value still finds Oslo at row 0 after the Id column has moved from
			// index 0 to 1.
			rp.DataValue = 1;
			Assert.Equal(0, rp.SelectedIndex);
		}

		[Fact]
		public void The_preset_mask_names_only_properties_of_the_combo_and_its_drop_down_layout()
		{
			Type combo = typeof(Infragistics.WebUI.WebCombo.WebCombo);
			XmlDocument mask = new XmlDocument();
			// The mask is read from a resource embedded in the combo's own assembly.
			mask.Load(combo.Assembly.GetManifestResourceStream("Infragistics.WebUI.WebCombo.WebComboPresetMask.xml"));

			foreach (XmlElement entry in mask.DocumentElement.SelectNodes("Property"))
			{
				// Each top-level Property entry must name a public property of the combo. The
				// entry's name is the assertion message, so a failure reports which name is
				// missing.
				PropertyInfo property = combo.GetProperty(entry.GetAttribute("Name"));
				Assert.True(property != null, entry.GetAttribute("Name"));
				// Nested Property entries are checked against the type of their parent property,
				// one level deep only.
				foreach (XmlElement child in entry.SelectNodes("Property"))
					Assert.True(property.PropertyType.GetProperty(child.GetAttribute("Name")) != null, child.GetAttribute("Name"));
			}
		}
	}
}
