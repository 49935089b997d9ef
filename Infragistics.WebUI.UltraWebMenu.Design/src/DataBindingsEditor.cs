/*
 * A designer control that edits an UltraWebMenu's DataBindings in a working list before they are
 * written back. The constructor fills a list view with items that wrap clones of the menu's
 * existing bindings. On first activation it asks the designer host for the menu's hierarchical
 * designer, reads its data source schema and builds a tree of nested view schemas, flagging
 * repeated view names and attaching schemas to listed bindings whose names match. The user adds
 * bindings from the selected tree node, reorders or removes them and edits the selected one in the
 * property grid, and each change marks a hosting WebMenuDesignerDialog dirty. ApplyBindings then
 * clears the menu's DataBindings and adds the listed bindings in list order.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.Design.WebControls;
using System.Globalization;


using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.WebUI.UltraWebNavigator;
using Infragistics.WebUI.Design;

namespace Infragistics.WebUI.UltraWebMenu.Design
{
    /// <summary>
    /// Used by the UltraWebMenu designer to allow user selected data members
    /// for populating the menu at runtime.  This editor is similar to the one
    /// built into Visual Studio .NET for DataGrids except that it supports 
    /// nesting.
    /// </summary>
    public class DataBindingsEditor : DesignerFormBase
    {
        // Nested class imlementations
        #region SchemaTreeNode Class

        private class SchemaTreeNode : UltraTreeNode
        {
            /// <summary>
            /// The view schema this node shows; its Name is also the node's text.
            /// </summary>
            private IDataSourceViewSchema _schema;
            /// <summary>
            /// Set by PopulateChildSchemas when another node anywhere in the tree has the same view
            /// name; AddBinding then also records the node's depth on the new binding.
            /// </summary>
            private bool _duplicate;

            // Constructors
            #region Constructors
            public SchemaTreeNode( IDataSourceViewSchema schema ) : base(null, schema.Name)
            {
                _schema = schema;
            }

            #endregion //Constructors

            #region Properties

            #region Schema

            /// <summary>
            /// Returned as object; AddBinding hands it straight to the binding's schema accessor.
            /// </summary>
            public object Schema
            {
                get{ return _schema; }
            }

            #endregion //Schema

            #region Duplicate

            public bool Duplicate
            {
                get{ return _duplicate; }
                set{ _duplicate = value; }
            }

            #endregion //Duplicate

            #endregion //Properties
        }

        #endregion //SchemaTreeNode Class

        #region BindingListViewItem

        /// <summary>
        /// List item that carries the ItemBinding being edited; the property grid edits this
        /// binding, and ApplyBindings copies it into the menu.
        /// </summary>
        private class BindingListViewItem : ListViewItem
        {
            #region Private Variables

            private ItemBinding _binding;

            #endregion //Private Variables

            // Constructors
            #region Constructors
            public BindingListViewItem( ItemBinding binding ) : base(binding.DataMember)
            {
                _binding = binding;
            }

            #endregion //Constructors

            #region Base Class Overrides

            #region Equals
            /// <summary>
            /// Items are equal when their bindings share DataMember and Depth; the item text and
            /// the attached schema play no part.
            /// </summary>
            public override bool Equals(object o)
            {
                if (o is BindingListViewItem &&
                    this.Binding.DataMember == ((BindingListViewItem)o).Binding.DataMember &&
                    this.Binding.Depth == ((BindingListViewItem)o).Binding.Depth)
                    return true;

                return false;
            }
            #endregion //Equals

            #region GetHashCode
            /// <summary>
            /// Hashes the displayed text, which is the DataMember or the empty-binding caption.
            /// </summary>
            public override int GetHashCode()
            {
                return this.Text.GetHashCode();
            }
            #endregion //GetHashCode

            #endregion //Base Class Overrides

            #region Properties

            #region Binding

            public ItemBinding Binding
            {
                get{ return _binding; }
            }

            #endregion //Binding

            #endregion //Properties
        }

        #endregion //BindingListViewItem

        #region Member Variables

        /// <summary>
        /// Menu whose DataBindings seed the list, whose designer supplies the schema, and whose
        /// DataBindings ApplyBindings replaces.
        /// </summary>
        private Infragistics.WebUI.UltraWebNavigator.UltraWebMenu _webMenu;

		private System.ComponentModel.IContainer components;
		
        /// <summary>
        /// Holds only SchemaTreeNode nodes, built in OnInitialActivated; its selected node is the
        /// source of every added binding.
        /// </summary>
        private UltraTree _schemaTreeView;
        private CollectionEditorToolbar _toolBar;
		private Infragistics.Shared.UltraPropPagePropertyGrid _propertyGrid;
        /// <summary>
        /// Working list of BindingListViewItem; its order is the order ApplyBindings writes.
        /// </summary>
        private System.Windows.Forms.ListView _bindingsListView;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;

        #endregion //Member Variables

        #region Constructor
		public DataBindingsEditor(IServiceProvider serviceProvider, Infragistics.WebUI.UltraWebNavigator.UltraWebMenu webMenu) : base(serviceProvider)
		{

			_webMenu = webMenu;
		
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Both events push the selected item's binding into the property grid through
            // UpdateSelectedBinding.
            _bindingsListView.GotFocus += new EventHandler(OnBindingsListViewGotFocus);
            _bindingsListView.SelectedIndexChanged += new EventHandler(OnBindingsListViewSelectedIndexChanged);
            

            // Swaps the first tool of the first toolbar for a plain button that adds a binding
            // straight from the tree selection, keeping the old tool's image.
            PopupMenuTool oldAddBindingButton = this._toolBar.Buttons["Add"] as PopupMenuTool;
            UltraToolbar tb = oldAddBindingButton.ToolbarsManager.Toolbars[0];
            UltraToolbarsManager tm = oldAddBindingButton.ToolbarsManager;

            // Read before RemoveAt so the replacement button can reuse the image.
            object oldImage = tm.Toolbars[0].Tools[0].SharedProps.AppearancesSmall.Appearance.Image;
            
            tm.Toolbars[0].Tools.RemoveAt(0);
            
            ButtonTool addBindingButton = new ButtonTool("Add Binding");
            addBindingButton.SharedProps.Caption = SR.GetString("AddBinding");
            addBindingButton.ToolClick += new ToolClickEventHandler(collectionEditorToolbar1_AddButtonClicked);
            // The tool must be registered with the manager first, because InsertTool adds it to
            // the toolbar by key.
            tm.Tools.Add(addBindingButton);
            
            addBindingButton.SharedProps.AppearancesSmall.Appearance.Image = oldImage;

            tb.Tools.InsertTool(0, addBindingButton.Key);
                    
            // Each item wraps a clone obtained through ICloneable, and the property grid edits
            // these clones rather than the menu's own bindings.
            foreach (ItemBinding binding in WebMenu.DataBindings)
            {
                BindingListViewItem item = new BindingListViewItem((ItemBinding)((ICloneable)binding).Clone());
                
                // If the DataMember property of the binding is empty then set the text of the item to
                // a string indicating that.
                //
                if (!string.IsNullOrEmpty(binding.DataMember))
                    item.Text = binding.DataMember;
                else
                    item.Text = SR.GetString("WebMenuBindingsEditor_EmptyBindingText");

                this._bindingsListView.Items.Add(item);
            }
		}
        #endregion //Constructor

        #region Properties

        #region Public/Internal Properties

        #region WebMenu

        internal Infragistics.WebUI.UltraWebNavigator.UltraWebMenu WebMenu
        {
            get{ return _webMenu; }
            set{ _webMenu = value; }
        }

        #endregion //WebMenu

        #region WebItems

        internal Infragistics.WebUI.UltraWebNavigator.Items WebItems
        {
            get{ return _webMenu.Items; }
        }

        #endregion //WebItems

        #endregion //Public/Internal Properties

        #region Protected/Private Properties
        #region IsDirty

        /// <summary>
        /// Reads false, and ignores writes, when the control is not hosted in a
        /// WebMenuDesignerDialog.
        /// </summary>
        private bool IsDirty
        {
            get { return this.MenuDesignerDialog != null && this.MenuDesignerDialog.InternalIsDirty; }
            set { if (this.MenuDesignerDialog != null) this.MenuDesignerDialog.InternalIsDirty = value; }
        } 
        #endregion //IsDirty

        #region MenuDesignerDialog
        
        /// <summary>
        /// Null when the parent form is missing or of another type.
        /// </summary>
        private WebMenuDesignerDialog MenuDesignerDialog
        {
            get { return this.ParentForm as WebMenuDesignerDialog; }
        } 
        #endregion //MenuDesignerDialog

        #endregion //Protected/Private Properties

        #endregion //Properties

        #region Event Handling
        #region collectionEditorToolbar1_RemoveButtonClicked
        /// <summary>
        /// After removal the selection moves to the item that now holds the same index, or to the
        /// previous one if the last item was removed. Example: with 3 items, removing index 2
        /// leaves 2 items, so index drops to 1 and item 1 is selected; removing the only item
        /// leaves index -1 and nothing selected.
        /// </summary>
        private void collectionEditorToolbar1_RemoveButtonClicked(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            if (this._bindingsListView.SelectedIndices.Count > 0)
            {
                this.IsDirty = true;
                int index = this._bindingsListView.SelectedIndices[0];
                this._bindingsListView.Items.RemoveAt(index);
                
                if (index >= this._bindingsListView.Items.Count)
                    index --;

                if (index >=0 && this._bindingsListView.Items.Count > 0)
                    this._bindingsListView.Items[index].Selected = true;
            }
        } 
        #endregion //collectionEditorToolbar1_RemoveButtonClicked

        #region collectionEditorToolbar1_ClearButtonClicked
        /// <summary>
        /// The grid is emptied because no item remains whose binding it could show.
        /// </summary>
        private void collectionEditorToolbar1_ClearButtonClicked(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            this.IsDirty = true;
            this._bindingsListView.Items.Clear();
            this._propertyGrid.SelectedObject = null;

            UpdateEnabledStates();
        }
        #endregion //collectionEditorToolbar1_ClearButtonClicked

        #region propertyGrid1_PropertyValueChanged
        /// <summary>
        /// Any edit marks the dialog dirty, but only a DataMember change alters the list caption,
        /// which is taken from the first selected item's binding.
        /// </summary>
        private void propertyGrid1_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
        {
            this.IsDirty = true;
            if (e.ChangedItem.PropertyDescriptor.Name == "DataMember")
            {
                BindingListViewItem item = (BindingListViewItem)this._bindingsListView.SelectedItems[0];
                
                // If the DataMember property of the binding is empty then set the text of the item to
                // a string indicating that.
                //
                if (item.Binding.DataMember == null || item.Binding.DataMember.Length == 0)
                    item.Text = SR.GetString("WebMenuBindingsEditor_EmptyBindingText");
                else
                    item.Text = item.Binding.DataMember;

                // Redraws the list so the new caption shows at once.
                this._bindingsListView.Refresh();
            }
        } 
        #endregion //propertyGrid1_PropertyValueChanged

        #region collectionEditorToolbar1_AddButtonClicked
        private void collectionEditorToolbar1_AddButtonClicked(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            this.IsDirty = true;
            AddBinding();
        }
        #endregion //collectionEditorToolbar1_AddButtonClicked

        #region OnSchemaTreeViewAfterSelect
        private void OnSchemaTreeViewAfterSelect(object sender, SelectEventArgs e)
        {
            UpdateEnabledStates();
        }
        #endregion //OnSchemaTreeViewAfterSelect

        #region OnSchemaDoubleClick
        /// <summary>
        /// Toggles the expansion of the selected node and then adds a binding from it; the dirty
        /// flag is set even when no node is selected and nothing is added.
        /// </summary>
        private void OnSchemaTreeDoubleClick(object sender, EventArgs e)
        {
            this.IsDirty = true;

            if (this._schemaTreeView.SelectedNodes.Count > 0)
                this._schemaTreeView.SelectedNodes[0].Toggle();
            AddBinding();
        }
        #endregion //OnSchemaDoubleClick

        #region OnSchemaTreeGotFocus
        /// <summary>
        /// Entering the tree clears the grid, so the grid never shows a binding while the user is
        /// choosing a schema.
        /// </summary>
        private void OnSchemaTreeGotFocus(object sender, EventArgs e)
        {
            _propertyGrid.SelectedObject = null;
        }
        #endregion //OnSchemaTreeGotFocus

        #region OnBindingsListViewGotFocus
        private void OnBindingsListViewGotFocus(object sender, EventArgs e)
        {
            UpdateSelectedBinding();
        }
        #endregion //OnBindingsListViewGotFocus

        #region OnBindingsListViewSelectedIndexChanged
        private void OnBindingsListViewSelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateSelectedBinding();
        }
        #endregion //OnBindingsListViewSelectedIndexChanged

        #region OnDeleteBindingButtonClick
        /// <summary>
        /// Same removal and reselection rule as collectionEditorToolbar1_RemoveButtonClicked.
        /// </summary>
        private void OnDeleteBindingButtonClick(object sender, EventArgs e)
        {
            if (this._bindingsListView.SelectedIndices.Count > 0)
            {
                this.IsDirty = true;
                int index = this._bindingsListView.SelectedIndices[0];
                this._bindingsListView.Items.RemoveAt(index);
                
                if (index >= this._bindingsListView.Items.Count)
                    index --;

                if (index >=0 && this._bindingsListView.Items.Count > 0)
                    this._bindingsListView.Items[index].Selected = true;
            }
        }
        #endregion //OnDeleteBindingButtonClick

        #region OnInitialActivated

        /// <summary>
        /// Called only when the form is opened.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInitialActivated(EventArgs e)
        {
            base.OnInitialActivated (e);

            // Each missing service or designer ends the setup quietly, leaving the schema tree
            // empty.
            IDesignerHost host = (IDesignerHost)ServiceProvider.GetService(typeof(IDesignerHost));
            if (host != null)
            {
                // Only a HierarchicalDataBoundControlDesigner exposes the hierarchical view that
                // the schema is read from.
                HierarchicalDataBoundControlDesigner webMenuDesigner = host.GetDesigner(WebMenu) as HierarchicalDataBoundControlDesigner;
                if (webMenuDesigner != null)
                {
                    DesignerHierarchicalDataSourceView dataSourceView = webMenuDesigner.DesignerView;

                    if (dataSourceView != null)
                    {

                        IDataSourceSchema schema = null;

                        // Reading Schema can throw. The failure is reported through the debug
                        // service if one is available, schema stays null and the tree stays empty.
                        try
                        {
                            schema = dataSourceView.Schema;
                        }
                        catch(Exception ex)
                        {
                            IComponentDesignerDebugService debugService = (IComponentDesignerDebugService)ServiceProvider.GetService(typeof(IComponentDesignerDebugService));
                            if (debugService != null)
                            {
	                            // These fill the placeholders of the
	                            // WebTreeBindingsEditor_FailedCall string through String.Format in
	                            // SR.
	                            object[] args = new object[] {"DesignerHierarchicalDataSourceView.Schema", ex.Message};
                                debugService.Fail(SR.GetString("WebTreeBindingsEditor_FailedCall", args));
                            }
                        }

                        if (schema != null) 
                        {

                            // Create an empty Hashtable to store the names of data source views as we create
                            // new TreeViewNodes for each view. We will use this tabale to flag duplicate DSVs
                            // and give them more descriptive names.
                            //
                            IDictionary duplicateCheckTable = new Hashtable();

                            // Populate the treeview with all schemas
                            IDataSourceViewSchema[] viewSchemas = schema.GetViews();
                            if (viewSchemas != null)
                            {
                                foreach (IDataSourceViewSchema viewSchema in viewSchemas)
                                {
                                    // Top-level views start at depth 0, and one duplicate table is
                                    // shared by all of them, so a name repeated anywhere in the
                                    // tree is flagged.
                                    PopulateChildSchemas(_schemaTreeView.Nodes, viewSchema, 0, duplicateCheckTable);
                                }
                            }
                        }

                        // Runs even when no schema was read, in which case the tree is empty.
                        this._schemaTreeView.ExpandAll();
                    }
                }
            }

            // Automatically select the first node in Schema tree.
            //
            if (this._schemaTreeView.Nodes.Count > 0)
                this._schemaTreeView.Nodes[0].Selected = true;

            // Selecting the first binding raises SelectedIndexChanged, and Focus raises GotFocus,
            // so the grid shows that binding when the editor opens.
            UpdateEnabledStates();
            if (this._bindingsListView.Items.Count > 0)
            {
                this._bindingsListView.Items[0].Selected = true;
                this._bindingsListView.Focus();
            }
        }
        #endregion //OnInitialActivated

        #region collectionEditorToolbar1_MoveDownButtonClicked
        /// <summary>
        /// Moves the selected item one place down by removing it and reinserting it. Example: index
        /// 1 of 3 is reinserted at 2; the last item stays put, though the dialog is still marked
        /// dirty.
        /// </summary>
        private void collectionEditorToolbar1_MoveDownButtonClicked(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            if (this._bindingsListView.SelectedIndices.Count > 0)
            {
                this.IsDirty = true;
                int index = this._bindingsListView.SelectedIndices[0];

                if (index + 1 < this._bindingsListView.Items.Count)
                {
                    BindingListViewItem item = (BindingListViewItem)this._bindingsListView.Items[index];
                    this._bindingsListView.Items.RemoveAt(index);
                    this._bindingsListView.Items.Insert(index+1, item);

                    item.Selected = true;
                }
            }
        }
        #endregion //collectionEditorToolbar1_MoveDownButtonClicked

        #region collectionEditorToolbar1_MoveUpButtonClicked
        /// <summary>
        /// Mirror of the move down handler: the item is reinserted at index - 1, and an item
        /// already at index 0 stays put.
        /// </summary>
        private void collectionEditorToolbar1_MoveUpButtonClicked(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            if (this._bindingsListView.SelectedIndices.Count > 0)
            {
                this.IsDirty = true;
                int index = this._bindingsListView.SelectedIndices[0];

                if (index > 0)
                {
                    BindingListViewItem item = (BindingListViewItem)this._bindingsListView.Items[index];
                    this._bindingsListView.Items.RemoveAt(index);
                    this._bindingsListView.Items.Insert(index-1, item);

                    item.Selected = true;
                }
            }
        }
        #endregion //collectionEditorToolbar1_MoveUpButtonClicked
        #endregion //Event Handling

        #region Methods
        #region AddBinding

        /// <summary>
        /// Does nothing, not even focus the list, when no tree node is selected.
        /// </summary>
        private void AddBinding()
        {
            if ( this._schemaTreeView.SelectedNodes.Count == 0 )
                return;

            UltraTreeNode selectedNode = this._schemaTreeView.SelectedNodes[0];

            // Just being safe here ...
            //
            if (selectedNode != null)
            {
                // A new binding is built for every call, even when the list already holds an equal
                // one.
                ItemBinding binding = new ItemBinding();

                BindingListViewItem item = new BindingListViewItem(binding);

                // Set the binding's DataMember property
                //
                binding.DataMember = selectedNode.Text;
                
                // The cast holds because PopulateChildSchemas adds only SchemaTreeNode nodes to
                // the tree.
                if (((SchemaTreeNode)selectedNode).Duplicate)
                {
                    // Calculate the depth property of the binding
                    //
                    binding.Depth = (selectedNode.FullPath.Split(new char[1]{ this._schemaTreeView.PathSeparator[0] })).Length - 1;
                }
                
                // Set the binding's schema property
                //
                ((IDataSourceViewSchemaAccessor)binding).DataSourceViewSchema = ((SchemaTreeNode)selectedNode).Schema;

                // Set the text for the listview item
                //
                item.Text = binding.DataMember;

                // Brute force check for duplicates because the listview's Contains implementation doesn't work properly.
                //
                int index = this._bindingsListView.Items.IndexOf(item);

                // If an item with the same DataMember and Depth is found, that existing item is
                // selected and the new binding is dropped.
                if (index == -1)
                    this._bindingsListView.Items.Add(item);
                else
                    item = (BindingListViewItem)this._bindingsListView.Items[index];

                // Clears any earlier selection so that exactly one item, new or existing, ends up
                // selected.
                this._bindingsListView.SelectedItems.Clear();
                item.Selected = true;

                // The grid shows the binding of the item just selected, so a re-add shows the
                // existing binding.
                this._propertyGrid.SelectedObject = item.Binding;
                this._propertyGrid.Refresh();

                UpdateEnabledStates();
            }

            this._bindingsListView.Focus();
        }

        #endregion //AddBinding

        #region ApplyBindings
        /// <summary>
        /// Clears first, so bindings removed in the editor disappear from the menu, then adds each
        /// item's binding object in list order.
        /// </summary>
        internal void ApplyBindings()
        {
            this.WebMenu.DataBindings.Clear();
            foreach (BindingListViewItem item in this._bindingsListView.Items)
            {
                WebMenu.DataBindings.Add(item.Binding);
            }
            
        }
        #endregion //ApplyBindings

        #region PopulateChildSchemas
        /// <summary>
        /// Depth-first recursion: each call adds one node for viewSchema under nodes, then calls
        /// itself for each child with depth + 1 and the same duplicate table. A null viewSchema
        /// adds nothing.
        /// </summary>
        private void PopulateChildSchemas(TreeNodesCollection nodes, IDataSourceViewSchema viewSchema, int depth, IDictionary duplicates)
        {
            if ( viewSchema != null )
            {
                // Create the treeview node to hold the schema for the view
                //
                SchemaTreeNode node = new SchemaTreeNode(viewSchema);
                
                nodes.Add(node);

                // Check for duplicate view names in the schema. When we find a duplicate 
                // we will set a flag on both nodes telling us that they are duplicates. At
                // runtime we can then build a binding index based on the depth and the name
                //
                SchemaTreeNode duplicateNode = (SchemaTreeNode)duplicates[viewSchema.Name];
                if (duplicateNode != null)
                {
                    node.Duplicate = true;
                    duplicateNode.Duplicate = true;
                }
                else
                {
                    duplicates.Add(viewSchema.Name, node);
                }

                // During the initial schema traversal we want to look for existing bindings that
                // match the current schema. We mostly need to correct for potentially bad data from
                // the control designers built in MVC but this also enables editing existing bindings
                // from the designer.
                //
                foreach (BindingListViewItem item in this._bindingsListView.Items)
                {
                    if ( string.Compare(item.Binding.DataMember, viewSchema.Name, true,System.Globalization.CultureInfo.InvariantCulture) == 0)
                    {
                        IDataSourceViewSchemaAccessor accessor = item.Binding;
                        if (depth == item.Binding.Depth || accessor.DataSourceViewSchema == null)
                        {
                            accessor.DataSourceViewSchema = viewSchema;
                        }
                    }
                }

                // Loop and add all child schemas to this node. No need to continue if there are no child schemas
                //
                IDataSourceViewSchema[] viewSchemas = viewSchema.GetChildren();
                if (viewSchemas != null)
                {
                    foreach (IDataSourceViewSchema childSchema in viewSchemas)
                    {
                        PopulateChildSchemas(node.Nodes, childSchema, depth + 1, duplicates);
                    }
                }
            }
        }
        #endregion //PopulateChildSchemas

        #region UpdateEnabledStates
        private void UpdateEnabledStates()
        {
        }
        #endregion //UpdateEnabledStates

        #region UpdateSelectedBinding
        /// <summary>
        /// The grid shows the first selected item's binding, or is cleared when nothing is
        /// selected.
        /// </summary>
        private void UpdateSelectedBinding()
        {
            ItemBinding binding = null;
            if (this._bindingsListView.SelectedItems.Count > 0)
            {
                BindingListViewItem item = (BindingListViewItem)this._bindingsListView.SelectedItems[0];
                binding = item.Binding;
            }

            this._propertyGrid.SelectedObject = binding;
            this._propertyGrid.Refresh();

            UpdateEnabledStates();
        }
        #endregion //UpdateSelectedBinding	
        #endregion //Methods

        #region Code from Infragistics Designer

				#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container is disposed only on an explicit Dispose, not from a
			// finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion Dispose

        #region InitializeComponent
		/// <summary>
		/// Builds the controls, applies their layout and text from the control's resources, and
		/// wires the tree, toolbar and grid events; the list view's own events are wired in the
		/// constructor instead.
		/// </summary>
		private void InitializeComponent()
		{
            Infragistics.Win.UltraWinTree.UltraTreeColumnSet ultraTreeColumnSet1 = new Infragistics.Win.UltraWinTree.UltraTreeColumnSet();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataBindingsEditor));
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this._schemaTreeView = new Infragistics.Win.UltraWinTree.UltraTree();
            this._bindingsListView = new System.Windows.Forms.ListView();
            this._toolBar = new Infragistics.WebUI.Design.CollectionEditorToolbar();
            this._propertyGrid = new Infragistics.Shared.UltraPropPagePropertyGrid();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._schemaTreeView)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this._schemaTreeView);
            this.panel1.Controls.Add(this._bindingsListView);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _schemaTreeView
            // 
            this._schemaTreeView.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this._schemaTreeView.ColumnSettings.RootColumnSet = ultraTreeColumnSet1;
            this._schemaTreeView.FullRowSelect = true;
            this._schemaTreeView.HideSelection = false;
            resources.ApplyResources(this._schemaTreeView, "_schemaTreeView");
            this._schemaTreeView.Name = "_schemaTreeView";
            this._schemaTreeView.SettingsKey = "";
            this._schemaTreeView.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.OnSchemaTreeViewAfterSelect);
            this._schemaTreeView.DoubleClick += new System.EventHandler(this.OnSchemaTreeDoubleClick);
            this._schemaTreeView.Enter += new System.EventHandler(this.OnSchemaTreeGotFocus);
            // 
            // _bindingsListView
            // 
            resources.ApplyResources(this._bindingsListView, "_bindingsListView");
            this._bindingsListView.Name = "_bindingsListView";
            this._bindingsListView.View = System.Windows.Forms.View.List;
            // 
            // _toolBar
            // 
            resources.ApplyResources(this._toolBar, "_toolBar");
            this._toolBar.Name = "_toolBar";
            this._toolBar.MoveUpButtonClicked += new Infragistics.WebUI.Design.CollectionEditorToolbar.MoveUpButtonClickedEventHandler(this.collectionEditorToolbar1_MoveUpButtonClicked);
            this._toolBar.MoveDownButtonClicked += new Infragistics.WebUI.Design.CollectionEditorToolbar.MoveDownButtonClickedEventHandler(this.collectionEditorToolbar1_MoveDownButtonClicked);
            this._toolBar.ClearButtonClicked += new Infragistics.WebUI.Design.CollectionEditorToolbar.ClearButtonClickedEventHandler(this.collectionEditorToolbar1_ClearButtonClicked);
            this._toolBar.AddButtonClicked += new Infragistics.WebUI.Design.CollectionEditorToolbar.AddButtonClickedEventHandler(this.collectionEditorToolbar1_AddButtonClicked);
            this._toolBar.RemoveButtonClicked += new Infragistics.WebUI.Design.CollectionEditorToolbar.RemoveButtonClickedEventHandler(this.collectionEditorToolbar1_RemoveButtonClicked);
            // 
            // _propertyGrid
            // 
            resources.ApplyResources(this._propertyGrid, "_propertyGrid");
            this._propertyGrid.CommandsActiveLinkColor = System.Drawing.SystemColors.ActiveCaption;
            this._propertyGrid.CommandsDisabledLinkColor = System.Drawing.SystemColors.ControlDark;
            this._propertyGrid.CommandsLinkColor = System.Drawing.SystemColors.ActiveCaption;
            this._propertyGrid.Name = "_propertyGrid";
            this._propertyGrid.ToolbarVisible = false;
            this._propertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid1_PropertyValueChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // DataBindingsEditor
            // 
            this.Controls.Add(this.panel1);
            this.Controls.Add(this._propertyGrid);
            this.Controls.Add(this._toolBar);
            this.Name = "DataBindingsEditor";
            resources.ApplyResources(this, "$this");
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._schemaTreeView)).EndInit();
            this.ResumeLayout(false);

		}
        #endregion //InitializeComponent

				#endregion
    }

    
}
