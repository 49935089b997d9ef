using System;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using Style = Infragistics.WebUI.Shared.Style;

namespace Infragistics.WebUI.UltraWebListbar
{
	/// <summary>
	/// The settings of a listbar that its renderers read, kept in view state with its groups,
	/// styles and events.
	/// </summary>
	public class RenderProps : IStateManager
	{
		internal const string imageDirectoryDefault = "/ig_common/images/";

		private readonly StateBag viewState = new StateBag();
		private bool isTracking;

		/// <summary>The listbar; <see cref="UltraWebListbar"/> is the same object.</summary>
		internal UltraWebListbar serverListbar;
		internal AutoPostBack autoPostBack;
		private ClientSideEvents clientSideEvents;
		private readonly Groups groups;
		private Item selectedItem;
		private string browser = string.Empty, name = string.Empty;
		private int browserVersion;
		private Style style;
		private HeaderAppearance defaultGroupHeaderAppearance = new HeaderAppearance();
		private Style defaultItemStyle = new Style(), defaultItemHoverStyle = new Style(), defaultItemSelectedStyle = new Style();
		private Style defaultGroupStyle = new Style();
		private Style defaultGroupButtonStyle = new Style(), defaultGroupButtonHoverStyle = new Style(), defaultGroupButtonSelectedStyle = new Style();

		/// <summary>Creates the settings of the listbar.</summary>
		public RenderProps(UltraWebListbar listbar)
		{
			this.serverListbar = listbar;
			this.groups = new Groups(listbar);
		}

		private T Get<T>(string key, T def) { object o = this.viewState[key]; return o == null ? def : (T)o; }
		private void Set(string key, object value) { this.viewState[key] = value; }

		/// <summary>The listbar the settings belong to.</summary>
		public UltraWebListbar UltraWebListbar
		{
			get { return this.serverListbar; }
			set { this.serverListbar = value; }
		}

		/// <summary>The listbar's own style (its ControlStyle).</summary>
		public Style Style { get { return this.style; } set { this.style = value; } }

		/// <summary>The groups; never null.</summary>
		public Groups Groups { get { return this.groups; } }

		/// <summary>The events that post back at once.</summary>
		public AutoPostBack AutoPostBack
		{
			get
			{
				if (this.autoPostBack == null)
				{
					this.autoPostBack = new AutoPostBack();
					if (this.isTracking)
						((IStateManager)this.autoPostBack).TrackViewState();
				}
				return this.autoPostBack;
			}
		}

		/// <summary>The client-side event handlers.</summary>
		public ClientSideEvents ClientSideEvents
		{
			get
			{
				if (this.clientSideEvents == null)
				{
					this.clientSideEvents = new ClientSideEvents();
					if (this.isTracking)
						((IStateManager)this.clientSideEvents).TrackViewState();
				}
				return this.clientSideEvents;
			}
		}

		/// <summary>The look of group headers that set none of their own.</summary>
		public HeaderAppearance DefaultGroupHeaderAppearance
		{
			get { return this.defaultGroupHeaderAppearance; }
			set { if (value != null) this.defaultGroupHeaderAppearance = value; }
		}

		/// <summary>The style of items.</summary>
		public Style DefaultItemStyle { get { return this.defaultItemStyle; } set { if (value != null) this.defaultItemStyle = value; } }
		/// <summary>The style of the item under the mouse.</summary>
		public Style DefaultItemHoverStyle { get { return this.defaultItemHoverStyle; } set { if (value != null) this.defaultItemHoverStyle = value; } }
		/// <summary>The style of the selected item.</summary>
		public Style DefaultItemSelectedStyle { get { return this.defaultItemSelectedStyle; } set { if (value != null) this.defaultItemSelectedStyle = value; } }
		/// <summary>The style of the area that holds a group's items.</summary>
		public Style DefaultGroupStyle { get { return this.defaultGroupStyle; } set { if (value != null) this.defaultGroupStyle = value; } }
		/// <summary>The style of group buttons.</summary>
		public Style DefaultGroupButtonStyle { get { return this.defaultGroupButtonStyle; } set { if (value != null) this.defaultGroupButtonStyle = value; } }
		/// <summary>The style of the group button under the mouse.</summary>
		public Style DefaultGroupButtonHoverStyle { get { return this.defaultGroupButtonHoverStyle; } set { if (value != null) this.defaultGroupButtonHoverStyle = value; } }
		/// <summary>The style of the selected group's button.</summary>
		public Style DefaultGroupButtonSelectedStyle { get { return this.defaultGroupButtonSelectedStyle; } set { if (value != null) this.defaultGroupButtonSelectedStyle = value; } }

