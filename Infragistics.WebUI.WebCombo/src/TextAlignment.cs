namespace Infragistics.WebUI.WebCombo
{
	/// <summary>
	/// Enumerator used to specify how the text is to be
	/// aligned with regards to the control. Used in the
	/// ColumnTitleAlignment and CellLabelAlignment
	/// properties of ValueList.
	/// </summary>
	public enum TextAlignment
	{
		/// <summary>
		/// Text is to be aligned towards the left of the column.
		/// </summary>
		Left = 0, 

		/// <summary>
		/// Text is to be centered in the column.
		/// </summary>
		Center = 1,

		/// <summary>
		/// Text is to be aligned towards the right of the column.
		/// </summary>
		Right = 2
	}
}
