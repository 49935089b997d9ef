using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Web.UI;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// An object of the grid that keeps its values and sub-objects in view state under the names of
	/// its properties. Once added to a grid that tracks view state, it saves all it holds, so rows
	/// and columns made by data binding come back on postback.
	/// </summary>
	public abstract class GridObject : WebObjectBase
	{
		private List<IStateManager> subs;

		/// <summary>Creates an object with nothing set.</summary>
		protected GridObject()
		{
		}

		/// <summary>The value of the calling property, or <paramref name="defaultValue"/>.</summary>
		protected T Get<T>(T defaultValue, [CallerMemberName] string name = null)
		{
			return this.GetValue(name, defaultValue);
		}

		/// <summary>Sets the value of the calling property; null clears it.</summary>
		protected void Set(object value, [CallerMemberName] string name = null)
		{
			this.SetValue(name, value);
		}

		/// <summary>The sub-object of the calling property, made on first use.</summary>
		protected T Sub<T>([CallerMemberName] string name = null) where T : class, IStateManager, new()
		{
			T o = this.GetSubObject(name) as T;
			if (o == null)
			{
				o = new T();
				this.SetSub(o, name);
			}
			return o;
		}

		/// <summary>Replaces the sub-object of the calling property; null drops it.</summary>
		protected void SetSub(IStateManager value, [CallerMemberName] string name = null)
		{
			IStateManager old = this.GetSubObject(name);
			if (old != null && this.subs != null)
				this.subs.Remove(old);
			this.SetSubObject(name, value);
			if (value == null)
				return;
			(this.subs ?? (this.subs = new List<IStateManager>())).Add(value);
			SetOwner(value, this);
		}

		// Tells an object or collection which object holds it.
		internal static void SetOwner(object o, object owner)
		{
			if (o is WebObjectBase)
				((WebObjectBase)o).Owner = owner;
			else if (o is WebObjectsCollectionBase)
				((WebObjectsCollectionBase)o).Owner = owner;
		}

		/// <summary>Makes a sub-object whose state is loaded before the object was asked for it.</summary>
		protected override IStateManager CreateSubObject(string id)
		{
			System.Reflection.PropertyInfo property = this.GetType().GetProperty(id);
			return property == null ? null : property.GetValue(this, null) as IStateManager;
		}

		/// <summary>Clears every value and sub-object.</summary>
		public override void Reset()
		{
			base.Reset();
			if (this.subs != null)
				this.subs.Clear();
		}

		/// <summary>Marks every value held, its sub-objects' too, as changed, so all is saved.</summary>
		internal void SetDirty()
		{
			this.ViewState.SetDirty(true);
			if (this.subs != null)
				foreach (IStateManager sub in this.subs)
					GridObject.SetDirty(sub);
		}

		internal static void SetDirty(object o)
		{
			if (o is GridObject)
				((GridObject)o).SetDirty();
			else if (o is GridItemStyle)
				((GridItemStyle)o).SetDirty();
			else if (o is IGridCollection)
				((IGridCollection)o).SetDirty();
		}
	}

	internal interface IGridCollection
	{
		void SetDirty();
	}

	/// <summary>
	/// A list of grid objects kept in view state. Indexers return null for an index out of range.
	/// </summary>
	public abstract class GridCollection<T> : WebObjectsCollectionBase, IGridCollection where T : WebObjectBase
	{
		/// <summary>Creates an empty collection.</summary>
		protected GridCollection()
		{
		}

		/// <summary>The item at the index, or null.</summary>
		public T this[int index]
		{
			get { return index >= 0 && index < this.Count ? (T)this.GetItem(index) : null; }
		}

		/// <summary>Adds the item and returns its index.</summary>
		public int Add(T item)
		{
			return this.InternalAdd(item);
		}

		/// <summary>Inserts the item at the index.</summary>
		public void Insert(int index, T item)
		{
			this.List.Insert(index, item);
		}

		/// <summary>Removes the item.</summary>
		public void Remove(T item)
		{
			this.List.Remove(item);
		}

		/// <summary>Removes the item at the index.</summary>
		public void RemoveAt(int index)
		{
			this.List.RemoveAt(index);
		}

		/// <summary>Removes every item.</summary>
		public void Clear()
		{
			this.InternalClear();
		}

		/// <summary>The index of the item, or -1.</summary>
		public int IndexOf(T item)
		{
			return this.InnerList.IndexOf(item);
		}

		/// <summary>Walks the items.</summary>
		public IEnumerator GetEnumerator()
		{
			return this.InnerList.GetEnumerator();
		}

		/// <summary>The one item type.</summary>
		protected override Type[] GetObjectTypes()
		{
			return new Type[] { typeof(T) };
		}

		/// <summary>
		/// The collection becomes the item's owner; an item added while the collection tracks view
		/// state saves all it holds.
		/// </summary>
		protected override void OnInsertComplete(int index, WebObjectBase webObject)
		{
			webObject.Owner = this;
			if (((IStateManager)this).IsTrackingViewState)
				GridObject.SetDirty(webObject);
		}

		/// <summary>A removed item has no owner.</summary>
		protected override void OnRemoveComplete(int index, object webObject)
		{
			((WebObjectBase)webObject).Owner = null;
		}

		void IGridCollection.SetDirty()
		{
			foreach (object item in this.InnerList)
				GridObject.SetDirty(item);
		}
	}
}
