/*
 * A designer panel that edits a two-level collection of groups and their items, shown as a tree in
 * which level 0 nodes are groups and level 1 nodes are items. A node's index always matches its
 * object's index in the collection, and every lookup relies on that. Each toolbar handler changes
 * the collection and the tree together, then calls UpdateNodes. UpdateNodes trims surplus nodes,
 * relabels the rest, refreshes the toolbar buttons and marks the parent dialog dirty. Selecting a
 * node loads the matching group or item into the property grid.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.WebUI.Design;
namespace Infragistics.WebUI.UltraWebListbar.Design
{
	/// <summary>
	/// Hidden from the toolbox; it is built in code with the collection it edits.
	/// </summary>
	[ToolboxItem(false)]
	public class WebListbarCollectionEditor : System.Windows.Forms.UserControl
	{
		private Infragistics.Win.UltraWinTree.UltraTree treeViewCollectionEditor;
		private System.Windows.Forms.Panel panel1;
		private Infragistics.WebUI.Design.CollectionEditorToolbar collectionEditorToolbar1;
		private Infragistics.Shared.UltraPropPagePropertyGrid propertyGrid1;
		
		/// <summary>
		/// The collection being edited; null when built by the parameterless constructor, and every
		/// handler checks it before use.
		/// </summary>
		private Groups groups;
		private System.Windows.Forms.Splitter splitter1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// InitializeComponent must run first so the toolbar, tree and grid exist before buttons
		/// are added and nodes are built.
		/// </summary>
		public WebListbarCollectionEditor(Groups groups)
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
			this.groups = groups;
			// add buttons dynamically
			PopupMenuTool AddToolButton = (this.collectionEditorToolbar1.Buttons["Add"] as PopupMenuTool);

			if(AddToolButton != null) 
			{
				ButtonTool addTool = new ButtonTool("Add New Group");
				addTool.SharedProps.Caption = SR.GetString("CollectionEditor_AddNewGroup");
				AddToolButton.Settings.PopupStyle = PopupStyle.Toolbar;
				AddToolButton.ToolbarsManager.Tools.Add(addTool);
				AddToolButton.Tools.Add(addTool);
				addTool.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(OnAddItemClick);

				addTool = new ButtonTool("Add New Item");
				addTool.SharedProps.Caption = SR.GetString("CollectionEditor_AddNewItem");
				AddToolButton.ToolbarsManager.Tools.Add(addTool);
				AddToolButton.Tools.Add(addTool);
				addTool.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(OnAddItemClick);
			}

			// The grid is tied to the owning control only when one is reachable; with a null
			// collection it stays uninitialized.
			if (this.propertyGrid1 != null && this.groups != null && this.groups.Control != null)
			{
				this.propertyGrid1.Initialize(this.groups.Control);
			}

			this.InitializeNodes();

			if(this.treeViewCollectionEditor.Nodes.Count > 0)
			{
				this.treeViewCollectionEditor.Nodes[0].Selected = true;
				this.CheckToolbarButtons(null);
			}
		}  
		/// <summary>
		/// Leaves the tree empty until the Groups setter supplies a collection.
		/// </summary>
		public WebListbarCollectionEditor() : this(null)
		{
		}
		
		/// <summary>
		/// Both dropdown tools are routed here and told apart by their key strings, so those
		/// strings must match the ones passed to the ButtonTool constructors.
		/// </summary>
		private void OnAddItemClick(object sender, ToolClickEventArgs e)
		{
			if ( e.Tool.Key == "Add New Group" )
			{
				this.AddNewGroup() ;
			}
			else if ( e.Tool.Key == "Add New Item" )
			{
				this.AddNewItem();
			}

			this.IsDirty = true;
		}

		/// <summary>
		/// Does nothing unless a node is selected. The new item is appended to the selected group,
		/// or to the parent group of a selected item.
		/// </summary>
		private void AddNewItem() 
		{
			if ( this.CurrentGroup == null ) 
			{
				return ;
			}
			// add to the groups
			Item newItem = new Infragistics.WebUI.UltraWebListbar.Item();
			this.CurrentGroup.Items.Add( newItem );

			// add to the tree
			UltraTreeNode newNode = this.treeViewCollectionEditor.Nodes[this.CurrentGroup.Index].Nodes.Add( "Col_" + this.CurrentGroup.Index + "_" + System.Guid.NewGuid().ToString( "N" ), this.FormatItemDisplayName(newItem) );
			newNode.Override.NodeAppearance.Image = newNode.Override.SelectedNodeAppearance.Image = 14;
			newNode.Selected = true;
			newNode.BringIntoView();

			this.UpdateNodes();
		}

		
		private void AddNewGroup()
		{
			if ( this.Groups == null ) 
			{
				return ;
			}
			// add to the groups
			Group newGrp = new Infragistics.WebUI.UltraWebListbar.Group();
			this.Groups.Add( newGrp );

			// add to the tree
			UltraTreeNode newNode = this.treeViewCollectionEditor.Nodes.Add( "Group_" + System.Guid.NewGuid().ToString( "N" ), this.FormatGroupDisplayName(newGrp) );
			newNode.Override.NodeAppearance.Image = newNode.Override.SelectedNodeAppearance.Image = 6;
			newNode.Selected = true;
			newNode.BringIntoView();

			this.UpdateNodes();
		}

		/// <summary>
		/// Removes the group and reinserts it one slot earlier. For example, index 2 goes to 1. The
		/// root node is moved the same way so positions still match, and reselecting it raises
		/// AfterSelect for the grid and buttons.
		/// </summary>
		private void MoveGroupUp() 
		{
			if ( this.CurrentGroup != null && this.CurrentGroup.Index > 0 )
			{
				Group move = this.CurrentGroup;
				int oldIndex = move.Index;
				this.Groups.Remove( move );
				this.Groups.Insert( oldIndex - 1, move );

				// move its node up as well
				UltraTreeNode moveNode = this.CurrentNode;
				TreeNodesCollection nodeCollection = this.CurrentNode.ParentNodesCollection;
				nodeCollection.Remove( this.CurrentNode );
				nodeCollection.Insert( oldIndex - 1, moveNode );

				moveNode.Selected = true;
				moveNode.BringIntoView();
				this.UpdateNodes();
			}
		}


		/// <summary>
		/// Has no guard of its own and depends on the caller having checked that an item node is
		/// selected. At index 0 the insert position would be -1.
		/// </summary>
		private void MoveItemUp()
		{
			Group group =  this.CurrentGroup;
			Item move = this.CurrentItem;
			int oldIndex = move.Index;
			group.Items.Remove( this.CurrentItem );
			group.Items.Insert( oldIndex - 1, move );

			// move its node up as well
			UltraTreeNode moveNode = this.CurrentNode;
			TreeNodesCollection nodeCollection = this.CurrentNode.ParentNodesCollection;
			nodeCollection.Remove( this.CurrentNode );
			nodeCollection.Insert( oldIndex - 1, moveNode );

			moveNode.Selected = true;
			moveNode.BringIntoView();
			this.UpdateNodes();
		}

		private void MoveItemDown()
		{
			// The index check keeps the last item in place. Only the item's own group is touched,
			// so items never cross groups.
			if ( this.CurrentItem != null && this.CurrentItem.Index < this.CurrentGroup.Items.Count - 1 )
			{
				Group group =  this.CurrentGroup;
				Item move = this.CurrentItem;
				int oldIndex = move.Index;
				group.Items.Remove( move );
				group.Items.Insert( oldIndex + 1, move );

				// move its node down as well
				UltraTreeNode moveNode = this.CurrentNode;
				TreeNodesCollection nodeCollection = this.CurrentNode.ParentNodesCollection;
				nodeCollection.Remove( this.CurrentNode );
				nodeCollection.Insert( oldIndex + 1, moveNode );

				moveNode.Selected = true;
				moveNode.BringIntoView();
				this.UpdateNodes();
			}
		}

		private void MoveGroupDown()
		{
			if ( this.CurrentGroup != null && this.CurrentGroup.Index < this.Groups.Count - 1 )
			{
				int oldIndex = this.CurrentGroup.Index;
				Group move = this.CurrentGroup;
				this.Groups.Remove( move );
				this.Groups.Insert( oldIndex + 1, move );

				// move its node down as well
				UltraTreeNode moveNode = this.CurrentNode;
				this.treeViewCollectionEditor.Nodes.Remove( moveNode );
				this.treeViewCollectionEditor.Nodes.Insert( oldIndex + 1, moveNode );

				moveNode.Selected = true;
				moveNode.BringIntoView();
				this.UpdateNodes();
			}
		}

		/// <summary>
		/// Null when this control is not hosted in that dialog; the dirty flag is then neither read
		/// nor written.
		/// </summary>
		private WebListbarDesignerDialog ListbarDesignerDialog
		{
			get 
			{
				return this.ParentForm as WebListbarDesignerDialog ;
			}
		}

		private bool IsDirty
		{
			get 
			{
				return ( this.ListbarDesignerDialog!= null && this.ListbarDesignerDialog.InternalIsDirty );
			}
			set 
			{
				if ( this.ListbarDesignerDialog!= null )
				{
					this.ListbarDesignerDialog.InternalIsDirty = value;
				}
			}
		}

		/// <summary>
		/// The first selected node, or null when nothing is selected.
		/// </summary>
		private UltraTreeNode CurrentNode
		{
			get 
			{
				if ( this.treeViewCollectionEditor.SelectedNodes != null && this.treeViewCollectionEditor.SelectedNodes.Count > 0 ) 
				{
					return this.treeViewCollectionEditor.SelectedNodes[0] ;
				}

				return null ; 
			}
		}

		/// <summary>
		/// Maps the selection to a group by index. A group node uses its own index; an item node
		/// uses its parent's. For example, item node 3 under group node 1 gives Groups[1].
		/// </summary>
		private Group CurrentGroup
		{
			get 
			{
				if ( this.CurrentNode != null ) 
				{
					int level = this.CurrentNode.Level;
					if ( level == 0 ) 
					{
						return this.Groups[this.CurrentNode.Index] ;
					} 
					else if ( level == 1 )
					{
						return this.Groups[this.CurrentNode.Parent.Index];
					}
				}

				return null ;
			}
			// Needs a non-null group whose index has a matching root node.
			set 
			{
				this.treeViewCollectionEditor.SelectedNodes.Clear();
				this.treeViewCollectionEditor.Nodes[value.Index].Selected = true;
			}
		}

		/// <summary>
		/// Non-null only while an item node is selected; its index in the group is the node's index
		/// among its siblings.
		/// </summary>
		private Item CurrentItem
		{
			get 
			{
				if ( this.CurrentGroup != null && this.CurrentNode != null && this.CurrentNode.Level == 1 ) 
				{
					return this.CurrentGroup.Items[this.CurrentNode.Index];
				}
				return null;
			}
		}

		/// <summary>
		/// The setter rebuilds the whole tree, rebinds the grid and selects the first group. It
		/// reads value.Control, so the value must not be null.
		/// </summary>
		internal Groups Groups
		{
			get 
			{
				return this.groups;
			}
			set 
			{
				this.groups = value;
				this.InitializeNodes();
				this.propertyGrid1.Initialize( this.groups.Control );

				if ( this.treeViewCollectionEditor.Nodes.Count > 0 )
				{
					this.treeViewCollectionEditor.Nodes[0].Selected = true;
				}
			}
		}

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

		#region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WebListbarCollectionEditor));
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
			// WebListbarCollectionEditor
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.panel1,
			this.splitter1,
			this.treeViewCollectionEditor});
			this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "WebListbarCollectionEditor";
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
		/// With an empty tree this always adds a group. Otherwise the selected node's level chooses
		/// group or item, and nothing happens when nodes exist but none is selected.
		/// </summary>
		private void collectionEditorToolbar1_AddButtonClicked(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			if ( this.treeViewCollectionEditor.Nodes.Count < 1 ) 
			{
				this.AddNewGroup();
			}
			else
			{
				// determine the Node selected and get the appropriate Node
				if ( this.treeViewCollectionEditor.SelectedNodes != null && this.treeViewCollectionEditor.SelectedNodes.Count > 0 )
				{
					UltraTreeNode selectedNode = this.treeViewCollectionEditor.SelectedNodes[0];
					if ( selectedNode.Level == 0 ) 
					{
						this.AddNewGroup();
					}
					else if ( selectedNode.Level == 1 ) 
					{
						this.AddNewItem();
					}
				}
			}
		}

		/// <summary>
		/// The neighbour is selected while the node is still in the tree, so the grid shows it. The
		/// data is removed next, and only then is the node itself detached.
		/// </summary>
		private void collectionEditorToolbar1_RemoveButtonClicked(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			UltraTreeNode node = this.CurrentNode;
			if ( node == null ) 
			{
				return ;
			}
			// Read while the removed node is still selected, before a neighbour takes the
			// selection.
			Group group = this.CurrentGroup;

			// A sole child item hands the selection to its parent group, because it has no sibling
			// to take it.
			if ( node.Index == 0 && node.ParentNodesCollection.Count == 1 && node.Parent != null ) 
			{
				node.Parent.Selected = true;
			}
			else
			{ 
				// The next sibling is preferred, then the previous one. For example, removing
				// index 2 of 3 fails 3 < 3 and so selects index 1.
				int count = node.ParentNodesCollection.Count;
				if ( node.Index + 1 < count ) 
				{
					node.ParentNodesCollection[node.Index + 1].Selected = true;
				}
				else if ( node.Index -1 >= 0 )
				{
					node.ParentNodesCollection[node.Index - 1].Selected = true;
				}
			}

			// remove from the collections
			if ( node.Level == 0 ) 
			{
				// Uses node.Index while the node is still attached, so it names the same slot as
				// in the collection.
				this.Groups.RemoveAt(node.Index);
			}
			else if ( node.Level == 1 ) 
			{
				group.Items.RemoveAt(node.Index);
			}

			// remove the node from the tree
			node.ParentNodesCollection.Remove(node);

			this.UpdateNodes();
		}

		private void collectionEditorToolbar1_MoveDownButtonClicked(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			if ( this.Groups == null ) 
			{
				return ;
			}
			if ( this.CurrentNode != null && this.CurrentNode.Level == 0 ) 
			{
				this.MoveGroupDown();
				return ;
			}
			
			if ( this.CurrentNode != null && this.CurrentNode.Level == 1 )
			{
				this.MoveItemDown() ;
				return ;
			}
		}

		private void collectionEditorToolbar1_MoveUpButtonClicked(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			if ( this.Groups == null ) 
			{
				return ;
			}
			
			if ( this.CurrentNode != null && this.CurrentNode.Level == 0 ) 
			{
				this.MoveGroupUp();
				return ;
			}
			
			if ( this.CurrentNode != null && this.CurrentNode.Level == 1 )
			{
				this.MoveItemUp() ;
				return ;
			}
		}

		/// <summary>
		/// Skipped when the collection is empty, since indexing Groups would fail.
		/// </summary>
		private void treeViewCollectionEditor_AfterSelect(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e)
		{
			if ( e.NewSelections.Count > 0 && this.Groups != null && this.Groups.Count > 0 ) 
			{
				UltraTreeNode node = e.NewSelections[0];
				if ( node.Level == 0 ) 
				{
					// Level 1 nodes resolve through their parent's index to the item in that
					// group.
					this.propertyGrid1.SelectedObject = this.Groups[node.Index] ;
				}
				else if ( node.Level == 1 )
				{
					this.propertyGrid1.SelectedObject = this.Groups[node.Parent.Index].Items[node.Index] ;
				}

				this.CheckToolbarButtons( node ) ;
			}
		}

		/// <summary>
		/// Labels show only index and Key, so only a Key change needs relabelling. Any property
		/// change still marks the dialog dirty.
		/// </summary>
		private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			if ( e.ChangedItem.PropertyDescriptor.Name == "Key" ) 
			{
				this.UpdateNodes();
			}
            if (this.ListbarDesignerDialog != null)
            {
                ListbarDesignerDialog.InternalIsDirty = true;
            }
		}

		/// <summary>
		/// The clear scope follows the selected level: a group node clears every group, and an item
		/// node clears only that item's group.
		/// </summary>
		private void collectionEditorToolbar1_ClearButtonClicked(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			if ( this.CurrentNode != null ) 
			{
				if ( this.CurrentNode.Level == 0 )
				{
					// UpdateNodes then removes every root node, because each index exceeds Count -
					// 1, which is -1.
					this.Groups.Clear();
					this.UpdateNodes();
				}
				else if ( this.CurrentNode.Level == 1 && this.CurrentItem != null ) 
				{
					UltraTreeNode parent = this.CurrentNode.Parent;
					if ( parent != null ) 
					{
						// The parent is selected before its children are dropped, so the selection
						// survives the clear.
						parent.Selected = true;
					}
					this.CurrentGroup.Items.Clear();
					this.UpdateNodes();
				}
			}
		}
		
		/// <summary>
		/// Rebuilds the tree from scratch, with keys derived from the current indexes.
		/// </summary>
		private void InitializeNodes()
		{
			if ( this.treeViewCollectionEditor.Nodes.Count > 0 ) 
			{
				this.treeViewCollectionEditor.Nodes.Clear();
			}
			
			if ( this.Groups != null && this.Groups.Count > 0 )
			{
				foreach( Group group in this.Groups ) 
				{
					string groupDisplayValue = this.FormatGroupDisplayName( group );

					UltraTreeNode groupNode = this.treeViewCollectionEditor.Nodes.Add( "Group_" + group.Index, groupDisplayValue );
					groupNode.Override.NodeAppearance.Image = groupNode.Override.SelectedNodeAppearance.Image = 6;
					foreach ( Item item in group.Items ) 
					{
						string itemDisplayValue = this.FormatItemDisplayName( item );
						UltraTreeNode itemNode = groupNode.Nodes.Add( "Item_" + group.Index + "_" + item.Index, itemDisplayValue );
						itemNode.Override.NodeAppearance.Image = itemNode.Override.SelectedNodeAppearance.Image = 14;
					}
				}
			}
			this.CheckToolbarButtons( null );
		}

		/// <summary>
		/// Reconciles the tree to the collection without adding nodes, so callers must add new
		/// nodes themselves.
		/// </summary>
		private void UpdateNodes()
		{
			if ( this.Groups == null ) 
			{
				this.treeViewCollectionEditor.Nodes.Clear();
				return ;
			}
			// Walks backwards so RemoveAt does not shift nodes not yet visited. For example, 3
			// nodes and 2 groups: node 2 is removed, then nodes 1 and 0 are relabelled.
			for ( int i = this.treeViewCollectionEditor.Nodes.Count - 1 ; i >= 0 ; i-- )
			{
				if ( i > this.groups.Count - 1 ) 
				{
					this.treeViewCollectionEditor.Nodes.RemoveAt(i);
					continue ;
				}
				// update the group
				this.treeViewCollectionEditor.Nodes[i].Text = this.FormatGroupDisplayName( this.Groups[i] );
				
				//update teh item
				for ( int j = this.treeViewCollectionEditor.Nodes[i].Nodes.Count - 1 ; j >= 0 ; j-- ) 
				{
					if ( j > this.groups[i].Items.Count - 1 ) 
					{
						this.treeViewCollectionEditor.Nodes[i].Nodes.RemoveAt(j);
						continue ;
					}

					Item item = this.Groups[i].Items[j];
					
					if ( item != null )
					{
						this.treeViewCollectionEditor.Nodes[i].Nodes[j].Text = this.FormatItemDisplayName( item );
					}
				}
			}

			this.CheckToolbarButtons( null );
			this.IsDirty = true ;
		}

		/// <summary>
		/// A null argument falls back to the current selection.
		/// </summary>
		private void CheckToolbarButtons( UltraTreeNode node )
		{
			if ( node == null ) 
			{
				node = this.CurrentNode ;
			}

			// Buttons 2 and 3 start enabled only for item nodes, and button 1 for any node. The
			// branches below then refine buttons 2 and 3 by position.
			this.collectionEditorToolbar1.Buttons[3].SharedProps.Enabled = this.collectionEditorToolbar1.Buttons[2].SharedProps.Enabled = ( node != null && node.Level > 0 ) ;
			this.collectionEditorToolbar1.Buttons[1].SharedProps.Enabled = ( node != null ) ;

			if ( node == null ) 
			{
				this.propertyGrid1.SelectedObject = null;
				return ;
			}

			if ( node.Level == 1 && this.CurrentItem != null ) 
			{
				// Button 3 is off for the last item and button 2 for the first. For example, item
				// 0 of 1 disables both.
				this.collectionEditorToolbar1.Buttons[3].SharedProps.Enabled = ! (this.CurrentItem.Index == this.CurrentGroup.Items.Count - 1);
				this.collectionEditorToolbar1.Buttons[2].SharedProps.Enabled = ! ( this.CurrentItem.Index == 0 );
			} 
			else if ( node.Level == 0 && this.CurrentGroup != null ) 
			{
				// The same position rule applies to groups, re-enabling what the line above turned
				// off for level 0.
				this.collectionEditorToolbar1.Buttons[3].SharedProps.Enabled = ! (this.CurrentGroup.Index == this.Groups.Count - 1);
				this.collectionEditorToolbar1.Buttons[2].SharedProps.Enabled = ! ( this.CurrentGroup.Index == 0 );
			}
		}

		/// <summary>
		/// The label embeds the position. For example, a group at index 2 with key A reads "Group
		/// [2] - 'A'", which is why every move ends in UpdateNodes.
		/// </summary>
		private string FormatGroupDisplayName( Group group )
		{
			return "Group [" + group.Index + "] - '" + group.Key + "'" ;
		}

		private string FormatItemDisplayName( Item item ) 
		{
			return "Item [" + item.Index + "] - '" + item.Key + "'" ;
		}
	}
}
