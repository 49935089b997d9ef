/*
 * Edits a grid's bands and their columns in a two-level tree: each root node stands for the band
 * at the same index in the bands collection, and each child node for the column at the same index
 * in that band. Every handler relies on that positional match. Selecting a node shows its band or
 * column in the property grid. Toolbar handlers add, remove, move or clear items by changing the
 * model first and then adding, moving or removing the matching node. InitializeNodes rebuilds the
 * whole tree, while UpdateNodes only relabels nodes, trims trailing nodes that no longer have an
 * item, refreshes the toolbar and marks the hosting designer dialog dirty. Setting Bands rebuilds
 * the tree and subscribes once to the designer's component-change notifications, which Dispose
 * removes again.
 */
#region Using directives

using System;
using System.Drawing;
using System.Resources;
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.UltraWebGrid;

using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;


using Infragistics.WebUI.Design;

#endregion

namespace Infragistics.WebUI.UltraWebGrid.Design
{
    [ToolboxItem(false)]
    public class WebGridCollectionEditor : UserControl
    {
		#region Private Members

			/// <summary>
			/// Root nodes are bands and their children are columns; a node's Index is used directly
			/// as the band or column index.
			/// </summary>
			private Infragistics.Win.UltraWinTree.UltraTree treeViewCollectionEditor;
			private System.Windows.Forms.Panel panel1;
			private Infragistics.WebUI.Design.CollectionEditorToolbar collectionEditorToolbar1;
			private Infragistics.Shared.UltraPropPagePropertyGrid propertyGrid1;

			/// <summary>
			/// The model being edited; while it is null the tree stays empty and the add-band and
			/// move handlers do nothing.
			/// </summary>
			private BandsCollection bands;
			private System.Windows.Forms.Splitter splitter1;



			/// <summary>
			/// Set only the first time Bands is assigned while a change service is available, so
			/// later assignments don't subscribe a second handler; Dispose removes it.
			/// </summary>
			private System.ComponentModel.Design.ComponentChangedEventHandler changeHandler = null;
			/// <summary>
			/// Cached by the ComponentChangeService getter, which refreshes it from the grid's site
			/// whenever the control sits in a designer dialog.
			/// </summary>
			private IComponentChangeService changesvc = null;
			private System.ComponentModel.Container components = null;
        #endregion // Private Members

		#region Construction/Destruction

		/// <summary>
		/// Starts with no bands, so the tree stays empty until Bands is assigned.
		/// </summary>
		public WebGridCollectionEditor() : this( null)
		{
		}

		/// <summary>
		/// Builds the controls, adds two entries under the toolbar's Add popup, fills the tree from
		/// bands, then selects the first band node and sets the toolbar buttons for it.
		/// </summary>
		public WebGridCollectionEditor( BandsCollection bands)
		{        
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			this.bands = bands;

			// set tooltips and customize popup menus for add button and choose content
			PopupMenuTool addMenu;
			ButtonTool addTool;
			addMenu = this.collectionEditorToolbar1.Buttons["Add"] as PopupMenuTool;

			if ( addMenu != null )
			{
				// Each tool is registered with the toolbars manager and then placed in the popup;
				// both share OnAddItemClick, which tells them apart by key.
				addTool = new ButtonTool( "Add New Band");
				addTool.SharedProps.Caption = SR.GetString("WebGridCollectionEditor_Button_AddNewBand");
				addMenu.Settings.PopupStyle = PopupStyle.Popup;
				addMenu.ToolbarsManager.Tools.Add( addTool );
				addMenu.Tools.Add( addTool );
				addTool.ToolClick += new ToolClickEventHandler(OnAddItemClick);
				addTool = new ButtonTool( "Add New Column");
				addTool.SharedProps.Caption = SR.GetString("WebGridCollectionEditor_Button_AddNewColumn");
				addMenu.ToolbarsManager.Tools.Add( addTool );
				addMenu.Tools.Add( addTool );
				addTool.ToolClick += new ToolClickEventHandler(OnAddItemClick);
			}

			InitializeNodes();

			if ( this.treeViewCollectionEditor.Nodes.Count > 0 )
			{
				this.treeViewCollectionEditor.Nodes[0].Selected = true;
				this.CheckToolbarButtons(null);
			}	
		}

		#endregion

		/// <summary>
		/// The keys compared here must match the keys given to the tools in the constructor.
		/// </summary>
		void OnAddItemClick( object sender, ToolClickEventArgs e )
		{
			if ( e.Tool.Key == "Add New Band" )
			{
				this.AddNewBand();
			}
			else if ( e.Tool.Key == "Add New Column" )
			{
				this.AddNewColumn();
			}

			this.IsDirty = true;
		}

