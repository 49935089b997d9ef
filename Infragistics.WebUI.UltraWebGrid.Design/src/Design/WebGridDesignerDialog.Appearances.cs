using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using System.Reflection;
using System.Design;
using System.Text;

using Infragistics.WebUI.Design;
using Infragistics.Win.UltraWinTree;


using Infragistics.WebUI.UltraWebGrid;
using Infragistics.WebUI.UltraWebGrid.Design.Panes;

namespace Infragistics.WebUI.UltraWebGrid.Design
{
    /// <summary>
    /// Summary description for WebGridDesignerDialog.
    /// </summary>
    public partial class WebGridDesignerDialog : Infragistics.WebUI.Design.DesignerBaseForm
    {
		#region Private Methods

		/// <summary>
		/// Sets up the appearance browser with the grid appearances.
		/// </summary>
        private void SetupAppearanceBrowser()
        {
            this.appearanceBrowserPageControl1.Initialize(this.grid);

			UltraTreeNode[] treeNodes = null;
			UltraTreeNode node;
			ArrayList nodes = new ArrayList();
			StringDictionary descriptions = new StringDictionary();

			// !! FRAMESTYLE !!
			node = new UltraTreeNode(
				String.Format("{0}.DisplayLayout.FrameStyle", this.grid.ID),
				SR.GetString("FrameStyle")
				);
			node.Tag = this.grid.DisplayLayout.FrameStyle;
			// Each description is stored under the node key, so every key in one dictionary must
			// be unique. StringDictionary.Add throws on a duplicate key.
			descriptions.Add(node.Key, getDescription(this.grid.DisplayLayout, "FrameStyle"));
			nodes.Add(node);
			// The frame style node is added first and is the one selected once the browser is
			// filled.
			UltraTreeNode firstNode = node;

			// !! ACTIVATION EDIT CELL !!
			node = new UltraTreeNode(
				String.Format("{0}.DisplayLayout.EditCellStyleDefault", this.grid.ID),
				SR.GetString("EditCell")
				);
			node.Tag = this.grid.DisplayLayout.EditCellStyleDefault;
			descriptions.Add(node.Key, getDescription(this.grid.DisplayLayout, "EditCellStyleDefault"));
			nodes.Add(node);

			// !! ACTIVATION FIXED CELL !!
			node = new UltraTreeNode(
				String.Format("{0}.DisplayLayout.FixedCellStyleDefault", this.grid.ID),
				SR.GetString("FixedCell")
				);
			node.Tag = this.grid.DisplayLayout.FixedCellStyleDefault;
			descriptions.Add(node.Key, getDescription(this.grid.DisplayLayout, "FixedCellStyleDefault"));
			nodes.Add(node);

			// !! ADD NEW BOX !!
			node = new UltraTreeNode(
				String.Format("{0}.DisplayLayout.AddNewBox.Style", this.grid.ID),
				SR.GetString("AddNewBox")
				);
			node.Tag = this.grid.DisplayLayout.AddNewBox.Style;
			descriptions.Add(node.Key, getDescription(this.grid.DisplayLayout.AddNewBox, "Style"));
			nodes.Add(node);

			node = new UltraTreeNode(
				String.Format("{0}.DisplayLayout.AddNewBox.ButtonStyle", this.grid.ID),
				SR.GetString("AddNewBox_Button")
				);
			node.Tag = this.grid.DisplayLayout.AddNewBox.ButtonStyle;
			descriptions.Add(node.Key, getDescription(this.grid.DisplayLayout.AddNewBox, "ButtonStyle"));
			nodes.Add(node);

			// !! GROUP BY BOX !!
			node = new UltraTreeNode(
				String.Format("{0}.DisplayLayout.GroupByBox.Style", this.grid.ID),
				SR.GetString("GroupByBox")
				);
			node.Tag = this.grid.DisplayLayout.GroupByBox.Style;
			descriptions.Add(node.Key, getDescription(this.grid.DisplayLayout.GroupByBox, "Style"));
			nodes.Add(node);

			node = new UltraTreeNode(
				String.Format("{0}.DisplayLayout.GroupByBox.BandLabelStyle", this.grid.ID),
				SR.GetString("GroupByBoxBandLabel")
				);
			node.Tag = this.grid.DisplayLayout.GroupByBox.BandLabelStyle;
			descriptions.Add(node.Key, getDescription(this.grid.DisplayLayout.GroupByBox, "BandLabelStyle"));
			nodes.Add(node);

			node = new UltraTreeNode(
				String.Format("{0}.DisplayLayout.GroupByRowStyle", this.grid.ID),
				SR.GetString("GroupByRow")
				);
			// The node key names GroupByRowStyle, but the tag and description come from
			// GroupByRowStyleDefault.
			node.Tag = this.grid.DisplayLayout.GroupByRowStyleDefault;
			descriptions.Add(node.Key, getDescription(this.grid.DisplayLayout, "GroupByRowStyleDefault"));
			nodes.Add(node);

			node = new UltraTreeNode(
				String.Format("{0}.DisplayLayout.RowExpAreaStyleDefault", this.grid.ID),
				SR.GetString("RowExpAreaStyle")
				);
			node.Tag = this.grid.DisplayLayout.RowExpAreaStyleDefault;
			descriptions.Add(node.Key, getDescription(this.grid.DisplayLayout, "RowExpAreaStyleDefault"));
			nodes.Add(node);

			node = new UltraTreeNode(
				String.Format("{0}.DisplayLayout.HeaderStyleDefault", this.grid.ID),
				SR.GetString("Header")
				);
			node.Tag = this.grid.DisplayLayout.HeaderStyleDefault;
			descriptions.Add(node.Key, getDescription(this.grid.DisplayLayout, "HeaderStyleDefault"));
			nodes.Add(node);

			// !! ADD NEW ROW !!
			node = new UltraTreeNode(
				String.Format("{0}.DisplayLayout.AddNewRowDefault.Style", this.grid.ID),
				SR.GetString("AddNewRow")
				);
			node.Tag = this.grid.DisplayLayout.AddNewRowDefault.Style;
			descriptions.Add(node.Key, getDescription(this.grid.DisplayLayout.AddNewRowDefault, "Style"));
			nodes.Add(node);

			node = new UltraTreeNode(
				String.Format("{0}.DisplayLayout.FormulaErrorStyleDefault", this.grid.ID),
				SR.GetString("FormulaError")
				);
			node.Tag = this.grid.DisplayLayout.FormulaErrorStyleDefault;
			descriptions.Add(node.Key, getDescription(this.grid.DisplayLayout, "FormulaErrorStyleDefault"));
			nodes.Add(node);

			node = new UltraTreeNode(
				String.Format("{0}.DisplayLayout.FooterStyleDefault", this.grid.ID),
				SR.GetString("Footer")
				);
			node.Tag = this.grid.DisplayLayout.FooterStyleDefault;
			descriptions.Add(node.Key, getDescription(this.grid.DisplayLayout, "FooterStyleDefault"));
			nodes.Add(node);

			node = new UltraTreeNode(
				String.Format("{0}.DisplayLayout.FixedHeaderStyleDefault", this.grid.ID),
				SR.GetString("FixedHeader")
				);
			node.Tag = this.grid.DisplayLayout.FixedHeaderStyleDefault;
			descriptions.Add(node.Key, getDescription(this.grid.DisplayLayout, "FixedHeaderStyleDefault"));
			nodes.Add(node);

			node = new UltraTreeNode(
				String.Format("{0}.DisplayLayout.FixedFooterStyleDefault", this.grid.ID),
				SR.GetString("FixedFooter")
				);
			node.Tag = this.grid.DisplayLayout.FixedFooterStyleDefault;
			descriptions.Add(node.Key, getDescription(this.grid.DisplayLayout, "FixedFooterStyleDefault"));
			nodes.Add(node);

			// !! PAGER !!
			node = new UltraTreeNode(
				String.Format("{0}.DisplayLayout.Pager.Style", this.grid.ID),
				SR.GetString("PagerObject")
				);
			node.Tag = this.grid.DisplayLayout.Pager.Style;
			descriptions.Add(node.Key, getDescription(this.grid.DisplayLayout.Pager, "Style"));
			nodes.Add(node);

			node = new UltraTreeNode(
				String.Format("{0}.DisplayLayout.RowAlternateStyleDefault", this.grid.ID),
				SR.GetString("AlternatingRow")
				);
			node.Tag = this.grid.DisplayLayout.RowAlternateStyleDefault;
			descriptions.Add(node.Key, getDescription(this.grid.DisplayLayout, "RowAlternateStyleDefault"));
			nodes.Add(node);

			node = new UltraTreeNode(
				String.Format("{0}.DisplayLayout.RowSelectorStyleDefault", this.grid.ID),
				SR.GetString("RowSelector")
				);
			node.Tag = this.grid.DisplayLayout.RowSelectorStyleDefault;
			descriptions.Add(node.Key, getDescription(this.grid.DisplayLayout, "RowSelectorStyleDefault"));
			nodes.Add(node);

			node = new UltraTreeNode(
				String.Format("{0}.DisplayLayout.RowStyleDefault", this.grid.ID),
				SR.GetString("Row")
				);
			node.Tag = this.grid.DisplayLayout.RowStyleDefault;
			descriptions.Add(node.Key, getDescription(this.grid.DisplayLayout, "RowStyleDefault"));
			nodes.Add(node);

			node = new UltraTreeNode(
				String.Format("{0}.DisplayLayout.SelectedGroupByRowStyleDefault", this.grid.ID),
				SR.GetString("SelectedGroupByRow")
				);
			node.Tag = this.grid.DisplayLayout.SelectedGroupByRowStyleDefault;
			descriptions.Add(node.Key, getDescription(this.grid.DisplayLayout, "SelectedGroupByRowStyleDefault"));

			nodes.Add(node);
			node = new UltraTreeNode(
				String.Format("{0}.DisplayLayout.SelectedHeaderStyleDefault", this.grid.ID),
				SR.GetString("SelectedHeader")
				);
			node.Tag = this.grid.DisplayLayout.SelectedHeaderStyleDefault;
			descriptions.Add(node.Key, getDescription(this.grid.DisplayLayout, "SelectedHeaderStyleDefault"));
			nodes.Add(node);

			node = new UltraTreeNode(
				String.Format("{0}.DisplayLayout.SelectedRowStyleDefault", this.grid.ID),
				SR.GetString("SelectedRow")
				);
			node.Tag = this.grid.DisplayLayout.SelectedRowStyleDefault;
			descriptions.Add(node.Key, getDescription(this.grid.DisplayLayout, "SelectedRowStyleDefault"));
			nodes.Add(node);

			// !! FILTERING !!
			node = new UltraTreeNode(
				String.Format("{0}.DisplayLayout.FilterOptionsDefault.FilterDropDownStyle", this.grid.ID),
				SR.GetString("FilterDropDownStyle")
				);
			node.Tag = this.grid.DisplayLayout.FilterOptionsDefault.FilterDropDownStyle;
			descriptions.Add(node.Key, getDescription(this.grid.DisplayLayout.FilterOptionsDefault, "FilterDropDownStyle"));
			nodes.Add(node);

			node = new UltraTreeNode(
				String.Format("{0}.DisplayLayout.FilterOptionsDefault.FilterHighlightRowStyle", this.grid.ID),
				SR.GetString("FilterHighlightRowStyle")
				);
			node.Tag = this.grid.DisplayLayout.FilterOptionsDefault.FilterHighlightRowStyle;
			descriptions.Add(node.Key, getDescription(this.grid.DisplayLayout.FilterOptionsDefault, "FilterHighlightRowStyle"));
			nodes.Add(node);

			treeNodes = (UltraTreeNode[]) nodes.ToArray(typeof(UltraTreeNode));
			// The grid level group is added with the extra true argument; the per band groups
			// below omit it.
			this.appearanceBrowserPageControl1.AddAppearanceObject(SR.GetString("GridElement"), treeNodes, descriptions, true);

			#region Per Band Level Appearances

			// One appearance group is built per band, labelled with the band index, for example
			// "Band [2]" for the third band. Keys include the index so nodes from different bands
			// never collide.
			foreach (UltraGridBand band in this.grid.Bands)
			{
				// Fresh collections are created for every band so that nodes and descriptions from
				// an earlier band are not passed again.
				descriptions = new StringDictionary();
				nodes = new ArrayList();

				node = new UltraTreeNode(
					String.Format("{0}.DisplayLayout.Bands[{1}].EditCellStyle", this.grid.ID, band.Index),
					SR.GetString("EditCell")
					);
				node.Tag = band.EditCellStyle;
				descriptions.Add(node.Key, getDescription(band, "EditCellStyle"));
				nodes.Add(node);

				node = new UltraTreeNode(
					String.Format("{0}.DisplayLayout.Bands[{1}].FixedCellStyle", this.grid.ID, band.Index),
					SR.GetString("FixedCell")
					);
				// This node's key names the band, but its tag and description are the grid wide
				// FixedCellStyleDefault, so every band's fixed cell node points at the same
				// object.
				node.Tag = this.grid.DisplayLayout.FixedCellStyleDefault;
				descriptions.Add(node.Key, getDescription(this.grid.DisplayLayout, "FixedCellStyleDefault"));
				nodes.Add(node);

				node = new UltraTreeNode(
					String.Format("{0}.DisplayLayout.Bands[{1}].GroupByRowStyle", this.grid.ID, band.Index),
					SR.GetString("GroupByRow")
					);
				node.Tag = band.GroupByRowStyle;
				descriptions.Add(node.Key, getDescription(band, "GroupByRowStyle"));
				nodes.Add(node);

				node = new UltraTreeNode(
					String.Format("{0}.DisplayLayout.Bands[{1}].HeaderStyle", this.grid.ID, band.Index),
					SR.GetString("Header")
					);
				node.Tag = band.HeaderStyle;
				descriptions.Add(node.Key, getDescription(band, "HeaderStyle"));
				nodes.Add(node);

				node = new UltraTreeNode(
					String.Format("{0}.DisplayLayout.Bands[{1}].RowExpAreaStyle", this.grid.ID, band.Index),
					SR.GetString("RowExpAreaStyle")
					);
				node.Tag = band.RowExpAreaStyle;
				descriptions.Add(node.Key, getDescription(band, "RowExpAreaStyle"));
				nodes.Add(node);

				node = new UltraTreeNode(
					String.Format("{0}.DisplayLayout.Bands[{1}].FooterStyle", this.grid.ID, band.Index),
					SR.GetString("Footer")
					);
				node.Tag = band.FooterStyle;
				descriptions.Add(node.Key, getDescription(band, "FooterStyle"));
				nodes.Add(node);

				node = new UltraTreeNode(
					String.Format("{0}.DisplayLayout.Bands[{1}].FixedHeaderStyle", this.grid.ID, band.Index),
					SR.GetString("FixedHeader")
					);
				// Like the fixed cell node, it edits the grid wide FixedHeaderStyleDefault.
				node.Tag = this.grid.DisplayLayout.FixedHeaderStyleDefault;
				descriptions.Add(node.Key, getDescription(this.grid.DisplayLayout, "FixedHeaderStyleDefault"));
				nodes.Add(node);

				node = new UltraTreeNode(
					String.Format("{0}.DisplayLayout.Bands[{1}].FixedFooterStyle", this.grid.ID, band.Index),
					SR.GetString("FixedFooter")
					);
				// Like the fixed cell node, it edits the grid wide FixedFooterStyleDefault.
				node.Tag = this.grid.DisplayLayout.FixedFooterStyleDefault;
				descriptions.Add(node.Key, getDescription(this.grid.DisplayLayout, "FixedFooterStyleDefault"));
				nodes.Add(node);

				node = new UltraTreeNode(
					String.Format("{0}.DisplayLayout.Bands[{1}].AddNewRow.Style", this.grid.ID, band.Index),
					SR.GetString("AddNewRow")
					);
				node.Tag = band.AddNewRow.Style;
				descriptions.Add(node.Key, getDescription(band.AddNewRow, "Style"));
				nodes.Add(node);

				node = new UltraTreeNode(
					String.Format("{0}.DisplayLayout.Bands[{1}].FormulaErrorStyle", this.grid.ID, band.Index),
					SR.GetString("FormulaError")
					);
				node.Tag = band.FormulaErrorStyle;
				descriptions.Add(node.Key, getDescription(band, "FormulaErrorStyle"));
				nodes.Add(node);

				node = new UltraTreeNode(
					String.Format("{0}.DisplayLayout.Bands[{1}].RowAlternateStyle", this.grid.ID, band.Index),
					SR.GetString("AlternatingRow")
					);
				node.Tag = band.RowAlternateStyle;
				descriptions.Add(node.Key, getDescription(band, "RowAlternateStyle"));
				nodes.Add(node);

				node = new UltraTreeNode(
					String.Format("{0}.DisplayLayout.Bands[{1}].RowSelectorStyle", this.grid.ID, band.Index),
					SR.GetString("RowSelector")
					);
				node.Tag = band.RowSelectorStyle;
				descriptions.Add(node.Key, getDescription(band, "RowSelectorStyle"));
				nodes.Add(node);

				node = new UltraTreeNode(
					String.Format("{0}.DisplayLayout.Bands[{1}].RowStyle", this.grid.ID, band.Index),
					SR.GetString("Row")
					);
				node.Tag = band.RowStyle;
				descriptions.Add(node.Key, getDescription(band, "RowStyle"));
				nodes.Add(node);

				node = new UltraTreeNode(
					String.Format("{0}.DisplayLayout.Bands[{1}].SelectedGroupByRowStyle", this.grid.ID, band.Index),
					SR.GetString("SelectedGroupByRow")
					);
				node.Tag = band.SelectedGroupByRowStyle;
				descriptions.Add(node.Key, getDescription(band, "SelectedGroupByRowStyle"));
				nodes.Add(node);

				node = new UltraTreeNode(
					String.Format("{0}.DisplayLayout.Bands[{1}].SelectedHeaderStyle", this.grid.ID, band.Index),
					SR.GetString("SelectedHeader")
					);
				node.Tag = band.SelectedHeaderStyle;
				descriptions.Add(node.Key, getDescription(band, "SelectedHeaderStyle"));
				nodes.Add(node);

				node = new UltraTreeNode(
					String.Format("{0}.DisplayLayout.Bands[{1}].SelectedRowStyle", this.grid.ID, band.Index),
					SR.GetString("SelectedRow")
					);
				node.Tag = band.SelectedRowStyle;
				descriptions.Add(node.Key, getDescription(band, "SelectedRowStyle"));
				nodes.Add(node);

				node = new UltraTreeNode(
					String.Format("{0}.DisplayLayout.Bands[{1}].FilterOptions.FilterDropDownStyle ", this.grid.ID, band.Index),
					SR.GetString("FilterDropDownStyle")
					);
				node.Tag = band.FilterOptions.FilterDropDownStyle;
				descriptions.Add(node.Key, getDescription(band.FilterOptions, "FilterDropDownStyle"));
				nodes.Add(node);

				node = new UltraTreeNode(
					String.Format("{0}.DisplayLayout.Bands[{1}].FilterOptions.FilterHighlightRowStyle ", this.grid.ID, band.Index),
					SR.GetString("FilterHighlightRowStyle")
					);
				node.Tag = band.FilterOptions.FilterHighlightRowStyle;
				descriptions.Add(node.Key, getDescription(band.FilterOptions, "FilterHighlightRowStyle"));
				nodes.Add(node);

				treeNodes = (UltraTreeNode[]) nodes.ToArray(typeof(UltraTreeNode));

				this.appearanceBrowserPageControl1.AddAppearanceObject(SR.GetString("Band") + " [" + band.Index + "]", treeNodes, descriptions);
			}
			#endregion //Per Band Level Appearances

			// The preview is refreshed once, after every group has been added, rather than once
			// per group.
			this.appearanceBrowserPageControl1.PreviewPane.RefreshPreview();

            // Selection is set last so that the node already belongs to a populated tree when it
            // becomes selected.
            firstNode.Selected = true; // set initial tree selection
        }

