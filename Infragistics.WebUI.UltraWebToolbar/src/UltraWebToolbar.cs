/*
 * Renders the toolbar as a one-row table with one cell for each visible item, and keeps its items
 * and default style in view state. SaveViewState stores each item as a key, type and state triple;
 * LoadViewState restores them, making the missing items through CreateItem, and then tells the
 * listener. OnPreRender signs up for post data and, for uplevel browsers, registers script holding
 * three client arrays. On postback, LoadPostData copies text box values and the posted "x,y"
 * position into LEFT and TOP. RaisePostDataChangedEvent then raises LocationChanged, and
 * RaisePostBackEvent turns an item index into a button click.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared.Util;

namespace Infragistics.WebUI.UltraWebToolbar
{
	/// <summary>
	/// A toolbar: a row of buttons, labels, text boxes, separators and custom cells. A click on a
	/// button that posts back raises the button's Click and then <see cref="ButtonClicked"/>. The
	/// items are kept in view state; items the toolbar does not hold yet when it loads its view state
	/// are made again through <see cref="FactoryMethod"/> (buttons) or as plain items.
	/// </summary>
	[ToolboxData("<{0}:UltraWebToolbar runat=server></{0}:UltraWebToolbar>")]
	[Designer("Infragistics.WebUI.UltraWebToolbar.Design.UltraWebToolbarDesigner, Pelvalio.WebUI.UltraWebToolbar.v6.3.Design")]
	[ParseChildren(true), PersistChildren(false)]
	public class UltraWebToolbar : WebControl, IPostBackEventHandler, IPostBackDataHandler, INamingContainer,
		Infragistics.WebUI.Design.IProvideDesignTimeHtml
	{
		public delegate void ButtonClickedEventHandler(object sender, ButtonEvent e);
		public delegate void LocationChangedEventHandler(object sender, LocationChangedEvent e);

		/// <summary>
		/// OnPreRender passes the default file name and the embedded resource name together when it
		/// registers the include.
		/// </summary>
		internal const string JavaScriptFileNameDefault = "ig_webtoolbar.js";
		internal const string JavaScriptResource = "Infragistics.WebUI.UltraWebToolbar.js.ig_webtoolbar.js";

		/// <summary>
		/// Read-only: LoadViewState appends rebuilt items to this same collection.
		/// </summary>
		private readonly ToolbarItemCollection items = new ToolbarItemCollection();
		private readonly Infragistics.WebUI.Shared.Style defaultStyle = new Infragistics.WebUI.Shared.Style();
		private ClientSideEvents clientSideEvents;
		private bool isOverriden;
		private IToolbarContainer loadViewStateListener;
		private IButtonFactoryPlugIn factoryMethod;
		/// <summary>The designer that edits this toolbar, when one does.</summary>
		internal object toolbarDesigner;

		/// <summary>Raised after a button's own Click, for every clicked button.</summary>
		public event ButtonClickedEventHandler ButtonClicked;
		/// <summary>Raised when the user moved a movable toolbar.</summary>
		public event LocationChangedEventHandler LocationChanged;

		/// <summary>Returns the client id made from a unique id.</summary>
		public static string GetClientID(string uniqueID)
		{
			// For example, "Form1$Tb1" becomes "Form1_Tb1"; null stays null.
			return uniqueID == null ? null : uniqueID.Replace(':', '_').Replace('$', '_');
		}

		protected override HtmlTextWriterTag TagKey
		{
			get { return HtmlTextWriterTag.Table; }
		}

		/// <summary>The toolbar's items, in order.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ToolbarItemCollection Items { get { return items; } }

		/// <summary>The style of every item's cell.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Infragistics.WebUI.Shared.Style DefaultStyle { get { return defaultStyle; } }

		[PersistenceMode(PersistenceMode.InnerProperty)]
		public ClientSideEvents ClientSideEvents
		{
			// Made on first use over the control's own ViewState bag, so the event names are saved
			// with the toolbar's state.
			get { return clientSideEvents ?? (clientSideEvents = new ClientSideEvents(ViewState)); }
		}

		[DefaultValue("")]
		public string BackgroundImage
		{
			// An unset value reads as empty, so AddAttributesToRender writes no background.
			get { return (string)ViewState["BackgroundImage"] ?? string.Empty; }
			set { ViewState["BackgroundImage"] = value; }
		}

		/// <summary>The folder relative image URLs of the items are resolved against.</summary>
		[DefaultValue(""), UrlProperty]
		public string ImageDirectory
		{
			get { return (string)ViewState["ImageDirectory"] ?? string.Empty; }
			set { ViewState["ImageDirectory"] = value; }
		}

		[DefaultValue(null)]
		public string JavaScriptFileName
		{
			// Null when unset.
			get { return (string)ViewState["JavaScriptFileName"]; }
			set { ViewState["JavaScriptFileName"] = value; }
		}

		[DefaultValue(null)]
		public string JavaScriptFileNameCommon
		{
			get { return (string)ViewState["JavaScriptFileNameCommon"]; }
			set { ViewState["JavaScriptFileNameCommon"] = value; }
		}

		/// <summary>Whether the user can move the toolbar: it is placed absolutely and posts its position back.</summary>
		[DefaultValue(false)]
		public bool Movable
		{
			// Unset reads as false.
			get { object o = ViewState["Movable"]; return o != null && (bool)o; }
			set { ViewState["Movable"] = value; }
		}

		[DefaultValue(BrowserTarget.Auto)]
		public BrowserTarget BrowserTarget
		{
			get { object o = ViewState["BrowserTarget"]; return o == null ? BrowserTarget.Auto : (BrowserTarget)o; }
			set { ViewState["BrowserTarget"] = value; }
		}

		[DefaultValue(TextAlign.Default)]
		public TextAlign TextAlign
		{
			get { object o = ViewState["TextAlign"]; return o == null ? TextAlign.Default : (TextAlign)o; }
			set { ViewState["TextAlign"] = value; }
		}

		/// <summary>Whether every button image carries an alternate text.</summary>
		[DefaultValue(false)]
		public bool Section508Compliant
		{
			get { object o = ViewState["Section508Compliant"]; return o != null && (bool)o; }
			set { ViewState["Section508Compliant"] = value; }
		}

		/// <summary>The width of the items that set none.</summary>
		public Unit ItemWidthDefault
		{
			// Unset reads as Unit.Empty, so RenderContents writes no width for buttons that set
			// none.
			get { object o = ViewState["ItemWidthDefault"]; return o == null ? Unit.Empty : (Unit)o; }
			set { ViewState["ItemWidthDefault"] = value; }
		}

		/// <summary>Set by a container that writes the toolbar's client init script itself.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsOverriden
		{
			get { return isOverriden; }
			set { isOverriden = value; }
		}

		/// <summary>The container told when the toolbar's view state has been loaded.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IToolbarContainer LoadViewStateListener
		{
			get { return loadViewStateListener; }
			set { loadViewStateListener = value; }
		}

		/// <summary>Makes the buttons the toolbar rebuilds from view state.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IButtonFactoryPlugIn FactoryMethod
		{
			get { return factoryMethod; }
			set { factoryMethod = value; }
		}

		private bool IsUpLevel
		{
			get
			{
				// With Auto and a page, ClientMachine judges the requesting browser. With no page,
				// Auto counts as uplevel, as does every target except DownLevel.
				BrowserTarget target = BrowserTarget;
				if (target == BrowserTarget.Auto && Page != null)
				{
					Infragistics.WebUI.WebControls.ClientMachine client = new Infragistics.WebUI.WebControls.ClientMachine();
					client.FillValues(this);
					return client.IsUpLevel;
				}
				return target != BrowserTarget.DownLevel;
			}
		}

		private bool IsDesignMode
		{
			get { return Site != null && Site.DesignMode; }
		}

		/// <summary>The form field name of an item (a text box's value).</summary>
		internal string ItemPostName(int index)
		{
			// For example, UniqueID "Tb1", a '$' separator and index 2 give "Tb1$i2"; LoadPostData
			// reads text box values under this name.
			return UniqueID + IdSeparator + "i" + index;
		}

		#region View state

		protected override void TrackViewState()
		{
			// The style starts tracking with the control, so style changes made after this are
			// saved.
			base.TrackViewState();
			((IStateManager)defaultStyle).TrackViewState();
		}

		protected override object SaveViewState()
		{
			object[] itemStates = new object[items.Count];
			// Each entry is { key, type as int, item state }; the outer array is { base state,
			// style state, entries }.
			for (int i = 0; i < items.Count; i++)
				itemStates[i] = new object[] { CacheKey(items[i], i), (int)items[i].Type, items[i].SaveState() };
			return new object[] { base.SaveViewState(), ((IStateManager)defaultStyle).SaveViewState(), itemStates };
		}

		/// <summary>The key a rebuilt item is asked of the factory with: "ID#type#index".</summary>
		private string CacheKey(ToolbarItem item, int index)
		{
			// For example, ID "Tb1" and a button at index 0 give "Tb1#Button#0", since the enum
			// writes its name.
			return ID + "#" + item.Type + "#" + index;
		}

		protected override void LoadViewState(object savedState)
		{
			// State that is not an array restores nothing, but the listener below is still told.
			object[] state = savedState as object[];
			if (state != null)
			{
				base.LoadViewState(state[0]);
				((IStateManager)defaultStyle).LoadViewState(state[1]);
				object[] itemStates = (object[])state[2];
				for (int i = 0; i < itemStates.Length; i++)
				{
					object[] saved = (object[])itemStates[i];
					// Only positions past the current count make items; items already declared are
					// reused in place.
					if (i >= items.Count)
					{
						ToolbarItem item = CreateItem((ToolbarItemType)(int)saved[1], (string)saved[0]);
						// A created item already in the collection is not added twice; its
						// position is then skipped by the type check below.
						if (items.IndexOf(item) < 0)
							items.Add(item);
					}
					// State is applied only when the item at this position has the saved type; on
					// a mismatch, the item keeps its own values.
					if (i < items.Count && (int)items[i].Type == (int)saved[1])
						items[i].LoadState(saved[2]);
				}
			}
			// The listener is called whether or not any state was loaded.
			if (loadViewStateListener != null)
				loadViewStateListener.ViewStateLoaded();
		}

		private ToolbarItem CreateItem(ToolbarItemType type, string cacheKey)
		{
			// Non-button types get a plain item. Buttons come from the factory, given the key and
			// its HasCache flag, or are made new when no factory is set.
			if (type != ToolbarItemType.Button)
				return new ToolbarItem(type);
			if (factoryMethod != null)
				return (TBarButton)factoryMethod.Create(cacheKey, factoryMethod.HasCache);
			return new TBarButton();
		}

		#endregion

		#region Postback

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			// With no page, or in the designer, nothing registers for postback and no script is
			// written.
			if (Page == null || IsDesignMode)
				return;
			// Makes LoadPostData run on every postback, even when no field named UniqueID is
			// posted, so text box values are always read.
			Page.RegisterRequiresPostBack(this);
			// Skipped when a container writes the init script itself, or when the browser is
			// downlevel.
			if (!isOverriden && IsUpLevel)
			{
				ClientScript.RegisterCommonScriptResource(Page, JavaScriptFileNameCommon);
				ClientScript.ResolveAndRegisterClientScriptInclude(string.Empty, JavaScriptResource, JavaScriptFileName,
					JavaScriptFileNameDefault, this, "IGWebToolbar", typeof(UltraWebToolbar));
				StringBuilder s = new StringBuilder();
				// Builds "var igtbar_Tb1_Items=[...];var igtbar_Tb1_Props=[...];var
				// igtbar_Tb1_Events=[...];" for ClientID "Tb1", registered once under ClientID
				// with script tags added.
				s.Append("var igtbar_").Append(ClientID).Append("_Items=");
				RenderInitScriptItems(s, ';');
				s.Append("var igtbar_").Append(ClientID).Append("_Props=");
				RenderInitScriptProps(s, ';');
				s.Append("var igtbar_").Append(ClientID).Append("_Events=");
				RenderInitScriptEvents(s, ';');
				Page.ClientScript.RegisterStartupScript(typeof(UltraWebToolbar), ClientID, s.ToString(), true);
			}
		}

		void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
		{
			if (Page != null)
				Page.ClientScript.ValidateEvent(UniqueID, eventArgument);
			int index;
			// The argument must be an item index, for example "3" with five items. Text, negative
			// or out-of-range values are ignored.
			if (!int.TryParse(eventArgument, out index) || index < 0 || index >= items.Count)
				return;
			TBarButton button = items[index] as TBarButton;
			// Clicks on items that are not buttons raise nothing.
			if (button == null)
				return;
			// The same args object goes first to the button's OnClick and then to ButtonClicked,
			// so later handlers see earlier changes.
			ButtonEvent args = new ButtonEvent(button, button.ClickData);
			button.OnClick(args);
			if (ButtonClicked != null)
				ButtonClicked(this, args);
		}

		/// <summary>
		/// Set by LoadPostData and read by RaisePostDataChangedEvent in the same request.
		/// </summary>
		private LocationChangedEvent postedLocation;

		bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			for (int i = 0; i < items.Count; i++)
			{
				// Only text boxes read a field; when the field is missing, the item keeps its
				// text.
				string value = items[i].Type == ToolbarItemType.TextBox ? postCollection[ItemPostName(i)] : null;
				if (value != null)
					items[i].Text = value;
			}
			// When the toolbar is not movable, this returns false, so text box changes alone never
			// trigger RaisePostDataChangedEvent.
			string location = Movable ? postCollection[postDataKey] : null;
			if (string.IsNullOrEmpty(location) || location.IndexOf(',') < 0)
				return false;
			// For example, "10px,20px" gives X 10px and Y 20px; any parts after the second are
			// ignored.
			string[] xy = location.Split(',');
			try
			{
				postedLocation = new LocationChangedEvent(Unit.Parse(xy[0]), Unit.Parse(xy[1]));
			}
			catch (FormatException)
			{
				// An unparsable value leaves LEFT and TOP as they were and reports no change.
				return false;
			}
			// Compares the old strings with the new ones. For example, a stored TOP of "15px"
			// against a posted "20px" gives true, and ASP.NET then calls
			// RaisePostDataChangedEvent.
			bool moved = Style["LEFT"] != postedLocation.Location.X.ToString() || Style["TOP"] != postedLocation.Location.Y.ToString();
			Style["LEFT"] = postedLocation.Location.X.ToString();
			Style["TOP"] = postedLocation.Location.Y.ToString();
			return moved;
		}

		void IPostBackDataHandler.RaisePostDataChangedEvent()
		{
			// Raised only when a position was parsed this request.
			if (postedLocation != null && LocationChanged != null)
				LocationChanged(this, postedLocation);
		}

		#endregion

		#region Rendering

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			base.AddAttributesToRender(writer);
			// Zero spacing and padding let the item cells sit against each other.
			writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
			if (BackgroundImage.Length > 0)
				writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundImage,
					"url(" + new NeutralButtonImagePropertyProvider(Page, new TBarButton()).ResolveImageUrl(BackgroundImage, this) + ")");
			// Absolute placement is added only when the style sets no POSITION of its own.
			if (Movable && Style["POSITION"] == null)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Position, "absolute");
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			for (int i = 0; i < items.Count; i++)
			{
				ToolbarItem item = items[i];
				if (!item.Visible)
					continue;
				// Ids use the collection index even past hidden items. For example, with item 1
				// hidden, the cells are Tb1_0 and Tb1_2, which match the postback arguments.
				writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_" + i);
				defaultStyle.AddAttributesToRender(writer);
				// ItemWidthDefault applies only to buttons that have no width; other items keep
				// their own width.
				Unit width = item.Width.IsEmpty && item.Type == ToolbarItemType.Button ? ItemWidthDefault : item.Width;
				if (!width.IsEmpty)
					writer.AddStyleAttribute(HtmlTextWriterStyle.Width, width.ToString());
				if (TextAlign != TextAlign.Default)
					writer.AddStyleAttribute(HtmlTextWriterStyle.TextAlign, TextAlign.ToString().ToLowerInvariant());
				writer.AddStyleAttribute(HtmlTextWriterStyle.WhiteSpace, "nowrap");
				writer.RenderBeginTag(HtmlTextWriterTag.Td);
				item.RenderContents(this, writer, i);
				writer.RenderEndTag();
			}
			writer.RenderEndTag();
		}

		protected override void Render(HtmlTextWriter writer)
		{
			base.Render(writer);
			// A hidden field named UniqueID holds "LEFT,TOP", for example "10px,20px";
			// LoadPostData receives it as postDataKey.
			if (Movable && Page != null && !IsDesignMode)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
				writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
				writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_loc");
				writer.AddAttribute(HtmlTextWriterAttribute.Value, Style["LEFT"] + "," + Style["TOP"]);
				writer.RenderBeginTag(HtmlTextWriterTag.Input);
				writer.RenderEndTag();
			}
		}

		/// <summary>
		/// The designer's HTML: the toolbar inside a div whose style opens with "z-index:1000", which a
		/// container may replace with its own style.
		/// </summary>
		string Infragistics.WebUI.Design.IProvideDesignTimeHtml.GetDesignTimeHtml()
		{
			StringWriter text = new StringWriter();
			HtmlTextWriter writer = new HtmlTextWriter(text);
			// The div's style opens with "z-index:1000" so that a container can replace it; the
			// toolbar renders inside.
			writer.Write("<div id=\"" + ClientID + "_dt\" style=\"z-index:1000;display:inline-block\">");
			RenderControl(writer);
			writer.Write("</div>");
			writer.Flush();
			return text.ToString();
		}

		/// <summary>The items for the client: [key, text, type, enabled, posts back, image, hover, selected, disabled] each.</summary>
		public void RenderInitScriptItems(StringBuilder s, char separator)
		{
			// For example, [["k","Save",0,true,true,"a.gif","","",""]]. Buttons add four resolved
			// image URLs to the five common entries, and a '\0' separator appends nothing.
			s.Append('[');
			for (int i = 0; i < items.Count; i++)
			{
				ToolbarItem item = items[i];
				TBarButton button = item as TBarButton;
				if (i > 0)
					s.Append(',');
				s.Append('[').Append(Quote(item.Key)).Append(',').Append(Quote(item.Text)).Append(',').Append((int)item.Type)
					.Append(',').Append(item.Enabled ? "true" : "false").Append(',').Append(button != null && button.AutoPostBack ? "true" : "false");
				if (button != null)
				{
					foreach (string url in new string[] { button.Image, button.HoverImage, button.SelectedImage, button.DisabledImage })
						s.Append(',').Append(Quote(button.ResolveImage(this, url)));
				}
				s.Append(']');
			}
			s.Append(']');
			if (separator != '\0')
				s.Append(separator);
		}

		/// <summary>The toolbar's properties for the client: [unique id, movable, enabled, image directory].</summary>
		public void RenderInitScriptProps(StringBuilder s, char separator)
		{
			// Enabled comes from the control, and ImageDirectory is resolved before quoting.
			s.Append('[').Append(Quote(UniqueID)).Append(',').Append(Movable ? "true" : "false").Append(',')
				.Append(Enabled ? "true" : "false").Append(',').Append(Quote(ClientScript.ResolveImageDirectory(ImageDirectory, this))).Append(']');
			if (separator != '\0')
				s.Append(separator);
		}

		/// <summary>The client-side handlers: [Click, MouseOver, MouseOut].</summary>
		public void RenderInitScriptEvents(StringBuilder s, char separator)
		{
			// Unset handlers are written as empty strings by Quote.
			s.Append('[').Append(Quote(ClientSideEvents.Click)).Append(',').Append(Quote(ClientSideEvents.MouseOver)).Append(',')
				.Append(Quote(ClientSideEvents.MouseOut)).Append(']');
			if (separator != '\0')
				s.Append(separator);
		}

		private static string Quote(string value)
		{
			// Null gives "" in quotes. Quotes, backslashes, CR and LF are escaped, and '<' becomes
			// \x3c so the text cannot close the script block. For example, a"b becomes "a\"b".
			StringBuilder s = new StringBuilder("\"");
			foreach (char c in value ?? string.Empty)
			{
				switch (c)
				{
					case '"': s.Append("\\\""); break;
					case '\\': s.Append("\\\\"); break;
					case '\n': s.Append("\\n"); break;
					case '\r': s.Append("\\r"); break;
					case '<': s.Append("\\x3c"); break;
					default: s.Append(c); break;
				}
			}
			return s.Append('"').ToString();
		}

		#endregion
	}
}
