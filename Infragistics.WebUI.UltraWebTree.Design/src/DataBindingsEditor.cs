/*
 * A design-time page that lets the page author map levels of a data source's schema to the tree's
 * node bindings. The constructor clones the tree's existing bindings into a list view and swaps
 * the toolbar's Add popup for a single button. OnInitialActivated then fills a schema tree from
 * the designer's hierarchical view and attaches schemas to those cloned bindings by name and
 * depth. The toolbar, double-click and property-grid handlers change only the list items and mark
 * the host dialog dirty. ApplyBindings copies the list back into the control, in list order.
 */
namespace Infragistics.WebUI.UltraWebTree.Design
{
    using Infragistics.WebUI.Design;
    using Infragistics.WebUI.Shared;
    using Infragistics.WebUI.UltraWebNavigator;
    using Infragistics.Shared;
    using Infragistics.Win.UltraWinTree;
    using Infragistics.Win.UltraWinToolbars;
    using Infragistics.Win.UltraWinTabControl;
    using Infragistics.Win.Misc;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing;
    using System.Web.UI;
    using System.Web.UI.Design;
    using System.Web.UI.Design.WebControls;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;

    /// <summary>
    /// Edits a working copy of the tree's node bindings; nothing reaches the control until
    /// ApplyBindings runs.
    /// </summary>
    public class DataBindingsEditor : DesignerFormBase
    {
        /// <summary>
        /// The tree whose bindings are read in the constructor and replaced by ApplyBindings; other
        /// members reach it through WebTree.
        /// </summary>
        private UltraWebTree _webTree;
        private CollectionEditorToolbar _toolBar;
        private UltraTree _schemaTreeView;
        private UltraPropPagePropertyGrid _propertyGrid;
        /// <summary>
        /// Holds one BindingListViewItem per binding, and its row order is the order ApplyBindings
        /// writes back to the control.
        /// </summary>
        private ListView _bindingsListView;
        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private Label label1;
        private Label label2;

        /// <summary>
        /// Order matters here: InitializeComponent must create the controls before handlers are
        /// attached and the toolbar is rewired. The list is also filled here, before
        /// OnInitialActivated runs, so PopulateChildSchemas finds these items when it attaches
        /// schemas.
        /// </summary>
        public DataBindingsEditor(IServiceProvider serviceProvider, UltraWebTree webTree) : base(serviceProvider)
        {
            this._webTree = webTree;
            this.InitializeComponent();
            // Set after InitializeComponent, so it overrides the top position that the resource
            // file applied to the schema tree.
            this._schemaTreeView.Top = 20;
			this._bindingsListView.GotFocus += new EventHandler(this.OnBindingsListViewGotFocus);
			this._bindingsListView.SelectedIndexChanged += new EventHandler(this.OnBindingsListViewSelectedIndexChanged);
			// The toolbar's first popup tool is swapped for a plain button that keeps the same
			// image, so one click adds a binding from the selected schema node.
			PopupMenuTool tool = this._toolBar.Buttons["Add"] as PopupMenuTool;
			// The toolbar and its manager both come from the Add tool, so the new button is
			// registered with the same manager that owns the toolbar it is inserted into.
			UltraToolbar toolbar = tool.ToolbarsManager.Toolbars[0];
			UltraToolbarsManager toolbarsManager = tool.ToolbarsManager;
			
			//save the "add" image so that we can use it for the binding button
			object image = toolbarsManager.Toolbars[0].Tools[0].SharedProps.AppearancesSmall.Appearance.Image;
			
			//remove the "Add" tool
			toolbarsManager.Toolbars[0].Tools.RemoveAt(0);
			
			//create the add button
			ButtonTool addButton = new ButtonTool("Add Binding");
			// Only the caption is localized; the key "Add Binding" stays fixed and is what
			// InsertTool uses to place the button.
			addButton.SharedProps.Caption = SR.GetString("AddBinding");
			addButton.ToolClick += new ToolClickEventHandler(this.collectionEditorToolbar1_AddButtonClicked);

			//add the tool to the toolbars manager
			toolbarsManager.Tools.Add(addButton);

			//add the other tool image
			addButton.SharedProps.AppearancesSmall.Appearance.Image = image;

			//position it
			toolbar.Tools.InsertTool(0, addButton.Key);
			
            foreach (NodeBinding binding in this.WebTree.DataBindings)
            {
				// Each binding is cloned so that edits can be discarded if the dialog is cancelled
				// without applying.
				BindingListViewItem item = new BindingListViewItem((NodeBinding) ((ICloneable) binding).Clone());
				// The item's constructor already used DataMember as its text, so this branch only
				// changes anything when the placeholder is needed.
				if (!string.IsNullOrEmpty(binding.DataMember))
				{
					item.Text = binding.DataMember;
				}
				else
				{
					item.Text = SR.GetString("WebTreeBindingsEditor_EmptyBindingText");
				}
				this._bindingsListView.Items.Add(item);
            }
        }