		/// <summary>
		/// Adds the column to the selected band, or to the band of the selected column, and a child
		/// node under the root node at that band's index, appended as its last child.
		/// </summary>
		void AddNewColumn()
		{
			// do not allow to create a new column when there is no band to add it to
			if ( this.CurrentBand == null )
				return;

			// create and add a new column
			UltraGridColumn column = new UltraGridColumn();

			this.CurrentBand.Columns.Add( column );

			// The key ends in a new Guid, so it never repeats a key already in the tree.
			UltraTreeNode node = this.treeViewCollectionEditor.Nodes[ CurrentBand.Index ].Nodes.Add( "Col_" + CurrentBand.Index + "_" + Guid.NewGuid().ToString( "N" ), FormatColumnDisplayName( column ) );
			node.Override.NodeAppearance.Image = node.Override.SelectedNodeAppearance.Image = 14;
			node.Selected = true;
			node.BringIntoView();

			// UpdateNodes never adds nodes, so the node must exist before it runs; it then
			// relabels the nodes, refreshes the toolbar and marks the dialog dirty.
			this.UpdateNodes();
		}

		/// <summary>
		/// Appends a band to the collection and a root node for it at the end of the root level.
		/// </summary>
		void AddNewBand()
		{
			// do not allow to create a new band when there is no bands collection to add it to
			if ( this.bands == null )
				return;

			// create and add a new band
			UltraGridBand band = new UltraGridBand(false);

			this.Bands.Add( band );

			// The key ends in a new Guid, so it never repeats a key already in the tree.
			UltraTreeNode node = this.treeViewCollectionEditor.Nodes.Add( "Band_" + Guid.NewGuid().ToString( "N" ), FormatBandDisplayName( band ) );
			node.Override.NodeAppearance.Image = node.Override.SelectedNodeAppearance.Image = 6;
			node.Selected = true;
			node.BringIntoView();

			this.UpdateNodes();
		}
		/// <summary>
		/// Moves the band up one place in both the collection and the tree so their indexes stay
		/// matched; e.g. the band at index 2 is removed and reinserted at 1, and its node likewise.
		/// The first band is left where it is.
		/// </summary>
		void MoveBandUp()
		{
			if ( this.CurrentBand != null && this.CurrentBand.Index > 0 )
			{
				UltraGridBand band = this.CurrentBand;
				int currentIndex = band.Index;
				// insert it at new index
				this.Bands.Remove( band );
				this.Bands.Insert( currentIndex - 1, band );

				// Kept in a local so the same node object can be reinserted and reselected after
				// it is taken out of the collection.
				UltraTreeNode node = this.CurrentNode;
				TreeNodesCollection nodes = this.CurrentNode.ParentNodesCollection;
				nodes.Remove( this.CurrentNode );
				nodes.Insert( currentIndex - 1, node );
				node.Selected = true;

				node.BringIntoView();
				UpdateNodes();
			}
		}
		/// <summary>
		/// Moves the selected column up one place with Move and repeats the move on its node, so
		/// column and node indexes stay equal; e.g. column 3 goes to 2.
		/// </summary>
		void MoveColumnUp()
		{
			UltraGridBand band = this.CurrentBand;
			UltraGridColumn column = this.CurrentColumn;

			int index = column.Index;
			column.Move( index - 1 );

			UltraTreeNode node = this.CurrentNode;
			TreeNodesCollection nodes = this.CurrentNode.ParentNodesCollection;
			nodes.Remove( this.CurrentNode );
			nodes.Insert( index - 1, node );
			node.Selected = true;

			node.BringIntoView();
			UpdateNodes();
		}
		/// <summary>
		/// Runs only when the column isn't already last; e.g. with 4 columns, index 3 stays in
		/// place, while index 1 moves to 2.
		/// </summary>
		void MoveColumnDown()
		{
			if ( this.CurrentColumn != null && this.CurrentColumn.Index < this.CurrentBand.Columns.Count - 1 )
			{
				UltraGridBand band = this.CurrentBand;
				UltraGridColumn column = this.CurrentColumn;
				int index = column.Index;
				column.Move( index + 1  );

				UltraTreeNode node = this.CurrentNode;
				TreeNodesCollection nodes = this.CurrentNode.ParentNodesCollection;
				nodes.Remove( this.CurrentNode );
				nodes.Insert( index + 1, node );
				node.Selected = true;

				node.BringIntoView();
				UpdateNodes();
			}
		}
		/// <summary>
		/// Mirror of MoveBandUp: only when the band isn't last, the band and its root node are each
		/// removed and reinserted one place lower.
		/// </summary>
		void MoveBandDown()
		{
			if ( this.CurrentBand != null && this.CurrentBand.Index < this.Bands.Count - 1 )
			{
				int index = this.CurrentBand.Index;
				UltraGridBand band = this.CurrentBand;
				// insert it at new index
				this.Bands.Remove( band );
				this.Bands.Insert( index + 1, band );

				UltraTreeNode node = this.CurrentNode;
				this.treeViewCollectionEditor.Nodes.Remove( node );
				this.treeViewCollectionEditor.Nodes.Insert( index + 1, node );
				node.Selected = true;

				node.BringIntoView();
				UpdateNodes();
			}
		}
		#region Properties

