using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;

namespace Infragistics.WebUI.UltraWebMenu.Design
{
	/// <summary>
	/// The menu's designer dialog: the design base's pages plus the item structure, the styles and
	/// the item bindings of the menu, each on its own page under Basic Settings. It opens on the
	/// page keyed <see cref="InitialNodeKey"/>; committing applies the edited bindings to the menu.
	/// </summary>
	[ToolboxItem(false)]
	public class WebMenuDesignerDialog : Infragistics.WebUI.Design.DesignerBaseForm
	{
		// Node keys the designer's verbs ask for, and the keys of the pages they select.
		internal const string NodeItemStructure = "Menu Item Structure";
		internal const string NodeStyles = "Menu Styles";
		internal const string NodeItemBindings = "Item Bindings";

		private readonly Infragistics.WebUI.UltraWebNavigator.UltraWebMenu menu;
		private WebMenuCollectionEditor itemsEditor;
		private WebMenuStyleCollectionEditor stylesEditor;
		private DataBindingsEditor bindingsEditor;
		private string initialNodeKey;

		public WebMenuDesignerDialog() : this(null, null)
		{
		}

		/// <summary>
		/// The designer may be null: the dialog then edits the menu alone.
		/// </summary>
		public WebMenuDesignerDialog(Infragistics.WebUI.UltraWebNavigator.UltraWebMenu menu, UltraMenuDesigner designer)
			: base(menu, designer, "UltraWebMenu")
		{
			this.menu = menu;
			this.itemsEditor = new WebMenuCollectionEditor(menu, menu == null ? null : menu.Items);
			this.stylesEditor = new WebMenuStyleCollectionEditor(menu == null ? null : menu.Styles);
			this.bindingsEditor = new DataBindingsEditor(menu == null ? null : menu.Site, menu);
			this.AddPage(NodeItemStructure, this.itemsEditor);
			this.AddPage(NodeStyles, this.stylesEditor);
			this.AddPage(NodeItemBindings, this.bindingsEditor);
			this.Load += new EventHandler(this.WebMenuDesignerDialog_Load);
			this.Activated += new EventHandler(this.WebMenuDesignerDialog_Activated);
		}

		/// <summary>The key of the page the dialog opens on; null keeps the base's choice.</summary>
		public string InitialNodeKey
		{
			get { return this.initialNodeKey; }
			set { this.initialNodeKey = value; }
		}

		/// <summary>
		/// The panes' dirty flag. Setting it tells the host that the menu changed, when the menu
		/// is sited.
		/// </summary>
		internal bool InternalIsDirty
		{
			get { return this.IsDirty; }
			set
			{
				this.IsDirty = value;
				IComponentChangeService changes = this.menu == null || this.menu.Site == null ? null
					: this.menu.Site.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
				if (changes != null)
				{
					changes.OnComponentChanging(this.menu, null);
					changes.OnComponentChanged(this.menu, null, null, null);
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

		private void WebMenuDesignerDialog_Load(object sender, EventArgs e)
		{
			UltraTreeNode basic = this.TreeView.Nodes["Basic Settings"];
			foreach (string key in new string[] { NodeItemStructure, NodeStyles, NodeItemBindings })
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
		private void WebMenuDesignerDialog_Activated(object sender, EventArgs e)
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

		/// <summary>The menu has no items yet.</summary>
		protected override bool IsInitialSetup
		{
			get { return this.menu == null || this.menu.Items.Count == 0; }
		}

		/// <summary>Applies the edited bindings to the menu, then commits.</summary>
		protected override void CommitDesignerTransaction(bool createNewTransaction)
		{
			this.bindingsEditor.ApplyBindings();
			base.CommitDesignerTransaction(createNewTransaction);
		}
	}
}
