using System;
using System.ComponentModel;
using System.Web.UI;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.Shared;
using Style = Infragistics.WebUI.Shared.Style;

namespace Infragistics.WebUI.UltraWebListbar
{
	/// <summary>
	/// The look of a group header in each of its states: under the mouse, expanded and collapsed.
	/// </summary>
	public class HeaderAppearance : WebObjectBase
	{
		private readonly HeaderStateAppearance hover = new HeaderStateAppearance();
		private readonly HeaderStateAppearance expanded = new HeaderStateAppearance();
		private readonly HeaderStateAppearance collapsed = new HeaderStateAppearance();

		/// <summary>Creates an appearance with nothing set.</summary>
		public HeaderAppearance()
		{
			this.SetSubObject("HoverAppearance", this.hover);
			this.SetSubObject("ExpandedAppearance", this.expanded);
			this.SetSubObject("CollapsedAppearance", this.collapsed);
		}

		/// <summary>The header under the mouse; unset parts take the expanded look.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public HeaderStateAppearance HoverAppearance { get { return this.hover; } }

		/// <summary>The header of an expanded group.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public HeaderStateAppearance ExpandedAppearance { get { return this.expanded; } }

		/// <summary>The header of a collapsed group; unset parts take the expanded look.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public HeaderStateAppearance CollapsedAppearance { get { return this.collapsed; } }

		internal void SetDirty()
		{
			foreach (HeaderStateAppearance appearance in new HeaderStateAppearance[] { this.hover, this.expanded, this.collapsed })
			{
				appearance.ViewStateSetDirty();
				ListbarState.SetDirty(appearance.Style);
			}
		}
	}

	/// <summary>
	/// The style and images of a group header in one state.
	/// </summary>
	public class HeaderStateAppearance : WebObjectBase
	{
		private readonly Style style = new Style();

		/// <summary>Creates an appearance with nothing set.</summary>
		public HeaderStateAppearance()
		{
			this.SetSubObject("Style", this.style);
		}

		/// <summary>The style of the header.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public Style Style { get { return this.style; } }

		/// <summary>The URL of the header's background image.</summary>
		[DefaultValue(""), NotifyParentProperty(true), UrlProperty]
		public string Image
		{
			get { return this.GetValue("Image", string.Empty); }
			set { this.SetValue("Image", value); }
		}

		/// <summary>The URL of the image in the header's left corner.</summary>
		[DefaultValue(""), NotifyParentProperty(true), UrlProperty]
		public string LeftCornerImage
		{
			get { return this.GetValue("LeftCornerImage", string.Empty); }
			set { this.SetValue("LeftCornerImage", value); }
		}

		/// <summary>The URL of the image in the header's right corner.</summary>
		[DefaultValue(""), NotifyParentProperty(true), UrlProperty]
		public string RightCornerImage
		{
			get { return this.GetValue("RightCornerImage", string.Empty); }
			set { this.SetValue("RightCornerImage", value); }
		}

		/// <summary>The URL of the image that shows whether the group is expanded.</summary>
		[DefaultValue(""), NotifyParentProperty(true), UrlProperty]
		public string ExpansionIndicatorImage
		{
			get { return this.GetValue("ExpansionIndicatorImage", string.Empty); }
			set { this.SetValue("ExpansionIndicatorImage", value); }
		}

		internal void ViewStateSetDirty()
		{
			this.ViewState.SetDirty(true);
		}

		/// <summary>True when the style has a property set.</summary>
		public bool HasStyle() { return !this.style.IsEmpty; }
		/// <summary>True when a background image is set.</summary>
		public bool HasImage() { return this.Image.Length > 0; }
		/// <summary>True when a left corner image is set.</summary>
		public bool HasLeftCorner() { return this.LeftCornerImage.Length > 0; }
		/// <summary>True when a right corner image is set.</summary>
		public bool HasRightCorner() { return this.RightCornerImage.Length > 0; }
		/// <summary>True when an expansion indicator image is set.</summary>
		public bool HasExpansionIndicator() { return this.ExpansionIndicatorImage.Length > 0; }
	}

	/// <summary>
	/// The events that post the page back to the server as soon as they happen. Events not listed
	/// here reach the server with the next postback.
	/// </summary>
	public class AutoPostBack : WebComponentBase
	{
		private bool Get(string key) { object o = this.ViewState[key]; return o != null && (bool)o; }

		/// <summary>Clicking a group button posts back.</summary>
		[DefaultValue(false), NotifyParentProperty(true)]
		public bool GroupClicked { get { return Get("GroupClicked"); } set { this.ViewState["GroupClicked"] = value; } }

		/// <summary>Clicking an item posts back.</summary>
		[DefaultValue(false), NotifyParentProperty(true)]
		public bool ItemClicked { get { return Get("ItemClicked"); } set { this.ViewState["ItemClicked"] = value; } }

		/// <summary>Expanding a group posts back.</summary>
		[DefaultValue(false), NotifyParentProperty(true)]
		public bool GroupExpanded { get { return Get("GroupExpanded"); } set { this.ViewState["GroupExpanded"] = value; } }