		/// <summary>
		/// Null when the control isn't hosted in a WebGridDesignerDialog; the dirty flag, the grid
		/// lookup and the change service all depend on it.
		/// </summary>
		private WebGridDesignerDialog GridDesignerDialog
		{
			get
			{
				return this.ParentForm as WebGridDesignerDialog;
			}
		}
		
		/// <summary>
		/// Stored on the hosting dialog, not here; reads false and ignores writes when there is no
		/// such dialog.
		/// </summary>
		private bool IsDirty
		{
			get
			{
				return this.GridDesignerDialog != null && this.GridDesignerDialog.InternalIsDirty;
			}

			set
			{
				if ( this.GridDesignerDialog != null )
					this.GridDesignerDialog.InternalIsDirty = value;
			}
		}

		/// <summary>
		/// When several nodes are selected, only the first one counts.
		/// </summary>
		UltraTreeNode CurrentNode
		{
			get
			{
				// If the tree isn't configured or doesn't exist or the collection is empty, return null.
				if ( this.treeViewCollectionEditor.SelectedNodes == null || this.treeViewCollectionEditor.SelectedNodes.Count <= 0 )
					return null;

				return this.treeViewCollectionEditor.SelectedNodes[0];
			}
		}

		/// <summary>
		/// A root node maps to the band at its own index and a child node to the band at its
		/// parent's index; a deeper node or no selection gives null.
		/// </summary>
		UltraGridBand CurrentBand
		{
			get
			{
				UltraTreeNode node = this.CurrentNode;

				if ( node == null )
					return null;

				int level = node.Level;
				if ( level == 0 )
					return this.Bands[ node.Index ];
				if ( level == 1 )
					return this.Bands[ node.Parent.Index ];

				return null;
			}
			
			// Clears the selection first, so the root node at the band's index becomes the only
			// selected node.
			set
			{
				treeViewCollectionEditor.SelectedNodes.Clear();
				treeViewCollectionEditor.Nodes[value.Index].Selected = true;
			}
		}

		/// <summary>
		/// Non-null only for a child node, whose index is looked up among the selected band's
		/// columns.
		/// </summary>
		UltraGridColumn CurrentColumn
		{
			get
			{
				if ( ( this.CurrentBand != null ) && ( this.CurrentNode != null ) && ( this.CurrentNode.Level == 1 ) )
					return this.CurrentBand.Columns[this.CurrentNode.Index];

				return null;
			}
		}

		/// <summary>
		/// Replacing the bands rebuilds the tree from scratch and selects the first band node.
		/// </summary>
		internal BandsCollection Bands
		{
			get
			{
				return this.bands;
			}
			set
			{
				this.bands = value;

				InitializeNodes();
				
				if ( treeViewCollectionEditor.Nodes.Count > 0 )
				{
					treeViewCollectionEditor.Nodes[0].Selected = true;
				}

				// The getter fills changesvc, which the subscription below then uses.
				if ( this.ComponentChangeService != null && changeHandler == null )
				{
					changeHandler = new ComponentChangedEventHandler(OnComponentChanged);
					changesvc.ComponentChanged += changeHandler;
				}
			}
		}

