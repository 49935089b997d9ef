using System.Web.UI;

[assembly: WebResource(Infragistics.WebUI.UltraWebListbar.UltraWebListbar.IMG_Expanded, "image/gif")]
[assembly: WebResource(Infragistics.WebUI.UltraWebListbar.UltraWebListbar.IMG_Collapsed, "image/gif")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Pelvalio.Tests")]

namespace Infragistics.WebUI.UltraWebListbar
{
	/// <summary>How the groups are laid out.</summary>
	public enum ViewType
	{
		/// <summary>Group buttons; the selected group's items fill the space between them.</summary>
		Listbar,
		/// <summary>Group headers that each expand and collapse their items.</summary>
		ExplorerBar,
	}

	/// <summary>Whether the control scrolls with the page.</summary>
	public enum KeepInView
	{
		/// <summary>The control stays where the page puts it.</summary>
		No,
		/// <summary>The control is kept in the visible part of the window.</summary>
		Always,
	}

	/// <summary>The effect used when a group expands or collapses.</summary>
	public enum ExpandEffect
	{
		/// <summary>The group slides open and shut.</summary>
		Slide,
		/// <summary>The group opens and shuts at once.</summary>
		None,
	}

	/// <summary>Which click on a group header expands or collapses the group.</summary>
	public enum HeaderClickAction
	{
		/// <summary>A double click.</summary>
		ExpandOnDoubleClick,
		/// <summary>A single click.</summary>
		ExpandOnClick,
	}

	/// <summary>The placement of an item's image relative to its text.</summary>
	public enum ImageTextAlign
	{
		/// <summary>Taken from the group or the control.</summary>
		NotSet,
		/// <summary>Top.</summary>
		Top,
		/// <summary>Middle.</summary>
		Middle,
		/// <summary>Bottom.</summary>
		Bottom,
		/// <summary>Absolute middle.</summary>
		AbsMiddle,
		/// <summary>Absolute bottom.</summary>
		AbsBottom,
	}

	/// <summary>How the selected item is shown.</summary>
	public enum ItemSelectionStyle
	{
		/// <summary>Taken from the control.</summary>
		NotSet,
		/// <summary>The whole item takes the selected style.</summary>
		FullRowSelection,
		/// <summary>Only the item's image takes the selected style.</summary>
		IconOnlySelection,
	}

	/// <summary>How an item's image or bullet is drawn.</summary>
	public enum ItemIconStyle
	{
		/// <summary>Taken from the group or the control.</summary>
		NotSet,
		/// <summary>A large image above the text.</summary>
		Large,
		/// <summary>A small image beside the text.</summary>
		Small,
		/// <summary>A small image with the text in a cell beside it.</summary>
		SmallWithInsetText,
		/// <summary>A disc bullet.</summary>
		Disk,
		/// <summary>A circle bullet.</summary>
		Circle,
		/// <summary>A square bullet.</summary>
		Square,
	}

	/// <summary>Whether the end user may drag groups to another position.</summary>
	public enum AllowGroupMoving
	{
		/// <summary>Groups stay in place.</summary>
		None,
		/// <summary>Groups are dragged by their headers.</summary>
		DragAndDrop,
	}

	/// <summary>The browsers the listbar renders for.</summary>
	public enum BrowserTarget
	{
		/// <summary>Chosen from the requesting browser.</summary>
		Auto,
		/// <summary>Full client script and DHTML.</summary>
		UpLevel,
		/// <summary>Plain HTML that posts back for every change.</summary>
		DownLevel,
	}

	/// <summary>A change posted back from the client: none yet, on or off.</summary>
	internal enum PostChange
	{
		NotSet,
		On,
		Off,
	}
}
