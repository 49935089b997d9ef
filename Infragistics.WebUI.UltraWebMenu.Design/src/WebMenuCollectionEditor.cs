/*
 * Provides a design-time editor for a web menu's item hierarchy: a tree on the left mirrors the
 * Items collection, with each node's Tag holding its Item, and a property grid on the right edits
 * the selected entry. Selecting a node copies the item's properties, plus those of its menu level,
 * into one shared ExtendedWebItem, and the grid shows that copy. PropertyValueChanged writes each
 * edited property back to the real item or level by name. The toolbar's add, remove, move and
 * clear actions change the item collections and the tree nodes in the same way, keeping them
 * index-parallel. UpdateNodes then refreshes node texts and raises the dirty flag on the hosting
 * dialog.
 */
#region Using directives

using Infragistics.Win.UltraWinTree;
using System;

#endregion

namespace Infragistics.WebUI.UltraWebMenu.Design
{
	/// <summary>
	/// Hosted inside a WebMenuDesignerDialog, whose dirty flag it sets through IsDirty; if it has
	/// another parent, changes are not reported.
	/// </summary>
	public class WebMenuCollectionEditor : System.Windows.Forms.UserControl
	{
        private Infragistics.Win.UltraWinTree.UltraTree treeViewCollectionEditor;
        private System.Windows.Forms.Panel panel1;
        private Infragistics.WebUI.Design.CollectionEditorToolbar collectionEditorToolbar1;
        private Infragistics.Shared.UltraPropPagePropertyGrid propertyGrid1;
        /// <summary>
        /// Root item collection being edited; add and move actions do nothing while it is null.
        /// </summary>
        private Infragistics.WebUI.UltraWebNavigator.Items webItems;
        private Infragistics.WebUI.UltraWebNavigator.UltraWebMenu webMenu;
        private System.Windows.Forms.Splitter splitter1;
        /// <summary> Required designer variable. </summary>
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// Single proxy object shown in the property grid for every selection; its values are
        /// overwritten on each AfterSelect.
        /// </summary>
        private ExtendedWebItem extendedWebItem;
        #region ExtendedWebItem

        /// <summary>
        /// Item subclass that adds the menu level's settings as properties, so one grid can show an
        /// item and its level together; values are copied in on selection and copied back on edit.
        /// </summary>
        class ExtendedWebItem : Infragistics.WebUI.UltraWebNavigator.Item
        {
            private string levelClass;
            private string levelHoverClass;
            private string levelHiliteClass;
            private string levelImage;
            private string levelIslandClass;
            /// <summary>
            /// Starts at True to match the DefaultValue attribute on LevelCheckBoxes, so the grid
            /// treats True as the unchanged value.
            /// </summary>
            private Infragistics.WebUI.UltraWebNavigator.CheckBoxes levelCheckBoxes = Infragistics.WebUI.UltraWebNavigator.CheckBoxes.True;

