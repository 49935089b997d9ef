/*
 * A Windows Forms control for editing a nav.Styles collection, with a tree of styles beside a
 * property grid. Each tree node keeps one style in its Tag and shows that style's CssClass, and
 * the grid edits the style of the selected node. The constructor turns the toolbar's Add entry
 * into a single "Add Style" button and then builds one node per style. Adding, removing, clearing
 * and renaming through CssClass change the collection and the tree together. UpdateNodes then
 * refreshes node text by position and marks the hosting WebTreeDesignerDialog modified through
 * IsDirty.
 */
namespace Infragistics.WebUI.UltraWebTree.Design
{
    using System;
    using System.Drawing;
    using System.Resources;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Windows.Forms;
    using System.Web.UI.WebControls;

    using Infragistics.Shared;
	using Infragistics.WebUI.Shared;
    using Infragistics.Win.UltraWinTree;
    using Infragistics.Win.UltraWinToolbars;
    using Infragistics.WebUI.Design;
    
    using nav = Infragistics.WebUI.UltraWebNavigator;

    /// <summary>
    /// Collection Editor for Styles.
    /// </summary>
    public class WebTreeStyleCollectionEditor : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Tree listing the styles. Its node order follows the collection order, and each node's
        /// Tag holds the style it shows.
        /// </summary>
        private UltraTree treeViewCollectionEditor;
        private System.Windows.Forms.Panel panel1;
        private Infragistics.WebUI.Design.CollectionEditorToolbar collectionEditorToolbar1;
        /// <summary>
        /// Grid that edits the Tag object of the selected node.
        /// </summary>
        private Infragistics.Shared.UltraPropPagePropertyGrid propertyGrid1;

        /// <summary>
        /// The collection is edited in place, so every add, remove and clear changes the caller's
        /// Styles. While it is null, adding and refreshing do nothing.
        /// </summary>
        private nav.Styles webStyles;
        private Splitter splitter1;
        private System.ComponentModel.Container components;

        /// <summary>
        /// Creates a WebTreeStyleCollectionEditor.
        /// </summary>
		/// <param name="webStyles">Styles to edit.</param>
        public WebTreeStyleCollectionEditor(nav.Styles webStyles)
        {
            // This must run first, because it creates the toolbar and tree used below.
            InitializeComponent();
            this.webStyles = webStyles;

            ///Toolbar code
            PopupMenuTool addPopupTool = this.collectionEditorToolbar1.Buttons[ "Add" ] as PopupMenuTool;
            // The Add popup tool gives access to the toolbars manager, and the first toolbar is
            // the one that is rewritten.
            UltraToolbar toolbar = addPopupTool.ToolbarsManager.Toolbars[0];
            UltraToolbarsManager manager = addPopupTool.ToolbarsManager ;
            
            /// remove Other tool buttons such as separators in the toolbar
            manager.Toolbars[0].Tools.RemoveAt(2);
            // Removing at index 2 twice drops the tools first at positions 2 and 3, because the
            // second tool shifts into index 2 after the first removal.
            manager.Toolbars[0].Tools.RemoveAt(2);
            /// get the image from the toolbar 
            object image = manager.Toolbars[0].Tools[0].SharedProps.AppearancesSmall.Appearance.Image;
            /// remove the tool from the toolbar
            manager.Toolbars[0].Tools.RemoveAt(0);
            /// create a button tool
            ButtonTool addStyleButton = new ButtonTool("Add Style");
            // The caption comes from resources, but the key stays "Add Style" so OnAddItemClick
            // can recognise the button.
            addStyleButton.SharedProps.Caption = SR.GetString( "AddStyle" );
            /// add click event handler to the button
            addStyleButton.ToolClick += new ToolClickEventHandler(this.OnAddItemClick);
            /// insert the new tool into the tools collection
            manager.Tools.Add(addStyleButton);
            /// set the image for the new tool
            addStyleButton.SharedProps.AppearancesSmall.Appearance.Image=image;
            
            /// insert the tool into the toolbar
            toolbar.Tools.InsertTool(0,addStyleButton.Key);
            // Nodes are built after the toolbar is set up. With a null or empty collection no node
            // is created and nothing is selected.
            InitializeNodes();
            if (this.treeViewCollectionEditor.Nodes.Count > 0)
            {
                this.treeViewCollectionEditor.Nodes[0].Selected  = true;
                this.CheckToolbarButtons(null);
            }

        }

