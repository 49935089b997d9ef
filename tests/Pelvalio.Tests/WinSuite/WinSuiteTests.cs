using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using Xunit;

namespace Pelvalio.Tests.WinSuite
{
	/// <summary>The suite stand-in's tree, toolbars and tabs, used the way the design dialogs use them.</summary>
	public class WinSuiteTests
	{
		// The feature picker's shape: option buttons and a check box under a root node.
		private static UltraTree FeatureTree(List<string> checkedLog)
		{
			UltraTree tree = new UltraTree();
			UltraTreeNode root = tree.Nodes.Add("ColumnMoving", "Column Moving");
			root.Nodes.Add("ColumnMoving_OnServer", "On server").Override.NodeStyle = NodeStyle.OptionButton;
			root.Nodes.Add("ColumnMoving_None", "None").Override.NodeStyle = NodeStyle.OptionButton;
			root.Nodes.Add("ShowAddNewBox", "Add new box").Override.NodeStyle = NodeStyle.CheckBox;
			tree.AfterCheck += (s, e) => checkedLog.Add(e.TreeNode.Key + "=" + e.TreeNode.CheckedState);
			return tree;
		}

		[Fact]
		public void CheckingAnOptionNodeUnchecksItsSiblingsAndRaisesAfterCheckForItOnly()
		{
			List<string> log = new List<string>();
			UltraTree tree = FeatureTree(log);
			UltraTreeNode onServer = tree.GetNodeByKey("ColumnMoving_OnServer");
			UltraTreeNode none = tree.GetNodeByKey("ColumnMoving_None");
			UltraTreeNode addNewBox = tree.GetNodeByKey("ShowAddNewBox");

			addNewBox.CheckedState = CheckState.Checked;
			onServer.CheckedState = CheckState.Checked;
			none.CheckedState = CheckState.Checked;

			Assert.Equal(CheckState.Unchecked, onServer.CheckedState);
			Assert.Equal(CheckState.Checked, none.CheckedState);
			Assert.Equal(CheckState.Checked, addNewBox.CheckedState);
			Assert.Equal(new[] { "ShowAddNewBox=Checked", "ColumnMoving_OnServer=Checked", "ColumnMoving_None=Checked" }, log);
		}

		[Fact]
		public void NodesAreFoundByKeyInTheWholeTreeOrAmongACollection()
		{
			UltraTree tree = FeatureTree(new List<string>());
			UltraTreeNode node = tree.GetNodeByKey("ColumnMoving_None");

			Assert.Equal("None", node.Text);
			Assert.Same(tree.Nodes[0], node.Parent);
			Assert.Same(node, tree.Nodes["ColumnMoving"].Nodes["ColumnMoving_None"]);
			Assert.Null(tree.GetNodeByKey("Paging"));
			Assert.Throws<KeyNotFoundException>(() => tree.Nodes["Paging"]);
		}

		[Fact]
		public void LevelsSortAsTheirOverrideSaysAndSelectingANodeRaisesTheSelectionEvents()
		{
			UltraTree tree = new UltraTree();
			tree.NodeLevelOverrides[0].Sort = SortType.None;
			tree.Override.Sort = SortType.Ascending;
			UltraTreeNode b = tree.Nodes.Add("b", "B");
			tree.Nodes.Add("a", "A");
			b.Nodes.Add(null, "Sum");
			b.Nodes.Add(null, "Avg");
			List<string> selections = new List<string>();
			tree.BeforeSelect += (s, e) => { e.Cancel = e.NewSelections[0].Key == "a"; selections.Add("before " + e.NewSelections[0].Key); };
			tree.AfterSelect += (s, e) => selections.Add("after " + e.NewSelections[0].Key);

			b.Selected = true;
			tree.Nodes["a"].Selected = true;

			Assert.Equal(new[] { "B", "A" }, tree.Nodes.Cast<UltraTreeNode>().Select(n => n.Text));
			Assert.Equal(new[] { "Avg", "Sum" }, b.Nodes.Cast<UltraTreeNode>().Select(n => n.Text));
			Assert.Equal(new[] { "before b", "after b", "before a" }, selections);
			Assert.Same(b, tree.SelectedNodes[0]);
		}