            /// <summary>
            /// Stored on the menu level rather than the item, so a change here reaches every item
            /// at the same depth.
            /// </summary>
            [LocalizedCategory("LC_Level Attributes")]
            [LocalizedDescription("LD_PropertyObject_P_LevelClassgetreturn")]
            [System.ComponentModel.Editor(typeof(Infragistics.WebUI.UltraWebNavigator.ClassUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
            public string LevelClass
            {
                get { return this.levelClass; }
                set { this.levelClass = value; }
            }

            [LocalizedCategory("LC_Level Attributes")]
            [LocalizedDescription("LD_PropertyObject_P_LevelHoverClassgetreturn")]
            [System.ComponentModel.Editor(typeof(Infragistics.WebUI.UltraWebNavigator.ClassUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
            public string LevelHoverClass
            {
                get { return this.levelHoverClass; }
                set { this.levelHoverClass = value; }
            }

            [LocalizedCategory("LC_Level Attributes")]
            [LocalizedDescription("LD_PropertyObject_P_LevelHiliteClassgetreturn")]
            [System.ComponentModel.Editor(typeof(Infragistics.WebUI.UltraWebNavigator.ClassUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
            public string LevelHiliteClass
            {
                get { return this.levelHiliteClass; }
                set { this.levelHiliteClass = value; }
            }

            [LocalizedCategory("LC_Level Attributes")]
            [LocalizedDescription("LD_PropertyObject_P_LevelImageget")]
            [System.ComponentModel.Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
            public string LevelImage
            {
                get { return this.levelImage; }
                set { this.levelImage = value; }
            }

            [LocalizedCategory("LC_Level Attributes")]
            [LocalizedDescription("LD_PropertyObject_P_LevelIslandClass")]
            [System.ComponentModel.Editor(typeof(Infragistics.WebUI.UltraWebNavigator.ClassUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
            public string LevelIslandClass
            {
                get { return this.levelIslandClass; }
                set { this.levelIslandClass = value; }
            }

            [LocalizedCategory("LC_Level Attributes")]
            [LocalizedDescription("LD_PropertyObject_P_LevelCheckBoxes")]
            [System.ComponentModel.DefaultValue(Infragistics.WebUI.UltraWebNavigator.CheckBoxes.True)]
            public Infragistics.WebUI.UltraWebNavigator.CheckBoxes LevelCheckBoxes
            {
                get { return this.levelCheckBoxes; }
                set { this.levelCheckBoxes = value; }
            }
        }
        #endregion

        /// <summary>
        /// Builds the layout, replaces the toolbar's Add tool with two add buttons, fills the tree
        /// from webItems and selects the first root node.
        /// </summary>
        public WebMenuCollectionEditor( Infragistics.WebUI.UltraWebNavigator.UltraWebMenu webMenu, Infragistics.WebUI.UltraWebNavigator.Items webItems  )
		{
			InitializeComponent();

			this.webMenu = webMenu;
			this.webItems = webItems;

			// support the designtime attributes
			this.extendedWebItem = new ExtendedWebItem();

            // remove default Add Button from the toolbar
            Infragistics.Win.UltraWinToolbars.PopupMenuTool pmTool = (Infragistics.Win.UltraWinToolbars.PopupMenuTool)this.collectionEditorToolbar1.Buttons["Add"];
            // Taken before the removal below because the two new buttons are later inserted into
            // this same first toolbar.
            Infragistics.Win.UltraWinToolbars.UltraToolbar toolbar = pmTool.ToolbarsManager.Toolbars[0];

            Infragistics.Win.UltraWinToolbars.UltraToolbarsManager toolbarManager = pmTool.ToolbarsManager;
            // Relies on the default Add tool being at position 0 of the first toolbar.
            toolbarManager.Toolbars[0].Tools.RemoveAt(0);

            // create a tool for adding top level Item
            Infragistics.Win.UltraWinToolbars.ButtonTool add_TopLevelItem = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add Top Level Item");
            add_TopLevelItem.SharedProps.Caption = SR.GetString("AddTopLevelItem");
            add_TopLevelItem.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(OnAddItemClick);

            // create a tool for adding submenu Item
            Infragistics.Win.UltraWinToolbars.ButtonTool add_SubMenu = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add Submenu Item");
            add_SubMenu.SharedProps.Caption = SR.GetString( "AddSubmenuItem" );
            add_SubMenu.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(OnAddItemClick);

            // InsertTool below places tools by key, so both are first registered with the
            // manager's Tools collection.
            toolbarManager.Tools.Add(add_TopLevelItem);
            toolbarManager.Tools.Add(add_SubMenu);

            add_TopLevelItem.SharedProps.AppearancesSmall.Appearance.Image = this.imageList1.Images[0];
            add_SubMenu.SharedProps.AppearancesSmall.Appearance.Image = this.imageList1.Images[1];

            // Positions 0 and 1 put the two add buttons at the front, where the removed Add tool
            // was.
            toolbar.Tools.InsertTool(0, add_TopLevelItem.Key);
            toolbar.Tools.InsertTool(1, add_SubMenu.Key);

			this.InitializeNodes();
			
			// make sure there's always a selected node
			if ( this.treeViewCollectionEditor.Nodes.Count > 0 )
			{
				// Selecting the node raises AfterSelect, which loads the shared proxy and puts it
				// in the grid.
				this.treeViewCollectionEditor.Nodes[0].Selected = true;
				this.CheckToolbarButtons( null );
			}

			this.propertyGrid1.CommandsVisibleIfAvailable = true;
            this.propertyGrid1.Initialize(this.webMenu);
			this.propertyGrid1.ToolbarVisible = true;
            this.propertyGrid1.PropertySort = System.Windows.Forms.PropertySort.Categorized;
		}

        /// <summary>
        /// Passes null for both menu and items, so the add and move actions return early until
        /// WebItems is assigned.
        /// </summary>
        public WebMenuCollectionEditor()
            : this(null, null)
        {
        }

        /// <summary>
        /// Both add buttons share this handler and are told apart by tool key; the dirty flag is
        /// set even when the add returned early.
        /// </summary>
        private void OnAddItemClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            if (e.Tool.Key == "Add Top Level Item")
            {
                this.AddNewNode();
            }
            else if (e.Tool.Key == "Add Submenu Item")
            {
                this.AddChildNode();
            }
            this.IsDirty = true;
        }

        /// <summary>
        /// Appends a top-level item and a matching root node, tags the node with the item, and
        /// selects it so the grid shows the new entry.
        /// </summary>
        private void AddNewNode()
        {
            if (this.webItems == null)
                return;

            Infragistics.WebUI.UltraWebNavigator.Item newItem = this.WebItems.Add("Top Item");
            UltraTreeNode node = this.treeViewCollectionEditor.Nodes.Add(null, newItem.Text);
            // The same image index is used here, in AddChildNode and in InitializeChildNodes, so
            // all nodes look alike.
            node.Override.NodeAppearance.Image = node.Override.SelectedNodeAppearance.Image = 6;
            node.Tag = newItem;
            node.Selected = true;
            node.BringIntoView();
            this.UpdateNodes();
        }

        /// <summary>
        /// Adds a child under the selected item and node; the parent keeps the selection. For
        /// example, with "File" selected, a "Sub Menu Item" is appended to File's Items and to
        /// File's node.
        /// </summary>
        private void AddChildNode()
        {
            if (this.webItems == null)
                return;

            if (this.CurrentNode == null)
            {
                // no selection, can't add child item
                return;
            }

            Infragistics.WebUI.UltraWebNavigator.Item newItem = this.CurrentWebItem.Items.Add("Sub Menu Item");
            UltraTreeNode node = this.CurrentNode.Nodes.Add(null, newItem.Text);
            node.Override.NodeAppearance.Image = node.Override.SelectedNodeAppearance.Image = 6;
            node.Tag = newItem;
            node.BringIntoView();
            this.UpdateNodes();
        }

        /// <summary>
        /// Swaps the selected entry with its previous sibling in both the item collection and the
        /// tree, so the same index refers to the same item in each.
        /// </summary>
        void MoveNodeUp()
		{
			if ( this.CurrentWebItem == null )
				return;

			if ( this.CurrentWebItem.Index > 0 )
			{
				Infragistics.WebUI.UltraWebNavigator.Item currentItem = this.CurrentWebItem;
				int index = currentItem.Index;
				// Nested items are moved within their owner's Items; top-level items (Level 0)
				// within the root collection.
				if (currentItem.Level > 0)
				{
					currentItem.Owner.Items.Remove(currentItem);
					// Example: an item at index 2 is removed, then reinserted at index 1, taking
					// the place of its earlier sibling.
					currentItem.Owner.Items.Insert(index -1, currentItem );
				}
				else
				{
					this.WebItems.Remove(currentItem);
					this.WebItems.Insert(index - 1, currentItem);
				}				

				// Held in a local because the node must be reinserted and reselected after it
				// leaves the collection.
				UltraTreeNode node = this.CurrentNode;
				TreeNodesCollection tempNodes = node.ParentNodesCollection;
				tempNodes.Remove(this.CurrentNode);
				tempNodes.Insert( index - 1, node );
				// Reselecting raises AfterSelect, so the grid again shows the moved entry.
				node.Selected = true;
				node.BringIntoView();
				this.UpdateNodes();
			}
		}

		/// <summary>
		/// Mirror of MoveNodeUp; returns before touching the tree when the item is already last
		/// among its siblings.
		/// </summary>
		void MoveNodeDown()
		{
			if ( this.CurrentWebItem == null )
				return;

			int index = this.CurrentWebItem.Index;
			Infragistics.WebUI.UltraWebNavigator.Item currentItem = this.CurrentWebItem;
			if (currentItem.Level > 0)
			{
				// Example: among 3 siblings, an item at index 2 fails 2 < 2 and stays put; one at
				// index 1 moves to 2.
				if ( this.CurrentWebItem.Index < currentItem.Owner.Items.Count - 1)
				{
					currentItem.Owner.Items.Remove(currentItem);
					currentItem.Owner.Items.Insert(index + 1, currentItem );
				}
				else
				{
					return;
				}
				
			}
			else
			{
				
				if ( this.CurrentWebItem.Index < this.WebItems.Count - 1 )
				{
					this.WebItems.Remove(currentItem);
					this.WebItems.Insert(index + 1, currentItem);
				}
				else
				{
					return;
				}

			}		

			// The tree is only changed after the item move succeeded, keeping both collections in
			// step.
			UltraTreeNode node = this.CurrentNode;
			TreeNodesCollection tempNodes = node.ParentNodesCollection;
			tempNodes.Remove(this.CurrentNode);
			tempNodes.Insert( index + 1, node );
			node.Selected = true;
			node.BringIntoView();
			this.UpdateNodes();
		}

        /// <summary>
        /// Null when the control is not hosted in a WebMenuDesignerDialog.
        /// </summary>
        private WebMenuDesignerDialog MenuDesignerDialog
        {
            get
            {
                return this.ParentForm as WebMenuDesignerDialog;
            }
        }

        /// <summary>
        /// Reads false and ignores writes when there is no hosting dialog.
        /// </summary>
        private bool IsDirty
        {
            get { return this.MenuDesignerDialog != null && this.MenuDesignerDialog.InternalIsDirty; }
            set
            {
                if (this.MenuDesignerDialog != null)
                    this.MenuDesignerDialog.InternalIsDirty = value;
            }
        }

        /// <summary>
        /// Returns the following sibling, or null for the last one. Example: with 3 siblings, index
        /// 0 gives siblings[1] and index 2 gives null.
        /// </summary>
        UltraTreeNode NextNode(UltraTreeNode node)
        {
            TreeNodesCollection siblings = node.ParentNodesCollection;
            int index = node.Index;
            int usableCount = siblings.Count;
            if (index == usableCount - 1)
                return null;
            else
                return siblings[index + 1];
        }

        /// <summary>
        /// Returns the preceding sibling, or null for the first one.
        /// </summary>
        UltraTreeNode PrevNode(UltraTreeNode node)
        {
            TreeNodesCollection siblings = node.ParentNodesCollection;
            int index = node.Index;
            if (index == 0)
                return null;
            else
                return siblings[index - 1];            
        }

        /// <summary>
        /// First selected node, or null when nothing is selected.
        /// </summary>
        UltraTreeNode CurrentNode
        {
            get
            {
                return this.treeViewCollectionEditor.SelectedNodes != null &&
                       this.treeViewCollectionEditor.SelectedNodes.Count > 0 ?
                       this.treeViewCollectionEditor.SelectedNodes[0] : null;
            }
        }

        /// <summary>
        /// The getter returns null when there is no selection or the node's Tag is not an Item; the
        /// setter selects the root node whose position equals the item's Index.
        /// </summary>
        Infragistics.WebUI.UltraWebNavigator.Item CurrentWebItem
        {
            get
            {
                return this.CurrentNode == null ?
                       null : this.CurrentNode.Tag as Infragistics.WebUI.UltraWebNavigator.Item;
            }
            set
            {
                this.treeViewCollectionEditor.SelectedNodes.Clear();
                this.treeViewCollectionEditor.Nodes[value.Index].Selected = true;
            }
        }

        internal Infragistics.WebUI.UltraWebNavigator.UltraWebMenu WebMenu
        {   
            get { return this.webMenu; }
            set { this.webMenu = value; }
        }

        /// <summary>
        /// Assigning a new collection rebuilds the whole tree and selects its first root node,
        /// which refreshes the grid.
        /// </summary>
        internal Infragistics.WebUI.UltraWebNavigator.Items WebItems
        {   
            get { return this.webItems; }
            set
            {
                this.webItems = value;
                this.InitializeNodes();
                if ( this.treeViewCollectionEditor.Nodes.Count > 0 )
				{
					this.treeViewCollectionEditor.Nodes[0].Selected = true;
				}
            }
        }
		/// <summary> Clean up any resources being used. </summary>
		protected override void Dispose( bool disposing )
		{
			// Releases only the components container; the controls themselves are disposed by the
			// base class.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

	    #region Component Designer generated code
        
        /// <summary> Required method for Designer support - do not modify 
        /// the contents of this method with the code editor. </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WebMenuCollectionEditor));
            this.treeViewCollectionEditor = new Infragistics.Win.UltraWinTree.UltraTree();
            this.panel1 = new System.Windows.Forms.Panel();
            this.propertyGrid1 = new Infragistics.Shared.UltraPropPagePropertyGrid();
            this.collectionEditorToolbar1 = new Infragistics.WebUI.Design.CollectionEditorToolbar();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.treeViewCollectionEditor)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeViewCollectionEditor
            // 
            this.treeViewCollectionEditor.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.treeViewCollectionEditor.Dock = System.Windows.Forms.DockStyle.Left;
            this.treeViewCollectionEditor.FullRowSelect = true;
            this.treeViewCollectionEditor.HideSelection = false;
            this.treeViewCollectionEditor.Name = "treeViewCollectionEditor";
            this.treeViewCollectionEditor.Size = new System.Drawing.Size(240, 464);
            this.treeViewCollectionEditor.TabIndex = 2;
            this.treeViewCollectionEditor.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.treeViewCollectionEditor_AfterSelect);
            // 
            // panel1
            // 
            this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                 this.propertyGrid1,
                                                                                 this.collectionEditorToolbar1,
                                                                                 this.splitter1});
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(240, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(336, 464);
            this.panel1.TabIndex = 3;
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.CommandsVisibleIfAvailable = true;
            this.propertyGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid1.LargeButtons = false;
            this.propertyGrid1.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.propertyGrid1.Location = new System.Drawing.Point(3, 32);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
            this.propertyGrid1.Size = new System.Drawing.Size(333, 432);
            this.propertyGrid1.TabIndex = 1;
            this.propertyGrid1.Text = "propertyGrid1";
            this.propertyGrid1.ToolbarVisible = false;
            this.propertyGrid1.ViewBackColor = System.Drawing.SystemColors.Window;
            this.propertyGrid1.ViewForeColor = System.Drawing.SystemColors.WindowText;
            this.propertyGrid1.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid1_PropertyValueChanged);
            // 
            // collectionEditorToolbar1
            // 
            this.collectionEditorToolbar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.collectionEditorToolbar1.Location = new System.Drawing.Point(3, 0);
            this.collectionEditorToolbar1.Name = "collectionEditorToolbar1";
            this.collectionEditorToolbar1.Size = new System.Drawing.Size(333, 32);
            this.collectionEditorToolbar1.TabIndex = 0;
            this.collectionEditorToolbar1.AddButtonClicked += new Infragistics.WebUI.Design.CollectionEditorToolbar.AddButtonClickedEventHandler(this.collectionEditorToolbar1_AddButtonClicked);
            this.collectionEditorToolbar1.RemoveButtonClicked += new Infragistics.WebUI.Design.CollectionEditorToolbar.RemoveButtonClickedEventHandler(this.collectionEditorToolbar1_RemoveButtonClicked);
            this.collectionEditorToolbar1.MoveDownButtonClicked += new Infragistics.WebUI.Design.CollectionEditorToolbar.MoveDownButtonClickedEventHandler(this.collectionEditorToolbar1_MoveDownButtonClicked);
            this.collectionEditorToolbar1.ClearButtonClicked += new Infragistics.WebUI.Design.CollectionEditorToolbar.ClearButtonClickedEventHandler(this.collectionEditorToolbar1_ClearButtonClicked);
            this.collectionEditorToolbar1.MoveUpButtonClicked += new Infragistics.WebUI.Design.CollectionEditorToolbar.MoveUpButtonClickedEventHandler(this.collectionEditorToolbar1_MoveUpButtonClicked);
            // 
            // splitter1
            // 
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 464);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // WebMenuCollectionEditor
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.panel1,
                                                                          this.treeViewCollectionEditor});
            this.Name = "WebMenuCollectionEditor";
            this.Size = new System.Drawing.Size(576, 464);
            ((System.ComponentModel.ISupportInitialize)(this.treeViewCollectionEditor)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region Toolbar EventHandlers

        /// <summary>
        /// Adds a top-level item, but only while some node is selected.
        /// </summary>
        private void collectionEditorToolbar1_AddButtonClicked(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            if (this.treeViewCollectionEditor.SelectedNodes != null &&
                this.treeViewCollectionEditor.SelectedNodes.Count > 0)
            {
                UltraTreeNode selectedNode = this.treeViewCollectionEditor.SelectedNodes[0];
                this.AddNewNode();
            }
                

        }
        /// <summary>
        /// Deletes the selected entry from its owning collection and from the tree, then moves the
        /// selection to a neighbour before the node goes away.
        /// </summary>
        private void collectionEditorToolbar1_RemoveButtonClicked(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            UltraTreeNode node = this.CurrentNode;
            if (node == null) // no selection
                return;

            Infragistics.WebUI.UltraWebNavigator.Item webItem = node.Tag as Infragistics.WebUI.UltraWebNavigator.Item;
            
            // Nested items are removed from their owner's Items; top-level ones from the root
            // collection.
            if (webItem.Level > 0)
            {	
                webItem.Owner.Items.Remove(webItem);
            }
            else
            {
                this.WebItems.Remove(webItem);
            }
            
            // Prefers the next sibling, then the previous one. Example: deleting the last of 3
            // siblings selects the one at index 1.
            UltraTreeNode nextNode = this.NextNode(node);
            if (nextNode == null)
                nextNode = this.PrevNode(node);
            if (nextNode != null)
                nextNode.Selected = true;
            else
            {
                // A node with no siblings passes the selection to its parent; a root node with no
                // siblings leaves nothing selected.
                if (node.Index == 0 && node.Parent != null)
                    node.Parent.Selected = true;
            }
            node.Remove();

            // With the tree empty, no node holds the selection, so the grid is cleared by hand.
            if (this.treeViewCollectionEditor.Nodes.Count == 0)
                this.propertyGrid1.SelectedObject = null;
            this.UpdateNodes();
        }

        /// <summary>
        /// Ignored when there is no collection or no selection.
        /// </summary>
        private void collectionEditorToolbar1_MoveDownButtonClicked(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            if (this.WebItems == null)
                return;
            if (this.CurrentNode != null)
            {
                this.MoveNodeDown();
            }
        }

        private void collectionEditorToolbar1_MoveUpButtonClicked(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            if (this.WebItems == null)
                return;

            if (this.CurrentNode != null)
            {
                this.MoveNodeUp();
            }
        }
        #endregion

        #region TreeView EventHandlers

        /// <summary>
        /// Copies the selected item's properties, and those of its level, into the shared proxy and
        /// shows that proxy in the grid.
        /// </summary>
        private void treeViewCollectionEditor_AfterSelect(object sender, SelectEventArgs e)
        {	
			if ( e.NewSelections.Count > 0 && this.webItems != null && this.webItems.Count > 0  )
			{
                UltraTreeNode node = e.NewSelections[0];
				Infragistics.WebUI.UltraWebNavigator.Item webItem = node.Tag as Infragistics.WebUI.UltraWebNavigator.Item;
                this.extendedWebItem.AccessKey = webItem.AccessKey;
				this.extendedWebItem.CheckBox = webItem.CheckBox;
                this.extendedWebItem.Checked = webItem.Checked;
                this.extendedWebItem.CssClass = webItem.CssClass;
				this.extendedWebItem.DataKey = webItem.DataKey;
				this.extendedWebItem.Enabled = webItem.Enabled;
				this.extendedWebItem.Hidden = webItem.Hidden;
				this.extendedWebItem.HiliteClass = webItem.HiliteClass;
				this.extendedWebItem.HoverClass = webItem.HoverClass;
				this.extendedWebItem.HoverImageUrl = webItem.HoverImageUrl;
				this.extendedWebItem.ImageUrl = webItem.ImageUrl;
				this.extendedWebItem.IslandClass = webItem.IslandClass;
                this.extendedWebItem.Separator = webItem.Separator;
                this.extendedWebItem.Style = webItem.Style;
				this.extendedWebItem.Tag = webItem.Tag;
				this.extendedWebItem.TargetFrame = webItem.TargetFrame;
				this.extendedWebItem.TargetUrl = webItem.TargetUrl;
				this.extendedWebItem.Text = webItem.Text;
				this.extendedWebItem.ToolTip = webItem.ToolTip;

                // Image sub-properties are copied one by one so the proxy's own image objects hold
                // the values.
                this.extendedWebItem.Images.DefaultImage.AlternateText = webItem.Images.DefaultImage.AlternateText;
                this.extendedWebItem.Images.DefaultImage.Url = webItem.Images.DefaultImage.Url;
                this.extendedWebItem.Images.HoverImage.AlternateText = webItem.Images.HoverImage.AlternateText;
                this.extendedWebItem.Images.HoverImage.Url = webItem.Images.HoverImage.Url;

                // Node depth picks the level: a root node (Level 0) reads Levels[0], its children
                // read Levels[1].
                Infragistics.WebUI.UltraWebNavigator.Level level = this.WebMenu.Levels[node.Level];
                this.extendedWebItem.LevelCheckBoxes = level.LevelCheckBoxes;
                this.extendedWebItem.LevelClass = level.LevelClass;
                this.extendedWebItem.LevelHiliteClass = level.LevelHiliteClass;
                this.extendedWebItem.LevelHoverClass = level.LevelHoverClass;
                this.extendedWebItem.LevelImage = level.LevelImage;
                this.extendedWebItem.LevelIslandClass = level.LevelIslandClass;

				// The grid edits the proxy, not the real item; PropertyValueChanged pushes each
				// change back.
				this.propertyGrid1.SelectedObject = this.extendedWebItem;         
                this.CheckToolbarButtons(node);
			}

        }
        #endregion


		/// <summary>
		/// Writes the single property just changed in the grid from the proxy to the selected item,
		/// or to the menu level for Level* properties.
		/// </summary>
		private void propertyGrid1_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
		{
			Infragistics.WebUI.UltraWebNavigator.Item webItem = this.CurrentNode.Tag as Infragistics.WebUI.UltraWebNavigator.Item;
			
			string changedPropName = e.ChangedItem.PropertyDescriptor.Name;

			System.Windows.Forms.GridItem parentGridItem = e.ChangedItem.Parent;

            // Image sub-properties arrive with a parent grid item labelled for the image;
            // "Default…" or "Hover…" picks the target image, and the child label picks Url or
            // AlternateText.
            if ( parentGridItem != null && parentGridItem.Label != null &&
                 parentGridItem.Label.EndsWith("Image") )
            {
                string propName = e.ChangedItem.Label;
                if ( propName != null )
                {
                    if ( parentGridItem.Label.StartsWith("Default") )
                    {
                        Infragistics.WebUI.WebControls.SimpleImage source = this.extendedWebItem.Images.DefaultImage;
                        Infragistics.WebUI.WebControls.SimpleImage dest = webItem.Images.DefaultImage;

                        if ( propName == "Url" )
                            dest.Url = source.Url;
                        else if ( propName == "AlternateText" )
                            dest.AlternateText = source.AlternateText;
                    }
                    else if ( parentGridItem.Label.StartsWith("Hover") )
                    {
                        Infragistics.WebUI.WebControls.SimpleImage source = this.extendedWebItem.Images.HoverImage;
                        Infragistics.WebUI.WebControls.SimpleImage dest = webItem.Images.HoverImage;

                        if ( propName == "Url" )
                            dest.Url = source.Url;
                        else if ( propName == "AlternateText" )
                            dest.AlternateText = source.AlternateText;
                    }
                }
            }
            
            if ( changedPropName == "AccessKey" )
                webItem.AccessKey = this.extendedWebItem.AccessKey;
			if ( changedPropName == "CheckBox" )
                webItem.CheckBox = this.extendedWebItem.CheckBox;
            if ( changedPropName == "Checked" )
                webItem.Checked = this.extendedWebItem.Checked;
            if ( changedPropName == "CssClass" )
                webItem.CssClass = this.extendedWebItem.CssClass;
            if ( changedPropName == "DataKey" )
                webItem.DataKey = this.extendedWebItem.DataKey;
            if ( changedPropName == "Enabled" )
                webItem.Enabled = this.extendedWebItem.Enabled;
            if ( changedPropName == "Hidden" )
                webItem.Hidden = this.extendedWebItem.Hidden;
            if ( changedPropName == "HiliteClass" )
                webItem.HiliteClass = this.extendedWebItem.HiliteClass;
            if ( changedPropName == "HoverClass" )
                webItem.HoverClass = this.extendedWebItem.HoverClass;
			if ( changedPropName == "HoverImageUrl" )
				webItem.HoverImageUrl = this.extendedWebItem.HoverImageUrl;
			if ( changedPropName == "ImageUrl" )
				webItem.ImageUrl = this.extendedWebItem.ImageUrl;

			if ( changedPropName == "IslandClass" )
				webItem.IslandClass = this.extendedWebItem.IslandClass;
            if ( changedPropName == "Separator" )
                webItem.Separator = this.extendedWebItem.Separator;
            if ( changedPropName == "Tag" )
                webItem.Tag = this.extendedWebItem.Tag;
            if ( changedPropName == "TargetFrame" )
                webItem.TargetFrame = extendedWebItem.TargetFrame;
            if ( changedPropName == "TargetUrl" )
                webItem.TargetUrl = extendedWebItem.TargetUrl;
			if ( changedPropName == "Text" )
				webItem.Text = this.extendedWebItem.Text;


            // Level properties go to Levels at the node's depth, so they affect every item at that
            // depth.
            if ( changedPropName == "LevelCheckBoxes" )
                this.WebMenu.Levels[this.CurrentNode.Level].LevelCheckBoxes = this.extendedWebItem.LevelCheckBoxes;
            if ( changedPropName == "LevelClass" )
                this.WebMenu.Levels[this.CurrentNode.Level].LevelClass = this.extendedWebItem.LevelClass;
            if ( changedPropName == "LevelImage" )
                this.WebMenu.Levels[this.CurrentNode.Level].LevelImage = this.extendedWebItem.LevelImage;
            if ( changedPropName == "LevelHoverClass" )
                this.WebMenu.Levels[this.CurrentNode.Level].LevelHoverClass = this.extendedWebItem.LevelHoverClass;
            if ( changedPropName == "LevelHiliteClass" )
                this.WebMenu.Levels[this.CurrentNode.Level].LevelHiliteClass = this.extendedWebItem.LevelHiliteClass;
            if ( changedPropName == "LevelIslandClass" )
                this.WebMenu.Levels[this.CurrentNode.Level].LevelIslandClass = this.extendedWebItem.LevelIslandClass;
            if ( changedPropName == "ToolTip" )
                webItem.ToolTip = this.extendedWebItem.ToolTip;

			// Node texts are refreshed only when the displayed text can change.
			if ( changedPropName == "Text" )				
				this.UpdateNodes();

            if (changedPropName == "Separator")
            {
                // Turning Separator on clears the item's text, and the tree is refreshed to show
                // the blank label.
                if (webItem.Separator)
                {
                    webItem.Text = "";
                    this.UpdateNodes();
                }
            }

			// Every grid edit marks the designer dirty, even when no property name above matched.
			this.IsDirty = true;
		}
		
		

		/// <summary>
		/// Empties the whole collection and tree, but only while a node is selected.
		/// </summary>
		private void collectionEditorToolbar1_ClearButtonClicked(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			if ( this.CurrentNode != null )
			{
				this.WebItems.Clear();
				this.treeViewCollectionEditor.Nodes.Clear();
				this.propertyGrid1.SelectedObject = null;
				this.UpdateNodes();
			}
		}



		/// <summary>
		/// Discards existing nodes and rebuilds the tree from the root collection.
		/// </summary>
		private void InitializeNodes()
		{
			// clear out tree
			if ( this.treeViewCollectionEditor.Nodes.Count > 0 )
			{
				this.treeViewCollectionEditor.Nodes.Clear();
			}

			if ( this.webItems != null && this.webItems.Count > 0 )
			{
				// recursively initialize tree nodes
				this.InitializeChildNodes( this.webItems, this.treeViewCollectionEditor.Nodes );
			}
		}

		/// <summary>
		/// Depth-first: each item gets a node tagged with it, then its own Items fill that node's
		/// children, so the tree follows the item nesting exactly.
		/// </summary>
		private void InitializeChildNodes( Infragistics.WebUI.UltraWebNavigator.Items webItems, TreeNodesCollection treeNodes )
		{
			if ( this.WebItems != null && this.WebItems.Count > 0 )
			{
				string  displayText;
				UltraTreeNode node;
				foreach( Infragistics.WebUI.UltraWebNavigator.Item item in webItems )
				{
					displayText = this.FormatNodeDisplayName(item);

                    node = treeNodes.Add(null, displayText);

					node.Override.NodeAppearance.Image = node.Override.SelectedNodeAppearance.Image = 6;
					node.Tag = item;
					this.InitializeChildNodes(item.Items, node.Nodes);
				}
			}
		}

		/// <summary>
		/// Common finish for add, move, remove and clear: refreshes node texts and marks the
		/// designer dirty.
		/// </summary>
		private void UpdateNodes()
		{
			if ( this.WebItems == null )
				return;
			this.UpdateChildNodes( this.WebItems, this.treeViewCollectionEditor.Nodes );
			this.CheckToolbarButtons( null );
			this.IsDirty = true;
		}

		/// <summary>
		/// Pairs nodes and items by position, which holds only while both collections keep the same
		/// order. Example: treeNodes[1] takes its text from webItems[1], then recurses into that
		/// item's children.
		/// </summary>
		private void UpdateChildNodes( Infragistics.WebUI.UltraWebNavigator.Items webItems, TreeNodesCollection treeNodes )
		{
			for ( int iNode = 0; iNode < treeNodes.Count; iNode++ )
			{
				treeNodes[iNode].Text = this.FormatNodeDisplayName( webItems[iNode] );

				if ( webItems[iNode].Items.Count > 0 )
					this.UpdateChildNodes( webItems[iNode].Items, treeNodes[iNode].Nodes );
			}
		}


		private void CheckToolbarButtons( UltraTreeNode node )
		{
		}

		/// <summary>
		/// Gives an empty label for an item whose Text is null.
		/// </summary>
		private string FormatNodeDisplayName( Infragistics.WebUI.UltraWebNavigator.Item item )
		{
			return item.Text == null ? "" : item.Text;	
		}

    }
}
