using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.Shared.Util;
using Infragistics.WebUI.Util.Serialization;

namespace Infragistics.WebUI.WebControls
{
	/// <summary>
	/// A server control whose properties live in view state, by id, and in sub-objects (styles,
	/// images, client events) that are saved with it; its <see cref="SmartRenderer"/> writes its HTML
	/// and the script creating its client object. The client posts its state back as XML in the
	/// control's hidden field, URL-encoded: <c>&lt;ControlState Name="value" .../&gt;</c> elements set the
	/// control's properties, elements named by a sub-object's id set that object's, and
	/// <c>&lt;Event name="..."/&gt;</c> elements are raised as postback events.
	/// </summary>
	public abstract class SmartWebControl : WebControl, IPostBackDataHandler, IPostBackEventHandler,
		IProvideImageDirectoryResolution, IProvideStyleSheet, ISupportPresetSerialization
	{
		/// <summary>The renderer, made by <see cref="EnsureRenderer"/>.</summary>
		protected SmartRenderer renderer;
		/// <summary>The key the control's script is registered under.</summary>
		protected string clientScriptRegisterKey;
		/// <summary>The file name of the control's script in a script directory.</summary>
		protected string javaScriptFile;
		/// <summary>The manifest name of the control's embedded script.</summary>
		protected string resourceJavaScript;
		/// <summary>The default of <see cref="JavaScriptFileName"/>.</summary>
		protected string defaultJavaScriptFileName = string.Empty;
		/// <summary>The default of <see cref="StyleSheetFileName"/>.</summary>
		protected string defaultStyleSheetFileName = string.Empty;

		private readonly SubObjectTable subObjects = new SubObjectTable();
		private StyleRepository styles;
		private ClientMachine client;
		private ParsedStyleCollection parsedStyles;
		private XmlDocument filterDocument;
		private ArrayList postedEvents;

		/// <summary>Creates the control, written as a div.</summary>
		protected SmartWebControl() : base(HtmlTextWriterTag.Div)
		{
		}

		#region Values and sub-objects

		/// <summary>The value set under the id, or <paramref name="defaultValue"/>.</summary>
		protected T GetValue<T>(string id, T defaultValue)
		{
			return SubObjectTable.GetValue(this.ViewState, id, defaultValue);
		}

		/// <summary>Sets the value under the id; null removes it.</summary>
		protected void SetValue(string id, object value)
		{
			SubObjectTable.SetValue(this.ViewState, id, value);
		}

		/// <summary>The sub-object set under the id, or null.</summary>
		protected IStateManager GetSubObject(string id)
		{
			return this.subObjects.Get(id);
		}

		/// <summary>Sets the sub-object under the id; null removes it. It tracks state along with the control.</summary>
		protected void SetSubObject(string id, IStateManager subObject)
		{
			this.subObjects.Set(id, subObject, this.IsTrackingViewState);
		}

		/// <summary>
		/// Creates the sub-object of the id while view state or post data is loaded into a control
		/// that does not hold it yet; null skips its state.
		/// </summary>
		protected virtual IStateManager CreateSubObject(string id)
		{
			return null;
		}

		/// <summary>The client event handlers among the sub-objects, or null.</summary>
		internal SmartClientEvents ClientEventsObject
		{
			get
			{
				foreach (object sub in this.subObjects.Values)
					if (sub is SmartClientEvents)
						return (SmartClientEvents)sub;
				return null;
			}
		}

		/// <summary>Starts tracking changes of the control and its sub-objects.</summary>
		protected override void TrackViewState()
		{
			base.TrackViewState();
			this.subObjects.TrackViewState();
		}

		/// <summary>The control's view state with the states of its sub-objects.</summary>
		protected override object SaveViewState()
		{
			object own = base.SaveViewState();
			object[] subs = this.subObjects.SaveViewState();
			return own == null && subs == null ? null : new Pair(own, subs);
		}

		/// <summary>Restores state saved by <see cref="SaveViewState"/>, creating missing sub-objects.</summary>
		protected override void LoadViewState(object savedState)
		{
			Pair state = savedState as Pair;
			if (state == null)
				return;
			base.LoadViewState(state.First);
			this.subObjects.LoadViewState(state.Second, this.CreateSubObject, this.SetSubObject);
		}

		/// <summary>
		/// Gives a style of the control its default class (<see cref="ControlPrefix"/> and the id
		/// without "Style") and makes its changes reach the designer as changes of the property.
		/// </summary>
		protected void InitializeStyle(string id, Infragistics.WebUI.Shared.Style style)
		{
			style.InternalDefaultClassName = this.ControlPrefix + id.Replace("Style", string.Empty);
			style.SetDesignerOwner(this, id);
		}

		/// <summary>Tells the designer that the control's property changed.</summary>
		public void UpdateDesigner(string propertyName)
		{
			Infragistics.WebUI.Shared.Style.UpdateDesigner(this, propertyName);
		}

		#endregion

		#region Properties

		/// <summary>The prefix of the default classes of the control's styles.</summary>
		protected virtual string ControlPrefix
		{
			get { return "ig_"; }
		}

		/// <summary>The size written when the control has no width or height of its own; empty for none.</summary>
		protected virtual Size PreferredSize
		{
			get { return Size.Empty; }
		}

		/// <summary>The manifest name of the control's preset mask; null for none.</summary>
		protected virtual string PresetMaskResourcePath
		{
			get { return null; }
		}

		/// <summary>True while the control is on a design surface.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsDesignMode
		{
			get { return WebControlBase.IsDesignMode(this); }
		}

		/// <summary>True while the request is a partial-page update of ASP.NET AJAX.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsAtlas
		{
			get
			{
				HttpContext context = HttpContext.Current;
				string header = context == null ? null : context.Request.Headers["X-MicrosoftAjax"];
				return header != null && header.IndexOf("Delta=true", StringComparison.OrdinalIgnoreCase) >= 0;
			}
		}

		/// <summary>The browser of the current request.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ClientMachine Client
		{
			get { return ClientMachine.Of(this, ref this.client); }
		}

		/// <summary>The style repository of the control's page.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public StyleRepository Styles
		{
			get { return this.styles ?? (this.styles = this.Page == null ? StyleRepository.Create() : StyleRepository.For(this.Page)); }
		}

		/// <summary>The browsers the control renders for.</summary>
		[DefaultValue(BrowserTarget.Automatic)]
		public virtual BrowserTarget BrowserTarget
		{
			get { return this.GetValue("BrowserTarget", BrowserTarget.Automatic); }
			set { this.SetValue("BrowserTarget", value); }
		}

		/// <summary>The directory of the control's images; "" for none.</summary>
		[DefaultValue("")]
		public virtual string ImageDirectory
		{
			get { return this.GetValue("ImageDirectory", string.Empty); }
			set { this.SetValue("ImageDirectory", value); }
		}

		/// <summary>The user's script file replacing the embedded one; "" for the embedded script.</summary>
		public virtual string JavaScriptFileName
		{
			get { return this.GetValue("JavaScriptFileName", this.defaultJavaScriptFileName ?? string.Empty); }
			set { this.SetValue("JavaScriptFileName", value); }
		}

		/// <summary>The user's style sheet; "" for the embedded one.</summary>
		public virtual string StyleSheetFileName
		{
			get { return this.GetValue("StyleSheetFileName", this.defaultStyleSheetFileName ?? string.Empty); }
			set { this.SetValue("StyleSheetFileName", value); }
		}

		/// <summary>The directory of the user's style sheet; "" for the page's.</summary>
		[DefaultValue("")]
		public virtual string StyleSheetDirectory
		{
			get { return this.GetValue("StyleSheetDirectory", string.Empty); }
			set { this.SetValue("StyleSheetDirectory", value); }
		}

		/// <summary>The class rules read from the style sheet by <see cref="CheckForCssStyleSheet"/>; null for none.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ParsedStyleCollection ParsedStyles
		{
			get { return this.parsedStyles; }
			set { this.parsedStyles = value; }
		}

		/// <summary>Reads the user's style sheet into <see cref="ParsedStyles"/>.</summary>
		public void CheckForCssStyleSheet()
		{
			new CSSParser().CheckForCssStyleSheet(this, this.Site, false);
		}

		/// <summary>The manifest name of the embedded style sheet of the name ("" for the default); null for none.</summary>
		protected virtual string GetResourceCss(string cssStyleSheetName)
		{
			return null;
		}

		/// <summary>The control of the id: in the control's naming container, else anywhere on the page.</summary>
		protected Control FindControlInPage(string id)
		{
			Control found = this.NamingContainer == null ? null : this.NamingContainer.FindControl(id);
			return found ?? WebControlBase.FindControl(this.Page, id);
		}

		XmlDocument ISupportPresetSerialization.FilterDocument
		{
			get { return this.filterDocument ?? (this.filterDocument = Serializer.LoadFilterDocument(this.GetType(), this.PresetMaskResourcePath)); }
		}

		#endregion

		#region Rendering

		/// <summary>Makes the control's renderer.</summary>
		protected abstract SmartRenderer CreateRenderer();

		/// <summary>Makes the renderer if there is none yet.</summary>
		protected void EnsureRenderer()
		{
			if (this.renderer == null)
				this.renderer = this.CreateRenderer();
		}

		/// <summary>
		/// Makes the renderer, registers the shared script, the control's script and its style sheet,
		/// and adds the control's styles to the page's repository.
		/// </summary>
		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			this.EnsureRenderer();
			if (this.Page != null && !this.IsDesignMode)
			{
				ClientScript.RegisterCommonScriptResource(this.Page, null);
				string userFile = this.JavaScriptFileName;
				if (userFile.Length > 0 || this.resourceJavaScript != null)
					ClientScript.ResolveAndRegisterClientScriptInclude(string.Empty, this.resourceJavaScript, userFile, this.javaScriptFile,
						this, this.clientScriptRegisterKey ?? this.GetType().FullName, this.GetType());
				// The client object posts back through __doPostBack.
				this.Page.ClientScript.GetPostBackEventReference(this, string.Empty);

				string css = null;
				if (this.StyleSheetFileName.Length > 0)
					css = ClientScript.ResolveUrl(ClientScript.ResolveCSSDirectory(this.StyleSheetDirectory, this) + this.StyleSheetFileName, this);
				else if (this.GetResourceCss(string.Empty) != null)
					css = this.Page.ClientScript.GetWebResourceUrl(this.GetType(), this.GetResourceCss(string.Empty));
				if (css != null)
					this.Styles.AddInclusion("<link href='" + css + "' type='text/css' rel='stylesheet' />");
			}
			this.renderer.PreRender();
		}

