using System;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;
using ContentAlignment = System.Drawing.ContentAlignment;
using KeyEventArgs = System.Windows.Forms.KeyEventArgs;
using PropertyValueChangedEventArgs = System.Windows.Forms.PropertyValueChangedEventArgs;

namespace Infragistics.WebUI.UltraWebTab.Design
{
	/// <summary>
	/// Responsible for User interface elmements on the Add/Modify Tabs dialog.
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	public class WebTabCollectionEditor : System.Windows.Forms.UserControl
	{
		#region Private Variables

		private Infragistics.Win.UltraWinTree.UltraTree treeViewCollectionEditor;
		private System.Windows.Forms.Panel panel1;
		private Infragistics.WebUI.Design.CollectionEditorToolbar collectionEditorToolbar1;
		private Infragistics.Win.UltraWinToolbars.ToolBase buttonNewTab;

		private Infragistics.Shared.UltraPropPagePropertyGrid propertyGrid1;
		private UltraWebTab tab;
		private Infragistics.Win.UltraWinToolbars.ToolBase buttonNewSeparator;
		private System.Windows.Forms.Splitter splitter1;
		private System.ComponentModel.Container components = null;
		#endregion

		/// <summary>
		/// Explicit constructor (UltraWebTab)
		/// </summary>
		/// <param name="tab">UltraWebTab</param>
		public WebTabCollectionEditor( UltraWebTab tab )
		{
			InitializeComponent();

			// store reference
			this.tab = tab;

			PopupMenuTool newTabMenu = this.collectionEditorToolbar1.Buttons["Add"] as PopupMenuTool;

			if (newTabMenu != null)
			{
				newTabMenu.Settings.PopupStyle = PopupStyle.Toolbar;

				// since this toolbar does not refresh itself binding to the collections, the New Tab ToolbarsManager.Tools really
				// needs to be added before the PopupMenuTool's child Tools in order to establish the proper subtool correllation. 
				this.buttonNewTab = new ButtonTool("Add New Tab");
				this.buttonNewTab.SharedProps.Caption = SR.GetString("CollectionEditor_AddNewTab");

				// The root tool has to be in ToolbarsManager.Tools before the menu can add an
				// instance by the same key.
				newTabMenu.ToolbarsManager.Tools.Add(this.buttonNewTab);

				// AddTool returns the instance placed in the popup menu, and the field is
				// reassigned to it. The Tag and ToolClick handler below therefore attach to the
				// menu instance that the user actually clicks, not to the root tool registered on
				// the line above.
				this.buttonNewTab = newTabMenu.Tools.AddTool(this.buttonNewTab.Key);

				this.buttonNewTab.Tag = ItemType.Tab;
				buttonNewTab.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.OnAddItemClick);

				// since this toolbar does not refresh itself binding to the collections, the New Separator ToolbarsManager.Tools really
				// needs to be added before the PopupMenuTool's child Tools in order to establish the proper subtool correllation. 
				this.buttonNewSeparator = new ButtonTool("Separator");
				this.buttonNewSeparator.SharedProps.Caption = SR.GetString("CollectionEditor_AddNewTabSeparator");

				newTabMenu.ToolbarsManager.Tools.Add(this.buttonNewSeparator);

				this.buttonNewSeparator = newTabMenu.Tools.AddTool(this.buttonNewSeparator.Key);

				this.buttonNewSeparator.Tag = ItemType.Separator;
				buttonNewSeparator.ToolClick += new ToolClickEventHandler(this.OnAddItemClick);
			}

			// Initialize the property grid control
			if (this.propertyGrid1 != null && this.tab != null)
			{
				// The grid is initialized with the tab itself. Selecting a node later switches
				// SelectedObject to the individual item.
				this.propertyGrid1.Initialize(this.tab);
			}

            // don't allow execution of subsequent code if
            // design time has not setup the object properly
			if (  this.tab == null  )
			{
				// The parameterless constructor passes null, so the tree stays empty until the
				// WebTab setter supplies a tab.
				return;
			}

			// initialize determinator nodes with child elements
			InitializeNodes();

			// select first node in case Active node is null, 
			// this is required for the property dialog to update
			if ( this.treeViewCollectionEditor.Nodes.Count > 0 )
			{
				// Selecting a node raises AfterSelect, which points the property grid at that item
				// and updates the buttons.
				this.treeViewCollectionEditor.Nodes[0].Selected = true;
				CheckToolbarButtons( null );
			}

		} // end explicit constructor

