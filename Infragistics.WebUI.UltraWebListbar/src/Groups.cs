using System;
using System.Collections;
using System.ComponentModel;
using System.Web.UI;
using Infragistics.WebUI.Shared;
using Style = Infragistics.WebUI.Shared.Style;

namespace Infragistics.WebUI.UltraWebListbar
{
	/// <summary>
	/// A group of the listbar: a header (or button) with its text and images, and the
	/// <see cref="Items"/> or the template shown below it.
	/// </summary>
	[ParseChildren(true)]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Group : WebObjectBase
	{
		private readonly Items items;
		private readonly HeaderAppearance headerAppearance = new HeaderAppearance();
		private readonly Style groupStyle = new Style();
		private readonly Style buttonStyle = new Style();
		private readonly Style buttonHoverStyle = new Style();
		private readonly Style buttonSelectedStyle = new Style();
		private readonly Style defaultItemStyle = new Style();
		private readonly Style defaultItemHoverStyle = new Style();
		private readonly Style defaultItemSelectedStyle = new Style();
		private ITemplate template;

		internal Groups ownerGroups;
		internal PostChange postChangeGroupState;
		internal bool needCreateChildControl;
		internal bool templateSetInternally;
		internal UserControl userControl;

		/// <summary>Creates a group with no items.</summary>
		public Group()
		{
			this.items = new Items(this);
			this.SetSubObject("Items", this.items);
			this.SetSubObject("HeaderAppearance", this.headerAppearance);
			this.SetSubObject("GroupStyle", this.groupStyle);
			this.SetSubObject("ButtonStyle", this.buttonStyle);
			this.SetSubObject("ButtonHoverStyle", this.buttonHoverStyle);
			this.SetSubObject("ButtonSelectedStyle", this.buttonSelectedStyle);
			this.SetSubObject("DefaultItemStyle", this.defaultItemStyle);
			this.SetSubObject("DefaultItemHoverStyle", this.defaultItemHoverStyle);
			this.SetSubObject("DefaultItemSelectedStyle", this.defaultItemSelectedStyle);
		}

		/// <summary>The listbar the group belongs to; null while it is in no listbar.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraWebListbar Control
		{
			get { return this.ownerGroups == null ? null : this.ownerGroups.Control; }
		}

		/// <summary>The position of the group in its collection; -1 while it is in none.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int Index
		{
			get { return this.ownerGroups == null ? -1 : this.ownerGroups.IndexOf(this); }
		}

		/// <summary>The id of the group's element: "Group_" and its index.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string ID
		{
			get { return "Group_" + this.Index; }
		}

		/// <summary>The items of the group.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Items Items
		{
			get { return this.items; }
		}

		/// <summary>A value that identifies the group in code.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string Key
		{
			get { return this.GetValue("Key", string.Empty); }
			set { this.SetValue("Key", value); }
		}

		/// <summary>The text (HTML) of the group's header.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string Text
		{
			get { return this.GetValue("Text", string.Empty); }
			set { this.SetValue("Text", value); }
		}

		/// <summary>Whether the end user may select the group and its items.</summary>
		[DefaultValue(true), NotifyParentProperty(true)]
		public bool Enabled
		{
			get { return this.GetValue("Enabled", true); }
			set { this.SetValue("Enabled", value); }
		}

		/// <summary>
		/// Whether the group shows its items (explorer bar). A change posted back by the client is
		/// remembered, so the listbar raises GroupExpanded or GroupCollapsed for it.
		/// </summary>
		[DefaultValue(true), NotifyParentProperty(true)]
		public bool Expanded
		{
			get { return this.GetValue("Expanded", true); }
			set
			{
				UltraWebListbar listbar = this.Control;
				if (listbar != null && listbar.postChangeValidate == PostChange.On && value != this.Expanded)
				{
					this.postChangeGroupState = value ? PostChange.On : PostChange.Off;
					listbar.postChangeGroupState = PostChange.On;
				}
				this.SetValue("Expanded", value);
			}
		}

		/// <summary>The position the end user moved the group to; -1 keeps its index.</summary>
		[Browsable(false), DefaultValue(-1)]
		public int VisibleIndex
		{
			get { return this.GetValue("VisibleIndex", -1); }
			set { this.SetValue("VisibleIndex", value); }
		}

		/// <summary>The content shown in place of items while the group has none.</summary>
		[Browsable(false), DefaultValue(null)]
		[PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(TemplateGroup))]
		public ITemplate Template
		{
			get { return this.template; }
			set
			{
				this.template = value;
				this.needCreateChildControl = value != null;
			}
		}

