using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Collections;

using Infragistics.WebUI.WebControls;
using System.ComponentModel.Design;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.Misc;

namespace Infragistics.WebUI.Misc
{
	/// <summary>
	/// An AJAX ASP.NET Web Server Control that will help to update a specific section of the web page without the whole page refresh. 
	/// To Refresh a section of the page, use LinkedRefreshControlID and RefreshTargetIDs properties, 
	/// set display to None and place it underneath the controls to be refreshed.
	/// </summary>
	[
	DefaultEvent("ContentRefresh"),
	ToolboxData("<{0}:WebAsyncRefreshPanel runat=server></{0}:WebAsyncRefreshPanel>"),
	ToolboxBitmapAttribute(typeof(WebAsyncRefreshPanel), "WebRefreshPanel.WebAsyncRefreshPanel.bmp"),
	Designer("Infragistics.WebUI.Misc.Design.WebAsyncRefreshPanelDesigner,Pelvalio.WebUI.Misc.v6.3.Design, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")
	,IntellisenseTargetNamespaceAttribute("http://schemas.infragistics.com/ASPNET/WebControls/WebMisc/WebAsyncRefreshPanel")
	,UltraLicense("WebAsyncRefreshPanel"),LicenseProvider(typeof(UltraLicenseProvider))
	]
	public class WebAsyncRefreshPanel : System.Web.UI.WebControls.Panel, ICallBackResponseRenderer, ILinkedCallBackManager, IGetClientSideEvents, IUltraLicensedComponent
	{
		private const string	JavaScriptDirectoryID = "IG_0";
		private const string	BrowserTargetID = "IG_1";
		private const string	DisplayID = "IG_2";
		private const string	LinkedRefreshControlIDID = "IG_3";
		private const string	TriggerControlIDsID = "IG_4";
		private const string	RefreshTargetIDsID = "IG_5";
		private const string	OverflowID = "IG_6";
		private const string	CustomRulesID = "IG_7";
		private const string	RefreshCompleteID = "IG_A";
		private const string	InitializePanelID = "IG_I";
		private const string	RefreshRequestID = "IG_BS";
		private const string	RefreshResponseID = "IG_BR";
		private const string	CurrentTriggers = "WebAsyncRefreshPanel_Triggers";
		private const string	DefJavaScriptDirectory = "";

		/// <summary>
		/// These track a child renderer that emits several fragments. A start of -1 means no such
		/// child is in progress.
		/// </summary>
		private int		childWithMultiHtmlsNumber = -1, childWithMultiHtmlsStart = -1;

		/// <summary>
		/// The event raises every time Panel sends AJAX request.
		/// Put your data refreshing logic into event handler.
		/// </summary>
		[LocalizedCategory("LC_Action")]
		[LocalizedDescription("LD_WebAsyncRefreshPanel_E_ContentRefresh")]
		public event RefreshHandler ContentRefresh;

		private CallBackManager				callBackManager;
		private ClientMachine				client = null;
		private object[]					linkedPanels = null;
		private bool						wasRendered = false, wasAddedLinkedPanels = false;
		private ArrayList					listOfLinkedPanels = null;
		/// <summary>
		/// This is the number of response indexes taken up by multi-fragment children already
		/// finished. RenderHtmlAtIndex subtracts it before looking up a list position.
		/// </summary>
		private int							indexShift = 0;
		private UltraLicense				license = null;

		/// <summary>
		/// Constructs a new WebAsyncRefreshPanel
		/// <see cref="Infragistics.WebUI.Misc.WebAsyncRefreshPanel"/>
		/// </summary>
		public WebAsyncRefreshPanel()
		{
			license = LicenseManager.Validate(typeof(WebAsyncRefreshPanel), this) as UltraLicense;

			// Setting default values
			this.Width = Unit.Pixel(80);
			// These sizes match the DefaultValue attributes on Width and Height, so the designer
			// does not serialize them unless they are changed.
			this.Height = Unit.Pixel(20);
		}

