using System;
using Infragistics.WebUI.UltraWebGrid;

namespace Infragistics.WebUI.WebCombo
{
	/// <summary>
	/// Arguments of the combo's InitializeDataSource event; setting Cancel keeps the event coming
	/// on later requests.
	/// </summary>
	public class WebComboEventArgs : EventArgs
	{
		private readonly WebCombo combo;

		public WebComboEventArgs(WebCombo combo)
		{
			this.combo = combo;
		}

		/// <summary>The combo raising the event.</summary>
		public WebCombo Combo
		{
			get { return this.combo; }
		}

		/// <summary>True to cancel.</summary>
		public bool Cancel { get; set; }
	}

	/// <summary>
	/// Arguments of SelectedRowChanged: the row now selected (null for none) and the cell whose text
	/// the combo showed before the change.
	/// </summary>
	public class SelectedRowChangedEventArgs : EventArgs
	{
		private readonly UltraGridRow row;
		private readonly UltraGridCell cell;

		public SelectedRowChangedEventArgs(UltraGridRow row, UltraGridCell cell)
		{
			this.row = row;
			this.cell = cell;
		}

		/// <summary>The selected row.</summary>
		public UltraGridRow Row
		{
			get { return this.row; }
		}

		/// <summary>The cell of the selection's text field.</summary>
		public UltraGridCell Cell
		{
			get { return this.cell; }
		}
	}
}