		/// <summary>The user control (.ascx) loaded as the group's template.</summary>
		[DefaultValue(""), NotifyParentProperty(true), UrlProperty]
		public string UserControlUrl
		{
			get { return this.GetValue("UserControlUrl", string.Empty); }
			set
			{
				this.SetValue("UserControlUrl", value);
				this.needCreateChildControl = value != null && value.Length > 0;
			}
		}

		/// <summary>The user control loaded from <see cref="UserControlUrl"/>, once it is.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UserControl UserControl
		{
			get { return this.userControl; }
		}

		/// <summary>The horizontal alignment of the items ("Left", "Center", "Right").</summary>
		[DefaultValue("Center"), NotifyParentProperty(true)]
		public string ItemAlign
		{
			get { return this.GetValue("ItemAlign", "Center"); }
			set { this.SetValue("ItemAlign", value); }
		}

		/// <summary>The icon style of the group's items; NotSet takes the listbar's.</summary>
		[DefaultValue(ItemIconStyle.NotSet), NotifyParentProperty(true)]
		public ItemIconStyle ItemIconStyle
		{
			get { return this.GetValue("ItemIconStyle", ItemIconStyle.NotSet); }
			set { this.SetValue("ItemIconStyle", value); }
		}

		/// <summary>How the group's selected item is shown; NotSet takes the listbar's.</summary>
		[DefaultValue(ItemSelectionStyle.NotSet), NotifyParentProperty(true)]
		public ItemSelectionStyle ItemSelectionStyle
		{
			get { return this.GetValue("ItemSelectionStyle", ItemSelectionStyle.NotSet); }
			set { this.SetValue("ItemSelectionStyle", value); }
		}

		/// <summary>The placement of the items' images; NotSet takes the listbar's.</summary>
		[DefaultValue(ImageTextAlign.NotSet), NotifyParentProperty(true)]
		public ImageTextAlign ImageTextAlign
		{
			get { return this.GetValue("ImageTextAlign", ImageTextAlign.NotSet); }
			set { this.SetValue("ImageTextAlign", value); }
		}

		/// <summary>The look of the group's header (explorer bar).</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public HeaderAppearance HeaderAppearance
		{
			get { return this.headerAppearance; }
		}

		/// <summary>The style of the area that holds the items.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public Style GroupStyle { get { return this.groupStyle; } }
		/// <summary>The style of the group's button (listbar).</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public Style ButtonStyle { get { return this.buttonStyle; } }
		/// <summary>The style of the group's button under the mouse.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public Style ButtonHoverStyle { get { return this.buttonHoverStyle; } }
		/// <summary>The style of the button of the selected group.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public Style ButtonSelectedStyle { get { return this.buttonSelectedStyle; } }
		/// <summary>The style of the group's items.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public Style DefaultItemStyle { get { return this.defaultItemStyle; } }
		/// <summary>The style of the group's item under the mouse.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public Style DefaultItemHoverStyle { get { return this.defaultItemHoverStyle; } }
		/// <summary>The style of the group's selected item.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public Style DefaultItemSelectedStyle { get { return this.defaultItemSelectedStyle; } }

		/// <summary>True when <see cref="GroupStyle"/> has a property set.</summary>
		public bool HasGroupStyle() { return !this.groupStyle.IsEmpty; }
		/// <summary>True when <see cref="ButtonStyle"/> has a property set.</summary>
		public bool HasButtonStyle() { return !this.buttonStyle.IsEmpty; }
		/// <summary>True when <see cref="ButtonHoverStyle"/> has a property set.</summary>
		public bool HasButtonHoverStyle() { return !this.buttonHoverStyle.IsEmpty; }
		/// <summary>True when <see cref="ButtonSelectedStyle"/> has a property set.</summary>
		public bool HasButtonSelectedStyle() { return !this.buttonSelectedStyle.IsEmpty; }
		/// <summary>True when <see cref="DefaultItemStyle"/> has a property set.</summary>
		public bool HasDefaultItemStyle() { return !this.defaultItemStyle.IsEmpty; }
		/// <summary>True when <see cref="DefaultItemHoverStyle"/> has a property set.</summary>
		public bool HasDefaultItemHoverStyle() { return !this.defaultItemHoverStyle.IsEmpty; }
		/// <summary>True when <see cref="DefaultItemSelectedStyle"/> has a property set.</summary>
		public bool HasDefaultItemSelectedStyle() { return !this.defaultItemSelectedStyle.IsEmpty; }