		/// <summary>
		/// Gets About text of the panel
		/// </summary>
		[LocalizedDescription("LD_Control_P_About")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ParenthesizePropertyName(true), EditorBrowsable(EditorBrowsableState.Never)]
		[Editor("Infragistics.WebUI.Shared.AboutDialogEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[DesignOnly(true)]
		[LocalizedCategory("LC_Design")]
		public object About
		{
			get
			{
				return null;
			}
		}

		#region IUltraLicensedComponent Interface
		UltraLicense IUltraLicensedComponent.License
		{get{return this.license;}}
		#endregion

		/// <summary>
		/// The directory to the required .js files. Defaults to "".
		/// </summary>
		[LocalizedCategory("LC_JavaScriptFiles")]
		[LocalizedDescription("LD_WebAsyncRefreshPanel_P_JavaScriptDirectory")]
		[DefaultValue("")]
		public string JavaScriptDirectory 
		{
			get
			{
				// A missing entry, or a value of any other type, reads as the default. The other
				// ViewState-backed properties work the same way.
				object	o = this.ViewState[JavaScriptDirectoryID];
				if(!(o is String))
					return DefJavaScriptDirectory;

				return (string)o;
			}
			set
			{
				this.ViewState[JavaScriptDirectoryID] = value;
			}
		}

		/// <summary>
		/// Gets/sets BrowserTarget for this instance. Possible values are: Uplevel and Downlevel. Default value is 'Uplevel'. 
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_WebAsyncRefreshPanel_P_BrowserTarget")]
		[DefaultValue(BrowserTarget.Uplevel)]
		public BrowserTarget BrowserTarget 
		{
			get
			{
				object	o = this.ViewState[BrowserTargetID];
				if(!(o is BrowserTarget))
					return BrowserTarget.Uplevel;

				return (BrowserTarget)o;
			}
			set
			{
				this.ViewState[BrowserTargetID] = value;
			}
		}

		/// <summary>
		/// Must be Display.Block when the panel will contain all of the page.
		/// Got/set display for this control.
		/// </summary>
		[LocalizedCategory("LC_Layout")]
		[LocalizedDescription("LD_WebAsyncRefreshPanel_P_Display")]
		[DefaultValue(Display.NotSet)]
		public Display Display
		{
			get
			{
				object	o = this.ViewState[DisplayID];
				if(!(o is Display))
					return Display.NotSet;

				return (Display)o;
			}
			set
			{
				this.ViewState[DisplayID] = value;
			}
		}

		/// <summary>
		/// Gets/sets Overflow. Possible values are: Auto, Hidden, Scroll, Visible, NotSet.
		/// </summary>
		[LocalizedCategory("LC_Layout")]
		[LocalizedDescription("LD_WebAsyncRefreshPanel_P_Overflow")]
		[DefaultValue(OverflowType.NotSet)]
		public OverflowType Overflow
		{
			get
			{
				object	o = this.ViewState[OverflowID];
				if(!(o is OverflowType))
					return OverflowType.NotSet;

				return (OverflowType)o;
			}
			set
			{
				this.ViewState[OverflowID] = value;
			}
		}

		/// <summary>
		/// Gets/sets custom rules. For instance, "word-wrap:break-word;color:green".
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_WebAsyncRefreshPanel_P_CustomRules")]
		[DefaultValue("")]
		public string CustomRules
		{
			get
			{
				object	o = this.ViewState[CustomRulesID];
				if(!(o is String))
					return String.Empty;

				return (string)o;
			}
			set
			{
				this.ViewState[CustomRulesID] = value;
			}
		}

		#region ID of user control that have sub tags which is to be refreshed. Control ID must be preceded by '@' character.

		/// <summary>
		/// Gets/sets LinkedRefreshControlID. 
		/// This property can be used to define sub tags of the control, by this property, for which all the Property Triggers as well as the property RefreshTargetIDs should be enabled.
		/// All sub-controls are referred as Linked Control. 
		/// No need to set this property when the control with panel is not used as a web user control. 
		/// If there are multiple Linked Controls, this property must be the parent control of the LinkedControls. 
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_WebAsyncRefreshPanel_P_LinkedRefreshControlID")]
		[Editor("Infragistics.WebUI.Design.LinkedRefreshControlIDEditor,Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[DefaultValue("")]
			public string LinkedRefreshControlID
		{
			get
			{
				object	o = this.ViewState[LinkedRefreshControlIDID];
				if(!(o is String))
					return string.Empty;

				return (string)o;
			}
			set
			{
				this.ViewState[LinkedRefreshControlIDID] = value;
			}
		}

		/// <summary>
		/// Gets/sets TriggerControlIDs. 
		/// The IDs of controls that will be used as triggers should be set by this property. Control ID must be preceded by '@' and separated by commas. For example, "@checkbox1, @checkbox2". 
		/// Triggers are used to trigger the Async refreshing of some or all of the sub tags of the control.
		/// No need to set this property if you are using IGWebControls as triggers, these controls have default functions invoking Async Refresh. Using IGWebControls ease your code writing and prevents unnecessary coding.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_WebAsyncRefreshPanel_P_TriggerControlIDs")]
		[Editor("Infragistics.WebUI.Misc.Design.TriggerControlIDsEditor,Pelvalio.WebUI.Misc.v6.3.Design, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[DefaultValue("")]
		public string TriggerControlIDs
		{
			get
			{
				object	o = this.ViewState[TriggerControlIDsID];
				if(!(o is String))
					return string.Empty;

				return (string)o;
			}
			set
			{
				this.ViewState[TriggerControlIDsID] = value;
			}
		}
		#endregion
		
		#region ID of controls which is to be refreshed. Use '@' character to address container controls.

		/// <summary>
		/// Gets/sets RefreshTargetIDs.
		/// The IDs of controls that will be refresh when event is triggered by the trigger controls.I
		/// Control ID must be preceded by '@' and separated by commas. For example, "@checkbox1, @checkbox2". 
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_WebAsyncRefreshPanel_P_RefreshTargetIDs")]
		[DefaultValue("")]
		[Editor("Infragistics.WebUI.Misc.Design.RefreshTargetIDsEditor,Pelvalio.WebUI.Misc.v6.3.Design, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public string RefreshTargetIDs
		{
			get
			{
				object	o = this.ViewState[RefreshTargetIDsID];
				if(!(o is String))
					return string.Empty;

				return (string)o;
			}
			set
			{
				this.ViewState[RefreshTargetIDsID] = value;
			}
		}
		#endregion

		/// <summary>
		/// Gets/sets the width of this WebAsyncRefreshPanel
		/// </summary>
		[DefaultValue(typeof(Unit), "80px")]
		public override Unit Width
		{
			get{ return base.Width; }
			set{ base.Width = value; }
		}

		/// <summary>
		/// Gets/sets the height of this WebAsyncRefreshPanel
		/// </summary>
		[DefaultValue(typeof(Unit), "20px")]
		public override Unit Height
		{
			get{ return base.Height; }
			set{ base.Height = value; }
		}

		/// <summary>
		/// Obsolete. Don't use this property, or it will throw InvalidOperationException.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override string DefaultButton
		{
			get{ return base.DefaultButton; }
			set{ base.DefaultButton = value; }
		}

		/// <summary>
		/// Obsolete. Don't use this property, or it will throw InvalidOperationException.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override ScrollBars ScrollBars
		{
			get{ return base.ScrollBars; }
			set{ base.ScrollBars = value; }
		}

		/// <summary>
		/// Obsolete. Don't use this property, or it will throw InvalidOperationException.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override string GroupingText
		{
			get{ return base.GroupingText; }
			set{ base.GroupingText = value; }
		}

		#region GetClientSideEvents() Interface implementation
		string IGetClientSideEvents.GetClientSideControlName()
		{
			return ID;
		}

		object IGetClientSideEvents.GetClientSideEvents()
		{
			return this.ClientSideEvents;
		}
		#endregion

		#region ClientSideEvents

		private WebAsyncRefreshPanelClientSideEvents clientSideEvents;

		/// <summary>
		/// Gets/sets the ClientSideEvents object.
		/// </summary>
		[LocalizedDescription("LD_WebAsyncRefreshPanel_P_ClientSideEvents")]
		[LocalizedCategory("LC_Behavior")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public WebAsyncRefreshPanelClientSideEvents ClientSideEvents
		{
			get
			{
				if (this.clientSideEvents == null)
					this.clientSideEvents = new WebAsyncRefreshPanelClientSideEvents( this );

				return this.clientSideEvents;
			}
		}

		/// <summary>
		/// Called by Form to determine if there is anything to serialize for this property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeClientSideEvents()
		{
			// ClientSideEvents is serialized only when at least one of the four handler strings is
			// non-empty.
			return this.InitializePanel.Length > 0
				|| this.RefreshResponse.Length > 0
				|| this.RefreshRequest.Length > 0 
				|| this.RefreshComplete.Length > 0;
		}

		/// <summary>
		/// Called to reset the ClientSideEvents back to their default settings by the designers
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetClientSideEvents()
		{
			// Once the keys are removed, each handler getter returns an empty string again.
			this.ViewState.Remove( InitializePanelID );
			this.ViewState.Remove( RefreshRequestID );
			this.ViewState.Remove( RefreshResponseID );
			this.ViewState.Remove( RefreshCompleteID );

			// need this so that the designer controls will shadow any outstanding changes
			// to this member
			if (this.IsDesign)
			{
				Infragistics.WebUI.Shared.Style.UpdateDesigner( this, "InitializePanel");
				Infragistics.WebUI.Shared.Style.UpdateDesigner( this, "RefreshRequest");
				Infragistics.WebUI.Shared.Style.UpdateDesigner( this, "RefreshResponse");
				Infragistics.WebUI.Shared.Style.UpdateDesigner( this, "RefreshComplete");
				Infragistics.WebUI.Shared.Style.UpdateDesigner( this, "ClientSideEvents" );
			}
		}

		/// <summary>
		/// ClientSideEvent. Event is occured when Panel is initializing.
		/// </summary>
		[DefaultValue("")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public string InitializePanel 
		{
			get
			{
				object	o = this.ViewState[InitializePanelID];
				if(!(o is String))
					return string.Empty;

				return (string)o;
			}
			set
			{
				this.ViewState[InitializePanelID] = value;
				if (this.IsDesign)
					Infragistics.WebUI.Shared.Style.UpdateDesigner( this, "InitializePanel");
			}
		}

		/// <summary>
		/// ClientSideEvent. Event is occured when Panel get AJAX response.
		/// </summary>
		[DefaultValue("")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public string RefreshResponse
		{
			get
			{
				object	o = this.ViewState[RefreshResponseID];
				if(!(o is String))
					return string.Empty;

				return (string)o;
			}
			set
			{
				this.ViewState[RefreshResponseID] = value;
				if (this.IsDesign)
					Infragistics.WebUI.Shared.Style.UpdateDesigner( this, "RefreshResponse");
			}
		}

		/// <summary>
		/// ClientSideEvent. Event is occured when Panel send AJAX request to the server.
		/// </summary>
		[DefaultValue("")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public string RefreshRequest
		{
			get
			{
				object	o = this.ViewState[RefreshRequestID];
				if(!(o is String))
					return string.Empty;

				return (string)o;
			}
			set
			{
				this.ViewState[RefreshRequestID] = value;
				if (this.IsDesign)
					Infragistics.WebUI.Shared.Style.UpdateDesigner( this, "RefreshRequest");
			}
		}

		/// <summary>
		/// ClientSideEvent. Event is occured after the content of the panel was refreshed.
		/// </summary>
		[DefaultValue("")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public string RefreshComplete
		{
			get
			{
				object	o = this.ViewState[RefreshCompleteID];
				if(!(o is String))
					return string.Empty;

				return (string)o;
			}
			set
			{
				this.ViewState[RefreshCompleteID] = value;
				if (this.IsDesign)
					Infragistics.WebUI.Shared.Style.UpdateDesigner( this, "RefreshComplete");
			}
		}
		#endregion

		/// <summary>
		/// Gets a value indicating whether the current web request was called as a result of an Asynchronous Processing.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool IsAsyncPostBack
		{
			get
			{
				return callBackManager != null;
			}
		}

		/// <summary>
		/// Override of Render method. No rendering is performed when there is no AJAX request. 
		/// </summary>
		/// <param name="writer">The HtmlTextWriter object that receives the server control content.</param>
		protected override void Render(HtmlTextWriter writer) 
		{
			if(callBackManager != null)
				callBackManager.Destroy();
			
			// For brouser that does not suppot AJAX or in desinging time we don't render tags of the panel.
			if(!IsUpLevel() || IsDesign)
				base.Render(writer);
			else
			{
				// Render tags of the panel by ourselves.
				WriteStart(writer);
				
				// Render content Html of the panel by ourselves.
				RenderContents(writer);

				// Close tags of the panel by ourselves.
				WriteEnd(writer);
			}
		}

		/// <summary>
		/// Write html tags of the panel before panel content.
		/// </summary>
		/// <param name="writer">The HtmlTextWriter object that receives the start tags.</param>
		private void WriteStart(HtmlTextWriter writer)
		{
			writer.Write("<div");
			writer.Write(" id=\"{0}\"", this.ClientID);
			if (this.CssClass.Length > 0)
				writer.Write(" class=\"{0}\"", this.CssClass);

			System.Web.UI.AttributeCollection ac = this.Attributes;
			if (ac != null)
			{
				foreach (string key in ac.Keys)
				{
					// The style attribute is skipped here because all styles are merged into the
					// single style attribute written below.
					if (!key.ToUpper().Equals("STYLE"))
					{
						writer.Write(" {0}=\"{1}\"", key, ac[key]);
					}
				}
			}
			writer.Write(" style=\"");

			// CustomRules.
			string tmp = this.CustomRules;
			// Rules of four characters or fewer are ignored. Quotes are removed so they cannot
			// close the style attribute, and trailing spaces and semicolons collapse to one. For
			// example, "color:green; ;" becomes "color:green;".
			if(tmp.Length > 4)
				writer.Write(tmp.Replace("'","").Replace("\"", "").TrimEnd(' ', ';') + ";");
			{
				CssStyleCollection	csc = this.Attributes.CssStyle;
				if (csc != null && csc.Count > 0)
				{
					foreach (string key in csc.Keys)
						writer.Write("{0}:{1};", key, csc[key]);
				}
			}

			// Width attribute.
			if (!this.Width.IsEmpty)
				writer.Write("width:{0};", this.Width.ToString(CultureInfo.InvariantCulture));

			// Height attribute.
			if (!this.Height.IsEmpty)
				writer.Write("height:{0};", this.Height.ToString(CultureInfo.InvariantCulture));

			// BackColor attribute.
			if (!this.BackColor.IsEmpty)
				writer.Write("background-color:{0};", ColorTranslator.ToHtml(this.BackColor));

			// Border attributes.
			if (!this.BorderWidth.IsEmpty)
				writer.Write("border-width:{0};", this.BorderWidth.ToString(CultureInfo.InvariantCulture));
			if (!this.BorderColor.IsEmpty)
				writer.Write("border-color:{0};", ColorTranslator.ToHtml(this.BorderColor));
			if(this.BorderStyle != BorderStyle.NotSet)
				writer.Write("border-style:{0};", this.BorderStyle.ToString());

			// ForeColor attribute.
			if (!this.ForeColor.IsEmpty)
				writer.Write("color:{0};", ColorTranslator.ToHtml(this.ForeColor));

			// Set Font of the panel.
			FontInfo	fnt = this.Font;
			int			cnt = fnt.Names.Length;
			if(cnt > 0)
			{
				writer.Write("font-family:");
				bool written = false;
				for (int i = 0; i < cnt; i++ )
				{
					// Font names of one character or less are skipped, and a comma goes only
					// between names that are written.
					if(fnt.Names[i].Length > 1)
					{
						if(written)
							writer.Write(",");
						writer.Write(fnt.Names[i]);
						written = true;
					}
				}
				writer.Write(";");
			}
			if(!fnt.Size.IsEmpty)
				writer.Write("font-size:{0};", fnt.Size.ToString(CultureInfo.InvariantCulture));
			if(fnt.Bold)
				writer.Write("font-weight:bold;");
			if(fnt.Italic)
				writer.Write("font-style:italic;");
			if(fnt.Underline || fnt.Overline || fnt.Strikeout)
			{
				writer.Write("text-decoration:");
				// Only the later values get a leading space, so the result reads like "underline
				// overline line-through".
				if(fnt.Underline)
					writer.Write("underline");
				if(fnt.Overline)
					writer.Write(" overline");
				if(fnt.Strikeout)
					writer.Write(" line-through");
				writer.Write(";");
			}

			// Background image attribute.
			tmp = this.BackImageUrl.Trim();
			// Spaces in the URL become %20 before it is resolved against this control.
			if(tmp.Length > 1)
				writer.Write("background-image:url({0});", Shared.Util.ClientScript.ResolveUrl(tmp.Replace(" ", "%20"), this));


			// Overflow attribute.
			if(this.Overflow != OverflowType.NotSet)
				writer.Write("overflow:{0};", this.Overflow.ToString().ToLower(CultureInfo.InvariantCulture));

			// Display attribute.
			switch(this.Display)
			{
			case Display.Inline:
				tmp = "inline";
				break;

			case Display.Block:
				tmp = "block";
				break;

			case Display.None:
				// None also hides the element, in addition to removing it from layout.
				tmp = "none;visibility:hidden";
				break;

			default:
				tmp = null;
				break;
			}
			if(tmp != null)
				writer.Write("display:{0};", tmp);

			// Set text flow.
			ContentDirection dir = this.Direction;
			if(dir != ContentDirection.NotSet)
				writer.Write("direction:{0};", (dir == ContentDirection.LeftToRight ? "ltr" : "rtl"));

			// Other tag attributes.
			writer.Write("\"");
			if (!this.Wrap)
				writer.Write(" nowrap=\"nowrap\"");
			if (this.HorizontalAlign != HorizontalAlign.NotSet)
				writer.Write(" align=\"{0}\"", this.HorizontalAlign);
			if (this.AccessKey.Length > 0)
				writer.Write(" accesskey=\"{0}\"", this.AccessKey);
			if (this.TabIndex != 0)
				writer.Write(" tabindex=\"{0}\"", this.TabIndex);
			// Double quotes in the tooltip are escaped because it is written inside a
			// double-quoted attribute.
			if (this.ToolTip.Length > 0)
				writer.Write(" title=\"{0}\"", this.ToolTip.Replace("\"", "&quot;"));
			writer.Write(">");
		}

		/// <summary>
		/// Write Html tags of the panel after panel content was rendered.
		/// </summary>
		/// <param name="writer">The HtmlTextWriter object that receives the final tags.</param>
		private void WriteEnd(HtmlTextWriter writer)
		{
			writer.Write("</div>");
			
			// Write JavaScript that will initialize AJAX Panel.
			Page page = this.Page;
			// Outside a callback the script is registered as a startup script keyed by UniqueID,
			// so each panel registers it once. Inside a callback it is written straight after the
			// div.
			bool isScript = page != null && !Shared.Util.ClientScript.IsInsideOfCallBack(this);

			StringBuilder	sb = new StringBuilder("<script type='text/javascript'>");
			if(isScript)
				sb.Append("<!--\r\n");
			sb.Append("try{");
			// The arguments are ClientID, UniqueID, the trigger list and an optional array of
			// event handlers.
			sb.Append("ig_shared.getCBManager().newPanel('").Append(this.ClientID).Append("','").Append(this.UniqueID)
				.Append("','");
			// Quotes are removed because the list is placed inside a single-quoted JavaScript
			// string.
			string trgs = TriggerControlIDs.Replace("'", string.Empty).Replace("\"", string.Empty);

			// Initialize list of triggers.
			HttpContext context = null;
			// The context is looked up only when there are triggers. Any exception, or a missing
			// Items collection, leaves it null.
			if(trgs.Length > 0)
			{
				try
				{
					context = HttpContext.Current;
					if(context != null && context.Items == null)
						context = null;
				}
				catch(Exception){}
			}
			// Triggers are recorded in HttpContext.Items for the whole request, so two panels
			// cannot claim the same trigger. Registration and the duplicate check are skipped when
			// no context is available.
			if(context != null)
			{
				// Entries are lowercased, so the duplicate test ignores case. They are not
				// trimmed, so "@a, @b" yields "@a" and " @b".
				string[]	list = trgs.ToLower(CultureInfo.InvariantCulture).Split(',');
				string[] registeredTriggers = context.Items[CurrentTriggers] as string[];
				string[]	newList;
				if(registeredTriggers == null || registeredTriggers.Length < 1)
					newList = list;
				else
				{
					// The new triggers come first, followed by those already registered. For
					// example, registered {"@a"} plus "@b,@c" gives {"@b","@c","@a"}.
					int	length = list.Length;
					newList = new string[length + registeredTriggers.Length];
					for (int i = 0; i < length; i++)
					{
						newList[i] = list[i];
						for (int j = 0; j < registeredTriggers.Length; j++)
						{
							if(list[i].Equals(registeredTriggers[j]))
								throw new ArgumentException("Same trigger '" + list[i] 
									+ "' can not be used for different WebAsyncRefreshPanels. Please use "
									+ "LinkedRefreshControlID property instead.", trgs);
							// Split always returns at least one entry, so the i == 0 pass copies
							// every registered trigger.
							if(i == 0)
								newList[length + j] = registeredTriggers[j];
						}
					}
				}
				context.Items[CurrentTriggers] = newList;
			}
			sb.Append(trgs).Append("'");

			string	initializePanel = this.InitializePanel;
			string	refreshRequest = this.RefreshRequest;
			string	refreshResponse = this.RefreshResponse;
			string	refreshComplete = this.RefreshComplete;
			// The array is written only when at least one handler is set. Its positions are fixed
			// (initialize, request, response, complete), and unset handlers stay as null to keep
			// them in place.
			if(initializePanel.Length > 0 || refreshRequest.Length > 0 || refreshResponse.Length > 0 || refreshComplete.Length > 0)
			{// Create events signature.
				sb.Append(",[");
				// Single quotes become &quot; so the handler text cannot end the JavaScript string
				// early.
				if(initializePanel.Length == 0)
					sb.Append("null,");
				else
					sb.Append("'").Append(initializePanel.Replace("'", "&quot;")).Append("',");
				if(refreshRequest.Length == 0)
					sb.Append("null,");
				else
					sb.Append("'").Append(refreshRequest.Replace("'", "&quot;")).Append("',");
				if(refreshResponse.Length == 0)
					sb.Append("null,");
				else
					sb.Append("'").Append(refreshResponse.Replace("'", "&quot;")).Append("',");
				if(refreshComplete.Length == 0)
					sb.Append("null");
				else
					sb.Append("'").Append(refreshComplete.Replace("'", "&quot;")).Append("'");
				sb.Append("]");
			}
			sb.Append(");");

			// If initialization fails on the client, the panel's UniqueID is shown in the window
			// status and no exception propagates.
			sb.Append("}catch(e){window.status='Can not init ").Append(this.UniqueID).Append("';}");
			if(isScript)
				sb.Append("\r\n//-->");
			sb.Append("</script>");
			if(isScript)
			{
				sb.Append("\n");
				string	key = string.Format(CultureInfo.InvariantCulture, "_{0}_start", this.UniqueID);
				page.ClientScript.RegisterStartupScript(typeof(WebAsyncRefreshPanel), key, sb.ToString());
			}
			else
				writer.Write(sb.ToString());
		}

		/// <summary>
		/// Called when server control was initializing.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			Page page = this.Page;
			
			// No callback manager is created for downlevel clients, at design time or without a
			// page. IsAsyncPostBack and ContentRefresh both depend on this field.
			if(page == null || !IsUpLevel() || IsDesign)
				return;

			// Initialization of AJAX. Need for handing of AJAX request.
			callBackManager = CallBackManager.Initialize(this, this.Context);

			// On postbacks this panel is offered to the control named by LinkedRefreshControlID,
			// if that control implements ILinkedCallBackManager.
			if(page.IsPostBack)
				page.PreRender += new EventHandler(PageOnPreRender);
		}

		/// <summary>
		/// Ononly event handler that will proceed AJAX requests.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			
			// ContentRefresh is raised only when a callback manager exists.
			if(callBackManager != null && ContentRefresh != null)
				ContentRefresh(this, new EventArgs());
		}

		/// <summary>
		/// Proceeds when page rendering is coming, but html form controls are not rendered.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">Event argomrnts.</param>
		private void PageOnPreRender(object sender, EventArgs e)
		{
			// Finding control that provides refreshing of portlets content.
			Control	ctrl = this.FindPanel(LinkedRefreshControlID);

			// Submit this portlet to be refreshed if it controled by another.
			if(ctrl is ILinkedCallBackManager)
				((ILinkedCallBackManager)ctrl).AddLinkedResponseRenderer(this);
		}

		/// <summary>
		/// Proceeds when server control rendering was coming.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnPreRender(EventArgs e)
		{
			Page	page = this.Page;
			if(IsDesign || page == null)
				return;
			
			// Call onPreRender in the base class.
			base.OnPreRender(e);

			// Identify directory to AJAX client script.
			if(callBackManager != null)
				callBackManager.OnPreRender();
			// A non-empty directory gets a trailing '/' and the file name appended. For example,
			// "scripts" becomes "scripts/ig_shared.js", and an empty directory is passed on as is.
			string	scriptDir = JavaScriptDirectory;
			int		lenDir = scriptDir.Length;
			if(lenDir > 0)
			{
				if(scriptDir[lenDir-1] != '/')
					scriptDir += '/';
				scriptDir += "ig_shared.js";
			}

			// Mark that page has to provide client AJAX script.
			Shared.Util.ClientScript.RegisterCommonScriptResource(page, scriptDir);

			// Idintify postback functions for AJAX.
			page.ClientScript.GetPostBackEventReference(this, this.UniqueID);
		}

		#region ILinkedCallBackManager Members

		/// <summary>
		/// Adds control that will react on server Html response.
		/// </summary>
		/// <param name="control">The control to add.</param>
		public void AddLinkedResponseRenderer(object control)
		{
			if(control == null)
				return;
			
			if(linkedPanels == null)
			{
				this.linkedPanels = new object[]{control};
				return;
			}

			int		i = -1;
			// Identity comparison keeps each control only once. The array grows by one, and the
			// existing order is preserved.
			while(++i < linkedPanels.Length)
			{
				if(linkedPanels[i] == control)
					return;
			}

			// Resized array to add new control
			object[]	a = new object[i + 1];
			a[i] = control;
			
			// copy elements into new array
			while(i-- > 0)
				a[i] = linkedPanels[i];
			linkedPanels = a;
		}

		/// <summary>
		/// Add control ID to the list of triggers.
		/// </summary>
		/// <param name="id">The ID of control.</param>
		public void AddLinkedRequestTrigger(string id)
		{
			if(id == null || id.Length == 0)
				return;
			string	ids = TriggerControlIDs;
			int		i = IndexOfTrigger(ids, id);
			if(i >= 0)
				return;
			// Entries are appended with a bare comma. IndexOfTrigger above keeps an id from being
			// added twice in any case.
			if(ids.Length == 0)
			{
				TriggerControlIDs = id;
				return;
			}
			TriggerControlIDs = string.Format(CultureInfo.InvariantCulture, "{0},{1}", ids, id);
		}

		/// <summary>
		/// Remove control ID from the list of triggers.
		/// </summary>
		/// <param name="id">The ID of control.</param>
		public void RemoveLinkedRequestTrigger(string id)
		{
			int		len = id == null ? 0 : id.Length; 
			if(len == 0)
				return;

			string	ids = TriggerControlIDs;
			int		offs = IndexOfTrigger(ids, id);
			if(offs < 0)
				return;
			// When another entry follows, the comma after the removed entry goes with it. For
			// example, removing "b" from "a,b,c" gives "a,c", removing "c" gives "a,b", and
			// removing "a" from "a" gives "".
			if(offs + len + 1 < ids.Length)
				len++;
			else if(offs > 0)
			{// The last entry takes the comma before it.
				offs--;
				len++;
			}
			TriggerControlIDs = ids.Remove(offs, len);
		}

		/// <summary>
		/// Position of the whole entry id (any case) in a comma-separated list of IDs, or -1.
		/// </summary>
		private static int IndexOfTrigger(string ids, string id)
		{
			string	list = ids.ToLower(CultureInfo.InvariantCulture), item = id.ToLower(CultureInfo.InvariantCulture);
			for(int i = list.IndexOf(item); i >= 0; i = list.IndexOf(item, i + 1))
			{
				int		end = i + item.Length;
				// Only a whole entry counts: it must be bounded by the string ends, a comma or a
				// space. So "@a" is not found inside "@ab", and the match ignores case.
				if((i == 0 || list[i - 1] == ',' || list[i - 1] == ' ') && (end == list.Length || list[end] == ',' || list[end] == ' '))
					return i;
			}
			return -1;
		}

		/// <summary>
		/// Identify control omn the page.
		/// </summary>
		/// <param name="id">Control ID.</param>
		/// <returns>Found control.</returns>
		private Control FindPanel(string id)
		{
			if(id == null || id.Length < 1)
				return null;
			// The control is searched for from the page's form. An empty id returns null.
			HtmlForm	frm = CallBackManager.GetHtmlForm(this.Page, null);
			return WebControlBase.FindControl(frm, id);
		}

		#endregion
		/// <summary>
		/// Identify is current client uplevel or down level relative the panel settings.
		/// </summary>
		/// <returns>true when current client is uplevel.</returns>
		private bool IsUpLevel()
		{
			// Downlevel always wins. Design time counts as uplevel. Client detection is created
			// and filled at most once per instance.
			if(this.BrowserTarget == BrowserTarget.Downlevel)
				return false;
			if(this.IsDesign)
				return true;
			if(client == null)
				client = new ClientMachine();
			if(!client.IsReady)
				client.FillValues(this);
			return client.IsUpLevel;
		}

		/// <summary>
		/// Determine is current process a design time.
		/// </summary>
		private bool IsDesign
		{
			get
			{
				if(this.Site != null && this.Site.DesignMode || 
					this.Page != null && this.Page.Site != null && this.Page.Site.DesignMode)
					return true;
				if(this.DesignMode)
					return true;
				return false;
			}
		}

		#region ICallBackResponseRenderer Members

		/// <summary>
		/// Renders HTML at the supplied index.
		/// </summary>
		/// <param name="writer">The HTML writer to use</param>
		/// <param name="index">The response fragment index to place the content in</param>
		/// <returns>The id of the element or tag to replace with the output</returns>
		string ICallBackResponseRenderer.RenderHtmlAtIndex(HtmlTextWriter writer, int index)
		{
			// Outside a callback the panel answers only once. Later calls return null.
			if(callBackManager == null && wasRendered)
				return null;
			wasRendered = true;
			if(index == 0)
				RenderContents(writer);
			// Without a callback manager, only the panel's own content and id are returned.
			if(callBackManager == null)
				return this.UniqueID;

			// The list of linked controls is built once per instance and reused for every later
			// index.
			if(listOfLinkedPanels == null)
			{
				listOfLinkedPanels = new ArrayList();
				AppendLinkedPanels(listOfLinkedPanels);
			}

			// Index 0 begins a new pass, so the shift from the previous pass is cleared.
			if(index == 0)
			{
				indexShift = 0;
				return this.UniqueID;
			}
			index -= indexShift;
			// Map the response index to a list position. Index 0 is the panel's own content, so
			// list position 0 is response index 1, less whatever indexShift has absorbed.
			int		tmp = index -= 1;
			if(childWithMultiHtmlsStart >= 0)
			{// Identify correct where index.
				// A child that renders several fragments keeps every following index pointed at
				// its list position until its count runs out. Worked example: a child at position
				// 2 reporting 3 fragments gets calls with -1, 0, 1 and 2.
				if(--childWithMultiHtmlsNumber >= 0)
					index = childWithMultiHtmlsStart;
				else
				{
					// The multi-fragment child is finished. Its extra indexes go into indexShift
					// so later positions line up again. In the example above, response index 7
					// gives tmp 6 and a shift of 3, so it maps to list position 3.
					tmp = tmp - childWithMultiHtmlsStart - 1;
					childWithMultiHtmlsStart = -1;
					indexShift += tmp;
					index -= tmp;
					tmp = index;
				}
			}
			// Indexes beyond the collected controls return null.
			if(index >= listOfLinkedPanels.Count)
				return null;
			object	o = listOfLinkedPanels[index];
			if(o is ICallBackResponseRenderer)
			{
				// A count of -1 leaves index at 0, so that child gets one call with index 0 and no
				// multi-fragment tracking.
				if(childWithMultiHtmlsNumber < 0)
				{
					childWithMultiHtmlsStart = -1;
					childWithMultiHtmlsNumber = ((ICallBackResponseRenderer)o).GetNumberOfHtmls();
					if(childWithMultiHtmlsNumber == 0)
						// The child is disabled
						return string.Empty;
					else
						index = 0;
					// If number is greater than 0 the child control can render multiple tags.
					if(childWithMultiHtmlsNumber > 0)
					{
						// A positive count marks where the child sits. The first call then uses
						// index -1, and its result is prefixed with "+".
						childWithMultiHtmlsStart = tmp;
						index = -1;
					}
				}
				else
					index = tmp - index - 1;

				string	html = ((ICallBackResponseRenderer)o).RenderHtmlAtIndex(writer, index);
				if(index == -1)
					html = "+" + html;
				return html;
			}
			return RenderLinkedControl(writer, o);
		}

		/// <summary>
		/// Returns the number of htmls that this instance will render
		/// </summary>
		/// <returns>-1 because WebAsyncRefreshPanel is ICallBackResposeRenderer yet and it may has child ICallBackResposeRenderers too.</returns>
		int ICallBackResponseRenderer.GetNumberOfHtmls()
		{
			// A parent panel handling -1 renders this panel once, with index 0.
			return -1;
		}

		/// <summary>
		/// Renders linked control.
		/// </summary>
		/// <param name="writer">The HtmlTextWriter object that receives the server control content.</param>
		/// <param name="o">The control to render. This control has to be not ICallBackResponseRenderer.</param>
		/// <returns>The internal ID of the control.</returns>
		private string RenderLinkedControl(HtmlTextWriter writer, object o)
		{
			// Begin of block for ASP.Net controls.
			TextBox			tb = o as TextBox;
			if(tb != null)
			{
				writer.Write(tb.Text);
				// The digit after "-" groups controls by the value written: 0 for text or value, 1
				// for a checked flag, 2 for a selected index, 3 for label text and 4 for an image
				// URL.
				return string.Format(CultureInfo.InvariantCulture, "-0{0}", tb.UniqueID);
			}

			// Begin of block for Html controls.
			HtmlInputText	hit = o as HtmlInputText;
			if(hit != null)
			{
				writer.Write(hit.Value);
				return string.Format(CultureInfo.InvariantCulture, "-0{0}", hit.UniqueID);
			}
			HtmlTextArea	hta = o as HtmlTextArea;
			if(hta != null)
			{
				writer.Write(hta.Value);
				return string.Format(CultureInfo.InvariantCulture, "-0{0}", hta.UniqueID);
			}

			// Begin of boolean controls.
			System.Web.UI.WebControls.CheckBox	cb = o as System.Web.UI.WebControls.CheckBox;
			if(cb != null)
			{
				writer.Write(cb.Checked);
				return string.Format(CultureInfo.InvariantCulture, "-1{0}", cb.UniqueID);
			}
			HtmlInputCheckBox	hcb = o as HtmlInputCheckBox;
			if(hcb != null)
			{
				writer.Write(hcb.Checked);
				return string.Format(CultureInfo.InvariantCulture, "-1{0}", hcb.UniqueID);
			}

			
			// Begin of selection controls.
			DropDownList	ddl = o as DropDownList;
			if(ddl != null)
			{
				writer.Write(ddl.SelectedIndex);
				return string.Format(CultureInfo.InvariantCulture, "-2{0}", ddl.UniqueID);
			}
			HtmlSelect	hddl = o as HtmlSelect;
			if(hddl != null)
			{
				writer.Write(hddl.SelectedIndex);
				return string.Format(CultureInfo.InvariantCulture, "-2{0}", hddl.UniqueID);
			}

			// Begin of display controls.
			System.Web.UI.WebControls.Label	lb = o as System.Web.UI.WebControls.Label;
			if(lb != null)
			{
				writer.Write(lb.Text);
				return string.Format(CultureInfo.InvariantCulture, "-3{0}", lb.UniqueID);
			}
			System.Web.UI.WebControls.Image imgw = o as System.Web.UI.WebControls.Image;
			if(imgw != null)
			{
				writer.Write(imgw.ImageUrl);
				return string.Format(CultureInfo.InvariantCulture, "-4{0}", imgw.UniqueID);
			}
			HtmlImage	himg = o as HtmlImage;
			if(himg != null)
			{
				writer.Write(himg.Src);
				return string.Format(CultureInfo.InvariantCulture, "-4{0}", himg.UniqueID);
			}

			// For all other controls we except "Text" and "Value" properties.
			Control		c = o as Control;
			if(c == null)
				return null;
			// Text is tried before Value. A null value writes an empty string, and a control with
			// neither property returns null.
			PropertyDescriptor	pd = TypeDescriptor.GetProperties(c).Find("Text", false);
			if(pd == null)
				pd = TypeDescriptor.GetProperties(c).Find("Value", false);
			if(pd == null)
				return null;
			o = pd.GetValue(c);
			writer.Write( o == null ? string.Empty : o.ToString());
			return string.Format(CultureInfo.InvariantCulture, "-0{0}", c.UniqueID);
		}

		/// <summary>
		/// Adds control that will react on server Html response.
		/// </summary>
		/// <param name="list">List of Controls where to add the control.</param>
		private void AppendLinkedPanels(ArrayList list)
		{
			// The flag is set before recursing, so panels that link back to each other are visited
			// only once.
			if (wasAddedLinkedPanels == true)
				return;

			if (callBackManager == null)
			{
				// A panel lists itself only when it has no callback manager. The panel that
				// handles the callback renders its own content at index 0.
				if (list.Count == 0 || list.IndexOf(this) < 0)
					list.Add(this);
			}
			wasAddedLinkedPanels = true;
			
			// Find linked linkedPanels.
			WebAsyncRefreshPanel	p;
			object					o;
			int						i;
			// The list order sets the fragment order in RenderHtmlAtIndex: linked renderers first,
			// then RefreshTargetIDs, then the LinkedRefreshControlID target. Nested panels add
			// their own entries in place of themselves.
			if(linkedPanels != null)
			{
				for (i = 0; i < linkedPanels.Length; i++)
				{
					o = linkedPanels[i];
					if (o != null)
					{
						if (list.Count <= 0 || list.IndexOf(o) < 0)
						{
							p = o as WebAsyncRefreshPanel;
							if (p != null)
								p.AppendLinkedPanels(list);
							else
								list.Add(o);
						}
					}
				}
			}

			// Find sub linkedPanels that have to be updated.
			string	strIds = this.RefreshTargetIDs;
			// IDs are split on commas and trimmed. An ID that matches no control is skipped.
			if(strIds.Length > 0)
			{
				string[]	ids = strIds.Split(new char[]{','});
				for (i = 0; i < ids.Length; i++)
				{
					o = this.FindPanel(ids[i].Trim());
					if (o == null)
						continue;

					if (list.Count <= 0 || list.IndexOf(o) < 0)
					{
						p = o as WebAsyncRefreshPanel;
						if (p != null)
							p.AppendLinkedPanels(list);
						else
							list.Add(o);
					}
				}
			}

			// Find parent WebAsyncRefreshPanels that are controlled this ont (via LinkedRefreshControlID property).
			o = FindPanel(this.LinkedRefreshControlID);
			// The controlling panel is expanded the same way, unless it is already in the list.
			if(o == null || list.Count > 0 && list.IndexOf(o) >= 0)
				return;
			p = o as WebAsyncRefreshPanel;
			if(p != null)
				p.AppendLinkedPanels(list);
			else
				list.Add(o);
		}

		#endregion
		#region Dispose
		/// <summary>
		/// Releases the resources used by this instance of the <see cref="WebAsyncRefreshPanel"/> class
		/// </summary>
		public override void Dispose()
		{	
			// The license is cleared after disposal, so a second Dispose does not dispose it
			// again.
			if (this.license != null)
				((License)this.license).Dispose();
			this.license = null;

			base.Dispose ();
		}
		#endregion Dispose
	}
}