        /// <summary>
        /// Creates WebTreeStyleCollectionEditor
        /// </summary>
        public WebTreeStyleCollectionEditor() : this((nav.Styles) null)
        {

        }
        private void OnAddItemClick(object sender, ToolClickEventArgs e) 
        {
            // This key must match the key given to the button built in the constructor. The dialog
            // is marked modified for every click routed here, even when no style is added.
            if ( e.Tool.Key == "Add Style" )
                AddNewStyle();
                
            this.IsDirty = true;
        }

        private void AddNewStyle()
        {
            // With no collection there is nothing to add to, and the node list stays unchanged.
            if ( this.webStyles == null ) return;
            nav.Style style = new nav.Style();
            nav.Styles styles = this.WebStyles;
            // The unique name is taken before the new style is added, so the new style cannot take
            // part in the uniqueness check.
            String uniqueName = this.WebStyles.GetUniqueStyleName( "Style" );
            styles.Add(style);
            // The node text is read from CssClass, so the name must be set before the node is
            // created.
            style.CssClass = uniqueName;


            // The node text comes from FormatNodeDisplayName in effect, since that method returns
            // CssClass. This keeps added nodes consistent with nodes built by
            // InitializeChildNodes.
            UltraTreeNode node  = this.treeViewCollectionEditor.Nodes.Add(null,style.CssClass);
            // The same image index is used when the nodes are built, so added and loaded styles
            // look the same.
            node.Override.NodeAppearance.Image = node.Override.SelectedNodeAppearance.Image= 6;
            // The new node is selected and handed to the grid directly, so the user can edit the
            // new style at once.
            node.Selected = true;
            node.Tag = style;
            this.propertyGrid1.SelectedObject = node.Tag;
            node.BringIntoView();
            // This refreshes every node's text and marks the dialog modified.
            this.UpdateNodes();
        }

        private WebTreeDesignerDialog TreeDesignerDialog
        {
            // This is null when the control is not hosted by a WebTreeDesignerDialog, and IsDirty
            // then has no effect.
            get { return this.ParentForm as WebTreeDesignerDialog; }
        }

        /// <summary>
        /// Reads false and ignores writes when the control is not hosted in a
        /// WebTreeDesignerDialog.
        /// </summary>
        private bool IsDirty
        {
            get
            {
                return (this.TreeDesignerDialog != null && this.TreeDesignerDialog.InternalIsDirty);
            }
            set
            {
                if ( this.TreeDesignerDialog != null )
                    this.TreeDesignerDialog.InternalIsDirty = value;
            }
        }

        /// <summary>
        /// Returns the first selected node, or null when nothing is selected.
        /// </summary>
        private UltraTreeNode CurrentNode
        {
            get
            {
                // This guards against a null or empty selection, so callers only need to check the
                // result for null.
                if (this.treeViewCollectionEditor.SelectedNodes == null ||
                    this.treeViewCollectionEditor.SelectedNodes.Count <= 0)
                    return null;
                else
                    return this.treeViewCollectionEditor.SelectedNodes[0];
            }
        }

        private  Infragistics.WebUI.Shared.Style CurrentWebStyle
        {
            get
            {
                if (this.CurrentNode == null)
                    return null;
                else
                return this.CurrentNode.Tag as Infragistics.WebUI.Shared.Style;
            }
        }

