namespace Infragistics.WebUI.UltraWebNavigator
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Web.UI;
	using Infragistics.WebUI.WebControls;

	/// <summary>
	/// Whether the items or nodes of a level show their check boxes: True lets each one's
	/// <b>CheckBox</b> decide, False hides them all.
	/// </summary>
	public enum CheckBoxes
	{
		/// <summary>Each item's CheckBox decides.</summary>
		True,
		/// <summary>No check boxes on the level.</summary>
		False,
	}

	/// <summary>
	/// What a menu item and a tree node share: text, link, CSS classes, check box and style. Every
	/// value lives in a state bag that records from the start, so an item saves all it holds and
	/// is rebuilt whole on postback, whether it came from markup, code or a data source.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[ParseChildren(true)]
	public abstract class NavigatorItemBase
	{
		private readonly StateBag viewState = new StateBag(false);
		private Style style;
		private object tag;
		internal IList parentList;

		/// <summary>Creates an item with nothing set.</summary>
		protected NavigatorItemBase()
		{
			((IStateManager)this.viewState).TrackViewState();
		}

		/// <summary>The item's values.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected StateBag ViewState { get { return this.viewState; } }

		internal T Get<T>(string key, T defaultValue)
		{
			object o = this.viewState[key];
			return o == null ? defaultValue : (T)o;
		}

		internal void Set(string key, object value)
		{
			if (value == null)
				this.viewState.Remove(key);
			else
				this.viewState[key] = value;
		}

		/// <summary>The text shown.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string Text { get { return Get("Text", string.Empty); } set { Set("Text", value); } }

		/// <summary>The URL the item links to.</summary>
		[DefaultValue(""), UrlProperty, NotifyParentProperty(true)]
		public string TargetUrl { get { return Get("TargetUrl", string.Empty); } set { Set("TargetUrl", value); } }

		/// <summary>The frame or window the link opens in.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string TargetFrame { get { return Get("TargetFrame", string.Empty); } set { Set("TargetFrame", value); } }

		/// <summary>The tooltip.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string ToolTip { get { return Get("ToolTip", string.Empty); } set { Set("ToolTip", value); } }

		/// <summary>The CSS class of the item; the level's class when empty.</summary>
		[DefaultValue(""), NotifyParentProperty(true), Editor(typeof(ClassUIEditor), typeof(UITypeEditor))]
		public string CssClass { get { return Get("CssClass", string.Empty); } set { Set("CssClass", value); } }

		/// <summary>The CSS class while the pointer is over the item.</summary>
		[DefaultValue(""), NotifyParentProperty(true), Editor(typeof(ClassUIEditor), typeof(UITypeEditor))]
		public string HoverClass { get { return Get("HoverClass", string.Empty); } set { Set("HoverClass", value); } }

		/// <summary>The CSS class while the item is selected.</summary>
		[DefaultValue(""), NotifyParentProperty(true), Editor(typeof(ClassUIEditor), typeof(UITypeEditor))]
		public string HiliteClass { get { return Get("HiliteClass", string.Empty); } set { Set("HiliteClass", value); } }

		/// <summary>The CSS class of the island that holds the item's children.</summary>
		[DefaultValue(""), NotifyParentProperty(true), Editor(typeof(ClassUIEditor), typeof(UITypeEditor))]
		public string IslandClass { get { return Get("IslandClass", string.Empty); } set { Set("IslandClass", value); } }

		/// <summary>Whether the item shows a check box (the level may hide it).</summary>
		[DefaultValue(false), NotifyParentProperty(true)]
		public bool CheckBox { get { return Get("CheckBox", false); } set { Set("CheckBox", value); } }

		/// <summary>Whether the check box is checked.</summary>
		[DefaultValue(false), NotifyParentProperty(true)]
		public bool Checked { get { return Get("Checked", false); } set { Set("Checked", value); } }

		/// <summary>False shows the item greyed and without its link.</summary>
		[DefaultValue(true), NotifyParentProperty(true)]
		public bool Enabled { get { return Get("Enabled", true); } set { Set("Enabled", value); } }

		/// <summary>True leaves the item and its children out of the page.</summary>
		[DefaultValue(false), NotifyParentProperty(true)]
		public bool Hidden { get { return Get("Hidden", false); } set { Set("Hidden", value); } }

		/// <summary>The key of the record the item was bound from, or any key given to it.</summary>
		[DefaultValue(null), NotifyParentProperty(true)]
		public object DataKey { get { return this.viewState["DataKey"]; } set { Set("DataKey", value); } }

		/// <summary>Any object; not saved in view state.</summary>
		[Browsable(false), DefaultValue(null)]
		public object Tag { get { return this.tag; } set { this.tag = value; } }

		/// <summary>The item's own style, written on its element.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public Style Style
		{
			get { return this.style ?? (this.style = NewStyle()); }
			set { this.style = value; }
		}

		private static Style NewStyle()
		{
			Style style = new Style();
			((IStateManager)style).TrackViewState();
			return style;
		}

		/// <summary>The position of the item among its siblings; -1 while in no collection.</summary>
		[Browsable(false)]
		public int Index { get { return this.parentList == null ? -1 : this.parentList.IndexOf(this); } }

		/// <summary>The depth of the item: 0 on the top level.</summary>
		[Browsable(false)]
		public int Level
		{
			get
			{
				int level = 0;
				for (NavigatorItemBase parent = this.ParentItem; parent != null; parent = parent.ParentItem)
					level++;
				return level;
			}
		}

		internal abstract NavigatorItemBase ParentItem { get; }
		internal abstract NavigatorCollectionBase Children { get; }
		internal abstract SimpleImage[] ImageList { get; }

		/// <summary>The item's text.</summary>
		public override string ToString()
		{
			return this.Text;
		}

		/// <summary>Everything the item and its children hold.</summary>
		internal object SaveState()
		{
			SimpleImage[] images = this.ImageList;
			object[] imageStates = new object[images.Length];
			for (int i = 0; i < images.Length; i++)
				imageStates[i] = images[i] == null ? null : ((IStateManager)images[i]).SaveViewState();
			return new object[] {
				((IStateManager)this.viewState).SaveViewState(),
				this.style == null ? null : ((IStateManager)this.style).SaveViewState(),
				imageStates,
				SaveList(this.Children) };
		}

		/// <summary>Restores what <see cref="SaveState"/> gave.</summary>
		internal void LoadState(object state)
		{
			object[] parts = (object[])state;
			((IStateManager)this.viewState).LoadViewState(parts[0]);
			if (parts[1] != null)
				((IStateManager)this.Style).LoadViewState(parts[1]);
			object[] imageStates = (object[])parts[2];
			SimpleImage[] images = this.ImageList;
			for (int i = 0; i < imageStates.Length && i < images.Length; i++)
				if (imageStates[i] != null)
					((IStateManager)images[i]).LoadViewState(imageStates[i]);
			LoadList(this.Children, parts[3]);
		}

		internal static object SaveList(IList list)
		{
			if (list == null || list.Count == 0)
				return null;
			object[] states = new object[list.Count];
			for (int i = 0; i < states.Length; i++)
				states[i] = ((NavigatorItemBase)list[i]).SaveState();
			return states;
		}

		/// <summary>Replaces the list's items with the saved ones.</summary>
		internal static void LoadList(NavigatorCollectionBase list, object state)
		{
			list.Clear();
			object[] states = state as object[];
			if (states == null)
				return;
			foreach (object itemState in states)
			{
				NavigatorItemBase item = list.CreateItem();
				((IList)list).Add(item);
				item.LoadState(itemState);
			}
		}
	}

	/// <summary>
	/// The list of items under a menu, a tree or an item; it keeps each item's parent list so
	/// the item knows its index and depth.
	/// </summary>
	public abstract class NavigatorCollectionBase : IList
	{
		private readonly ArrayList list = new ArrayList();

		/// <summary>The number of items.</summary>
		public int Count { get { return this.list.Count; } }

		internal abstract NavigatorItemBase CreateItem();

		internal void InsertItem(int index, NavigatorItemBase item)
		{
			if (item.parentList != null && item.parentList != this)
				item.parentList.Remove(item);
			this.list.Insert(index, item);
			item.parentList = this;
		}

		internal void RemoveItem(NavigatorItemBase item)
		{
			int index = this.list.IndexOf(item);
			if (index < 0)
				return;
			// The item keeps its owner (its Index is -1): the design panes move an item by removing
			// it and inserting it again through its Owner / Parent.
			this.list.RemoveAt(index);
		}

		internal NavigatorItemBase GetItem(int index)
		{
			return (NavigatorItemBase)this.list[index];
		}

		/// <summary>Removes every item.</summary>
		public void Clear()
		{
			foreach (NavigatorItemBase item in this.list)
				item.parentList = null;
			this.list.Clear();
		}

		/// <summary>Removes the item at the index.</summary>
		public void RemoveAt(int index)
		{
			this.RemoveItem(this.GetItem(index));
		}

		/// <summary>Walks the items.</summary>
		public IEnumerator GetEnumerator()
		{
			return this.list.GetEnumerator();
		}

		object IList.this[int index]
		{
			get { return this.list[index]; }
			set { this.RemoveAt(index); this.InsertItem(index, (NavigatorItemBase)value); }
		}

		int IList.Add(object value) { this.InsertItem(this.list.Count, (NavigatorItemBase)value); return this.list.Count - 1; }
		void IList.Insert(int index, object value) { this.InsertItem(index, (NavigatorItemBase)value); }
		void IList.Remove(object value) { this.RemoveItem((NavigatorItemBase)value); }
		bool IList.Contains(object value) { return this.list.Contains(value); }
		int IList.IndexOf(object value) { return this.list.IndexOf(value); }
		bool IList.IsFixedSize { get { return false; } }
		bool IList.IsReadOnly { get { return false; } }
		void ICollection.CopyTo(Array array, int index) { this.list.CopyTo(array, index); }
		bool ICollection.IsSynchronized { get { return false; } }
		object ICollection.SyncRoot { get { return this.list.SyncRoot; } }

		/// <summary>Empty, so the designer shows no text for the collection.</summary>
		public override string ToString()
		{
			return string.Empty;
		}
	}

	/// <summary>
	/// A list of items of one kind: menu items or tree nodes.
	/// </summary>
	public abstract class NavigatorCollection<T> : NavigatorCollectionBase where T : NavigatorItemBase, new()
	{
		/// <summary>The item at the index.</summary>
		public T this[int index] { get { return (T)this.GetItem(index); } }

		/// <summary>Adds a new item with the text and returns it.</summary>
		public T Add(string text)
		{
			T item = new T();
			item.Text = text;
			return this.Add(item);
		}

		/// <summary>Adds the item at the end; an item held elsewhere leaves its old list.</summary>
		public T Add(T item)
		{
			this.InsertItem(this.Count, item);
			return item;
		}

		/// <summary>Inserts the item at the index.</summary>
		public void Insert(int index, T item)
		{
			this.InsertItem(index, item);
		}

		/// <summary>Removes the item.</summary>
		public void Remove(T item)
		{
			this.RemoveItem(item);
		}

		/// <summary>The index of the item, or -1.</summary>
		public int IndexOf(T item)
		{
			return ((IList)this).IndexOf(item);
		}

		internal override NavigatorItemBase CreateItem()
		{
			return new T();
		}
	}
}
