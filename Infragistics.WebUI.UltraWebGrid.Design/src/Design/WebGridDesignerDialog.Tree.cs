/*
 * Adds designer-specific entries to the dialog's navigation tree and maps selecting them to tab
 * pages. PopulateTreeWithExtendedNodes hangs three entries under the "Basic Settings" node and a
 * nested data-structure branch, tagging each with an ExtendedNodeInfo. SetTabPageFromTreeNode
 * reads that tag to choose a tab and prepare the matching editor with the grid, and passes any
 * other node to the base class. The Rows node's visibility and the cmdEditRows button follow
 * HasDataStructure, which is re-checked when the dirty flag is set and when the data-structure
 * tabs are shown.
 */
using System.Drawing;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.UltraWebGrid;
using Infragistics.WebUI.Design;

namespace Infragistics.WebUI.UltraWebGrid.Design
{
	public partial class WebGridDesignerDialog : Infragistics.WebUI.Design.DesignerBaseForm
	{
		/// <summary>
		/// Looks up the parent by key, so the base tree must already hold a node keyed "Basic
		/// Settings" before this runs. Every node gets image index 3 in both normal and selected
		/// appearance, 8 units of spacing before it and bold text. Its Tag's ExtendedNodeInfo is
		/// the value SetTabPageFromTreeNode switches on.
		/// </summary>
		private void PopulateTreeWithExtendedNodes() 
		{
			UltraTreeNode nodeInit = TreeView.Nodes["Basic Settings"];
            
			nodeDataStructure = new UltraTreeNode("Data Structure",SR.GetString("Node_DataStructure_Text"));
			nodeDataStructure.Override.NodeAppearance.Image=3;
            nodeDataStructure.Override.SelectedNodeAppearance.Image = 3;
            nodeDataStructure.Override.NodeSpacingBefore = 8;
            nodeDataStructure.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            nodeDataStructure.Tag = new ExtendedNodeInfo(ExtendedNodeType.DataStructure, null);
			// Data Structure, Appearance Browser and Feature Picker are siblings under Basic
			// Settings, added in that order.
			nodeInit.Nodes.Add(nodeDataStructure);

			nodeAppearanceBrowser = new UltraTreeNode("Appearance Browser",SR.GetString("Node_AppearanceBrowser_Text"));
            nodeAppearanceBrowser.Override.NodeAppearance.Image = 3;
            nodeAppearanceBrowser.Override.SelectedNodeAppearance.Image = 3;
            nodeAppearanceBrowser.Override.NodeSpacingBefore = 8;
            nodeAppearanceBrowser.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            nodeAppearanceBrowser.Tag = new ExtendedNodeInfo(ExtendedNodeType.AppearanceBrowser, null);
			nodeInit.Nodes.Add(nodeAppearanceBrowser);

            nodeFeaturePicker = new UltraTreeNode("Feature Picker", SR.GetString("Node_FeaturePicker_Text"));
            nodeFeaturePicker.Override.NodeAppearance.Image = 3;
            nodeFeaturePicker.Override.SelectedNodeAppearance.Image = 3;
            nodeFeaturePicker.Override.NodeSpacingBefore = 8;
            nodeFeaturePicker.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            nodeFeaturePicker.Tag = new ExtendedNodeInfo(ExtendedNodeType.FeaturePicker, null);
            nodeInit.Nodes.Add(nodeFeaturePicker);

			nodeInitDataStructure = new UltraTreeNode("Initialize Data Structure",SR.GetString("Node_InitializeDataStructure_Text"));
			nodeInitDataStructure.Override.NodeAppearance.Image=3;
            nodeInitDataStructure.Override.SelectedNodeAppearance.Image = 3;
            nodeInitDataStructure.Override.NodeSpacingBefore = 8;
            nodeInitDataStructure.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            nodeInitDataStructure.Tag = new ExtendedNodeInfo(ExtendedNodeType.InitDataStructure, null);
			// Initialize Data Structure is a child of Data Structure, not of Basic Settings.
			nodeDataStructure.Nodes.Add(nodeInitDataStructure);

			nodeEditDataStructure = new UltraTreeNode("Edit Data Structure", SR.GetString("Node_EditDataStructure_Text"));
			nodeEditDataStructure.Override.NodeAppearance.Image=3;
            nodeEditDataStructure.Override.SelectedNodeAppearance.Image = 3;
            nodeEditDataStructure.Override.NodeSpacingBefore = 8;
            nodeEditDataStructure.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            nodeEditDataStructure.Tag = new ExtendedNodeInfo(ExtendedNodeType.EditDataStructure, null);
			nodeDataStructure.Nodes.Add(nodeEditDataStructure);

			nodeBandsAndColumns = new UltraTreeNode("Bands And Columns", SR.GetString("Node_BandsAndColumns_Text"));
			nodeBandsAndColumns.Override.NodeAppearance.Image=3;
            nodeBandsAndColumns.Override.SelectedNodeAppearance.Image = 3;
            nodeBandsAndColumns.Override.NodeSpacingBefore = 8;
            nodeBandsAndColumns.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            nodeBandsAndColumns.Tag = new ExtendedNodeInfo(ExtendedNodeType.BandsAndColumns, null);
			// Bands And Columns and Rows go one level deeper, under Edit Data Structure.
			nodeEditDataStructure.Nodes.Add(nodeBandsAndColumns);

			nodeRows = new UltraTreeNode("Rows", SR.GetString("Node_Rows_Text"));
			nodeRows.Override.NodeAppearance.Image=3;
            nodeRows.Override.SelectedNodeAppearance.Image = 3;
            nodeRows.Override.NodeSpacingBefore = 8;
            nodeRows.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            nodeRows.Tag = new ExtendedNodeInfo(ExtendedNodeType.Rows, null);
			nodeEditDataStructure.Nodes.Add(nodeRows);

			// Set the Rows node visible only if has a data structure
			nodeRows.Visible = this.HasDataStructure;
		}

