namespace Infragistics.WebUI.UltraWebNavigator
{
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Web.UI;
	using Infragistics.WebUI.WebControls;

	/// <summary>
	/// An item of an <see cref="UltraWebMenu"/>: its text and link, images, check box and the
	/// items of its submenu.
	/// </summary>
	public class Item : NavigatorItemBase
	{
		private Items items;
		private ItemImages images;

		/// <summary>Creates an item with nothing set.</summary>
		public Item()
		{
		}

		/// <summary>The items of the item's submenu.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Browsable(false)]
		public Items Items { get { return this.items ?? (this.items = new Items(this)); } }

		/// <summary>The item that holds this one in its submenu; null on the top level.</summary>
		[Browsable(false)]
		public Item Owner { get { Items list = this.parentList as Items; return list == null ? null : list.OwnerItem; } }

		/// <summary>The key that selects the item with Alt.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string AccessKey { get { return Get("AccessKey", string.Empty); } set { Set("AccessKey", value); } }

		/// <summary>True makes the item a separator line; it shows no text.</summary>
		[DefaultValue(false), NotifyParentProperty(true)]
		public bool Separator { get { return Get("Separator", false); } set { Set("Separator", value); } }

		/// <summary>The item's image: the URL of <see cref="ItemImages.DefaultImage"/>.</summary>
		[DefaultValue(""), UrlProperty, NotifyParentProperty(true), Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor))]
		public string ImageUrl { get { return this.Images.DefaultImage.Url; } set { this.Images.DefaultImage.Url = value; } }

		/// <summary>The image under the pointer: the URL of <see cref="ItemImages.HoverImage"/>.</summary>
		[DefaultValue(""), UrlProperty, NotifyParentProperty(true), Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor))]
		public string HoverImageUrl { get { return this.Images.HoverImage.Url; } set { this.Images.HoverImage.Url = value; } }

		/// <summary>The item's images.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public ItemImages Images { get { return this.images ?? (this.images = new ItemImages()); } }

		internal override NavigatorItemBase ParentItem { get { return this.Owner; } }
		internal override NavigatorCollectionBase Children { get { return this.Items; } }
		internal override SimpleImage[] ImageList { get { return new SimpleImage[] { this.Images.DefaultImage, this.Images.HoverImage }; } }

		/// <summary>The menu the item belongs to, or null.</summary>
		internal UltraWebMenu Menu
		{
			get
			{
				Item top = this;
				while (top.Owner != null)
					top = top.Owner;
				Items list = top.parentList as Items;
				return list == null ? null : list.Menu;
			}
		}
	}

	/// <summary>
	/// The images of an <see cref="Item"/>.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ItemImages
	{
		private readonly SimpleImage defaultImage = new SimpleImage(null, true);
		private readonly SimpleImage hoverImage = new SimpleImage(null, true);

		/// <summary>The image shown with the item.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public SimpleImage DefaultImage { get { return this.defaultImage; } }

		/// <summary>The image shown while the pointer is over the item.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public SimpleImage HoverImage { get { return this.hoverImage; } }

		/// <summary>Empty, so the designer shows no text for the images.</summary>
		public override string ToString()
		{
			return string.Empty;
		}
	}

	/// <summary>
	/// The items of a menu or of an item's submenu.
	/// </summary>
	public class Items : NavigatorCollection<Item>
	{
		private readonly Item ownerItem;
		private readonly UltraWebMenu menu;

		internal Items(Item ownerItem)
		{
			this.ownerItem = ownerItem;
		}

		internal Items(UltraWebMenu menu)
		{
			this.menu = menu;
		}

		internal Item OwnerItem { get { return this.ownerItem; } }
		internal UltraWebMenu Menu { get { return this.menu; } }
	}
}
