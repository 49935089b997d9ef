using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;

namespace Infragistics.WebUI.UltraWebTree.Design
{
	/// <summary>
	/// The tree's designer dialog: the design base's pages plus the node structure, the styles and
	/// the node bindings of the tree, each on its own page under Basic Settings. It opens on the
	/// page keyed <see cref="InitialNodeKey"/>; committing applies the edited bindings to the tree.
	/// </summary>
	[ToolboxItem(false)]
	public class WebTreeDesignerDialog : Infragistics.WebUI.Design.DesignerBaseForm
	{
		// Node keys the designer's verbs ask for, and the keys of the pages they select.
		internal const string NodeNodeStructure = "Node Structure";
		internal const string NodeStyles = "Tree Styles";
		internal const string NodeNodeBindings = "Node Bindings";

		private readonly Infragistics.WebUI.UltraWebNavigator.UltraWebTree tree;
		private WebTreeCollectionEditor nodesEditor;
		private WebTreeStyleCollectionEditor stylesEditor;
		private DataBindingsEditor bindingsEditor;
		private string initialNodeKey;

		public WebTreeDesignerDialog() : this(null, null)
		{
		}

		/// <summary>
		/// The designer may be null: the dialog then edits the tree alone.
		/// </summary>
		public WebTreeDesignerDialog(Infragistics.WebUI.UltraWebNavigator.UltraWebTree tree, UltraTreeDesigner designer)
			: base(tree, designer, "UltraWebTree")
		{
			this.tree = tree;
			this.nodesEditor = new WebTreeCollectionEditor(tree, tree == null ? null : tree.Nodes);
			this.stylesEditor = new WebTreeStyleCollectionEditor(tree == null ? null : tree.Styles);
			this.bindingsEditor = new DataBindingsEditor(tree == null ? null : tree.Site, tree);
			this.AddPage(NodeNodeStructure, this.nodesEditor);
			this.AddPage(NodeStyles, this.stylesEditor);
			this.AddPage(NodeNodeBindings, this.bindingsEditor);
			this.Load += new EventHandler(this.WebTreeDesignerDialog_Load);
			this.Activated += new EventHandler(this.WebTreeDesignerDialog_Activated);
		}

		/// <summary>The key of the page the dialog opens on; null keeps the base's choice.</summary>
		public string InitialNodeKey
		{
			get { return this.initialNodeKey; }
			set { this.initialNodeKey = value; }
		}

		/// <summary>
		/// The panes' dirty flag. Setting it tells the host that the tree changed, when the tree
		/// is sited.
		/// </summary>
		internal bool InternalIsDirty
		{
			get { return this.IsDirty; }
			set
			{
				this.IsDirty = value;
				IComponentChangeService changes = this.tree == null || this.tree.Site == null ? null
					: this.tree.Site.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
				if (changes != null)
				{
					changes.OnComponentChanging(this.tree, null);
					changes.OnComponentChanged(this.tree, null, null, null);
				}
			}
		}

		// A tab page holding the pane, keyed like its tree node.
		private void AddPage(string key, Control pane)
		{
			UltraTabPageControl page = new UltraTabPageControl();
			pane.Dock = DockStyle.Fill;
			page.Controls.Add(pane);
			this.tabMain.Controls.Add(page);
			UltraTab tab = new UltraTab();
			tab.Key = key;
			tab.TabPage = page;
			tab.Text = key;
			this.tabMain.Tabs.Add(tab);
		}

		private void WebTreeDesignerDialog_Load(object sender, EventArgs e)
		{
			UltraTreeNode basic = this.TreeView.Nodes["Basic Settings"];
			foreach (string key in new string[] { NodeNodeStructure, NodeStyles, NodeNodeBindings })
			{
				UltraTreeNode node = new UltraTreeNode(key, key);
				node.Override.NodeAppearance.Image = node.Override.SelectedNodeAppearance.Image = 3;
				node.Tag = key;
				basic.Nodes.Add(node);
			}

			// An unknown key keeps the base's selection.
			if (this.initialNodeKey != null && this.initialNodeKey.Length > 0)
			{
				UltraTreeNode selected = this.TreeView.GetNodeByKey(this.initialNodeKey);
				if (selected != null)
				{
					selected.Selected = true;
					selected.BringIntoView();
				}
			}
		}

		// The bindings pane builds its schema tree once the dialog shows.
		private void WebTreeDesignerDialog_Activated(object sender, EventArgs e)
		{
			this.bindingsEditor.OnActivated(e);
		}

		/// <summary>The dialog's own nodes select their page; the others go to the base.</summary>
		protected override void SetTabPageFromTreeNode(UltraTreeNode node)
		{
			string key = node == null ? null : node.Tag as string;
			if (key != null)
			{
				this.tabMain.Tabs[key].Selected = true;
				return;
			}
			base.SetTabPageFromTreeNode(node);
		}

		/// <summary>The tree has no nodes yet.</summary>
		protected override bool IsInitialSetup
		{
			get { return this.tree == null || this.tree.Nodes.Count == 0; }
		}

		/// <summary>Applies the edited bindings to the tree, then commits.</summary>
		protected override void CommitDesignerTransaction(bool createNewTransaction)
		{
			this.bindingsEditor.ApplyBindings();
			base.CommitDesignerTransaction(createNewTransaction);
		}
	}
}
