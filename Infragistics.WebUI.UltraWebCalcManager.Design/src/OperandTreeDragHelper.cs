/*
 * Makes an operand tree a drag source for reference nodes. BeforeSelect cancels selection of any
 * node that is not a ReferenceTreeNode. SelectionDragStart drags the single selected node's
 * RelativeName as text, QueryContinueDrag cancels on Escape, and Disposed detaches the other three
 * handlers.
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
	internal class OperandTreeDragHelper
	{
		UltraTree tree;
		internal bool isDragging = false;

		public OperandTreeDragHelper( UltraTree tree )
		{
			this.tree = tree;

			this.tree.SelectionDragStart += new EventHandler( operandsTree_SelectionDragStart );
			this.tree.BeforeSelect += new BeforeNodeSelectEventHandler( operandsTree_BeforeSelect );
			this.tree.QueryContinueDrag += new QueryContinueDragEventHandler( operandsTree_QueryContinueDrag );
			this.tree.Disposed += new EventHandler( operandsTree_Disposed );
		}


		private void operandsTree_SelectionDragStart( object sender, EventArgs e )
		{
			UltraTree tree = sender as UltraTree;

			if ( tree.SelectedNodes.Count != 1 )
				return;

			ReferenceTreeNode node = tree.SelectedNodes[ 0 ] as ReferenceTreeNode;

			if ( node == null )
				return;
			
			this.isDragging = true;
			// Blocks until the drop or cancel finishes, and isDragging stays true for that span.
			tree.DoDragDrop( node.RelativeName, DragDropEffects.All );
			this.isDragging = false;
		}

		private void operandsTree_BeforeSelect( object sender, BeforeSelectEventArgs e )
		{
			if ( e.NewSelections.Count > 0 && !( e.NewSelections[ 0 ] is ReferenceTreeNode ) )
				e.Cancel = true;
		}

		private void operandsTree_QueryContinueDrag( object sender, QueryContinueDragEventArgs e )
		{
			if ( e.EscapePressed )
			{
				e.Action = DragAction.Cancel;
				// The flag is cleared here on Escape, before DoDragDrop returns, and the
				// drag-start handler clears it again once the call comes back.
				this.isDragging = false;
			}
		}

		private void operandsTree_Disposed( object sender, EventArgs e )
		{
			tree.SelectionDragStart -= new EventHandler( operandsTree_SelectionDragStart );
			tree.BeforeSelect -= new BeforeNodeSelectEventHandler( operandsTree_BeforeSelect );
			tree.QueryContinueDrag -= new QueryContinueDragEventHandler( operandsTree_QueryContinueDrag );
		}
    }
}
