namespace Infragistics.WebUI.Design
{
	/// <summary>
	/// Enumerates the edges of a box-like structure like Margins or Padding.
	/// </summary>
	public enum BoxEdge
	{
		/// <summary>
		/// The left edge.
		/// </summary>
		Left		= 0,
		/// <summary>
		/// The top edge.
		/// </summary>
		Top			= 1,
		/// <summary>
		/// The right edge.
		/// </summary>
		Right		= 2,
		/// <summary>
		/// The bottom edge.
		/// </summary>
		Bottom		= 3,
		/// <summary>
		/// All edges.
		/// </summary>
		All 		= 4
	}

}
