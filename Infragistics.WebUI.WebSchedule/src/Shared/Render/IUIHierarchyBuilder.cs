namespace Infragistics.WebUI.Shared.Render
{
	/// <summary>
	/// Builds a hierarchy of UI element nodes.
	/// </summary>
	public interface IUIHierarchyBuilder 
	{
		/// <summary>
		/// Wraps an element in a node; AppendChild links nodes into the tree.
		/// </summary>
		IUIHierarchyNode CreateUIHierarchyNode(UIElement uie);
		void AppendChild(IUIHierarchyNode parent, IUIHierarchyNode child);
	}
}
