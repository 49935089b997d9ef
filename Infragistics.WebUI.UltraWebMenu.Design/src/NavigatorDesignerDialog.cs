using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;

namespace Infragistics.WebUI.UltraWebMenu.Design
{
	/// <summary>
	/// What the menu's and the tree's designer dialogs share: the design base's pages plus the
	/// control's own panes, each on a page with a node under Basic Settings keyed like the page.
	/// The dialog opens on the node keyed <see cref="InitialNodeKey"/>; showing it activates the
	/// bindings pane, and committing applies the bindings pane's edits first.
	/// </summary>
	[ToolboxItem(false)]
	public abstract class NavigatorDesignerDialog : Infragistics.WebUI.Design.DesignerBaseForm
	{
		private readonly System.Web.UI.Control control;
		private readonly System.Collections.Generic.List<string> pageKeys = new System.Collections.Generic.List<string>();
		private string initialNodeKey;

		/// <summary>The layout alone: the design base's pages and the panes, on no designed control.</summary>
		protected NavigatorDesignerDialog()
		{
			this.Load += new EventHandler(this.NavigatorDesignerDialog_Load);
			this.Activated += new EventHandler(this.NavigatorDesignerDialog_Activated);
		}

		/// <summary>Edits the control for its designer (the design base requires both).</summary>
		protected NavigatorDesignerDialog(System.Web.UI.Control control, System.Web.UI.Design.ControlDesigner designer, string displayName)
			: base(control, designer, displayName)
		{
			this.control = control;
			this.Load += new EventHandler(this.NavigatorDesignerDialog_Load);
			this.Activated += new EventHandler(this.NavigatorDesignerDialog_Activated);
		}

		/// <summary>The key of the page the dialog opens on; null keeps the base's choice.</summary>
		public string InitialNodeKey
		{
			get { return this.initialNodeKey; }
			set { this.initialNodeKey = value; }
		}

		/// <summary>
		/// The panes' dirty flag. Setting it tells the host that the control changed, when the
		/// control is sited. The layout alone has nothing to save and stays clean.
		/// </summary>
		internal bool InternalIsDirty
		{
			get { return this.IsDirty; }
			set
			{
				if (this.control == null)
					return;
				this.IsDirty = value;
				IComponentChangeService changes = this.control == null || this.control.Site == null ? null
					: this.control.Site.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
				if (changes != null)
				{
					changes.OnComponentChanging(this.control, null);
					changes.OnComponentChanged(this.control, null, null, null);
				}
			}
		}

		/// <summary>Puts the pane on a page keyed like its tree node.</summary>
		protected void AddPage(string key, Control pane)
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
			this.pageKeys.Add(key);
		}

		/// <summary>Called once the dialog shows: the bindings pane builds its schema tree.</summary>
		protected abstract void ActivateBindings(EventArgs e);

		/// <summary>Writes the bindings pane's list to the control.</summary>
		protected abstract void ApplyBindings();

		private void NavigatorDesignerDialog_Load(object sender, EventArgs e)
		{
			UltraTreeNode basic = this.TreeView.Nodes["Basic Settings"];
			foreach (string key in this.pageKeys)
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

		private void NavigatorDesignerDialog_Activated(object sender, EventArgs e)
		{
			// The layout alone has no designer to ask for a schema.
			if (this.control != null)
				this.ActivateBindings(e);
		}

		/// <summary>The dialog's own nodes select their page; the others go to the base.</summary>
		protected override void SetTabPageFromTreeNode(UltraTreeNode node)
		{
			string key = node == null ? null : node.Tag as string;
			if (key != null && this.pageKeys.Contains(key))
			{
				this.tabMain.Tabs[key].Selected = true;
				return;
			}
			base.SetTabPageFromTreeNode(node);
		}

		/// <summary>Applies the edited bindings to the control, then commits.</summary>
		protected override void CommitDesignerTransaction(bool createNewTransaction)
		{
			this.ApplyBindings();
			base.CommitDesignerTransaction(createNewTransaction);
		}
	}
}