		/// <summary>
		/// Gets the description for specified componnet property. 
		/// </summary>
		/// <param name="component">Component instance.</param>
		/// <param name="propName">Property name.</param>
		/// <returns>The description string.</returns>
		private string getDescription(object component, string propName)
		{
			PropertyDescriptor pd = null;
			// TypeDescriptor honours custom type descriptors and attributes, so the description
			// reflects any DescriptionAttribute on the property.
			PropertyDescriptorCollection props = TypeDescriptor.GetProperties(component);
			if (props != null && props.Count > 0)
			{
				pd = props[propName];
			}

			// An absent property, or one with a null or empty description, yields String.Empty and
			// never null, so the dictionary always receives a string.
			if (pd != null && pd.Description != null && pd.Description.Length > 0)
			{
				return pd.Description;
			}

			return String.Empty;
		}
		#endregion Private Methods

		#region Event Handlers

		#region DesignerForm Event Handlers

		/// <summary>
		/// Invoked when the presets page is clicked.
		/// </summary>
		/// <param name="sender">The control that fired the event.</param>
		/// <param name="e">The standard EventArgs instance.</param>
		private void cmdPresets_Click(object sender, System.EventArgs e)
		{
			// This assumes a node keyed "Presets" exists; GetNodeByKey returning null would make
			// the next line throw.
			UltraTreeNode node = this.TreeView.GetNodeByKey("Presets");

			node.Selected = true;
			node.BringIntoView();
		}

