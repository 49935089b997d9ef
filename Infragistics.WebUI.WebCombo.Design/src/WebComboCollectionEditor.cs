#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.WebUI.UltraWebGrid;
using Infragistics.WebUI.Design;

#endregion //Using directives

namespace Infragistics.WebUI.WebCombo.Design
{
    /// <summary>
    /// Collection editor for the columns of a WebCombo.
    /// </summary>
    [ToolboxItem(false)]
    public class WebComboCollectionEditor : System.Windows.Forms.UserControl
    {
        private WebCombo combo;
        private UltraTree treeViewCollectionEditor;
        private System.Windows.Forms.Panel panel1;
        private CollectionEditorToolbar collectionEditorToolbar1;
        private UltraPropPagePropertyGrid propertyGrid1;
        private System.Windows.Forms.Splitter splitter1;
    	
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
    	
        #region Constructor
    	
        /// <summary>
        /// combo may be null, as the parameterless constructor passes. Columns is then null and the
        /// tree stays empty.
        /// </summary>
        public WebComboCollectionEditor(WebCombo combo)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            this.combo = combo;

            // Optimizations
            // 
            // Large methods contribute to more overhead because of just-in-time compiler. 
            // The .NET runtime will just-in-time compile a method only at the time of
            // it's invokation because it has no idea whether that method is needed at 
            // that time or not. When a large method is jitted, all the types that are 
            // references in the method are loaded into the appdomain. This takes time.
            // 
            // Hence it's important to breakup the large methods into multiple methods 
            // so that each can be jitted independently and only when they are needed.
            // 
            AppendAddColumnButtonInToolbar( );

            this.InitializeNodes();

            // The tree is filled before its first node is selected, so CheckToolbarButtons sees
            // that node as current.
            if (treeViewCollectionEditor.Nodes.Count > 0)
            {
                treeViewCollectionEditor.Nodes[0].Selected = true;
                CheckToolbarButtons( null );
            }

            
        }

        public WebComboCollectionEditor() : this( (WebCombo)null )
        {
        }

        #endregion Constructor
    	
        #region Toolbar Support

        void AppendAddColumnButtonInToolbar( )
        {
            // Optimizations
            // 
            // Large methods contribute to more overhead because of just-in-time compiler. 
            // The .NET runtime will just-in-time compile a method only at the time of
            // it's invokation because it has no idea whether that method is needed at 
            // that time or not. When a large method is jitted, all the types that are 
            // references in the method are loaded into the appdomain. This takes time.
            // 
            // Hence it's important to breakup the large methods into multiple methods 
            // so that each can be jitted independently and only when they are needed.
            // 

            // Create the Add Column button and add it in the Add Column drop down.

            ToolBase t = new ButtonTool( "AddButton" );

            // The Add popup is hidden, and its drop-downs are cancelled in
            // collectionEditorToolbar1_ButtonDropDown. The "AddButton" tool made here, carrying
            // the popup's image, is put first on the toolbar.
            PopupMenuTool menuTool = collectionEditorToolbar1.Buttons["Add"] as PopupMenuTool;
            menuTool.InstanceProps.Visible = Infragistics.Win.DefaultableBoolean.False;

            // The tool is registered with the manager before InsertTool places it by key. t is
            // then rebound to the placed instance, so the image and handler go on that instance.
            menuTool.ToolbarsManager.Tools.Add( t );

            t = menuTool.ToolbarsManager.Toolbars[0].Tools.InsertTool(0, "AddButton");
            t.SharedProps.AppearancesSmall.Appearance.Image =
                menuTool.SharedProps.AppearancesSmall.Appearance.Image;

            t.ToolClick += new ToolClickEventHandler(OnAddItemClick);
        }

        void OnAddItemClick(object sender, ToolClickEventArgs e)
        {
            AddNewColumn();

            IsDirty = true;
        }


        /// summary
		/// Adds a new column to the grid and a new node to the collection editor tree
		/// summary
        private void AddNewColumn()
        {
            if ( null == this.Columns )
                return;

            UltraGridColumn newColumn = new UltraGridColumn();
            // The column is added before its node so FormatColumnDisplayName sees the column's
            // final index.
            this.Columns.Add(newColumn);
            UltraTreeNode node = 
                treeViewCollectionEditor.Nodes.Add("Col_" + Guid.NewGuid().ToString(),
                FormatColumnDisplayName(newColumn));

            node.Override.NodeAppearance.Image = node.Override.SelectedNodeAppearance.Image = 14;

            node.Selected = true;
            node.BringIntoView();

            // UpdateNodes refreshes every node text and marks the dialog dirty.
            UpdateNodes();
        }
    	
