namespace Infragistics.WebUI.WebCombo
{
	/// <summary>
	/// Used as an argument in <see cref="UltraWebCombo.RowKeyDownHandler"/> and 
	/// <see cref="UltraWebCombo.RowListRenderedHandler"/> to indicate a mode of Type Ahead
	/// functionality.
	/// </summary>
    public enum TypeAhead : int
	{ 
		/// <summary>
		/// Indicates disabled Type Ahead behavior.
		/// </summary>
		None = 0,
		
		/// <summary>
		/// Indicates the simple Type Ahead mode.
		/// </summary>
		Simple = 1,
		
		/// <summary>
		/// Indicates the advanced Type Ahead mode.
		/// </summary>
		Extended = 2,
		
		/// <summary>
		/// Suggest mode.
		/// </summary>
		Suggest = 3
	}
}