		/// <summary>
		/// Property indicating that the designer is still in its initial
		/// setup mode (i.e. no bands or columns exist yet).
		/// </summary>
		protected override bool IsInitialSetup
		{
			// Uses the Columns collection rather than the TemplatedColumns collection.
			get
			{
				// The dialog counts as in initial setup when there is no grid, no band, or the
				// first band has no columns. Only band 0 is checked, so columns in later bands do
				// not count.
				return (
					this.grid == null || 
					this.grid.Bands == null || this.grid.Bands.Count <= 0 || 
					this.grid.Bands[0].Columns == null || this.grid.Bands[0].Columns.Count <= 0
					);
			}
		}

		#endregion DesignerForm Event Handlers

		#region TreeView Event Handlers

		/// <summary>
		/// Invoked when the dialog is loaded.
		/// </summary>
		/// <param name="sender">The control that fired the event.</param>
		/// <param name="e">The standard EventArgs instance.</param>
		private void WebGridDesignerDialog_Load(object sender, System.EventArgs e)
		{
			// Add extended nodes to the tree
			this.PopulateTreeWithExtendedNodes();

			// Select the node that is being requested
			if (this.InitialNodeKey != null && this.InitialNodeKey.Length > 0)
			{
				// An unknown key is ignored and the tree keeps its default selection.
				UltraTreeNode nodeSelected = this.TreeView.GetNodeByKey(this.InitialNodeKey);
				if (nodeSelected != null)
				{
					nodeSelected.Selected = true;
					nodeSelected.BringIntoView();
				}
			}
		}