        /// summary
		/// Moves the currently selected column up (in terms of the column's index) one slot
		/// summary
        private void MoveColumnUp()
        {
            // Precondition: the column is not the first. CheckToolbarButtons disables Move Up for
            // index 0.
            UltraGridColumn col = this.CurrentColumn;

            if ( null == this.Columns || null == col )
                return;

            int currentIndex = col.Index;
            col.Move( currentIndex - 1 );

            UltraTreeNode node = this.CurrentNode;
            TreeNodesCollection nodeCollection = CurrentNode.ParentNodesCollection;
            // The node moves to the column's new index so that root node i stays column i.
            // UpdateNodes then rewrites the texts, which carry the index.
            nodeCollection.Remove( CurrentNode );
            nodeCollection.Insert( currentIndex - 1, node );

            node.Selected = true;
            node.BringIntoView();

            UpdateNodes();
        }

        /// summary
		/// Moves the currently selected column down (in terms of the column's index) one slot
		/// summary
        private void MoveColumnDown()
        {
            // A column that is already last stays where it is.
            if (null != this.CurrentColumn && this.CurrentColumn.Index < this.Columns.Count - 1)
            {
                UltraGridColumn col = this.CurrentColumn;

                if ( null == this.Columns || null == col )
                    return;

                int currentIndex = col.Index;
                col.Move( currentIndex + 1 );

                UltraTreeNode node = this.CurrentNode;
                TreeNodesCollection nodeCollection = CurrentNode.ParentNodesCollection;
                nodeCollection.Remove( CurrentNode );
                nodeCollection.Insert( currentIndex + 1, node );

                node.Selected = true;
                node.BringIntoView();
                
                UpdateNodes();
            }
        }

        #endregion Toolbar Support
    	
        #region Properties / Methods
    	
        private WebComboDesignerDialog WebComboDesignerDialog
        {
            get
            {
                return this.ParentForm as WebComboDesignerDialog;
            }
        }

        /// <summary>
        /// The dirty flag reaches the dialog only when this editor sits in a
        /// WebComboDesignerDialog. Otherwise it reads false and writes are dropped.
        /// </summary>
        private bool IsDirty
        {
            get
            {
            	
                return this.WebComboDesignerDialog != null && this.WebComboDesignerDialog.InternalIsDirty;
            }
            set
            {
            	
                if ( this.WebComboDesignerDialog != null )
                    this.WebComboDesignerDialog.InternalIsDirty = value;
            }
        }

        private UltraTreeNode CurrentNode
        {
            get
            {
                // Returns the first selected node, or null when none is selected.
                return null != this.treeViewCollectionEditor.SelectedNodes && this.treeViewCollectionEditor.SelectedNodes.Count > 0
                    ? this.treeViewCollectionEditor.SelectedNodes[0]
                    : null;
            }
        }
 
        private UltraGridColumn CurrentColumn
        {
            get
            {
            	
                // Only root nodes stand for columns, and root node i is column i. Adding, removing
                // and moving columns all keep the tree in that order.
                if ( this.CurrentNode != null && this.CurrentNode.Level == 0)
                    return this.Columns[this.CurrentNode.Index];

                return null;
            }
        }

        internal ColumnsCollection Columns
        {
            get
            {
                return this.Combo != null ? this.Combo.Columns : null;
            }
        }

        internal WebCombo Combo
        {
            get
            {
                return combo;
            }

            set
            {
                combo = value;

                // Setting the combo rebuilds the tree and points the property grid at the combo
                // before the first node is selected.
                InitializeNodes();

                propertyGrid1.Initialize(combo);

                if (treeViewCollectionEditor.Nodes.Count > 0) 
                {
                    treeViewCollectionEditor.Nodes[0].Selected = true ;
                }

                CheckToolbarButtons( null );
            }
        }

        #endregion Properties / Methods
    	
        #region Dispose

        /// summary>
		/// Clean up any resources being used.
		/// /summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                components?.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion Dispose
    	
        #region InitializeComponent
    	
