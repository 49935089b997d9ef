/*
 * Checks that the listbar refuses to construct without a licence, then tests its object model
 * without an instance. It covers the indexes and ids of groups and items, the private static
 * ProcessXmlData reached by reflection, a view-state round trip through RenderProps, and the two
 * default style sets.
 */
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Web.UI;
using System.Xml;
using Infragistics.WebUI.UltraWebListbar;
using Xunit;

namespace Pelvalio.Tests.WebListbar
{
	/// <summary>The licensed listbar's refusal and the object model and settings behind it.</summary>
	public class ListbarTests
	{
		[Fact]
		public void The_listbar_refuses_to_construct_without_an_installed_key()
		{
			Assert.Contains("UltraWebListbar", Assert.Throws<LicenseException>(() => new UltraWebListbar()).Message);
		}

		[Fact]
		public void Groups_and_items_know_their_place_and_read_null_outside_the_collection()
		{
			Groups groups = new Groups();
			Group first = new Group(), second = new Group();
			groups.Add(second);
			// Inserting at 0 moves second to index 1, and its ID follows the index: Group_1.
			groups.Insert(0, first);
			Item item = new Item();
			second.Items.Add(new Item());
			second.Items.Add(item);

			// The ids are what postback arguments and designer regions are parsed from.
			Assert.Equal("Group_1", second.ID);
			Assert.Equal("Item_1", item.ID);
			// Indexers return null for indexes out of range rather than throwing.
			Assert.Null(groups[2]);
			Assert.Null(groups[-1]);
			Assert.Null(second.Items[5]);

			groups.Remove(first);
			Assert.Equal(0, second.Index);
			// A removed group reports index -1.
			Assert.Equal(-1, first.Index);
			second.Items.RemoveAt(0);
			Assert.Equal(0, item.Index);
		}

		[Fact]
		public void Posted_client_state_sets_the_groups_named_by_the_digits_of_their_nodes()
		{
			Groups groups = new Groups();
			groups.Add(new Group { Text = "a" });
			groups.Add(new Group { Text = "b" });
			XmlDocument doc = new XmlDocument();
			// Group1 maps to groups[1] by its digits. Group7, which is past the end, and Header,
			// which has no digits, change nothing. Only Expanded is applied, and the posted Text
			// is not (530).
			doc.LoadXml("<Groups><Group1 Expanded=\"false\" Text=\"Mail%20box\"><Items /></Group1><Group7 Text=\"lost\" /><Header Text=\"none\" /></Groups>");

			MethodInfo process = typeof(UltraWebListbar).GetMethod("ProcessXmlData", BindingFlags.NonPublic | BindingFlags.Static);
			process.Invoke(null, new object[] { doc.DocumentElement, groups });

			Assert.False(groups[1].Expanded);
			Assert.Equal("b", groups[1].Text);
			Assert.True(groups[0].Expanded);
			Assert.Equal("a", groups[0].Text);
		}

		[Fact]
		public void Groups_added_at_run_time_and_the_selection_come_back_from_view_state()
		{
			// No owner is passed. TrackViewState comes before the changes, because state set while
			// tracking is what SaveViewState returns.
			RenderProps before = new RenderProps(null);
			((IStateManager)before).TrackViewState();
			Group group = new Group { Text = "Mail" };
			before.Groups.Add(new Group());
			before.Groups.Add(group);
			group.Items.Add(new Item { Text = "Inbox" });
			group.Items.Add(new Item { Text = "Sent" });
			group.ButtonStyle.BackColor = Color.Red;
			group.HeaderAppearance.CollapsedAppearance.Image = "c.gif";
			before.SelectedGroup = 1;
			before.SelectedItem = group.Items[1];
			before.AutoPostBack.ItemClicked = true;
			object state = ((IStateManager)before).SaveViewState();

			RenderProps after = new RenderProps(null);
			((IStateManager)after).TrackViewState();
			((IStateManager)after).LoadViewState(state);
			Assert.Equal(2, after.Groups.Count);
			Group loaded = after.Groups[1];
			Assert.Equal("Mail", loaded.Text);
			Assert.Equal("Sent", loaded.Items[1].Text);
			Assert.Equal(Color.Red, loaded.ButtonStyle.BackColor);
			Assert.True(loaded.HeaderAppearance.CollapsedAppearance.HasImage());
			Assert.Equal(1, after.SelectedGroup);
			Assert.Same(loaded.Items[1], after.SelectedItem);
			Assert.True(after.AutoPostBack.ItemClicked);
			Assert.False(after.AutoPostBack.IsEmpty());
		}

		[Fact]
		public void Each_view_look_replaces_the_other()
		{
			RenderProps rp = new RenderProps(null);
			// The listbar set fills the group button style and leaves the expanded header style
			// empty. The explorer-bar set at 575 does the reverse.
			rp.SetDefaultListbarStyles();
			Assert.False(rp.DefaultGroupButtonStyle.IsEmpty);
			Assert.True(rp.DefaultGroupHeaderAppearance.ExpandedAppearance.Style.IsEmpty);

			rp.SetDefaultExplorerBarStyles();
			Assert.True(rp.DefaultGroupButtonStyle.IsEmpty);
			Assert.True(rp.DefaultGroupHeaderAppearance.ExpandedAppearance.HasStyle());
		}
	}
}