		/// <summary>Writes the control's HTML through its renderer.</summary>
		protected override void RenderContents(HtmlTextWriter writer)
		{
			this.EnsureRenderer();
			this.renderer.RenderContents(writer);
		}

		/// <summary>Adds the preferred size where the control has no width or height of its own.</summary>
		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			base.AddAttributesToRender(writer);
			Size size = this.PreferredSize;
			if (this.Width.IsEmpty && size.Width > 0)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Width, Unit.Pixel(size.Width).ToString());
			if (this.Height.IsEmpty && size.Height > 0)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Height, Unit.Pixel(size.Height).ToString());
		}

		#endregion

		#region Post data and events

		/// <summary>
		/// Loads the XML state posted under the key (URL-encoded or not): sets the properties each element names, lets
		/// <see cref="OnLoadPostControlState"/> read the element, and keeps the posted events. True
		/// when there are events to raise.
		/// </summary>
		public virtual bool LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			string xml = postCollection[postDataKey];
			if (xml == null || xml.Length == 0)
				return false;
			// A browser posts the state URL-encoded, as request validation refuses markup.
			if (xml[0] != '<')
				xml = HttpUtility.UrlDecode(xml);
			XmlDocument document = new XmlDocument();
			document.XmlResolver = null;
			try
			{
				document.LoadXml(xml);
			}
			catch (XmlException)
			{
				return false;
			}
			ArrayList events = new ArrayList();
			foreach (XmlNode node in document.DocumentElement.ChildNodes)
			{
				if (node.NodeType != XmlNodeType.Element)
					continue;
				object target = null;
				if (node.Name == "Event")
				{
					XmlAttribute name = node.Attributes["name"];
					if (name != null)
						events.Add(name.Value);
				}
				else
				{
					target = node.Name == "ControlState" ? this : this.GetSubObject(node.Name) ?? this.CreateSubObject(node.Name);
					if (target != null)
						SetProperties(target, node);
				}
				this.OnLoadPostControlState(node, target, events);
			}
			this.postedEvents = events;
			return events.Count > 0;
		}

		// Sets the target's writable properties named by the element's attributes; values that do
		// not convert are skipped.
		private static void SetProperties(object target, XmlNode node)
		{
			PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(target);
			foreach (XmlAttribute attribute in node.Attributes)
			{
				PropertyDescriptor property = properties[attribute.Name];
				if (property == null || property.IsReadOnly)
					continue;
				try
				{
					property.SetValue(target, property.Converter.ConvertFromInvariantString(HttpUtility.UrlDecode(attribute.Value)));
				}
				catch (Exception e) when (e is FormatException || e is NotSupportedException || e is ArgumentException)
				{
				}
			}
		}

		/// <summary>
		/// Reads a posted state element after its properties were set on the target (the control, a
		/// sub-object, or null); events to raise may be added to <paramref name="eventList"/>.
		/// </summary>
		protected virtual void OnLoadPostControlState(XmlNode xmlNode, object targetObject, ArrayList eventList)
		{
		}

		/// <summary>Raises the events posted with the state.</summary>
		public virtual void RaisePostDataChangedEvent()
		{
			ArrayList events = this.postedEvents;
			this.postedEvents = null;
			if (events != null)
				foreach (object name in events)
					this.OnRaisePostBackEvent(name.ToString());
		}

		void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
		{
			this.OnRaisePostBackEvent(eventArgument);
		}

		/// <summary>Handles a postback event of the control's client object.</summary>
		protected virtual void OnRaisePostBackEvent(string eventArgument)
		{
		}

		#endregion

		#region Image URLs

		/// <summary>The client URL of the image directory, ending in '/'; "" for none.</summary>
		string IProvideImageDirectoryResolution.ImageDirectoryResolved
		{
			get { return ClientScript.ResolveImageDirectory(this.ImageDirectory, this); }
		}

		/// <summary>The client URL of an image: rooted URLs as they are, others under the image directory.</summary>
		string IProvideImageDirectoryResolution.ResolveImageUrl(string url)
		{
			if (url == null || url.Length == 0 || url[0] == '/' || url[0] == '~' || url.IndexOf("://", StringComparison.Ordinal) > 0)
				return ClientScript.ResolveUrl(url, this);
			string directory = ((IProvideImageDirectoryResolution)this).ImageDirectoryResolved;
			return directory.Length > 0 ? directory + url : ClientScript.ResolveUrl(url, this);
		}

		string IProvideImageDirectoryResolution.ResolveImageResourceUrl(string path)
		{
			return ((IProvideImageDirectoryResolution)this).ResolveImageResourceUrl(this.GetType(), path);
		}

		string IProvideImageDirectoryResolution.ResolveImageResourceUrl(Type type, string path)
		{
			return this.Page == null ? string.Empty : this.Page.ClientScript.GetWebResourceUrl(type, path);
		}

		#endregion
	}
}