        /// <summary>
        /// Does nothing, and leaves the dirty flag alone, when no row is selected. Example: with
        /// three rows and the last (index 2) removed, index 2 is not less than the new count 2, so
        /// index becomes 1 and row 1 is selected.
        /// </summary>
        private void collectionEditorToolbar1_RemoveButtonClicked(object sender, ToolClickEventArgs e)
        {
           	if (this._bindingsListView.SelectedIndices.Count > 0)
            {
                this.IsDirty = true;
                int index = this._bindingsListView.SelectedIndices[0];
                this._bindingsListView.Items.RemoveAt(index);
                // After removing the last item, selection moves back one row; when the list is
                // empty, index becomes -1 and nothing is selected.
                if (index >= this._bindingsListView.Items.Count)
                {
                    index--;
                }
                if ((index >= 0) && (this._bindingsListView.Items.Count > 0))
                {
                    this._bindingsListView.Items[index].Selected = true;
                }
            }
        }

        /// <summary>
        /// Empties only the working list and the grid; the control keeps its bindings until
        /// ApplyBindings replaces them.
        /// </summary>
        private void collectionEditorToolbar1_ClearButtonClicked(object sender, ToolClickEventArgs e)
        {
            this.IsDirty = true;
            this._bindingsListView.Items.Clear();
            this._propertyGrid.SelectedObject = null;
            this.UpdateEnabledStates();
        }

        /// <summary>
        /// Any property edit marks the dialog dirty, but only a DataMember change needs the row
        /// text rewritten.
        /// </summary>
        private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            this.IsDirty = true;
            if (e.ChangedItem.PropertyDescriptor.Name == "DataMember")
            {
				// Assumes a selected item exists, since the grid only shows a binding while one is
				// selected in the list.
				BindingListViewItem item = (BindingListViewItem)this._bindingsListView.SelectedItems[0];
				if (item.Binding.DataMember == null || item.Binding.DataMember.Length == 0)
				{
					item.Text = SR.GetString("WebTreeBindingsEditor_EmptyBindingText");
				}
				else
				{
					item.Text = item.Binding.DataMember;
				}
                this._bindingsListView.Refresh();
            }
        }

        /// <summary>
        /// Both the replacement Add Binding button and the toolbar's AddButtonClicked event come
        /// here; the dialog is marked dirty even when AddBinding then returns because no schema
        /// node is selected.
        /// </summary>
        private void collectionEditorToolbar1_AddButtonClicked(object sender, ToolClickEventArgs e)
        {
            this.IsDirty = true;
            this.AddBinding();
        }

        private void OnSchemaTreeViewAfterSelect(object sender, SelectEventArgs e)
        {
            this.UpdateEnabledStates();
        }

