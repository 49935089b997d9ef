using System;
using System.Collections;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared.Util;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Pelvalio.WebUI.WebNavBar.v6.3")]

namespace Infragistics.WebUI.UltraWebToolbar
{
	/// <summary>The browsers the toolbar renders for.</summary>
	public enum BrowserTarget
	{
		/// <summary>Up-level unless the browser is known to be down-level.</summary>
		Auto,
		/// <summary>Items, hover data and the client init script.</summary>
		UpLevel,
		/// <summary>Plain HTML: no client init script.</summary>
		DownLevel,
	}

	/// <summary>The horizontal alignment of the items' contents.</summary>
	public enum TextAlign
	{
		/// <summary>No alignment is written.</summary>
		Default,
		Left,
		Center,
		Right,
	}

	/// <summary>The kinds of toolbar items.</summary>
	public enum ToolbarItemType
	{
		Button,
		Label,
		TextBox,
		Separator,
		Custom,
	}

	/// <summary>A button a factory hands to the toolbar.</summary>
	public interface ITBarButton
	{
		string Key { get; set; }
		string Text { get; set; }
	}

	/// <summary>
	/// Makes the toolbar's buttons when it rebuilds them from view state. The key handed to
	/// <c>Create(key, useCache)</c> is "ID#type#index": its third part is the item's index.
	/// </summary>
	public interface IButtonFactoryPlugIn
	{
		bool HasCache { get; }
		ITBarButton Create();
		ITBarButton Create(string text);
		ITBarButton Create(string key, bool useCache);
	}

	/// <summary>A control that embeds a toolbar and is told when the toolbar's view state is loaded.</summary>
	public interface IToolbarContainer
	{
		UltraWebToolbar GetToolbar();
		bool IsIconified { get; }
		void ViewStateLoaded();
	}

	/// <summary>Which images of a button the page author set.</summary>
	public interface IButtonImagePropertySpecifiedFlagProvider
	{
		bool IsDefaultImageSpecified { get; }
		bool IsSelectedImageSpecified { get; }
		bool IsHoverImageSpecified { get; }
		bool IsDisabledImageSpecified { get; }
	}

	/// <summary>
	/// Resolves a button's image URLs against the toolbar's ImageDirectory, and records which
	/// images were set when it was made (those are the author's).
	/// </summary>
	public class NeutralButtonImagePropertyProvider : IButtonImagePropertySpecifiedFlagProvider
	{
		private readonly bool image, selected, hover, disabled;
		protected readonly Page page;

		public NeutralButtonImagePropertyProvider(Page page, TBarButton button)
		{
			this.page = page;
			this.image = !string.IsNullOrEmpty(button.Image);
			this.selected = !string.IsNullOrEmpty(button.SelectedImage);
			this.hover = !string.IsNullOrEmpty(button.HoverImage);
			this.disabled = !string.IsNullOrEmpty(button.DisabledImage);
		}

		public IButtonImagePropertySpecifiedFlagProvider SpecifiedFlags { get { return this; } }
		bool IButtonImagePropertySpecifiedFlagProvider.IsDefaultImageSpecified { get { return image; } }
		bool IButtonImagePropertySpecifiedFlagProvider.IsSelectedImageSpecified { get { return selected; } }
		bool IButtonImagePropertySpecifiedFlagProvider.IsHoverImageSpecified { get { return hover; } }
		bool IButtonImagePropertySpecifiedFlagProvider.IsDisabledImageSpecified { get { return disabled; } }

		/// <summary>The client URL of an image: rooted URLs stay, others go under ImageDirectory.</summary>
		public virtual string ResolveImageUrl(string url, UltraWebToolbar toolbar)
		{
			if (string.IsNullOrEmpty(url))
				return string.Empty;
			if (url[0] == '/' || url.StartsWith("~/", StringComparison.Ordinal) || url.IndexOf("://", StringComparison.Ordinal) > 0)
				return ClientScript.ResolveUrl(url, toolbar);
			return ClientScript.ResolveImageDirectory(toolbar.ImageDirectory, toolbar) + url;
		}
	}

