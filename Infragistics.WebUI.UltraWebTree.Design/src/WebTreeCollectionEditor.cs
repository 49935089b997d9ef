/*
 * A design-time control that edits a web tree's node collection by mirroring it in a Windows Forms
 * tree, where each mirror node's Tag holds the web Node it stands for. Add, remove, move and clear
 * actions change the web collection first and then the mirror, so both stay aligned by position at
 * every level. Selecting a mirror node copies that web node's values, and its level's settings,
 * into one shared ExtendedWebNode shown in the property grid. A grid edit copies only the changed
 * property back to the web node or level. UpdateNodes then refreshes captions by index and sets
 * the hosting dialog's dirty flag.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.UltraWebNavigator;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.WebControls;

#endregion // Using directives

namespace Infragistics.WebUI.UltraWebTree.Design
{
	/// <summary>
	/// Editor for the node collection of a web tree.
	/// </summary>
	public class WebTreeCollectionEditor : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Mirror tree. Each node's Tag is the web Node it represents, and sibling order matches
		/// the web collection, which the move and refresh code relies on.
		/// </summary>
		private Infragistics.Win.UltraWinTree.UltraTree treeViewCollectionEditor;
		private System.Windows.Forms.Panel panel1;
		private Infragistics.WebUI.Design.CollectionEditorToolbar collectionEditorToolbar1;
		private Infragistics.Shared.UltraPropPagePropertyGrid propertyGrid1;
		/// <summary>
		/// The collection being edited. It is null after the parameterless constructor, and the
		/// add, move and refresh paths return early while it is null.
		/// </summary>
		private Infragistics.WebUI.UltraWebNavigator.Nodes webNodes = null;
		private System.Windows.Forms.Splitter splitter1;
		/// <summary>
		/// Supplies the Levels table read and written for the level properties, and is handed to
		/// the property grid in the constructor.
		/// </summary>
		private Infragistics.WebUI.UltraWebNavigator.UltraWebTree webTree = null;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// One proxy object reused for every selection. AfterSelect overwrites its values each
        /// time, so it never belongs to a particular node.
        /// </summary>
        private ExtendedWebNode extendedWebNode;

        /// <summary>
        /// InitializeComponent must run first because the toolbar, image list and tree it creates
        /// are used below. The fields are assigned before InitializeNodes, which reads WebNodes.
        /// </summary>
        public WebTreeCollectionEditor(Infragistics.WebUI.UltraWebNavigator.UltraWebTree webTree
            , Infragistics.WebUI.UltraWebNavigator.Nodes webNodes )
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();
			this.webNodes = webNodes;
			this.webTree = webTree;

            extendedWebNode = new ExtendedWebNode();

            // Relies on the toolbar's "Add" button being a PopupMenuTool, whose manager owns the
            // popup's toolbar. Otherwise the as-cast yields null and the next line cannot proceed.
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popTool = 
                this.collectionEditorToolbar1.Buttons["Add"] as Infragistics.Win.UltraWinToolbars.PopupMenuTool;

            Infragistics.Win.UltraWinToolbars.UltraToolbar toolbar = popTool.ToolbarsManager.Toolbars[0];
            Infragistics.Win.UltraWinToolbars.UltraToolbarsManager toolbarManager = popTool.ToolbarsManager;
            // Drops the popup's first entry so that the two node buttons inserted below take
            // positions 0 and 1.
            toolbarManager.Toolbars[0].Tools.RemoveAt(0);

            // OnAddItemClick matches this key string, so a changed key must also change there. The
            // visible caption comes separately from the localized resources.
            Infragistics.Win.UltraWinToolbars.ButtonTool rootNodeTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add Root Node");
            rootNodeTool.SharedProps.Caption = SR.GetString("AddRootNode");
            rootNodeTool.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(OnAddItemClick);
            
            Infragistics.Win.UltraWinToolbars.ButtonTool childNodeTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add Child Node");
            childNodeTool.SharedProps.Caption = SR.GetString("AddChildNode");
            childNodeTool.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(OnAddItemClick);



            // The tools are registered with the manager first because InsertTool refers to them
            // only by key.
            toolbarManager.Tools.Add(rootNodeTool);
            toolbarManager.Tools.Add(childNodeTool);

            // The two buttons take the first and second images of imageList1, which is loaded from
            // the resource stream in InitializeComponent.
            rootNodeTool.SharedProps.AppearancesSmall.Appearance.Image = this.imageList1.Images[0];
            childNodeTool.SharedProps.AppearancesSmall.Appearance.Image = this.imageList1.Images[1];            
            
            toolbar.Tools.InsertTool(0, rootNodeTool.Key);
            toolbar.Tools.InsertTool(1, childNodeTool.Key);

			// Builds the mirror. Selecting the first node then raises AfterSelect, which loads
			// that node into the property grid.
			InitializeNodes();

			if ( treeViewCollectionEditor.Nodes.Count > 0 )
			{
				treeViewCollectionEditor.Nodes[ 0 ].Selected = true;
				CheckToolbarButtons(null);
			}

			// These settings replace the ToolbarVisible and Alphabetical values set in
			// InitializeComponent, because they run afterwards.
			this.propertyGrid1.CommandsVisibleIfAvailable = true;
			this.propertyGrid1.ToolbarVisible = true;
			this.propertyGrid1.Initialize(webTree);
			this.propertyGrid1.PropertySort = PropertySort.Categorized;	
		}

		/// <summary>
		/// Both targets are null here, so adding, moving and refreshing do nothing until WebNodes
		/// is assigned.
		/// </summary>
		public WebTreeCollectionEditor() : this(null, null)
		{
		}


        /// <summary>
        /// Dispatches on the tool key. IsDirty is set even when the chosen add returned early
        /// without changing anything.
        /// </summary>
        private void OnAddItemClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            if (e.Tool.Key == "Add Root Node")
            {
                AddNewNode();
            }
            else if (e.Tool.Key == "Add Child Node")
            {
                AddChildNode();
            }
            IsDirty = true;
        }

		/// <summary>
		/// Appends a node at the end of the top level in both collections, so the new web and
		/// mirror nodes share the same index. The new node is selected, which loads it into the
		/// grid.
		/// </summary>
		private void AddNewNode() 
		{
			if ( this.webNodes == null ) return;
            
			Node node = WebNodes.Add("Root Node");

			Infragistics.Win.UltraWinTree.UltraTreeNode newNode = 
				treeViewCollectionEditor.Nodes.Add( null, node.Text );
            // The same image is set for normal and selected appearance, so selecting the node does
            // not change its icon.
            newNode.Override.NodeAppearance.Image = newNode.Override.SelectedNodeAppearance.Image = 6;
			newNode.Tag = node;
			newNode.Selected = true;
			newNode.BringIntoView();
			UpdateNodes();
		}


		/// <summary>
		/// Adds under the selected node in both collections. The new child is not selected, so the
		/// grid keeps showing the parent.
		/// </summary>
		private void AddChildNode() 
		{
			if ( this.webNodes == null ) return;
			if ( this.CurrentNode == null) return;

			Node node = CurrentWebNode.Nodes.Add("Child Node");
			Infragistics.Win.UltraWinTree.UltraTreeNode newNode = 
				CurrentNode.Nodes.Add( null, node.Text );
            newNode.Override.NodeAppearance.Image = newNode.Override.SelectedNodeAppearance.Image = 6;
            newNode.Tag = node;
			newNode.BringIntoView();
			UpdateNodes();
		}

		/// <summary>
		/// A node at index 0 cannot move up. Otherwise it is removed and reinserted one slot
		/// earlier among its siblings. For example, index 2 is reinserted at 1 and the sibling that
		/// was at 1 shifts to 2.
		/// </summary>
		private void MoveNodeUp()
		{
			if ( (CurrentWebNode != null) && (CurrentWebNode.Index > 0) )
			{
				Node webNode = CurrentWebNode;
				int nodeIndex = webNode.Index;

				// A level above 0 means the node belongs to its parent's Nodes. Top-level nodes
				// live directly in WebNodes.
				if ( webNode.Level > 0 )
				{
					webNode.Parent.Nodes.Remove(webNode);
					webNode.Parent.Nodes.Insert(nodeIndex - 1, webNode);
				}
				else
				{
					this.WebNodes.Remove(webNode);
					this.WebNodes.Insert(nodeIndex - 1, webNode);
				}

				// The mirror node is captured before removal so it can be reinserted and
				// reselected at the same new index as the web node.
				Infragistics.Win.UltraWinTree.UltraTreeNode node = CurrentNode;
				Infragistics.Win.UltraWinTree.TreeNodesCollection parentNodes = node.ParentNodesCollection;
				parentNodes.Remove( CurrentNode );
				parentNodes.Insert( nodeIndex - 1, node );
				node.Selected = true;
				node.BringIntoView();
				UpdateNodes();
			}
		}

		/// <summary>
		/// Moves the node one slot later among its siblings. For example, with three siblings,
		/// index 1 goes to 2, while index 2 is already last and returns without touching either
		/// tree.
		/// </summary>
		private void MoveNodeDown()
		{
			if ( CurrentWebNode != null )
			{
				int nodeIndex = CurrentWebNode.Index;

				Node webNode = CurrentWebNode;

				// The bound check uses the parent's child count for nested nodes and the top-level
				// count otherwise, mirroring the two collections used in MoveNodeUp.
				if ( webNode.Level > 0 )
				{
					if ( CurrentWebNode.Index < webNode.Parent.Nodes.Count - 1 )
					{
						webNode.Parent.Nodes.Remove(webNode);
						webNode.Parent.Nodes.Insert(nodeIndex + 1, webNode);
					}
					else
						return;
				}
					else if ( CurrentWebNode.Index < WebNodes.Count - 1 )
					{
						this.WebNodes.Remove(webNode);
						this.WebNodes.Insert(nodeIndex + 1, webNode);
					}
					else
						return;

				Infragistics.Win.UltraWinTree.UltraTreeNode node = CurrentNode;
				Infragistics.Win.UltraWinTree.TreeNodesCollection parentNodes = node.ParentNodesCollection;
				parentNodes.Remove( CurrentNode );
				parentNodes.Insert( nodeIndex + 1, node );
                node.Selected = true;
                node.BringIntoView();
				UpdateNodes();
			}
		}

		/// <summary>
		/// Null when this control is not hosted in a WebTreeDesignerDialog. IsDirty then reads as
		/// false and writes are ignored.
		/// </summary>
		private WebTreeDesignerDialog TreeDesignerDialog { get { return ParentForm as WebTreeDesignerDialog;} }

		private bool IsDirty 
		{
			get 
			{
				return (TreeDesignerDialog != null && TreeDesignerDialog.InternalIsDirty == true);
			}
            
			set 
			{
				if (TreeDesignerDialog != null)
					TreeDesignerDialog.InternalIsDirty = value;
			}
		}

		/// <summary>
		/// Returns the sibling after the node in its parent collection, or null when the node is
		/// last.
		/// </summary>
		private Infragistics.Win.UltraWinTree.UltraTreeNode NextNode( Infragistics.Win.UltraWinTree.UltraTreeNode node )
		{
			Infragistics.Win.UltraWinTree.TreeNodesCollection nodes = node.ParentNodesCollection;
			int index = node.Index;
			int count = nodes.Count;

			if ( index == (count - 1) )
				return null;

			return nodes[index + 1];
		}

		/// <summary>
		/// Returns the sibling before the node, or null when it is first.
		/// </summary>
		private Infragistics.Win.UltraWinTree.UltraTreeNode PrevNode( Infragistics.Win.UltraWinTree.UltraTreeNode node )
		{
			Infragistics.Win.UltraWinTree.TreeNodesCollection nodes = node.ParentNodesCollection;
			int index = node.Index;

			if ( index == 0 )
				return null;
			else
				return nodes[index - 1];
		}
		
		/// <summary>
		/// The first selected mirror node, or null when nothing is selected.
		/// </summary>
		private Infragistics.Win.UltraWinTree.UltraTreeNode CurrentNode
		{
			get
			{
				if ( (this.treeViewCollectionEditor.SelectedNodes == null )
					|| (this.treeViewCollectionEditor.SelectedNodes.Count <= 0 ) )
				{
					return null;
				}

				return this.treeViewCollectionEditor.SelectedNodes[ 0 ];
			}
		}

		/// <summary>
		/// The getter reads the current mirror node's Tag. The setter clears the selection and
		/// selects the top-level mirror node at value.Index, whatever value's depth.
		/// </summary>
		private Infragistics.WebUI.UltraWebNavigator.Node CurrentWebNode
		{
			get 
			{
				if (CurrentNode == null) return null;
				return CurrentNode.Tag as Node;
			}
			set
			{	
				treeViewCollectionEditor.SelectedNodes.Clear();
				treeViewCollectionEditor.Nodes[value.Index].Selected = true;
			}
		}

		internal Infragistics.WebUI.UltraWebNavigator.UltraWebTree WebTree
		{
			get
			{
				return webTree;
			}
			set
			{
				webTree = value;
			}
		}

		/// <summary>
		/// Assigning a collection rebuilds the mirror and selects its first node, which reloads the
		/// grid through AfterSelect.
		/// </summary>
		internal Infragistics.WebUI.UltraWebNavigator.Nodes WebNodes
		{
			get
			{
				return webNodes;
			}
			set
			{
				webNodes = value;
				InitializeNodes();
				if ( treeViewCollectionEditor.Nodes.Count > 0 )
				{
					treeViewCollectionEditor.Nodes[0].Selected = true;
				}
			}
		}


		/// <summary>
		/// Disposes the designer container, which holds imageList1, before the base cleanup.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WebTreeCollectionEditor));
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
																				 this.collectionEditorToolbar1,
																				 this.splitter1});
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
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageList1.ImageSize")));
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// WebTreeCollectionEditor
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
																		  this.treeViewCollectionEditor});
			this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "WebTreeCollectionEditor";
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
		/// Adds a top-level node, but only when some node is selected.
		/// </summary>
		private void collectionEditorToolbar1_AddButtonClicked(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			if ( (this.treeViewCollectionEditor.SelectedNodes != null ) &&
				 (this.treeViewCollectionEditor.SelectedNodes.Count > 0 ) )
			{
				Infragistics.Win.UltraWinTree.UltraTreeNode node = 
					this.treeViewCollectionEditor.SelectedNodes[0];

                this.AddNewNode();
			}		
		}

		/// <summary>
		/// Removes the web node from its parent's Nodes or from the top level, depending on its
		/// level.
		/// </summary>
		private void collectionEditorToolbar1_RemoveButtonClicked(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			Infragistics.Win.UltraWinTree.UltraTreeNode node = CurrentNode;
			if ( node == null ) return;

			Node webNode = node.Tag as Node;
			if ( webNode.Level > 0 ) webNode.Parent.Nodes.Remove( webNode ); 
				else					WebNodes.Remove( webNode );  

			// A new selection is chosen before the mirror node is removed: the next sibling, else
			// the previous one, else the parent when the node is the only child. For example,
			// removing the last of three siblings selects index 1.
			Infragistics.Win.UltraWinTree.UltraTreeNode next = NextNode( node );
			if ( next == null )
			{
				next = PrevNode( node );
			}

			if ( next != null ) next.Selected = true;
			else if ( (node.Index == 0) && (node.Parent != null ) ) node.Parent.Selected = true;

			
			node.Remove();

			// After removing the only remaining node nothing is selected, so the grid is emptied
			// instead of showing a stale proxy.
			if ( treeViewCollectionEditor.Nodes.Count == 0)
			{
				this.propertyGrid1.SelectedObject = null;
			}

			UpdateNodes();
		
		}

		/// <summary>
		/// Moves need both a collection and a selection; MoveNodeDown also checks whether the node
		/// is already last.
		/// </summary>
		private void collectionEditorToolbar1_MoveDownButtonClicked(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			if ( this.webNodes == null ) return;
			if ( CurrentNode != null )
			{
				MoveNodeDown();
			}
		}

		/// <summary>
		/// Same guards as move down; MoveNodeUp also refuses index 0.
		/// </summary>
		private void collectionEditorToolbar1_MoveUpButtonClicked(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			if ( this.webNodes == null ) return;
			if ( CurrentNode != null )
			{
				MoveNodeUp();
			}
		}

		/// <summary>
		/// Copies the selected web node into the shared proxy and shows the proxy, not the web
		/// node, in the grid. Grid edits therefore reach the tree only through
		/// PropertyValueChanged.
		/// </summary>
		private void treeViewCollectionEditor_AfterSelect(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e)
		{
			if ( (e.NewSelections.Count > 0) 
				&& (this.WebNodes != null)
				&& (this.WebNodes.Count > 0) )
			{
				Infragistics.Win.UltraWinTree.UltraTreeNode node = e.NewSelections[ 0 ];
				Node webNode = node.Tag as Node;
				extendedWebNode.CheckBox = webNode.CheckBox;
				extendedWebNode.Checked = webNode.Checked;
				extendedWebNode.CssClass = webNode.CssClass;
				extendedWebNode.DataKey = webNode.DataKey;
				extendedWebNode.Enabled = webNode.Enabled;
				extendedWebNode.Hidden = webNode.Hidden;
				extendedWebNode.HiliteClass = webNode.HiliteClass;
				extendedWebNode.HoverClass = webNode.HoverClass;
				extendedWebNode.IslandClass = webNode.IslandClass;
				extendedWebNode.Style = webNode.Style;
				extendedWebNode.Tag = webNode.Tag;
				extendedWebNode.TargetFrame = webNode.TargetFrame;
				extendedWebNode.TargetUrl = webNode.TargetUrl;
				extendedWebNode.Text = webNode.Text;
				extendedWebNode.Expanded = webNode.Expanded;
				extendedWebNode.ShowExpand = webNode.ShowExpand;
				extendedWebNode.ToolTip = webNode.ToolTip;
				
				// Level values come from WebTree.Levels at the mirror node's depth, which equals
				// the web node's depth because the mirror copies the structure. WebTree must be
				// set and have an entry for that depth.
				extendedWebNode.LevelCheckBoxes = this.WebTree.Levels[node.Level].LevelCheckBoxes;
				extendedWebNode.LevelClass = this.WebTree.Levels[node.Level].LevelClass;
				extendedWebNode.LevelHiliteClass = this.WebTree.Levels[node.Level].LevelHiliteClass;
				extendedWebNode.LevelHoverClass = this.WebTree.Levels[node.Level].LevelHoverClass;
				extendedWebNode.LevelImage = this.WebTree.Levels[node.Level].LevelImage;
				extendedWebNode.LevelIslandClass = this.WebTree.Levels[node.Level].LevelIslandClass;
				extendedWebNode.Margin = webNode.Margin;
				extendedWebNode.Padding = webNode.Padding;

				// Image fields are copied one by one into the proxy's own image objects, so the
				// proxy and the web node never share an image instance.
				extendedWebNode.Images.DefaultImage.AlternateText = webNode.Images.DefaultImage.AlternateText;
				extendedWebNode.Images.DefaultImage.Url = webNode.Images.DefaultImage.Url;

				extendedWebNode.Images.SelectedImage.AlternateText = webNode.Images.SelectedImage.AlternateText;
				extendedWebNode.Images.SelectedImage.Url = webNode.Images.SelectedImage.Url;

				this.propertyGrid1.SelectedObject = extendedWebNode;
				CheckToolbarButtons( node );
			}
		}
	
		/// <summary>
		/// Handles nested image properties first. When the changed item's parent label ends in
		/// "Image", its prefix picks Default or Selected and the item label picks Url or
		/// AlternateText. For example, editing Url under DefaultImage sets the web node's
		/// DefaultImage.Url. A selected node is required.
		/// </summary>
		private void propertyGrid1_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
		{
			Node webNode = CurrentNode.Tag as Node;
			GridItem gridParent = e.ChangedItem.Parent;

			// Handle the SimpleImage properties
			if ( (gridParent != null )
				 && (gridParent.Label != null )
				 && gridParent.Label.EndsWith("Image") ) 
			{
				string imageLabel = e.ChangedItem.Label;
				if ( imageLabel != null )
				{
					if ( gridParent.Label.StartsWith( "Default" ) )
					{
						SimpleImage newImage = extendedWebNode.Images.DefaultImage;
						SimpleImage imageToProcess = webNode.Images.DefaultImage;
				
						if ( imageLabel == "Url" )
							imageToProcess.Url = newImage.Url;
						else if ( imageLabel == "AlternateText" )
							imageToProcess.AlternateText = newImage.AlternateText;
					}
					else if ( gridParent.Label.StartsWith( "Selected" ) )
					{
						SimpleImage newImage = extendedWebNode.Images.SelectedImage;
						SimpleImage imageToProcess = webNode.Images.SelectedImage;

						if ( imageLabel == "Url" )
							imageToProcess.Url = newImage.Url;
						else if ( imageLabel == "AlternateText" )
							imageToProcess.AlternateText = newImage.AlternateText;
					}
				}
			}		

			// Only the property named by the changed descriptor is copied back. Level properties
			// write into the shared Levels entry, so they affect every node at that depth. For
			// example, LevelClass edited on a depth-1 node sets Levels[1].LevelClass.
			String propertyName = e.ChangedItem.PropertyDescriptor.Name;

			if ( propertyName == "CheckBox" ) webNode.CheckBox = extendedWebNode.CheckBox;
			if ( propertyName == "Checked" ) webNode.Checked = extendedWebNode.Checked;
			if ( propertyName == "CssClass" ) webNode.CssClass = extendedWebNode.CssClass;
			if ( propertyName == "DataKey" ) webNode.DataKey = extendedWebNode.DataKey;
			if ( propertyName == "Enabled" ) webNode.Enabled = extendedWebNode.Enabled;
			if ( propertyName == "Hidden" ) webNode.Hidden = extendedWebNode.Hidden;
			if ( propertyName == "HiliteClass" ) webNode.HiliteClass = extendedWebNode.HiliteClass;
			if ( propertyName == "HoverClass" ) webNode.HoverClass = extendedWebNode.HoverClass;
			if ( propertyName == "ImageUrl" ) webNode.ImageUrl = extendedWebNode.ImageUrl;
			if ( propertyName == "IslandClass" ) webNode.IslandClass = extendedWebNode.IslandClass;
			if ( propertyName == "Tag" ) webNode.Tag = extendedWebNode.Tag;
			if ( propertyName == "TargetFrame" ) webNode.TargetFrame = extendedWebNode.TargetFrame;
			if ( propertyName == "TargetUrl" ) webNode.TargetUrl = extendedWebNode.TargetUrl;
			if ( propertyName == "Text" ) webNode.Text = extendedWebNode.Text;
			if ( propertyName == "LevelCheckBoxes" ) this.WebTree.Levels[CurrentNode.Level].LevelCheckBoxes = extendedWebNode.LevelCheckBoxes;
			if ( propertyName == "LevelClass" ) this.WebTree.Levels[CurrentNode.Level].LevelClass = extendedWebNode.LevelClass;
			if ( propertyName == "LevelImage" ) this.WebTree.Levels[CurrentNode.Level].LevelImage = extendedWebNode.LevelImage;
			if ( propertyName == "LevelHoverClass" ) this.WebTree.Levels[CurrentNode.Level].LevelHoverClass = extendedWebNode.LevelHoverClass;
			if ( propertyName == "LevelHiliteClass" ) this.WebTree.Levels[CurrentNode.Level].LevelHiliteClass = extendedWebNode.LevelHiliteClass;
			if ( propertyName == "LevelIslandClass" ) this.WebTree.Levels[CurrentNode.Level].LevelIslandClass = extendedWebNode.LevelIslandClass;
			if ( propertyName == "Expanded" ) webNode.Expanded = extendedWebNode.Expanded;
			if ( propertyName == "SelectedImageUrl" ) webNode.SelectedImageUrl = extendedWebNode.SelectedImageUrl;
			if ( propertyName == "ShowExpand" ) webNode.ShowExpand = extendedWebNode.ShowExpand;
			if ( propertyName == "ToolTip" ) webNode.ToolTip = extendedWebNode.ToolTip;
			// Only a Text change refreshes captions, because the caption is built from Text alone.
			if ( propertyName == "Text") UpdateNodes();

			IsDirty = true;
		}
		
		/// <summary>
		/// Empties both collections, but only while some node is selected, and then clears the
		/// grid.
		/// </summary>
		private void collectionEditorToolbar1_ClearButtonClicked(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			if ( CurrentNode != null ) 
			{
				WebNodes.Clear();
				treeViewCollectionEditor.Nodes.Clear();
				if ( treeViewCollectionEditor.Nodes.Count == 0)
				{
					this.propertyGrid1.SelectedObject = null;
				}
				UpdateNodes();
			}
		}

		/// <summary>
		/// Rebuilds the mirror from scratch, so any existing mirror nodes are discarded first.
		/// </summary>
		private void InitializeNodes()
		{
			if ( this.treeViewCollectionEditor.Nodes.Count > 0 ) 
			{
				this.treeViewCollectionEditor.Nodes.Clear();
			}

			if ( (this.WebNodes != null ) && (this.WebNodes.Count > 0) )
			{
				InitializeChildNodes( this.WebNodes, this.treeViewCollectionEditor.Nodes );
			}
		}

		/// <summary>
		/// Depth-first copy in which each web node becomes a mirror node at the same index, tagged
		/// with its web Node. Recursion stops at nodes whose Nodes collection is empty, since the
		/// loop then runs zero times. The guard checks the editor's whole collection, not the
		/// webNodes parameter.
		/// </summary>
		private void InitializeChildNodes( Infragistics.WebUI.UltraWebNavigator.Nodes webNodes
			, Infragistics.Win.UltraWinTree.TreeNodesCollection treeNodes )
		{
			if ( (this.WebNodes != null ) && (this.WebNodes.Count > 0) )
			{
				Node node;
				Infragistics.Win.UltraWinTree.UltraTreeNode treeNode;
				string displayName;
				int count = webNodes.Count;
				for ( int i = 0; i < count; i++ )
				{
					node = webNodes[i];
					displayName = FormatNodeDisplayName(node);
					
					treeNode = treeNodes.Add( null, displayName );
                    treeNode.Override.NodeAppearance.Image = treeNode.Override.SelectedNodeAppearance.Image = 6;
					treeNode.Tag = node;
					InitializeChildNodes( node.Nodes, treeNode.Nodes );
				}
			}
		}
		
		/// <summary>
		/// Called after each structural change to refresh captions and mark the dialog dirty.
		/// </summary>
		private void UpdateNodes()
		{
			if ( this.WebNodes == null ) return;

			UpdateChildNodes( this.WebNodes, this.treeViewCollectionEditor.Nodes );
			CheckToolbarButtons( null );
			IsDirty = true;
		}

		/// <summary>
		/// Walks both trees by index using the mirror's counts, so at each level the web collection
		/// must hold at least as many nodes as the mirror.
		/// </summary>
		private void UpdateChildNodes( Infragistics.WebUI.UltraWebNavigator.Nodes webNodes
			, Infragistics.Win.UltraWinTree.TreeNodesCollection treeNodes )
		{
			for (int i = 0; i < treeNodes.Count; i++)
			{
				treeNodes[i].Text = FormatNodeDisplayName(webNodes[i]);
				
                if( webNodes[i].Nodes.Count > 0 )
					UpdateChildNodes( webNodes[i].Nodes, treeNodes[i].Nodes );
			}
		}
		
		private void CheckToolbarButtons(Infragistics.Win.UltraWinTree.UltraTreeNode node)
		{
		}

		/// <summary>
		/// Both the initial build and the refresh take captions from here, so the caption format is
		/// defined in one place.
		/// </summary>
		private string FormatNodeDisplayName( Infragistics.WebUI.UltraWebNavigator.Node webNode )
		{
			return webNode.Text;
		}

        /// <summary>
        /// A Node subclass that adds per-level settings as plain fields, letting the grid show node
        /// and level properties together. Its values reach the tree only when PropertyValueChanged
        /// copies them back.
        /// </summary>
        private class ExtendedWebNode : Node
        {
            string levelClass = null;
            string levelHoverClass = null;
            string levelHiliteClass = null;
            string levelImage = null;
            string levelIslandClass = null;
            /// <summary>
            /// Starts at False to match the DefaultValue attribute on LevelCheckBoxes, which the
            /// grid compares against when showing or resetting the value.
            /// </summary>
            CheckBoxes levelCheckBoxes = CheckBoxes.False;

            [LocalizedCategory("LC_Level_Attributes")]
            [LocalizedDescription("LD_PropertyObject_P_LevelClass")]
            [Editor((typeof(Infragistics.WebUI.UltraWebNavigator.ClassUIEditor)), (typeof(System.Drawing.Design.UITypeEditor)))]
            public string LevelClass
            {
                get
                {
                    return this.levelClass;
                }

                set
                {
                    this.levelClass = value;
                }
            }

            [LocalizedDescription("LD_PropertyObject_P_LevelHoverClass")]
            [LocalizedCategory("LC_Level_Attributes")]
            [Editor((typeof(Infragistics.WebUI.UltraWebNavigator.ClassUIEditor)), (typeof(System.Drawing.Design.UITypeEditor)))]
            public string LevelHoverClass
            {
                get
                {
                    return this.levelHoverClass;
                }

                set
                {
                    this.levelHoverClass = value;
                }
            }

            [LocalizedDescription("LD_PropertyObject_P_LevelHiliteClass")]
            [LocalizedCategory("LC_Level_Attributes")]
            [Editor((typeof(Infragistics.WebUI.UltraWebNavigator.ClassUIEditor)), (typeof(System.Drawing.Design.UITypeEditor)))]
            public string LevelHiliteClass
            {
                get
                {
                    return levelHiliteClass;
                }

                set
                {
                    this.levelHiliteClass = value;
                }
            }

            /// <summary>
            /// Uses the file path editor, while the other level string properties use the class
            /// editor.
            /// </summary>
            [LocalizedDescription("LD_PropertyObject_P_LevelImage")]
            [LocalizedCategory("LC_Level_Attributes")]
            [Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
            public string LevelImage
            {
                get
                {
                    return this.levelImage;
                }

                set
                {
                    this.levelImage = value;
                }
            }

            [LocalizedDescription("LD_PropertyObject_P_LevelIslandClass")]
            [LocalizedCategory("LC_Level_Attributes")]
            [Editor((typeof(Infragistics.WebUI.UltraWebNavigator.ClassUIEditor)), (typeof(System.Drawing.Design.UITypeEditor)))]
            public string LevelIslandClass
            {
                get
                {
                    return this.levelIslandClass;
                }

                set
                {
                    this.levelIslandClass = value;
                }
            }

            [LocalizedDescription("LD_PropertyObject_P_LevelCheckBoxes")]
            [DefaultValue(CheckBoxes.False)]
            [LocalizedCategory("LC_Level_Attributes")]
            public CheckBoxes LevelCheckBoxes
            {
                get
                {
                    return this.levelCheckBoxes;
                }

                set
                {
                    this.levelCheckBoxes = value;
                }
            }
        }

	}
}
