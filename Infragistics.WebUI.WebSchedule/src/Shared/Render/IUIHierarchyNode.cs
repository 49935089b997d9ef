namespace Infragistics.WebUI.Shared.Render
{
	/// <summary>
	/// Represents a node of a UI element hierarchy.
	/// </summary>
	public interface IUIHierarchyNode
	{
		/// <summary>
		/// The UI element this node wraps.
		/// </summary>
		UIElement Node { get; }
		/// <summary>
		/// Parent node of this one in the hierarchy.
		/// </summary>
		IUIHierarchyNode ParentNode { get; }
		IUIHierarchyNodeList ChildNodes { get;}
		bool HasChildNodes { get; }
	}
}
