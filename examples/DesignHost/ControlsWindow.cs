/*
 * Builds one window of Infragistics WinForms controls and logs what they raise, all inside the
 * constructor with nothing kept in fields. A tree of paging nodes sits on the left, a tab control
 * fills the middle, and a toolbars manager's toolbar sits in a dock area along the top. The event
 * lambdas hold on to the host, so tree checks, tree selections and tool clicks go on reaching
 * Host.Write after construction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;

namespace DesignHost
{
	/// <summary>
	/// A window of the suite's controls as the design dialogs put them together: a toolbar with an
	/// Add popup, a tree of option and check nodes, tabs with editors, labels and buttons. What the
	/// controls raise is written to the host's log.
	/// </summary>
	public class ControlsWindow : Form
	{
		public ControlsWindow(Host host)
		{
			Text = "Suite controls";
			ClientSize = new Size(640, 420);
			StartPosition = FormStartPosition.CenterScreen;

			UltraTree tree = new UltraTree { Dock = DockStyle.Left, Width = 220, HideSelection = false };
			UltraTreeNode paging = tree.Nodes.Add("Paging", "Paging");
			paging.Nodes.Add("Paging_On", "Enabled").Override.NodeStyle = NodeStyle.OptionButton;
			paging.Nodes.Add("Paging_Off", "Disabled").Override.NodeStyle = NodeStyle.OptionButton;
			paging.Nodes.Add("Paging_Pager", "Show pager").Override.NodeStyle = NodeStyle.CheckBox;
			paging.Nodes.Add("Paging_Header", "Header").Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
			// The node is found again by the key it was added under, so the key must match
			// exactly. Checking it makes Disabled the chosen paging option at start.
			tree.GetNodeByKey("Paging_Off").CheckedState = CheckState.Checked;
			// The tree is expanded only after all the children exist, so the paging options are
			// visible when the window opens.
			tree.ExpandAll();
			tree.AfterCheck += (s, e) => host.Write("checked: " + e.TreeNode.Key + " " + e.TreeNode.CheckedState);
			// Only the first of the new selections is logged.
			tree.AfterSelect += (s, e) => host.Write("selected: " + e.NewSelections[0].Key);

			UltraTabControl tabs = new UltraTabControl { Dock = DockStyle.Fill };
			UltraTab editors = tabs.Tabs.Add("Editors", "Editors");
			UltraComboEditor combo = new UltraComboEditor { Location = new Point(12, 40), Width = 200 };
			combo.Items.Add(1, "Look");
			combo.Items.Add(2, "Behavior");
			// Index 0 is the first item added, so the combo opens showing "Look".
			combo.SelectedIndex = 0;
			UltraOptionSet options = new UltraOptionSet { Location = new Point(12, 76), Size = new Size(200, 70), ItemSpacingVertical = 4 };
			options.Items.Add(new ValueListItem("Look", "Look"));
			options.Items.Add(new ValueListItem("Behavior", "Behavior"));
			options.Items.Add(new ValueListItem("Both", "Both"));
			// CheckedIndex is zero-based: 2 picks "Both", the third item.
			options.CheckedIndex = 2;
			UltraTextEditor text = new UltraTextEditor { Location = new Point(12, 156), Width = 300, Text = "Description" };
			UltraCheckEditor check = new UltraCheckEditor { Location = new Point(12, 188), Width = 200, Text = "Reset preset properties", Checked = true };
			// The title is docked to the top of the tab page and is 28 pixels high. The other
			// editors use fixed locations starting at y = 40, which leaves them a 12-pixel gap
			// below it.
			UltraLabelEx title = new UltraLabelEx { Dock = DockStyle.Top, Height = 28, Text = "Presets", Style = UltraLabelExStyle.Office2003OutlookNavPaneCurrentGroupHeader, Padding = new Size(3, 0) };
			title.Appearance.TextVAlign = VAlign.Middle;
			title.Appearance.FontData.Bold = DefaultableBoolean.True;
			editors.TabPage.Controls.AddRange(new Control[] { title, combo, options, text, check });
			UltraTab buttons = tabs.Tabs.Add("Buttons", "Buttons");
			UltraLabel label = new UltraLabel { Location = new Point(12, 12), Size = new Size(300, 20), Text = "Apply the preset?" };
			UltraButton yes = new UltraButton { Location = new Point(12, 40), Text = "Yes", ButtonStyle = UIElementButtonStyle.Office2003ToolbarButton };
			UltraButton no = new UltraButton { Location = new Point(100, 40), Text = "No" };
			buttons.TabPage.Controls.AddRange(new Control[] { label, yes, no });

			UltraToolbarsManager manager = new UltraToolbarsManager();
			// The tools, the toolbar and the dock area are all set up between BeginInit and
			// EndInit, so the manager receives its whole setup at once.
			manager.BeginInit();
			PopupMenuTool add = new PopupMenuTool("Add");
			add.SharedProps.Caption = "Add";
			// "Add Item" has to be a root tool of the manager before the popup can add it by key.
			manager.Tools.AddRange(new ToolBase[] { add, new ButtonTool("Remove"), new ButtonTool("Clear"), new ButtonTool("Add Item") });
			manager.Tools["Add Item"].SharedProps.Caption = "Add Item";
			add.Tools.AddTool("Add Item");
			UltraToolbar toolbar = new UltraToolbar("Toolbar");
			// The toolbar gets new tool objects with the same keys as the root tools. Shared
			// settings such as the "Add" caption come from the root tool with that key.
			toolbar.Tools.AddRange(new ToolBase[] { new PopupMenuTool("Add"), new ButtonTool("Remove"), new ButtonTool("Clear") });
			// Tools[2] is "Clear". IsFirstInGroup is an instance setting, so it starts a new group
			// on this toolbar only.
			toolbar.Tools[2].InstanceProps.IsFirstInGroup = true;
			manager.Toolbars.AddRange(new[] { toolbar });
			manager.ToolClick += (s, e) => host.Write("tool: " + e.Tool.Key);
			UltraToolbarsDockArea top = new UltraToolbarsDockArea { DockedPosition = DockedPosition.Top };
			top.ToolbarsManager = manager;
			manager.EndInit();

			// The Fill control is added first. WinForms lays out docked controls from the last
			// added to the first, so the top dock area takes its strip, then the tree its left
			// column, and the tabs fill what remains.
			Controls.Add(tabs);
			Controls.Add(tree);
			Controls.Add(top);
		}
	}
}