		/// <summary>
		/// Marks every value of the group and its parts as changed, so a group added while view
		/// state is tracked is saved whole.
		/// </summary>
		internal void SetDirty()
		{
			this.ViewState.SetDirty(true);
			this.headerAppearance.SetDirty();
			ListbarState.SetDirty(this.groupStyle, this.buttonStyle, this.buttonHoverStyle, this.buttonSelectedStyle,
				this.defaultItemStyle, this.defaultItemHoverStyle, this.defaultItemSelectedStyle);
			foreach (Item item in this.items)
				item.SetDirty();
		}

		/// <summary>The group's text, for the designers' lists.</summary>
		public override string ToString()
		{
			return this.Text;
		}
	}

	/// <summary>
	/// The groups of a listbar. Reading an index outside the collection gives null.
	/// </summary>
	public class Groups : WebObjectsCollectionBase
	{
		private UltraWebListbar control;

		/// <summary>Creates a collection that belongs to no listbar.</summary>
		public Groups()
		{
		}

		internal Groups(UltraWebListbar control)
		{
			this.control = control;
		}

		/// <summary>The listbar that owns the groups.</summary>
		[Browsable(false)]
		public UltraWebListbar Control
		{
			get { return this.control; }
		}

		/// <summary>The group at the index; null outside the collection.</summary>
		public Group this[int index]
		{
			get { return index >= 0 && index < this.Count ? (Group)this.InnerList[index] : null; }
		}

		/// <summary>Adds the group at the end and returns its index.</summary>
		public int Add(Group group) { return this.List.Add(group); }
		/// <summary>Inserts the group at the index.</summary>
		public void Insert(int index, Group group) { this.List.Insert(index, group); }
		/// <summary>Removes the group.</summary>
		public void Remove(Group group) { this.List.Remove(group); }
		/// <summary>Removes the group at the index.</summary>
		public void RemoveAt(int index) { this.List.RemoveAt(index); }
		/// <summary>Removes every group.</summary>
		public void Clear() { this.List.Clear(); }
		/// <summary>The index of the group; -1 when it is not in the collection.</summary>
		public int IndexOf(Group group) { return this.InnerList.IndexOf(group); }
		/// <summary>The index of the group; -1 when it is not in the collection.</summary>
		public int index(Group group) { return this.InnerList.IndexOf(group); }

		/// <summary>Makes a new group while view state is loaded.</summary>
		public override WebObjectBase CreateObjectType(int index)
		{
			return new Group();
		}

		/// <summary>Hands the collection and the listbar to the added group.</summary>
		protected override void OnInsertComplete(int index, WebObjectBase webObject)
		{
			((Group)webObject).ownerGroups = this;
			if (((IStateManager)this).IsTrackingViewState)
				((Group)webObject).SetDirty();
		}

		/// <summary>Detaches the removed group.</summary>
		protected override void OnRemoveComplete(int index, object webObject)
		{
			((Group)webObject).ownerGroups = null;
		}

		/// <summary>Makes the listbar the owner of the collection and of every group in it.</summary>
		internal void setReferences(UltraWebListbar listbar)
		{
			this.control = listbar;
			foreach (Group group in this.InnerList)
				group.ownerGroups = this;
		}
	}

	internal static class ListbarState
	{
		/// <summary>Sets the set values of each style again, so they are saved as changed.</summary>
		internal static void SetDirty(params Style[] styles)
		{
			foreach (Style style in styles)
			{
				if (style.IsEmpty)
					continue;
				Style copy = new Style();
				copy.CopyFrom(style);
				style.Reset();
				style.CopyFrom(copy);
			}
		}
	}

	/// <summary>
	/// The container a group's <see cref="Group.Template"/> is instantiated in.
	/// </summary>
	[ToolboxItem(false)]
	public class TemplateGroup : System.Web.UI.Control, INamingContainer
	{
		private readonly Group group;

		/// <summary>Creates the container of the group's template.</summary>
		public TemplateGroup(Group group)
		{
			this.group = group;
		}

		/// <summary>The group whose template the container holds.</summary>
		public Group Group
		{
			get { return this.group; }
		}
	}
}
