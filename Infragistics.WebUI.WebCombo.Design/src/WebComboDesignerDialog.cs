using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI.Design;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;
using Infragistics.WebUI.Design;

namespace Infragistics.WebUI.WebCombo.Design
{
	/// <summary>
	/// The combo's Quick Design dialog: the design base's pages and, under "Basic Settings", an
	/// "Edit Data Structure" node whose page holds the <see cref="WebComboCollectionEditor"/> on the
	/// combo's columns, with a "Rows" node below it for the combo's data properties (its rows among
	/// them) while the combo has columns.
	/// </summary>
	[ToolboxItem(false)]
	public class WebComboDesignerDialog : DesignerBaseForm
	{
		private const string TABPAGE_COLUMNS = "COLUMNSEDITOR";
		private const string TABPAGE_ROWS = "ROWSEDITOR";

		private UltraTabPageControl tabPageColumns;
		private UltraTabPageControl tabPageRows;
		private WebComboCollectionEditor webComboCollectionEditor1;
		private UltraPropPagePropertyGrid pgRows;
		private UltraTreeNode nodeEditDataStructure;
		private UltraTreeNode nodeRows;
		private WebCombo combo;
		private string initialNodeKey = string.Empty;

		/// <summary>The layout alone, with no combo (the designer always hands one in).</summary>
		public WebComboDesignerDialog()
		{
			InitializeComponent();
		}

		/// <summary>Makes the dialog on a combo and its designer.</summary>
		public WebComboDesignerDialog(WebCombo combo, ControlDesigner designer, string displayName)
			: base(combo, designer, displayName)
		{
			this.combo = combo;
			InitializeComponent();
		}

		/// <summary>The key of the node selected when the dialog opens ("" keeps the default).</summary>
		public string InitialNodeKey
		{
			get { return this.initialNodeKey; }
			set { this.initialNodeKey = value; }
		}

		/// <summary>The dialog's dirty flag; setting it also refreshes whether rows can be edited.</summary>
		internal bool InternalIsDirty
		{
			get { return this.IsDirty; }
			set
			{
				this.UpdateCanEditRows();
				this.IsDirty = value;
			}
		}

		/// <summary>Rows can be edited once the combo has columns: the Rows node shows only then.</summary>
		internal void UpdateCanEditRows()
		{
			if (this.nodeRows == null)
				return;
			if (this.HasDataStructure && this.nodeRows.Parent == null)
				this.nodeEditDataStructure.Nodes.Add(this.nodeRows);
			else if (!this.HasDataStructure && this.nodeRows.Parent != null)
				this.nodeRows.Remove();
		}

		private bool HasDataStructure
		{
			get { return this.combo != null && this.combo.Columns.Count > 0; }
		}

		/// <summary>True while the combo has no columns.</summary>
		protected override bool IsInitialSetup
		{
			get { return !this.HasDataStructure; }
		}

