/*
 * Checks the design-time smart-tag action lists of the toolbar and the navigation bar: which
 * method and property items each offers and in what order. For the toolbar, its methods add items
 * to the control and its properties write straight through to it.
 */
using System.ComponentModel.Design;
using System.Linq;
using System.Web.UI.WebControls;
using Infragistics.WebUI.UltraWebToolbar;
using Xunit;

namespace Pelvalio.Tests.DesignParts
{
	/// <summary>The toolbar's (Infragistics.WebUI.UltraWebToolbar.Design) and the navigation bar's (Infragistics.WebUI.WebNavBar.Design) smart tags.</summary>
	public class SmartTagTests
	{
		[Fact]
		public void The_toolbar_smart_tag_adds_items_with_numbered_captions_and_free_custom_tags()
		{
			UltraWebToolbar toolbar = new UltraWebToolbar();
			toolbar.Items.AddCustom("Custom2");
			// The toolbar starts with one custom item, Custom2, at index 0.
			Infragistics.WebUI.UltraWebToolbar.Design.WebToolbarActionList list = new Infragistics.WebUI.UltraWebToolbar.Design.WebToolbarActionList(toolbar, null);

			DesignerActionItemCollection items = list.GetSortedActionItems();
			Assert.Equal(new[] { "QuickDesign", "AddButton", "AddTextBox", "AddLabel", "AddSeparator", "AddCustom" },
				items.OfType<DesignerActionMethodItem>().Select(i => i.MemberName));
			Assert.Equal(new[] { "Movable", "ItemWidthDefault" }, items.OfType<DesignerActionPropertyItem>().Select(i => i.MemberName));

			// Count + 1 gives Custom2, which is taken: the next free number is used.
			list.AddCustom();
			// Custom3 lands after the existing item.
			Assert.Equal(1, toolbar.Items.IndexOf("Custom3"));
			list.AddButton();
			list.AddLabel();
			list.AddSeparator();
			list.AddTextBox();
			// A caption's number is the item count plus one when the item is added. After Custom2
			// and Custom3, the button gets 3 and the label 4. Custom items, separators and text
			// boxes get empty text.
			Assert.Equal(new[] { "", "", "Button 3", "Label 4", "", "" }, Enumerable.Range(0, toolbar.Items.Count).Select(i => toolbar.Items[i].Text));

			list.Movable = true;
			list.ItemWidthDefault = Unit.Pixel(60);
			Assert.True(toolbar.Movable);
			Assert.Equal(Unit.Pixel(60), toolbar.ItemWidthDefault);
		}

		[Fact]
		public void The_navigation_bar_smart_tag_lists_its_grid_position_and_theme_after_quick_design()
		{
			// Built on a plain Panel with null as the second argument; only the item list is
			// checked.
			Infragistics.WebUI.WebNavBar.Design.WebNavBarActionList list = new Infragistics.WebUI.WebNavBar.Design.WebNavBarActionList(new Panel(), null);
			DesignerActionItemCollection items = list.GetSortedActionItems();
			Assert.Equal("QuickDesign", ((DesignerActionMethodItem)items[0]).MemberName);
			// Index 1 is the header that groups the property items.
			Assert.Equal("WebNavBar Properties", items[1].DisplayName);
			Assert.Equal(new[] { "GridID", "Position", "Theme" }, items.OfType<DesignerActionPropertyItem>().Select(i => i.MemberName));
		}
	}
}