		// The collection editor toolbar's shape: root tools on the manager, instances on the toolbar.
		private static UltraToolbarsManager Toolbar(out UltraToolbarsDockArea area)
		{
			UltraToolbarsManager manager = new UltraToolbarsManager();
			manager.BeginInit();
			UltraToolbar toolbar = new UltraToolbar("UltraToolbar1");
			toolbar.Tools.AddRange(new ToolBase[] { new PopupMenuTool("Add"), new ButtonTool("Remove") });
			manager.Toolbars.AddRange(new[] { toolbar });
			PopupMenuTool add = new PopupMenuTool("Add");
			add.SharedProps.Caption = "Add";
			manager.Tools.AddRange(new ToolBase[] { add, new ButtonTool("Remove") });
			area = new UltraToolbarsDockArea { DockedPosition = DockedPosition.Top };
			area.ToolbarsManager = manager;
			manager.EndInit();
			return manager;
		}

		[Fact]
		public void AToolClickReachesTheInstanceTheRootToolAndTheManager()
		{
			UltraToolbarsDockArea area;
			UltraToolbarsManager manager = Toolbar(out area);
			ToolsCollection buttons = manager.Toolbars[0].Tools;
			PopupMenuTool addMenu = (PopupMenuTool)buttons["Add"];
			ButtonTool newItem = new ButtonTool("New Item");
			addMenu.ToolbarsManager.Tools.Add(newItem);
			ToolBase instance = addMenu.Tools.AddTool("New Item");
			List<string> clicks = new List<string>();
			instance.ToolClick += (s, e) => clicks.Add("instance " + e.Tool.Key);
			newItem.ToolClick += (s, e) => clicks.Add("root " + e.Tool.Key);
			manager.ToolClick += (s, e) => clicks.Add("manager " + e.Tool.Key + (e.Tool == instance ? " (instance)" : ""));
			bool dropped = false;
			manager.BeforeToolDropdown += (s, e) => dropped = e.Tool.Key == "Add";

			ToolStrip strip = (ToolStrip)area.Controls[0];
			ToolStripDropDownButton addButton = (ToolStripDropDownButton)strip.Items[0];
			addButton.ShowDropDown();
			addButton.DropDownItems[0].PerformClick();
			strip.Items[1].PerformClick();

			Assert.True(dropped);
			Assert.Equal("Add", addButton.Text);
			Assert.Same(manager.Tools["Add"].SharedProps, addMenu.SharedProps);
			Assert.Equal(new[] { "instance New Item", "root New Item", "manager New Item (instance)", "manager Remove" }, clicks);
		}

		[Fact]
		public void ACancelledDropDownShowsNoItemsAndSharedPropsReachEveryInstance()
		{
			UltraToolbarsDockArea area;
			UltraToolbarsManager manager = Toolbar(out area);
			manager.Tools.Add(new ButtonTool("New Item"));
			((PopupMenuTool)manager.Tools["Add"]).Tools.AddTool("New Item");
			manager.BeforeToolDropdown += (s, e) => e.Cancel = true;
			ToolStrip strip = (ToolStrip)area.Controls[0];

			manager.Toolbars[0].Tools[1].SharedProps.Enabled = false;
			((ToolStripDropDownButton)strip.Items[0]).ShowDropDown();

			Assert.False(strip.Items[1].Enabled);
			Assert.Empty(((ToolStripDropDownButton)strip.Items[0]).DropDownItems);
		}

		[Fact]
		public void ATabPageAddedToTheControlsShowsOnceItsTabClaimsIt()
		{
			UltraTabControl tabs = new UltraTabControl();
			UltraTabPageControl page = new UltraTabPageControl();
			tabs.Controls.Add(new UltraTabSharedControlsPage());
			tabs.Controls.Add(page);
			Assert.Equal(0, tabs.TabPages.Count);

			UltraTab tab = tabs.Tabs.Add("Basic", "Basic Settings");
			tab.TabPage = page;
			tabs.Controls.Add(page);
			tabs.Tabs.Add("Presets", "Presets");
			tabs.Tabs["Presets"].Selected = true;

			Assert.Equal(new[] { "Basic Settings", "Presets" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
			Assert.Same(page, tabs.TabPages[0]);
			Assert.True(tabs.Tabs["Presets"].Selected);
		}
	}
}