		/// <summary>
		/// A Columns change on the grid or on a band rebuilds the whole tree. A Validators change
		/// on a column or a ValueListItems change on a value list only marks the dialog dirty, and
		/// every other change is ignored.
		/// </summary>
		void OnComponentChanged( object sender, ComponentChangedEventArgs e )
		{
			if ( this.GridDesignerDialog != null && e.Component != null )
			{
				if ( this.GridDesignerDialog.WebGrid == e.Component && e.Member != null && e.Member.Name == "Columns" )
				{
					this.InitializeNodes();
					return;
				}
				else if ( e.Component is UltraGridColumn && e.Member != null && e.Member.Name == "Validators" )
				{
					this.IsDirty = true;
				}
				else if ( e.Component is ValueList && e.Member != null && e.Member.Name == "ValueListItems" )
				{
					this.IsDirty = true;
				}
				else if ( e.Component is UltraGridBand && e.Member != null && e.Member.Name == "Columns" )
				{
					InitializeNodes();
				}
			}
		}

		/// <summary>
		/// While hosted in the dialog, it looks the service up from the grid's site on each read;
		/// otherwise it returns whatever was cached last.
		/// </summary>
		IComponentChangeService ComponentChangeService
		{
			get
			{
				if ( this.GridDesignerDialog != null )
				{
					UltraWebGrid grid = this.GridDesignerDialog.WebGrid;
					if ( grid.Site != null )
						changesvc = grid.Site.GetService( typeof( IComponentChangeService ) ) as IComponentChangeService;
				}
				return changesvc;
			}
		}

		#endregion Properties
		#region Methods

		/// <summary>
		/// The handler is removed through the service before the cached fields are cleared.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( changeHandler != null && this.ComponentChangeService != null )
					this.ComponentChangeService.ComponentChanged -= changeHandler;
				changeHandler = null;
				changesvc = null;
				
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Creates the tree, property grid, toolbar and splitter, reads their layout and text from
		/// the class's resources, and wires their events to the handlers below.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WebGridCollectionEditor));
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
			this.treeViewCollectionEditor.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler( this.treeViewCollectionEditor_AfterSelect );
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
			// WebGridCollectionEditor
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
			this.Name = "WebGridCollectionEditor";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.TabIndex = ((int)(resources.GetObject("$this.TabIndex")));
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			((System.ComponentModel.ISupportInitialize)(this.treeViewCollectionEditor)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion Methods
		#region Event Handlers

			/// <summary>
			/// Without the popup menu, adds an item of the same kind as the selection: a band when
			/// a band node is selected and a column when a column node is. Nothing happens when no
			/// node is selected.
			/// </summary>
			private void collectionEditorToolbar1_AddButtonClicked(object sender, ToolClickEventArgs e)
			{	
				if ( this.treeViewCollectionEditor.SelectedNodes != null && this.treeViewCollectionEditor.SelectedNodes.Count > 0 )
				{
					UltraTreeNode node = this.treeViewCollectionEditor.SelectedNodes[0];
					if ( node.Level == 0 )
					{
						this.AddNewBand();
					}
					else if ( node.Level == 1 )
					{
						this.AddNewColumn();
					}
				}

			}

			/// <summary>
			/// A neighbour is selected first, while the old node and its model item are still in
			/// place, so indexes are still valid. The model item is removed next, the old node last.
			/// </summary>
			private void collectionEditorToolbar1_RemoveButtonClicked(object sender, ToolClickEventArgs e)
			{
				UltraTreeNode node = this.CurrentNode;
				if ( node == null )
					return;

				// select the parent node when the last child is removed
				if ( node.Index == 0 && node.ParentNodesCollection.Count == 1 && node.Parent != null ) 
				{
					node.Parent.Selected = true;
				} 
				else 
				{
					// The next sibling is preferred, then the previous one; e.g. removing the last
					// of three columns (index 2) selects index 1.
					int siblingNodesCount = node.ParentNodesCollection.Count;
					// try to select next sibling node
					if ( node.Index + 1 < siblingNodesCount  ) 
					{
						node.ParentNodesCollection[ node.Index + 1 ].Selected = true;
					} 
						// select previous node
					else if ( node.Index - 1 >= 0 ) 
					{
						node.ParentNodesCollection[ node.Index - 1 ].Selected = true;
					}
				}

				// node.Index still gives the removed item's position, because the node is taken
				// out only after the model item.
				if ( node.Level == 0 )
				{
					this.Bands.RemoveAt( node.Index );
				}
				else if ( node.Level == 1 )
				{
					this.Bands[ node.Parent.Index ].Columns.RemoveAt( node.Index );
				}

				// remove node
				node.ParentNodesCollection.Remove( node );
				
				// Refreshes the labels, trims any leftover nodes and updates the toolbar for the
				// newly selected node.
				UpdateNodes();
			}

			/// <summary>
			/// Dispatches by the selected node's level: root nodes move bands and child nodes move
			/// columns.
			/// </summary>
			private void collectionEditorToolbar1_MoveDownButtonClicked(object sender, ToolClickEventArgs e)
			{
				
				if ( this.Bands == null )
					return;

				if ( this.CurrentNode != null && this.CurrentNode.Level == 0)
				{
					this.MoveBandDown();
				}
				else if ( this.CurrentNode != null && this.CurrentNode.Level == 1)
				{
					this.MoveColumnDown();
				}

			}

			/// <summary>
			/// Points the property grid at the given component.
			/// </summary>
			internal void InitializePropertyGrid( IComponent component )
			{
				this.propertyGrid1.Initialize( component );
			}

			private void collectionEditorToolbar1_MoveUpButtonClicked(object sender, ToolClickEventArgs e)
			{
				if ( this.Bands == null )
					return;

				if ( this.CurrentNode != null && this.CurrentNode.Level == 0)
				{
					this.MoveBandUp();
				}
				else if ( this.CurrentNode != null && this.CurrentNode.Level == 1)
				{
					this.MoveColumnUp();
				}
			}

		/// <summary>
		/// Shows the selected band or column in the property grid and updates the toolbar; nothing
		/// is done while there are no bands.
		/// </summary>
		private void treeViewCollectionEditor_AfterSelect(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e)
		{
			if ( e.NewSelections.Count <= 0 || this.Bands == null || this.Bands.Count <= 0)
				return;

			UltraTreeNode node = e.NewSelections[0];
			
			if ( node.Level == 0 )
			{
				this.propertyGrid1.SelectedObject = this.Bands[ node.Index ] ;
			}
			
			else if ( node.Level == 1)
			{
				this.propertyGrid1.SelectedObject = this.Bands[ node.Parent.Index ].Columns[ node.Index ];
			}

			CheckToolbarButtons(node);
		}

		private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			// Key appears in the node labels and Columns changes the number of children, so both
			// call UpdateNodes to relabel and trim the nodes.
			if ( e.ChangedItem.PropertyDescriptor.Name == "Key" || e.ChangedItem.PropertyDescriptor.Name == "Columns" )
			{
				this.UpdateNodes();
			}
			if ( this.GridDesignerDialog != null )
				this.GridDesignerDialog.InternalIsDirty = true;
		}
		/// <summary>
		/// The level sets the scope: a band node clears every band and leaves one new empty band,
		/// while a column node clears only that band's columns and selects the band node.
		/// </summary>
		private void collectionEditorToolbar1_ClearButtonClicked(object sender, ToolClickEventArgs e)
		{
			if ( this.CurrentNode == null )
				return;

			if ( this.CurrentNode.Level == 0 )
			{
				this.Bands.Clear();
				this.Bands.Add( new UltraGridBand() );
				// Relabels root node 0 for the new band, clears its children because the band has
				// no columns, and removes the other root nodes.
				this.UpdateNodes();

			}	
			else if ( this.CurrentNode.Level == 1)
			{
				if ( this.CurrentColumn == null )
					return;

				this.CurrentBand.Columns.Clear();
				
				this.CurrentNode.Parent.Selected = true;

				this.UpdateNodes();
			}
		}

