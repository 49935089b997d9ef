using System;

namespace Infragistics.WebUI.Shared.Render
{
	/// <summary>
	/// Represents a list of IUIHierarchyNode objects.
	/// </summary>
	public interface IUIHierarchyNodeList
	{
		#region Count
		/// <summary>
		/// Returns the number of IUIHierarchyNode objects in the list.
		/// </summary>
		int Count { get; }
		#endregion Count

		#region IsFixedSize
		/// <summary>
		/// Returns false.
		/// </summary>
		bool IsFixedSize { get; }
		#endregion IsFixedSize

		#region IsReadOnly
		/// <summary>
		/// Returns false.
		/// </summary>
		bool IsReadOnly { get; }
		#endregion IsReadOnly

		#region IsSynchronized
		/// <summary>
		/// Returns false.
		/// </summary>
		bool IsSynchronized { get; }
		#endregion IsSynchronized

		#region SyncRoot
		/// <summary>
		/// Returns null.
		/// </summary>
		object SyncRoot { get; }
		#endregion SyncRoot

		#region this
		/// <summary>
		/// Returns the IUIHierarchyNode element at a specific position
		/// in the list.
		/// </summary>
		IUIHierarchyNode this[int index] { get; set; }
		#endregion this

		#region Add
		/// <summary>
		/// Adds an IUIHierarchyNode to the end of the list.
		/// </summary>
		int Add(IUIHierarchyNode node);
		#endregion Add

		#region Clear
		/// <summary>
		/// Removes all elements from the List.
		/// </summary>
		void Clear();
		#endregion Clear

		#region Contains
		/// <summary>
		/// Determines whether an element is in the List.
		/// </summary>
		bool Contains(IUIHierarchyNode node);
		#endregion Contains

		#region CopyTo
		/// <summary>
		/// Copies the entire List to a compatible one-dimensional Array, 
		/// starting at the specified index of the target array.
		/// </summary>
		void CopyTo(System.Array array, int index);
		#endregion CopyTo

		#region GetEnumerator
		/// <summary>
		/// Returns an enumerator that can iterate through the list.
		/// </summary>
		IUIHierarchyNodeEnumerator GetEnumerator();
		#endregion GetEnumerator

		#region IndexOf
		/// <summary>
		/// Searches for the specified Object and returns the zero-based 
		/// index of the first occurrence within the list.
		/// </summary>
		int IndexOf(IUIHierarchyNode node);
		#endregion IndexOf

		#region Insert
		/// <summary>
		/// Inserts an element into the List at the specified index.
		/// </summary>
		void Insert(int index, IUIHierarchyNode node);
		#endregion Insert

		#region Remove
		/// <summary>
		/// Removes the first occurrence of a specific IUIHierarchyNode from the list.
		/// </summary>
		void Remove(IUIHierarchyNode node);
		#endregion Remove

		#region RemoveAt
		/// <summary>
		/// Removes the element at the specified index of the list.
		/// </summary>
		void RemoveAt(int index);
		#endregion RemoveAt
	}
}
