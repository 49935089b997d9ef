namespace Infragistics.WebUI.Shared.Render
{
	using System.Collections;
	using System.Web.UI;

	/// <summary>
	/// A piece of a view's HTML: it writes itself and then its child elements. An element made with
	/// a parent is added to the parent's children.
	/// </summary>
	public abstract class UIElement
	{
		private UIElement parent;
		private ArrayList children = new ArrayList();

		protected UIElement(UIElement parent)
		{
			this.parent = parent;
			if (parent != null)
				parent.children.Add(this);
		}

		public UIElement Parent
		{
			get { return this.parent; }
		}

		public IList ChildElements
		{
			get { return this.children; }
		}

		/// <summary>Writes the element's own begin tag and content; the children follow, then <see cref="RenderEnd"/>.</summary>
		protected abstract void RenderBegin(HtmlTextWriter writer);

		protected virtual void RenderEnd(HtmlTextWriter writer)
		{
		}

		public void Render(HtmlTextWriter writer)
		{
			this.RenderBegin(writer);
			foreach (UIElement child in this.children)
				child.Render(writer);
			this.RenderEnd(writer);
		}
	}

	/// <summary>A node of the element tree handed back to a view's renderer.</summary>
	public class UIHierarchyNode : IUIHierarchyNode
	{
		private UIElement node;
		internal IUIHierarchyNode parentNode;
		private UIHierarchyNodeList childNodes = new UIHierarchyNodeList();

		public UIHierarchyNode(UIElement node, IUIHierarchyNode parentNode)
		{
			this.node = node;
			this.parentNode = parentNode;
		}

		public UIElement Node { get { return this.node; } }

		public IUIHierarchyNode ParentNode { get { return this.parentNode; } }

		public IUIHierarchyNodeList ChildNodes { get { return this.childNodes; } }

		public bool HasChildNodes { get { return this.childNodes.Count > 0; } }
	}

	/// <summary>Builds the node tree of an element and its children.</summary>
	public class UIHierarchyBuilder : IUIHierarchyBuilder
	{
		public IUIHierarchyNode CreateUIHierarchyNode(UIElement uie)
		{
			return new UIHierarchyNode(uie, null);
		}

		public void AppendChild(IUIHierarchyNode parent, IUIHierarchyNode child)
		{
			parent.ChildNodes.Add(child);
			UIHierarchyNode node = child as UIHierarchyNode;
			if (node != null)
				node.parentNode = parent;
		}

		/// <summary>The node of the element, with a node for each of its children below it.</summary>
		public IUIHierarchyNode Build(UIElement element)
		{
			IUIHierarchyNode node = this.CreateUIHierarchyNode(element);
			foreach (UIElement child in element.ChildElements)
				this.AppendChild(node, this.Build(child));
			return node;
		}
	}

	/// <summary>The child nodes of a <see cref="UIHierarchyNode"/>.</summary>
	public class UIHierarchyNodeList : CollectionBase, IUIHierarchyNodeList
	{
		public bool IsFixedSize { get { return false; } }

		public bool IsReadOnly { get { return false; } }

		public bool IsSynchronized { get { return false; } }

		public object SyncRoot { get { return this; } }

		public IUIHierarchyNode this[int index]
		{
			get { return (IUIHierarchyNode)this.InnerList[index]; }
			set { this.InnerList[index] = value; }
		}

		public int Add(IUIHierarchyNode node) { return this.InnerList.Add(node); }

		public bool Contains(IUIHierarchyNode node) { return this.InnerList.Contains(node); }

		public void CopyTo(System.Array array, int index) { this.InnerList.CopyTo(array, index); }

		public new IUIHierarchyNodeEnumerator GetEnumerator() { return new Enumerator(this.InnerList.GetEnumerator()); }

		public int IndexOf(IUIHierarchyNode node) { return this.InnerList.IndexOf(node); }

		public void Insert(int index, IUIHierarchyNode node) { this.InnerList.Insert(index, node); }

		public void Remove(IUIHierarchyNode node) { this.InnerList.Remove(node); }

		private class Enumerator : IUIHierarchyNodeEnumerator
		{
			private IEnumerator inner;

			public Enumerator(IEnumerator inner) { this.inner = inner; }

			public IUIHierarchyNode Current { get { return (IUIHierarchyNode)this.inner.Current; } }

			object IEnumerator.Current { get { return this.inner.Current; } }

			public bool MoveNext() { return this.inner.MoveNext(); }

			public void Reset() { this.inner.Reset(); }
		}
	}
}
