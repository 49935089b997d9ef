/*
 * Drives the tab control's collection editor through its own controls. EditorPage finds the
 * toolbar strip, the tree and the property grid inside an editor, then clicks buttons and Add-menu
 * entries as a user would. Each test builds a three-item strip of tab, separator and tab, then
 * checks that the tab collection, the tree's node texts and the grid's selected object change
 * together. The last test opens the designer dialog with a designer built without a constructor
 * and reads the dialog's non-public dirty flag by reflection.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.WebUI.UltraWebTab;
using Infragistics.WebUI.UltraWebTab.Design;
using Infragistics.Win.UltraWinTree;
using Xunit;

namespace Pelvalio.Tests.WebUITab
{
	/// <summary>Works a design-time collection editor the way a user does: the toolbar's buttons and Add menu, the tree and the grid.</summary>
	internal sealed class EditorPage
	{
		private readonly ToolStrip strip;

		public EditorPage(Control editor)
		{
			// The ToolStrip is searched for only inside the collection editor toolbar, while Tree
			// and Grid are the first controls of their type anywhere in the editor.
			strip = Find<ToolStrip>(Find<Infragistics.WebUI.Design.CollectionEditorToolbar>(editor));
			Tree = Find<UltraTree>(editor);
			Grid = Find<PropertyGrid>(editor);
		}

		public UltraTree Tree { get; }
		public PropertyGrid Grid { get; }

		public string[] Texts(TreeNodesCollection nodes)
		{
			return nodes.Cast<UltraTreeNode>().Select(n => n.Text).ToArray();
		}

		public UltraTreeNode Selected
		{
			// Returns null when nothing is selected, otherwise the first selected node.
			get { return Tree.SelectedNodes.Count == 0 ? null : Tree.SelectedNodes[0]; }
		}

		public ToolStripItem Button(string text)
		{
			// Single throws if no item or more than one item has the text, so each button label
			// must be unique on the strip.
			return strip.Items.Cast<ToolStripItem>().Single(i => i.Text == text);
		}

		public void Click(string text)
		{
			Button(text).PerformClick();
		}

		/// <summary>Opens the Add menu and clicks its entry.</summary>
		public void Add(string entry)
		{
			ToolStripDropDownButton add = (ToolStripDropDownButton)Button("Add");
			// The drop-down is shown before its entry is clicked and hidden afterwards, as a user
			// would open the menu.
			add.ShowDropDown();
			add.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == entry).PerformClick();
			add.HideDropDown();
		}

		private static T Find<T>(Control parent) where T : Control
		{
			foreach (Control child in parent.Controls)
			{
				// Depth-first search that returns the first match in control order, or null.
				T found = child as T ?? Find<T>(child);
				if (found != null)
					return found;
			}
			return null;
		}
	}

	/// <summary>The tab control's collection editor (Infragistics.WebUI.UltraWebTab.Design) on a tab control: adding, moving, removing and clearing tabs.</summary>
	public class TabCollectionEditorTests
	{
		private static UltraWebTab Strip()
		{
			UltraWebTab tab = new UltraWebTab { ID = "t" };
			tab.Tabs.Add(new Tab { Key = "A" });
			tab.Tabs.Add(new TabSeparator());
			tab.Tabs.Add(new Tab { Key = "B" });
			return tab;
		}

		[Fact]
		public void The_editor_lists_the_tabs_and_adds_and_moves_them_in_step_with_the_collection()
		{
			UltraWebTab tab = Strip();
			EditorPage page = new EditorPage(new WebTabCollectionEditor(tab));
			// Each node's text is the type name, the index in brackets and the quoted key; the
			// separator's key is empty.
			Assert.Equal(new[] { "Tab [0] - 'A'", "TabSeparator [1] - ''", "Tab [2] - 'B'" }, page.Texts(page.Tree.Nodes));
			Assert.Same(tab.Tabs[0], page.Grid.SelectedObject);
			Assert.False(page.Button("Move Up").Enabled);
			Assert.True(page.Button("Move Down").Enabled);

			// The added item goes to the end at index 3 and becomes both the selected node and the
			// grid's object.
			page.Add("New Separator");
			Assert.IsType<TabSeparator>(tab.Tabs[3]);
			Assert.Equal("TabSeparator [3] - ''", page.Selected.Text);
			Assert.Same(tab.Tabs[3], page.Grid.SelectedObject);
			Assert.False(page.Button("Move Down").Enabled);

			// Three moves take the new separator from index 3 to 0, and the index in every node's
			// text is renumbered.
			page.Click("Move Up");
			page.Click("Move Up");
			page.Click("Move Up");
			Assert.Equal(new[] { "TabSeparator", "Tab", "TabSeparator", "Tab" }, tab.Tabs.Cast<TabItem>().Select(t => t.GetType().Name));
			Assert.Equal(new[] { "TabSeparator [0] - ''", "Tab [1] - 'A'", "TabSeparator [2] - ''", "Tab [3] - 'B'" }, page.Texts(page.Tree.Nodes));
			Assert.Equal(0, page.Selected.Index);
			Assert.False(page.Button("Move Up").Enabled);

			// Move Down swaps the separator back below A, so A is at 0 and the grid follows the
			// separator to index 1.
			page.Click("Move Down");
			Assert.Equal("A", tab.Tabs[0].Key);
			Assert.Same(tab.Tabs[1], page.Grid.SelectedObject);
		}

		[Fact]
		public void Removing_selects_a_neighbour_and_a_tab_added_after_a_removal_takes_a_new_key()
		{
			UltraWebTab tab = Strip();
			EditorPage page = new EditorPage(new WebTabCollectionEditor(tab));

			page.Add("New Tab");
			// After index 0 is removed, the node that moves into index 0 is selected.
			page.Tree.Nodes[0].Selected = true;
			page.Click("Remove");
			Assert.Equal(new[] { "TabSeparator [0] - ''", "Tab [1] - 'B'", "Tab [2] - ''" }, page.Texts(page.Tree.Nodes));
			Assert.Equal(0, page.Selected.Index);
			Assert.Same(tab.Tabs[0], page.Grid.SelectedObject);

			// The new node's key repeats none in the tree.
			page.Add("New Tab");
			Assert.Equal(4, tab.Tabs.Count);
			Assert.Equal(new[] { "TabSeparator [0] - ''", "Tab [1] - 'B'", "Tab [2] - ''", "Tab [3] - ''" }, page.Texts(page.Tree.Nodes));
			// The node keys are all distinct, even though tabs 2 and 3 both have an empty tab key.
			Assert.Equal(4, page.Tree.Nodes.Cast<UltraTreeNode>().Select(n => n.Key).Distinct().Count());

			page.Click("Remove");
			// Removing the last item, at index 3, selects its preceding neighbour at index 2.
			Assert.Equal(2, page.Selected.Index);
			Assert.Same(tab.Tabs[2], page.Grid.SelectedObject);
			Assert.Equal(3, tab.Tabs.Count);
		}

		[Fact]
		public void Clear_empties_the_tabs_and_the_tree_and_leaves_only_Add_enabled()
		{
			UltraWebTab tab = Strip();
			EditorPage page = new EditorPage(new WebTabCollectionEditor(tab));

			page.Click("Clear");

			Assert.Equal(0, tab.Tabs.Count);
			Assert.Equal(0, page.Tree.Nodes.Count);
			// With no items, only Add stays enabled; clicking Add itself, rather than a menu
			// entry, adds a plain Tab.
			Assert.All(new[] { "Remove", "Move Up", "Move Down", "Clear" }, b => Assert.False(page.Button(b).Enabled));
			page.Click("Add");
			Assert.IsType<Tab>(tab.Tabs[0]);
			Assert.Equal(new[] { "Tab [0] - ''" }, page.Texts(page.Tree.Nodes));
		}

		[Fact]
		public void Clear_in_the_designer_dialog_marks_the_dialog_changed()
		{
			// The designer is created without running a constructor, and its finalizer is
			// suppressed so it never runs on the half-built object.
			UltraTabDesigner designer = (UltraTabDesigner)FormatterServices.GetUninitializedObject(typeof(UltraTabDesigner));
			GC.SuppressFinalize(designer);
			using (WebTabDesignerDialog dialog = new WebTabDesignerDialog(Strip(), designer, "t"))
			{
				// InternalIsDirty is not public, so it is read by reflection to see whether the
				// dialog counts as changed.
				PropertyInfo dirty = typeof(WebTabDesignerDialog).GetProperty("InternalIsDirty", BindingFlags.Instance | BindingFlags.NonPublic);
				Assert.False((bool)dirty.GetValue(dialog));
				new EditorPage(dialog).Click("Clear");
				Assert.True((bool)dirty.GetValue(dialog));
			}
		}
	}
}