	/// <summary>
	/// The provider of buttons whose images are embedded resources: a "&lt;Prefix&gt;$res/name" URL is
	/// written as it is, for the page's embedded image filter to turn into a resource URL.
	/// </summary>
	public class ButtonImagePropertyProvider : NeutralButtonImagePropertyProvider
	{
		public ButtonImagePropertyProvider(Page page, TBarButton button) : base(page, button)
		{
		}

		public override string ResolveImageUrl(string url, UltraWebToolbar toolbar)
		{
			if (url != null && url.IndexOf("$res", StringComparison.Ordinal) >= 0)
				return url;
			return base.ResolveImageUrl(url, toolbar);
		}
	}

	/// <summary>The data of a click on a toolbar button.</summary>
	public class ButtonEvent : EventArgs
	{
		private readonly TBarButton button;
		private readonly object data;

		public ButtonEvent(TBarButton button, object data)
		{
			this.button = button;
			this.data = data;
		}

		/// <summary>The clicked button.</summary>
		public TBarButton Button { get { return button; } }
		/// <summary>What the button hands on with its click (a navigation button's step).</summary>
		public object Data { get { return data; } }
	}

	/// <summary>A position on the page.</summary>
	public struct ToolbarLocation
	{
		public Unit X;
		public Unit Y;
	}

	/// <summary>The new position of a toolbar the user moved.</summary>
	public class LocationChangedEvent : EventArgs
	{
		private readonly ToolbarLocation location;

		public LocationChangedEvent(Unit x, Unit y)
		{
			location.X = x;
			location.Y = y;
		}

		public ToolbarLocation Location { get { return location; } }
	}

	/// <summary>The names of the client-side functions the toolbar's script calls.</summary>
	public class ClientSideEvents
	{
		private readonly StateBag bag;

		internal ClientSideEvents(StateBag bag)
		{
			this.bag = bag;
		}

		[DefaultValue("")]
		public string Click { get { return Get("Click"); } set { bag["cse.Click"] = value; } }
		[DefaultValue("")]
		public string MouseOver { get { return Get("MouseOver"); } set { bag["cse.MouseOver"] = value; } }
		[DefaultValue("")]
		public string MouseOut { get { return Get("MouseOut"); } set { bag["cse.MouseOut"] = value; } }

		private string Get(string name)
		{
			return (string)bag["cse." + name] ?? string.Empty;
		}

		public override string ToString()
		{
			return string.Empty;
		}
	}

	/// <summary>
	/// An item of the toolbar: a label, a text box, a separator or a custom cell (buttons are
	/// <see cref="TBarButton"/>s). Its state is saved whole in the toolbar's view state.
	/// </summary>
	public class ToolbarItem
	{
		private ToolbarItemType type;
		private string key = string.Empty, text = string.Empty, toolTip = string.Empty;
		private bool enabled = true, visible = true;
		private Unit width = Unit.Empty;

		public ToolbarItem(ToolbarItemType type)
		{
			this.type = type;
		}

		public ToolbarItemType Type { get { return type; } }
		/// <summary>The item's key (a custom item's tag).</summary>
		public string Key { get { return key; } set { key = value ?? string.Empty; } }
		public string Text { get { return text; } set { text = value ?? string.Empty; } }
		public string ToolTip { get { return toolTip; } set { toolTip = value ?? string.Empty; } }
		[DefaultValue(true)]
		public bool Enabled { get { return enabled; } set { enabled = value; } }
		[DefaultValue(true)]
		public bool Visible { get { return visible; } set { visible = value; } }
		/// <summary>The item's width; empty = the toolbar's ItemWidthDefault.</summary>
		public Unit Width { get { return width; } set { width = value; } }

