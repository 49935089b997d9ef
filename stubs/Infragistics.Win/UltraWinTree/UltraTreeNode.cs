// Stand-in for the suite's tree nodes (namespace Infragistics.Win.UltraWinTree): a WinForms TreeNode
// with a key, an override of its own, and a check state shown as a check box or option button.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
	public enum NodeStyle
	{
		Default,
		Standard,
		CheckBox,
		OptionButton
	}

	public enum SortType
	{
		Default,
		None,
		Ascending,
		Descending
	}

	public enum SelectType
	{
		Default,
		None,
		Single,
		Extended
	}

	public enum ShowExpansionIndicator
	{
		Default,
		Always,
		Never,
		CheckOnExpand
	}

	public enum NodeDoubleClickAction
	{
		Default,
		None,
		ToggleExpansion,
		SelectOnlyThisNode
	}

	/// <summary>Settings of a node, a level or the whole tree; unset values fall back to the next, in that order.</summary>
	public class Override
	{
		private readonly Appearance nodeAppearance = new Appearance();
		private readonly Appearance selectedNodeAppearance = new Appearance();

		public Override()
		{
			NodeSpacingBefore = -1;
			nodeAppearance.Changed = OnChanged;
		}

		public Appearance NodeAppearance
		{
			get { return nodeAppearance; }
			set { Copy(value, nodeAppearance); OnChanged(); }
		}

		public Appearance SelectedNodeAppearance
		{
			get { return selectedNodeAppearance; }
			set { Copy(value, selectedNodeAppearance); }
		}

		public int NodeSpacingBefore { get; set; }
		/// <summary>Called when NodeStyle or the node appearance changes, so the nodes it applies to show it.</summary>
		internal Action Changed;
		private NodeStyle nodeStyle;

		public NodeStyle NodeStyle
		{
			get { return nodeStyle; }
			set { nodeStyle = value; OnChanged(); }
		}

		private void OnChanged()
		{
			if (Changed != null)
				Changed();
		}

		public SortType Sort { get; set; }
		public SelectType SelectionType { get; set; }
		public ShowExpansionIndicator ShowExpansionIndicator { get; set; }
		public NodeDoubleClickAction NodeDoubleClickAction { get; set; }

		private static void Copy(Appearance from, Appearance to)
		{
			to.Image = from.Image;
			to.BackColor = from.BackColor;
			to.BackColor2 = from.BackColor2;
			to.BackGradientStyle = from.BackGradientStyle;
			to.ForeColor = from.ForeColor;
			to.FontData.Bold = from.FontData.Bold;
		}
	}

	public class UltraTreeNode : TreeNode
	{
		private Override nodeOverride;
		private CheckState checkedState;
		private bool enabled = true;

		public UltraTreeNode(string key, string text) : base(text)
		{
			Key = key;
			Name = key;
		}

		/// <summary>The node's key; keys need not be unique, and may be empty or null.</summary>
		public string Key { get; set; }

		public new TreeNodesCollection Nodes
		{
			get { return new TreeNodesCollection(base.Nodes, this, null); }
		}

		public new UltraTreeNode Parent
		{
			get { return base.Parent as UltraTreeNode; }
		}

		/// <summary>The collection that holds this node: its parent's nodes or the tree's.</summary>
		public TreeNodesCollection ParentNodesCollection
		{
			get
			{
				if (Parent != null)
					return Parent.Nodes;
				return Tree == null ? null : Tree.Nodes;
			}
		}

		public UltraTree Tree
		{
			get { return TreeView as UltraTree; }
		}

		public Override Override
		{
			get
			{
				if (nodeOverride == null)
					nodeOverride = new Override { Changed = ShowState };
				return nodeOverride;
			}
		}

		public bool HasNodes
		{
			get { return base.Nodes.Count > 0; }
		}

		public bool Expanded
		{
			get { return IsExpanded; }
			set
			{
				if (value)
					Expand();
				else
					Collapse();
			}
		}

		/// <summary>Setting it selects the node (raising the tree's BeforeSelect and AfterSelect) or clears the selection.</summary>
		public bool Selected
		{
			get { return TreeView != null && TreeView.SelectedNode == this; }
			set
			{
				if (TreeView == null)
					return;
				// Without a handle, WinForms here raises the selection events only once one is made.
				if (!TreeView.IsHandleCreated)
					TreeView.Handle.ToInt32();
				if (value)
					TreeView.SelectedNode = this;
				else if (Selected)
					TreeView.SelectedNode = null;
			}
		}

		public bool Enabled
		{
			get { return enabled; }
			set
			{
				enabled = value;
				ForeColor = value ? Color.Empty : SystemColors.GrayText;
			}
		}

		public new UltraTreeNode NextVisibleNode
		{
			get { return base.NextVisibleNode as UltraTreeNode; }
		}

		public new UltraTreeNode PrevVisibleNode
		{
			get { return base.PrevVisibleNode as UltraTreeNode; }
		}

		/// <summary>
		/// The check state; changing it raises the tree's AfterCheck. Checking an option button
		/// unchecks the option buttons beside it, which raise nothing.
		/// </summary>
		public CheckState CheckedState
		{
			get { return checkedState; }
			set
			{
				if (value == checkedState)
					return;
				if (value == CheckState.Checked && NodeStyleResolved == NodeStyle.OptionButton)
				{
					foreach (TreeNode sibling in (Parent == null ? (IEnumerable)(TreeView == null ? new TreeNode[0] : (IEnumerable)TreeView.Nodes) : base.Parent.Nodes))
					{
						UltraTreeNode other = sibling as UltraTreeNode;
						if (other != null && other != this && other.NodeStyleResolved == NodeStyle.OptionButton && other.checkedState != CheckState.Unchecked)
						{
							other.checkedState = CheckState.Unchecked;
							other.ShowState();
						}
					}
				}
				checkedState = value;
				ShowState();
				if (Tree != null)
					Tree.OnAfterCheck(this);
			}
		}

		/// <summary>The node's own style, else its level's, else the tree's.</summary>
		public NodeStyle NodeStyleResolved
		{
			get
			{
				if (nodeOverride != null && nodeOverride.NodeStyle != NodeStyle.Default)
					return nodeOverride.NodeStyle;
				UltraTree tree = Tree;
				if (tree == null)
					return NodeStyle.Standard;
				if (Level < tree.NodeLevelOverrides.Count && tree.NodeLevelOverrides[Level].NodeStyle != NodeStyle.Default)
					return tree.NodeLevelOverrides[Level].NodeStyle;
				return tree.Override.NodeStyle == NodeStyle.Default ? NodeStyle.Standard : tree.Override.NodeStyle;
			}
		}

		public void BringIntoView()
		{
			EnsureVisible();
		}

		/// <summary>Flips a check box or option button as a click on it does.</summary>
		internal void ToggleCheck()
		{
			NodeStyle style = NodeStyleResolved;
			if (!enabled || (style != NodeStyle.CheckBox && style != NodeStyle.OptionButton))
				return;
			if (style == NodeStyle.OptionButton)
				CheckedState = CheckState.Checked;
			else
				CheckedState = checkedState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
		}

		/// <summary>Shows the check glyph, image and appearance the node resolves to.</summary>
		internal void ShowState()
		{
			UltraTree tree = Tree;
			if (tree == null)
				return;
			NodeStyle style = NodeStyleResolved;
			StateImageIndex = style == NodeStyle.CheckBox ? (int)checkedState : style == NodeStyle.OptionButton ? (checkedState == CheckState.Checked ? 4 : 3) : -1;
			Appearance appearance = tree.ResolveAppearance(this, false);
			int imageIndex = appearance == null ? -1 : tree.ImageIndexOf(appearance.Image);
			if (imageIndex >= 0)
				ImageIndex = SelectedImageIndex = imageIndex;
			if (appearance != null && appearance.FontData.Bold == DefaultableBoolean.True)
				NodeFont = new Font(tree.Font, FontStyle.Bold);
			if (appearance != null && !appearance.ForeColor.IsEmpty && enabled)
				ForeColor = appearance.ForeColor;
			foreach (TreeNode child in base.Nodes)
				if (child is UltraTreeNode)
					((UltraTreeNode)child).ShowState();
		}
	}

	/// <summary>The nodes of a tree or of a node, over the WinForms collection that holds them.</summary>
	public class TreeNodesCollection : IEnumerable
	{
		private readonly TreeNodeCollection nodes;
		private readonly UltraTreeNode parent;
		private readonly UltraTree tree;

		internal TreeNodesCollection(TreeNodeCollection nodes, UltraTreeNode parent, UltraTree tree)
		{
			this.nodes = nodes;
			this.parent = parent;
			this.tree = tree;
		}

		/// <summary>The sort of this collection's level: the level's override, else the tree's.</summary>
		private SortType Sort
		{
			get
			{
				UltraTree owner = tree ?? (parent == null ? null : parent.Tree);
				if (owner == null)
					return SortType.None;
				int level = parent == null ? 0 : parent.Level + 1;
				if (level < owner.NodeLevelOverrides.Count && owner.NodeLevelOverrides[level].Sort != SortType.Default)
					return owner.NodeLevelOverrides[level].Sort;
				return owner.Override.Sort;
			}
		}

		public int Count
		{
			get { return nodes.Count; }
		}

		public UltraTreeNode this[int index]
		{
			get { return (UltraTreeNode)nodes[index]; }
		}

		/// <summary>The first node of this collection with the key; KeyNotFoundException when there is none.</summary>
		public UltraTreeNode this[string key]
		{
			get
			{
				foreach (TreeNode node in nodes)
					if (node is UltraTreeNode && ((UltraTreeNode)node).Key == key)
						return (UltraTreeNode)node;
				throw new System.Collections.Generic.KeyNotFoundException("No node with key '" + key + "'.");
			}
		}

		public UltraTreeNode Add(string key, string text)
		{
			return Add(new UltraTreeNode(key, text));
		}

		/// <summary>Adds the node at the end, or in text order where the level sorts.</summary>
		public UltraTreeNode Add(UltraTreeNode node)
		{
			SortType sort = Sort;
			int index = nodes.Count;
			if (sort == SortType.Ascending || sort == SortType.Descending)
			{
				int sign = sort == SortType.Ascending ? 1 : -1;
				index = 0;
				while (index < nodes.Count && sign * string.Compare(nodes[index].Text, node.Text, StringComparison.CurrentCultureIgnoreCase) <= 0)
					index++;
			}
			nodes.Insert(index, node);
			node.ShowState();
			return node;
		}

		public void AddRange(UltraTreeNode[] range)
		{
			foreach (UltraTreeNode node in range)
				Add(node);
		}

		public void Insert(int index, UltraTreeNode node)
		{
			nodes.Insert(index, node);
			node.ShowState();
		}

		public void Remove(UltraTreeNode node)
		{
			nodes.Remove(node);
		}

		public void RemoveAt(int index)
		{
			nodes.RemoveAt(index);
		}

		public void Clear()
		{
			nodes.Clear();
		}

		public int IndexOf(UltraTreeNode node)
		{
			return nodes.IndexOf(node);
		}

		public IEnumerator GetEnumerator()
		{
			return nodes.GetEnumerator();
		}
	}
}