		/// <summary>Collapsing a group posts back.</summary>
		[DefaultValue(false), NotifyParentProperty(true)]
		public bool GroupCollapsed { get { return Get("GroupCollapsed"); } set { this.ViewState["GroupCollapsed"] = value; } }

		/// <summary>True when no event is set to post back.</summary>
		public bool IsEmpty()
		{
			return !this.GroupClicked && !this.ItemClicked && !this.GroupExpanded && !this.GroupCollapsed;
		}

		/// <summary>Sets every event back to no postback.</summary>
		public void Reset()
		{
			this.ViewState.Clear();
		}
	}

	/// <summary>
	/// The names of the client-side functions called on the listbar's events.
	/// </summary>
	public class ClientSideEvents : WebComponentBase
	{
		private const string ClientSideEventEditor = "Infragistics.WebUI.Design.ClientSideEventEditor, "
			+ "Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

		internal static readonly string[] Names = {
			"InitializeListbar", "BeforeGroupSelected", "AfterGroupSelected", "BeforeItemSelected", "AfterItemSelected",
			"BeforeGroupExpanded", "AfterGroupExpanded", "BeforeGroupCollapsed", "AfterGroupCollapsed" };

		internal string this[string name]
		{
			get { object o = this.ViewState[name]; return o == null ? string.Empty : (string)o; }
			set { this.ViewState[name] = value; }
		}

		/// <summary>Called once the listbar is made on the client.</summary>
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor)), ClientSideEventArguments("oListbar"), DefaultValue(""), NotifyParentProperty(true)]
		public string InitializeListbar { get { return this["InitializeListbar"]; } set { this["InitializeListbar"] = value; } }
		/// <summary>Called before a group is selected; it may cancel the selection.</summary>
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor)), ClientSideEventArguments("oListbar, oGroup, oEvent"), DefaultValue(""), NotifyParentProperty(true)]
		public string BeforeGroupSelected { get { return this["BeforeGroupSelected"]; } set { this["BeforeGroupSelected"] = value; } }
		/// <summary>Called after a group was selected.</summary>
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor)), ClientSideEventArguments("oListbar, oGroup, oEvent"), DefaultValue(""), NotifyParentProperty(true)]
		public string AfterGroupSelected { get { return this["AfterGroupSelected"]; } set { this["AfterGroupSelected"] = value; } }
		/// <summary>Called before an item is selected; it may cancel the selection.</summary>
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor)), ClientSideEventArguments("oListbar, oItem, oEvent"), DefaultValue(""), NotifyParentProperty(true)]
		public string BeforeItemSelected { get { return this["BeforeItemSelected"]; } set { this["BeforeItemSelected"] = value; } }
		/// <summary>Called after an item was selected.</summary>
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor)), ClientSideEventArguments("oListbar, oItem, oEvent"), DefaultValue(""), NotifyParentProperty(true)]
		public string AfterItemSelected { get { return this["AfterItemSelected"]; } set { this["AfterItemSelected"] = value; } }
		/// <summary>Called before a group expands; it may cancel it.</summary>
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor)), ClientSideEventArguments("oListbar, oGroup, oEvent"), DefaultValue(""), NotifyParentProperty(true)]
		public string BeforeGroupExpanded { get { return this["BeforeGroupExpanded"]; } set { this["BeforeGroupExpanded"] = value; } }
		/// <summary>Called after a group expanded.</summary>
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor)), ClientSideEventArguments("oListbar, oGroup, oEvent"), DefaultValue(""), NotifyParentProperty(true)]
		public string AfterGroupExpanded { get { return this["AfterGroupExpanded"]; } set { this["AfterGroupExpanded"] = value; } }
		/// <summary>Called before a group collapses; it may cancel it.</summary>
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor)), ClientSideEventArguments("oListbar, oGroup, oEvent"), DefaultValue(""), NotifyParentProperty(true)]
		public string BeforeGroupCollapsed { get { return this["BeforeGroupCollapsed"]; } set { this["BeforeGroupCollapsed"] = value; } }
		/// <summary>Called after a group collapsed.</summary>
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor)), ClientSideEventArguments("oListbar, oGroup, oEvent"), DefaultValue(""), NotifyParentProperty(true)]
		public string AfterGroupCollapsed { get { return this["AfterGroupCollapsed"]; } set { this["AfterGroupCollapsed"] = value; } }
	}

	/// <summary>The event data of a group event: the group.</summary>
	public class WebListbarGroupEvent : EventArgs
	{
		private readonly Group group;

		/// <summary>Creates the data of an event of the group.</summary>
		public WebListbarGroupEvent(Group group) { this.group = group; }

		/// <summary>The group the event happened to.</summary>
		public Group Group { get { return this.group; } }
	}

	/// <summary>The event data of an item event: the item.</summary>
	public class WebListbarItemEvent : EventArgs
	{
		private readonly Item item;

		/// <summary>Creates the data of an event of the item.</summary>
		public WebListbarItemEvent(Item item) { this.item = item; }

		/// <summary>The item the event happened to.</summary>
		public Item Item { get { return this.item; } }
	}
}
