/*
 * Runs a designer page where the user picks an appearance set from a combo, browses that set's
 * nodes in a tree, and edits the object stored in the selected node's Tag in a property grid
 * beside a preview of the web control. AddAppearanceObject stores each set as a combo item: the
 * root node array is its value and a description dictionary is its tag. Changing the combo value
 * refills the tree. Selecting a node sends its Tag to the grid and looks up its description by
 * node key. Property edits mark the hosting form dirty and refresh the preview, while Initialize
 * and Dispose both empty the tree, combo and grid through DisposeNodesAndItems.
 */
#region Using directives

using System;
using System.Drawing;
using System.Collections.Specialized;
using System.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Data;
using System.Web;
using System.Web.UI.Design.WebControls;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using Microsoft.Win32;

using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Shared;
using Infragistics.WebUI.Shared;

#endregion Using directives

namespace Infragistics.WebUI.Design
{
	public class AppearanceBrowserPageControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel pnlMain;
		private System.Windows.Forms.Panel pnlPropertyGrid;

		private System.Windows.Forms.Splitter splitterVert;
		private System.Windows.Forms.Panel pnlTree;
		private Infragistics.Win.UltraWinTree.UltraTree ultraTree1;
		private System.Windows.Forms.Splitter splitterPreview;
		private System.Windows.Forms.Panel pnlPreview;
		private Infragistics.Win.Misc.UltraLabelEx lblSelectedAppearance;

		private Infragistics.Shared.UltraPropPagePropertyGrid propertyGrid;
		/// <summary>
		/// The web control whose properties the grid edits and the preview renders; Initialize sets
		/// it and Dispose clears it.
		/// </summary>
		private System.Web.UI.WebControls.WebControl controlToDesign;
		private WebControlPreviewPane webControlPreviewPane2;
		private Infragistics.Win.Misc.UltraLabelEx ultraLabelEx1;
		/// <summary>
		/// Each item carries an UltraTreeNode[] as its data value and a StringDictionary of
		/// descriptions as its Tag; ValueChanged, GetDescription and DisposeNodesAndItems all read
		/// it in that form.
		/// </summary>
		private Infragistics.Win.UltraWinEditors.UltraComboEditor coAppearanceSet;
		private System.Windows.Forms.ToolTip toolTip1;
		private Infragistics.Win.Misc.UltraLabelEx lblAppearanceDescription;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Stored so that Dispose can remove from the static event the same delegate instance that
		/// the constructor added.
		/// </summary>
		private EventHandler themeChangedHandler;

		public AppearanceBrowserPageControl( System.Web.UI.WebControls.WebControl control )
		{
			// Required designer support
			InitializeComponent();

			// Must follow InitializeComponent, because Initialize uses the tree, combo, grid and
			// preview pane that InitializeComponent creates.
			Initialize( control );

            // Selected node's appearance does not seem to have been correctly picked up by ultraTree.
            //
            this.ultraTree1.Override.SelectedNodeAppearance.BackColor = Infragistics.Win.Office2003Colors.OutlookNavPaneCurrentGroupHeaderGradientLight;
            this.ultraTree1.Override.SelectedNodeAppearance.BackColor2 = Infragistics.Win.Office2003Colors.OutlookNavPaneCurrentGroupHeaderGradientDark;
            this.ultraTree1.Override.SelectedNodeAppearance.ForeColor = Infragistics.Win.Office2003Colors.OutlookNavPaneCurrentGroupHeaderForecolor;
            this.ultraTree1.Override.SelectedNodeAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ultraTree1.Override.SelectedNodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;

            // Same color that OnThemeChanged reapplies, so the label looks the same before and
            // after a theme change.
            this.lblAppearanceDescription.Appearance.BackColor = Infragistics.Win.Office2003Colors.OutlookNavPaneCurrentGroupHeaderGradientLight;

			// XpThemes support
			this.themeChangedHandler = new EventHandler( this.OnThemeChanged );
			// This static event holds a reference to the control until Dispose removes the stored
			// handler, so that removal must stay.
			XPThemes.ThemeChanged += this.themeChangedHandler;

            // Flush the changes to the site object.
            // 
            this.propertyGrid.SelectedObjectsChanged += new EventHandler(propertyGrid_SelectedObjectsChanged);
		}

        #region propertyGrid_SelectedObjectsChanged

        /// <summary>
        /// A style picked without a site gets SiteSurrogate.Instance, so its edits can be flushed;
        /// a style that already has a site keeps it.
        /// </summary>
        private void propertyGrid_SelectedObjectsChanged(object sender, EventArgs e)
        {
            Infragistics.WebUI.Shared.Style style = this.propertyGrid.SelectedObject as Infragistics.WebUI.Shared.Style;
            if (null != style && null == style.Site)
                style.Site = SiteSurrogate.Instance;
        }

        #endregion // propertyGrid_SelectedObjectsChanged
		
        /// <summary>
        /// A null control adds no sets and leaves the grid uninitialized.
        /// </summary>
        public AppearanceBrowserPageControl( ) : this( null )
		{
		}

