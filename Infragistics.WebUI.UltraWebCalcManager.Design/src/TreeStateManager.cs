/*
 * Records which nodes of an UltraTree are expanded, as full-path strings, and expands them again
 * later. Store clears the list and walks the tree. ReStore looks up each saved path by matching
 * node text level by level. ReStore does nothing if Store was never called, because the list is
 * then still null.
 */
#region Using directives
using System;
using Infragistics.Win.UltraWinTree;
using System.Collections;
#endregion Using directives

namespace Infragistics.WebUI.UltraWebCalcManager.Design
{
    internal class TreeStateManager
    {
		private ArrayList expandedNodeList = null;

        public TreeStateManager()
        {
        }

		#region Storing State

		public void Store(UltraTree tree)
		{
			if (this.expandedNodeList != null) this.expandedNodeList.Clear();

			Store(tree, tree.Nodes);
		}
		
		
		/// <summary>
		/// Descends only into expanded nodes, so an expanded child under a collapsed parent is not
		/// recorded. Each parent's path is added before its children's.
		/// </summary>
		public void Store(UltraTree tree, TreeNodesCollection nodes)
		{
			foreach (UltraTreeNode node in nodes)
			{
				if (node.Expanded == true)
				{
					this.ExpandedNodeList.Add(node.FullPath);
					Store(tree, node.Nodes);
				}
			}
		}

		#endregion //Storing State

		#region ReStoring State

		public void ReStore(UltraTree tree)
		{
			UltraTreeNode node = null;

			if (this.expandedNodeList == null) return;

			string[] expandedNodes = (string[])this.ExpandedNodeList.ToArray(typeof(string));

			foreach (string path in expandedNodes)
			{
				node = this.GetNodeFromFullPath(tree, path);
				if (node != null) node.Expanded = true;
			}
		}

		/// <summary>
		/// Splits the path on the tree's PathSeparator and matches one text per level. With
		/// separator "\" the path "Math\Sum" finds the first root node with text "Math", then that
		/// node's first child with text "Sum". Returns null when a level has no child nodes or no
		/// node's text matches.
		/// </summary>
		private UltraTreeNode GetNodeFromFullPath(UltraTree tree, string fullPath)
		{
			char[] separator = tree.PathSeparator.ToCharArray();
			string[] nodeList = fullPath.Split( separator);
			TreeNodesCollection nodes = tree.Nodes;
			
			UltraTreeNode searchNode = null;

			foreach (string text in nodeList)
			{
				if (nodes.Count == 0)
				{
					return null;
				}
				searchNode = GetNodeFromText(text, nodes);
				if (searchNode == null)
				{
					break;
				}
				nodes = searchNode.Nodes;
			}

			return searchNode;
		}

		private UltraTreeNode GetNodeFromText(string text, TreeNodesCollection nodes)
		{
			foreach (UltraTreeNode node in nodes)
			{
				if (node.Text == text)
				{
					return node;
				}
			}
			return null;
		}

		#endregion //ReStoring State

		public ArrayList ExpandedNodeList
		{
			get
			{
				if (this.expandedNodeList == null) this.expandedNodeList = new ArrayList();
				return this.expandedNodeList;
			}
		}
    }
}