        /// <summary>
        /// A double-click adds a binding for the selected schema node, the same as the Add Binding
        /// button.
        /// </summary>
        private void OnSchemaTreeDoubleClick(object sender, EventArgs e)
        {
            if (this._schemaTreeView.SelectedNodes.Count == 0)
                return;
            this.IsDirty = true;
            // Toggle undoes the expand or collapse that the double-click itself caused before the
            // binding is added.
            this._schemaTreeView.SelectedNodes[0].Toggle();
            this.AddBinding();
        }

		/// <summary>
		/// Looked up on each use, so IsDirty follows whichever form currently hosts the page.
		/// </summary>
		private WebTreeDesignerDialog TreeDesignerDialog
		{
			get
			{
				return this.ParentForm as WebTreeDesignerDialog;
			}
		}

		/// <summary>
		/// Dirty state is kept on the host dialog; outside a WebTreeDesignerDialog, reads return
		/// false and writes are ignored.
		/// </summary>
		private bool IsDirty
		{
			get
			{
				WebTreeDesignerDialog dialog = this.TreeDesignerDialog;
				return (dialog != null && dialog.InternalIsDirty);
			}
			set
			{
				WebTreeDesignerDialog dialog = this.TreeDesignerDialog;
				if (dialog != null)
				{
					dialog.InternalIsDirty = value;
				}
			}
		}

		/// <summary>
		/// Entering the schema tree empties the grid, so the grid shows a binding only while the
		/// list is in use or right after one is added.
		/// </summary>
		private void OnSchemaTreeGotFocus(object sender, EventArgs e)
        {
            this._propertyGrid.SelectedObject = null;
        }

        private void AddBinding()
        {
			// Does nothing when no schema node is selected.
			if (this._schemaTreeView.SelectedNodes.Count == 0)
				return;

            UltraTreeNode node = this._schemaTreeView.SelectedNodes[0];
            if (node != null)
            {
                // Create a new binding. 
                NodeBinding binding = new NodeBinding();
                // The item is built before DataMember is set, so its text starts empty and is
                // assigned again below.
                BindingListViewItem item = new BindingListViewItem(binding);
                binding.DataMember = node.Text;
                // Only a schema name that appears more than once gets a Depth, taken from its
                // path; for "A\B\A" that gives 3 - 1 = 2. Unique names keep the default depth.
                if (((SchemaTreeNode)node).Duplicate)
                {
                    // Only the first character of PathSeparator is used to split the node's full
                    // path.
                    char[] separator = new char[] { this._schemaTreeView.PathSeparator[0] };
                    binding.Depth = node.FullPath.Split(separator).Length - 1;
                }
                ((IDataSourceViewSchemaAccessor)binding).DataSourceViewSchema = ((SchemaTreeNode)node).Schema;
				item.Text = binding.DataMember;
                // IndexOf uses BindingListViewItem.Equals (DataMember and Depth), so adding an
                // existing mapping selects the existing item rather than creating a duplicate.
                int index = this._bindingsListView.Items.IndexOf(item);
                if (index == -1)
                {
                    this._bindingsListView.Items.Add(item);
                }
                else
                {
                    // The new binding is dropped and the existing item is used, so the selection
                    // and the grid point at the binding already in the list.
                    item = (BindingListViewItem)this._bindingsListView.Items[index];
                }
				// Clearing first leaves the chosen row as the only selected one.
				this._bindingsListView.SelectedItems.Clear();
				item.Selected = true;
				this._propertyGrid.SelectedObject = item.Binding;
                this._propertyGrid.Refresh();
                this.UpdateEnabledStates();
            }
			// Runs even when the node is null; focusing the list also refreshes the grid through
			// OnBindingsListViewGotFocus.
			this._bindingsListView.Focus();
        }

        /// <summary>
        /// Replaces the control's bindings with the list contents, in list order; the order matters
        /// because rows can be reordered.
        /// </summary>
        internal void ApplyBindings()
        {
            // Clear followed by Add leaves the control holding the NodeBinding objects the list
            // items own, so later edits to those items reach the control.
            this.WebTree.DataBindings.Clear();
            foreach (BindingListViewItem item in this._bindingsListView.Items)
            {
                this.WebTree.DataBindings.Add(item.Binding);
            }
        }