        internal nav.Styles WebStyles
        {
            get
            {
                return this.webStyles;
            }
            set
            {
                // Assigning null clears the tree and leaves no node selected.
                this.webStyles = value;
                // Assigning a collection rebuilds every node from it and selects the first one if
                // there is any.
                this.InitializeNodes();
                  if (this.treeViewCollectionEditor.Nodes.Count > 0)
                    this.treeViewCollectionEditor.Nodes[0].Selected  = true;
                
            }
        }

        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Owned components are released only on an explicit Dispose, not from a finalizer.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Most layout values here are read from the control's resource file. This method also
        /// wires the tree, grid and toolbar events to the handlers below.
        /// </summary>
        private void InitializeComponent()
        {
            ResourceManager resources = new ResourceManager(typeof(WebTreeStyleCollectionEditor));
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
            this.treeViewCollectionEditor.BorderStyle = Infragistics.Win.UIElementBorderStyle.Inset;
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
            this.treeViewCollectionEditor.AfterSelect += new AfterNodeSelectEventHandler(this.treeViewCollectionEditor_AfterSelect);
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
            this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] { this.splitter1, this.propertyGrid1, this.collectionEditorToolbar1 });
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
            this.collectionEditorToolbar1.AddButtonClicked += new CollectionEditorToolbar.AddButtonClickedEventHandler(this.collectionEditorToolbar1_AddButtonClicked);
            this.collectionEditorToolbar1.RemoveButtonClicked += new CollectionEditorToolbar.RemoveButtonClickedEventHandler(this.collectionEditorToolbar1_RemoveButtonClicked);
            this.collectionEditorToolbar1.MoveDownButtonClicked += new CollectionEditorToolbar.MoveDownButtonClickedEventHandler(this.collectionEditorToolbar1_MoveDownButtonClicked);
            this.collectionEditorToolbar1.ClearButtonClicked += new CollectionEditorToolbar.ClearButtonClickedEventHandler(this.collectionEditorToolbar1_ClearButtonClicked);
            this.collectionEditorToolbar1.MoveUpButtonClicked += new CollectionEditorToolbar.MoveUpButtonClickedEventHandler(this.collectionEditorToolbar1_MoveUpButtonClicked);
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
            
            // User Control
            // 
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.panel1, this.treeViewCollectionEditor });
            this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "WebTreeStyleCollectionEditor";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.TabIndex = ((int)(resources.GetObject("$this.TabIndex")));
            this.Visible = ((bool)(resources.GetObject("$this.Visible")));
            ((System.ComponentModel.ISupportInitialize)(this.treeViewCollectionEditor)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// This is raised by the shared toolbar, separately from OnAddItemClick, which handles the
        /// rebuilt "Add Style" button.
        /// </summary>
        private void collectionEditorToolbar1_AddButtonClicked(object sender, ToolClickEventArgs e)
        {
            // Adding from the toolbar event needs a selected node, so nothing is added this way
            // while the list is empty.
            if ( this.treeViewCollectionEditor.SelectedNodes != null &&
                this.treeViewCollectionEditor.SelectedNodes.Count > 0)
            {
                this.AddNewStyle();
            }
        }

        private void collectionEditorToolbar1_RemoveButtonClicked(object sender, ToolClickEventArgs e)
        {
            // Removing requires a selected node, so the click is ignored when nothing is selected.
            UltraTreeNode node = this.CurrentNode;
            if ( node == null )
                return ;
            // The style is read from the node's Tag, which InitializeChildNodes and AddNewStyle
            // always set.
            Infragistics.WebUI.Shared.Style iStyle = node.Tag as Infragistics.WebUI.Shared.Style;

            // The style is removed from the collection by its CssClass name, not by reference.
            this.WebStyles.Remove(iStyle.CssClass);

            
            // The neighbour is found before the node leaves the tree, since afterwards it has no
            // siblings. The previous node is preferred, then the next one.
            UltraTreeNode nodeToSelect = node.PrevVisibleNode;
            if ( nodeToSelect == null )
                nodeToSelect = node.NextVisibleNode;
            // The node is removed from whichever collection holds it, which here is the tree's
            // root Nodes.
            node.ParentNodesCollection.Remove(node);

            // Called only after both lists have lost their entry, so the positions still match.
            this.UpdateNodes();
            // Example: with nodes A, B and C, removing B selects A, and removing A selects B.
            // Removing the only node leaves nothing selected.
            if ( nodeToSelect != null )
                nodeToSelect.Selected = true;

        }

        private void collectionEditorToolbar1_MoveDownButtonClicked(object sender, ToolClickEventArgs e)
        {
            if ( this.WebStyles == null )
                return;
        }

        private void collectionEditorToolbar1_MoveUpButtonClicked(object sender, ToolClickEventArgs e)
        {
            if ( this.WebStyles == null )
                return;
        }
        
        /// <summary>
        /// The first new selection drives the grid, so with several selected nodes only the first
        /// is edited.
        /// </summary>
        private void treeViewCollectionEditor_AfterSelect(object sender, SelectEventArgs e)
        {
            // The grid keeps its previous object when the collection is empty.
            if ( e.NewSelections.Count > 0 && this.WebStyles != null && this.WebStyles.Count > 0)
            {
                UltraTreeNode node = e.NewSelections[0];
                // The grid edits the Style object in the collection itself, so changes apply
                // immediately.
                this.propertyGrid1.SelectedObject = e.NewSelections[0].Tag;
                this.CheckToolbarButtons(node);
            }
        }
        
        /// <summary>
        /// The rename has already been applied to the style, so the refresh reads the new CssClass.
        /// </summary>
        private void propertyGrid1_PropertyValueChanged(object s,  System.Windows.Forms.PropertyValueChangedEventArgs e)
        {
            // Only a CssClass change alters the node text. Edits to other properties do not
            // refresh the nodes or mark the dialog modified here.
            if (e.ChangedItem.PropertyDescriptor.Name == "CssClass") 
            {
                this.UpdateNodes();
            }
        }
  
        private void collectionEditorToolbar1_ClearButtonClicked(object sender,ToolClickEventArgs  e)
        {
            // Clearing runs only while a node is selected, and it empties the collection and the
            // tree together.
            if ( this.CurrentNode != null )
            {
                // The collection and the tree are both emptied, so UpdateChildNodes stays aligned
                // afterwards.
                this.WebStyles.Clear();
                this.treeViewCollectionEditor.Nodes.Clear();
            }
        }

        /// <summary>
        /// The tree is rebuilt from scratch, so nodes added earlier never survive a new collection.
        /// </summary>
        private void InitializeNodes()
        {
            if ( this.treeViewCollectionEditor.Nodes.Count > 0 )
                this.treeViewCollectionEditor.Nodes.Clear();
            if ( this.WebStyles != null && this.WebStyles.Count > 0 )
            {
                this.InitializeChildNodes(this.WebStyles, this.treeViewCollectionEditor.Nodes);
            }
        }

        /// <summary>
        /// One root node is created per style, in collection order. UpdateChildNodes depends on
        /// that order when it matches nodes and styles by index.
        /// </summary>
        private void InitializeChildNodes(nav.Styles webStyles, TreeNodesCollection treeNodes)
        {
            if ( this.WebStyles != null && this.WebStyles.Count > 0 )
            {
                foreach ( Infragistics.WebUI.Shared.Style style in webStyles)
                {
                    string displayName = this.FormatNodeDisplayName(style);
                    UltraTreeNode newNode = treeNodes.Add(null,  displayName);                
                    // Image index 6 into the tree's image list is shared with AddNewStyle, so
                    // every style node looks alike.
                    newNode.Override.NodeAppearance.Image = newNode.Override.SelectedNodeAppearance.Image= 6;
                    newNode.Tag = style;

                }
            }
        }

        /// <summary>
        /// The collection is checked for null before the loop indexes into it.
        /// </summary>
        private void UpdateNodes()
        {
            if ( this.WebStyles == null )
                return ;
            // Only text is refreshed here. Nodes are not added or removed, so the callers keep the
            // counts equal.
            UpdateChildNodes(this.WebStyles, this.treeViewCollectionEditor.Nodes);
            this.CheckToolbarButtons(null);
            // Every refresh counts as a modification, including one caused by a CssClass edit in
            // the grid.
            this.IsDirty = true;
        }

        private void UpdateChildNodes(nav.Styles webStyles, TreeNodesCollection treeNodes)
        {
            // Example: for styles [s0, s1] and two nodes, node 0 gets s0.CssClass and node 1 gets
            // s1.CssClass.
            for (int i = 0; i < treeNodes.Count; i ++ )
            {
                // Tree nodes and styles are matched by position, so this relies on both lists
                // holding the same items in the same order, with no more nodes than styles. Every
                // add, remove and rebuild keeps them aligned.
                treeNodes[i].Text = this.FormatNodeDisplayName(webStyles[i]);
            }
        }

        private void CheckToolbarButtons(UltraTreeNode node)
        {
        }

        /// <summary>
        /// Node text is derived here and in AddNewStyle, and both use CssClass. A style with no
        /// CssClass therefore shows whatever that property returns.
        /// </summary>
        private string FormatNodeDisplayName(Infragistics.WebUI.Shared.Style webStyle)
        {
            return webStyle.CssClass;
        }

    }
}
