using System;
using System.ComponentModel;
using Infragistics.WebUI.UltraWebGrid;

namespace Infragistics.WebUI.WebNavBar
{
	/// <summary>
	/// The image sets of the buttons: a folder of ImageDirectory named as the theme, or (values from
	/// 64 on, named "&lt;Prefix&gt;_Embedded") images embedded in the assembly. Custom sets none.
	/// </summary>
	public enum NavBarTheme
	{
		CorporateSilver = 0,
		Custom = 1,
		CorporateSilver_Embedded = 64,
	}

	/// <summary>Where the bar shows: floating on its own, or docked above or below its grid.</summary>
	public enum NavBarPosition
	{
		Floating = 0,
		Top,
		Bottom,
	}

	/// <summary>Where Insert puts the new row, relative to the active row.</summary>
	public enum InsertRowLocation
	{
		Before,
		After,
		Child,
	}

	/// <summary>What a navigation step counts in.</summary>
	public enum NavUnit
	{
		First,
		Last,
		Row,
		Page,
	}

	/// <summary>The direction of a navigation step.</summary>
	public enum NavDirection
	{
		Forward,
		Back,
	}

	/// <summary>
	/// A move of the grid's active row: a unit and a signed step, given as a direction and the
	/// step's size. Row steps stay inside the active row's own rows.
	/// </summary>
	public class NavStep
	{
		private readonly NavUnit unit;
		private readonly long step;

		public NavStep(NavUnit unit, int step)
		{
			this.unit = unit;
			this.step = step;
		}

		public NavUnit Unit { get { return unit; } }

		public NavDirection Direction { get { return step < 0 ? NavDirection.Back : NavDirection.Forward; } }

		/// <summary>The size of the step (never negative).</summary>
		public long StepResolved { get { return Math.Abs(step); } }
	}

	/// <summary>A step that walks the rows depth-first, across bands.</summary>
	public class BandedRelativeStep : NavStep
	{
		public BandedRelativeStep(NavUnit unit, int step) : base(unit, step)
		{
		}
	}

	public class BeforeNavigateEventArgs : CancelEventArgs
	{
		private readonly NavStep step;

		public BeforeNavigateEventArgs(NavStep step)
		{
			this.step = step;
		}

		public NavStep Step { get { return step; } }
	}

	public class AfterNavigateEventArgs : EventArgs
	{
		private readonly NavStep step;

		public AfterNavigateEventArgs(NavStep step)
		{
			this.step = step;
		}

		public NavStep Step { get { return step; } }
	}

	/// <summary>Raised before Insert; the handler may cancel or change the row and the location.</summary>
	public class BeforeInsertRowEventArgs : CancelEventArgs
	{
		private UltraGridRow current;
		private InsertRowLocation location;

		public BeforeInsertRowEventArgs(UltraGridRow current, InsertRowLocation location)
		{
			this.current = current;
			this.location = location;
		}

		/// <summary>The row the new row is placed by (null: the top level).</summary>
		public UltraGridRow Current { get { return current; } set { current = value; } }
		public InsertRowLocation Location { get { return location; } set { location = value; } }
	}

	public class AfterInsertRowEventArgs : EventArgs
	{
		private readonly UltraGridRow row;

		public AfterInsertRowEventArgs(UltraGridRow row)
		{
			this.row = row;
		}

		/// <summary>The new row.</summary>
		public UltraGridRow Row { get { return row; } }
	}

	/// <summary>Raised before Delete; the handler may cancel or replace the rows.</summary>
	public class BeforeDeleteRowEventArgs : CancelEventArgs
	{
		private UltraGridRow[] rows;

		public BeforeDeleteRowEventArgs(UltraGridRow[] rows)
		{
			this.rows = rows;
		}

		public UltraGridRow[] Rows { get { return rows; } set { rows = value ?? new UltraGridRow[0]; } }
	}

	public class AfterDeleteRowEventArgs : EventArgs
	{
		private readonly int count;

		public AfterDeleteRowEventArgs(int count)
		{
			this.count = count;
		}

		/// <summary>The number of rows deleted.</summary>
		public int Count { get { return count; } }
	}

	public delegate void BeforeNavigateEventHandler(object sender, BeforeNavigateEventArgs e);
	public delegate void AfterNavigateEventHandler(object sender, AfterNavigateEventArgs e);
	public delegate void BeforeInsertRowEventHandler(object sender, BeforeInsertRowEventArgs e);
	public delegate void AfterInsertRowEventHandler(object sender, AfterInsertRowEventArgs e);
	public delegate void BeforeDeleteRowEventHandler(object sender, BeforeDeleteRowEventArgs e);
	public delegate void AfterDeleteRowEventHandler(object sender, AfterDeleteRowEventArgs e);
}