		/// <summary>
		/// Non-explicit constructor
		/// </summary>
		public WebTabCollectionEditor() : this( null )
		{
		} // end non-explicit constructor

		/// <summary>
		/// Event handler invoked when user clicks an item of the add menu.
		/// </summary>
		/// <param name="sender">Sender object</param>
		/// <param name="e">Event arguments</param>
		private void OnAddItemClick( Object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e )
		{
			if ( e.Tool.Tag != null && e.Tool.Tag is ItemType )
			{
				this.AddNewItem( (ItemType)e.Tool.Tag );
			}
			else
			{
				this.AddNewItem( ItemType.Tab );
			}
            
            // The flag is set even when AddNewItem returned early because there is no collection.
            this.IsDirty = true;
		} // end OnAddItemClick


		/// <summary>
		/// Add new item
		/// </summary>
		/// <param name="itemType">Item type</param>
		private void AddNewItem( ItemType itemType )
		{
            // Without a tab there is no collection to add to, and no node is created.
            if ( this.Tabs == null )
			{
                return;
			}

			TabItem newItem = null;

			switch ( itemType )
			{
				case ItemType.Tab:
					newItem = this.Tabs.Add( new Infragistics.WebUI.UltraWebTab.Tab() );
					break;
				case ItemType.Separator:
					newItem = this.Tabs.Add( new Infragistics.WebUI.UltraWebTab.TabSeparator() );
					break;
			}


			// Create new node with item and add it to the nodes collection
			UltraTreeNode newNode = this.treeViewCollectionEditor.Nodes.Add( "item_" + Guid.NewGuid().ToString( "N" ), this.FormatItemDisplayName( newItem, this.Tabs.Count - 1 ) );
			newNode.Override.NodeAppearance.Image = newNode.Override.SelectedNodeAppearance.Image = 14;

			// select node, this is required for the property dialog to update
			newNode.Selected = true;

			// ensure proper display
			newNode.BringIntoView();
			
			// update node display info
			this.UpdateNodes();
		} // end AddNewItem


		/// <summary>
		/// Move current item up.
		/// </summary>
		private void MoveItemUp()
		{
			TabItem item = this.CurrentItem;

			if ( item == null || this.Tabs == null )
			{
				return;
			}

			int previousPos = this.Tabs.IndexOf( item );

			// update underlying collection
			this.Tabs.Remove( item );
			// The item goes back in one slot higher. For example, an item at position 2 is removed
			// and then inserted at 1. The Up button is disabled on the first node, so previousPos
			// is at least 1 here.
			this.Tabs.Insert( previousPos - 1, item );

			// update the nodes also
			UltraTreeNode node = this.CurrentNode;
			TreeNodesCollection parentNodes = this.CurrentNode.ParentNodesCollection;

			parentNodes.Remove( this.CurrentNode );
			// The node is inserted at the same index as the item so the node-index-to-tab-index
			// mapping stays valid.
			parentNodes.Insert( previousPos - 1, node );

			// make sure nodes are called Item_0 - Item_n
			// in case they were non-sequentially set with designer code
			// also, update the item text to reflect new ordering
			node.Selected = true;
			node.BringIntoView();

			this.UpdateNodes();
		} // end MoveItemUp


		/// <summary>
		/// Move current item down.
		/// </summary>
		private void MoveItemDown()
		{
            TabItem item = this.CurrentItem;

            if ( item == null || this.Tabs == null  )
			{
				return;
			}

			int previousPos = this.Tabs.IndexOf( item );

			// update underlying collection
            this.Tabs.Remove( item );
            // The item goes back in one slot lower. For example, an item at position 1 is removed
            // and then inserted at 2. The Down button is disabled on the last node.
            this.Tabs.Insert( previousPos + 1, item );

			// update the nodes also
			UltraTreeNode node = this.CurrentNode;
			TreeNodesCollection parentNodes = this.CurrentNode.ParentNodesCollection;

			parentNodes.Remove( this.CurrentNode );
            parentNodes.Insert( previousPos + 1, node );

            // make sure nodes are called Item_0 - Item_n
            // in case they were non-sequentially set with designer code
            // also, update the item text to reflect new ordering
			node.Selected = true;
			node.BringIntoView();

			this.UpdateNodes();
		} // end MoveItemDown