		/// <summary>The selected item; null for none.</summary>
		public Item SelectedItem { get { return this.selectedItem; } set { this.selectedItem = value; } }

		/// <summary>The index of the selected group.</summary>
		public int SelectedGroup { get { return Get("SelectedGroup", 0); } set { Set("SelectedGroup", value); } }
		/// <summary>The requesting browser ("IE", "Netscape"), as the renderer was chosen for; not kept in view state.</summary>
		public string Browser { get { return this.browser; } set { this.browser = value ?? string.Empty; } }
		/// <summary>The major version of the requesting browser; not kept in view state.</summary>
		public int BrowserVersion { get { return this.browserVersion; } set { this.browserVersion = value; } }
		/// <summary>The listbar's UniqueID, the name of its post data; not kept in view state.</summary>
		public string Name { get { return this.name; } set { this.name = value ?? string.Empty; } }
		/// <summary>Listbar or explorer bar.</summary>
		public ViewType ViewType { get { return Get("ViewType", ViewType.Listbar); } set { Set("ViewType", value); } }
		/// <summary>Whether the HTML is written for screen readers.</summary>
		public bool Section508Compliant { get { return Get("Section508Compliant", false); } set { Set("Section508Compliant", value); } }
		/// <summary>The listbar's script file, when not the embedded one.</summary>
		public string JavaScriptFileName { get { return Get("JavaScriptFileName", string.Empty); } set { Set("JavaScriptFileName", value); } }
		/// <summary>The shared script file, when not the embedded one.</summary>
		public string JavaScriptFileNameCommon { get { return Get<string>("JavaScriptFileNameCommon", UltraWebListbar.JS_FileNameCommon); } set { Set("JavaScriptFileNameCommon", value); } }
		/// <summary>How the selected item is shown.</summary>
		public ItemSelectionStyle ItemSelectionStyle { get { return Get("ItemSelectionStyle", ItemSelectionStyle.FullRowSelection); } set { Set("ItemSelectionStyle", value); } }
		/// <summary>How item images are drawn.</summary>
		public ItemIconStyle ItemIconStyle { get { return Get("ItemIconStyle", ItemIconStyle.Large); } set { Set("ItemIconStyle", value); } }
		/// <summary>Whether elements are given client IDs rather than IDs.</summary>
		public bool UseClientID { get { return Get("UseClientID", false); } set { Set("UseClientID", value); } }
		/// <summary>Whether the control stays in view.</summary>
		public KeepInView KeepInView { get { return Get("KeepInView", KeepInView.No); } set { Set("KeepInView", value); } }
		/// <summary>The directory of relative image URLs.</summary>
		public string ImageDirectory { get { return Get("ImageDirectory", imageDirectoryDefault); } set { Set("ImageDirectory", value); } }
		/// <summary>Whether items are written inside anchors.</summary>
		public bool RenderAnchors { get { return Get("RenderAnchors", false); } set { Set("RenderAnchors", value); } }
		/// <summary>Whether item text does not wrap.</summary>
		public bool NoWrap { get { return Get("NoWrap", false); } set { Set("NoWrap", value); } }
		/// <summary>The placement of item images.</summary>
		public ImageTextAlign ImageTextAlign { get { return Get("ImageTextAlign", ImageTextAlign.Middle); } set { Set("ImageTextAlign", value); } }
		/// <summary>Which click expands a group header.</summary>
		public HeaderClickAction HeaderClickAction { get { return Get("HeaderClickAction", HeaderClickAction.ExpandOnDoubleClick); } set { Set("HeaderClickAction", value); } }
		/// <summary>The space between explorer bar groups.</summary>
		public Unit GroupSpacing { get { return Get("GroupSpacing", Unit.Empty); } set { Set("GroupSpacing", value); } }
		/// <summary>The effect of expanding and collapsing.</summary>
		public ExpandEffect GroupExpandEffect { get { return Get("GroupExpandEffect", ExpandEffect.Slide); } set { Set("GroupExpandEffect", value); } }
		/// <summary>The browsers rendered for.</summary>
		public BrowserTarget BrowserTarget { get { return Get("BrowserTarget", BrowserTarget.Auto); } set { Set("BrowserTarget", value); } }
		/// <summary>The width of the groups, a percentage.</summary>
		public Unit BarWidth { get { return Get("BarWidth", Unit.Empty); } set { Set("BarWidth", value); } }
		/// <summary>Whether selecting an item navigates to its URL.</summary>
		public bool AutoNavigateSelectedItem { get { return Get("AutoNavigateSelectedItem", true); } set { Set("AutoNavigateSelectedItem", value); } }
		/// <summary>Whether the end user may move groups.</summary>
		public AllowGroupMoving AllowGroupMoving { get { return Get("AllowGroupMoving", AllowGroupMoving.None); } set { Set("AllowGroupMoving", value); } }
		/// <summary>Whether group and item styles are merged with the default ones.</summary>
		public bool MergeStyles { get { return Get("MergeStyles", false); } set { Set("MergeStyles", value); } }

