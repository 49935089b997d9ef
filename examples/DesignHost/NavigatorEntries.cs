/*
 * Registers the menu and tree design dialogs by name, and each entry works on a fresh control.
 * Menu or Tree sites a control on the host and fills it with sample items or nodes, styles and
 * bindings. The entry opens an editor on that control inside a window that Wide enlarges, and
 * after the modal dialog returns it writes the control's resulting state to the host. The bindings
 * entries also call ApplyBindings on the editor before printing. Describe turns item or node trees
 * into text. The two dialog entries open a designer dialog with no control at all.
 */
using System;
using System.Collections.Generic;
using Infragistics.WebUI.UltraWebNavigator;
using MenuDesign = Infragistics.WebUI.UltraWebMenu.Design;
using TreeDesign = Infragistics.WebUI.UltraWebTree.Design;

namespace DesignHost
{
	/// <summary>
	/// What the host opens of the menu's and the tree's design parts (Infragistics.WebUI.UltraWebMenu.Design, Infragistics.WebUI.UltraWebTree.Design): their panes on a
	/// menu or tree sited on the host, and their designer dialogs' layout (the dialogs proper need
	/// the control's designer).
	/// </summary>
	public static class NavigatorEntries
	{
		/// <summary>
		/// Entries are set through the indexer, so a key that is already present is replaced rather
		/// than rejected.
		/// </summary>
		public static void AddTo(IDictionary<string, Action<Host>> entries)
		{
			entries["menu-items"] = host =>
			{
				UltraWebMenu menu = Menu(host);
				// The editor gets both the menu and its Items collection. The write runs only
				// after the modal dialog closes, so it shows the edited structure: "File(Open),
				// Help" if nothing was changed.
				host.ShowDialog(Wide(Program.Window("Menu Item Structure", new MenuDesign.WebMenuCollectionEditor(menu, menu.Items))));
				host.Write("items: " + Describe(menu.Items));
			};
			entries["menu-styles"] = host =>
			{
				UltraWebMenu menu = Menu(host);
				host.ShowDialog(Wide(Program.Window("Menu Styles", new MenuDesign.WebMenuStyleCollectionEditor(menu.Styles))));
				host.Write("styles: " + menu.Styles.Count);
			};
			entries["menu-bindings"] = host =>
			{
				UltraWebMenu menu = Menu(host);
				MenuDesign.DataBindingsEditor editor = new MenuDesign.DataBindingsEditor(host, menu);
				host.ShowDialog(Wide(Program.Window("Item Bindings", editor)));
				// The editor is kept in a variable so that ApplyBindings can be called once the
				// dialog has returned; the printed list follows that call.
				editor.ApplyBindings();
				// string.Join prints each binding through its ToString.
				host.Write("bindings: " + string.Join(", ", menu.DataBindings));
			};
			// The designer dialog is shown bare: no control or host is passed to it.
			entries["menu-dialog"] = host => host.ShowDialog(new MenuDesign.WebMenuDesignerDialog());
			entries["tree-nodes"] = host =>
			{
				UltraWebTree tree = Tree(host);
				host.ShowDialog(Wide(Program.Window("Node Structure", new TreeDesign.WebTreeCollectionEditor(tree, tree.Nodes))));
				host.Write("nodes: " + Describe(tree.Nodes));
			};
			entries["tree-styles"] = host =>
			{
				UltraWebTree tree = Tree(host);
				host.ShowDialog(Wide(Program.Window("Tree Styles", new TreeDesign.WebTreeStyleCollectionEditor(tree.Styles))));
				host.Write("styles: " + tree.Styles.Count);
			};
			entries["tree-bindings"] = host =>
			{
				UltraWebTree tree = Tree(host);
				TreeDesign.DataBindingsEditor editor = new TreeDesign.DataBindingsEditor(host, tree);
				host.ShowDialog(Wide(Program.Window("Node Bindings", editor)));
				editor.ApplyBindings();
				host.Write("bindings: " + string.Join(", ", tree.DataBindings));
			};
			entries["tree-dialog"] = host => host.ShowDialog(new TreeDesign.WebTreeDesignerDialog());
		}

		/// <summary>Wide enough for the toolbar's add buttons and the property grid.</summary>
		private static System.Windows.Forms.Form Wide(System.Windows.Forms.Form form)
		{
			// Replaces the 640x480 client size that Program.Window sets.
			form.ClientSize = new System.Drawing.Size(960, 520);
			return form;
		}

		/// <summary>A menu with two top items (the first with a submenu item), a style and two bindings.</summary>
		private static UltraWebMenu Menu(Host host)
		{
			// The menu is sited on the host under the same name as its ID.
			UltraWebMenu menu = host.Add(new UltraWebMenu { ID = "UltraWebMenu1" }, "UltraWebMenu1");
			// Items.Add returns the new item, so the chained Add puts "Open" under "File".
			menu.Items.Add("File").Items.Add("Open");
			menu.Items.Add("Help");
			menu.InitializeDefaultStyles();
			menu.DataBindings.Add(new ItemBinding { DataMember = "Folder", TextField = "Name" });
			// Only the second binding sets Depth; the first keeps its default.
			menu.DataBindings.Add(new ItemBinding { DataMember = "File", TextField = "Name", Depth = 2 });
			return menu;
		}

		private static UltraWebTree Tree(Host host)
		{
			UltraWebTree tree = host.Add(new UltraWebTree { ID = "UltraWebTree1" }, "UltraWebTree1");
			tree.Nodes.Add("Documents").Nodes.Add("Letters");
			tree.Nodes.Add("Pictures");
			// Unlike the menu's bindings, neither tree binding sets Depth.
			tree.DataBindings.Add(new NodeBinding { DataMember = "Folder", TextField = "Name" });
			tree.DataBindings.Add(new NodeBinding { DataMember = "File", TextField = "Name" });
			return tree;
		}

		/// <summary>The items or nodes as "A(B, C), D".</summary>
		private static string Describe(System.Collections.IEnumerable items)
		{
			List<string> parts = new List<string>();
			foreach (object item in items)
			{
				// The collection must hold only Item or Node objects; anything that is not an Item
				// goes through the Node cast.
				System.Collections.IEnumerable children = item is Item ? (System.Collections.IEnumerable)((Item)item).Items : ((Node)item).Nodes;
				string text = item is Item ? ((Item)item).Text : ((Node)item).Text;
				string inner = Describe(children);
				// A leaf's children describe as "", so it prints bare. "Documents" with child
				// "Letters" gives "Documents(Letters)".
				parts.Add(inner.Length == 0 ? text : text + "(" + inner + ")");
			}
			// An empty collection joins to "", which is what marks a leaf in the caller.
			return string.Join(", ", parts);
		}
	}
}