		#endregion TreeView Event Handlers

		#region AppearanceBrowserPageControl Event Handlers

		/// <summary>
		/// Invoked when the DataStructure page is selected.
		/// </summary>
		/// <param name="sender">The control that fired the event.</param>
		/// <param name="e">The standard EventArgs instance.</param>
		private void cmdSetDataStructure_Click(object sender, System.EventArgs e)
		{
			nodeDataStructure.Selected = true;
		}

		/// <summary>
		/// Invoked when the BandsAndColumns page is selected.
		/// </summary>
		/// <param name="sender">The control that fired the event.</param>
		/// <param name="e">The standard EventArgs instance.</param>
		private void cmdEditBandsAndColumns_Click(object sender, System.EventArgs e)
		{
			nodeBandsAndColumns.Selected = true;
			// Choosing bands and columns also reveals the Rows node, because rows can only be
			// edited once columns exist.
			nodeRows.Visible = true;
		}

		/// <summary>
		/// Invoked when the Rows page is selected.
		/// </summary>
		/// <param name="sender">The control that fired the event.</param>
		/// <param name="e">The standard EventArgs instance.</param>
		private void cmdEditRows_Click(object sender, System.EventArgs e)
		{
			nodeRows.Selected = true;
			// The Rows node may still be hidden, so it is made visible as it is selected.
			nodeRows.Visible = true;
		}

