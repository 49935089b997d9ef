using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.UltraWebTab
{
	/// <summary>
	/// How the headers of an <see cref="UltraWebTab"/> are laid out when they are wider than the control.
	/// </summary>
	public enum DisplayMode
	{
		/// <summary>On one line.</summary>
		SingleRow,
		/// <summary>Wrapped onto as many lines as they need.</summary>
		MultiRow,
	}

	/// <summary>
	/// Where the headers of an <see cref="UltraWebTab"/> stand: above or below the content, from
	/// the left or the right.
	/// </summary>
	public enum TabOrientation
	{
		/// <summary>Above the content, from the left.</summary>
		TopLeft,
		/// <summary>Above the content, from the right.</summary>
		TopRight,
		/// <summary>Below the content, from the left.</summary>
		BottomLeft,
		/// <summary>Below the content, from the right.</summary>
		BottomRight,
	}

	/// <summary>
	/// A tab strip: a header for each <see cref="Tab"/> of <see cref="Tabs"/>, and below (or above)
	/// the <see cref="ContentPane"/> of the selected one. A click on a header selects its tab on the
	/// client, and posts back first when <see cref="AutoPostBack"/> is set; the selection is kept
	/// across postbacks.
	/// </summary>
	[ParseChildren(true), PersistChildren(false), DefaultProperty("Tabs")]
	[ToolboxData("<{0}:UltraWebTab runat=server></{0}:UltraWebTab>")]
	[Designer(AssemblyRef.Designer)]
	public class UltraWebTab : WebControl, INamingContainer, IPostBackDataHandler, IPostBackEventHandler
	{
		/// <summary>
		/// True once the control has been initialised on a page: a tab's pane then joins the
		/// control's children on first use of its Controls.
		/// </summary>
		internal bool allowAutoAdd;

		/// <summary>
		/// The attribute that marks a designer region on the design surface: the value of
		/// System.Web.UI.Design.DesignerRegion.DesignerRegionAttributeName.
		/// </summary>
		private const string DesignerRegionAttribute = "_designerRegion";

		private Tabs tabs;
		private ClientSideEvents clientSideEvents;

		/// <summary>The tabs and separators, in the order they show.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_UltraWebTab_P_Tabs")]
		public Tabs Tabs
		{
			get
			{
				if (this.tabs == null)
				{
					this.tabs = new Tabs(this);
					if (this.IsTrackingViewState)
						((IStateManager)this.tabs).TrackViewState();
				}
				return this.tabs;
			}
		}

		/// <summary>The number of the selected <see cref="Tab"/> (separators not counted).</summary>
		[DefaultValue(0), LocalizedDescription("LD_UltraWebTab_P_SelectedTab")]
		public int SelectedTab
		{
			get { object o = this.ViewState["SelectedTab"]; return o == null ? 0 : (int)o; }
			set { this.ViewState["SelectedTab"] = value; }
		}

		/// <summary>True when a click on a header posts the page back.</summary>
		[DefaultValue(false), LocalizedDescription("LD_UltraWebTab_P_AutoPostBack")]
		public bool AutoPostBack
		{
			get { object o = this.ViewState["AutoPostBack"]; return o != null && (bool)o; }
			set { this.ViewState["AutoPostBack"] = value; }
		}

		/// <summary>How the headers are laid out.</summary>
		[DefaultValue(DisplayMode.SingleRow), LocalizedDescription("LD_UltraWebTab_P_DisplayMode")]
		public DisplayMode DisplayMode
		{
			get { object o = this.ViewState["DisplayMode"]; return o == null ? DisplayMode.SingleRow : (DisplayMode)o; }
			set { this.ViewState["DisplayMode"] = value; }
		}

		/// <summary>Where the headers stand.</summary>
		[DefaultValue(TabOrientation.TopLeft), LocalizedDescription("LD_UltraWebTab_P_TabOrientation")]
		public TabOrientation TabOrientation
		{
			get { object o = this.ViewState["TabOrientation"]; return o == null ? TabOrientation.TopLeft : (TabOrientation)o; }
			set { this.ViewState["TabOrientation"] = value; }
		}

		/// <summary>The names of the client-side functions that handle the control's events.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true), LocalizedDescription("LD_UltraWebTab_P_ClientSideEvents")]
		public ClientSideEvents ClientSideEvents
		{
			get
			{
				if (this.clientSideEvents == null)
					this.clientSideEvents = new ClientSideEvents(this.IsTrackingViewState);
				return this.clientSideEvents;
			}
		}

		internal bool IsDesign
		{
			get { return this.DesignMode || (this.Site != null && this.Site.DesignMode); }
		}

		/// <summary>Makes sure the tabs' panes are among the children, with their content.</summary>
		internal void EnsureChildren()
		{
			this.EnsureChildControls();
		}

		/// <summary>The tabs changed: their panes are gathered again when next needed.</summary>
		internal void ResetChildren()
		{
			this.ChildControlsCreated = false;
		}

		/// <summary>
		/// Adds each tab's pane to the children, and fills an empty pane from the tab's template or
		/// user control.
		/// </summary>
		protected override void CreateChildControls()
		{
			bool autoAdd = this.allowAutoAdd;
			this.allowAutoAdd = false;
			try
			{
				foreach (TabItem item in this.Tabs)
				{
					Tab tab = item as Tab;
					if (tab == null)
						continue;
					ContentPane pane = tab.ContentPane;
					if (pane.Parent != this)
						this.Controls.Add(pane);
					if (pane.Children.Count > 0)
						continue;
					if (tab.ContentTemplate != null)
						tab.ContentTemplate.InstantiateIn(pane);
					else if (tab.UserControlUrl.Length > 0 && this.Page != null && !this.IsDesign)
						pane.Controls.Add(this.Page.LoadControl(tab.UserControlUrl));
				}
			}
			finally
			{
				this.allowAutoAdd = autoAdd;
			}
		}

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			this.allowAutoAdd = !this.IsDesign;
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			if (this.Page == null)
				return;
			this.Page.RegisterRequiresPostBack(this);
			this.Page.ClientScript.RegisterClientScriptBlock(typeof(UltraWebTab), "igtab", ClientFunctions, true);
		}

		/// <summary>
		/// The client side of the strip: igtab_init keeps a control's event handlers,
		/// igtab_select shows a tab's pane and keeps its number in the hidden field, igtab_fire
		/// calls a handler by name with the control, the tab's header and the event.
		/// </summary>
		private const string ClientFunctions =
			"var igtab_tabs = {};\n" +
			"function igtab_init(id, events) { igtab_tabs[id] = { id: id, events: events }; igtab_fire(id, 'InitializeTabs', null, null); }\n" +
			"function igtab_fire(id, name, tab, e) { var h = igtab_tabs[id].events[name]; if (h && window[h]) window[h](igtab_tabs[id], tab, e); }\n" +
			"function igtab_select(id, n) {\n" +
			" var field = document.getElementById(id + '_sel'), old = field.value, tab = document.getElementById(id + '_tab' + n), e = { cancel: false };\n" +
			" igtab_fire(id, 'Click', tab, e);\n" +
			" if (e.cancel || old == n) return !e.cancel;\n" +
			" igtab_fire(id, 'BeforeSelectedTabChange', tab, e);\n" +
			" if (e.cancel) return false;\n" +
			" var oldTab = document.getElementById(id + '_tab' + old), oldPane = document.getElementById(id + '_cp' + old);\n" +
			" if (oldTab) { oldTab.className = 'igtab_Tab'; oldTab.style.backgroundColor = '#e0e0e0'; } if (oldPane) oldPane.style.display = 'none';\n" +
			" tab.className = 'igtab_Tab igtab_Selected'; tab.style.backgroundColor = 'white'; document.getElementById(id + '_cp' + n).style.display = '';\n" +
			" field.value = n;\n" +
			" igtab_fire(id, 'AfterSelectedTabChange', tab, e);\n" +
			" return true;\n" +
			"}\n";

		/// <summary>
		/// Writes the headers and the panes in a table, the hidden field that keeps the selected
		/// tab, and the script that hands the client its event handlers.
		/// </summary>
		protected override void Render(HtmlTextWriter writer)
		{
			this.EnsureChildControls();
			this.AddAttributesToRender(writer);
			writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
			writer.RenderBeginTag(HtmlTextWriterTag.Table);
			bool bottom = this.TabOrientation == TabOrientation.BottomLeft || this.TabOrientation == TabOrientation.BottomRight;
			if (!bottom)
				this.RenderHeaders(writer);
			this.RenderPanes(writer);
			if (bottom)
				this.RenderHeaders(writer);
			writer.RenderEndTag();

			if (this.IsDesign || this.Page == null)
				return;
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
			writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_sel");
			writer.AddAttribute(HtmlTextWriterAttribute.Name, this.UniqueID);
			writer.AddAttribute(HtmlTextWriterAttribute.Value, this.SelectedTab.ToString(CultureInfo.InvariantCulture));
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "text/javascript");
			writer.RenderBeginTag(HtmlTextWriterTag.Script);
			writer.Write("igtab_init(\"" + this.ClientID + "\", " + this.ClientEventsScript() + ");");
			writer.RenderEndTag();
		}

		/// <summary>The set client-side handlers as a script object: event name to function name.</summary>
		internal string ClientEventsScript()
		{
			ClientSideEvents events = this.ClientSideEvents;
			string[,] handlers = {
				{ "InitializeTabs", events.InitializeTabs },
				{ "AfterSelectedTabChange", events.AfterSelectedTabChange },
				{ "BeforeSelectedTabChange", events.BeforeSelectedTabChange },
				{ "MouseOver", events.MouseOver },
				{ "MouseOut", events.MouseOut },
				{ "Click", events.Click },
				{ "BeforeAsyncSubmit", events.BeforeAsyncSubmit },
				{ "BeforeAsyncResponse", events.BeforeAsyncResponse },
				{ "AfterAsyncResponse", events.AfterAsyncResponse } };
			StringBuilder script = new StringBuilder("{");
			for (int i = 0; i < handlers.GetLength(0); i++)
			{
				if (handlers[i, 1].Length == 0)
					continue;
				if (script.Length > 1)
					script.Append(", ");
				script.Append(handlers[i, 0]).Append(": \"").Append(HttpUtility.JavaScriptStringEncode(handlers[i, 1])).Append('"');
			}
			return script.Append('}').ToString();
		}

		private void RenderHeaders(HtmlTextWriter writer)
		{
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			bool right = this.TabOrientation == TabOrientation.TopRight || this.TabOrientation == TabOrientation.BottomRight;
			writer.AddStyleAttribute(HtmlTextWriterStyle.TextAlign, right ? "right" : "left");
			if (this.DisplayMode == DisplayMode.SingleRow)
				writer.AddStyleAttribute(HtmlTextWriterStyle.WhiteSpace, "nowrap");
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			int number = 0;
			foreach (TabItem item in this.Tabs)
			{
				Tab tab = item as Tab;
				if (tab == null)
				{
					writer.AddAttribute(HtmlTextWriterAttribute.Class, "igtab_Separator");
					writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "inline-block");
					writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "8px");
					writer.RenderBeginTag(HtmlTextWriterTag.Span);
					writer.RenderEndTag();
					continue;
				}
				this.RenderHeader(writer, tab, number++);
			}
			writer.RenderEndTag();
			writer.RenderEndTag();
		}

		private void RenderHeader(HtmlTextWriter writer, Tab tab, int number)
		{
			string n = number.ToString(CultureInfo.InvariantCulture);
			bool selected = number == this.SelectedTab;
			writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_tab" + n);
			writer.AddAttribute(HtmlTextWriterAttribute.Class, selected ? "igtab_Tab igtab_Selected" : "igtab_Tab");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "inline-block");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Padding, "2px 10px");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Cursor, "pointer");
			writer.AddStyleAttribute("border", "1px solid gray");
			writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, selected ? "white" : "#e0e0e0");
			if (this.IsDesign)
				writer.AddAttribute(DesignerRegionAttribute, n);
			else if (this.Page != null)
			{
				string select = "igtab_select('" + this.ClientID + "', " + n + ")";
				if (this.AutoPostBack)
					select = "if (" + select + ") " + this.Page.ClientScript.GetPostBackEventReference(this, n);
				writer.AddAttribute(HtmlTextWriterAttribute.Onclick, select);
				writer.AddAttribute("onmouseover", "igtab_fire('" + this.ClientID + "', 'MouseOver', this, event)");
				writer.AddAttribute("onmouseout", "igtab_fire('" + this.ClientID + "', 'MouseOut', this, event)");
			}
			writer.RenderBeginTag(HtmlTextWriterTag.Span);
			writer.WriteEncodedText(tab.Text);
			writer.RenderEndTag();
		}

		/// <summary>
		/// A div per tab, only the selected one shown; at design time only the selected tab's,
		/// marked as the editable region that follows the headers' regions.
		/// </summary>
		private void RenderPanes(HtmlTextWriter writer)
		{
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			writer.AddStyleAttribute(HtmlTextWriterStyle.VerticalAlign, "top");
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			int count = 0;
			foreach (TabItem item in this.Tabs)
				if (item is Tab)
					count++;
			for (int number = 0; number < count; number++)
			{
				Tab tab = this.Tabs.GetTab(number);
				bool selected = number == this.SelectedTab;
				if (this.IsDesign && !selected)
					continue;
				writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_cp" + number.ToString(CultureInfo.InvariantCulture));
				if (this.IsDesign && tab.TargetUrl.Length <= 2 && tab.UserControlUrl.Length <= 4)
					writer.AddAttribute(DesignerRegionAttribute, count.ToString(CultureInfo.InvariantCulture));
				if (!tab.BorderColor.IsEmpty)
					writer.AddStyleAttribute(HtmlTextWriterStyle.BorderColor, System.Drawing.ColorTranslator.ToHtml(tab.BorderColor));
				if (tab.BorderStyle != BorderStyle.NotSet)
					writer.AddStyleAttribute(HtmlTextWriterStyle.BorderStyle, tab.BorderStyle.ToString());
				if (!tab.BorderWidth.IsEmpty)
					writer.AddStyleAttribute(HtmlTextWriterStyle.BorderWidth, tab.BorderWidth.ToString(CultureInfo.InvariantCulture));
				if (tab.Scrollable != OverflowType.NotSet)
					writer.AddStyleAttribute(HtmlTextWriterStyle.Overflow, tab.Scrollable.ToString().ToLowerInvariant());
				if (!selected)
					writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
				writer.RenderBeginTag(HtmlTextWriterTag.Div);
				if (tab.TargetUrl.Length > 0)
				{
					writer.AddAttribute(HtmlTextWriterAttribute.Src, this.ResolveClientUrl(tab.TargetUrl));
					if (tab.FrameTitle.Length > 0)
						writer.AddAttribute(HtmlTextWriterAttribute.Title, tab.FrameTitle);
					writer.AddAttribute("frameborder", "0");
					writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
					writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "100%");
					writer.RenderBeginTag(HtmlTextWriterTag.Iframe);
					writer.RenderEndTag();
				}
				else
					tab.ContentPane.RenderControl(writer);
				writer.RenderEndTag();
			}
			writer.RenderEndTag();
			writer.RenderEndTag();
		}

		/// <summary>Takes the tab the client selected from the hidden field.</summary>
		bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			int selected;
			if (int.TryParse(postCollection[postDataKey], NumberStyles.Integer, CultureInfo.InvariantCulture, out selected)
				&& this.Tabs.GetTab(selected) != null)
				this.SelectedTab = selected;
			return false;
		}

		void IPostBackDataHandler.RaisePostDataChangedEvent()
		{
		}

		/// <summary>A click on a header with <see cref="AutoPostBack"/> set: selects that tab.</summary>
		void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
		{
			int selected;
			if (int.TryParse(eventArgument, NumberStyles.Integer, CultureInfo.InvariantCulture, out selected)
				&& this.Tabs.GetTab(selected) != null)
				this.SelectedTab = selected;
		}

		protected override void TrackViewState()
		{
			base.TrackViewState();
			if (this.tabs != null)
				((IStateManager)this.tabs).TrackViewState();
			if (this.clientSideEvents != null)
				((IStateManager)this.clientSideEvents).TrackViewState();
		}

		protected override object SaveViewState()
		{
			object own = base.SaveViewState();
			object tabs = this.tabs == null ? null : ((IStateManager)this.tabs).SaveViewState();
			object events = this.clientSideEvents == null ? null : ((IStateManager)this.clientSideEvents).SaveViewState();
			if (own == null && tabs == null && events == null)
				return null;
			return new Triplet(own, tabs, events);
		}

		protected override void LoadViewState(object savedState)
		{
			Triplet state = savedState as Triplet;
			if (state == null)
			{
				base.LoadViewState(savedState);
				return;
			}
			base.LoadViewState(state.First);
			if (state.Second != null)
				((IStateManager)this.Tabs).LoadViewState(state.Second);
			if (state.Third != null)
				((IStateManager)this.ClientSideEvents).LoadViewState(state.Third);
		}
	}
}
