// Stand-in for the grid's elements (namespace Infragistics.Win.UltraWinGrid): the data area, a row,
// its cell area and cells. A cell shows its value through the column's editor unless a merged cell
// element shows it for the whole merged block.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The area of the grid that holds the rows and the merged cells over them.</summary>
	public class DataAreaUIElement : UIElement
	{
		/// <summary>Set when an element's content depends on what is in view, so scrolling must repaint rather than move pixels.</summary>
		internal bool dontUseUseScrollWindow;

		public DataAreaUIElement(UIElement parent) : base(parent, null)
		{
		}
	}

	public partial class RowUIElement
	{
		/// <summary>Set when the row's top border lies under the column headers.</summary>
		internal bool topBorderOverlappedWithHeaders;

		public UltraGridRow Row
		{
			get { return (UltraGridRow)PrimaryContext; }
		}
	}

	/// <summary>The part of a row element that holds its cells.</summary>
	public class RowCellAreaUIElement : UIElement
	{
		/// <summary>Set when fixed column headers cover the start of the area.</summary>
		internal bool usingFixedHeaders;

		/// <summary>Set when the cells of adjacent rows share their border line.</summary>
		internal bool mergeableCellBordersBetweenRows;

		public RowCellAreaUIElement(UIElement parent, UltraGridRow row) : base(parent, row)
		{
		}

		public UltraGridRow Row
		{
			get { return (UltraGridRow)PrimaryContext; }
		}

		public override UIElementBorderStyle BorderStyle
		{
			get { return Row.Band.BorderStyleRowResolved; }
		}
	}

	public partial class CellUIElement
	{
		public UltraGridCell Cell
		{
			get { return (UltraGridCell)PrimaryContext; }
		}

		public UltraGridColumn Column
		{
			get { return Cell.Column; }
		}

		public UltraGridRow Row
		{
			get { return Cell.Row; }
		}

		public RowCellAreaUIElement RowCellAreaElement
		{
			get { return (RowCellAreaUIElement)GetAncestor(typeof(RowCellAreaUIElement)); }
		}

		/// <summary>The part of the cell left in view when it scrolls under fixed columns; empty when all is.</summary>
		public Rectangle ClipSelfRect { get; internal set; }

		/// <summary>The merged cell element that shows this cell's value; null when the cell shows it.</summary>
		public UIElement MergedCellElement { get; private set; }

		internal void SetMergedCellElement(UIElement mergedCellElement)
		{
			if (MergedCellElement == mergedCellElement)
				return;
			MergedCellElement = mergedCellElement;
			childElementsCollectionDirty = true;
		}

		public override UIElementBorderStyle BorderStyle
		{
			get { return Column.Band != null ? Column.Band.BorderStyleCellResolved : UIElementBorderStyle.Solid; }
		}

		public override object GetContext(Type type, bool checkParentElementContexts)
		{
			if (type == typeof(UltraGridColumn))
				return Column;
			if (type == typeof(UltraGridRow))
				return Row;
			return base.GetContext(type, checkParentElementContexts);
		}

		protected override void InitAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			UltraGridLayout layout = Row.Layout;
			bool selected = Cell.Selected || Row.Selected;
			MergedCell.ResolveCellAppearance(Column, ref appData, ref requestedProps, selected,
				layout != null && layout.ActiveCell == Cell ? ForceActive.ActiveAnyway : ForceActive.None);
		}

		/// <summary>The first editor element in the collection, taken out of it when remove is set.</summary>
		public static EmbeddableUIElementBase FindEmbeddableUIElement(UIElementsCollection elements, bool remove)
		{
			return (EmbeddableUIElementBase)ExtractExistingElement(elements, typeof(EmbeddableUIElementBase), remove);
		}

		protected override void PositionChildElements()
		{
			EmbeddableUIElementBase element = FindEmbeddableUIElement(childElementsCollection, true);
			ChildElements.Clear();
			if (MergedCellElement != null)
				return;
			element = Column.GetEditor(Row).GetEmbeddableElement(this, Column.EditorOwnerInfo, this, false, false, false, false, element);
			element.Rect = RectInsideBorders;
			ChildElements.Add(element);
		}

		/// <summary>A cell under a merged cell element leaves its content to that element.</summary>
		protected override void DrawChildElements(ref UIElementDrawParams drawParams)
		{
			if (MergedCellElement == null)
				base.DrawChildElements(ref drawParams);
		}
	}
}
