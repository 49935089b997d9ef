/*
 * Drives the listbar's groups-and-items editor page over a plain Groups collection of three groups
 * with two items each, through the EditorPage helper's tree, property grid, buttons and selection.
 * Each test selects nodes and clicks buttons, then checks both the tree texts and the collection,
 * so the editor must change the two together. Node texts have the form "Group [index] - 'Key'" and
 * "Item [index] - 'Key'".
 */
using System.Linq;
using Infragistics.WebUI.UltraWebListbar;
using Infragistics.WebUI.UltraWebListbar.Design;
using Pelvalio.Tests.WebUITab;
using Xunit;

namespace Pelvalio.Tests.WebListbar
{
	/// <summary>The listbar's groups and items page (Infragistics.WebUI.UltraWebListbar.Design) on free groups: no listbar can be made (licence).</summary>
	public class ListbarCollectionEditorTests
	{
		private static Groups MakeGroups()
		{
			Groups groups = new Groups();
			foreach (string key in new[] { "G0", "G1", "G2" })
			{
				// Keys G0 to G2, each group holding items with its key plus "a" and "b". For
				// example, G1 holds G1a and G1b.
				Group group = new Group { Key = key };
				groups.Add(group);
				group.Items.Add(new Item { Key = key + "a" });
				group.Items.Add(new Item { Key = key + "b" });
			}
			return groups;
		}

		[Fact]
		public void Add_puts_a_group_after_the_groups_or_an_item_into_the_selected_items_group()
		{
			Groups groups = MakeGroups();
			EditorPage page = new EditorPage(new WebListbarCollectionEditor(groups));
			Assert.Equal(new[] { "Group [0] - 'G0'", "Group [1] - 'G1'", "Group [2] - 'G2'" }, page.Texts(page.Tree.Nodes));
			Assert.Equal(new[] { "Item [0] - 'G1a'", "Item [1] - 'G1b'" }, page.Texts(page.Tree.Nodes[1].Nodes));
			// The first group is selected when the page opens.
			Assert.Same(groups[0], page.Grid.SelectedObject);

			page.Tree.Nodes[1].Nodes[0].Selected = true;
			Assert.Same(groups[1].Items[0], page.Grid.SelectedObject);
			// With an item selected, the new item goes to the end of that item's group, with an
			// empty key, and becomes the selection.
			page.Add("Add New Item");
			Assert.Equal(3, groups[1].Items.Count);
			Assert.Equal("Item [2] - ''", page.Selected.Text);
			Assert.Same(page.Tree.Nodes[1], page.Selected.Parent);

			page.Add("Add New Group");
			Assert.Equal(4, groups.Count);
			Assert.Equal("Group [3] - ''", page.Selected.Text);
			Assert.Same(groups[3], page.Grid.SelectedObject);
		}

		[Fact]
		public void Moving_and_removing_keep_the_tree_and_the_groups_in_step()
		{
			Groups groups = MakeGroups();
			EditorPage page = new EditorPage(new WebListbarCollectionEditor(groups));

			page.Tree.Nodes[2].Selected = true;
			// Moving group 2 up swaps it with group 1 in the collection, and its item nodes move
			// with it (429).
			page.Click("Move Up");
			Assert.Equal(new[] { "G0", "G2", "G1" }, groups.Cast<Group>().Select(g => g.Key));
			Assert.Equal(new[] { "Group [0] - 'G0'", "Group [1] - 'G2'", "Group [2] - 'G1'" }, page.Texts(page.Tree.Nodes));
			Assert.Equal(new[] { "Item [0] - 'G2a'", "Item [1] - 'G2b'" }, page.Texts(page.Tree.Nodes[1].Nodes));

			page.Tree.Nodes[0].Nodes[0].Selected = true;
			// The selection follows the moved item. Once that item is last, Move Down is disabled.
			page.Click("Move Down");
			Assert.Equal(new[] { "G0b", "G0a" }, groups[0].Items.Cast<Item>().Select(i => i.Key));
			Assert.Same(groups[0].Items[1], page.Grid.SelectedObject);
			Assert.False(page.Button("Move Down").Enabled);

			// Removing the first group selects the next, which the grid then shows.
			page.Tree.Nodes[0].Selected = true;
			page.Click("Remove");
			Assert.Equal(new[] { "G2", "G1" }, groups.Cast<Group>().Select(g => g.Key));
			Assert.Equal(new[] { "Group [0] - 'G2'", "Group [1] - 'G1'" }, page.Texts(page.Tree.Nodes));
			Assert.Equal(0, page.Selected.Index);
			Assert.Same(groups[0], page.Grid.SelectedObject);
		}

		[Fact]
		public void Removing_a_groups_last_item_selects_the_group_and_Clear_empties_the_selected_level()
		{
			Groups groups = MakeGroups();
			EditorPage page = new EditorPage(new WebListbarCollectionEditor(groups));
			// Removing G2b selects the remaining G2a. Removing that last item (456) selects its
			// group.
			page.Tree.Nodes[2].Nodes[1].Selected = true;
			page.Click("Remove");
			Assert.Equal(new[] { "G2a" }, groups[2].Items.Cast<Item>().Select(i => i.Key));
			Assert.Same(page.Tree.Nodes[2].Nodes[0], page.Selected);

			page.Click("Remove");
			Assert.Equal(0, groups[2].Items.Count);
			Assert.Same(page.Tree.Nodes[2], page.Selected);

			page.Tree.Nodes[1].Nodes[1].Selected = true;
			// Clear with an item selected empties only that item's group and selects the group.
			// Clear with a group selected (466) empties the groups.
			page.Click("Clear");
			Assert.Equal(new[] { 2, 0, 0 }, groups.Cast<Group>().Select(g => g.Items.Count));
			Assert.Equal(0, page.Tree.Nodes[1].Nodes.Count);
			Assert.Same(page.Tree.Nodes[1], page.Selected);

			page.Click("Clear");
			Assert.Equal(0, groups.Count);
			Assert.Equal(0, page.Tree.Nodes.Count);
		}
	}
}