		private void InitializeComponent()
		{
			UltraTab columnsTab = new UltraTab();
			UltraTab rowsTab = new UltraTab();
			this.tabPageColumns = new UltraTabPageControl();
			this.tabPageRows = new UltraTabPageControl();
			this.webComboCollectionEditor1 = new WebComboCollectionEditor(this.combo);
			this.pgRows = new UltraPropPagePropertyGrid();
			((ISupportInitialize)(this.tabMain)).BeginInit();
			this.tabMain.SuspendLayout();
			this.tabPageColumns.SuspendLayout();
			this.tabPageRows.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabMain
			// 
			this.tabMain.Controls.Add(this.tabPageColumns);
			this.tabMain.Controls.Add(this.tabPageRows);
			columnsTab.Key = TABPAGE_COLUMNS;
			columnsTab.TabPage = this.tabPageColumns;
			columnsTab.Text = SR.GetString("ColumnsEditor_Title");
			rowsTab.Key = TABPAGE_ROWS;
			rowsTab.TabPage = this.tabPageRows;
			rowsTab.Text = SR.GetString("Node_Rows_Text");
			this.tabMain.Tabs.AddRange(new UltraTab[] { columnsTab, rowsTab });
			// 
			// tabPageColumns
			// 
			this.tabPageColumns.Controls.Add(this.webComboCollectionEditor1);
			this.tabPageColumns.Name = "tabPageColumns";
			this.webComboCollectionEditor1.Dock = DockStyle.Fill;
			this.webComboCollectionEditor1.Name = "webComboCollectionEditor1";
			// 
			// tabPageRows: the combo's data properties; Rows opens the grid's rows editor.
			// 
			this.tabPageRows.Controls.Add(this.pgRows);
			this.tabPageRows.Name = "tabPageRows";
			this.pgRows.Dock = DockStyle.Fill;
			this.pgRows.Name = "pgRows";
			this.pgRows.ToolbarVisible = false;
			this.pgRows.PropertyValueChanged += new PropertyValueChangedEventHandler(this.pgRows_PropertyValueChanged);
			// 
			// WebComboDesignerDialog
			// 
			this.Name = "WebComboDesignerDialog";
			this.Load += new EventHandler(this.WebComboDesignerDialog_Load);
			((ISupportInitialize)(this.tabMain)).EndInit();
			this.tabMain.ResumeLayout(false);
			this.tabPageColumns.ResumeLayout(false);
			this.tabPageRows.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Adds "Edit Data Structure" and its "Rows" node under "Basic Settings" once the base has built
		/// the tree, then selects the node the designer asked for.
		/// </summary>
		private void WebComboDesignerDialog_Load(object sender, EventArgs e)
		{
			UltraTreeNode basicSettingsNode = this.TreeView.Nodes["Basic Settings"];
			this.nodeEditDataStructure = NewNode("Edit Data Structure", SR.GetString("Node_EditDataStructure_Text"), TABPAGE_COLUMNS);
			basicSettingsNode.Nodes.Add(this.nodeEditDataStructure);
			this.nodeRows = NewNode("Rows", SR.GetString("Node_Rows_Text"), TABPAGE_ROWS);
			this.UpdateCanEditRows();

			if (this.InitialNodeKey != null && this.InitialNodeKey.Length > 0)
			{
				UltraTreeNode selected = this.TreeView.GetNodeByKey(this.InitialNodeKey);
				if (selected != null)
				{
					selected.Selected = true;
					selected.BringIntoView();
				}
			}
		}

		private static UltraTreeNode NewNode(string key, string text, string tabKey)
		{
			UltraTreeNode node = new UltraTreeNode(key, text);
			node.Override.NodeAppearance.Image = 3;
			node.Override.SelectedNodeAppearance.Image = 3;
			node.Override.NodeSpacingBefore = 8;
			node.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
			node.Tag = new PageNodeInfo(tabKey);
			return node;
		}

		/// <summary>The two nodes show their own pages; the others are the base's.</summary>
		protected override void SetTabPageFromTreeNode(UltraTreeNode node)
		{
			PageNodeInfo info = node == null ? null : node.Tag as PageNodeInfo;
			if (info == null)
			{
				base.SetTabPageFromTreeNode(node);
				return;
			}
			if (info.TabKey == TABPAGE_COLUMNS)
			{
				this.webComboCollectionEditor1.Combo = this.combo;
			}
			else
			{
				this.pgRows.Initialize(this.combo);
				this.pgRows.BrowsableAttributes = new AttributeCollection(new CategoryAttribute(SR.GetString("SmartTag_Data")));
			}
			this.tabMain.Tabs[info.TabKey].Selected = true;
		}

		private void pgRows_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			this.InternalIsDirty = true;
		}

		/// <summary>A node of one of the dialog's own pages, which the base class does not handle.</summary>
		private class PageNodeInfo : NodeInfo
		{
			internal readonly string TabKey;

			internal PageNodeInfo(string tabKey) : base(NodeType.PropertyGrid, null)
			{
				this.TabKey = tabKey;
			}
		}
	}
}