		#region Adding Appearances

		/// <summary>
		/// The item's value holds the set's root nodes and its tag holds the descriptions keyed by
		/// node key. With select true, the value change fills the tree with these nodes.
		/// </summary>
		public void AddAppearanceObject( string objectName, UltraTreeNode[] nodes, StringDictionary dictionary, bool select )
		{
			// The node array becomes the item's data value and objectName its display text; names
			// are not checked for duplicates, so two sets can share a name.
			ValueListItem vlItem = this.coAppearanceSet.Items.Add( nodes, objectName );
			vlItem.Tag = dictionary;

			if ( select )
				this.coAppearanceSet.SelectedItem = vlItem;
		}

		public void AddAppearanceObject( string objectName, UltraTreeNode[] nodes, StringDictionary dictionary )
		{
			// Adds the set without selecting it, so this call does not change the nodes in the
			// tree.
			this.AddAppearanceObject( objectName, nodes, dictionary, false );
		}

		#endregion // Adding Appearances

		#region PreviewPane

		/// <summary>
		/// Lets callers reach the preview pane directly, for example to set it up or refresh it
		/// outside a property edit.
		/// </summary>
		public WebControlPreviewPane PreviewPane
		{
			get
			{
				return this.webControlPreviewPane2;
			}
		}

		#endregion // PreviewPane

		#region Office2003 Theme Supporting Methods

		/// <summary>
		/// Reapplies the description label's color so it follows the current theme.
		/// </summary>
		private void OnThemeChanged( object sender, EventArgs e )
		{
			this.lblAppearanceDescription.Appearance.BackColor = Infragistics.Win.Office2003Colors.OutlookNavPaneCurrentGroupHeaderGradientLight;
		}
	
		#endregion // Office2003 Theme Supporting Methods

