using System;

namespace Infragistics.WebUI.Design 
{
	/// <summary>
	/// Provides data for <see cref="BorderDetailsEditor.SelectedEdgeChanged"/> event.
	/// </summary>
	public class BoxEdgeEventArgs : EventArgs 
	{
		private BoxEdge edge;

		/// <summary>
		/// Creates a new <see cref="BoxEdgeEventArgs"/> instance.
		/// </summary>
		/// <param name="edge">The edge for this instance.</param>
		public BoxEdgeEventArgs(BoxEdge edge) 
		{
			// Stored as given; the constructor does not check it against the values listed below.
			this.edge = edge;
		}

		/// <summary>
		/// Gets the edge that the selection was changed to.
		/// Valid values are Left, Right, Top, Bottom, and All.
		/// </summary>
		public BoxEdge Edge
		{
			get { return this.edge; }
		}
	}
}
