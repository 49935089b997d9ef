using System;
using System.ComponentModel;
using System.Web.UI;
using Infragistics.WebUI.Misc;
using Infragistics.WebUI.Shared.Util;

namespace Infragistics.WebUI.WebControls
{
	/// <summary>
	/// How a <see cref="WebPanel"/> opens and closes on the client.
	/// </summary>
	public enum ExpandEffect
	{
		/// <summary>At once.</summary>
		None,
		/// <summary>Sliding.</summary>
		Slide,
	}

	/// <summary>
	/// A panel with a header that holds its text and an expand image; its template content shows
	/// while it is expanded. A click on the image posts back and toggles <see cref="Expanded"/>
	/// when <see cref="AutoPostBack"/> allows it.
	/// </summary>
	[DefaultProperty("Text")]
	[ToolboxData("<{0}:WebPanel runat=server></{0}:WebPanel>")]
	[Designer("Infragistics.WebUI.Misc.Design.PanelDesigner, Pelvalio.WebUI.Misc.v6.3.Design, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
	public class WebPanel : WebPanelBase, IPostBackEventHandler
	{
		private WebPanelClientSideEvents clientSideEvents;
		private WebPanelAutoPostBack autoPostBack;

		/// <summary>The text of the header.</summary>
		[DefaultValue("")]
		public string Text
		{
			get { object o = this.ViewState["Text"]; return o == null ? string.Empty : (string)o; }
			set { this.ViewState["Text"] = value; }
		}

		/// <summary>True while the content shows.</summary>
		[DefaultValue(true)]
		public bool Expanded
		{
			get { object o = this.ViewState["Expanded"]; return o == null || (bool)o; }
			set { this.ViewState["Expanded"] = value; }
		}

		/// <summary>How the panel opens and closes on the client.</summary>
		[DefaultValue(ExpandEffect.None)]
		public ExpandEffect ExpandEffect
		{
			get { object o = this.ViewState["ExpandEffect"]; return o == null ? ExpandEffect.None : (ExpandEffect)o; }
			set { this.ViewState["ExpandEffect"] = value; }
		}

		/// <summary>The client-side handlers of the panel's events.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public WebPanelClientSideEvents ClientSideEvents
		{
			get
			{
				if (this.clientSideEvents == null)
					this.clientSideEvents = new WebPanelClientSideEvents(this.IsTrackingViewState);
				return this.clientSideEvents;
			}
		}

		/// <summary>The actions that post the page back.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public WebPanelAutoPostBack AutoPostBack
		{
			get
			{
				if (this.autoPostBack == null)
					this.autoPostBack = new WebPanelAutoPostBack(this.IsTrackingViewState);
				return this.autoPostBack;
			}
		}

		/// <summary>True when a client-side handler is set.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeClientSideEvents()
		{
			return this.clientSideEvents != null && this.clientSideEvents.ShouldSerialize();
		}

		/// <summary>True when a postback setting is stored.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeAutoPostBack()
		{
			return this.autoPostBack != null && this.autoPostBack.ShouldSerialize();
		}

		/// <summary>Starts tracking the view state of the panel and of its property objects.</summary>
		protected override void TrackViewState()
		{
			base.TrackViewState();
			if (this.clientSideEvents != null)
				((IStateManager)this.clientSideEvents).TrackViewState();
			if (this.autoPostBack != null)
				((IStateManager)this.autoPostBack).TrackViewState();
		}

		/// <summary>Saves the view state of the panel and of its property objects.</summary>
		protected override object SaveViewState()
		{
			object own = base.SaveViewState();
			object events = this.clientSideEvents == null ? null : ((IStateManager)this.clientSideEvents).SaveViewState();
			object postBack = this.autoPostBack == null ? null : ((IStateManager)this.autoPostBack).SaveViewState();
			if (own == null && events == null && postBack == null)
				return null;
			return new Triplet(own, events, postBack);
		}

		/// <summary>Restores the view state saved by <see cref="SaveViewState"/>.</summary>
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
				((IStateManager)this.ClientSideEvents).LoadViewState(state.Second);
			if (state.Third != null)
				((IStateManager)this.AutoPostBack).LoadViewState(state.Third);
		}

		/// <summary>Writes the header, then the content while the panel is expanded.</summary>
		protected override void RenderContents(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_header");
			writer.RenderBeginTag(HtmlTextWriterTag.Div);
			bool postBack = this.Page != null && !this.IsDesignMode && this.AutoPostBack.ExpandedStateChanged;
			if (postBack)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Href, this.Page.ClientScript.GetPostBackClientHyperlink(this, "toggle"));
				writer.RenderBeginTag(HtmlTextWriterTag.A);
			}
			writer.AddAttribute(HtmlTextWriterAttribute.Src, ClientScript.ResolveImageDirectory(this.ImageDirectory, this)
				+ (this.Expanded ? "ig_collapse.gif" : "ig_expand.gif"));
			writer.AddAttribute(HtmlTextWriterAttribute.Alt, this.Expanded ? "-" : "+");
			writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
			// On a design surface the image and the text are the panel designer's regions 2
			// ("ImageButton") and 1 ("HeaderText"); the content is region 0 (WebPanelBase).
			if (this.IsDesignMode)
				writer.AddAttribute("_designerRegion", "2");
			writer.RenderBeginTag(HtmlTextWriterTag.Img);
			writer.RenderEndTag();
			if (postBack)
				writer.RenderEndTag();
			writer.Write(" ");
			if (this.IsDesignMode)
			{
				writer.AddAttribute("_designerRegion", "1");
				writer.RenderBeginTag(HtmlTextWriterTag.Span);
			}
			writer.Write(this.Text);
			if (this.IsDesignMode)
				writer.RenderEndTag();
			writer.RenderEndTag();

			if (!this.Expanded)
				return;
			writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_content");
			writer.RenderBeginTag(HtmlTextWriterTag.Div);
			base.RenderContents(writer);
			writer.RenderEndTag();
		}

		/// <summary>A click on the expand image toggles <see cref="Expanded"/>.</summary>
		void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
		{
			if (eventArgument == "toggle")
				this.Expanded = !this.Expanded;
		}
	}
}