		/// <summary>
		/// Sets added for an earlier control are released before rebinding. A null control leaves
		/// the grid uninitialized but still clears the preview's control.
		/// </summary>
		public void Initialize( WebControl control )
		{
			// Runs before the new control is stored, so nodes and grid selections from the
			// previous control are released first.
			this.DisposeNodesAndItems( );
			
			this.controlToDesign = control;

			if ( controlToDesign != null )
				this.propertyGrid.Initialize( controlToDesign );

			// Assigned even when control is null, so the preview stops showing an earlier control.
			this.webControlPreviewPane2.ControlToPreview = controlToDesign ;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Runs before base.Dispose, while the tree and combo still exist.
				this.DisposeNodesAndItems( );
				
				// Nulling the field afterward means a later Dispose(true) skips the removal.
				if ( null != this.themeChangedHandler )
					XPThemes.ThemeChanged -= this.themeChangedHandler;
				this.themeChangedHandler = null;
			
				// Drops the reference so this page no longer keeps the designed control.
				this.controlToDesign = null;

				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region DisposeNodesAndItems

        /// <summary>
        /// Clears the tree first, then releases tags on the nodes of every set, including sets not
        /// shown. Clearing the grid selection drops the last edited object.
        /// </summary>
        private void DisposeNodesAndItems()
        {
            // ----------------------------------------------------------------------------
            if (null != this.ultraTree1 && null != this.ultraTree1.Nodes && this.ultraTree1.Nodes.Count > 0)
                this.ultraTree1.Nodes.Clear();

            // The null checks cover the case where the combo or its items are already gone when
            // this runs from Dispose.
            if (null != this.coAppearanceSet && null != this.coAppearanceSet.Items && this.coAppearanceSet.Items.Count > 0)
            {
                foreach (ValueListItem item in this.coAppearanceSet.Items)
                {
                    // Drops the description dictionary held by this set.
                    item.Tag = null;

                    // Only a node array is walked; any other data value is simply dropped when it
                    // is cleared below.
                    UltraTreeNode[] nodes = item.DataValue as UltraTreeNode[];
                    if (null != nodes && nodes.Length > 0)
                    {
                        foreach (UltraTreeNode node in nodes)
                            this.DisposeNode(node);
                    }

                    item.DataValue = null;
                }
            }

            // Runs outside the null check above, so this expects coAppearanceSet to exist.
            this.coAppearanceSet.Items.Clear();

            // If this raises SelectedObjectsChanged, the handler's cast gives null and nothing is
            // given a site.
            this.propertyGrid.SelectedObject = null;
            // ----------------------------------------------------------------------------
        }

        #endregion // DisposeNodesAndItems

        #region DisposeNode

        /// <summary>
        /// Clears Tag on the node and then on each descendant, depth first; a null node is ignored.
        /// For a root with two children that each have one child, five tags are cleared.
        /// </summary>
        private void DisposeNode(UltraTreeNode node)
        {
            if (null != node)
            {
                node.Tag = null;
                if (node.HasNodes)
                {
                    foreach (UltraTreeNode n in node.Nodes)
                        this.DisposeNode(n);
                }
            }
        }

        #endregion // DisposeNode

        #region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AppearanceBrowserPageControl));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.splitterVert = new System.Windows.Forms.Splitter();
            this.pnlPropertyGrid = new System.Windows.Forms.Panel();
            this.propertyGrid = new Infragistics.Shared.UltraPropPagePropertyGrid();
            this.lblAppearanceDescription = new Infragistics.Win.Misc.UltraLabelEx();
            this.lblSelectedAppearance = new Infragistics.Win.Misc.UltraLabelEx();
            this.pnlTree = new System.Windows.Forms.Panel();
            this.coAppearanceSet = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraTree1 = new Infragistics.Win.UltraWinTree.UltraTree();
            this.splitterPreview = new System.Windows.Forms.Splitter();
            this.pnlPreview = new System.Windows.Forms.Panel();
            this.webControlPreviewPane2 = new Infragistics.WebUI.Design.WebControlPreviewPane();
            this.ultraLabelEx1 = new Infragistics.Win.Misc.UltraLabelEx();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlMain.SuspendLayout();
            this.pnlPropertyGrid.SuspendLayout();
            this.pnlTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.coAppearanceSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTree1)).BeginInit();
            this.pnlPreview.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.AccessibleDescription = ((string)(resources.GetObject("pnlMain.AccessibleDescription")));
            this.pnlMain.AccessibleName = ((string)(resources.GetObject("pnlMain.AccessibleName")));
            this.pnlMain.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlMain.Anchor")));
            this.pnlMain.AutoScroll = ((bool)(resources.GetObject("pnlMain.AutoScroll")));
            this.pnlMain.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlMain.AutoScrollMargin")));
            this.pnlMain.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlMain.AutoScrollMinSize")));
            this.pnlMain.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlMain.BackgroundImage")));
            this.pnlMain.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.splitterVert,
            this.pnlPropertyGrid,
            this.pnlTree});
            this.pnlMain.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlMain.Dock")));
            this.pnlMain.Enabled = ((bool)(resources.GetObject("pnlMain.Enabled")));
            this.pnlMain.Font = ((System.Drawing.Font)(resources.GetObject("pnlMain.Font")));
            this.pnlMain.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlMain.ImeMode")));
            this.pnlMain.Location = ((System.Drawing.Point)(resources.GetObject("pnlMain.Location")));
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlMain.RightToLeft")));
            this.pnlMain.Size = ((System.Drawing.Size)(resources.GetObject("pnlMain.Size")));
            this.pnlMain.TabIndex = ((int)(resources.GetObject("pnlMain.TabIndex")));
            this.pnlMain.Text = resources.GetString("pnlMain.Text");
            this.toolTip1.SetToolTip(this.pnlMain, resources.GetString("pnlMain.ToolTip"));
            this.pnlMain.Visible = ((bool)(resources.GetObject("pnlMain.Visible")));
            // 
            // splitterVert
            // 
            this.splitterVert.AccessibleDescription = ((string)(resources.GetObject("splitterVert.AccessibleDescription")));
            this.splitterVert.AccessibleName = ((string)(resources.GetObject("splitterVert.AccessibleName")));
            this.splitterVert.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("splitterVert.Anchor")));
            this.splitterVert.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("splitterVert.BackgroundImage")));
            this.splitterVert.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("splitterVert.Dock")));
            this.splitterVert.Enabled = ((bool)(resources.GetObject("splitterVert.Enabled")));
            this.splitterVert.Font = ((System.Drawing.Font)(resources.GetObject("splitterVert.Font")));
            this.splitterVert.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("splitterVert.ImeMode")));
            this.splitterVert.Location = ((System.Drawing.Point)(resources.GetObject("splitterVert.Location")));
            this.splitterVert.MinExtra = ((int)(resources.GetObject("splitterVert.MinExtra")));
            this.splitterVert.MinSize = ((int)(resources.GetObject("splitterVert.MinSize")));
            this.splitterVert.Name = "splitterVert";
            this.splitterVert.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("splitterVert.RightToLeft")));
            this.splitterVert.Size = ((System.Drawing.Size)(resources.GetObject("splitterVert.Size")));
            this.splitterVert.TabIndex = ((int)(resources.GetObject("splitterVert.TabIndex")));
            this.splitterVert.TabStop = false;
            this.toolTip1.SetToolTip(this.splitterVert, resources.GetString("splitterVert.ToolTip"));
            this.splitterVert.Visible = ((bool)(resources.GetObject("splitterVert.Visible")));
            // 
            // pnlPropertyGrid
            // 
            this.pnlPropertyGrid.AccessibleDescription = ((string)(resources.GetObject("pnlPropertyGrid.AccessibleDescription")));
            this.pnlPropertyGrid.AccessibleName = ((string)(resources.GetObject("pnlPropertyGrid.AccessibleName")));
            this.pnlPropertyGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlPropertyGrid.Anchor")));
            this.pnlPropertyGrid.AutoScroll = ((bool)(resources.GetObject("pnlPropertyGrid.AutoScroll")));
            this.pnlPropertyGrid.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlPropertyGrid.AutoScrollMargin")));
            this.pnlPropertyGrid.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlPropertyGrid.AutoScrollMinSize")));
            this.pnlPropertyGrid.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlPropertyGrid.BackgroundImage")));
            this.pnlPropertyGrid.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.propertyGrid,
            this.lblAppearanceDescription,
            this.lblSelectedAppearance});
            this.pnlPropertyGrid.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlPropertyGrid.Dock")));
            this.pnlPropertyGrid.Enabled = ((bool)(resources.GetObject("pnlPropertyGrid.Enabled")));
            this.pnlPropertyGrid.Font = ((System.Drawing.Font)(resources.GetObject("pnlPropertyGrid.Font")));
            this.pnlPropertyGrid.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlPropertyGrid.ImeMode")));
            this.pnlPropertyGrid.Location = ((System.Drawing.Point)(resources.GetObject("pnlPropertyGrid.Location")));
            this.pnlPropertyGrid.Name = "pnlPropertyGrid";
            this.pnlPropertyGrid.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlPropertyGrid.RightToLeft")));
            this.pnlPropertyGrid.Size = ((System.Drawing.Size)(resources.GetObject("pnlPropertyGrid.Size")));
            this.pnlPropertyGrid.TabIndex = ((int)(resources.GetObject("pnlPropertyGrid.TabIndex")));
            this.pnlPropertyGrid.Text = resources.GetString("pnlPropertyGrid.Text");
            this.toolTip1.SetToolTip(this.pnlPropertyGrid, resources.GetString("pnlPropertyGrid.ToolTip"));
            this.pnlPropertyGrid.Visible = ((bool)(resources.GetObject("pnlPropertyGrid.Visible")));
            // 
            // propertyGrid
            // 
            this.propertyGrid.AccessibleDescription = ((string)(resources.GetObject("propertyGrid.AccessibleDescription")));
            this.propertyGrid.AccessibleName = ((string)(resources.GetObject("propertyGrid.AccessibleName")));
            this.propertyGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("propertyGrid.Anchor")));
            this.propertyGrid.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("propertyGrid.BackgroundImage")));
            this.propertyGrid.CommandsBackColor = System.Drawing.SystemColors.Window;
            this.propertyGrid.CommandsVisibleIfAvailable = true;
            this.propertyGrid.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("propertyGrid.Dock")));
            this.propertyGrid.Enabled = ((bool)(resources.GetObject("propertyGrid.Enabled")));
            this.propertyGrid.Font = ((System.Drawing.Font)(resources.GetObject("propertyGrid.Font")));
            this.propertyGrid.HelpVisible = ((bool)(resources.GetObject("propertyGrid.HelpVisible")));
            this.propertyGrid.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("propertyGrid.ImeMode")));
            this.propertyGrid.LargeButtons = false;
            this.propertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.propertyGrid.Location = ((System.Drawing.Point)(resources.GetObject("propertyGrid.Location")));
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
            this.propertyGrid.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("propertyGrid.RightToLeft")));
            this.propertyGrid.Size = ((System.Drawing.Size)(resources.GetObject("propertyGrid.Size")));
            this.propertyGrid.TabIndex = ((int)(resources.GetObject("propertyGrid.TabIndex")));
            this.propertyGrid.Text = resources.GetString("propertyGrid.Text");
            this.propertyGrid.ToolbarVisible = false;
            this.toolTip1.SetToolTip(this.propertyGrid, resources.GetString("propertyGrid.ToolTip"));
            this.propertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
            this.propertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
            this.propertyGrid.Visible = ((bool)(resources.GetObject("propertyGrid.Visible")));
            this.propertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid_PropertyValueChanged);
            // 
            // lblAppearanceDescription
            // 
            this.lblAppearanceDescription.AccessibleDescription = ((string)(resources.GetObject("lblAppearanceDescription.AccessibleDescription")));
            this.lblAppearanceDescription.AccessibleName = ((string)(resources.GetObject("lblAppearanceDescription.AccessibleName")));
            this.lblAppearanceDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblAppearanceDescription.Anchor")));
            appearance1.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            appearance1.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            appearance1.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.lblAppearanceDescription.Appearance = appearance1;
            this.lblAppearanceDescription.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lblAppearanceDescription.BackgroundImage")));
            this.lblAppearanceDescription.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblAppearanceDescription.Dock")));
            this.lblAppearanceDescription.Enabled = ((bool)(resources.GetObject("lblAppearanceDescription.Enabled")));
            this.lblAppearanceDescription.Font = ((System.Drawing.Font)(resources.GetObject("lblAppearanceDescription.Font")));
            this.lblAppearanceDescription.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblAppearanceDescription.ImeMode")));
            this.lblAppearanceDescription.Location = ((System.Drawing.Point)(resources.GetObject("lblAppearanceDescription.Location")));
            this.lblAppearanceDescription.Name = "lblAppearanceDescription";
            this.lblAppearanceDescription.Padding = new System.Drawing.Size(3, 0);
            this.lblAppearanceDescription.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblAppearanceDescription.RightToLeft")));
            this.lblAppearanceDescription.Size = ((System.Drawing.Size)(resources.GetObject("lblAppearanceDescription.Size")));
            this.lblAppearanceDescription.TabIndex = ((int)(resources.GetObject("lblAppearanceDescription.TabIndex")));
            this.lblAppearanceDescription.Text = resources.GetString("lblAppearanceDescription.Text");
            this.toolTip1.SetToolTip(this.lblAppearanceDescription, resources.GetString("lblAppearanceDescription.ToolTip"));
            this.lblAppearanceDescription.Visible = ((bool)(resources.GetObject("lblAppearanceDescription.Visible")));
            // 
            // lblSelectedAppearance
            // 
            this.lblSelectedAppearance.AccessibleDescription = ((string)(resources.GetObject("lblSelectedAppearance.AccessibleDescription")));
            this.lblSelectedAppearance.AccessibleName = ((string)(resources.GetObject("lblSelectedAppearance.AccessibleName")));
            this.lblSelectedAppearance.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblSelectedAppearance.Anchor")));
            appearance2.ForeColor = System.Drawing.SystemColors.ControlText;
            appearance2.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            appearance2.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.lblSelectedAppearance.Appearance = appearance2;
            this.lblSelectedAppearance.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lblSelectedAppearance.BackgroundImage")));
            this.lblSelectedAppearance.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblSelectedAppearance.Dock")));
            this.lblSelectedAppearance.Enabled = ((bool)(resources.GetObject("lblSelectedAppearance.Enabled")));
            this.lblSelectedAppearance.Font = ((System.Drawing.Font)(resources.GetObject("lblSelectedAppearance.Font")));
            this.lblSelectedAppearance.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblSelectedAppearance.ImeMode")));
            this.lblSelectedAppearance.Location = ((System.Drawing.Point)(resources.GetObject("lblSelectedAppearance.Location")));
            this.lblSelectedAppearance.Name = "lblSelectedAppearance";
            this.lblSelectedAppearance.Padding = new System.Drawing.Size(2, 0);
            this.lblSelectedAppearance.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblSelectedAppearance.RightToLeft")));
            this.lblSelectedAppearance.Size = ((System.Drawing.Size)(resources.GetObject("lblSelectedAppearance.Size")));
            this.lblSelectedAppearance.Style = Infragistics.Win.Misc.UltraLabelExStyle.Office2003OutlookNavPaneGroupHeader;
            this.lblSelectedAppearance.TabIndex = ((int)(resources.GetObject("lblSelectedAppearance.TabIndex")));
            this.lblSelectedAppearance.Text = resources.GetString("lblSelectedAppearance.Text");
            this.toolTip1.SetToolTip(this.lblSelectedAppearance, resources.GetString("lblSelectedAppearance.ToolTip"));
            this.lblSelectedAppearance.Visible = ((bool)(resources.GetObject("lblSelectedAppearance.Visible")));
            this.lblSelectedAppearance.WrapText = false;
            // 
            // pnlTree
            // 
            this.pnlTree.AccessibleDescription = ((string)(resources.GetObject("pnlTree.AccessibleDescription")));
            this.pnlTree.AccessibleName = ((string)(resources.GetObject("pnlTree.AccessibleName")));
            this.pnlTree.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlTree.Anchor")));
            this.pnlTree.AutoScroll = ((bool)(resources.GetObject("pnlTree.AutoScroll")));
            this.pnlTree.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlTree.AutoScrollMargin")));
            this.pnlTree.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlTree.AutoScrollMinSize")));
            this.pnlTree.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlTree.BackgroundImage")));
            this.pnlTree.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.coAppearanceSet,
            this.ultraTree1});
            this.pnlTree.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlTree.Dock")));
            this.pnlTree.Enabled = ((bool)(resources.GetObject("pnlTree.Enabled")));
            this.pnlTree.Font = ((System.Drawing.Font)(resources.GetObject("pnlTree.Font")));
            this.pnlTree.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlTree.ImeMode")));
            this.pnlTree.Location = ((System.Drawing.Point)(resources.GetObject("pnlTree.Location")));
            this.pnlTree.Name = "pnlTree";
            this.pnlTree.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlTree.RightToLeft")));
            this.pnlTree.Size = ((System.Drawing.Size)(resources.GetObject("pnlTree.Size")));
            this.pnlTree.TabIndex = ((int)(resources.GetObject("pnlTree.TabIndex")));
            this.pnlTree.Text = resources.GetString("pnlTree.Text");
            this.toolTip1.SetToolTip(this.pnlTree, resources.GetString("pnlTree.ToolTip"));
            this.pnlTree.Visible = ((bool)(resources.GetObject("pnlTree.Visible")));
            // 
            // coAppearanceSet
            // 
            this.coAppearanceSet.AccessibleDescription = ((string)(resources.GetObject("coAppearanceSet.AccessibleDescription")));
            this.coAppearanceSet.AccessibleName = ((string)(resources.GetObject("coAppearanceSet.AccessibleName")));
            this.coAppearanceSet.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("coAppearanceSet.Anchor")));
            this.coAppearanceSet.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("coAppearanceSet.BackgroundImage")));
            this.coAppearanceSet.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("coAppearanceSet.Dock")));
            this.coAppearanceSet.Enabled = ((bool)(resources.GetObject("coAppearanceSet.Enabled")));
            this.coAppearanceSet.Font = ((System.Drawing.Font)(resources.GetObject("coAppearanceSet.Font")));
            this.coAppearanceSet.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("coAppearanceSet.ImeMode")));
            this.coAppearanceSet.Location = ((System.Drawing.Point)(resources.GetObject("coAppearanceSet.Location")));
            this.coAppearanceSet.Name = "coAppearanceSet";
            this.coAppearanceSet.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("coAppearanceSet.RightToLeft")));
            this.coAppearanceSet.Size = ((System.Drawing.Size)(resources.GetObject("coAppearanceSet.Size")));
            this.coAppearanceSet.TabIndex = ((int)(resources.GetObject("coAppearanceSet.TabIndex")));
            this.coAppearanceSet.Text = resources.GetString("coAppearanceSet.Text");
            this.toolTip1.SetToolTip(this.coAppearanceSet, resources.GetString("coAppearanceSet.ToolTip"));
            this.coAppearanceSet.Visible = ((bool)(resources.GetObject("coAppearanceSet.Visible")));
            this.coAppearanceSet.ValueChanged += new System.EventHandler(this.coAppearanceSet_ValueChanged);
            // 
            // ultraTree1
            // 
            this.ultraTree1.AccessibleDescription = ((string)(resources.GetObject("ultraTree1.AccessibleDescription")));
            this.ultraTree1.AccessibleName = ((string)(resources.GetObject("ultraTree1.AccessibleName")));
            this.ultraTree1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ultraTree1.Anchor")));
            this.ultraTree1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ultraTree1.Dock")));
            this.ultraTree1.Enabled = ((bool)(resources.GetObject("ultraTree1.Enabled")));
            this.ultraTree1.Font = ((System.Drawing.Font)(resources.GetObject("ultraTree1.Font")));
            this.ultraTree1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ultraTree1.ImeMode")));
            this.ultraTree1.Location = ((System.Drawing.Point)(resources.GetObject("ultraTree1.Location")));
            this.ultraTree1.Name = "ultraTree1";
            this.ultraTree1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ultraTree1.RightToLeft")));
            this.ultraTree1.Size = ((System.Drawing.Size)(resources.GetObject("ultraTree1.Size")));
            this.ultraTree1.TabIndex = ((int)(resources.GetObject("ultraTree1.TabIndex")));
            this.toolTip1.SetToolTip(this.ultraTree1, resources.GetString("ultraTree1.ToolTip"));
            this.ultraTree1.Visible = ((bool)(resources.GetObject("ultraTree1.Visible")));
            this.ultraTree1.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.ultraTree1_AfterSelect);
            // 
            // splitterPreview
            // 
            this.splitterPreview.AccessibleDescription = ((string)(resources.GetObject("splitterPreview.AccessibleDescription")));
            this.splitterPreview.AccessibleName = ((string)(resources.GetObject("splitterPreview.AccessibleName")));
            this.splitterPreview.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("splitterPreview.Anchor")));
            this.splitterPreview.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("splitterPreview.BackgroundImage")));
            this.splitterPreview.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("splitterPreview.Dock")));
            this.splitterPreview.Enabled = ((bool)(resources.GetObject("splitterPreview.Enabled")));
            this.splitterPreview.Font = ((System.Drawing.Font)(resources.GetObject("splitterPreview.Font")));
            this.splitterPreview.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("splitterPreview.ImeMode")));
            this.splitterPreview.Location = ((System.Drawing.Point)(resources.GetObject("splitterPreview.Location")));
            this.splitterPreview.MinExtra = ((int)(resources.GetObject("splitterPreview.MinExtra")));
            this.splitterPreview.MinSize = ((int)(resources.GetObject("splitterPreview.MinSize")));
            this.splitterPreview.Name = "splitterPreview";
            this.splitterPreview.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("splitterPreview.RightToLeft")));
            this.splitterPreview.Size = ((System.Drawing.Size)(resources.GetObject("splitterPreview.Size")));
            this.splitterPreview.TabIndex = ((int)(resources.GetObject("splitterPreview.TabIndex")));
            this.splitterPreview.TabStop = false;
            this.toolTip1.SetToolTip(this.splitterPreview, resources.GetString("splitterPreview.ToolTip"));
            this.splitterPreview.Visible = ((bool)(resources.GetObject("splitterPreview.Visible")));
            // 
            // pnlPreview
            // 
            this.pnlPreview.AccessibleDescription = ((string)(resources.GetObject("pnlPreview.AccessibleDescription")));
            this.pnlPreview.AccessibleName = ((string)(resources.GetObject("pnlPreview.AccessibleName")));
            this.pnlPreview.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlPreview.Anchor")));
            this.pnlPreview.AutoScroll = ((bool)(resources.GetObject("pnlPreview.AutoScroll")));
            this.pnlPreview.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlPreview.AutoScrollMargin")));
            this.pnlPreview.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlPreview.AutoScrollMinSize")));
            this.pnlPreview.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlPreview.BackgroundImage")));
            this.pnlPreview.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.webControlPreviewPane2,
            this.ultraLabelEx1});
            this.pnlPreview.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlPreview.Dock")));
            this.pnlPreview.Enabled = ((bool)(resources.GetObject("pnlPreview.Enabled")));
            this.pnlPreview.Font = ((System.Drawing.Font)(resources.GetObject("pnlPreview.Font")));
            this.pnlPreview.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlPreview.ImeMode")));
            this.pnlPreview.Location = ((System.Drawing.Point)(resources.GetObject("pnlPreview.Location")));
            this.pnlPreview.Name = "pnlPreview";
            this.pnlPreview.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlPreview.RightToLeft")));
            this.pnlPreview.Size = ((System.Drawing.Size)(resources.GetObject("pnlPreview.Size")));
            this.pnlPreview.TabIndex = ((int)(resources.GetObject("pnlPreview.TabIndex")));
            this.pnlPreview.Text = resources.GetString("pnlPreview.Text");
            this.toolTip1.SetToolTip(this.pnlPreview, resources.GetString("pnlPreview.ToolTip"));
            this.pnlPreview.Visible = ((bool)(resources.GetObject("pnlPreview.Visible")));
            // 
            // webControlPreviewPane2
            // 
            this.webControlPreviewPane2.AccessibleDescription = ((string)(resources.GetObject("webControlPreviewPane2.AccessibleDescription")));
            this.webControlPreviewPane2.AccessibleName = ((string)(resources.GetObject("webControlPreviewPane2.AccessibleName")));
            this.webControlPreviewPane2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("webControlPreviewPane2.Anchor")));
            this.webControlPreviewPane2.AutoScroll = ((bool)(resources.GetObject("webControlPreviewPane2.AutoScroll")));
            this.webControlPreviewPane2.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("webControlPreviewPane2.AutoScrollMargin")));
            this.webControlPreviewPane2.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("webControlPreviewPane2.AutoScrollMinSize")));
            this.webControlPreviewPane2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("webControlPreviewPane2.BackgroundImage")));
            this.webControlPreviewPane2.ControlToPreview = null;
            this.webControlPreviewPane2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("webControlPreviewPane2.Dock")));
            this.webControlPreviewPane2.Enabled = ((bool)(resources.GetObject("webControlPreviewPane2.Enabled")));
            this.webControlPreviewPane2.Font = ((System.Drawing.Font)(resources.GetObject("webControlPreviewPane2.Font")));
            this.webControlPreviewPane2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("webControlPreviewPane2.ImeMode")));
            this.webControlPreviewPane2.Location = ((System.Drawing.Point)(resources.GetObject("webControlPreviewPane2.Location")));
            this.webControlPreviewPane2.Name = "webControlPreviewPane2";
            this.webControlPreviewPane2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("webControlPreviewPane2.RightToLeft")));
            this.webControlPreviewPane2.Size = ((System.Drawing.Size)(resources.GetObject("webControlPreviewPane2.Size")));
            this.webControlPreviewPane2.TabIndex = ((int)(resources.GetObject("webControlPreviewPane2.TabIndex")));
            this.toolTip1.SetToolTip(this.webControlPreviewPane2, resources.GetString("webControlPreviewPane2.ToolTip"));
            this.webControlPreviewPane2.Visible = ((bool)(resources.GetObject("webControlPreviewPane2.Visible")));
            // 
            // ultraLabelEx1
            // 
            this.ultraLabelEx1.AccessibleDescription = ((string)(resources.GetObject("ultraLabelEx1.AccessibleDescription")));
            this.ultraLabelEx1.AccessibleName = ((string)(resources.GetObject("ultraLabelEx1.AccessibleName")));
            this.ultraLabelEx1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ultraLabelEx1.Anchor")));
            appearance3.FontData.BoldAsString = resources.GetString("resource.BoldAsString");
            appearance3.FontData.ItalicAsString = resources.GetString("resource.ItalicAsString");
            appearance3.FontData.Name = ((string)(resources.GetObject("resource.Name")));
            appearance3.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints")));
            appearance3.FontData.StrikeoutAsString = resources.GetString("resource.StrikeoutAsString");
            appearance3.FontData.UnderlineAsString = resources.GetString("resource.UnderlineAsString");
            appearance3.ForeColor = System.Drawing.SystemColors.ControlText;
            appearance3.TextHAlign = Infragistics.Win.HAlign.Center;
            appearance3.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.ultraLabelEx1.Appearance = appearance3;
            this.ultraLabelEx1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ultraLabelEx1.BackgroundImage")));
            this.ultraLabelEx1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ultraLabelEx1.Dock")));
            this.ultraLabelEx1.Enabled = ((bool)(resources.GetObject("ultraLabelEx1.Enabled")));
            this.ultraLabelEx1.Font = ((System.Drawing.Font)(resources.GetObject("ultraLabelEx1.Font")));
            this.ultraLabelEx1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ultraLabelEx1.ImeMode")));
            this.ultraLabelEx1.Location = ((System.Drawing.Point)(resources.GetObject("ultraLabelEx1.Location")));
            this.ultraLabelEx1.Name = "ultraLabelEx1";
            this.ultraLabelEx1.Padding = new System.Drawing.Size(2, 0);
            this.ultraLabelEx1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ultraLabelEx1.RightToLeft")));
            this.ultraLabelEx1.Size = ((System.Drawing.Size)(resources.GetObject("ultraLabelEx1.Size")));
            this.ultraLabelEx1.Style = Infragistics.Win.Misc.UltraLabelExStyle.Office2003OutlookNavPaneCurrentGroupHeader;
            this.ultraLabelEx1.TabIndex = ((int)(resources.GetObject("ultraLabelEx1.TabIndex")));
            this.ultraLabelEx1.Text = resources.GetString("ultraLabelEx1.Text");
            this.toolTip1.SetToolTip(this.ultraLabelEx1, resources.GetString("ultraLabelEx1.ToolTip"));
            this.ultraLabelEx1.Visible = ((bool)(resources.GetObject("ultraLabelEx1.Visible")));
            // 
            // AppearanceBrowserPageControl
            // 
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.splitterPreview,
            this.pnlMain,
            this.pnlPreview});
            this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "AppearanceBrowserPageControl";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.TabIndex = ((int)(resources.GetObject("$this.TabIndex")));
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Visible = ((bool)(resources.GetObject("$this.Visible")));
            this.pnlMain.ResumeLayout(false);
            this.pnlPropertyGrid.ResumeLayout(false);
            this.pnlTree.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.coAppearanceSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTree1)).EndInit();
            this.pnlPreview.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion // Component Designer generated code

		/// <summary>
		/// Each set's node array is re-added on every switch, so the same node instances and their
		/// tagged styles come back. A value that is not a node array leaves the tree empty.
		/// </summary>
		private void coAppearanceSet_ValueChanged( object sender, EventArgs e )
		{
			// Clearing first detaches the previous set's nodes before the chosen array is added,
			// so each set's node instances move in and out of the tree as whole arrays.
			this.ultraTree1.Nodes.Clear( );

			if ( this.coAppearanceSet.Value is UltraTreeNode[] )
				this.ultraTree1.Nodes.AddRange( (UltraTreeNode[])this.coAppearanceSet.Value );
		}

		/// <summary>
		/// Wired to AfterSelect in InitializeComponent.
		/// </summary>
		private void ultraTree1_AfterSelect(object sender, SelectEventArgs e)
		{
			// Only the first selected node is used. With no selection, the grid and labels keep
			// their previous contents.
			if ( null != e.NewSelections && e.NewSelections.Count > 0 )
			{
				// The Tag is whatever object the caller stored on the node; an unsited Style
				// picked here gets a site from the SelectedObjectsChanged handler.
				this.propertyGrid.SelectedObject = e.NewSelections[0].Tag;

				// Localize the contents of the Label.
				//
				this.lblSelectedAppearance.Text = SR.GetString( "SelectedAppearance" ) + ": " + e.NewSelections[0].Key;
				// The label trims with an ellipsis and does not wrap, so the tooltip carries the
				// full key.
				this.toolTip1.SetToolTip( this.lblSelectedAppearance, e.NewSelections[0].Key );

				// The lookup uses the combo's currently selected item, which is the set whose
				// nodes are in the tree.
				this.lblAppearanceDescription.Text = this.GetDescription( e.NewSelections[0].Key );
			}
		}

		/// <summary>
		/// Returns string.Empty when no set is selected or the set's Tag is not a StringDictionary.
		/// </summary>
		private string GetDescription( string key )
		{
			ValueListItem valueListItem = this.coAppearanceSet.SelectedItem;
			if ( null != valueListItem && null != valueListItem.Tag )
			{
				StringDictionary dictionary = valueListItem.Tag as StringDictionary;
				if ( null != dictionary )
				{
					// StringDictionary matches keys without regard to case and returns null for a
					// missing key, which leaves the description label empty.
					return dictionary[ key ];
				}
			}

			return string.Empty;
		}

		/// <summary>
		/// Wired to PropertyValueChanged in InitializeComponent, so it runs after each value
		/// committed in the grid.
		/// </summary>
		private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
            // Call MakeDirty on the parent form so that the changed properties and styles
            // get persisted.
            //
            DesignerBaseForm form = this.ParentForm as DesignerBaseForm;
            // Edits persist only when the page is hosted in a DesignerBaseForm. The preview is
            // refreshed either way.
            if ( null != form )
                form.MakeDirty( );
			
			if ( this.webControlPreviewPane2 != null )
				this.webControlPreviewPane2.RefreshPreview( );
		}
	}
}