        /// summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// /summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WebComboCollectionEditor));
            this.treeViewCollectionEditor = new Infragistics.Win.UltraWinTree.UltraTree();
            this.panel1 = new System.Windows.Forms.Panel();
            this.propertyGrid1 = new Infragistics.Shared.UltraPropPagePropertyGrid();
            this.collectionEditorToolbar1 = new Infragistics.WebUI.Design.CollectionEditorToolbar();
            this.splitter1 = new System.Windows.Forms.Splitter();
            ((System.ComponentModel.ISupportInitialize)(this.treeViewCollectionEditor)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeViewCollectionEditor
            // 
            this.treeViewCollectionEditor.AccessibleDescription = ((string)(resources.GetObject("treeViewCollectionEditor.AccessibleDescription")));
            this.treeViewCollectionEditor.AccessibleName = ((string)(resources.GetObject("treeViewCollectionEditor.AccessibleName")));
            this.treeViewCollectionEditor.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("treeViewCollectionEditor.Anchor")));
            this.treeViewCollectionEditor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("treeViewCollectionEditor.Dock")));
            this.treeViewCollectionEditor.Enabled = ((bool)(resources.GetObject("treeViewCollectionEditor.Enabled")));
            this.treeViewCollectionEditor.Font = ((System.Drawing.Font)(resources.GetObject("treeViewCollectionEditor.Font")));
            this.treeViewCollectionEditor.FullRowSelect = true;
            this.treeViewCollectionEditor.HideSelection = false;
            this.treeViewCollectionEditor.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("treeViewCollectionEditor.ImeMode")));
            this.treeViewCollectionEditor.Location = ((System.Drawing.Point)(resources.GetObject("treeViewCollectionEditor.Location")));
            this.treeViewCollectionEditor.Name = "treeViewCollectionEditor";
            this.treeViewCollectionEditor.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("treeViewCollectionEditor.RightToLeft")));
            this.treeViewCollectionEditor.Size = ((System.Drawing.Size)(resources.GetObject("treeViewCollectionEditor.Size")));
            this.treeViewCollectionEditor.TabIndex = ((int)(resources.GetObject("treeViewCollectionEditor.TabIndex")));
            this.treeViewCollectionEditor.Visible = ((bool)(resources.GetObject("treeViewCollectionEditor.Visible")));
            this.treeViewCollectionEditor.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.treeViewCollectionEditor_AfterSelect);
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = ((string)(resources.GetObject("panel1.AccessibleDescription")));
            this.panel1.AccessibleName = ((string)(resources.GetObject("panel1.AccessibleName")));
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel1.Anchor")));
            this.panel1.AutoScroll = ((bool)(resources.GetObject("panel1.AutoScroll")));
            this.panel1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMargin")));
            this.panel1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMinSize")));
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                 this.propertyGrid1,
                                                                                 this.collectionEditorToolbar1});
            this.panel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel1.Dock")));
            this.panel1.Enabled = ((bool)(resources.GetObject("panel1.Enabled")));
            this.panel1.Font = ((System.Drawing.Font)(resources.GetObject("panel1.Font")));
            this.panel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel1.ImeMode")));
            this.panel1.Location = ((System.Drawing.Point)(resources.GetObject("panel1.Location")));
            this.panel1.Name = "panel1";
            this.panel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel1.RightToLeft")));
            this.panel1.Size = ((System.Drawing.Size)(resources.GetObject("panel1.Size")));
            this.panel1.TabIndex = ((int)(resources.GetObject("panel1.TabIndex")));
            this.panel1.Text = resources.GetString("panel1.Text");
            this.panel1.Visible = ((bool)(resources.GetObject("panel1.Visible")));
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.AccessibleDescription = ((string)(resources.GetObject("propertyGrid1.AccessibleDescription")));
            this.propertyGrid1.AccessibleName = ((string)(resources.GetObject("propertyGrid1.AccessibleName")));
            this.propertyGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("propertyGrid1.Anchor")));
            this.propertyGrid1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("propertyGrid1.BackgroundImage")));
            this.propertyGrid1.CommandsVisibleIfAvailable = true;
            this.propertyGrid1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("propertyGrid1.Dock")));
            this.propertyGrid1.Enabled = ((bool)(resources.GetObject("propertyGrid1.Enabled")));
            this.propertyGrid1.Font = ((System.Drawing.Font)(resources.GetObject("propertyGrid1.Font")));
            this.propertyGrid1.HelpVisible = ((bool)(resources.GetObject("propertyGrid1.HelpVisible")));
            this.propertyGrid1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("propertyGrid1.ImeMode")));
            this.propertyGrid1.LargeButtons = false;
            this.propertyGrid1.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.propertyGrid1.Location = ((System.Drawing.Point)(resources.GetObject("propertyGrid1.Location")));
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
            this.propertyGrid1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("propertyGrid1.RightToLeft")));
            this.propertyGrid1.Size = ((System.Drawing.Size)(resources.GetObject("propertyGrid1.Size")));
            this.propertyGrid1.TabIndex = ((int)(resources.GetObject("propertyGrid1.TabIndex")));
            this.propertyGrid1.Text = resources.GetString("propertyGrid1.Text");
            this.propertyGrid1.ToolbarVisible = false;
            this.propertyGrid1.ViewBackColor = System.Drawing.SystemColors.Window;
            this.propertyGrid1.ViewForeColor = System.Drawing.SystemColors.WindowText;
            this.propertyGrid1.Visible = ((bool)(resources.GetObject("propertyGrid1.Visible")));
            this.propertyGrid1.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid1_PropertyValueChanged);
            // 
            // collectionEditorToolbar1
            // 
            this.collectionEditorToolbar1.AccessibleDescription = ((string)(resources.GetObject("collectionEditorToolbar1.AccessibleDescription")));
            this.collectionEditorToolbar1.AccessibleName = ((string)(resources.GetObject("collectionEditorToolbar1.AccessibleName")));
            this.collectionEditorToolbar1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("collectionEditorToolbar1.Anchor")));
            this.collectionEditorToolbar1.AutoScroll = ((bool)(resources.GetObject("collectionEditorToolbar1.AutoScroll")));
            this.collectionEditorToolbar1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("collectionEditorToolbar1.AutoScrollMargin")));
            this.collectionEditorToolbar1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("collectionEditorToolbar1.AutoScrollMinSize")));
            this.collectionEditorToolbar1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("collectionEditorToolbar1.BackgroundImage")));
            this.collectionEditorToolbar1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("collectionEditorToolbar1.Dock")));
            this.collectionEditorToolbar1.Enabled = ((bool)(resources.GetObject("collectionEditorToolbar1.Enabled")));
            this.collectionEditorToolbar1.Font = ((System.Drawing.Font)(resources.GetObject("collectionEditorToolbar1.Font")));
            this.collectionEditorToolbar1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("collectionEditorToolbar1.ImeMode")));
            this.collectionEditorToolbar1.Location = ((System.Drawing.Point)(resources.GetObject("collectionEditorToolbar1.Location")));
            this.collectionEditorToolbar1.Name = "collectionEditorToolbar1";
            this.collectionEditorToolbar1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("collectionEditorToolbar1.RightToLeft")));
            this.collectionEditorToolbar1.Size = ((System.Drawing.Size)(resources.GetObject("collectionEditorToolbar1.Size")));
            this.collectionEditorToolbar1.TabIndex = ((int)(resources.GetObject("collectionEditorToolbar1.TabIndex")));
            this.collectionEditorToolbar1.Visible = ((bool)(resources.GetObject("collectionEditorToolbar1.Visible")));
            this.collectionEditorToolbar1.AddButtonClicked += new Infragistics.WebUI.Design.CollectionEditorToolbar.AddButtonClickedEventHandler(this.collectionEditorToolbar1_AddButtonClicked);
            this.collectionEditorToolbar1.ButtonDropDown += new Infragistics.WebUI.Design.CollectionEditorToolbar.ButtonDropDownEventHandler(this.collectionEditorToolbar1_ButtonDropDown);
            this.collectionEditorToolbar1.RemoveButtonClicked += new Infragistics.WebUI.Design.CollectionEditorToolbar.RemoveButtonClickedEventHandler(this.collectionEditorToolbar1_RemoveButtonClicked);
            this.collectionEditorToolbar1.MoveDownButtonClicked += new Infragistics.WebUI.Design.CollectionEditorToolbar.MoveDownButtonClickedEventHandler(this.collectionEditorToolbar1_MoveDownButtonClicked);
            this.collectionEditorToolbar1.ClearButtonClicked += new Infragistics.WebUI.Design.CollectionEditorToolbar.ClearButtonClickedEventHandler(this.collectionEditorToolbar1_ClearButtonClicked);
            this.collectionEditorToolbar1.MoveUpButtonClicked += new Infragistics.WebUI.Design.CollectionEditorToolbar.MoveUpButtonClickedEventHandler(this.collectionEditorToolbar1_MoveUpButtonClicked);
            // 
            // splitter1
            // 
            this.splitter1.AccessibleDescription = ((string)(resources.GetObject("splitter1.AccessibleDescription")));
            this.splitter1.AccessibleName = ((string)(resources.GetObject("splitter1.AccessibleName")));
            this.splitter1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("splitter1.Anchor")));
            this.splitter1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("splitter1.BackgroundImage")));
            this.splitter1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("splitter1.Dock")));
            this.splitter1.Enabled = ((bool)(resources.GetObject("splitter1.Enabled")));
            this.splitter1.Font = ((System.Drawing.Font)(resources.GetObject("splitter1.Font")));
            this.splitter1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("splitter1.ImeMode")));
            this.splitter1.Location = ((System.Drawing.Point)(resources.GetObject("splitter1.Location")));
            this.splitter1.MinExtra = ((int)(resources.GetObject("splitter1.MinExtra")));
            this.splitter1.MinSize = ((int)(resources.GetObject("splitter1.MinSize")));
            this.splitter1.Name = "splitter1";
            this.splitter1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("splitter1.RightToLeft")));
            this.splitter1.Size = ((System.Drawing.Size)(resources.GetObject("splitter1.Size")));
            this.splitter1.TabIndex = ((int)(resources.GetObject("splitter1.TabIndex")));
            this.splitter1.TabStop = false;
            this.splitter1.Visible = ((bool)(resources.GetObject("splitter1.Visible")));
            // 
            // WebComboCollectionEditor
            // 
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.splitter1,
                                                                          this.panel1,
                                                                          this.treeViewCollectionEditor});
            this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "WebComboCollectionEditor";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.TabIndex = ((int)(resources.GetObject("$this.TabIndex")));
            this.Visible = ((bool)(resources.GetObject("$this.Visible")));
            ((System.ComponentModel.ISupportInitialize)(this.treeViewCollectionEditor)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion InitializeComponent
    	
        #region Toolbar Event Handlers

        private void collectionEditorToolbar1_AddButtonClicked(object sender, ToolClickEventArgs e)
        {
            this.AddNewColumn();
        }
    	
        private void collectionEditorToolbar1_RemoveButtonClicked(object sender, ToolClickEventArgs e)
        {
            UltraTreeNode node = this.CurrentNode;

            if (null == node)
                return;

            int nodeCount = node.ParentNodesCollection.Count;

            // Selection moves to the next node, or to the previous one when the last node is
            // removed, so it never rests on the removed node. For example, removing index 2 of
            // three selects index 1.
            if (node.Index +1 < nodeCount)                     
                node.ParentNodesCollection[node.Index +1].Selected = true;
            else if (node.Index - 1 >= 0 )
                node.ParentNodesCollection[node.Index - 1].Selected = true;

            // The column is removed before the node, while node.Index still gives its position.
            if (node.Level == 0)
                this.Columns.RemoveAt(node.Index);

            node.ParentNodesCollection.Remove(node);
            this.UpdateNodes();
        }

        private void collectionEditorToolbar1_MoveDownButtonClicked(object sender, ToolClickEventArgs e)
        {
            this.MoveColumnDown();
        }

        private void collectionEditorToolbar1_MoveUpButtonClicked(object sender, ToolClickEventArgs e)
        {
            this.MoveColumnUp();
        }

        #endregion Toolbar Event Handlers

        #region Various Events
		
        private void treeViewCollectionEditor_AfterSelect(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e)
        {
            if (e.NewSelections.Count > 0 && null != this.Columns && this.Columns.Count > 0)
            {
                UltraTreeNode node = e.NewSelections[0];
                // The selected node's index picks the column shown in the property grid.
                this.propertyGrid1.SelectedObject = this.Columns[node.Index];

                CheckToolbarButtons( node );
            }
        }
    	
        private void propertyGrid1_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
        {
            // Only a Key change alters the node texts, so only that change refreshes the tree. Any
            // change marks the dialog dirty.
            if (e.ChangedItem.PropertyDescriptor.Name == "Key")
                this.UpdateNodes();

            if ( this.WebComboDesignerDialog != null )
                this.WebComboDesignerDialog.InternalIsDirty = true;
        }

        #endregion Various Events
    	
        #region ClearButtonClicked

        private void collectionEditorToolbar1_ClearButtonClicked(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            // This needs a selected node, but it clears every column, not only the selected one.
            if (this.CurrentNode != null)
            {
                this.Columns.Clear();
                this.UpdateNodes();
            }
        }

        #endregion ClearButtonClicked
        
        #region TreeView-related functions
    	
        private void InitializeNodes()
        {
            if ( this.treeViewCollectionEditor.Nodes.Count > 0 )
                this.treeViewCollectionEditor.Nodes.Clear();

            if (this.Columns != null && this.Columns.Count > 0)
            {
                string text;
                UltraTreeNode node;
                // Create a node for each column in the grid
                foreach (UltraGridColumn col in this.Columns)
                {					
                    // set the display text
                    text = FormatColumnDisplayName(col);

                    // create the node
                    node = this.treeViewCollectionEditor.Nodes.Add("Column_" + col.Index.ToString(), text);

                    node.Override.NodeAppearance.Image = node.Override.SelectedNodeAppearance.Image = 14;
                }
            }
        }


        /// summary>
		/// Updates the nodes in the collection editor to match the grid
		/// /summary>
        private void UpdateNodes()
        {
            // if tree is empty, reenable toolbar and add button and select the first column
            if (this.Columns == null || this.Columns.Count == 0)
            {
                this.treeViewCollectionEditor.Nodes.Clear();
                this.CheckToolbarButtons( null );
                return ;
            }

            // The loop runs backwards so RemoveAt does not shift nodes still to be visited. Nodes
            // past the column count are removed, and the rest get texts with their current index.
            // No nodes are added here.
            for (int i = this.treeViewCollectionEditor.Nodes.Count - 1; i >= 0; i--)
            {
                if (i > this.Columns.Count - 1) // remove any extra nodes in the tree
                    this.treeViewCollectionEditor.Nodes.RemoveAt(i);
                else
                    this.treeViewCollectionEditor.Nodes[i].Text = FormatColumnDisplayName(this.Columns[i]);
            }

            this.CheckToolbarButtons( null );

            if( this.WebComboDesignerDialog != null )
                this.WebComboDesignerDialog.UpdateCanEditRows();
            

            this.IsDirty = true;
        }

        private void CheckToolbarButtons( UltraTreeNode node )
        {
            if ( null == node )
                node = this.CurrentNode;

            // Disable the buttons first, then enable them only when there is a node.
            this.collectionEditorToolbar1.Buttons[5].SharedProps.Enabled =
                this.collectionEditorToolbar1.Buttons[4].SharedProps.Enabled =
                this.collectionEditorToolbar1.Buttons[3].SharedProps.Enabled = 
                this.collectionEditorToolbar1.Buttons[2].SharedProps.Enabled = false;

            if ( null != node && null != this.CurrentColumn )
            {
                this.collectionEditorToolbar1.Buttons[4].SharedProps.Enabled = ! ( this.CurrentColumn.Index == this.Columns.Count - 1);
                this.collectionEditorToolbar1.Buttons[3].SharedProps.Enabled = ! ( this.CurrentColumn.Index == 0);
                this.collectionEditorToolbar1.Buttons[5].SharedProps.Enabled = this.collectionEditorToolbar1.Buttons[2].SharedProps.Enabled = this.Columns.Count > 0;
            }
           
        }

        private string FormatColumnDisplayName(UltraGridColumn column) 
        {
            // Column 2 with key "Price" shows as "Column [2] - 'Price'".
            return "Column [" + column.Index + "] - '" + column.Key + "'";
        }

        #endregion TreeView-related functions
    	
        #region ButtonDropDown event handler
    	
        private void collectionEditorToolbar1_ButtonDropDown( object sender, Infragistics.Win.UltraWinToolbars.BeforeToolDropdownEventArgs e )
        {
            // Every drop-down on the editor toolbar is cancelled, so no menu opens from it.
            e.Cancel = true;
        }
    	
        #endregion ButtonDropDown event handler
    }
}