		/// <summary>
		/// Property used to access the parent dialog.
		/// </summary>	
		private WebTabDesignerDialog TabDesignerDialog
		{
			get
			{
				return this.ParentForm as WebTabDesignerDialog;
			} // end get
		} // end WebTabDesignerDialog


		/// <summary>
		/// Wrapper for WebTabDesignerDialog.InternalIsDirty
		/// </summary>
		private bool IsDirty
		{
			get
			{
				// This reads false, and the setter does nothing, when the control is not hosted in
				// a WebTabDesignerDialog, for example before it has a parent form.
				return this.TabDesignerDialog != null && this.TabDesignerDialog.InternalIsDirty;
			}

			set
			{
				if ( this.TabDesignerDialog != null )
				{
					this.TabDesignerDialog.InternalIsDirty = value;
				}
			}
		} // end IsDirty


		/// <summary>
		/// Property definition for current node.
		/// </summary>
		private UltraTreeNode CurrentNode
		{
			get
			{
				return this.treeViewCollectionEditor.SelectedNodes != null && this.treeViewCollectionEditor.SelectedNodes.Count > 0 ?
					this.treeViewCollectionEditor.SelectedNodes[0] : null;
			}

		} // end Property CurrentNode


		/// <summary>
		/// Property definition for current item.
		/// </summary>
		private TabItem CurrentItem
		{
			get
			{
				// This relies on the tree's top-level nodes matching Tabs one to one and in the
				// same order, because a node's Index is used directly as the tab index. Every add,
				// remove, move and clear must keep both lists in step.
				return this.Tabs == null || this.CurrentNode == null ?
					null : this.Tabs[this.CurrentNode.Index];

			} // end get
		} // end CurrentItem


        /// <summary>
        /// Set/Get UltraWebTab to be displayed in editor.
        /// </summary>
		internal UltraWebTab WebTab
		{
			get { return this.tab; } // end get

			set
			{
				this.tab = value;

				// Nodes are rebuilt before the grid is re-initialized. Selecting the first node
				// afterwards moves the grid onto that item.
				this.InitializeNodes();
				this.propertyGrid1.Initialize( this.tab );

				// select first node in case Active node is null, this is required for the property dialog to update
				if ( this.treeViewCollectionEditor.Nodes.Count > 0 )
				{
					this.treeViewCollectionEditor.Nodes[0].Selected = true;
					this.CheckToolbarButtons( null );
				}
			} // end set

		} // end Property WebTab


