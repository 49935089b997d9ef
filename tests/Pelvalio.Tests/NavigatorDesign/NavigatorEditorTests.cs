/*
 * Exercises the menu's and the web tree's structure editors, the style editor, the data-bindings
 * editors and the smart tags as live Windows Forms panes. Tests build a control, construct the
 * pane on it, find child controls with Find and press toolbar buttons with Click as a user would.
 * Describe renders the control's items and the pane's tree into the same "A(B, C)" text, so one
 * string comparison checks both the structure and that the view follows it. Edit sets a value
 * through a PropertyGrid and then raises the grid's own value-changed notification.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.Design;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using Infragistics.WebUI.UltraWebNavigator;
using Xunit;
using MenuDesign = Infragistics.WebUI.UltraWebMenu.Design;
using TreeDesign = Infragistics.WebUI.UltraWebTree.Design;

namespace Pelvalio.Tests.NavigatorDesign
{
	/// <summary>The menu's and the tree's panes (Infragistics.WebUI.UltraWebMenu.Design, Infragistics.WebUI.UltraWebTree.Design): item and node structure, styles and bindings.</summary>
	public class NavigatorEditorTests
	{
		[Fact]
		public void The_item_editor_adds_moves_and_removes_items_in_the_menu_and_its_tree_alike()
		{
			UltraWebMenu menu = new UltraWebMenu();
			menu.Items.Add("File").Items.Add("Open");
			menu.Items.Add("Help");
			MenuDesign.WebMenuCollectionEditor editor = new MenuDesign.WebMenuCollectionEditor(menu, menu.Items);
			UltraTree tree = Find<UltraTree>(editor).Single();
			// The pane opens with the first root selected.
			Assert.True(tree.Nodes[0].Selected);

			// The submenu item is appended under the selected File after Open. The top-level item
			// is appended at the end and becomes the selection that Move Up then acts on.
			Click(editor, "Add Submenu Item");
			Click(editor, "Add Top Level Item");
			Assert.Equal("File(Open, Sub Menu Item), Help, Top Item", Describe(menu.Items));
			Click(editor, "Move Up");
			Assert.Equal("File(Open, Sub Menu Item), Top Item, Help", Describe(menu.Items));
			Assert.Equal(Describe(menu.Items), Describe(tree.Nodes));

			tree.Nodes[0].Nodes[0].Selected = true;
			// Open moves below its sibling that was added earlier.
			Click(editor, "Move Down");
			Assert.Equal("File(Sub Menu Item, Open), Top Item, Help", Describe(menu.Items));
			// The last child goes; its previous sibling takes the selection.
			Click(editor, "Remove");
			Assert.Equal("File(Sub Menu Item), Top Item, Help", Describe(menu.Items));
			Assert.Equal(Describe(menu.Items), Describe(tree.Nodes));
			Assert.True(tree.Nodes[0].Nodes[0].Selected);

			// Clear empties both the menu and the pane's tree.
			Click(editor, "Clear");
			Assert.Equal(0, menu.Items.Count);
			Assert.Empty(tree.Nodes.Cast<UltraTreeNode>());
		}

		[Fact]
		public void An_edit_in_the_item_grid_reaches_the_item_or_the_level_of_its_depth()
		{
			UltraWebMenu menu = new UltraWebMenu();
			menu.Items.Add("File").Items.Add("Open");
			MenuDesign.WebMenuCollectionEditor editor = new MenuDesign.WebMenuCollectionEditor(menu, menu.Items);
			// Selecting Open, at depth 1, decides which level a level property edit reaches.
			Find<UltraTree>(editor).Single().Nodes[0].Nodes[0].Selected = true;
			PropertyGrid grid = Find<PropertyGrid>(editor).Single();

			Edit(grid, "Text", "Open...");
			// LevelClass goes to Levels[1], the selected item's depth, and leaves level 0 empty.
			Edit(grid, "LevelClass", "SubLevel");
			Assert.Equal("Open...", menu.Items[0].Items[0].Text);
			Assert.Equal("SubLevel", menu.Levels[1].LevelClass);
			Assert.Equal(string.Empty, menu.Levels[0].LevelClass);
		}

		/// <summary>Selects the property's row, sets the property of the grid's object and reports it, as an edit in the grid does.</summary>
		private static void Edit(PropertyGrid grid, string name, object value)
		{
			// Climbs from the selected row to the root so the search covers every row, including
			// those under categories. The grid must already have a selected item, or this throws.
			GridItem root = grid.SelectedGridItem;
			while (root.Parent != null)
				root = root.Parent;
			GridItem item = Items(root).First(i => i.PropertyDescriptor != null && i.PropertyDescriptor.Name == name);
			item.Select();
			// The old value is kept for the event arguments before the set overwrites it.
			object old = item.Value;
			item.PropertyDescriptor.SetValue(grid.SelectedObject, value);
			// SetValue alone changes the object without telling the pane. Invoking the grid's
			// protected OnPropertyValueChanged raises PropertyValueChanged as a user edit would.
			typeof(PropertyGrid).GetMethod("OnPropertyValueChanged", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
				.Invoke(grid, new object[] { new PropertyValueChangedEventArgs(item, old) });
		}

		/// <summary>
		/// Walks the rows depth first, each row before its children.
		/// </summary>
		private static IEnumerable<GridItem> Items(GridItem parent)
		{
			foreach (GridItem item in parent.GridItems)
			{
				yield return item;
				foreach (GridItem inner in Items(item))
					yield return inner;
			}
		}

		[Fact]
		public void The_node_editor_adds_moves_and_removes_nodes_in_the_tree_and_its_view_alike()
		{
			UltraWebTree webTree = new UltraWebTree();
			webTree.Nodes.Add("Documents");
			webTree.Nodes.Add("Pictures");
			TreeDesign.WebTreeCollectionEditor editor = new TreeDesign.WebTreeCollectionEditor(webTree, webTree.Nodes);
			UltraTree tree = Find<UltraTree>(editor).Single();
			// The selection is set here so the add buttons act under Documents.
			tree.Nodes[0].Selected = true;

			Click(editor, "Add Child Node");
			Click(editor, "Add Root Node");
			Assert.Equal("Documents(Child Node), Pictures, Root Node", Describe(webTree.Nodes));
			Click(editor, "Move Up");
			Assert.Equal("Documents(Child Node), Root Node, Pictures", Describe(webTree.Nodes));
			Assert.Equal(Describe(webTree.Nodes), Describe(tree.Nodes));
			// Remove takes the selected node, Root Node, which kept the selection through Move Up.
			Click(editor, "Remove");
			Assert.Equal("Documents(Child Node), Pictures", Describe(webTree.Nodes));
			Assert.Equal(Describe(webTree.Nodes), Describe(tree.Nodes));
		}

		[Fact]
		public void The_style_editor_adds_uniquely_named_styles_and_removes_them_by_class()
		{
			UltraWebMenu menu = new UltraWebMenu();
			menu.InitializeDefaultStyles();
			// Counts the styles the defaults add, so the two new ones can be picked out after
			// them.
			int count = menu.Styles.Count;
			MenuDesign.WebMenuStyleCollectionEditor editor = new MenuDesign.WebMenuStyleCollectionEditor(menu.Styles);

			Click(editor, "Add Style");
			Click(editor, "Add Style");
			string[] added = menu.Styles.Cast<Infragistics.WebUI.Shared.Style>().Skip(count).Select(s => s.CssClass).ToArray();
			Assert.Equal(2, added.Length);
			Assert.NotEqual(added[0], added[1]);
			// Two adds give two different class names, each beginning "Style".
			Assert.StartsWith("Style", added[0]);

			Click(editor, "Remove");
			// Remove drops one style, leaving the defaults plus one.
			Assert.Equal(count + 1, menu.Styles.Count);
			Click(editor, "Clear");
			// Clear removes the default styles too.
			Assert.Equal(0, menu.Styles.Count);
		}

		[Fact]
		public void The_bindings_editor_edits_copies_and_applies_them_in_list_order()
		{
			UltraWebMenu menu = new UltraWebMenu();
			// Kept to show that the applied binding is a copy and not this instance.
			ItemBinding folder = new ItemBinding { DataMember = "Folder" };
			menu.DataBindings.Add(folder);
			menu.DataBindings.Add(new ItemBinding { DataMember = "File" });
			menu.DataBindings.Add(new ItemBinding { DataMember = "Link" });
			MenuDesign.DataBindingsEditor editor = new MenuDesign.DataBindingsEditor(null, menu);
			ListView list = Find<ListView>(editor).Single();
			// The list reports its selection once it has a window.
			Assert.NotEqual(System.IntPtr.Zero, list.Handle);

			list.Items[0].Selected = true;
			// The selected binding's fields are edited in the property grid.
			PropertyGrid grid = Find<PropertyGrid>(editor).Single();
			Assert.NotEqual(System.IntPtr.Zero, grid.Handle);
			Edit(grid, "TextField", "Title");
			// Folder moves below File, giving File, Folder, Link.
			Click(editor, "Move Down");
			// Clearing the selection first leaves Link as the only selected row for Remove.
			list.SelectedItems.Clear();
			list.Items[2].Selected = true;
			Click(editor, "Remove");
			// Nothing reaches the menu until the bindings are applied.
			Assert.Equal(3, menu.DataBindings.Count);
			editor.ApplyBindings();
			Assert.Equal(new[] { "File", "Folder" }, menu.DataBindings.Select(b => b.DataMember));
			Assert.Equal("Title", menu.DataBindings[1].TextField);
			// The applied Folder binding carries the edited TextField but is a new object.
			Assert.NotSame(folder, menu.DataBindings[1]);
		}

		[Fact]
		public void A_binding_added_from_the_schema_takes_a_depth_only_for_a_name_seen_twice()
		{
			UltraWebTree webTree = new UltraWebTree();
			TreeDesign.DataBindingsEditor editor = new TreeDesign.DataBindingsEditor(null, webTree);
			UltraTree schemaTree = Find<UltraTree>(editor).Single();
			// The schema the designer's data source view would give: Folder > (Folder > File, Page).
			Schema schema = new Schema("Folder", new Schema("Folder", new Schema("File")), new Schema("Page"));
			// Fills the schema tree from the root schema at depth 0 with an empty table, as the
			// pane does from a data source view. The root Folder node then holds the nested Folder
			// and Page.
			typeof(TreeDesign.DataBindingsEditor).GetMethod("PopulateChildSchemas", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
				.Invoke(editor, new object[] { schemaTree.Nodes, schema, 0, new Hashtable() });

			schemaTree.Nodes[0].Nodes[0].Selected = true;
			Click(editor, "Add Binding");
			schemaTree.Nodes[0].Nodes[1].Selected = true;
			// Page is added twice, yet only two bindings result, so the second identical add
			// changes nothing.
			Click(editor, "Add Binding");
			Click(editor, "Add Binding");
			editor.ApplyBindings();

			// Folder appears twice in the schema, so its binding gets depth 1. Page appears once,
			// so its binding keeps depth -1.
			Assert.Equal(new[] { "Folder@1", "Page@-1" }, webTree.DataBindings.Select(b => b.DataMember + "@" + b.Depth));
			// The binding keeps the schema node it came from.
			Assert.Same(schema.Children[1], ((System.Web.UI.IDataSourceViewSchemaAccessor)webTree.DataBindings[1]).DataSourceViewSchema);
		}

		[Fact]
		public void The_smart_tags_open_the_structure_and_bindings_pages_through_their_handlers()
		{
			List<string> opened = new List<string>();
			// Each handler records which page it would open instead of opening one.
			System.ComponentModel.Design.DesignerActionList[] lists =
			{
				new MenuDesign.UltraMenuDesigner.WebMenuDesignerActionList(new UltraWebMenu(), (s, e) => opened.Add("menu structure"), (s, e) => opened.Add("menu bindings")),
				new TreeDesign.WebTreeDesignerActionList(new UltraWebTree(), (s, e) => opened.Add("tree structure"), (s, e) => opened.Add("tree bindings")),
			};
			foreach (System.ComponentModel.Design.DesignerActionList list in lists)
			{
				System.ComponentModel.Design.DesignerActionItemCollection items = list.GetSortedActionItems();
				Assert.IsType<System.ComponentModel.Design.DesignerActionHeaderItem>(items[0]);
				// The designer invokes each method item by its member name.
				foreach (System.ComponentModel.Design.DesignerActionMethodItem item in items.OfType<System.ComponentModel.Design.DesignerActionMethodItem>())
					list.GetType().GetMethod(item.MemberName).Invoke(list, null);
			}
			// Each list calls its structure handler before its bindings handler.
			Assert.Equal(new[] { "menu structure", "menu bindings", "tree structure", "tree bindings" }, opened);
		}

		/// <summary>Clicks the toolbar button of the caption, as the user does.</summary>
		private static void Click(Control pane, string caption)
		{
			// Single throws when no button, or more than one, carries the caption.
			Find<ToolStrip>(pane).SelectMany(s => s.Items.Cast<ToolStripItem>()).Single(i => i.Text == caption).PerformClick();
		}

		private static IEnumerable<T> Find<T>(Control parent) where T : Control
		{
			// Yields parents before their descendants and also finds a T nested inside another T.
			foreach (Control child in parent.Controls)
			{
				if (child is T)
					yield return (T)child;
				foreach (T inner in Find<T>(child))
					yield return inner;
			}
		}

		/// <summary>Items, nodes or tree nodes as "A(B, C), D".</summary>
		private static string Describe(IEnumerable items)
		{
			List<string> parts = new List<string>();
			foreach (object item in items)
			{
				string text;
				IEnumerable children;
				// Anything other than an item or a node is cast to a tree node, so other types
				// throw InvalidCastException.
				if (item is Item) { text = ((Item)item).Text; children = ((Item)item).Items; }
				else if (item is Node) { text = ((Node)item).Text; children = ((Node)item).Nodes; }
				else { text = ((UltraTreeNode)item).Text; children = ((UltraTreeNode)item).Nodes; }
				string inner = Describe(children);
				// An empty child collection gives "", so leaves print their text alone.
				parts.Add(inner.Length == 0 ? text : text + "(" + inner + ")");
			}
			return string.Join(", ", parts);
		}

		/// <summary>
		/// A schema tree with names and children but no fields, enough for the bindings pane to
		/// build its nodes.
		/// </summary>
		private class Schema : IDataSourceViewSchema
		{
			public Schema(string name, params Schema[] children)
			{
				Name = name;
				Children = children;
			}

			public string Name { get; }
			public Schema[] Children { get; }
			public IDataSourceViewSchema[] GetChildren() => Children;
			public IDataSourceFieldSchema[] GetFields() => new IDataSourceFieldSchema[0];
		}
	}
}