		#endregion AppearanceBrowserPageControl Event Handlers

		#endregion Event Handlers

		#region Public Properties

		/// <summary>
		/// This exposes the dialog's grid to other design classes in the assembly without allowing
		/// it to be replaced.
		/// </summary>
		internal UltraWebGrid WebGrid
		{
			get { return this.grid; }
		}

		#endregion Public Properties
		
		#region Public Methods

		#region CancelDesignerTransaction

		/// <summary>
		/// Cancels the current designer transaction.
		/// </summary>
		/// <param name="createNewTransaction">Flag indicating whether to create and start a new transaction.</param>
		/// <remarks>
		/// Resets the component when we revert, then gets an <see cref="IComponentChangeService"/>
		/// instance for the component and notifies it that the component
		/// is changing and then changed.
		/// </remarks>
		protected override void CancelDesignerTransaction(bool createNewTransaction)
        {
            // Nothing was edited, so there is nothing to reset and no change notification is
            // raised.
            if (!this.IsDirty)
                return;

            // Undo all changes except value of designer-full
            this.grid.DisplayLayout.Reset();
            // Rebuild the band structure from scratch with one empty band so the base cancel
            // restores into a known shape; any band or column added during the session would
            // otherwise survive the revert.
            this.grid.Bands.Clear();
            this.grid.Bands.Add(new UltraGridBand());
            this.grid.Rows.Clear();

            // The base cancel must run before the templates are reapplied, because templates are
            // assigned onto the bands and columns that exist after it returns. Reapplying them
            // earlier would write to the placeholder band just created.
            base.CancelDesignerTransaction(createNewTransaction);

            if (this.oldRowEditTemplates != null || this.oldColumnTemplates != null)
            {
                // oldRowEditTemplates and oldColumnTemplates are indexed by band position, so this
                // assumes the restored band list has the same order as when they were captured. A
                // band at index i with no saved entry depends on the saved collection's indexer
                // for that position.
                for (int i = 0; this.grid.Bands != null && i < this.grid.Bands.Count; i++)
                {
                    if (this.oldRowEditTemplates != null)
                        this.grid.Bands[i].RowEditTemplate = (ITemplate)this.oldRowEditTemplates[i];

					if (this.oldColumnTemplates != null)
					{
						for (int j = 0; this.grid.Bands[i].Columns != null && j < this.grid.Bands[i].Columns.Count; j++)
						{
							TemplatedColumn column = this.grid.Bands[i].Columns[j] as TemplatedColumn;
							// Each saved column entry holds three slots in a fixed order: 0 is the
							// header, 1 the cell and 2 the footer template. Columns that are not
							// TemplatedColumn, or have no saved entry, keep whatever the base
							// cancel left on them.
							if (column != null && this.oldColumnTemplates[i] != null && this.oldColumnTemplates[i][j] != null)
							{
								column.HeaderTemplate = (ITemplate)this.oldColumnTemplates[i][j][0];
								column.CellTemplate = (ITemplate)this.oldColumnTemplates[i][j][1];
								column.FooterTemplate = (ITemplate)this.oldColumnTemplates[i][j][2];
							}
						}
					}
                }
            }

            if (this.grid.Rows != null && this.grid.Bands != null && this.grid.Bands.Count > 0)
            {
                // Rows.Clear and Bands.Clear leave the row collection tied to a band that is no
                // longer in the grid, so it is pointed at the first restored band. This is skipped
                // when no band exists.
                this.grid.Rows.Band = this.grid.Bands[0];
            }

            if (this.rowsEditorControl1 != null)
            {
                // Discards row edits held by the rows editor, which are kept apart from the
                // component state the transaction restores.
                this.rowsEditorControl1.CancelChanges();
            }

			// flag the entire grid as changed
			IComponentChangeService changeService = this.grid.Site.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
			// Raising changing then changed on DisplayLayout marks the whole grid as modified for
			// the designer host, so the reverted state is persisted. When the site has no change
			// service this step is skipped silently.
			if (changeService != null)
			{
				changeService.OnComponentChanging(
					this.grid,
					TypeDescriptor.GetProperties(grid)["DisplayLayout"]);

				changeService.OnComponentChanged(
					this.grid,
					TypeDescriptor.GetProperties(grid)["DisplayLayout"],
					null, null);
			}
        }

		#endregion CancelDesignerTransaction

		/// <summary>
		/// Flushes all changes to the component and closes the dialog.
		/// </summary>
		/// <param name="createNewTransaction">Flag indicating whether to create and start a new transaction.</param>
		protected override void CommitDesignerTransaction(bool createNewTransaction)
        {
			// The base commit runs first; pending row edits from the rows editor are saved only
			// after it.
			base.CommitDesignerTransaction(createNewTransaction);

            if (this.rowsEditorControl1 != null)
            {
                this.rowsEditorControl1.CommitChanges();
            }
        }

		#endregion Public Methods

		#region Accessor Methods

		/// <summary>
        /// UltraGridDesigner that is using this dialog (useful for initiating other designers).
        /// </summary>
        private UltraGridDesigner GridDesigner { get { return this.ControlDesigner as UltraGridDesigner; } }

		#endregion Accessor Methods
	}
}
