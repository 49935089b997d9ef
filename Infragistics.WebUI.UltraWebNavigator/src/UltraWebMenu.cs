/*
 * Renders a multi-level menu as nested divs: each item is a div of class igm_item, and its
 * children sit in a div of class igm_island inside it. A style block scoped to the control's
 * client ID keeps each island hidden until its owner item is hovered. Classes and images fall back
 * from the item, to its level, to the menu-wide setting. The image URLs and the island background
 * style are saved as extra view state, paired by SaveExtraState and read back by LoadExtraState.
 */
namespace Infragistics.WebUI.UltraWebNavigator
{
	using System.ComponentModel;
	using System.Drawing;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using Infragistics.WebUI.WebControls;

	/// <summary>
	/// A menu bar whose items open submenus. Its items come from markup, code or a hierarchical
	/// data source through <see cref="DataBindings"/>, and are kept in view state. The submenus
	/// open under the pointer through CSS; a check box item's image posts back and toggles it.
	/// </summary>
	[ToolboxData("<{0}:UltraWebMenu runat=server></{0}:UltraWebMenu>")]
	[Designer("Infragistics.WebUI.UltraWebMenu.Design.UltraMenuDesigner, Pelvalio.WebUI.UltraWebNavigator.v6.3.Design, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
	[ControlBuilder(typeof(NavControlBuilder))]
	public class UltraWebMenu : NavigatorControlBase
	{
		/// <summary>
		/// Each of these four fields is created lazily by its property, so each stays null until
		/// first read.
		/// </summary>
		private Items items;
		private ItemBindingCollection dataBindings;
		private MenuImageUrls imageUrls;
		private Infragistics.WebUI.Shared.Style islandImageStyle;

		/// <summary>The top-level items.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Items Items { get { return this.items ?? (this.items = new Items(this)); } }

		/// <summary>How the records of the data source become items.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ItemBindingCollection DataBindings { get { return this.dataBindings ?? (this.dataBindings = new ItemBindingCollection()); } }

		/// <summary>The menu's images: check marks, submenu arrow, item images, island background.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public MenuImageUrls ImageUrls
		{
			get
			{
				if (this.imageUrls == null)
				{
					// The images are handed the island style, and RenderIsland reads its
					// background image from that style; they are created tracking only if the menu
					// already tracks.
					this.imageUrls = new MenuImageUrls(this.IsTrackingViewState, this.IslandImageStyle);
					this.imageUrls.SetDefaults();
				}
				return this.imageUrls;
			}
		}

		// The style the islands take their background image from.
		private Infragistics.WebUI.Shared.Style IslandImageStyle
		{
			get { return this.islandImageStyle ?? (this.islandImageStyle = new Infragistics.WebUI.Shared.Style(true)); }
		}

		/// <summary>The CSS class of the submenu islands whose item and level set none.</summary>
		[DefaultValue(""), Editor(typeof(ClassUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string DefaultIslandClass
		{
			get { object o = this.ViewState["DefaultIslandClass"]; return o == null ? string.Empty : (string)o; }
			set { this.ViewState["DefaultIslandClass"] = value; }
		}

		/// <summary>The CSS class of an item under the pointer.</summary>
		[DefaultValue(""), Editor(typeof(ClassUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string HoverClass
		{
			get { object o = this.ViewState["HoverClass"]; return o == null ? string.Empty : (string)o; }
			set { this.ViewState["HoverClass"] = value; }
		}

		/// <summary>The CSS class of separator items.</summary>
		[DefaultValue(""), Editor(typeof(ClassUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string SeparatorClass
		{
			get { object o = this.ViewState["SeparatorClass"]; return o == null ? string.Empty : (string)o; }
			set { this.ViewState["SeparatorClass"] = value; }
		}

		/// <summary>
		/// Adds the default island, hover and separator styles and makes them the menu's classes.
		/// </summary>
		public void InitializeDefaultStyles()
		{
			Style island = new Style();
			island.CssClass = this.Styles.GetUniqueStyleName("MenuIslandClass");
			island.BackColor = Color.White;
			island.BorderStyle = BorderStyle.Solid;
			island.BorderWidth = Unit.Pixel(1);
			island.BorderColor = Color.Gray;
			// The chained assignment sets both the left and the right padding to 2 px.
			island.Padding.Left = island.Padding.Right = Unit.Pixel(2);
			this.Styles.Add(island);

			Style hover = new Style();
			hover.CssClass = this.Styles.GetUniqueStyleName("MenuHoverClass");
			hover.BackColor = Color.FromArgb(0xC1, 0xD2, 0xEE);
			this.Styles.Add(hover);

			Style separator = new Style();
			separator.CssClass = this.Styles.GetUniqueStyleName("MenuSeparatorClass");
			separator.BorderStyle = BorderStyle.Solid;
			separator.BorderWidth = Unit.Pixel(1);
			separator.BorderColor = Color.Silver;
			separator.Height = Unit.Pixel(1);
			this.Styles.Add(separator);

			// Each call adds three more styles to Styles, and the menu's classes then point at the
			// newest ones.
			this.DefaultIslandClass = island.CssClass;
			this.HoverClass = hover.CssClass;
			this.SeparatorClass = separator.CssClass;
		}

		/// <summary>
		/// Lets the base class walk, bind and persist the top-level items.
		/// </summary>
		internal override NavigatorCollectionBase RootList { get { return this.Items; } }

		internal override NavigatorBindingBase FindBinding(string type, int depth)
		{
			return NavigatorBindingBase.Find(this.DataBindings, type, depth);
		}

		/// <summary>Starts tracking the images along with the menu.</summary>
		protected override void TrackViewState()
		{
			base.TrackViewState();
			// Images created after this point start tracking in the ImageUrls getter instead.
			if (this.imageUrls != null)
				((IStateManager)this.imageUrls).TrackViewState();
		}

		internal override object SaveExtraState()
		{
			object images = this.imageUrls == null ? null : ((IStateManager)this.imageUrls).SaveViewState();
			object islandStyle = this.islandImageStyle == null ? null : ((IStateManager)this.islandImageStyle).SaveViewState();
			// Returns null when neither part has state; otherwise either element of the pair may
			// still be null.
			return images == null && islandStyle == null ? null : new Pair(images, islandStyle);
		}

		internal override void LoadExtraState(object state)
		{
			// Anything that is not a Pair is ignored.
			Pair pair = state as Pair;
			if (pair == null)
				return;
			if (pair.First != null)
				((IStateManager)this.ImageUrls).LoadViewState(pair.First);
			if (pair.Second != null)
				((IStateManager)this.IslandImageStyle).LoadViewState(pair.Second);
		}

		/// <summary>Writes the rules that open the islands under the pointer, then the top-level items.</summary>
		protected override void RenderContents(HtmlTextWriter writer)
		{
			// Prefixing every rule with this id keeps the rules from touching other menus on the
			// page.
			string id = "#" + this.ClientID;
			writer.AddAttribute("type", "text/css");
			writer.RenderBeginTag(HtmlTextWriterTag.Style);
			// Items are position:relative, so the absolutely placed islands sit relative to them.
			// Top-level islands open below their item (top:100%) and deeper ones to the right
			// (left:100%). The child combinator shows only the hovered item's own island, not its
			// deeper islands.
			writer.Write(id + " .igm_item { position:relative; cursor:default; padding:2px 6px; } "
				+ id + " .igm_island { display:none; position:absolute; z-index:100; white-space:nowrap; } "
				+ id + " .igm_item:hover > .igm_island { display:block; } "
				+ id + " > .igm_item { display:inline-block; } "
				+ id + " > .igm_item > .igm_island { left:0; top:100%; } "
				+ id + " .igm_island .igm_island { left:100%; top:0; }");
			// The hover class's look, given to the item under the pointer.
			Style hover = this.HoverClass.Length == 0 ? null : this.Styles.FromClass(this.HoverClass);
			// No hover rule is written when there is no hover class, no matching style, or the
			// style gives no CSS text.
			string hoverCss = hover == null ? null : hover.GetStyleAttributes(this).Value;
			if (!string.IsNullOrEmpty(hoverCss))
				writer.Write(" " + id + " .igm_item:hover { " + hoverCss + " }");
			writer.RenderEndTag();
			foreach (Item item in this.Items)
			{
				this.RenderItem(writer, item, 0);
				// When an XP spacer image is set, it is written after every top-level item.
				if (this.imageUrls != null && !this.imageUrls.XPSpacerImage.IsEmpty())
					this.imageUrls.XPSpacerImage.Render(writer);
			}
		}

		private void RenderItem(HtmlTextWriter writer, Item item, int depth)
		{
			// A hidden item renders nothing, and neither do its children.
			if (item.Hidden)
				return;
			// The same path names the element id and the check postback argument, so a posted
			// "check:" argument can be traced back to this item.
			string path = PathOf(item);
			writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_" + path);
			string cssClass = item.Separator ? (item.CssClass.Length > 0 ? item.CssClass : this.SeparatorClass) : this.ClassOf(item, depth);
			// Trim drops the trailing space when there is no class, e.g. "igm_item " becomes
			// "igm_item".
			writer.AddAttribute(HtmlTextWriterAttribute.Class, ("igm_item " + cssClass).Trim());
			if (!item.Enabled)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
				writer.AddStyleAttribute(HtmlTextWriterStyle.Color, "GrayText");
			}
			// Style attributes must be added before RenderBeginTag so that they land on this div.
			this.AddItemStyle(writer, item);
			writer.RenderBeginTag(HtmlTextWriterTag.Div);
			// A separator without a class of its own shows a plain line.
			if (item.Separator && cssClass.Length == 0)
			{
				writer.RenderBeginTag(HtmlTextWriterTag.Hr);
				writer.RenderEndTag();
			}
			if (!item.Separator)
			{
				MenuImageUrls images = this.ImageUrls;
				if (this.ShowsCheckBox(item, depth))
				{
					// Only enabled items get a link; the link variable records whether a tag was
					// opened, so the matching end tag is written only then.
					bool link = item.Enabled && this.BeginPostBackLink(writer, "check:" + path);
					SimpleImage check = item.Checked ? images.CheckedImage : images.UncheckedImage;
					// Without a check image, a character entity stands in for the box.
					if (check.IsEmpty())
						writer.Write(item.Checked ? "&#9745;" : "&#9744;");
					else
						RenderImage(writer, check.Url, check.AlternateText);
					if (link)
						writer.RenderEndTag();
					writer.Write(" ");
				}
				SimpleImage image = this.ImageOf(item, depth);
				// A null from ImageOf means the level image applies, and it is written with empty
				// alternate text.
				RenderImage(writer, image == null ? this.LevelImageOf(depth) : image.Url, image == null ? string.Empty : image.AlternateText);
				RenderText(writer, item, item.AccessKey);
				// The submenu arrow is shown only below the top level, since top-level islands
				// open downward.
				if (depth > 0 && item.Items.Count > 0)
				{
					writer.Write(" ");
					if (images.SubMenuImage.IsEmpty())
						writer.Write("&#9656;");
					else
						RenderImage(writer, images.SubMenuImage.Url, images.SubMenuImage.AlternateText);
				}
				if (item.Items.Count > 0)
					this.RenderIsland(writer, item, depth + 1);
			}
			// The item's div closes after its island, because the hover rule needs the island to
			// be a direct child of the item.
			writer.RenderEndTag();
		}

		// The item's own image, else none when its level has one, else the menu's image for its kind.
		private SimpleImage ImageOf(Item item, int depth)
		{
			// Order of choice: the item's own image, then the level image, then the menu's image
			// for the item's kind.
			if (!item.Images.DefaultImage.IsEmpty())
				return item.Images.DefaultImage;
			// Returning null tells RenderItem to use the level image instead.
			if (this.LevelImageOf(depth).Length > 0)
				return null;
			if (this.imageUrls == null)
				return item.Images.DefaultImage;
			// Example: a leaf at depth 2 with no image of its own and no level image gets
			// LeafItemImage, or DefaultImage if LeafItemImage is empty.
			SimpleImage kind = depth == 0 ? this.imageUrls.TopLevelItemImage : item.Items.Count > 0 ? this.imageUrls.ParentItemImage : this.imageUrls.LeafItemImage;
			return kind.IsEmpty() ? this.imageUrls.DefaultImage : kind;
		}

		private string LevelImageOf(int depth)
		{
			Level level = this.LevelOf(depth);
			// A missing level gives an empty string, which means no level image.
			return level == null ? string.Empty : level.LevelImage;
		}

		private void RenderIsland(HtmlTextWriter writer, Item owner, int depth)
		{
			// Example: an island under a depth-0 item with no IslandClass takes level 1's
			// LevelIslandClass, else DefaultIslandClass.
			string cssClass = owner.IslandClass;
			if (cssClass.Length == 0)
			{
				Level level = this.LevelOf(depth);
				cssClass = level != null && level.LevelIslandClass.Length > 0 ? level.LevelIslandClass : this.DefaultIslandClass;
			}
			writer.AddAttribute(HtmlTextWriterAttribute.Class, ("igm_island " + cssClass).Trim());
			// The background is written inline on every island, and only when an island style
			// exists and has an image.
			if (this.islandImageStyle != null && this.islandImageStyle.BackgroundImage.Length > 0)
				writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundImage, "url(" + this.islandImageStyle.BackgroundImage + ")");
			writer.RenderBeginTag(HtmlTextWriterTag.Div);
			foreach (Item child in owner.Items)
				this.RenderItem(writer, child, depth);
			writer.RenderEndTag();
		}
	}
}
