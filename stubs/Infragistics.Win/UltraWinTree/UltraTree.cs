// Stand-in for the suite's tree (namespace Infragistics.Win.UltraWinTree): a WinForms TreeView of
// UltraTreeNodes, with node overrides per level, check box and option button nodes drawn as state
// images, key lookup and the suite's selection, check and expand events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
	public delegate void BeforeNodeSelectEventHandler(object sender, BeforeSelectEventArgs e);
	public delegate void AfterNodeSelectEventHandler(object sender, SelectEventArgs e);
	public delegate void AfterNodeChangedEventHandler(object sender, NodeEventArgs e);

	public class SelectEventArgs : EventArgs
	{
		public SelectEventArgs(SelectedNodesCollection newSelections)
		{
			NewSelections = newSelections;
		}

		public SelectedNodesCollection NewSelections { get; private set; }
	}

	public class BeforeSelectEventArgs : CancelEventArgs
	{
		public BeforeSelectEventArgs(SelectedNodesCollection newSelections)
		{
			NewSelections = newSelections;
		}

		public SelectedNodesCollection NewSelections { get; private set; }
	}

	public class NodeEventArgs : EventArgs
	{
		public NodeEventArgs(UltraTreeNode node)
		{
			TreeNode = node;
		}

		public UltraTreeNode TreeNode { get; private set; }
	}

	/// <summary>Selected nodes: the tree's current selection (one node at most here), or a given set.</summary>
	public class SelectedNodesCollection : IEnumerable
	{
		private readonly UltraTree tree;
		private readonly List<UltraTreeNode> nodes;

		internal SelectedNodesCollection(UltraTree tree)
		{
			this.tree = tree;
		}

		internal SelectedNodesCollection(IEnumerable<UltraTreeNode> nodes)
		{
			this.nodes = new List<UltraTreeNode>(nodes);
		}

		private List<UltraTreeNode> Nodes
		{
			get
			{
				if (nodes != null)
					return nodes;
				List<UltraTreeNode> list = new List<UltraTreeNode>();
				if (tree.SelectedNode is UltraTreeNode)
					list.Add((UltraTreeNode)tree.SelectedNode);
				return list;
			}
		}

		public int Count
		{
			get { return Nodes.Count; }
		}

		public UltraTreeNode this[int index]
		{
			get { return Nodes[index]; }
		}

		/// <summary>Clears the tree's selection without raising the selection events.</summary>
		public void Clear()
		{
			if (nodes != null)
				nodes.Clear();
			else
				tree.ClearSelection();
		}

		public IEnumerator GetEnumerator()
		{
			return Nodes.GetEnumerator();
		}
	}

	/// <summary>The overrides of each node level; reading a level not yet added creates it.</summary>
	public class NodeLevelOverridesCollection
	{
		private readonly List<Override> overrides = new List<Override>();
		private readonly UltraTree tree;

		internal NodeLevelOverridesCollection(UltraTree tree)
		{
			this.tree = tree;
		}

		public int Count
		{
			get { return overrides.Count; }
		}

		public Override this[int level]
		{
			get
			{
				while (overrides.Count <= level)
					Add(new Override());
				return overrides[level];
			}
		}

		public void Add(Override levelOverride)
		{
			levelOverride.Changed = tree.RefreshNodes;
			overrides.Add(levelOverride);
		}

		public void AddRange(Override[] range)
		{
			foreach (Override levelOverride in range)
				Add(levelOverride);
		}
	}

	public class UltraTreeColumnSet
	{
	}

	public class ColumnSettings
	{
		public UltraTreeColumnSet RootColumnSet { get; set; }
	}

	/// <summary>The tree's element: LastElementEntered answers with the node last under the mouse.</summary>
	public class TreeUIElement : UIElement
	{
		private readonly UltraTree tree;

		internal TreeUIElement(UltraTree tree, UltraTreeNode node) : base(null, node)
		{
			this.tree = tree;
		}

		public UIElement LastElementEntered
		{
			get { return new TreeUIElement(tree, tree.NodeUnderMouse); }
		}
	}

	public class UltraTree : TreeView, ISupportInitialize
	{
		private readonly Override treeOverride = new Override();
		private readonly NodeLevelOverridesCollection nodeLevelOverrides;
		private readonly ColumnSettings columnSettings = new ColumnSettings();
		private readonly Dictionary<Image, int> addedImages = new Dictionary<Image, int>();
		private bool clearingSelection;

		public UltraTree()
		{
			nodeLevelOverrides = new NodeLevelOverridesCollection(this);
			treeOverride.Changed = RefreshNodes;
			StateImageList = CreateStateImages();
			PathSeparator = "\\";
		}

		public new event BeforeNodeSelectEventHandler BeforeSelect;
		public new event AfterNodeSelectEventHandler AfterSelect;
		public new event AfterNodeChangedEventHandler AfterCheck;
		public new event AfterNodeChangedEventHandler AfterExpand;
		/// <summary>Raised when the selected node is dragged.</summary>
		public event EventHandler SelectionDragStart;

		public new TreeNodesCollection Nodes
		{
			get { return new TreeNodesCollection(base.Nodes, null, this); }
		}

		public SelectedNodesCollection SelectedNodes
		{
			get { return new SelectedNodesCollection(this); }
		}

		public Override Override
		{
			get { return treeOverride; }
		}

		public NodeLevelOverridesCollection NodeLevelOverrides
		{
			get { return nodeLevelOverrides; }
		}

		public ColumnSettings ColumnSettings
		{
			get { return columnSettings; }
		}

		public new UIElementBorderStyle BorderStyle
		{
			get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? UIElementBorderStyle.None : base.BorderStyle == System.Windows.Forms.BorderStyle.FixedSingle ? UIElementBorderStyle.Solid : UIElementBorderStyle.Inset; }
			set { base.BorderStyle = value == UIElementBorderStyle.None ? System.Windows.Forms.BorderStyle.None : value == UIElementBorderStyle.Solid ? System.Windows.Forms.BorderStyle.FixedSingle : System.Windows.Forms.BorderStyle.Fixed3D; }
		}

		/// <summary>The key the suite saves the tree's settings under.</summary>
		public string SettingsKey { get; set; }

		public TreeUIElement UIElement
		{
			get { return new TreeUIElement(this, null); }
		}

		internal UltraTreeNode NodeUnderMouse
		{
			get { return GetNodeAt(PointToClient(Control.MousePosition)) as UltraTreeNode; }
		}

		/// <summary>The first node with the key, searching the whole tree depth first; null when there is none.</summary>
		public UltraTreeNode GetNodeByKey(string key)
		{
			return Find(base.Nodes, key);
		}

		private static UltraTreeNode Find(TreeNodeCollection nodes, string key)
		{
			foreach (TreeNode node in nodes)
			{
				UltraTreeNode ultraNode = node as UltraTreeNode;
				if (ultraNode != null && ultraNode.Key == key)
					return ultraNode;
				UltraTreeNode found = Find(node.Nodes, key);
				if (found != null)
					return found;
			}
			return null;
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
			RefreshNodes();
		}

		/// <summary>The appearance a node shows: its own override's, else its level's, else the tree's.</summary>
		internal Appearance ResolveAppearance(UltraTreeNode node, bool selected)
		{
			Override levelOverride = node.Level < nodeLevelOverrides.Count ? nodeLevelOverrides[node.Level] : null;
			foreach (Override over in new Override[] { node.Override, levelOverride, treeOverride })
			{
				if (over == null)
					continue;
				Appearance appearance = selected ? over.SelectedNodeAppearance : over.NodeAppearance;
				if (appearance.Image != null || !appearance.ForeColor.IsEmpty || appearance.FontData.Bold != DefaultableBoolean.Default)
					return appearance;
			}
			return null;
		}

		/// <summary>
		/// The index in the image list of an appearance's image: an index stands for itself when the
		/// list has it; an Image is added to the list (made when there is none) the first time. -1 for no image.
		/// </summary>
		internal int ImageIndexOf(object image)
		{
			if (image is int)
				return ImageList != null && (int)image < ImageList.Images.Count ? (int)image : -1;
			Image picture = image as Image;
			if (picture == null)
				return -1;
			if (ImageList == null)
				ImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
			int index;
			if (!addedImages.TryGetValue(picture, out index))
			{
				ImageList.Images.Add(picture);
				addedImages[picture] = index = ImageList.Images.Count - 1;
			}
			return index;
		}

		internal void RefreshNodes()
		{
			foreach (TreeNode node in base.Nodes)
				if (node is UltraTreeNode)
					((UltraTreeNode)node).ShowState();
		}

		internal void ClearSelection()
		{
			clearingSelection = true;
			try
			{
				SelectedNode = null;
			}
			finally
			{
				clearingSelection = false;
			}
		}

		internal void OnAfterCheck(UltraTreeNode node)
		{
			if (AfterCheck != null)
				AfterCheck(this, new NodeEventArgs(node));
		}

		protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
		{
			UltraTreeNode node = e.Node as UltraTreeNode;
			if (clearingSelection || node == null || BeforeSelect == null)
				return;
			BeforeSelectEventArgs args = new BeforeSelectEventArgs(new SelectedNodesCollection(new UltraTreeNode[] { node }));
			BeforeSelect(this, args);
			e.Cancel = args.Cancel;
		}

		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			UltraTreeNode node = e.Node as UltraTreeNode;
			if (clearingSelection || AfterSelect == null)
				return;
			AfterSelect(this, new SelectEventArgs(new SelectedNodesCollection(node == null ? new UltraTreeNode[0] : new UltraTreeNode[] { node })));
		}

		protected override void OnAfterExpand(TreeViewEventArgs e)
		{
			if (AfterExpand != null && e.Node is UltraTreeNode)
				AfterExpand(this, new NodeEventArgs((UltraTreeNode)e.Node));
		}

		protected override void OnItemDrag(ItemDragEventArgs e)
		{
			base.OnItemDrag(e);
			if (SelectionDragStart != null)
				SelectionDragStart(this, EventArgs.Empty);
		}

		/// <summary>A click on a node's check box or option button flips it.</summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			UltraTreeNode node = GetNodeAt(e.Location) as UltraTreeNode;
			if (node != null && e.Button == MouseButtons.Left && e.X < node.Bounds.Left && e.X >= node.Bounds.Left - StateImageList.ImageSize.Width - (node.ImageIndex >= 0 && ImageList != null ? ImageList.ImageSize.Width : 0) - 4)
				node.ToggleCheck();
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.KeyCode == Keys.Space && SelectedNode is UltraTreeNode)
				((UltraTreeNode)SelectedNode).ToggleCheck();
		}

		/// <summary>Check box unchecked, checked, indeterminate; option button off, on.</summary>
		private static ImageList CreateStateImages()
		{
			ImageList images = new ImageList();
			ButtonState[] states = { ButtonState.Normal, ButtonState.Checked, ButtonState.Checked | ButtonState.Inactive, ButtonState.Normal, ButtonState.Checked };
			for (int i = 0; i < states.Length; i++)
			{
				Bitmap bitmap = new Bitmap(16, 16);
				using (Graphics g = Graphics.FromImage(bitmap))
				{
					if (i < 3)
						ControlPaint.DrawCheckBox(g, new Rectangle(2, 2, 13, 13), states[i] | ButtonState.Flat);
					else
						ControlPaint.DrawRadioButton(g, new Rectangle(2, 2, 13, 13), states[i] | ButtonState.Flat);
				}
				images.Images.Add(bitmap);
			}
			return images;
		}
	}
}