		internal virtual object SaveState()
		{
			return new object[] { (int)type, key, text, toolTip, enabled, visible, width.ToString() };
		}

		internal virtual void LoadState(object state)
		{
			object[] s = (object[])state;
			type = (ToolbarItemType)(int)s[0];
			key = (string)s[1];
			text = (string)s[2];
			toolTip = (string)s[3];
			enabled = (bool)s[4];
			visible = (bool)s[5];
			width = Unit.Parse((string)s[6]);
		}

		/// <summary>Writes the item's cell content.</summary>
		internal virtual void RenderContents(UltraWebToolbar toolbar, HtmlTextWriter writer, int index)
		{
			switch (type)
			{
				case ToolbarItemType.TextBox:
					writer.AddAttribute(HtmlTextWriterAttribute.Type, "text");
					writer.AddAttribute(HtmlTextWriterAttribute.Name, toolbar.ItemPostName(index));
					writer.AddAttribute(HtmlTextWriterAttribute.Value, text);
					if (toolTip.Length > 0)
						writer.AddAttribute(HtmlTextWriterAttribute.Title, toolTip);
					if (!enabled || !toolbar.Enabled)
						writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
					writer.RenderBeginTag(HtmlTextWriterTag.Input);
					writer.RenderEndTag();
					break;
				case ToolbarItemType.Separator:
					writer.Write("|");
					break;
				default:
					if (toolTip.Length > 0)
						writer.AddAttribute(HtmlTextWriterAttribute.Title, toolTip);
					writer.RenderBeginTag(HtmlTextWriterTag.Span);
					writer.WriteEncodedText(text);
					writer.RenderEndTag();
					break;
			}
		}
	}

	/// <summary>A toolbar button: text and images; a click raises <see cref="Click"/> on the server.</summary>
	public class TBarButton : ToolbarItem, ITBarButton
	{
		private string image = string.Empty, hoverImage = string.Empty, selectedImage = string.Empty, disabledImage = string.Empty;
		private bool autoPostBack = true;
		private short tabIndex;
		/// <summary>Resolves the image URLs when set (the navigation bar's themes); else ImageDirectory does.</summary>
		internal NeutralButtonImagePropertyProvider bippImpl;

		public TBarButton() : base(ToolbarItemType.Button)
		{
		}

		public TBarButton(string text) : this()
		{
			Text = text;
		}

		/// <summary>Raised on the server when the button is clicked.</summary>
		public event UltraWebToolbar.ButtonClickedEventHandler Click;

		[DefaultValue("")]
		public string Image { get { return image; } set { image = value ?? string.Empty; } }
		[DefaultValue("")]
		public string HoverImage { get { return hoverImage; } set { hoverImage = value ?? string.Empty; } }
		[DefaultValue("")]
		public string SelectedImage { get { return selectedImage; } set { selectedImage = value ?? string.Empty; } }
		[DefaultValue("")]
		public string DisabledImage { get { return disabledImage; } set { disabledImage = value ?? string.Empty; } }
		/// <summary>Whether a click posts the page back.</summary>
		[DefaultValue(true)]
		public bool AutoPostBack { get { return autoPostBack; } set { autoPostBack = value; } }
		[DefaultValue((short)0)]
		public short TabIndex { get { return tabIndex; } set { tabIndex = value; } }

		public void ResetImage() { image = string.Empty; }
		public void ResetHoverImage() { hoverImage = string.Empty; }
		public void ResetSelectedImage() { selectedImage = string.Empty; }
		public void ResetDisabledImage() { disabledImage = string.Empty; }

		/// <summary>What the click hands on in <see cref="ButtonEvent.Data"/>.</summary>
		protected internal virtual object ClickData { get { return null; } }

		/// <summary>Raises Click with this button as sender.</summary>
		protected internal virtual void OnClick(ButtonEvent e)
		{
			if (Click != null)
				Click(this, e);
		}

		internal override object SaveState()
		{
			return new object[] { base.SaveState(), image, hoverImage, selectedImage, disabledImage, autoPostBack, tabIndex };
		}

