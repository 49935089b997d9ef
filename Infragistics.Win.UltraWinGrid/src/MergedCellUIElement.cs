using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// UI Element that represents a merged cell.
    /// </summary>
    public class MergedCellUIElement : AdjustableUIElement
    {
        #region Private Members

        private ArrayList rowElements = null;
		private ArrayList cellElements = null;
		private CellUIElement activeCellElem = null;
		private RowCellAreaUIElement activeRowElem = null;
		private bool isActiveCellElemInEditMode = false;
		private int selectedCellsCount = 0;
		private int elemTop = 0, elemHeight = 0;
		private Rectangle clipSelfRect = Rectangle.Empty;
		private UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;
		private Border3DSide borderSides = Border3DSide.All;
		private AppearanceData cachedAppData = new AppearanceData( );

		// -1 to force the comparison with column.CellChildElementsCacheVersion to fail for the first
		// time.
		//
		private int verifiedCellChildElementsCacheVersion = -1;

        #endregion // Private Members

        #region Constructor
        /// <summary>
		/// Internal constructor for the MergedCellUIElement
		/// </summary>
		internal MergedCellUIElement( UIElement parent ) : base( parent, false, false ) { }

		/// <summary>
		/// Constructor for MergedCellUIElement
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="row"></param>
		/// <param name="column"></param>
		public MergedCellUIElement( UIElement parent, UltraGridRow row, UltraGridColumn column ) : base( parent, true, true ) 
		{
			// A merged cell is looked up from the column; a null result means the row's cell is
			// not merged, so this element has nothing to represent.
			MergedCell mergedCell = column.GetMergedCell( row );
			if ( null == mergedCell )
				throw new InvalidOperationException( "Cell designated by the specified row and column is not merged with any other cell." );

			// Zero top and height here; the real vertical extent comes from a later Initialize
			// call before positioning.
			this.Initialize( mergedCell, 0, 0 );
		}
        #endregion // Constructor

        #region Properties & Internal Properties

        internal MergedCell MergedCell
		{
			get
			{
				return (MergedCell)this.PrimaryContext;
			}
		}

		internal UltraGridRow Row
		{
			get
			{
				return this.MergedCell.StartRow;
			}
		}

		internal UltraGridColumn Column
		{
			get
			{
				return this.MergedCell.Column;
			}
		}
        
        internal UltraGridCell Cell
		{
			get
			{
				return null != this.Row && null != this.Column ? this.Row.Cells[ this.Column ] : null;
			}
		}

		internal ArrayList RowElements
		{
			get 
			{
				if ( null == this.rowElements )
					this.rowElements = new ArrayList( );

				return this.rowElements;
			}
		}

		internal ArrayList CellElements
		{
			get 
			{
				if ( null == this.cellElements )
					this.cellElements = new ArrayList( );

				return this.cellElements;
			}
		}

		#endregion Properties & Internal Properties
		
		#region Methods & Internal Methods
		
		#region Initialize
		/// <summary>
		/// Top and height give the vertical span of the whole merged block, which usually differs
		/// from any single cell's rect.
		/// </summary>
		internal void Initialize( MergedCell mergedCell, int top, int height )
		{
			if ( null == mergedCell )
				throw new ArgumentNullException( "mergedCell" );

			// Row and cell element lists are cleared at the end, so callers must refill
			// RowElements after this call and before the element is positioned.
			this.elemTop = top;
			this.elemHeight = height;

			// Force the comparison with column.CellChildElementsCacheVersion to fail.
			//
			if ( this.childElementsCollectionDirty || this.PrimaryContext != (object)mergedCell )
				this.verifiedCellChildElementsCacheVersion--;

			// Always calculate the rect again.
			// 
			this.childElementsCollectionDirty = true;

			// PrimaryContext is what the MergedCell property casts back, so it must hold a
			// MergedCell.
			this.PrimaryContext = mergedCell;
			this.ResetCachedInfo();
		}
		#endregion //Initialize

		#region ResetCellElemsList
		/// <summary>
		/// Only detaches cells still pointing at this element; a cell already taken over by another
		/// merged element keeps its link.
		/// </summary>
		private void ResetCellElemsList()
		{
			this.activeCellElem = null;
			this.activeRowElem = null;
			this.selectedCellsCount = 0;
			this.isActiveCellElemInEditMode = false;

			if ( null != this.cellElements )
			{
				for ( int i = 0, count = this.cellElements.Count; i < count; i++ )
				{
					CellUIElement cell = (CellUIElement)this.cellElements[i];
					if ( this == cell.MergedCellElement )
						cell.SetMergedCellElement( null );
				}

				this.cellElements.Clear( );
			}
		}
		#endregion //ResetCellElemsList

		#region InitCellElemsList
		/// <summary>
		/// Rebuilds the cell element list from RowElements, and with it the active cell, active row
		/// and selected count that the drawing code relies on.
		/// </summary>
		private void InitCellElemsList( )
		{
			this.ResetCellElemsList( );

			MergedCell mergedCell = this.MergedCell;
			UltraGridColumn column = mergedCell.Column;
			UltraGridLayout layout = column.Band.Layout;
			UltraGridCell activeCell = layout.ActiveCell;
			UltraGridRow activeRow = column.Band.Layout.ActiveRow;

			// The index where the column's cell element was last found is tried first in each row,
			// avoiding a descendant search when rows share the same child layout.
			int cachedCellElementIndex = mergedCell.ParentCollection.likelyCellElementIndex;

			for ( int i = 0, count = this.RowElements.Count; i < count; i++ )
			{
				RowCellAreaUIElement rowCellAreaElem = (RowCellAreaUIElement)(((RowUIElement)rowElements[i]).GetDescendant( typeof( RowCellAreaUIElement ) ));
				if ( null == rowCellAreaElem )
					continue;

				CellUIElement cellElem = null;
				UIElementsCollection childElements = rowCellAreaElem.ChildElements;
				if ( cachedCellElementIndex >= 0 && cachedCellElementIndex < childElements.Count )
				{
					CellUIElement cand = childElements[ cachedCellElementIndex ] as CellUIElement;

					// CellUIElement for the merged cell has to be a cell element.
					// 
					if ( null != cand && column == cand.Column )
						cellElem = cand;
				}

				if ( null == cellElem )
				{
					cellElem = (CellUIElement)(rowCellAreaElem.GetDescendant( typeof(CellUIElement), column ));

					// The found index is kept for the next rows and written back to the collection
					// once the loop ends.
					if ( null != cellElem )
						cachedCellElementIndex = childElements.IndexOf( cellElem );
				}

				if ( null != cellElem )
				{
					cellElem.SetMergedCellElement( this );
					this.CellElements.Add( cellElem );

					UltraGridRow row = rowCellAreaElem.Row;

					if ( null != row )
					{
						UltraGridCell cell = row.GetCellIfAllocated( column );
						if ( row == activeRow )
							activeRowElem = rowCellAreaElem;
						if ( null != cell && cell == activeCell )
						{
							this.activeCellElem = cellElem;
							this.isActiveCellElemInEditMode = cell.IsInEditMode && LayoutUtility.IsElementInActiveScrollRegion( this.activeCellElem );

							// When the cell is in edit mode, the associate edit assistant owns the embeddable element ui element,
							// therefore we can't make an association in the cell ui element from the embeddable element ui element
							// back to this cell.
							// 
							if ( this.isActiveCellElemInEditMode )
								cellElem.SetMergedCellElement( null );
						}

						// A cell counts as selected when its row is selected, even if the cell
						// object was never allocated.
						if ( row.Selected || (null != cell &&  cell.Selected ) )
							this.selectedCellsCount++;
					}
				}
			}

			// Shared with other merged cells of the same collection, so they start from the index
			// found here.
			mergedCell.ParentCollection.likelyCellElementIndex = cachedCellElementIndex;

			AppearancePropFlags flags = AppearancePropFlags.AllRender;
			this.cachedAppData = new AppearanceData( );
			// Selected appearance applies only when every cell in the block is selected; partial
			// selection is painted separately in DrawChildElements.
			mergedCell.ResolveAppearance( ref this.cachedAppData, ref flags, this.selectedCellsCount == this.CellElements.Count, ForceActive.None );
		}
		#endregion //InitCellElemsList

		#region ResetCachedInfo
		private void ResetCachedInfo( )
		{
			if ( null != this.rowElements )
				this.rowElements.Clear( );

			this.ResetCellElemsList( );
		}
		#endregion //ResetCachedInfo

		#region OnEmbeddableElementMouseDown
		internal void OnEmbeddableElementMouseDown( object sender, EmbeddableMouseDownEventArgs e )
		{
			Point pt = new Point( e.MouseArgs.X, e.MouseArgs.Y );
			if ( this.ShouldMannuallyEnterEditMode( pt ) )
			{
				CellUIElement cellElem = this.GetCellElemFromPoint( pt );
				EmbeddableUIElementBase embeddableElem = null != cellElem ? (EmbeddableUIElementBase)(cellElem.GetDescendant( typeof( EmbeddableUIElementBase ) )) : null;							
				if ( null != embeddableElem && null != embeddableElem.Editor )
				{
					embeddableElem.Editor.EnterEditMode( embeddableElem );
				}
			}
		}
		#endregion //OnEmbeddableElementMouseDown
        
		#region ResolveAppearance
		internal void ResolveAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			AppearanceData.Merge( ref appData, ref this.cachedAppData, ref requestedProps );
		}
		#endregion //ResolveAppearance

		#region ExcludeHorizBorders
		/// <summary>
		/// Shrinks the clip rect by one pixel at the top and/or bottom when it sits exactly on the
		/// first or last row's edge, so the row border is not drawn over. A rect at Y 10 with
		/// height 40 on a row starting at 10 becomes Y 11, height 39.
		/// </summary>
		private static void ExcludeHorizBorders( ref Rectangle mergedCellClipRect, RowUIElement firstRowElem, RowUIElement lastRowElem )
		{
			if ( null != firstRowElem )
			{
				if( mergedCellClipRect.Y == firstRowElem.Rect.Y )
				{
					mergedCellClipRect.Y++;
					mergedCellClipRect.Height--;
				}
			}

			if ( null != lastRowElem )
			{
				if ( mergedCellClipRect.Bottom == lastRowElem.Rect.Bottom )
					mergedCellClipRect.Height--;
			}
		}
		#endregion //ExcludeHorizBorders

		#region PositionSelf

		/// <summary>
		/// Returns false and disposes this element when no cell element or row element could be
		/// found, since there is nothing left to draw.
		/// </summary>
		private bool PositionSelf()
		{
			UltraGridColumn column = this.Column;
			UltraGridBand band = column.Band;

			RowUIElement firstRowElem = null, lastRowElem = null;
			CellUIElement firstCell = null, lastCell = null;

			// Initialize cell elems list
			// 
			this.InitCellElemsList( );

			if( this.RowElements.Count > 0 )
			{
				firstRowElem = (RowUIElement)this.rowElements[ 0 ];
				lastRowElem = (RowUIElement) this.rowElements[ this.rowElements.Count - 1];
			}

			if( this.CellElements.Count > 0 )
			{
				firstCell = (CellUIElement)this.cellElements[ 0 ];
				lastCell = (CellUIElement)this.cellElements[ this.cellElements.Count - 1 ];
			}

			// make sure we have cell elem and first and last row elems
			if ( null != firstCell && null != firstRowElem && null != lastRowElem )
			{
				this.borderStyle = firstCell.BorderStyle;

				Rectangle rect = firstCell.Rect;
				
				rect.Y = this.elemTop;
				rect.Height = this.elemHeight;

				Rectangle currRect = this.Rect;
				// When size and cache version are unchanged the element is only moved, which keeps
				// its existing child elements instead of rebuilding them.
				if ( currRect.Size == rect.Size 
					&& this.verifiedCellChildElementsCacheVersion == column.CellChildElementsCacheVersion
					// Don't do this if the merged cell content area is visible because that causes
					// the cell's ui element associated with the row's cell area not to get
					// anything for the cell's embeddable element.
					//
					&& MergedCellContentArea.VisibleRect != column.MergedCellContentAreaResolved )
				{
					this.Offset( rect.X - currRect.X, rect.Y - currRect.Y, true );

					this.childElementsCollectionDirty = false;
				}
				else
				{
					this.verifiedCellChildElementsCacheVersion = column.CellChildElementsCacheVersion;

					this.Rect = rect;
				}

				// Make sure the merged cell isn't scrolled above/below the visible
				// area of a group by row or a header area
				// 
				Rectangle bounds = rect;
				// The bounds are clamped to the rows' visible area; the last row's clip rect is
				// used only when the block spans more than one row element.
				int newTop = Math.Max( bounds.Y, firstRowElem.Rect.Y );
				int newBottom = Math.Min( bounds.Bottom, firstRowElem == lastRowElem ? lastRowElem.Rect.Bottom : lastRowElem.ClipRect.Bottom );

				bounds.Y = newTop;
				// Height can come out zero or negative when the rows are scrolled out entirely.
				bounds.Height = newBottom - newTop;							
				
				// If the cell clips itself then use its horizontal bounds.
				// 
				Rectangle cellRect = firstCell.ClipSelfRect;
				if ( ! cellRect.IsEmpty )
				{
					bounds.X = cellRect.X;
					bounds.Width = cellRect.Width;
				}
				
				// If the cell is scrolling behind the fixed headers then clip the bounds
				// so it doesn't extend behind the fixed headers.
				// 
				RowCellAreaUIElement cellAreaElement = firstCell.RowCellAreaElement;
				if ( cellAreaElement.usingFixedHeaders )
				{
					// Delta is how far the cell starts left of the cell area's inner edge; only a
					// positive delta trims, so a cell at X 5 with the inner edge at X 20 loses 15
					// pixels of width.
					int delta = cellAreaElement.RectInsideBorders.X - bounds.X;

					if ( delta > 0 )
					{
						bounds.X += delta;
						bounds.Width -= delta;
					}
				}

				this.borderSides = Border3DSide.All;
				// Check if we need to exclude borders that are adjacent to the row's borders.
				if ( null != cellAreaElement )
				{
					bool useRowLayout = band.UseRowLayoutResolved;

					if ( band.Layout.CanMergeAdjacentBorders( cellAreaElement.BorderStyle, this.borderStyle ) )
					{
						if ( !useRowLayout )
						{
							// A cell placed one pixel inside the cell area shares its left border
							// with the row, so the merged element leaves that side undrawn.
							if ( rect.X == cellAreaElement.Rect.X + 1 )
								this.borderSides &= ~Border3DSide.Left;

							ExcludeHorizBorders( ref bounds, firstRowElem, lastRowElem );
						}
						// Borders of the cells inside the merged cell that are adjacent to the headers
						// are not rendered, whereas the merged cell element does render its border.
						// 
						else if ( firstRowElem.topBorderOverlappedWithHeaders )
							ExcludeHorizBorders( ref bounds, firstRowElem, null );
					}
					else if ( !useRowLayout && cellAreaElement.mergeableCellBordersBetweenRows )
					{
						this.borderSides &= ~Border3DSide.Top;
					}
					else if ( UIElementBorderStyle.None == this.borderStyle && 
						UIElementBorderStyle.None != cellAreaElement.BorderStyle )
						ExcludeHorizBorders( ref bounds, firstRowElem, lastRowElem );
				}

				// An empty clipSelfRect means no clipping is needed; Contains,
				// IntersectInvalidRect and CreateRegion all treat empty that way.
				this.clipSelfRect = rect != bounds ? bounds : Rectangle.Empty;

				return true;
			}
			else
			{
				if ( ! this.Disposed )
					this.Dispose( );

				return false;
			}
		}

		#endregion //PositionSelf

		#region GetCellRectHelper

		/// <summary>
		/// With includeEntireRowHeight the rect covers the whole row height; otherwise it grows by
		/// one pixel on a side only where the cell draws no border and is one pixel in from the row
		/// edge.
		/// </summary>
		private Rectangle GetCellRectHelper( CellUIElement cellElem, bool includeEntireRowHeight )
		{
			Rectangle cellRect = cellElem.Rect;
			Rectangle rowRect = cellElem.RowCellAreaElement.Rect;

			Border3DSide borderSides = cellElem.BorderSides;

			if ( includeEntireRowHeight )
			{
				cellRect.Y = rowRect.Y;
				cellRect.Height = rowRect.Height;
			}
			else
			{
				if ( 0 == ( (int)Border3DSide.Top & (int)borderSides ) && cellRect.Y - 1 == rowRect.Y )
				{
					cellRect.Y--;
					cellRect.Height++;
				}

				if ( 0 == ( (int)Border3DSide.Bottom & (int)borderSides ) && cellRect.Bottom + 1 == rowRect.Bottom )
				{
					cellRect.Height++;
				}
			}

			return cellRect;
		}

		#endregion //GetCellRectHelper
		
		#region CreateRegion
		/// <summary>
		/// When forceCreation is false and no clipping or edit-mode cutout applies, null is
		/// returned.
		/// </summary>
		internal Region CreateRegion( bool forceCreation )
		{
			// Use the clipSelfRect set in PositionSelf.
			//
			Region region = ! this.clipSelfRect.IsEmpty ? new Region( this.clipSelfRect ) : base.Region;

			if ( null != this.activeCellElem && this.isActiveCellElemInEditMode )
			{
				if ( null == region )
					region = new Region( this.ClipRect );

				// The cell being edited is cut out of the region so the editor drawn by the cell
				// itself is not painted over.
				region.Exclude( this.GetCellRectHelper( this.activeCellElem, false ) );
			}
			else 
			{
				if ( null == region )
				{
					if ( forceCreation )
						region = new Region( this.ClipRect );
				}
			}

			return region;
		}

		#endregion //CreateRegion

		#region GetFocusRectHelper

		/// <summary>
		/// Returns an empty rect when no focus should be drawn, which DrawsFocusRect treats as
		/// false.
		/// </summary>
		private Rectangle GetFocusRectHelper( )
		{
			UIElement focusElem = null;

			// If the cell is in edit mode, then don't return the merged cell rect as it
			// has been excluded from the merged cell
			//
			if ( null != this.activeCellElem )
			{
				if ( ! this.isActiveCellElemInEditMode )
					focusElem = this.activeCellElem;
			}
			else if ( null != this.activeRowElem )
			{
				UltraGridBand band = null != this.MergedCell ? this.MergedCell.Band : null;
				UltraGridLayout layout = null != band ? band.Layout : null;

				// The active row gets the focus rect only while no cell is active.
				if ( null != layout )
					focusElem = null == layout.ActiveCell ? this.activeRowElem : null;
			}

			if ( null != focusElem && LayoutUtility.IsElementInActiveScrollRegion( this ) )
			{
				// The focus rect is drawn around the part inside the borders of the focused element.
				// 
				return focusElem.RectInsideBorders;
			}
			
			return Rectangle.Empty;
		}

		#endregion //GetFocusRectHelper

        #endregion Methods & Internal Methods

        #region Data Method Overrides


        /// <summary>
        /// Returns the <see cref="UIElementBorderStyle"/> to use border for the element.
        /// </summary>        
        public override UIElementBorderStyle BorderStyle 
		{
			get 
			{
				return this.Column.Band.BorderStyleCellResolved;
			}
		}

		
		/// <summary>
        /// Returns the <see cref="Border3DSide"/> to use for the border of the element.
        /// </summary>        
        public override Border3DSide BorderSides 
		{
			get 
			{
				return this.borderSides;
			}
		}
        
        /// <summary>
        /// Returns true if the element should be clipped.
        /// </summary>        
        protected override bool ClipSelf 
		{
			get 
			{
				// If active cell is in edit mode then we need to exclude it from the
				// merged cell.
				//
				return ! this.clipSelfRect.IsEmpty || ( null != this.activeCellElem && this.isActiveCellElemInEditMode );
			}
		}

		/// <summary>
		/// Returns the <see cref="Region"/> represented by the element.
		/// </summary>        
		public override Region Region 
		{
			get 
			{
				return this.CreateRegion( true );
			}
		}

        /// <summary>
		/// Returns a <see cref="Region"/> that specifies the themed portion of the of the given element.
		/// </summary>
		/// <remarks>
		/// <para class="body">This property is only necessary for elements that live on the UIElementThemeAndStyleRenderer, and even then only if the given element serves as a container of visual elements and is itself not visible. This would only happen for a given element if the element is not themed but is non-visible and serves as the ancestor of one or more visible theme elements.</para>
		/// </remarks>
		public override Region ThemedElementRegion
		{
			get
			{
				return CreateRegion( false );
			}
		}
 
        /// <summary>
        /// Returns true if a focus rectangle should be drawn.
        /// </summary>        
        protected override bool DrawsFocusRect 
		{
			get 
			{
				return !this.GetFocusRectHelper( ).IsEmpty;
			}
		}
        
        /// <summary>
        /// Initializes the <see cref="AppearanceData"/> to use for the element.
        /// </summary>
        /// <param name="appData">The data that needs to be initialized.</param>
        /// <param name="requestedProps">The appearance data members that were requested.</param>
        protected override void InitAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps ) 
		{
			this.ResolveAppearance( ref appData, ref requestedProps );
		}

		/// <summary>
		/// Returns object of a specified context type.
		/// </summary>
		/// <param name="type"></param>
		/// <param name="checkParentElementContexts"></param>
		/// <returns></returns>
		public override object GetContext( System.Type type, bool checkParentElementContexts ) 
		{
			if ( typeof( UltraGridCell ) == type )
				return this.Cell;

			if ( typeof( UltraGridRow ) == type )
				return this.Row;

			return base.GetContext( type, checkParentElementContexts );
		}

		/// <summary>
		/// Returns the descendent ui element of tyep type and that is associated with any of the specified contexts.
		/// </summary>
		/// <param name="type">ui element type to look for</param>
		/// <param name="contexts">context to match for</param>
		/// <returns>returns the descendent ui element or null if one is no found</returns>
		public override UIElement GetDescendant( System.Type type, object[] contexts ) 
		{
			if ( null != contexts && UIElement.IsContextOfType( this, type ) )
			{
				bool allContextsMerged = true;
				for ( int i = 0; allContextsMerged && i < contexts.Length; i++ )
				{
					UltraGridRow row = contexts[i] is UltraGridRow ? (UltraGridRow)contexts[i] : contexts[i] is UltraGridCell ? ((UltraGridCell)contexts[i]).Row : null;
					// Every context must resolve to a row merged with this block; one unrelated or
					// null entry makes this element not match.
					allContextsMerged = null != row && this.Column.AreCellsMerged( this.Row, row );
				}

				if ( allContextsMerged )
					return this;					
			}
			return base.GetDescendant( type, contexts );
		}

		/// <summary>
		/// Indicates whether the element is interested in being notified of mouse activity.
		/// </summary>
		/// <param name="inputType"></param>
		/// <param name="point"></param>
		/// <returns></returns>
		protected override bool WantsInputNotification( UIElementInputType inputType, Point point ) 
		{
			// Checkbox cells that can toggle are always asked for input so a mouse down can enter
			// edit mode directly.
			if ( this.ShouldMannuallyEnterEditMode( point ) )
				return true;

			return UIElementInputType.DoubleClick != inputType && UIElementInputType.MouseWheel != inputType
				&& UIElementInputType.MouseMove != inputType;
		}

		private CellUIElement GetCellElemFromPoint( Point point )
		{
			if ( null != this.cellElements )
			{
				for ( int i = 0; i < this.cellElements.Count; i++ )
				{
					CellUIElement cellElem = (CellUIElement)this.cellElements[ i ];
					if ( null != cellElem && cellElem.Rect.Contains( point ) )
						return cellElem;
				}
			}

			return null;
		}

		private bool ShouldMannuallyEnterEditMode( Point point )
		{
			CellUIElement cellElem = this.GetCellElemFromPoint( point );
			EmbeddableUIElementBase embeddableElem = null != cellElem ? (EmbeddableUIElementBase)(cellElem.GetDescendant( typeof( EmbeddableUIElementBase ) )) : null;

			// Applies only to an enabled, writable CheckEditor cell that is not already in edit
			// mode.
			return null != embeddableElem 
				&& embeddableElem.Editor is CheckEditor 
				&& null != embeddableElem.Owner
				&& ! embeddableElem.IsInEditMode
				&& ! embeddableElem.Owner.IsReadOnly( embeddableElem.OwnerContext )
				&& embeddableElem.Owner.IsEnabled( embeddableElem.OwnerContext );
		}

		#endregion Data Method Overrides

		#region Overridden Drawing Related Methods & Properties

		#region Contains

		// If the merged cell clips itself, only the clipped area is considered to contain the point.
		//
		/// <summary>
		/// Returns true if the element contains the specified point.
		/// </summary>
		/// <param name="point"></param>
		/// <param name="ignoreClipping"></param>
		/// <returns>true if the element contains the specified point</returns>
		public override bool Contains( Point point, bool ignoreClipping )
		{
			if ( ! this.clipSelfRect.IsEmpty )
				return this.clipSelfRect.Contains( point );
			else
				return base.Contains( point, ignoreClipping );
		}

		#endregion //Contains

		#region DrawBackColor

		/// <summary>
		/// Draws the element's background color.
		/// </summary>
		/// <param name="drawParams"><see cref="UIElementDrawParams"/> holding infornmation about how to do the drawing.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{

		}

		#endregion //DrawBackColor

        #region DrawChildElements

        // When active or selected cell is merged with another cell then we need to draw 
        // activation and selection appearance over the merged cell as well.
        // 
        private Region CalculateSelectedRegion( bool excludeActiveItem )
        {
            // Null means nothing needs repainting as selected, which lets DrawChildElements take
            // its plain path.
            Region r = null;

            // If at least one of the cells in the merged cell is not selected, but at least one
            // is then we need to paint the selected area again over.
            // 
            if ( this.selectedCellsCount > 0 && this.selectedCellsCount < this.cellElements.Count )
            {
                UltraGridColumn column = this.Column;

                for ( int i = 0, count = this.cellElements.Count; i < count; i++ )
                {
                    CellUIElement cell = (CellUIElement)this.cellElements[i];

                    UltraGridRow row = cell.Row;
                    // With excludeActiveItem, the active row's cell is left to the active pass.
                    if ( null == this.activeRowElem || ! excludeActiveItem || row != this.activeRowElem.Row )
                    {
                        if ( null == r )
                            r = new Region( Rectangle.Empty );

                        UltraGridCell c = null != row ? row.GetCellIfAllocated(column) : null;
                        if ( null != c && c.Selected )
                            r.Union( this.GetCellRectHelper(cell, false) );
                        else if ( null != row && row.Selected )
                            r.Union( this.GetCellRectHelper(cell, true) );

                    }
                }
            }

            return r;
        }

        internal Region CalculateActiveRegion()
        {
            if ( null != this.activeCellElem || null != this.activeRowElem )
            {
                // Starts empty and grows by union of each active cell rect.
                Region r = new Region( Rectangle.Empty );

                if ( null != this.activeCellElem )
                    r.Union( this.GetCellRectHelper(activeCellElem, false) );
                else if ( null != this.activeRowElem )
                {
                    for ( int i = 0, count = cellElements.Count; i < count; i++ )
                    {
                        CellUIElement cell = (CellUIElement)this.cellElements[i];

                        if ( null != this.activeRowElem && null != cell && cell.IsDescendantOf( this.activeRowElem ) )
                            r.Union( this.GetCellRectHelper(cell, true) );
                    }
                }
                return r;
            }

            return null;
        }

        /// <summary>
		/// Draws the primary element.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawChildElements( ref UIElementDrawParams drawParams ) 
        {
            // When active or selected cell is merged with another cell then we need to draw 
            // activation and selection appearance over the merged cell as well.
            // 
            MergedCell mc = this.MergedCell;
            Region selectedRegion = null != mc ? this.CalculateSelectedRegion( true ) : null;
            Region activeRegion = null != mc ? this.CalculateActiveRegion( ) : null;

            if ( null == selectedRegion && null == activeRegion )
            {
                base.DrawChildElements( ref drawParams );
                return;
            }

			// We draw the entire element and then draw the selected and active cells over that,
			// which is why we cannot intersect this clip region with the existing clip region.
			// We can intersect it with the element's total region.
			// 
            Region origClip = drawParams.Graphics.Clip;
			// cachedAppData is overwritten below for each pass and must be restored in finally so
			// later appearance resolution sees the element's own data.
			AppearanceData cachedAppDataSav = this.cachedAppData;
			try
			{
                if ( null != selectedRegion )
                    drawParams.Graphics.ExcludeClip( selectedRegion );

                if ( null != activeRegion )
                    drawParams.Graphics.ExcludeClip( activeRegion );

                base.DrawChildElements( ref drawParams );

                // Pass 0 draws the active area, pass 1 the selected area over it.
                for ( int i = 0; i <= 1; i++ )
                {
                    // First draw the active and then draw the selected over it.
                    // 
                    bool drawActiveItems = 0 == i;
                    bool drawSelectedItems = 1 == i;

                    Region region = null;
                    if ( drawSelectedItems )
                        region = selectedRegion;
                    else if ( drawActiveItems )
                        region = activeRegion;

                    if ( null != region )
                    {
                        AppearanceData appData = new AppearanceData(  );
                        // The font is left out of this resolve and taken from the
                        // element's own appearance after it.
                        AppearancePropFlags flags = AppearancePropFlags.AllRender ^ AppearancePropFlags.FontData;
                        mc.ResolveAppearance( ref appData, ref flags, drawSelectedItems, drawActiveItems ? (activeCellElem != null ? ForceActive.ActiveAnyway : ForceActive.ActiveOnlyIfGridIsFocused) : ForceActive.None );

                        // The font and anything left unresolved are taken from the
                        // element's own appearance.
                        // 
                        flags |= AppearancePropFlags.FontData;

                        AppearanceData.Merge( ref appData, ref drawParams.AppearanceData, ref flags );

                        // Cache the appearance data too so when we change the clip
                        // region and draw again, we don't have to re-init the appearance
                        // data
                        //
                        drawParams.AppearanceData = appData;
                        this.cachedAppData = appData;

                        if ( null != origClip )
                        {
                            // The region is narrowed to the original clip so drawing never goes
                            // beyond what was already clipped.
                            region.Intersect( origClip );
                        }
                        else
                        {
                            using ( Region totalRegion = this.CreateRegion( true ) )
                            {
                                region.Intersect( totalRegion );
                            }
                        }

                        drawParams.Graphics.Clip = region;

                        base.DrawChildElements( ref drawParams );
                    }
                }
			}
			finally
			{
                // Restore the cached app data.
				// 
				this.cachedAppData = cachedAppDataSav;

				// Restore the orignal clip region.
				// 
				drawParams.Graphics.Clip = origClip;

				// Release the region.
				// 
                if ( null != origClip )
					origClip.Dispose( );

                if ( null != selectedRegion )
                    selectedRegion.Dispose( );

                if ( null != activeRegion )
                    activeRegion.Dispose( );
            }
        }
        #endregion //DrawChildElements

        #region DrawImageBackground

        /// <summary>
        /// Draws the element's background image.
        /// </summary>
        /// <param name="drawParams"><see cref="UIElementDrawParams"/> holding infornmation about how to do the drawing.</param>
        protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
        {

        }

        #endregion //DrawImageBackground

		#region IntersectInvalidRect

		/// <summary>
		/// Derived classes should override this method to intersect the invalid rect with their
		/// bounds minus any borders and insets.
		/// </summary>
		/// <param name="invalidRect">The invalid area that we need to service</param>
		/// <returns>The intersected Rect or Rectangle.Empty if no intersection occurs</returns>
		protected override Rectangle IntersectInvalidRect( Rectangle invalidRect )
		{
			if ( !this.clipSelfRect.IsEmpty )
				return Rectangle.Intersect( invalidRect, this.clipSelfRect );

			return base.IntersectInvalidRect( invalidRect );
		}

		#endregion // IntersectInvalidRect

		#region VerifyChildElements
		
		/// <summary>
		/// Overriden. Called to verify the ChildElements collection.
		/// </summary>
		/// <param name="controlElement"></param>
		/// <param name="recursive"></param>
		protected override void VerifyChildElements( ControlUIElementBase controlElement, bool recursive )
		{
			// When positioning fails the element has disposed itself, so child verification is
			// skipped.
			if ( this.childElementsCollectionDirty && ! this.PositionSelf( ) )
				return;

			base.VerifyChildElements( controlElement, recursive );
		}

		#endregion // VerifyChildElements

		#region PositionChildElements
		
		/// <summary>
		/// Positions child elements.
		/// </summary>
		protected override void PositionChildElements( )
		{
			// Find the existing embeddable element in the child elements collection.
			//
			EmbeddableUIElementBase embeddableElement = CellUIElement.FindEmbeddableUIElement( this.childElementsCollection, true );

			UltraGridColumn column = this.Column;
			UltraGridRow row = this.Row;

			EmbeddableEditorBase editor = column.GetEditor( row );

			// Use the image renderer for an Image cell value.
			//
			object val = column.ShouldCheckForImageCellValue ? row.GetCellValue( column ) : null;
			// An Image cell value is drawn with the image renderer unless the editor already is
			// one.
			if ( ! ( editor is EmbeddableImageRenderer ) && val is Image )
				editor = row.Layout.ImageRenderer;

			embeddableElement = editor.GetEmbeddableElement( this, column.EditorOwnerInfo, this, false, false, false, false, embeddableElement );

			Rectangle rect = this.RectInsideBorders;

			// With the content area limited to the visible part, the editor rect is trimmed to the
			// clipped span so the content stays in view.
			if ( MergedCellContentArea.VisibleRect == column.MergedCellContentAreaResolved )
			{
				if ( ! this.clipSelfRect.IsEmpty )
				{
					int top = Math.Max( rect.Y, this.clipSelfRect.Y );
					int bottom = Math.Min( rect.Bottom, this.clipSelfRect.Bottom );

					rect.Y = top;
					rect.Height = bottom - top;
				}

				DataAreaUIElement da = (DataAreaUIElement)this.GetAncestor( typeof( DataAreaUIElement ) );
				if ( null != da )
					da.dontUseUseScrollWindow = true;
			}

			embeddableElement.Rect = rect;

			// The element always holds exactly one child, the embeddable element.
			this.ChildElements.Clear( );
			this.ChildElements.Add( (UIElement)embeddableElement );
		}
		
		#endregion // PositionChildElements

		#region DrawFocus
		/// <summary>
		/// Draws the focus rectangle for the element.
		/// </summary>
		/// <param name="drawParams"><see cref="UIElementDrawParams"/> holding infornmation about how to do the drawing.</param>
		/// <remarks>
		/// <p class="body">This method will only be invoked if the <see cref="DrawsFocusRect"/> property returns true.</p>
		/// </remarks>
		protected override void DrawFocus( ref UIElementDrawParams drawParams )
		{
			Rectangle focusRect = this.GetFocusRectHelper( );
			if ( ! focusRect.IsEmpty )
				drawParams.DrawFocusRectangle( focusRect );
		}
		
		#endregion //DrawFocus

		#endregion // Overridden Drawing Related Methods & Properties
	}
}
