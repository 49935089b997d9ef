using System;
using System.ComponentModel;
using System.Web.UI;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.WebControls;
using Style = Infragistics.WebUI.Shared.Style;

namespace Infragistics.WebUI.UltraWebListbar
{
	/// <summary>
	/// An item of a group: an image and a text that select it, and the URL it navigates to.
	/// </summary>
	[ParseChildren(true)]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Item : WebObjectBase
	{
		private readonly ItemImages images = new ItemImages();
		private readonly ItemLabels labels = new ItemLabels();
		private readonly Style defaultStyle = new Style();
		private readonly Style hoverStyle = new Style();
		private readonly Style selectedStyle = new Style();

		internal Items ownerItems;

		/// <summary>Creates an item.</summary>
		public Item()
		{
			this.SetSubObject("Images", this.images);
			this.SetSubObject("Labels", this.labels);
			this.SetSubObject("DefaultStyle", this.defaultStyle);
			this.SetSubObject("HoverStyle", this.hoverStyle);
			this.SetSubObject("SelectedStyle", this.selectedStyle);
		}

		/// <summary>The listbar the item belongs to; null while it is in none.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraWebListbar Control
		{
			get { return this.ownerItems == null || this.ownerItems.ownerGroup == null ? null : this.ownerItems.ownerGroup.Control; }
		}

		/// <summary>The position of the item in its group; -1 while it is in none.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int Index
		{
			get { return this.ownerItems == null ? -1 : this.ownerItems.IndexOf(this); }
		}

		/// <summary>The id of the item within its group: "Item_" and its index.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string ID
		{
			get { return "Item_" + this.Index; }
		}

		/// <summary>A value that identifies the item in code.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string Key
		{
			get { return this.GetValue("Key", string.Empty); }
			set { this.SetValue("Key", value); }
		}

		/// <summary>The text (HTML) of the item.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string Text
		{
			get { return this.GetValue("Text", string.Empty); }
			set { this.SetValue("Text", value); }
		}

		/// <summary>The one-character access key of the item; its letter is underlined in the text.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string AccessKey
		{
			get { return this.GetValue("AccessKey", string.Empty); }
			set { this.SetValue("AccessKey", value); }
		}

		/// <summary>The URL of the item's image.</summary>
		[DefaultValue(""), NotifyParentProperty(true), UrlProperty]
		public string Image
		{
			get { return this.GetValue("Image", string.Empty); }
			set { this.SetValue("Image", value); }
		}

		/// <summary>The URL of the image shown while the item is selected.</summary>
		[DefaultValue(""), NotifyParentProperty(true), UrlProperty]
		public string SelectedImage
		{
			get { return this.GetValue("SelectedImage", string.Empty); }
			set { this.SetValue("SelectedImage", value); }
		}

		/// <summary>The alternate texts of the item's images.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public ItemImages Images
		{
			get { return this.images; }
		}

		/// <summary>The texts read to screen-reader users (Section 508).</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public ItemLabels Labels
		{
			get { return this.labels; }
		}

		/// <summary>The URL the item navigates to.</summary>
		[DefaultValue(""), NotifyParentProperty(true), UrlProperty]
		public string TargetUrl
		{
			get { return this.GetValue("TargetUrl", string.Empty); }
			set { this.SetValue("TargetUrl", value); }
		}

		/// <summary>The frame the item's URL opens in.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string TargetFrame
		{
			get { return this.GetValue("TargetFrame", string.Empty); }
			set { this.SetValue("TargetFrame", value); }
		}

		/// <summary>The tooltip of the item.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string ToolTip
		{
			get { return this.GetValue("ToolTip", string.Empty); }
			set { this.SetValue("ToolTip", value); }
		}

		/// <summary>Whether the end user may select the item.</summary>
		[DefaultValue(true), NotifyParentProperty(true)]
		public bool Enabled
		{
			get { return this.GetValue("Enabled", true); }
			set { this.SetValue("Enabled", value); }
		}

		/// <summary>The horizontal alignment of the item; "" takes the group's.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string Align
		{
			get { return this.GetValue("Align", string.Empty); }
			set { this.SetValue("Align", value); }
		}

		/// <summary>The style of the item.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public Style DefaultStyle { get { return this.defaultStyle; } }
		/// <summary>The style of the item under the mouse.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public Style HoverStyle { get { return this.hoverStyle; } }
		/// <summary>The style of the item while it is selected.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public Style SelectedStyle { get { return this.selectedStyle; } }

		/// <summary>True when <see cref="DefaultStyle"/> has a property set.</summary>
		public bool HasDefaultStyle() { return !this.defaultStyle.IsEmpty; }
		/// <summary>True when <see cref="HoverStyle"/> has a property set.</summary>
		public bool HasHoverStyle() { return !this.hoverStyle.IsEmpty; }
		/// <summary>True when <see cref="SelectedStyle"/> has a property set.</summary>
		public bool HasSelectedStyle() { return !this.selectedStyle.IsEmpty; }

		/// <summary>Marks every value of the item as changed, so an item added at run time is saved whole.</summary>
		internal void SetDirty()
		{
			this.ViewState.SetDirty(true);
			this.labels.SetDirty();
			this.images.SetDirty();
			ListbarState.SetDirty(this.defaultStyle, this.hoverStyle, this.selectedStyle);
		}

		/// <summary>The item's text, for the designers' lists.</summary>
		public override string ToString()
		{
			return this.Text;
		}
	}