        /// <summary>
        /// Gaining focus and changing selection both go through UpdateSelectedBinding, keeping the
        /// grid in step with the list.
        /// </summary>
        private void OnBindingsListViewGotFocus(object sender, EventArgs e)
        {
            this.UpdateSelectedBinding();
        }

        private void OnBindingsListViewSelectedIndexChanged(object sender, EventArgs e)
        {
			this.UpdateSelectedBinding();
        }

        /// <summary>
        /// Removes the selected row and moves the selection as the toolbar's Remove handler does.
        /// </summary>
        private void OnDeleteBindingButtonClick(object sender, EventArgs e)
        {
            if (this._bindingsListView.SelectedIndices.Count > 0)
            {
                this.IsDirty = true;
                int index = this._bindingsListView.SelectedIndices[0];
                this._bindingsListView.Items.RemoveAt(index);
                if (index >= this._bindingsListView.Items.Count)
                {
                    index--;
                }
                if ((index >= 0) && (this._bindingsListView.Items.Count > 0))
                {
                    this._bindingsListView.Items[index].Selected = true;
                }
            }
        }

        protected override void OnInitialActivated(EventArgs e)
        {
            base.OnInitialActivated(e);
            // Builds the schema tree from the designer's data source view; a missing host,
            // designer or view leaves the tree empty.
            IDesignerHost host = (IDesignerHost) this.ServiceProvider.GetService(typeof(IDesignerHost));
            if (host != null)
            {
                // Only a HierarchicalDataBoundControlDesigner supplies the view the schema comes
                // from; any other designer leaves the tree empty.
                HierarchicalDataBoundControlDesigner designer = host.GetDesigner(this._webTree) as HierarchicalDataBoundControlDesigner;
                if (designer != null)
                {
                    DesignerHierarchicalDataSourceView designerView = designer.DesignerView;
                    if (designerView != null)
                    {
                        IDataSourceSchema schema = null;
                        try
                        {
                            schema = designerView.Schema;
                        }
                        catch (Exception exception)
                        {
                            // A schema that throws is reported through the debug service, and the
                            // editor continues with no schema instead of failing.
                            IComponentDesignerDebugService debugService = (IComponentDesignerDebugService) this.ServiceProvider.GetService(typeof(IComponentDesignerDebugService));
                            if (debugService != null)
                            {
                                object[] args = new object[] { "DesignerHierarchicalDataSourceView.Schema", exception.Message };
                                debugService.Fail(SR.GetString("WebTreeBindingsEditor_FailedCall", args));
                            }
                        }
                        // A null schema or a null view array adds no root nodes.
                        IDataSourceViewSchema[] views = (schema != null) ? schema.GetViews() : null;
                        // One name table is shared by all root views and all depths, so a name
                        // repeated anywhere in the schema, not only among siblings, marks every
                        // later node with it as Duplicate.
                        IDictionary duplicates = new Hashtable();
                        if (views != null)
                        {
                            for (int i = 0; i < views.Length; i++)
                            {
                                // Root views start at depth 0, which is compared with each
                                // binding's Depth while attaching schemas.
                                this.PopulateChildSchemas(this._schemaTreeView.Nodes, views[i], 0, duplicates);
                            }
                        }
                        // Expanded so every schema level is visible without opening nodes by hand.
                        this._schemaTreeView.ExpandAll();
                    }
                }
            }
            // The initial selection is made only after the tree has been filled.
            if (this._schemaTreeView.Nodes.Count > 0)
            {
                this._schemaTreeView.Nodes[0].Selected = true;
            }
            this.UpdateEnabledStates();
            if (this._bindingsListView.Items.Count > 0)
            {
                this._bindingsListView.Items[0].Selected = true;
				this._bindingsListView.Focus();
            }
        }

