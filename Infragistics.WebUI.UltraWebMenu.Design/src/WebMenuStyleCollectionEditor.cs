/*
 * A Windows Forms designer control edits a menu's style collection. A tree on the left holds one
 * node per style, labelled with its CssClass and tagged with the style object, and a property grid
 * on the right edits the style behind the selected node. The constructor rebuilds the toolbar's
 * Add dropdown into a single Add Style button and then fills the tree from the collection. Add,
 * remove, clear and CssClass edits update the collection and the tree, then flag the hosting
 * designer dialog as dirty through IsDirty. Node labels are matched to styles by position, so the
 * tree's order has to follow the collection's order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.WebUI.UltraWebTree;
using Infragistics.WebUI.UltraWebMenu.Design;
using Infragistics.WebUI.UltraWebNavigator;
using Infragistics.WebUI.Design;


namespace Infragistics.WebUI.UltraWebMenu.Design
{
	/// <summary>
	/// Collection editor for the styles of a menu.
	/// </summary>
    public class WebMenuStyleCollectionEditor : System.Windows.Forms.UserControl
    {
        private Infragistics.Win.UltraWinTree.UltraTree			treeViewCollectionEditor;
        private System.Windows.Forms.Panel			            panel1;
        private CollectionEditorToolbar						    collectionEditorToolbar1;
        private Infragistics.Shared.UltraPropPagePropertyGrid	propertyGrid1;
        /// <summary>
        /// The collection being edited; it is null when built through the parameterless
        /// constructor, and in that case adding a style and relabelling nodes do nothing.
        /// </summary>
        private Infragistics.WebUI.UltraWebNavigator.Styles webStyles;
        private System.Windows.Forms.Splitter					splitter1;

        private System.ComponentModel.Container components = null;

        public WebMenuStyleCollectionEditor( Infragistics.WebUI.UltraWebNavigator.Styles webStyles )
		{
			InitializeComponent();

			// The field is set directly rather than through WebStyles, so the tree is built once
			// by the InitializeNodes call below.
			this.webStyles = webStyles;

			// Determine the UI for adding new nodes since this collection is an 
			// array and we can't implement the internal AddRoot type UI to get
			// this control rendered with that UI
			Infragistics.Win.UltraWinToolbars.PopupMenuTool tool = this.collectionEditorToolbar1.Buttons[ "Add" ] as Infragistics.Win.UltraWinToolbars.PopupMenuTool;
			Infragistics.Win.UltraWinToolbars.UltraToolbar toolbar = tool.ToolbarsManager.Toolbars[0];
			Infragistics.Win.UltraWinToolbars.UltraToolbarsManager toolbarsManager = tool.ToolbarsManager;
		
			// Remove all the PopupMenu entries attached to the 'Add' button ...
			toolbarsManager.Toolbars[0].Tools.RemoveAt( 2 );
			toolbarsManager.Toolbars[0].Tools.RemoveAt( 2 );

			// Remember the original image and remove this very last reference from the
			// toolbar's button image so that we can still display it after v remove the 
			// 'Add' button
			object image = toolbarsManager.Toolbars[0].Tools[ 0 ].SharedProps.AppearancesSmall.Appearance.Image;
			toolbarsManager.Toolbars[0].Tools.RemoveAt( 0 );
			
			// Create the new button and set its properties ...
			Infragistics.Win.UltraWinToolbars.ButtonTool newTool = new Infragistics.Win.UltraWinToolbars.ButtonTool( "Add Style" );
			newTool.SharedProps.Caption = SR.GetString("AddStyle");
			newTool.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler( this.OnAddItemClick );
			toolbarsManager.Tools.Add( newTool );
			newTool.SharedProps.AppearancesSmall.Appearance.Image = image;
			// Inserting at index 0 puts the new button in the slot the removed tool occupied.
			toolbar.Tools.InsertTool( 0, newTool.Key );

			InitializeNodes();

			// With an empty collection no node gets selected and the property grid stays empty.
			if( this.treeViewCollectionEditor.Nodes.Count > 0 ) 
			{
				this.treeViewCollectionEditor.Nodes[0].Selected = true;
				CheckToolbarButtons(null);
			}
		}

        public WebMenuStyleCollectionEditor() : this( null ){}
        // Since the toolbar's adding button is a PopupMenuTool, we need to determine
        // what item was clicked so that the correct add type is executed.  Run the 
        // event args back up the tree to the CollectionEditorToolbar where the appropriate
        // event is raised.
        private void OnAddItemClick( object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e )
        {
            if( e.Tool.Key == "Add Style" )
                this.AddNewStyle();

			// IsDirty is set on every click routed here, but the flag only reaches a dialog when
			// the control is hosted in a WebMenuDesignerDialog.
			this.IsDirty = true;
        }

		private void AddNewStyle()
		{			
			if( null == webStyles )
				return;

			string styleName = "Style";

			Infragistics.WebUI.UltraWebNavigator.Style newStyle = new Infragistics.WebUI.UltraWebNavigator.Style();
			// The unique name is requested before the new style is added, so the unnamed style is
			// not in the collection when the name is chosen.
			string uniqueName = this.WebStyles.GetUniqueStyleName( styleName );
			this.WebStyles.Add( newStyle );
			newStyle.CssClass = uniqueName;
			
			// The node has no key and is labelled with the style's CssClass; it is appended at the
			// end of the tree, and UpdateChildNodes later relabels nodes by position.
			UltraTreeNode newNode = this.treeViewCollectionEditor.Nodes.Add( null,  newStyle.CssClass );
			// Image index 6 is used for both the normal and the selected appearance, the same as
			// in InitializeChildNodes.
			newNode.Override.NodeAppearance.Image = newNode.Override.SelectedNodeAppearance.Image = 6;
			newNode.Tag = newStyle;
			newNode.Selected = true;
			this.propertyGrid1.SelectedObject = newNode.Tag;

			newNode.BringIntoView();	
			// UpdateNodes relabels every node and marks the editor dirty.
			this.UpdateNodes();
		}

		private WebMenuDesignerDialog MenuDesignerDialog
		{
			get
			{
				// This is null while the control is not parented to a WebMenuDesignerDialog.
				return this.ParentForm as WebMenuDesignerDialog;
			}
		}

		
		/// <summary>
		/// Returns/sets whether or not this collection editor is considered to be
		/// 'dirty'.  Isn't dirty by default.
		/// </summary>
		private bool IsDirty
		{
			// With no dialog the getter returns false and the setter discards the value.
			get
			{
				if( null == this.MenuDesignerDialog )
					return false;
				else
					return this.MenuDesignerDialog.InternalIsDirty;
			}
			set
			{
				if( null != this.MenuDesignerDialog )
					this.MenuDesignerDialog.InternalIsDirty = value;
			}
		}

        private Infragistics.Win.UltraWinTree.UltraTreeNode CurrentNode
        {
            get
            {
                // Returns null when nothing is selected, and CurrentWebStyle then returns null as
                // well.
                if( this.treeViewCollectionEditor.SelectedNodes == null ||
                    this.treeViewCollectionEditor.SelectedNodes.Count <= 0 )
                    return null;
                return this.treeViewCollectionEditor.SelectedNodes[ 0 ];
            }
        }

        // Helper property to make rest of class easier to read, returns the style of the current node
        private Infragistics.WebUI.Shared.Style CurrentWebStyle { get { return this.CurrentNode == null ? null : this.CurrentNode.Tag as Infragistics.WebUI.Shared.Style; } }
        

		internal Infragistics.WebUI.UltraWebNavigator.Styles WebStyles
        {
            get { return this.webStyles; }
            // Unlike the constructor, the setter does not call CheckToolbarButtons after selecting
            // the first node.
            set 
            { 
                this.webStyles = value;
                this.InitializeNodes();

                // Make sure to select the first item in the list if one exists ...
                if( this.treeViewCollectionEditor.Nodes.Count > 0 )
                    this.treeViewCollectionEditor.Nodes[0].Selected = true;
            }
        }
        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #endregion

        #region InitializeComponent
        private void InitializeComponent()
        {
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
            // WebTreeCollectionEditor
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.panel1,
                                                                          this.treeViewCollectionEditor});
            this.Name = "WebTreeCollectionEditor";
            this.Size = new System.Drawing.Size(576, 464);
            ((System.ComponentModel.ISupportInitialize)(this.treeViewCollectionEditor)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
		#region Event Handlers

		/// <summary>
		/// Responds to 'add' tool click event
		/// </summary>
		private void collectionEditorToolbar1_AddButtonClicked(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			// Add a new node ...
			if( null != this.treeViewCollectionEditor.SelectedNodes && this.treeViewCollectionEditor.SelectedNodes.Count > 0 )
			{
				UltraTreeNode prevSelectedNode = this.treeViewCollectionEditor.SelectedNodes[ 0 ];
				// The add runs only while a node is selected, so with an empty tree this handler
				// adds nothing.
				this.AddNewStyle();
			}
		}

		/// <summary>
		/// Responds to 'remove tool click event
		/// </summary>
		private void collectionEditorToolbar1_RemoveButtonClicked(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			UltraTreeNode selectedNode = this.CurrentNode;
			if (null == selectedNode)
				return;

			Infragistics.WebUI.Shared.Style selectedStyle = selectedNode.Tag as Infragistics.WebUI.Shared.Style;
			

			// The style is removed from the collection by its CssClass name, not by reference.
			this.WebStyles.Remove(selectedStyle.CssClass);

			// The neighbour is taken before removal: the previous visible node first, then the
			// next one. When the only node is removed, both are null and nothing is left selected.
			UltraTreeNode newSelectedNode = selectedNode.PrevVisibleNode;
			if ( null == newSelectedNode )
				newSelectedNode = selectedNode.NextVisibleNode;

			selectedNode.ParentNodesCollection.Remove( selectedNode );
			// After removal the remaining nodes are relabelled by position, and the editor is
			// marked dirty.
			this.UpdateNodes();
			
			if ( null != newSelectedNode  )
				newSelectedNode.Selected = true;
		}

		private void collectionEditorToolbar1_MoveDownButtonClicked(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			if( null == this.WebStyles )
				return;
		}

		/// <summary>
		/// Responds to 'move up' tool click event
		/// </summary>
		private void collectionEditorToolbar1_MoveUpButtonClicked(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			if( null == this.WebStyles )
				return;
		}

		private void treeViewCollectionEditor_AfterSelect(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e)
		{
            // A selection updates the grid only when a node was newly selected and the collection
            // is non-empty.
            if( e.NewSelections.Count > 0 &&
                null != this.WebStyles &&
                this.WebStyles.Count > 0 )
            {
                UltraTreeNode node = e.NewSelections[0];
                this.propertyGrid1.SelectedObject = e.NewSelections[0].Tag;

                CheckToolbarButtons( node );
            }
		}

		private void propertyGrid1_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
		{
			// A CssClass change relabels every node, and UpdateNodes also sets the dirty flag. Any
			// other property change sets the dirty flag directly.
			if( e.ChangedItem.PropertyDescriptor.Name == "CssClass")
			{
				this.UpdateNodes();
			}
			else
				this.IsDirty = true;
		}

		/// <summary>
		/// Responds to 'clear' tool click event
		/// </summary>
		private void collectionEditorToolbar1_ClearButtonClicked(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			// Clear runs only while a node is selected. It empties the collection and the tree and
			// detaches the grid.
			if( null != this.CurrentNode)
			{
				this.WebStyles.Clear();
				this.treeViewCollectionEditor.Nodes.Clear();
				this.propertyGrid1.SelectedObject = null;
				this.IsDirty = true;
			}
		}

		#endregion // Event Handlers

		
		#region Private Methods

		/// <summary>
		/// Clears and initializes the root node of the tree
		/// </summary>
		private void InitializeNodes( )
		{
			// The tree is cleared first, so calling this again rebuilds it instead of adding
			// duplicate nodes.
			if( this.treeViewCollectionEditor.Nodes.Count > 0 )
			{
				this.treeViewCollectionEditor.Nodes.Clear();
			}

			if( null != this.WebStyles && this.WebStyles.Count > 0 )
			{
				this.InitializeChildNodes( this.webStyles, this.treeViewCollectionEditor.Nodes );
			}
		}

		/// <summary>
		/// Initializes a child node of the tree
		/// </summary>
		private void InitializeChildNodes( Infragistics.WebUI.UltraWebNavigator.Styles webStyles, Infragistics.Win.UltraWinTree.TreeNodesCollection treeNodes )
		{
			// The guard checks the WebStyles property, not the parameter; the one caller passes
			// the same collection for both.
			if( null != this.WebStyles && this.WebStyles.Count > 0 )
			{
				// Nodes are added in enumeration order, which gives node i the style at position i
				// that UpdateChildNodes relies on.
				foreach( Infragistics.WebUI.Shared.Style style in webStyles )
				{
                    string text = this.FormatNodeDisplayName( style );
					UltraTreeNode childNode = treeNodes.Add( null, text );
					childNode.Override.NodeAppearance.Image = childNode.Override.SelectedNodeAppearance.Image = 6;
					childNode.Tag = style;
				}
			}
		}

		/// <summary>
		/// Updates all the nodes in the tree, formats their text and updates their value
		/// property
		/// </summary>
		private void UpdateNodes( )
		{
			if( null == this.WebStyles )
				return;

			this.UpdateChildNodes( this.WebStyles, this.treeViewCollectionEditor.Nodes );
			this.CheckToolbarButtons( null );
			this.IsDirty = true;
		}

		/// <summary>
		/// Updates the text and value of all the tree nodes
		/// </summary>
		private void UpdateChildNodes( Infragistics.WebUI.UltraWebNavigator.Styles webStyles, Infragistics.Win.UltraWinTree.TreeNodesCollection treeNodes )
		{
			// The loop runs over the tree's nodes, not the styles; with three nodes, the labels
			// come from webStyles[0] through webStyles[2].
			for( int i = 0; i < treeNodes.Count; i++ )
			{
				treeNodes[ i ].Text = this.FormatNodeDisplayName( webStyles[i] );
			}
		}

		private void CheckToolbarButtons( UltraTreeNode node )
		{
		}

		private string FormatNodeDisplayName( Infragistics.WebUI.Shared.Style webStyle )
		{
            // A node's label is the style's CssClass, so renaming the class in the grid changes
            // the label once UpdateNodes runs.
            return webStyle.CssClass;
		}

		#endregion // Private Methods
	}
}
