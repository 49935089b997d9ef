using System;
using System.ComponentModel;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.WebControls;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// The grid's pager: with <see cref="AllowPaging"/> the grid shows the <see cref="PageSize"/>
	/// rows of page <see cref="CurrentPageIndex"/> (1-based) and links to the other pages.
	/// </summary>
	public class Pager : GridObject
	{
		internal UltraWebGrid grid { get { UltraGridLayout layout = this.Owner as UltraGridLayout; return layout == null ? null : layout.grid; } }

		/// <summary>Creates a pager with paging off.</summary>
		public Pager()
		{
		}

		/// <summary>Whether rows are shown a page at a time.</summary>
		[DefaultValue(false), NotifyParentProperty(true)]
		public bool AllowPaging { get { return Get(false); } set { Set(value); } }
		/// <summary>Whether the application loads each page's rows itself and sets <see cref="PageCount"/>.</summary>
		[DefaultValue(false), NotifyParentProperty(true)]
		public bool AllowCustomPaging { get { return Get(false); } set { Set(value); } }
		/// <summary>Rows a page holds.</summary>
		[DefaultValue(10), NotifyParentProperty(true)]
		public int PageSize { get { return Get(10); } set { Set(value); } }
		/// <summary>The page shown, from 1.</summary>
		[DefaultValue(1), NotifyParentProperty(true)]
		public int CurrentPageIndex { get { return Get(1); } set { Set(value); } }

		/// <summary>
		/// The number of pages: the one set with custom paging, else the grid's rows over the page size.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int PageCount
		{
			get
			{
				if (this.AllowCustomPaging)
					return Get(1);
				int rows = this.grid == null ? 0 : this.grid.Rows.Count;
				int size = Math.Max(1, this.PageSize);
				return Math.Max(1, (rows + size - 1) / size);
			}
			set { Set(value); }
		}

		/// <summary>The combo whose drop-down grid this pager pages; null for a plain grid.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object Combo { get; set; }

		/// <summary>How the pager is aligned.</summary>
		[DefaultValue(PagerAlignment.Left), NotifyParentProperty(true)]
		public PagerAlignment Alignment { get { return Get(PagerAlignment.Left); } set { Set(value); } }
		/// <summary>Where the pager shows.</summary>
		[DefaultValue(PagerAppearance.Bottom), NotifyParentProperty(true)]
		public PagerAppearance PagerAppearance { get { return Get(PagerAppearance.Bottom); } set { Set(value); } }
		/// <summary>How the pager names its pages.</summary>
		[DefaultValue(PagerStyleMode.Numeric), NotifyParentProperty(true)]
		public PagerStyleMode StyleMode { get { return Get(PagerStyleMode.Numeric); } set { Set(value); } }
		/// <summary>Text of the link to the next page.</summary>
		[DefaultValue("Next"), NotifyParentProperty(true)]
		public string NextText { get { return Get("Next"); } set { Set(value); } }
		/// <summary>Text of the link to the previous page.</summary>
		[DefaultValue("Prev"), NotifyParentProperty(true)]
		public string PrevText { get { return Get("Prev"); } set { Set(value); } }
		/// <summary>The pager's style.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public GridItemStyle Style { get { return Sub<GridItemStyle>(); } }

		/// <summary>Takes the settings of another pager; the combo stays.</summary>
		public void CopyFrom(Pager source)
		{
			if (source == null || source == this)
				return;
			foreach (string name in new string[] { "AllowPaging", "AllowCustomPaging", "PageSize", "CurrentPageIndex", "Alignment", "PagerAppearance", "StyleMode", "NextText", "PrevText" })
				this.SetValue(name, source.GetValue(name, (object)null));
			if (source.AllowCustomPaging)
				this.PageCount = source.PageCount;
			this.Style.CopyFrom(source.Style);
		}
	}

	/// <summary>The caption of a column's header.</summary>
	public class ColumnHeader : GridObject
	{
		/// <summary>Creates a header with no caption.</summary>
		public ColumnHeader()
		{
		}

		/// <summary>The text the header shows.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string Caption { get { return Get(""); } set { Set(value); } }
		/// <summary>The header's tool tip.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string Title { get { return Get(""); } set { Set(value); } }
	}

	/// <summary>A box beside the grid: its prompt, the lines joining its items and its style.</summary>
	public abstract class GridBox : GridObject
	{
		/// <summary>The box's prompt.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string Prompt { get { return Get(""); } set { Set(value); } }
		/// <summary>Color of the lines joining the items.</summary>
		[DefaultValue(typeof(Color), ""), NotifyParentProperty(true)]
		public Color ButtonConnectorColor { get { return Get(Color.Empty); } set { Set(value); } }
		/// <summary>Style of the lines joining the items.</summary>
		[DefaultValue(BorderStyle.NotSet), NotifyParentProperty(true)]
		public BorderStyle ButtonConnectorStyle { get { return Get(BorderStyle.NotSet); } set { Set(value); } }
		/// <summary>The box's style.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public GridItemStyle Style { get { return Sub<GridItemStyle>(); } }
	}

	/// <summary>The box of buttons that add rows to each band.</summary>
	public class AddNewBox : GridBox
	{
		/// <summary>Whether the box is hidden.</summary>
		[DefaultValue(true), NotifyParentProperty(true)]
		public bool Hidden { get { return Get(true); } set { Set(value); } }
		/// <summary>Where the box sits.</summary>
		[DefaultValue(BoxLocation.Bottom), NotifyParentProperty(true)]
		public BoxLocation Location { get { return Get(BoxLocation.Bottom); } set { Set(value); } }
		/// <summary>How the box shows.</summary>
		[DefaultValue(AddNewBoxView.Full), NotifyParentProperty(true)]
		public AddNewBoxView View { get { return Get(AddNewBoxView.Full); } set { Set(value); } }
		/// <summary>The buttons' style.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public GridItemStyle ButtonStyle { get { return Sub<GridItemStyle>(); } }
	}

	/// <summary>The box into which columns are dragged to group rows by them.</summary>
	public class GroupByBox : GridBox
	{
		/// <summary>Whether the box is hidden.</summary>
		[DefaultValue(false), NotifyParentProperty(true)]
		public bool Hidden { get { return Get(false); } set { Set(value); } }
		/// <summary>Where the box sits.</summary>
		[DefaultValue(BoxLocation.Top), NotifyParentProperty(true)]
		public BoxLocation Location { get { return Get(BoxLocation.Top); } set { Set(value); } }
		/// <summary>The style of the band labels.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public GridItemStyle BandLabelStyle { get { return Sub<GridItemStyle>(); } }
	}

	/// <summary>How the active cell or row is marked.</summary>
	public class ActivationObject : GridObject
	{
		/// <summary>Whether a cell or row may be active.</summary>
		[DefaultValue(true), NotifyParentProperty(true)]
		public bool AllowActivation { get { return Get(true); } set { Set(value); } }
		/// <summary>Color of the active border.</summary>
		[DefaultValue(typeof(Color), ""), NotifyParentProperty(true)]
		public Color BorderColor { get { return Get(Color.Empty); } set { Set(value); } }
		/// <summary>Style of the active border.</summary>
		[DefaultValue(BorderStyle.NotSet), NotifyParentProperty(true)]
		public BorderStyle BorderStyle { get { return Get(BorderStyle.NotSet); } set { Set(value); } }
		/// <summary>Width of the active border.</summary>
		[DefaultValue(typeof(Unit), ""), NotifyParentProperty(true)]
		public Unit BorderWidth { get { return Get(Unit.Empty); } set { Set(value); } }
	}

	/// <summary>The add-new row of a band.</summary>
	public class AddNewRowOptions : GridObject
	{
		/// <summary>Whether the add-new row shows.</summary>
		[DefaultValue(AddNewRowVisible.No), NotifyParentProperty(true)]
		public AddNewRowVisible Visible { get { return Get(AddNewRowVisible.No); } set { Set(value); } }
		/// <summary>The row's style.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public GridItemStyle Style { get { return Sub<GridItemStyle>(); } }
	}

	/// <summary>The styles of the column filters.</summary>
	public class FilterOptions : GridObject
	{
		/// <summary>The filter drop-down's style.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public GridItemStyle FilterDropDownStyle { get { return Sub<GridItemStyle>(); } }
		/// <summary>The style of the rows a filter matches.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public GridItemStyle FilterHighlightRowStyle { get { return Sub<GridItemStyle>(); } }
	}

	/// <summary>An entry of a value list.</summary>
	public class ValueListItem : GridObject
	{
		/// <summary>Creates an empty entry.</summary>
		public ValueListItem()
		{
		}

		/// <summary>The value the entry stands for.</summary>
		[DefaultValue(null), NotifyParentProperty(true)]
		public object DataValue { get { return Get<object>(null); } set { Set(value); } }
		/// <summary>The text the entry shows.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string DisplayText { get { return Get(""); } set { Set(value); } }
		/// <summary>The entry's key.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string Key { get { return Get(""); } set { Set(value); } }
		/// <summary>Any object the application keeps with the entry; not saved.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object Tag { get; set; }
	}

	/// <summary>The entries of a value list.</summary>
	public class ValueListItemsCollection : GridCollection<ValueListItem>
	{
	}

	/// <summary>The values a column's cells may take, each with the text shown for it.</summary>
	public class ValueList : GridObject
	{
		/// <summary>The text shown when no value is chosen.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string Prompt { get { return Get(""); } set { Set(value); } }
		/// <summary>The table of the data source the list is filled from.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string DataMember { get { return Get(""); } set { Set(value); } }
		/// <summary>The field whose text the entries show.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string DisplayMember { get { return Get(""); } set { Set(value); } }
		/// <summary>The field whose value the entries stand for.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string ValueMember { get { return Get(""); } set { Set(value); } }
		/// <summary>What the list shows.</summary>
		[DefaultValue(ValueListDisplayStyle.Default), NotifyParentProperty(true)]
		public ValueListDisplayStyle DisplayStyle { get { return Get(ValueListDisplayStyle.Default); } set { Set(value); } }
		/// <summary>The list's key.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string Key { get { return Get(""); } set { Set(value); } }
		/// <summary>The list's style.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public GridItemStyle Style { get { return Sub<GridItemStyle>(); } }
		/// <summary>The entries.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ValueListItemsCollection ValueListItems { get { return Sub<ValueListItemsCollection>(); } }
	}

	/// <summary>A validator that checks a column's cells, named by its ID.</summary>
	public class ValidatorItem : GridObject
	{
		/// <summary>Creates an item naming no validator.</summary>
		public ValidatorItem()
		{
		}

		/// <summary>The validator's ID.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string Value { get { return Get(""); } set { Set(value); } }
	}

	/// <summary>The validators of a column.</summary>
	public class ValidatorItemsCollection : GridCollection<ValidatorItem>
	{
	}

	/// <summary>The image file names of the grid, under <see cref="ImageDirectory"/>.</summary>
	public class ImageUrls : GridObject
	{
		/// <summary>The folder of the images.</summary>
		[DefaultValue(""), NotifyParentProperty(true)] public string ImageDirectory { get { return Get(""); } set { Set(value); } }
		/// <summary>A blank image.</summary>
		[DefaultValue(""), NotifyParentProperty(true)] public string BlankImage { get { return Get(""); } set { Set(value); } }
		/// <summary>The collapse indicator.</summary>
		[DefaultValue(""), NotifyParentProperty(true)] public string CollapseImage { get { return Get(""); } set { Set(value); } }
		/// <summary>The selector of the row being edited.</summary>
		[DefaultValue(""), NotifyParentProperty(true)] public string CurrentEditRowImage { get { return Get(""); } set { Set(value); } }
		/// <summary>The selector of the active row.</summary>
		[DefaultValue(""), NotifyParentProperty(true)] public string CurrentRowImage { get { return Get(""); } set { Set(value); } }
		/// <summary>The expand indicator.</summary>
		[DefaultValue(""), NotifyParentProperty(true)] public string ExpandImage { get { return Get(""); } set { Set(value); } }
		/// <summary>The grid's corner.</summary>
		[DefaultValue(""), NotifyParentProperty(true)] public string GridCornerImage { get { return Get(""); } set { Set(value); } }
		/// <summary>The group-by button.</summary>
		[DefaultValue(""), NotifyParentProperty(true)] public string GroupByImage { get { return Get(""); } set { Set(value); } }
		/// <summary>The group-by down arrow.</summary>
		[DefaultValue(""), NotifyParentProperty(true)] public string GroupDownArrow { get { return Get(""); } set { Set(value); } }
		/// <summary>The group-by up arrow.</summary>
		[DefaultValue(""), NotifyParentProperty(true)] public string GroupUpArrow { get { return Get(""); } set { Set(value); } }
		/// <summary>The selector of the add-new row.</summary>
		[DefaultValue(""), NotifyParentProperty(true)] public string NewRowImage { get { return Get(""); } set { Set(value); } }
		/// <summary>A blank row label.</summary>
		[DefaultValue(""), NotifyParentProperty(true)] public string RowLabelBlankImage { get { return Get(""); } set { Set(value); } }
		/// <summary>The ascending sort indicator.</summary>
		[DefaultValue(""), NotifyParentProperty(true)] public string SortAscending { get { return Get(""); } set { Set(value); } }
		/// <summary>The descending sort indicator.</summary>
		[DefaultValue(""), NotifyParentProperty(true)] public string SortDescending { get { return Get(""); } set { Set(value); } }
		/// <summary>The ungroup button.</summary>
		[DefaultValue(""), NotifyParentProperty(true)] public string UnGroupByImage { get { return Get(""); } set { Set(value); } }
	}

	/// <summary>The images of the grid, each with its URL and alternate text, under <see cref="ImageDirectory"/>.</summary>
	public class ImageUrlsEx : GridObject
	{
		/// <summary>The folder of the images.</summary>
		[DefaultValue(""), NotifyParentProperty(true)] public string ImageDirectory { get { return Get(""); } set { Set(value); } }
		/// <summary>The BlankImage image.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public SimpleImage BlankImage { get { return Sub<SimpleImage>(); } }
		internal bool ShouldSerializeBlankImage() { return BlankImage.ShouldSerialize(); }
		/// <summary>The CollapseImage image.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public SimpleImage CollapseImage { get { return Sub<SimpleImage>(); } }
		internal bool ShouldSerializeCollapseImage() { return CollapseImage.ShouldSerialize(); }
		/// <summary>The CurrentEditRowImage image.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public SimpleImage CurrentEditRowImage { get { return Sub<SimpleImage>(); } }
		internal bool ShouldSerializeCurrentEditRowImage() { return CurrentEditRowImage.ShouldSerialize(); }
		/// <summary>The CurrentRowImage image.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public SimpleImage CurrentRowImage { get { return Sub<SimpleImage>(); } }
		internal bool ShouldSerializeCurrentRowImage() { return CurrentRowImage.ShouldSerialize(); }
		/// <summary>The ExpandImage image.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public SimpleImage ExpandImage { get { return Sub<SimpleImage>(); } }
		internal bool ShouldSerializeExpandImage() { return ExpandImage.ShouldSerialize(); }
		/// <summary>The GridCornerImage image.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public SimpleImage GridCornerImage { get { return Sub<SimpleImage>(); } }
		internal bool ShouldSerializeGridCornerImage() { return GridCornerImage.ShouldSerialize(); }
		/// <summary>The GroupByImage image.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public SimpleImage GroupByImage { get { return Sub<SimpleImage>(); } }
		internal bool ShouldSerializeGroupByImage() { return GroupByImage.ShouldSerialize(); }
		/// <summary>The GroupDownArrow image.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public SimpleImage GroupDownArrow { get { return Sub<SimpleImage>(); } }
		internal bool ShouldSerializeGroupDownArrow() { return GroupDownArrow.ShouldSerialize(); }
		/// <summary>The GroupUpArrow image.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public SimpleImage GroupUpArrow { get { return Sub<SimpleImage>(); } }
		internal bool ShouldSerializeGroupUpArrow() { return GroupUpArrow.ShouldSerialize(); }
		/// <summary>The NewRowImage image.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public SimpleImage NewRowImage { get { return Sub<SimpleImage>(); } }
		internal bool ShouldSerializeNewRowImage() { return NewRowImage.ShouldSerialize(); }
		/// <summary>The RowLabelBlankImage image.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public SimpleImage RowLabelBlankImage { get { return Sub<SimpleImage>(); } }
		internal bool ShouldSerializeRowLabelBlankImage() { return RowLabelBlankImage.ShouldSerialize(); }
		/// <summary>The SortAscending image.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public SimpleImage SortAscending { get { return Sub<SimpleImage>(); } }
		internal bool ShouldSerializeSortAscending() { return SortAscending.ShouldSerialize(); }
		/// <summary>The SortDescending image.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public SimpleImage SortDescending { get { return Sub<SimpleImage>(); } }
		internal bool ShouldSerializeSortDescending() { return SortDescending.ShouldSerialize(); }
		/// <summary>The UnGroupByImage image.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public SimpleImage UnGroupByImage { get { return Sub<SimpleImage>(); } }
		internal bool ShouldSerializeUnGroupByImage() { return UnGroupByImage.ShouldSerialize(); }
	}
}