        /// <summary>
        /// The selected row is removed and inserted one place lower; on the last row nothing moves.
        /// Example: in four rows, row 1 becomes row 2 and stays selected.
        /// </summary>
        private void collectionEditorToolbar1_MoveDownButtonClicked(object sender, ToolClickEventArgs e)
        {
			if (this._bindingsListView.SelectedIndices.Count > 0)
            {
                this.IsDirty = true;
                int index = this._bindingsListView.SelectedIndices[0];
                if ((index + 1) < this._bindingsListView.Items.Count)
                {
                    BindingListViewItem item = (BindingListViewItem)this._bindingsListView.Items[index];
                    this._bindingsListView.Items.RemoveAt(index);
                    this._bindingsListView.Items.Insert(index + 1, item);
					item.Selected = true;
                }
            }
        }

		/// <summary>
		/// Mirrors move down: the row moves one place higher, and row 0 stays where it is.
		/// </summary>
		private void collectionEditorToolbar1_MoveUpButtonClicked(object sender, ToolClickEventArgs e)
		{
			if (this._bindingsListView.SelectedIndices.Count > 0)
			{
				this.IsDirty = true;
				int index = this._bindingsListView.SelectedIndices[0];
				if (index > 0)
				{
					BindingListViewItem item = (BindingListViewItem)this._bindingsListView.Items[index];
					this._bindingsListView.Items.RemoveAt(index);
					this._bindingsListView.Items.Insert(index - 1, item);
					item.Selected = true;
				}
			}
		}

        /// <summary>
        /// Adds one node per schema level, recursively. The first node seen for a name goes into
        /// duplicates; later nodes with that name are marked Duplicate.
        /// </summary>
        private void PopulateChildSchemas(TreeNodesCollection nodes, IDataSourceViewSchema viewSchema, int depth, IDictionary duplicates)
        {
            // A null schema adds no node and none of its children.
            if (viewSchema != null)
            {
                SchemaTreeNode node = new SchemaTreeNode(viewSchema);
                nodes.Add(node);
                SchemaTreeNode duplicateNode = (SchemaTreeNode) duplicates[viewSchema.Name];
                if (duplicateNode != null)
                {
                    node.Duplicate = true;
                }
                else
                {
                    duplicates.Add(viewSchema.Name, node);
                }
                // Each schema node checks every list item, so the work grows with schema nodes
                // times bindings.
                foreach (BindingListViewItem item in this._bindingsListView.Items)
                {
					IDataSourceViewSchemaAccessor binding = item.Binding;
					// Cloned bindings arrive without a schema. One is attached when the name
					// matches case-insensitively and either the depth matches or no schema has
					// been set yet, so the first match serves as a fallback.
					if (string.Compare(item.Binding.DataMember, viewSchema.Name, StringComparison.OrdinalIgnoreCase) == 0)
					{
						if (depth == item.Binding.Depth || binding.DataSourceViewSchema == null)
							binding.DataSourceViewSchema = viewSchema;
					}
                }
				IDataSourceViewSchema[] children = viewSchema.GetChildren();
                if (children != null)
                {
                    for (int i = 0; i < children.Length; i++)
                    {
                        // Children go under this node at depth + 1 and share the same name table.
                        this.PopulateChildSchemas(node.Nodes, children[i], depth + 1, duplicates);
                    }
                }
            }
        }

        private void UpdateEnabledStates()
        {
            if (this._bindingsListView.SelectedIndices.Count > 0)
            {
                int index = this._bindingsListView.SelectedIndices[0];
            }
        }

        /// <summary>
        /// The grid shows the binding of the first selected row, or nothing when no row is
        /// selected.
        /// </summary>
        private void UpdateSelectedBinding()
        {
            NodeBinding selectedObject = null;
            if (this._bindingsListView.SelectedItems.Count > 0)
            {
                BindingListViewItem item = (BindingListViewItem) this._bindingsListView.SelectedItems[0];
                selectedObject = item.Binding;
            }
            this.UpdateEnabledStates();
			this._propertyGrid.SelectedObject = selectedObject;
            this._propertyGrid.Refresh();
        }

