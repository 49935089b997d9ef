/*
 * Lets a tree of calc functions act as a drag source. The constructor hooks four tree events.
 * BeforeSelect limits selection to nodes tagged with an UltraCalcFunction. SelectionDragStart then
 * starts a drag that carries the fixed FunctionDragString rather than the function itself,
 * QueryContinueDrag cancels the drag on Escape, and Disposed detaches the other three handlers.
 */
#region Using directives
using System;
using Infragistics.WebUI.CalcEngine;
using Infragistics.WebUI.UltraWebCalcManager;
using Infragistics.Win.UltraWinTree;
using System.Windows.Forms;
#endregion Using directives

namespace Infragistics.WebUI.UltraWebCalcManager.Design
{
	internal class FunctionTreeDragHelper
	{
		/// <summary>
		/// This is the drag data for every function drag, so each function drag carries this same
		/// text and never the function's name.
		/// </summary>
		public static readonly string FunctionDragString = "This string indicates that a function is being dragged from the tree into the formula box.";

		UltraTree tree;
		/// <summary>
		/// True only while DoDragDrop runs. DoDragDrop blocks until the drag ends, so the flag is
		/// reset whether the drag drops or is cancelled.
		/// </summary>
		internal bool isDragging = false;

		public FunctionTreeDragHelper( UltraTree tree )
		{
			this.tree = tree;

			this.tree.SelectionDragStart += new EventHandler( functionsTree_SelectionDragStart );
			this.tree.BeforeSelect += new BeforeNodeSelectEventHandler( functionsTree_BeforeSelect );
			this.tree.QueryContinueDrag += new QueryContinueDragEventHandler( functionsTree_QueryContinueDrag );
			this.tree.Disposed += new EventHandler( functionsTree_Disposed );
		}

		private void functionsTree_SelectionDragStart( object sender, EventArgs e )
		{
			UltraTree tree = sender as UltraTree;

			if ( tree.SelectedNodes.Count != 1 )
				return;

			UltraTreeNode node = tree.SelectedNodes[ 0 ];

			if ( node == null )
				return;

			UltraCalcFunction func = node.Tag as UltraCalcFunction;

			if ( func == null )
				return;

			this.isDragging = true;
			tree.DoDragDrop( FunctionTreeDragHelper.FunctionDragString, DragDropEffects.All );
			this.isDragging = false;
		}

		private void functionsTree_BeforeSelect( object sender, BeforeSelectEventArgs e )
		{
			// Only the first new selection is checked. Selecting a node whose Tag is not a
			// function is cancelled, so such a node cannot start a drag.
			if ( e.NewSelections.Count > 0 && !( e.NewSelections[ 0 ].Tag is UltraCalcFunction ) )
				e.Cancel = true;
		}

		private void functionsTree_QueryContinueDrag( object sender, QueryContinueDragEventArgs e )
		{
			if ( e.EscapePressed )
			{
				e.Action = DragAction.Cancel;
			}
		}

		private void functionsTree_Disposed( object sender, EventArgs e )
		{
			tree.SelectionDragStart -= new EventHandler( functionsTree_SelectionDragStart );
			tree.BeforeSelect -= new BeforeNodeSelectEventHandler( functionsTree_BeforeSelect );
			tree.QueryContinueDrag -= new QueryContinueDragEventHandler( functionsTree_QueryContinueDrag );
		}
    }
}
