using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;

namespace Infragistics.WebUI.UltraWebTab.Design
{
	/// <summary>
	/// The tab control's designer dialog: the design base's pages, and under "Basic Settings" a
	/// "Tabs" node whose page holds the <see cref="WebTabCollectionEditor"/> on the designed control.
	/// </summary>
	[ToolboxItem(false)]
	public class WebTabDesignerDialog : Infragistics.WebUI.Design.DesignerBaseForm
	{
		/// <summary>The key of the tab page that holds the collection editor.</summary>
		private static readonly string TABPAGE_TABSEDITOR = "TABSEDITOR";

		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tabPageTabs;
		private WebTabCollectionEditor webTabCollectionEditor1;
		private UltraTreeNode nodeTabs;
		private UltraWebTab tab;

		/// <summary>Makes the dialog on a tab control and its designer (the base form refuses a null one).</summary>
		public WebTabDesignerDialog(UltraWebTab tab, UltraTabDesigner designer, string displayName) :
			base(tab, designer, displayName)
		{
			this.tab = tab;
			InitializeComponent();
		}

		/// <summary>
		/// The dialog's dirty flag. Setting it tells the host that the whole control changed,
		/// when the control is sited.
		/// </summary>
		internal bool InternalIsDirty
		{
			get
			{
				return this.IsDirty;
			}
			set
			{
				this.IsDirty = value;
				IComponentChangeService changes = this.tab == null || this.tab.Site == null
					? null
					: this.tab.Site.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
				if (changes != null)
				{
					changes.OnComponentChanging(this.tab, null);
					changes.OnComponentChanged(this.tab, null, null, null);
				}
			}
		}

		/// <summary>True while the control has no tab.</summary>
		protected override bool IsInitialSetup
		{
			get { return this.tab == null || this.tab.Tabs.Count == 0; }
		}

		private void InitializeComponent()
		{
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			this.tabPageTabs = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.webTabCollectionEditor1 = new WebTabCollectionEditor(this.tab);
			((System.ComponentModel.ISupportInitialize)(this.tabMain)).BeginInit();
			this.tabMain.SuspendLayout();
			this.tabPageTabs.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabMain
			// 
			this.tabMain.Controls.Add(this.tabPageTabs);
			ultraTab1.Key = TABPAGE_TABSEDITOR;
			ultraTab1.TabPage = this.tabPageTabs;
			ultraTab1.Text = SR.GetString("TabsEditor_Title");
			ultraTab1.ToolTipText = SR.GetString("TabsEditor_ToolTip");
			this.tabMain.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] { ultraTab1 });
			// 
			// tabPageTabs
			// 
			this.tabPageTabs.Controls.Add(this.webTabCollectionEditor1);
			this.tabPageTabs.Name = "tabPageTabs";
			// 
			// webTabCollectionEditor1
			// 
			this.webTabCollectionEditor1.Dock = DockStyle.Fill;
			this.webTabCollectionEditor1.Name = "webTabCollectionEditor1";
			// 
			// WebTabDesignerDialog
			// 
			this.Name = "WebTabDesignerDialog";
			this.Load += new EventHandler(this.WebTabDesignerDialog_Load);
			((System.ComponentModel.ISupportInitialize)(this.tabMain)).EndInit();
			this.tabMain.ResumeLayout(false);
			this.tabPageTabs.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>Adds the "Tabs" node under "Basic Settings" once the base has built the tree.</summary>
		private void WebTabDesignerDialog_Load(object sender, EventArgs e)
		{
			UltraTreeNode basicSettingsNode = this.TreeView.Nodes["Basic Settings"];
			this.nodeTabs = new UltraTreeNode("Tabs", SR.GetString("NodeTabsText"));
			this.nodeTabs.Override.NodeAppearance.Image = 3;
			this.nodeTabs.Override.SelectedNodeAppearance.Image = 3;
			this.nodeTabs.Override.NodeSpacingBefore = 8;
			this.nodeTabs.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
			this.nodeTabs.Tag = new TabsNodeInfo();
			basicSettingsNode.Nodes.Add(this.nodeTabs);
		}

		/// <summary>The "Tabs" node shows the collection editor, refreshed on the control.</summary>
		protected override void SetTabPageFromTreeNode(UltraTreeNode node)
		{
			if (node != null && node.Tag is TabsNodeInfo)
			{
				this.webTabCollectionEditor1.WebTab = this.tab;
				this.tabMain.Tabs[TABPAGE_TABSEDITOR].Selected = true;
				return;
			}
			base.SetTabPageFromTreeNode(node);
		}

		/// <summary>The node of the collection editor's page, which the base class does not handle.</summary>
		private class TabsNodeInfo : NodeInfo
		{
			protected internal TabsNodeInfo() : base(NodeType.PropertyGrid, null)
			{
			}
		}
	}
}