		/// <summary>
		/// Disposes the components container before the base form releases its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Text, size and placement of each control come from the resource file through
		/// ApplyResources; the schema tree and toolbar events are wired here, while the list view's
		/// are wired in the constructor.
		/// </summary>
		private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataBindingsEditor));
			Infragistics.Win.UltraWinTree.UltraTreeColumnSet ultraTreeColumnSet1 = new Infragistics.Win.UltraWinTree.UltraTreeColumnSet();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this._schemaTreeView = new Infragistics.Win.UltraWinTree.UltraTree();
			this._bindingsListView = new System.Windows.Forms.ListView();
			this._toolBar = new Infragistics.WebUI.Design.CollectionEditorToolbar();
			this._propertyGrid = new Infragistics.Shared.UltraPropPagePropertyGrid();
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
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// _schemaTreeView
			// 
			this._schemaTreeView.BorderStyle = Infragistics.Win.UIElementBorderStyle.Inset;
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

        /// <summary>
        /// Setting this changes the tree ApplyBindings writes to, but the list is not reloaded from
        /// it.
        /// </summary>
        internal UltraWebTree WebTree
        {
            get
            {
                return this._webTree;
            }
            set
            {
                this._webTree = value;
            }
        }

        /// <summary>
        /// The node collection of the tree being edited.
        /// </summary>
        internal Infragistics.WebUI.UltraWebNavigator.Nodes WebNodes
        {
            get
            {
                return this._webTree.Nodes;
            }
        }

        /// <summary>
        /// A list row paired with the binding it edits; the grid edits that binding object
        /// directly.
        /// </summary>
        private class BindingListViewItem : ListViewItem
        {
            private NodeBinding _binding;

            public BindingListViewItem(NodeBinding binding): base(binding.DataMember)
            {
                this._binding = binding;
            }

			/// <summary>
			/// Equality is DataMember plus Depth. GetHashCode uses Text, which is kept equal to
			/// DataMember.
			/// </summary>
			public override bool Equals(object o)
			{
				if (o is BindingListViewItem && this.Binding.DataMember == ((BindingListViewItem) o).Binding.DataMember && this.Binding.Depth == ((BindingListViewItem) o).Binding.Depth)
                {
                    return true;
				}
                return false;
			}

			/// <summary>
			/// Items that are equal share a DataMember, and Text follows DataMember, so equal items
			/// get equal hash codes.
			/// </summary>
			public override int GetHashCode()
			{
				return this.Text.GetHashCode();
			}

			public NodeBinding Binding
			{
				get
				{
					return this._binding;
				}
			}
        }

        /// <summary>
        /// A schema tree node that keeps its schema and whether its name appeared earlier in the
        /// tree.
        /// </summary>
        private class SchemaTreeNode : UltraTreeNode
        {
            private bool _duplicate;
            private IDataSourceViewSchema _schema;

            /// <summary>
            /// The node text is the schema name; the schema is kept for the bindings created from
            /// this node.
            /// </summary>
            public SchemaTreeNode(IDataSourceViewSchema schema) : base(null, schema.Name)
            {
                this._schema = schema;
            }

            /// <summary>
            /// Set by PopulateChildSchemas on every node after the first with a given name;
            /// AddBinding gives a Depth only to bindings made from such nodes.
            /// </summary>
            public bool Duplicate
            {
                get
                {
                    return this._duplicate;
                }
                set
                {
                    this._duplicate = value;
                }
            }

            /// <summary>
            /// Typed as object; AddBinding hands it to the new binding through its schema accessor.
            /// </summary>
            public object Schema
            {
                get
                {
                    return this._schema;
                }
            }
        }
    }
}
