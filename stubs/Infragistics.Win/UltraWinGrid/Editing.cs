// Stand-in for the suite's grid (namespace Infragistics.Win.UltraWinGrid): the parts of the grid a
// form edits through: named appearances, the hit-testing element, row and cell activation events.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	public enum AllowColMoving { Default, NotAllowed, WithinBand }
	public enum ScrollBounds { Default, ScrollToLastItem, ScrollToFill }
	public enum ScrollStyle { Default, Deferred, Immediate }
	public enum UpdateMode { Default, OnCellChange, OnRowChange, OnCellChangeOrLostFocus, OnRowChangeOrLostFocus, OnUpdate }
	public enum UltraGridAction { EnterEditMode, ExitEditMode }
	public enum RefreshRow { RefreshDisplay, ReloadData, FireInitializeRow }

	public delegate void CancelableCellEventHandler(object sender, CancelableCellEventArgs e);
	public delegate void InitializeTemplateAddRowEventHandler(object sender, InitializeTemplateAddRowEventArgs e);

	public class CancelableCellEventArgs : CancelEventArgs
	{
		public CancelableCellEventArgs(UltraGridCell cell)
		{
			Cell = cell;
		}

		public UltraGridCell Cell { get; private set; }
	}

	public class InitializeTemplateAddRowEventArgs : EventArgs
	{
		public InitializeTemplateAddRowEventArgs(UltraGridRow templateAddRow)
		{
			TemplateAddRow = templateAddRow;
		}

		public UltraGridRow TemplateAddRow { get; private set; }
	}

	/// <summary>Appearances kept under keys for cells to share.</summary>
	public class AppearancesCollection
	{
		private readonly Dictionary<string, Appearance> items = new Dictionary<string, Appearance>();

		public bool Exists(string key)
		{
			return items.ContainsKey(key);
		}

		public Appearance Add(string key)
		{
			Appearance appearance = new Appearance();
			items.Add(key, appearance);
			return appearance;
		}

		public Appearance this[string key]
		{
			get { return items[key]; }
		}
	}

	/// <summary>The grid's element: answers which header or row lies under a point of the grid.</summary>
	public class UltraGridUIElement : UIElement
	{
		private readonly UltraGrid grid;

		internal UltraGridUIElement(UltraGrid grid) : base(null, grid)
		{
			this.grid = grid;
		}

		/// <summary>A header element over a column header, an element whose context is the row over a row; else this element.</summary>
		public UIElement ElementFromPoint(Point point)
		{
			return grid.ElementFromPoint(this, point);
		}
	}

	internal class GridPartUIElement : UIElement
	{
		internal GridPartUIElement(UIElement parent, object context) : base(parent, context)
		{
		}
	}
}