		private Style[] DefaultStyles
		{
			get
			{
				return new Style[] { this.defaultItemStyle, this.defaultItemHoverStyle, this.defaultItemSelectedStyle, this.defaultGroupStyle,
					this.defaultGroupButtonStyle, this.defaultGroupButtonHoverStyle, this.defaultGroupButtonSelectedStyle,
					this.defaultGroupHeaderAppearance.HoverAppearance.Style, this.defaultGroupHeaderAppearance.ExpandedAppearance.Style,
					this.defaultGroupHeaderAppearance.CollapsedAppearance.Style };
			}
		}

		private static void SetLook(Style style, Color back, Color fore, BorderStyle border, bool bold)
		{
			style.BackColor = back;
			style.ForeColor = fore;
			style.BorderStyle = border;
			if (border != BorderStyle.NotSet)
				style.BorderWidth = Unit.Pixel(border == BorderStyle.Solid ? 1 : 2);
			style.Font.Names = new string[] { "Tahoma", "Verdana", "sans-serif" };
			style.Font.Size = FontUnit.Point(8);
			style.Font.Bold = bold;
		}

		/// <summary>
		/// Gives the default styles the listbar look: raised grey group buttons over a dark grey
		/// area with white item text.
		/// </summary>
		public void SetDefaultListbarStyles()
		{
			foreach (Style s in this.DefaultStyles)
				s.Reset();
			SetLook(this.defaultGroupStyle, Color.FromArgb(0x80, 0x80, 0x80), Color.White, BorderStyle.NotSet, false);
			SetLook(this.defaultGroupButtonStyle, Color.FromArgb(0xD4, 0xD0, 0xC8), Color.Black, BorderStyle.Outset, false);
			this.defaultGroupButtonStyle.Height = Unit.Pixel(22);
			this.defaultGroupButtonStyle.Cursor = Infragistics.WebUI.Shared.Cursors.Hand;
			SetLook(this.defaultGroupButtonHoverStyle, Color.FromArgb(0xE0, 0xDF, 0xE3), Color.Black, BorderStyle.Outset, false);
			SetLook(this.defaultGroupButtonSelectedStyle, Color.FromArgb(0xD4, 0xD0, 0xC8), Color.Black, BorderStyle.Inset, true);
			SetLook(this.defaultItemStyle, Color.Empty, Color.White, BorderStyle.NotSet, false);
			this.defaultItemStyle.Cursor = Infragistics.WebUI.Shared.Cursors.Hand;
			this.defaultItemHoverStyle.Font.Underline = true;
			SetLook(this.defaultItemSelectedStyle, Color.Empty, Color.Yellow, BorderStyle.NotSet, true);
		}