		/// <summary>
		/// Rebuilds the tree from the bands, with keys taken from the band and column indexes; e.g.
		/// the third column of the second band gets the key "Column_1_2".
		/// </summary>
		void InitializeNodes()
		{
			// remove existing nodes
			if ( this.treeViewCollectionEditor.Nodes.Count > 0 )
			{
				this.treeViewCollectionEditor.Nodes.Clear();
			}
			if ( this.Bands != null && this.Bands.Count > 0 )
			{
				// root node
				UltraGridBand rootBand = this.Bands[0];

				foreach ( UltraGridBand band in this.Bands )
				{
					UltraTreeNode bandNode = this.treeViewCollectionEditor.Nodes.Add( "Band_" + band.Index, this.FormatBandDisplayName( band ) );
					bandNode.Override.NodeAppearance.Image = 6;
					bandNode.Override.SelectedNodeAppearance.Image = 6;

					// band columns
					foreach ( UltraGridColumn column in band.Columns )
					{
						UltraTreeNode colNode = bandNode.Nodes.Add( "Column_" + band.Index + "_" + column.Index, this.FormatColumnDisplayName( column ) );
						colNode.Override.NodeAppearance.Image = 14;
						colNode.Override.SelectedNodeAppearance.Image = 14;
					}
				}
			}
		}

