using System.Collections;

namespace Infragistics.WebUI.Shared.Render
{
	/// <summary>
	/// Supports a simple iteration over a IUIHierarchyNodeList.
	/// </summary>
	public interface IUIHierarchyNodeEnumerator : IEnumerator
	{
		#region Current
		/// <summary>
		/// Gets the current element in the collection.
		/// </summary>
		IUIHierarchyNode Current { get; }
		#endregion Current
	}
}