		/// <summary>
		/// Gives the default styles the explorer bar look: blue group headers over light blue item
		/// areas with dark blue item text.
		/// </summary>
		public void SetDefaultExplorerBarStyles()
		{
			foreach (Style s in this.DefaultStyles)
				s.Reset();
			SetLook(this.defaultGroupStyle, Color.FromArgb(0xD6, 0xDF, 0xF7), Color.Black, BorderStyle.Solid, false);
			this.defaultGroupStyle.BorderColor = Color.White;
			Style expanded = this.defaultGroupHeaderAppearance.ExpandedAppearance.Style;
			SetLook(expanded, Color.FromArgb(0x31, 0x69, 0xC6), Color.White, BorderStyle.NotSet, true);
			expanded.Height = Unit.Pixel(25);
			expanded.Cursor = Infragistics.WebUI.Shared.Cursors.Hand;
			this.defaultGroupHeaderAppearance.CollapsedAppearance.Style.CopyFrom(expanded);
			this.defaultGroupHeaderAppearance.HoverAppearance.Style.CopyFrom(expanded);
			this.defaultGroupHeaderAppearance.HoverAppearance.Style.ForeColor = Color.FromArgb(0x42, 0x8E, 0xFF);
			SetLook(this.defaultItemStyle, Color.Empty, Color.FromArgb(0x21, 0x5D, 0xC6), BorderStyle.NotSet, false);
			this.defaultItemStyle.Cursor = Infragistics.WebUI.Shared.Cursors.Hand;
			this.defaultItemHoverStyle.Font.Underline = true;
			this.defaultItemSelectedStyle.Font.Bold = true;
		}

		private IStateManager[] Parts
		{
			get
			{
				return new IStateManager[] { this.groups, this.AutoPostBack, this.ClientSideEvents, this.defaultGroupHeaderAppearance,
					this.defaultItemStyle, this.defaultItemHoverStyle, this.defaultItemSelectedStyle, this.defaultGroupStyle,
					this.defaultGroupButtonStyle, this.defaultGroupButtonHoverStyle, this.defaultGroupButtonSelectedStyle };
			}
		}

		bool IStateManager.IsTrackingViewState { get { return this.isTracking; } }

		void IStateManager.TrackViewState()
		{
			this.isTracking = true;
			((IStateManager)this.viewState).TrackViewState();
			foreach (IStateManager part in this.Parts)
				part.TrackViewState();
		}

		object IStateManager.SaveViewState()
		{
			// The selected item is kept by its address, group and item index.
			Item item = this.selectedItem;
			if (item != null && item.ownerItems != null && item.ownerItems.ownerGroup != null)
				this.viewState["SelectedItemAddress"] = new Pair(item.ownerItems.ownerGroup.Index, item.Index);
			else if (this.viewState["SelectedItemAddress"] != null)
				this.viewState["SelectedItemAddress"] = null;

			IStateManager[] parts = this.Parts;
			object[] states = new object[parts.Length + 1];
			bool any = false;
			states[0] = ((IStateManager)this.viewState).SaveViewState();
			any = states[0] != null;
			for (int i = 0; i < parts.Length; i++)
			{
				states[i + 1] = parts[i].SaveViewState();
				any |= states[i + 1] != null;
			}
			return any ? states : null;
		}

		void IStateManager.LoadViewState(object state)
		{
			object[] states = state as object[];
			if (states == null)
				return;
			((IStateManager)this.viewState).LoadViewState(states[0]);
			IStateManager[] parts = this.Parts;
			for (int i = 0; i < parts.Length && i + 1 < states.Length; i++)
				if (states[i + 1] != null)
					parts[i].LoadViewState(states[i + 1]);

			Pair address = this.viewState["SelectedItemAddress"] as Pair;
			Group group = address == null ? null : this.groups[(int)address.First];
			this.selectedItem = group == null ? null : group.Items[(int)address.Second];
		}
	}
}
