using System;
using System.Collections;
using System.ComponentModel;
using System.Web.UI;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// An object of a control that keeps its values and its sub-objects in view state. Values equal
	/// to nothing set read back as the default the caller gives.
	/// </summary>
	public class WebObjectBase : WebComponentBase
	{
		private readonly SubObjectTable subObjects = new SubObjectTable();
		private bool enableViewState = true;
		private object owner;

		/// <summary>Creates an object with nothing set.</summary>
		public WebObjectBase()
		{
		}

		/// <summary>The object that holds this one.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual object Owner
		{
			get { return this.owner; }
			set { this.owner = value; }
		}

		/// <summary>Whether the object's values are saved in view state.</summary>
		[Browsable(false), DefaultValue(true)]
		public bool EnableViewState
		{
			get { return this.enableViewState; }
			set { this.enableViewState = value; }
		}

		/// <summary>The value set under the id, or <paramref name="defaultValue"/>.</summary>
		public T GetValue<T>(string id, T defaultValue)
		{
			return SubObjectTable.GetValue(this.ViewState, id, defaultValue);
		}

		/// <summary>Sets the value under the id; null removes it.</summary>
		public void SetValue(string id, object value)
		{
			SubObjectTable.SetValue(this.ViewState, id, value);
		}

		/// <summary>The sub-object set under the id, or null.</summary>
		public IStateManager GetSubObject(string id)
		{
			return this.subObjects.Get(id);
		}

		/// <summary>Sets the sub-object under the id; null removes it. It tracks state along with this object.</summary>
		public void SetSubObject(string id, IStateManager subObject)
		{
			this.subObjects.Set(id, subObject, this.IsTrackingViewState);
		}

		/// <summary>
		/// Creates the sub-object of the id while view state is loaded into an object that does not
		/// hold it yet; null skips its state.
		/// </summary>
		protected virtual IStateManager CreateSubObject(string id)
		{
			return null;
		}

		/// <summary>Clears every value and sub-object.</summary>
		public virtual void Reset()
		{
			this.ViewState.Clear();
			this.subObjects.Clear();
		}

		/// <summary>Starts tracking changes of the object and its sub-objects.</summary>
		protected override void TrackViewState()
		{
			base.TrackViewState();
			this.subObjects.TrackViewState();
		}

		/// <summary>The values and sub-object states changed since tracking began, or null.</summary>
		protected override object SaveViewState()
		{
			if (!this.enableViewState)
				return null;
			object own = base.SaveViewState();
			object[] subs = this.subObjects.SaveViewState();
			return own == null && subs == null ? null : new Pair(own, subs);
		}

		/// <summary>Restores state saved by <see cref="SaveViewState"/>, creating missing sub-objects.</summary>
		protected override void LoadViewState(object savedState)
		{
			Pair state = savedState as Pair;
			if (state == null)
				return;
			base.LoadViewState(state.First);
			this.subObjects.LoadViewState(state.Second, this.CreateSubObject, this.SetSubObject);
		}
	}

	/// <summary>
	/// An object that stands for a record of a data source.
	/// </summary>
	public class WebDataObject : WebObjectBase
	{
		/// <summary>Creates the object.</summary>
		public WebDataObject()
		{
		}

		/// <summary>The key of the data record; null for a new object.</summary>
		[Browsable(false)]
		public object DataKey
		{
			get { return this.GetValue("DataKey", (object)null); }
			set { this.SetValue("DataKey", value); }
		}

		/// <summary>
		/// The key that identifies the object: the one set, else the data key's text, else a new
		/// unique key made once.
		/// </summary>
		[Browsable(false)]
		public string Key
		{
			get
			{
				string key = this.GetValue("Key", (string)null);
				if (key != null)
					return key;
				object dataKey = this.DataKey;
				if (dataKey != null)
					return dataKey.ToString();
				key = Guid.NewGuid().ToString("N");
				this.SetValue("Key", key);
				return key;
			}
			set { this.SetValue("Key", value); }
		}
	}

	/// <summary>
	/// A list of <see cref="WebObjectBase"/> items kept in view state: each item's state is saved
	/// with the index of its type among <see cref="GetObjectTypes"/>, and items missing on load are
	/// made by <see cref="CreateObjectType"/>.
	/// </summary>
	public abstract class WebObjectsCollectionBase : IList, IStateManager
	{
		private readonly ArrayList innerList = new ArrayList();
		private bool isTracking;
		private bool enableViewState = true;
		private object owner;

		/// <summary>Creates an empty collection.</summary>
		protected WebObjectsCollectionBase()
		{
		}

		/// <summary>The items.</summary>
		protected ArrayList InnerList { get { return this.innerList; } }

		/// <summary>The items, as a list whose changes call the collection's hooks.</summary>
		protected IList List { get { return this; } }

		/// <summary>The object that holds the collection.</summary>
		[Browsable(false)]
		public object Owner
		{
			get { return this.owner; }
			set { this.owner = value; }
		}

		/// <summary>Whether the items are saved in view state.</summary>
		[Browsable(false), DefaultValue(true)]
		public bool EnableViewState
		{
			get { return this.enableViewState; }
			set { this.enableViewState = value; }
		}

		/// <summary>The number of items.</summary>
		public int Count { get { return this.innerList.Count; } }

		/// <summary>True when callers may not change the list.</summary>
		public virtual bool IsReadOnly { get { return false; } }

		/// <summary>The item at the index.</summary>
		public WebObjectBase GetItem(int index)
		{
			return (WebObjectBase)this.innerList[index];
		}

		/// <summary>Adds the item and returns its index.</summary>
		protected int InternalAdd(WebObjectBase item)
		{
			if (item == null)
				throw new ArgumentNullException("item");
			int index = this.innerList.Add(item);
			if (this.isTracking)
				((IStateManager)item).TrackViewState();
			this.OnInsertComplete(index, item);
			return index;
		}

		/// <summary>Removes every item.</summary>
		protected void InternalClear()
		{
			this.innerList.Clear();
			this.OnClearComplete();
		}

		/// <summary>Makes an item of the type at the index of <see cref="GetObjectTypes"/>.</summary>
		public virtual WebObjectBase CreateObjectType(int index)
		{
			Type[] types = this.GetObjectTypes();
			if (types == null || index < 0 || index >= types.Length)
				throw new NotSupportedException();
			return (WebObjectBase)Activator.CreateInstance(types[index]);
		}

		/// <summary>The types of item the collection holds; null when it makes none.</summary>
		protected virtual Type[] GetObjectTypes()
		{
			return null;
		}

		/// <summary>Called after an item was added.</summary>
		protected virtual void OnInsertComplete(int index, WebObjectBase webObject)
		{
		}

		/// <summary>Called after an item was removed.</summary>
		protected virtual void OnRemoveComplete(int index, object webObject)
		{
		}

		/// <summary>Called after the list was cleared.</summary>
		protected virtual void OnClearComplete()
		{
		}

		/// <summary>Copies the items into the array.</summary>
		public virtual void CopyTo(Array array, int index)
		{
			this.innerList.CopyTo(array, index);
		}

		private void CheckWritable()
		{
			if (this.IsReadOnly)
				throw new NotSupportedException();
		}

		#region IList

		object IList.this[int index]
		{
			get { return this.innerList[index]; }
			set { this.CheckWritable(); this.innerList[index] = (WebObjectBase)value; }
		}

		int IList.Add(object value) { this.CheckWritable(); return this.InternalAdd((WebObjectBase)value); }
		void IList.Clear() { this.CheckWritable(); this.InternalClear(); }
		bool IList.Contains(object value) { return this.innerList.Contains(value); }
		int IList.IndexOf(object value) { return this.innerList.IndexOf(value); }

		void IList.Insert(int index, object value)
		{
			this.CheckWritable();
			WebObjectBase item = (WebObjectBase)value;
			this.innerList.Insert(index, item);
			if (this.isTracking)
				((IStateManager)item).TrackViewState();
			this.OnInsertComplete(index, item);
		}

		void IList.Remove(object value)
		{
			this.CheckWritable();
			int index = this.innerList.IndexOf(value);
			if (index >= 0)
				((IList)this).RemoveAt(index);
		}

		void IList.RemoveAt(int index)
		{
			this.CheckWritable();
			object item = this.innerList[index];
			this.innerList.RemoveAt(index);
			this.OnRemoveComplete(index, item);
		}

		bool IList.IsFixedSize { get { return false; } }
		bool ICollection.IsSynchronized { get { return false; } }
		object ICollection.SyncRoot { get { return this.innerList.SyncRoot; } }
		IEnumerator IEnumerable.GetEnumerator() { return new WebObjectsEnumeratorBase(this); }

		#endregion

		#region IStateManager

		bool IStateManager.IsTrackingViewState { get { return this.isTracking; } }

		void IStateManager.TrackViewState()
		{
			this.isTracking = true;
			foreach (IStateManager item in this.innerList)
				item.TrackViewState();
		}

		object IStateManager.SaveViewState()
		{
			if (!this.enableViewState)
				return null;
			Type[] types = this.GetObjectTypes();
			object[] states = new object[this.innerList.Count];
			for (int i = 0; i < states.Length; i++)
			{
				int typeIndex = types == null ? 0 : Array.IndexOf(types, this.innerList[i].GetType());
				states[i] = new Pair(Math.Max(typeIndex, 0), ((IStateManager)this.innerList[i]).SaveViewState());
			}
			return states;
		}

		void IStateManager.LoadViewState(object state)
		{
			object[] states = state as object[];
			if (states == null)
				return;
			for (int i = 0; i < states.Length; i++)
			{
				Pair pair = (Pair)states[i];
				WebObjectBase item;
				if (i < this.innerList.Count)
					item = this.GetItem(i);
				else
				{
					item = this.CreateObjectType((int)pair.First);
					this.InternalAdd(item);
				}
				((IStateManager)item).LoadViewState(pair.Second);
			}
		}

		#endregion
	}

	/// <summary>
	/// A collection of objects that stand for data records.
	/// </summary>
	public abstract class WebDataObjectsCollection : WebObjectsCollectionBase
	{
		/// <summary>Creates an empty collection.</summary>
		protected WebDataObjectsCollection()
		{
		}
	}

	/// <summary>
	/// Walks a <see cref="WebObjectsCollectionBase"/>.
	/// </summary>
	public class WebObjectsEnumeratorBase : IEnumerator
	{
		private readonly WebObjectsCollectionBase collection;
		private int index = -1;

		/// <summary>Starts before the first item.</summary>
		public WebObjectsEnumeratorBase(WebObjectsCollectionBase collection)
		{
			this.collection = collection;
		}

		/// <summary>Moves to the next item; false past the last.</summary>
		public virtual bool MoveNext()
		{
			if (this.index < this.collection.Count)
				this.index++;
			return this.index < this.collection.Count;
		}

		/// <summary>Returns to before the first item.</summary>
		public virtual void Reset()
		{
			this.index = -1;
		}

		object IEnumerator.Current
		{
			get
			{
				if (this.index < 0 || this.index >= this.collection.Count)
					throw new InvalidOperationException();
				return this.collection.GetItem(this.index);
			}
		}
	}
}