		/// <summary>
		/// Matches the tree to the model by position only: each remaining node gets the label of
		/// the item at its index, and nodes past the end of the collection are removed. Callers
		/// that add items add the nodes themselves first.
		/// </summary>
		void UpdateNodes()
		{
			if ( this.Bands == null )
				return;
			
			// update node text and remove stale nodes.
			for ( int i=0; i<this.treeViewCollectionEditor.Nodes.Count; i++ )
			{
				//If band was removed remove node, otherwise update node text
				if ( i > this.Bands.Count - 1 )
				{
					// i is stepped back so the node that slid into this index is checked too; e.g.
					// with 3 root nodes and 2 bands, the node at index 2 is removed and the loop
					// ends.
					this.treeViewCollectionEditor.Nodes.RemoveAt(i);	//Band node was removed 
					i--;
				}
				else
				{
					UltraGridBand band = this.Bands[i];

					this.treeViewCollectionEditor.Nodes[i].Text = this.FormatBandDisplayName( band );

					//If band has no columns remove all node's children nodes
					if ( band.Columns.Count == 0 && this.treeViewCollectionEditor.Nodes[i].Nodes.Count > 0 )
					{
						this.treeViewCollectionEditor.Nodes[i].Nodes.Clear();
					}
					else
					{
						for( int j=0; j<this.treeViewCollectionEditor.Nodes[i].Nodes.Count; j++ )
						{
							if ( j > band.Columns.Count - 1 )
							{
								this.treeViewCollectionEditor.Nodes[i].Nodes.RemoveAt(j);	//Column's node was removed
								j--;
							}
							else
							{
								UltraGridColumn column = band.Columns[j];

								if ( column != null )
								{
									this.treeViewCollectionEditor.Nodes[i].Nodes[j].Text = this.FormatColumnDisplayName( column );
								}
							}
						}
					}
				}
			}
			
			// Also marks the hosting dialog dirty, so every call counts as an edit.
			this.CheckToolbarButtons( null );
			this.IsDirty = true;
		}

		/// <summary>
		/// With no argument it uses the selection. Buttons 1 to 3 are first enabled only for child
		/// nodes. For a selected column, 3 is then enabled unless it is last and 2 unless it is
		/// first. For a band, 1 needs more than one band; e.g. with 3 bands and band 0 selected, 1
		/// and 3 are enabled and 2 is not. The index checks read the tree's selection, not the
		/// argument.
		/// </summary>
		void CheckToolbarButtons( UltraTreeNode node )
		{
			if ( node == null )
				node = this.CurrentNode;

			// add button should be always enabled. remove/up/down buttons should be enabled for columns/bands and shielded off for the root node.
			this.collectionEditorToolbar1.Buttons[3].SharedProps.Enabled =
				this.collectionEditorToolbar1.Buttons[2].SharedProps.Enabled =
				this.collectionEditorToolbar1.Buttons[1].SharedProps.Enabled = node != null && node.Level > 0;

			if ( node == null )
				return;

			if ( node.Level == 1 && this.CurrentColumn != null )
			{
				this.collectionEditorToolbar1.Buttons[3].SharedProps.Enabled = this.CurrentColumn.Index != this.CurrentBand.Columns.Count - 1;
				this.collectionEditorToolbar1.Buttons[2].SharedProps.Enabled = this.CurrentColumn.Index != 0;
			} 
			else if ( node.Level == 0 && this.CurrentBand != null )
			{
				this.collectionEditorToolbar1.Buttons[1].SharedProps.Enabled = this.Bands.Count > 1;
				this.collectionEditorToolbar1.Buttons[3].SharedProps.Enabled = this.CurrentBand.Index != this.Bands.Count - 1;
				this.collectionEditorToolbar1.Buttons[2].SharedProps.Enabled = this.CurrentBand.Index != 0;
			}

		}

		/// <summary>
		/// E.g. a band whose Key and BaseTableName are both Orders gives Band ['Orders'] -
		/// 'Orders'.
		/// </summary>
		string FormatBandDisplayName( UltraGridBand band )
		{
			return "Band ['" +	band.Key + "'] - '" + band.BaseTableName + "'";
		}
		/// <summary>
		/// Same shape as the band label but built from Key and HeaderText; UpdateNodes reuses it to
		/// relabel the nodes.
		/// </summary>
		string FormatColumnDisplayName( UltraGridColumn column )
		{
			return "Column ['" + column.Key + "'] - '" + column.HeaderText + "'";
		}

		#endregion

	}
}