	/// <summary>
	/// The items of a group. Reading an index outside the collection gives null.
	/// </summary>
	public class Items : WebObjectsCollectionBase
	{
		internal Group ownerGroup;

		/// <summary>Creates a collection that belongs to no group.</summary>
		public Items()
		{
		}

		internal Items(Group ownerGroup)
		{
			this.ownerGroup = ownerGroup;
		}

		/// <summary>The item at the index; null outside the collection.</summary>
		public Item this[int index]
		{
			get { return index >= 0 && index < this.Count ? (Item)this.InnerList[index] : null; }
		}

		/// <summary>Adds the item at the end and returns its index.</summary>
		public int Add(Item item) { return this.List.Add(item); }
		/// <summary>Inserts the item at the index.</summary>
		public void Insert(int index, Item item) { this.List.Insert(index, item); }
		/// <summary>Removes the item.</summary>
		public void Remove(Item item) { this.List.Remove(item); }
		/// <summary>Removes the item at the index.</summary>
		public void RemoveAt(int index) { this.List.RemoveAt(index); }
		/// <summary>Removes every item.</summary>
		public void Clear() { this.List.Clear(); }
		/// <summary>The index of the item; -1 when it is not in the collection.</summary>
		public int IndexOf(Item item) { return this.InnerList.IndexOf(item); }
		/// <summary>The index of the item; -1 when it is not in the collection.</summary>
		public int index(Item item) { return this.InnerList.IndexOf(item); }

		/// <summary>Makes a new item while view state is loaded.</summary>
		public override WebObjectBase CreateObjectType(int index)
		{
			return new Item();
		}

		/// <summary>Hands the collection to the added item.</summary>
		protected override void OnInsertComplete(int index, WebObjectBase webObject)
		{
			((Item)webObject).ownerItems = this;
			if (((IStateManager)this).IsTrackingViewState)
				((Item)webObject).SetDirty();
		}

		/// <summary>Detaches the removed item.</summary>
		protected override void OnRemoveComplete(int index, object webObject)
		{
			((Item)webObject).ownerItems = null;
		}
	}

	/// <summary>
	/// The alternate texts of an item's image and selected image.
	/// </summary>
	public class ItemImages : WebObjectBase
	{
		private readonly SimpleImage defaultImage = new SimpleImage();
		private readonly SimpleImage selectedImage = new SimpleImage();

		/// <summary>Creates the images.</summary>
		public ItemImages()
		{
			this.SetSubObject("DefaultImage", this.defaultImage);
			this.SetSubObject("SelectedImage", this.selectedImage);
		}

		/// <summary>The item's image.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public SimpleImage DefaultImage { get { return this.defaultImage; } }

		/// <summary>The item's image while it is selected.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public SimpleImage SelectedImage { get { return this.selectedImage; } }

		internal void SetDirty()
		{
			foreach (SimpleImage image in new SimpleImage[] { this.defaultImage, this.selectedImage })
				if (image.AlternateText.Length > 0)
					image.AlternateText = image.AlternateText;
		}
	}

	/// <summary>
	/// The texts an item gives to screen readers.
	/// </summary>
	public class ItemLabels : WebObjectBase
	{
		/// <summary>The text read while the item is selected; "" takes the default text.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string Selected
		{
			get { return this.GetValue("Selected", string.Empty); }
			set { this.SetValue("Selected", value ?? string.Empty); }
		}

		internal void SetDirty()
		{
			this.ViewState.SetDirty(true);
		}
	}
}