        /// <summary>
        /// Convenience property definition for tabs collection.
        /// </summary>
		internal Tabs Tabs
		{
			get { return this.tab == null ? null : this.tab.Tabs; } // end get
		} // end Property Tabs


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		} // end Dispose


		#region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method using the code designer.
        /// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WebTabCollectionEditor));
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
			this.treeViewCollectionEditor.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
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
			// WebTabCollectionEditor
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
			this.Name = "WebTabCollectionEditor";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.TabIndex = ((int)(resources.GetObject("$this.TabIndex")));
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			((System.ComponentModel.ISupportInitialize)(this.treeViewCollectionEditor)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		} // end InitializeComponent
		#endregion
		
		/// <summary>
		/// Event handler invoked when user clicks the Collection editor toolbar "Add" button.
		/// </summary>
		/// <param name="sender">Object (toolbar)</param>
		/// <param name="e">Event arguments</param>
		private void collectionEditorToolbar1_AddButtonClicked(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
            // This path does not set IsDirty directly. It relies on UpdateNodes, called inside
            // AddNewItem, to mark the dialog modified.
            this.AddNewItem( ItemType.Tab );
		} // end collectionEditorToolbar1_AddButtonClicked


		/// <summary>
		/// Event handler invoked when user clicks the Collection editor toolbar "Remove" button.
		/// </summary>
		/// <param name="sender">Object (toolbar)</param>
		/// <param name="e">Event arguments</param>
		private void collectionEditorToolbar1_RemoveButtonClicked(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
            UltraTreeNode node = this.CurrentNode;

            if ( node == null )
			{
                return;
			}

            int itemCount = node.ParentNodesCollection.Count;

            // select either the next or the previous node before removing the node
            if ( node.Index + 1 < itemCount )
			{
                node.ParentNodesCollection[node.Index + 1].Selected = true;
			}
            else
			{
                if ( node.Index - 1 >= 0 )
				{
                    node.ParentNodesCollection[node.Index - 1].Selected = true;
				}
			}

            // The tab is removed once the neighbour shows in the grid, by the node's index while
            // the node is still in the tree, so the index refers to the same position in both lists.
            this.Tabs.RemoveAt( node.Index );

            node.ParentNodesCollection.Remove( node );
            
            this.UpdateNodes();
		} // end collectionEditorToolbar1_RemoveButtonClicked


		/// <summary>
		/// Event handler invoked when user clicks the Collection editor toolbar "MoveUp" button.
		/// </summary>
		/// <param name="sender">Object (toolbar)</param>
		/// <param name="e">Event arguments</param>
		private void collectionEditorToolbar1_MoveUpButtonClicked(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
            if ( this.Tabs == null )
			{
                return;
			}

			this.MoveItemUp();            
		} // end collectionEditorToolbar1_MoveUpButtonClicked


		/// <summary>
		/// Event handler invoked when user highlights a node in the tree.
		/// </summary>
		/// <param name="sender">Object (treeviewcollectioneditor)</param>
		/// <param name="e">Event arguments</param>
		private void treeViewCollectionEditor_AfterSelect(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e)
		{
            // check for a selected node and a collection containing items
            if ( e.NewSelections.Count > 0 && this.Tabs != null && this.Tabs.Count > 0 )
			{
                UltraTreeNode newActive = e.NewSelections[0];
                // The node index is used as the tab index here, the same mapping CurrentItem
                // depends on.
                this.propertyGrid1.SelectedObject = this.Tabs[newActive.Index];

                this.CheckToolbarButtons( newActive );
			}
		} // end treeViewCollectionEditor_AfterSelect


		/// <summary>
		/// Event handler invoked when user changes property values.
		/// </summary>
		/// <param name="s">Sender object</param>
		/// <param name="e">Event arguments</param>
		private void propertyGrid1_PropertyValueChanged(Object s, PropertyValueChangedEventArgs e)
		{
            // if the user changed the "Key" property, make sure to update the node text to reflect the changes
            if ( e.ChangedItem.PropertyDescriptor.Name == "Key" )
			{
                this.UpdateNodes();
			}

            // if the property grid indicates the collection has been changes, reflect it in the parent
            // window's dirty bit, so the changes will be saved by an ok click
            if ( this.TabDesignerDialog != null ) 
			{
				TabDesignerDialog.InternalIsDirty = true; 
			}
		} // end propertyGrid1_PropertyValueChanged


		/// <summary>
		/// Event handler invoked when user clicks the Collection editor toolbar "Clear" button.
		/// </summary>
		/// <param name="sender">Object (toolbar)</param>
		/// <param name="e">Event arguments</param>
		private void collectionEditorToolbar1_ClearButtonClicked(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
            if ( this.Tabs != null )
			{
                if ( this.Tabs.Count > 0 )
				{
					// UpdateNodes below clears the tree when the collection is empty, so the nodes
					// follow the cleared tabs.
					this.Tabs.Clear();
				}
			}

            this.UpdateNodes();
		} // end collectionEditorToolbar1_ClearButtonClicked


		/// <summary>
		/// Event handler invoked before a Collection editor toolbar button drops down.
		/// </summary>
		/// <param name="sender">Object (toolbar)</param>
		/// <param name="e">Event arguments</param>
		private void collectionEditorToolbar1_ButtonDropDown(object sender, Infragistics.Win.UltraWinToolbars.BeforeToolDropdownEventArgs e)
		{
		} // end collectionEditorToolbar1_ButtonDropDown


		/// <summary>
		/// Event handler invoked when user clicks the Collection editor toolbar "MoveDown" button.
		/// </summary>
		/// <param name="sender">Object (toolbar)</param>
		/// <param name="e">Event arguments</param>
		private void collectionEditorToolbar1_MoveDownButtonClicked(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
            if ( this.Tabs == null )
			{
                return;
			}

			this.MoveItemDown();			
		} // end collectionEditorToolbar1_MoveDownButtonClicked


		/// <summary>
		/// Initialize the Nodes collection to correspond w/ the collection defined
		/// in the UltraWebTab object.
		/// </summary>
		private void InitializeNodes()
		{
            // make sure everything is cleared out
			if ( this.treeViewCollectionEditor.Nodes.Count > 0 )
			{
				// Nodes are rebuilt from scratch so that a newly assigned tab never shows the
				// nodes of the previous one.
				this.treeViewCollectionEditor.Nodes.Clear();
			}
            
			if ( this.Tabs != null && this.Tabs.Count > 0 )
			{
				// create a node for each item
				int itemIndex;
				string itemDisplayName;
				UltraTreeNode itemNode;

				foreach ( TabItem item in this.Tabs )
				{
                    // The index comes from the collection rather than a loop counter, so the label
                    // shows the item's actual position.
                    itemIndex = this.Tabs.IndexOf( item );
					itemDisplayName = this.FormatItemDisplayName( item, itemIndex );

					itemNode = this.treeViewCollectionEditor.Nodes.Add( "Item_" + itemIndex, itemDisplayName );
					itemNode.Override.NodeAppearance.Image = itemNode.Override.SelectedNodeAppearance.Image = 6;
				} // end foreach

			} // end if

			this.CheckToolbarButtons( null );
		} // end InitializeNodes


		/// <summary>
		/// Update all node attributes.
		/// </summary>
		private void UpdateNodes()
		{
            if ( this.Tabs == null || this.Tabs.Count == 0 )
			{
				this.treeViewCollectionEditor.Nodes.Clear();				
				this.CheckToolbarButtons( null );
				IsDirty = true;

				return;
			}

			// Each node is relabelled from the tab at the same position, so the "[index]" part of
			// the text follows the current order after a move or removal.
			for ( int i = this.treeViewCollectionEditor.Nodes.Count - 1; i >= 0; i-- )
			{
                if ( i > this.Tabs.Count - 1 )
				{
                    this.treeViewCollectionEditor.Nodes.RemoveAt( i );
				}
                else
				{
					this.treeViewCollectionEditor.Nodes[i].Text = this.FormatItemDisplayName( this.Tabs[i], i );
				}
			}

			this.CheckToolbarButtons( null );

			// Every path through this method marks the dialog modified, the early return too.
			IsDirty = true;
		} // end UpdateNodes


		/// <summary>
		/// Handle display state of toolbar buttons.
		/// </summary>
		/// <param name="node">Currently visible node</param>
		private void CheckToolbarButtons( UltraTreeNode node )
		{
			// init check
			if ( node == null )
			{
				// Callers pass null to mean "use the current selection".
				node = this.CurrentNode;
			}

			// Buttons 2 and 3 start enabled whenever a node is selected, and button 1 follows the
			// same rule. The block below then narrows 2 and 3 by position.
			this.collectionEditorToolbar1.Buttons[3].SharedProps.Enabled =
				this.collectionEditorToolbar1.Buttons[2].SharedProps.Enabled = node != null;

			this.collectionEditorToolbar1.Buttons[1].SharedProps.Enabled = node != null;

			// Button 4 depends only on whether the collection holds items, not on the selection.
			this.collectionEditorToolbar1.Buttons[4].SharedProps.Enabled = this.Tabs != null && this.Tabs.Count > 0;

			if ( node == null )
			{
				return;
			}

			// take care of up/down buttons
			if ( this.CurrentItem != null )
			{
                // Button 3 is disabled on the last node and button 2 on the first. A single node
                // therefore disables both.
                this.collectionEditorToolbar1.Buttons[3].SharedProps.Enabled =
					( this.CurrentNode.Index != this.Tabs.Count - 1 );

                this.collectionEditorToolbar1.Buttons[2].SharedProps.Enabled =
					( this.CurrentNode.Index != 0 );
			}
		} // end CheckToolbarButtons


		/// <summary>
		/// Utility function to format a nicer display name.
		/// </summary>
		/// <param name="item">Tab item</param>
		/// <param name="index">Index of the item</param>
		/// <returns>Formatted name</returns>
		private string FormatItemDisplayName( TabItem item, int index )
		{
			// The text is the item's type name, its position and its Key in quotes. For example, a
			// Tab at index 2 with key "home" shows as "Tab [2] - 'home'".
			String itemDisplayName = item.GetType().Name;
			string text = "'" + item.Key + "'";

			return itemDisplayName + " [" + index + "] - " + text;
		} // end FormatItemDisplayName


		#region Non Public Members

		private enum ItemType
		{
			Tab,				
			Separator
		} // end enum ItemType

		#endregion
	
	} // end class WebTabCollectionEditor

} // end namespace Infragistics.WebUI.UltraWebTab.Design