		internal override void LoadState(object state)
		{
			object[] s = (object[])state;
			base.LoadState(s[0]);
			image = (string)s[1];
			hoverImage = (string)s[2];
			selectedImage = (string)s[3];
			disabledImage = (string)s[4];
			autoPostBack = (bool)s[5];
			tabIndex = (short)s[6];
		}

		internal string ResolveImage(UltraWebToolbar toolbar, string url)
		{
			NeutralButtonImagePropertyProvider provider = bippImpl ?? new NeutralButtonImagePropertyProvider(toolbar.Page, this);
			return provider.ResolveImageUrl(url, toolbar);
		}

		internal override void RenderContents(UltraWebToolbar toolbar, HtmlTextWriter writer, int index)
		{
			bool enabled = Enabled && toolbar.Enabled;
			if (enabled && autoPostBack && toolbar.Page != null)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Href, "javascript:" + toolbar.Page.ClientScript.GetPostBackEventReference(
					new PostBackOptions(toolbar, index.ToString()), true));
			}
			if (tabIndex != 0)
				writer.AddAttribute(HtmlTextWriterAttribute.Tabindex, tabIndex.ToString());
			if (ToolTip.Length > 0)
				writer.AddAttribute(HtmlTextWriterAttribute.Title, ToolTip);
			writer.RenderBeginTag(HtmlTextWriterTag.A);
			string url = !enabled && disabledImage.Length > 0 ? disabledImage : image;
			if (url.Length > 0)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Src, ResolveImage(toolbar, url));
				writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
				if (toolbar.Section508Compliant || ToolTip.Length > 0 || Text.Length == 0)
					writer.AddAttribute(HtmlTextWriterAttribute.Alt, ToolTip.Length > 0 ? ToolTip : Text);
				writer.RenderBeginTag(HtmlTextWriterTag.Img);
				writer.RenderEndTag();
			}
			writer.WriteEncodedText(Text);
			writer.RenderEndTag();
		}
	}

	/// <summary>The toolbar's items, in order.</summary>
	public class ToolbarItemCollection : CollectionBase
	{
		public ToolbarItem this[int index]
		{
			get { return (ToolbarItem)List[index]; }
			set { List[index] = value; }
		}

		public int Add(ToolbarItem item)
		{
			return List.Add(item);
		}

		public void Insert(int index, ToolbarItem item)
		{
			List.Insert(index, item);
		}

		public void Remove(ToolbarItem item)
		{
			List.Remove(item);
		}

		public int IndexOf(ToolbarItem item)
		{
			return List.IndexOf(item);
		}

		/// <summary>The index of the first item with this key (a custom item's tag), -1 if none.</summary>
		public int IndexOf(string key)
		{
			for (int i = 0; i < Count; i++)
				if (this[i].Key == key)
					return i;
			return -1;
		}

		public TBarButton AddButton(string text)
		{
			TBarButton button = new TBarButton(text);
			Add(button);
			return button;
		}

		public ToolbarItem AddTextBox(string text)
		{
			return AddItem(ToolbarItemType.TextBox, text);
		}

		public ToolbarItem AddLabel(string text)
		{
			return AddItem(ToolbarItemType.Label, text);
		}

		public ToolbarItem AddSeparator()
		{
			return AddItem(ToolbarItemType.Separator, string.Empty);
		}

		public ToolbarItem AddCustom(string tag)
		{
			ToolbarItem item = AddItem(ToolbarItemType.Custom, string.Empty);
			item.Key = tag;
			return item;
		}

		private ToolbarItem AddItem(ToolbarItemType type, string text)
		{
			ToolbarItem item = new ToolbarItem(type);
			item.Text = text;
			Add(item);
			return item;
		}

		protected override void OnValidate(object value)
		{
			if (!(value is ToolbarItem))
				throw new ArgumentException("value");
		}
	}
}