		/// <summary>
		/// True only when the grid exists, has a layout, has at least one band and its first band
		/// has at least one column. For example, a grid with one band and zero columns gives false,
		/// so Rows stays hidden. The &amp;&amp; chain stops at the first false test, so later
		/// members are never read on a null grid or empty band list.
		/// </summary>
		private bool HasDataStructure
		{
			get
			{
				return (grid != null) && (grid.DisplayLayout != null) &&
					(grid.Bands != null) && (grid.Bands.Count > 0) &&
					(grid.Bands[0].Columns.Count > 0);
			}
		}

		/// <summary>
		/// Only the setter has side effects: it refreshes Rows visibility and cmdEditRows before
		/// storing the flag, whichever value is set, so anything that marks the dialog dirty or
		/// clean also resyncs them.
		/// </summary>
		internal bool InternalIsDirty
		{
			get { return IsDirty; }
			set
			{
				nodeRows.Visible = cmdEditRows.Enabled = HasDataStructure;
				IsDirty=value;
			}
		}

		/// <summary>
		/// A node with no tag, or with a plain NodeInfo, falls through to the base class; nodes
		/// tagged with ExtendedNodeInfo are handled here.
		/// </summary>
		protected override void SetTabPageFromTreeNode(Infragistics.Win.UltraWinTree.UltraTreeNode node) 
		{            
			Infragistics.WebUI.Design.DesignerBaseForm.NodeInfo ni=node.Tag as Infragistics.WebUI.Design.DesignerBaseForm.NodeInfo;
			if (ni!=null) 
			{
				if (ni is ExtendedNodeInfo) 
				{
					ExtendedNodeInfo eni = ((ExtendedNodeInfo)ni);
					switch (eni.ExtendedNodeType) 
					{
						// The collection editor is given the grid's bands and its property grid is
						// initialized before the tab is selected, so the page shows the current
						// bands. Rows availability is refreshed afterwards because the grid may
						// have gained or lost columns.
						case ExtendedNodeType.BandsAndColumns:
							// Instantiating bands and columns editor						
							if(this.webGridCollectionEditor1 != null)
							{
								this.webGridCollectionEditor1.Bands = grid.Bands;
								this.webGridCollectionEditor1.InitializePropertyGrid(this.grid);
							}
							this.tabMain.Tabs[TABPAGE_BANDSANDCOLUMNS].Selected=true;
							// Update visibility of Rows
							cmdEditRows.Enabled = nodeRows.Visible = this.HasDataStructure;
							break;

						// The rows editor is bound to the grid only the first time; once its
						// WebGrid is set, later selections keep that binding.
						case ExtendedNodeType.Rows:
							// Instantiating bands and columns editor
							if(this.webGridCollectionEditor1 != null)
							{
								this.webGridCollectionEditor1.Bands = grid.Bands;
								this.webGridCollectionEditor1.InitializePropertyGrid(this.grid);
							}
							if(this.rowsEditorControl1 != null && this.rowsEditorControl1.WebGrid == null)
							{
								this.rowsEditorControl1.WebGrid = this.grid;
							}
							this.tabMain.Tabs[TABPAGE_ROWS].Selected=true;
							break;

						case ExtendedNodeType.DataStructure:
							// Instantiating bands and columns editor
							if(this.webGridCollectionEditor1 != null)
							{
								this.webGridCollectionEditor1.Bands = grid.Bands;
								this.webGridCollectionEditor1.InitializePropertyGrid(this.grid);
							}

							this.tabMain.Tabs[TABPAGE_DATA].Selected=true;
							// Update visibility of Rows
							cmdEditRows.Enabled = nodeRows.Visible = this.HasDataStructure;
							break;

						case ExtendedNodeType.EditDataStructure:
							// Instantiating bands and columns editor						
							if(this.webGridCollectionEditor1 != null)
							{
								this.webGridCollectionEditor1.Bands = grid.Bands;
								this.webGridCollectionEditor1.InitializePropertyGrid(this.grid);
							}

							this.tabMain.Tabs[TABPAGE_EDITDATASTRUCTURE].Selected=true;
							// Update visibility of Rows
							cmdEditRows.Enabled = nodeRows.Visible = this.HasDataStructure;
							break;

						// The next three cases hand setup to a helper before selecting their tab,
						// and leave the Rows state alone.
						case ExtendedNodeType.InitDataStructure:
							this.SetupInitDataStructurePane();
							this.tabMain.Tabs[TABPAGE_INITDATASOURCE].Selected=true;
							break;
                        case ExtendedNodeType.AppearanceBrowser:
                            this.SetupAppearanceBrowser();
                            this.tabMain.Tabs[TABPAGE_APPEARANCEBROWSER].Selected = true;
                            break;

                        case ExtendedNodeType.FeaturePicker:
                            this.SetupFeaturePicker();
                            this.tabMain.Tabs[TABPAGE_FEATUREPICKER].Selected = true;
                            break;

					}
					// Returning here also covers an ExtendedNodeType the switch does not list: no
					// tab changes and the base class is not called.
					return;
				}
			}
			base.SetTabPageFromTreeNode (node);
		}

        /// <summary>
        /// Re-initializes the picker with the current grid on every selection of its node, and does
        /// nothing while the picker control is null.
        /// </summary>
        private void SetupFeaturePicker() {
            if (this.featurePicker1 != null) {
                this.featurePicker1.Initialize(grid);
            }
        }
    }
}
