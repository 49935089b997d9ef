#region Using directives

using Design = System.ComponentModel.Design;
using System;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Collections;
using System.Text;
using System.Web;
using System.Web.UI;
using System.IO;
using System.Resources;
using System.Reflection;
using System.Xml;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.Util;
using Infragistics.WebUI.Util.Serialization;
using System.ComponentModel.Design.Serialization;
using System.Runtime.InteropServices;
using Infragistics.WebUI.WebControls;
using Infragistics.WebUI.Design;
using Style = Infragistics.WebUI.Shared.Style;

#endregion

namespace Infragistics.WebUI.UltraWebListbar
{
    #region Delegate Declarations

    /// <summary>
    /// Event handler delegate which is invoked when the end user expands a group in the WebListbar control.
    /// </summary>
    public delegate void GroupExpandedEventHandler(object sender, WebListbarGroupEvent e);

    /// <summary>
    /// Event handler delegate which is invoked when the end user collapses a group in the WebListbar control.
    /// </summary>
    public delegate void GroupCollapsedEventHandler(object sender, WebListbarGroupEvent e);

    /// <summary>
    /// Event handler delegate which is invoked when the end user selects an item in the WebListbar control.
    /// </summary>
    public delegate void ItemClickedEventHandler(object sender, WebListbarItemEvent e);

    /// <summary>
    /// Event handler delegate which is invoked when the end user selects a group in the WebListbar control.
    /// </summary>
    public delegate void GroupClickedEventHandler(object sender, WebListbarGroupEvent e);

    #endregion//Delegate Declarations

    #region UltraWebListbar Control

    /// <summary>
    /// Server Control which Renders a listbar or explorerbar.
    /// </summary>
    /// <remarks>
    /// <p class="body">The Infragistics UltraWebListbar is a server control that closely resembles the look and feel of the stand-alone Internet Explorer Favorites button component or Outlook Explorer Bar. This advanced ASP.NET server control is designed for navigation and actions on a Web page, consisting of a collection of categorized, collapsing bars of shortcuts. The control provides the end-user with the ability to collapse and expand groups and interact with configurable group buttons to navigate to web pages, trigger postbacks to track user actions, or show a series of group items without changing pages.</p>
    /// <p class="body"><b>Key Features</b></p>
    /// <p class="body">Grouping of items. Grouping is a way of categorizing items (links) that you put on the control.  These categories are similar to categories in the Internet Explorer 5 favorites button or Outlook Shortcuts. </p>
    /// <p class="body">Individual Navigation Bars. Each group is treated as its own individual pane with appropriate  images/text that displays within the control. The end-user can modify their browser settings (Maximize or Minimize) to hide the browser toolbar and menu, while continuing to use the Favorite control.</p>
    /// <p class="body">Expand/Collapse feature. Gives the user the ability to expand and collapse the individual groups allowing for an expert look and feel.</p>
    /// <p class="body">Support for templates for customized look and feel. Includes the ability to add more custom actions for a group, or create custom item content.</p>
    /// <p class="body">Support for very advanced end user management and support for custom functions.</p>
    /// <p class="body">Server Selectable Options. Groups can be dynamically populated via code. The option to dynamically populate the toolbar is designed for server-side communication with databases, XML files and other customized atchitectures</p>
    /// <p class="body">Configurable. Control colors, size, row(s) of layout, group(s) orientation. Also, the option to style the look and feel by choosing predefined 3-D effects: stands-out, sinks-in, frame, etc.</p>
    /// <p class="body"><b>Common Uses</b></p>
    /// <p class="body">There are many ways the UltraWebListbar component can be utilized. However, the UltraWebListbar performs best when:</p>
    /// <p class="body">-    When you need a distinctive way to manage a multitude of resources on a web page. The component allows navigation bars to expand and collapse where one group is visible at any given time.</p>
    /// <p class="body">-    Navigation on a web-site is required but you don't want to accidently 'loose' the user.</p>
    /// <p class="body">-    When you need to track the user's actions on a page. The control will allow eventing to the server on various events.</p>
    /// <p class="body">-    The option to dynamically populate and customize the WebListbar via the use of custom actions and templates.</p>
    /// <p class="body">-    Maximize by allowing users to customize their browser environment.</p>
    /// </remarks>
    [ToolboxData("<{0}:UltraWebListbar runat=server></{0}:UltraWebListbar>")]
    [IntellisenseTargetNamespace("http://schemas.vendor.example/ASPNET/WebControls/UltraWebListbar")]
    [DefaultEvent("GroupClicked")]
    [LicenseProvider(typeof(Infragistics.WebUI.Shared.UltraLicenseProvider))]
    [UltraLicense("UltraWebListbar")]
    [Designer("Infragistics.WebUI.UltraWebListbar.Design.UltraWebListbarDesigner, Pelvalio.WebUI.UltraWebListbar.v6.3.Design, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
    [DefaultProperty("Groups")]
    public class UltraWebListbar : WebControl , IPostBackEventHandler, IPostBackDataHandler, Infragistics.WebUI.Shared.IUltraLicensedComponent, INamingContainer, Infragistics.WebUI.Design.IGetClientSideEvents, IProvideDesignTimeHtml, ISupportPresetSerialization, IProvideImageDirectoryResolution
	{
		#region Member Variables

        internal const string JS_FileNameDef = "ig_weblistbar2_2.js";
		internal const string JS_FileNameASC = "ig_weblistbarASC.js";
		internal const string JS_FileNameIE4 = "ig_weblistbarIE4.js";
		internal const string JS_FileNameNS4 = "ig_weblistbarNS4.js";
		internal const string JS_FileNameCommon = null;

		internal const string JS_FileName = "";
		internal const string JS_Path = "Infragistics.WebUI.UltraWebListbar.js.";

		internal const string IMG_Expanded = "Infragistics.WebUI.UltraWebListbar.img.uparrows_white.gif";
		internal const string IMG_Collapsed = "Infragistics.WebUI.UltraWebListbar.img.downarrows_white.gif";

        private XmlDocument filterDoc = null;
        private UltraLicense license;

		private LbarRendererBase renderer;

		internal RenderProps rp;
		internal ArrayList visibleIndicies;
		internal bool TrialShown = false;

		internal PostChange postChangeValidate;
		internal PostChange postChangeGroupState;
		private Group       postChangeSelectedGroupObject = null;
		private PostChange  postChangeSelectedGroup;

		private PostChange  postChangeSelectedItem;
		private Item        postChangeSelectedItemObject = null;

		#endregion Member Variables

		#region ISupportPresetSerialization Members

        XmlDocument ISupportPresetSerialization.FilterDocument
        {
            get 
            {
                // The document is cached after the first successful load. If the resource is
                // missing, or loading throws, null is returned and nothing is cached, so the next
                // call tries again.
                if (this.filterDoc != null)
                	return this.filterDoc;

				XmlDocument doc = null;
				Stream stream = null;
				XmlTextReader reader = null;

                try
                {
                	stream = typeof(UltraWebListbar).Assembly.GetManifestResourceStream("Infragistics.WebUI.UltraWebListbar.UltraWebListbarPresetMask.xml");
                	
					if ( stream == null )
						return null;

					reader = new XmlTextReader( stream );

					if ( reader != null )
					{
						doc = new XmlDocument();
						doc.Load( reader );
					}

                	this.filterDoc = doc;
                }
                catch(System.Exception)
                {

                }
                finally
                {
                	// The reader and stream are closed on every path, including the early return
                	// when the resource is missing.
                	if ( reader != null )
						reader.Close();

					reader = null;

					if ( stream != null )
						stream.Close();

					stream = null;
                }

                return this.filterDoc;
            }
        }

        /// <summary>
        /// Saves the properties of this instance into its preset, belonging to the name and description passed into it
        /// </summary>
        /// <param name="filePath">The filepath of preset file</param>
        /// <param name="name">The name of the preset</param>
        /// <param name="desc">The description of the preset</param>
        /// <param name="presetType">The type of the preset</param>
        public void SavePreset(string filePath, string name, string desc, PresetType presetType)
        {
            Serializer.SavePreset(this, filePath, name, desc, presetType);
        }

        /// <summary>
        /// Saves the instance's properties in the preset currently loaded. If no preset is loaded, then this method
        /// is a no op. 
        /// </summary>
        /// <param name="xtw"></param>
        /// <param name="name"></param>
        /// <param name="desc"></param>
        /// <param name="presetType"></param>
        public void SavePreset(TextWriter xtw, string name, string desc, PresetType presetType)
        {
            Serializer.SavePreset(this, xtw, name, desc, presetType);
        }

        public void SavePreset( Stream stream, string name, string desc, PresetType presetType )
        {
			Serializer.SavePreset( this, stream, name, desc, presetType );
        }

        /// <summary>
        /// Loads the preset into this instance. If reset is true, this instance is reset to defaults.
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="reset"></param>
        public void LoadPreset( string filePath, bool reset)
        {
            Serializer.LoadPreset(this, filePath, reset);
        }

        /// <summary>
        /// Loads the preset into this instance. If reset is true, this instance is reset to defaults.
        /// </summary>
        /// <param name="xtw"></param>
        /// <param name="reset"></param>
        public void LoadPreset(Stream xtw, bool reset)
        {
            Serializer.LoadPreset(this, xtw, reset);
        }

        /// <summary>
        /// Loads the preset into this instance. If reset is true, this instance is reset to defaults.
        /// </summary>
        /// <param name="xtw"></param>
        /// <param name="reset"></param>
        public void LoadPreset(TextReader xtw, bool reset)
        {
            Serializer.LoadPreset(this, xtw, reset);
        }

        #endregion ISupportPresetSerialization Members

		#region Events

		/// <summary>
		/// Raised when a group is expanded.
		/// </summary>
		public event GroupExpandedEventHandler GroupExpanded;

		/// <summary>
		/// Raised when a group is collapsed.
		/// </summary>
		public event GroupCollapsedEventHandler GroupCollapsed;
		
		/// <summary>
		/// Raised when an item is clicked.
		/// </summary>
		public event ItemClickedEventHandler ItemClicked;

		/// <summary>
		/// Raised when a group button is clicked.
		/// </summary>
		public event GroupClickedEventHandler GroupClicked;

		#endregion //Events

		#region Constructor


        /// <summary>
		/// Initializes a new <see cref="UltraWebListbar"/> class.
		/// </summary>
		public UltraWebListbar( )
		{
            this.license = LicenseManager.Validate(typeof(UltraWebListbar), this) as UltraLicense;

			// rp must exist before anything else here, because ViewType, the style defaults and
			// Height/Width are all stored through it.
			rp = new RenderProps( this );
			rp.Style = new Style();

			// ViewType is set before the listbar default styles are applied, and those styles must
			// match the Listbar view.
			ViewType = ViewType.Listbar;

			SetDefaultListbarStyles();

			this.Height = new Unit("200px");
			this.Width = new Unit("124px");

			// The renderer is chosen and its script and CSS registered in PreRenderLBar, before
			// Render runs.
			PreRender += new EventHandler(this.PreRenderLBar);
		}


		/// <summary>
		/// Releases resources used by this control.
		/// </summary>
		public override void Dispose()
		{
            // The license is disposed once and cleared so a repeated Dispose skips it.
            if (this.license != null)
			{
                ((System.ComponentModel.License)this.license).Dispose();
				this.license = null;
			}
			base.Dispose();
		}

        #region IUltraLicensedComponent Members

        Infragistics.WebUI.Shared.UltraLicense Infragistics.WebUI.Shared.IUltraLicensedComponent.License
		{
			get { return this.license; }
		}

        #endregion
        
		#endregion //Constructor

		#region Properties

		#region Properties not Browsable

		/// <summary>
		/// Overridden. Not applicable to this control.
		/// </summary>
        [DesignOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
		[ParenthesizePropertyName(true)]
		[LocalizedDescription("LD_UltraWebListbar_P_Aboutgetreturn")]
		[LocalizedCategory("LC_Design")]
		[Editor("Infragistics.WebUI.Shared.AboutDialogEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof (System.Drawing.Design.UITypeEditor))]
		public object About
		{
			get 
			{
				return null;
			}
		}

		/// <summary>
		/// Overridden. Not applicable to this control.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public override string AccessKey
		{
			get
			{
				return base.AccessKey;
			}
			set
			{
				base.AccessKey = value;
			}
		}

		#endregion //Properties not Browsable

		#region Properties Browsable

		#region Appearance Category

		/// <summary>
		/// Gets or sets the outer border's BorderStyle of the control.
		/// </summary>
		[NotifyParentProperty(true)]
		public override BorderStyle BorderStyle
		{
			get {
				return base.BorderStyle;
			}
			set {
				base.BorderStyle = value;
			}
		}

		/// <summary>
		/// Indicates the width of the outer border.
		/// </summary>
		[NotifyParentProperty(true)]
		[DefaultValue(typeof(Unit),"4px")]
		public override Unit BorderWidth
		{
			get {
				return base.BorderWidth;
			}
			set {
				base.BorderWidth = value;
			}
		}

		/// <summary>
		/// Determines if the BorderWidth property should be serialized. 
		/// BorderWidth should always be serialized.
		/// </summary>
		protected bool ShouldSerializeBorderWidth()
		{
			// BorderWidth is always written, even at its default.
			return true;
		}

		/// <summary>
		/// Determines if the BorderStyle property should be serialized. 
		/// BorderStyle is null by default.
		/// </summary>
		protected bool ShouldSerializeBorderStyle()
		{
			// BorderStyle is written only when set to something other than NotSet.
			return BorderStyle != BorderStyle.NotSet;
		}
	
		#endregion //Appearance Category

		#region Behavior Category

		/// <summary>
		/// Gets or sets the currently selected <see cref="Item"/> instance within the control.
		/// </summary>
		[Browsable(false)]
        [DefaultValue(null)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraWebListbar_P_SelectedItem")]
		public Item SelectedItem
		{
			get 
			{
				return rp.SelectedItem;
			}
			set {
				// The change is compared against the old selection before assigning, and only
				// while posted data is being applied.
				if (postChangeValidate == PostChange.On)
					postChangeSelectedItem = ( value != rp.SelectedItem ) ? PostChange.On : PostChange.Off;

				// In ExplorerBar view, the selected group follows the item's owning group. A null
				// item resets it to group 0.
				if ( rp.ViewType == ViewType.ExplorerBar )
					rp.SelectedGroup = ( value == null ) ? 0 : value.ownerItems.ownerGroup.Control.Groups.IndexOf( value.ownerItems.ownerGroup );

				rp.SelectedItem = value;

				if ( ( postChangeValidate == PostChange.On ) && ( postChangeSelectedItem == PostChange.On ) )
				    postChangeSelectedItemObject = rp.SelectedItem;
			}
		}

		internal bool PostBackItem
		{
			get {
				// A postback for a click happens only when the AutoPostBack flag is on and a
				// server handler is attached. Either one alone doesn't post back.
				return rp.AutoPostBack.ItemClicked && ItemClicked != null;
			}
		}

		internal bool PostBackGroup
		{
			get {
				return rp.AutoPostBack.GroupClicked && GroupClicked != null;
			}
		}

		internal bool PostBackGroupCollapsed
		{
			get {
				return rp.AutoPostBack.GroupCollapsed && GroupCollapsed != null;
			}
		}

		internal bool PostBackGroupExpanded
		{
			get {
				return rp.AutoPostBack.GroupExpanded && GroupExpanded != null;
			}
		}

		/// <summary>
		/// Settings for events that will fire a postback.
		/// </summary>
		[LocalizedDescription("LD_UltraWebListbar_P_AutoPostBack")]
		[LocalizedCategory("LC_Behavior")]
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public AutoPostBack AutoPostBack
		{
			get 
			{
				return rp.AutoPostBack;
			}
		}

		/// <summary>
		/// Determines if the AutoPostBack property should be serialized. 
		/// AutoPostBack is empty by default.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeAutoPostBack()
        {
            // Written only when AutoPostBack exists and has at least one setting.
            return rp.autoPostBack != null && !rp.autoPostBack.IsEmpty();
        }

		/// <summary>
		/// Resets the AutoPostBack property to its default value.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetAutoPostBack()
        {
            if (rp.autoPostBack != null)
            {
                rp.autoPostBack.Reset();

                // The designer is told about the change so it can refresh the reset value.
                Infragistics.WebUI.Shared.Style.UpdateDesigner(this, "AutoPostBack");
            }
        }

		/// <summary>
		/// Gets a value indicating if the Web Server Control should AutoNavigate to the URL of the currently selected item.
		/// </summary>
		[LocalizedDescription("LD_UltraWebListbar_P_AutoNavigateSelectedItem")]
		[LocalizedCategory("LC_Behavior")]
		[NotifyParentProperty(true)]
		[DefaultValue(true)]
		public bool AutoNavigateSelectedItem
		{
			get 
			{
				return rp.AutoNavigateSelectedItem;
			}
			set 
			{
				rp.AutoNavigateSelectedItem = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the WebListbar should render ClientIDs.
		/// </summary>
		[LocalizedDescription("LD_UltraWebListbar_P_UseClientID")]
		[LocalizedCategory("LC_Behavior")]
		[NotifyParentProperty(true)]
		[DefaultValue(false)]
		public bool UseClientID
		{
			get 
			{
				return rp.UseClientID;
			}
			set 
			{
				rp.UseClientID = value;
			}
		}

		/// <summary>
		/// Gets a value indicating an image directory that is relative to ig_common/images.
		/// </summary>
		[LocalizedDescription("LD_UltraWebListbar_P_ImageDirectory")]
		[LocalizedCategory("LC_Behavior")]
		[NotifyParentProperty(true)]
		[UrlProperty()]
		[DefaultValue("/ig_common/images/")]
		public string ImageDirectory
		{
			get 
			{
				return rp.ImageDirectory;
			}
			set
			{
				rp.ImageDirectory = value;
			}
		}

		/// <summary>
		/// Returns the image directory (<see cref="ImageDirectory"/>) with the / ig_common/images/ applied if appropriate.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public string ImageDirectoryResolved
		{
			get 
			{
				return Shared.Util.ClientScript.ResolveImageDirectory( this.ImageDirectory, this );
			}
		}

		/// <summary>
		/// Determines how a (image/background) url should be resolved.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		string IProvideImageDirectoryResolution.ResolveImageUrl(string url)
		{
			if (url == null || url.Length == 0)
				return url;

			string resolvedUrl = url;

			// prepend the directory if applicable
			string imageDirectory = this.ImageDirectory;
			// Paths starting with '~' or '.' skip ImageDirectory and go through normal URL
			// resolution. Null or empty URLs are returned unchanged.
			char firstChar = resolvedUrl[0];

			bool prependDirectory = 
				imageDirectory != null && imageDirectory.Length > 0 &&
				firstChar != '~' &&
				firstChar != '.';

			if (prependDirectory)
			{
				imageDirectory = Shared.Util.ClientScript.ResolveImageDirectory(imageDirectory, this);

				// Backslashes become slashes and one leading slash is dropped so the path joins
				// the directory. For example, "\icons\a.gif" with a resolved directory of "/img/"
				// gives "/img/icons/a.gif".
				string imageUrl = url.Replace("\\", "/");

				if (imageUrl[0] == '/')
					imageUrl = imageUrl.Substring(1);

				resolvedUrl = imageDirectory + imageUrl;
				return resolvedUrl;
			}

			return Shared.Util.ClientScript.ResolveUrl(url, this);
		}

		string IProvideImageDirectoryResolution.ResolveImageResourceUrl(string path)
		{
			// Without a Page there is no ClientScript, so the resource path is returned unchanged.
			if (this.Page == null )
				return path;

			return this.Page.ClientScript.GetWebResourceUrl(this.GetType(), path);
		}

		string IProvideImageDirectoryResolution.ResolveImageResourceUrl(Type type, string path)
		{
			if (this.Page == null )
				return path;

			return this.Page.ClientScript.GetWebResourceUrl(type, path);
		}

		/// <summary>
		/// KeepInView specifies whether the control should attempt to keep the control in view (Favorite Button Effect) 
		/// when user action causes groups to expand/collapse.
		/// </summary>
		[LocalizedDescription("LD_UltraWebListbar_KeepInView")]
		[LocalizedCategory("LC_Behavior")]
		[NotifyParentProperty(true)]
		[DefaultValue(KeepInView.No)]
		public KeepInView  KeepInView
		{
			get 
			{
				return rp.KeepInView;
			}
			set {
				rp.KeepInView = value;
			}
		}

		/// <summary>
		/// Specifies the type of effect to use when expanding or collapsing groups. 
		/// </summary>
		[LocalizedDescription("LD_UltraWebListbar_P_GroupExpandEffect")]
		[LocalizedCategory("LC_Behavior")]
		[NotifyParentProperty(true)]
		[DefaultValue(ExpandEffect.Slide)]
		public ExpandEffect GroupExpandEffect
		{
			get 
			{
				return rp.GroupExpandEffect;
			}
			set 
			{
				rp.GroupExpandEffect = value;
			}
		}

		/// <summary>
		/// Determines how the group will be expanded when header is clicked
		/// </summary>
		[LocalizedDescription("LD_UltraWebListbar_P_HeaderClickAction")]
		[LocalizedCategory("LC_Behavior")]
		[NotifyParentProperty(true)]
		[DefaultValue(HeaderClickAction.ExpandOnDoubleClick)]
		public HeaderClickAction HeaderClickAction
		{
			get 
			{
				return rp.HeaderClickAction;
			}
			set 
			{
				rp.HeaderClickAction = value;
			}
		}

		/// <summary>
		/// Determines if the listbar should be rendered with a Listbar or 
		/// Explorerbar view type.
		/// </summary>
		[LocalizedDescription("LD_UltraWebListbar_P_ViewType")]	
		[LocalizedCategory("LC_Behavior")]	
		[NotifyParentProperty(true)]
		[DefaultValue(ViewType.Listbar)]
		public ViewType ViewType
		{
			get	
			{
				return rp.ViewType;
			}
			set 
			{
				rp.ViewType = value;
			}
		}

		/// <summary>
		/// If true then the control will render the HTML to make it 508 compliant.
		/// </summary>		
		[LocalizedDescription("LD_UltraWebListbar_P_Section508Compliant")]	
		[LocalizedCategory("LC_Behavior")]	
		[NotifyParentProperty(true)]
		[DefaultValue(false)]
		public bool Section508Compliant
		{
			get	
			{
				return rp.Section508Compliant;
			}
			set 
			{
				rp.Section508Compliant = value;
			}
		}

		/// <summary>
		/// Gets or sets the default style for <see cref="Group"/>s within the WebListbar control.
		/// </summary>
		[LocalizedCategory("LC_Default Group")]
		[NotifyParentProperty(true)]
		[DefaultValue(null)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedDescription("LD_UltraWebListbar_P_DefaultGroupStyle")]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof (System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Style DefaultGroupStyle
		{
			get 
			{
				return rp.DefaultGroupStyle;
			}
			set 
			{
				rp.DefaultGroupStyle = value;
			}
		}

		/// <summary>
		/// Returns or sets a value indicating whether the rendered
		/// Listbar should include anchors (&lt;a> tags) around all links (items). 
		/// </summary>
		[LocalizedDescription("LD_UltraWebListbar_P_RenderAnchors")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(false)]
		public bool RenderAnchors
		{
			get 
			{
				return rp.RenderAnchors;
			}
			set 
			{
				rp.RenderAnchors = value;
			}
		}

		/// <summary>
		/// Returns or sets a value indicating the placement of the
		/// image relative to the item text
		/// </summary>
		[LocalizedDescription("LD_UltraWebListbar_P_ImageTextAlign")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(ImageTextAlign.Middle)]
		public ImageTextAlign ImageTextAlign
		{
			get 
			{
				return rp.ImageTextAlign;
			}
			set 
			{
				rp.ImageTextAlign = value;
			}
		}
		
		/// <summary>
		/// Gets the client-side event handlers of the control.
		/// </summary>
		[LocalizedDescription("LD_UltraWebListbar_P_ClientSideEvents")]
		[LocalizedCategory("LC_Behavior")]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ClientSideEvents ClientSideEvents
		{
			get 
			{
				return rp.ClientSideEvents;
			}
		}

		/// <summary>
		/// If true, the width of groups will be persistent, and take up all available space in the browser window.
		/// </summary>
		[LocalizedDescription("LD_UltraWebListbar_P_NoWrap")]
		[LocalizedCategory("LC_Behavior")]
		[NotifyParentProperty(true)]
		[DefaultValue(false)]
		public bool NoWrap
		{
			get 
			{
				return rp.NoWrap;
			}
			set {
				rp.NoWrap = value;
			}
		}

		/// <summary>
		/// Determines whether the end user may move groups.
		/// </summary>
		[LocalizedDescription("LD_UltraWebListbar_P_AllowGroupMoving")]
		[LocalizedCategory("LC_Behavior")]
		[NotifyParentProperty(true)]
		[DefaultValue(AllowGroupMoving.None)]
		public AllowGroupMoving AllowGroupMoving
		{
			get 
			{
				return rp.AllowGroupMoving;
			}
			set 
			{
				rp.AllowGroupMoving = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether styles are merged.
		/// </summary>
		[LocalizedDescription("LD_UltraWebListbar_P_MergeStyles")]
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true)]
		[DefaultValue(false)]
		public bool MergeStyles
		{
			get
			{
				return rp.MergeStyles;
			}
			set
			{
				rp.MergeStyles = value;
			}
		}

		/// <summary>
		/// Applies the default styles of the Listbar view.
		/// </summary>
		public void SetDefaultListbarStyles()
		{
			rp.SetDefaultListbarStyles();
		}

		/// <summary>
		/// Applies the default styles of the Explorerbar view.
		/// </summary>
		public void SetDefaultExplorerBarStyles()
		{
			rp.SetDefaultExplorerBarStyles();
		}

		/// <summary>
		/// Gets or sets an array of format numbers for each group's position.
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public string GroupOrder
		{
			get 
			{ 
				return String.Empty; 
			}
			set 
			{
				// Write-only. The getter always returns empty, and the value is applied only when
				// set, including through posted data. Segments are separated by 'i', and each one
				// is the new VisibleIndex of the group at that position. For example, "2i0i1"
				// gives group 0 → 2, group 1 → 0 and group 2 → 1. Strings shorter than 3
				// characters are ignored.
				if ( value == null || value.Length < 3 ) 
					return;

				string[] groupOrder = value.Split(new Char[]{'i'});

				for(int i = 0; i < Groups.Count; i++) 
				{
					// Extra segments beyond the number of groups are ignored.
					if(i >= groupOrder.Length)
						break;

					// An empty segment stops processing and leaves the rest of the groups
					// unchanged. A segment that doesn't parse only skips its own group.
					if( groupOrder[i].Length == 0 ) 
						return;

					try 
					{
						Groups[i].VisibleIndex = Convert.ToInt16(groupOrder[i]);
					}
					catch(ArgumentException) {}
					catch(FormatException) {}
				}
			}
		}

		/// <summary>
		/// Gets or sets an array of format numbers for each group and item position.
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public string SelectedIndex
		{
			get 
			{ 
				return String.Empty; 
			}
			set 
			{
				// Format is "<groupIndex>i<itemIndex>". For example, "1i3" selects item 3 of group
				// 1. Anything shorter than 3 characters, with fewer than 2 segments, unparsable or
				// out of range leaves the selection unchanged.
				if ( value == null || value.Length < 3 ) 
					return;

				string[] selectedIndex = value.Split(new Char[]{'i'});

				if ( selectedIndex.Length < 2 )
					return;

				int groupIndex = -1;
				int itemIndex  = -1;

				try 
				{
					groupIndex = Convert.ToInt16( selectedIndex[0] );
				}
				catch(ArgumentException) {}
				catch(FormatException) {}

				try 
				{
					itemIndex = Convert.ToInt16( selectedIndex[1] );
				}
				catch(ArgumentException) {}
				catch(FormatException) {}

				if ( groupIndex < 0 || groupIndex >= Groups.Count || itemIndex < 0 )
					return;

				Group group = Groups[groupIndex];

				if ( itemIndex >= group.Items.Count ) 
					return;

				//if the postback triggered a group selection event, then we should skip it
				//since we have no way of pasing event args out, we'll just have to set the
				//appropiate group
				if ( postChangeSelectedGroup == default(PostChange) )
					SelectedGroup      = groupIndex;
					
				// now select the item
				SelectedItem = group.Items[itemIndex];
			}
		}

		/// <summary>
		/// Returns/sets which group in the groups collection is currently selected(active).
		/// </summary>
		[LocalizedDescription("LD_UltraWebListbar_P_SelectedGroup")]	
		[LocalizedCategory("LC_Appearance")]	
		[DefaultValue(0)]
		public int SelectedGroup
		{
			get 
			{
				// If the stored index doesn't resolve to a group, the selection falls back to 0
				// and that is stored.
				if(rp.Groups != null && Groups[rp.SelectedGroup] != null)
					return rp.SelectedGroup;

				rp.SelectedGroup = 0;
				return rp.SelectedGroup;
			}
			set {

				// Negative values always throw. An index past the last group throws only when
				// groups exist. For example, with 3 groups, 3 throws. With no groups, any
				// non-negative value is accepted.
				if(( rp.Groups != null && rp.Groups.Count > 0 && rp.Groups.Count - 1 < value ) || value < 0)
					throw new System.ArgumentOutOfRangeException("SelectedGroup", value, "The specified Group does not exist.");

				if ( postChangeValidate == PostChange.On )
					postChangeSelectedGroup = ( value != rp.SelectedGroup ) ? PostChange.On : PostChange.Off;

				rp.SelectedGroup = value;

				// The group object is captured now so RaisePostDataChangedEvent reports the group
				// that was selected, even if the collection changes later.
				if ( ( postChangeValidate == PostChange.On ) && ( postChangeSelectedGroup == PostChange.On ) )
				    postChangeSelectedGroupObject = Groups[rp.SelectedGroup];
			}
		}

		/// <summary>
		/// Gets or sets a string value indicating the width of the bar element.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note:</b>    Listbar should be Pixels and ListBar width should be Percentage</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraWebListbar_P_BarWidth")]
		[LocalizedCategory("LC_Appearance")]	
		[DefaultValue(typeof(Unit), "")]
		public Unit BarWidth
		{
			get 
			{
				return rp.BarWidth;
			}
			set {

				// BarWidth is always stored as a percentage. Other units keep their number, so
				// 150px becomes 150%. If Unit rejects the number as a percentage, 100% is used.
				if (value != Unit.Empty && value.Type != UnitType.Percentage)
				{
					try
					{
						value = Unit.Percentage(value.Value);
					}
					catch(ArgumentOutOfRangeException)
					{
						value = Unit.Percentage(100);
					}

				}
				rp.BarWidth = value;
			}
		}

		/// <summary>
		/// Gets or sets how the selection of an item is displayed.
		/// </summary>
		[LocalizedDescription("LD_UltraWebListbar_P_ItemSelectionStyle")]
		[LocalizedCategory("LC_Default Item")]
		[DefaultValue(ItemSelectionStyle.FullRowSelection)]
		public ItemSelectionStyle ItemSelectionStyle
		{
			get 
			{
				return rp.ItemSelectionStyle;
			}
			set 
			{
				// NotSet is ignored and keeps the current style, so this property never stores
				// NotSet.
				rp.ItemSelectionStyle =  (value!=ItemSelectionStyle.NotSet) ? value : rp.ItemSelectionStyle;
			}
		}

		/// <summary>
		/// Gets or sets the initial size of an item icon image.
		/// </summary>
		[LocalizedDescription("LD_UltraWebListbar_P_ItemIconStyle")]
		[LocalizedCategory("LC_Default Item")]
		[DefaultValue(ItemIconStyle.Large)]
		public ItemIconStyle ItemIconStyle
		{
			get 
			{
				return rp.ItemIconStyle;
			}
			set 
			{
				// NotSet is ignored here too, so the icon style always holds a concrete value.
				rp.ItemIconStyle = ( value != ItemIconStyle.NotSet ) ? value : rp.ItemIconStyle;
			}
		}

		#endregion //Appearance Category

		#region Behavior Category

		/// <summary>
		/// Settings for finding scripts for advanced behaviors
		/// </summary>
		[LocalizedDescription("LD_UltraWebListbar_P_JavaScriptFilename")]
		[LocalizedCategory("LC_JavaScriptFiles")]
		[NotifyParentProperty(true)]
		[DefaultValue("")]
		public string JavaScriptFilename
		{
			get 
			{
				return rp.JavaScriptFileName;
			}
			set 
			{
				rp.JavaScriptFileName = value;
			}
		}

		/// <summary>
		/// The name of the browser-dependent script file
		/// </summary>
		[LocalizedDescription("LD_UltraWebListbar_P_JavaScriptFileNameCommon")]
		[LocalizedCategory("LC_JavaScriptFiles")]
		[NotifyParentProperty(true)]
		[DefaultValue(null)]
		public string JavaScriptFileNameCommon
		{
			get 
			{
				return rp.JavaScriptFileNameCommon;
			}
			set 
			{
				rp.JavaScriptFileNameCommon = value;
			}
		}

		/// <summary>
		/// BrowserTarget allows logic in the control determine what browser to target. 
		/// Can be UpLevel, DownLevel, or Auto based on HTTPRequest.
		/// </summary>
		[LocalizedDescription("LD_UltraWebListbar_P_BrowserTarget")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(BrowserTarget.Auto)]
		public BrowserTarget BrowserTarget
		{
			get 
			{
				return rp.BrowserTarget;
			}
			set 
			{
				rp.BrowserTarget = value;
			}
		}

		/// <summary>
		/// Gets a collection of <see cref="Group"/> instances within the WebListbar control.
		/// </summary>
		[LocalizedDescription("LD_UltraWebListbar_P_Groups")]
		[LocalizedCategory("LC_Data")]
		[DefaultValue("")]
		[Editor("Infragistics.WebUI.UltraWebListbar.Design.GroupsEditor, Pelvalio.WebUI.UltraWebListbar.v6.3.Design, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public Groups Groups
		{
			get 
			{
				return rp.Groups;
			}
		}

		#endregion

		#region Group Category

		/// <summary>
		/// Gets or sets the default style applied to group headers in the control.
		/// </summary>
		[LocalizedCategory("LC_Default Group")]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedDescription("LD_UltraWebListbar_P_DefaultGroupHeaderAppearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public HeaderAppearance DefaultGroupHeaderAppearance
		{
			get 
			{
				return rp.DefaultGroupHeaderAppearance;
			}
			set
			{
				rp.DefaultGroupHeaderAppearance = value;
			}
		}

		/// <summary>
		/// Spacing between groups in ListBar
		/// </summary>
		[LocalizedDescription("LD_UltraWebListbar_P_GroupSpacing")]	
		[LocalizedCategory("LC_Behavior")]
		public Unit GroupSpacing
		{
			get 
			{
				return rp.GroupSpacing;
			}
			set 
			{
				rp.GroupSpacing = value;
			}
		}

		#endregion //Group Category

		#region Default Group Button Category

		/// <summary>
		/// Gets or sets the Default style to be applied to buttons within the Groups
		/// Selected Styles are not applicable to Favorite icons in Listbar control.
		/// </summary>
		[LocalizedCategory("LC_Default Group")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedDescription("LD_UltraWebListbar_P_DefaultGroupButtonStyle")]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof (System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Style DefaultGroupButtonStyle
		{
			get 
			{
				return rp.DefaultGroupButtonStyle;
			}
			set 
			{
				rp.DefaultGroupButtonStyle = value;
			}
		}

		/// <summary>
		/// Returns/sets the default style of the selected button in each Group to the specified style
		/// </summary>
		[LocalizedCategory("LC_Default Group")]		
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedDescription("LD_UltraWebListbar_P_DefaultGroupButtonSelectedStyle")]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof (System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Style DefaultGroupButtonSelectedStyle
		{
			get 
			{
				return rp.DefaultGroupButtonSelectedStyle;
			}
			set 
			{
				rp.DefaultGroupButtonSelectedStyle = value;
			}
		}

		/// <summary>
		/// Returns/sets the style which will be applied to hovering buttons whithin groups
		/// </summary>
		[LocalizedDescription("LD_UltraWebListbar_P_DefaultGroupButtonHoverStyle")]
		[LocalizedCategory("LC_Default Group")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof (System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Style DefaultGroupButtonHoverStyle
		{
			get 
			{
				return rp.DefaultGroupButtonHoverStyle;
			}
			set 
			{
				rp.DefaultGroupButtonHoverStyle = value;
			}
		}
	
		#endregion //Group Category

		#region Default Item Category

		/// <summary>
		/// Gets or sets the default style applied to <see cref="Item"/>s within the WebListbar control.
		/// </summary>
		[LocalizedDescription("LD_UltraWebListbar_P_DefaultItemStyle")]
		[LocalizedCategory("LC_Default Item")]		
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof (System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Style DefaultItemStyle
		{
			get 
			{
				return rp.DefaultItemStyle;
			}
			set 
			{
				rp.DefaultItemStyle = value;
			}
		}

		/// <summary>
		/// Gets or sets the style which will be applied to hover items within groups
		/// </summary>
		[LocalizedDescription("LD_UltraWebListbar_P_DefaultItemHoverStyle")]
		[LocalizedCategory("LC_Default Item")]		
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof (System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Style DefaultItemHoverStyle
		{
			get 
			{
				return rp.DefaultItemHoverStyle;
			}
			set 
			{
				rp.DefaultItemHoverStyle = value;
			}
		}

		/// <summary>
		/// Gets or sets the default style of the Selected <see cref="Item"/> within each group in the control.
		/// </summary>
		[LocalizedDescription("LD_UltraWebListbar_P_DefaultItemSelectedStyle")]	
		[LocalizedCategory("LC_Default Item")]	
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof (System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Style DefaultItemSelectedStyle
		{
			get 
			{
				return rp.DefaultItemSelectedStyle;
			}
			set 
			{
				rp.DefaultItemSelectedStyle = value;
			}
		}

		#endregion //Default Item Category

		#endregion //Properties Browsable

		#endregion //Properties

		#region Private / Internal Methods

		/// <summary>
		/// Retrieves the <see cref="Group"/> instance specified by the specified address string.
		/// </summary>
		/// <param name="address"></param>
		/// <returns></returns>
		private Group GroupFromAddress( string address )
		{
			// Splits the address on '_' and reads the group index from segment 1. For example,
			// "x_2_y_5" gives group 2.
			string[] args = address.Split(new Char[]{'_'});
			return this.Groups[short.Parse(args[1])];
		}

		/// <summary>
		/// Retrieves the <see cref="Group"/> instance specified by the Group ID.
		/// </summary>
		/// <param name="groupId">Group ID for specified group.</param>
		/// <returns>The <see cref="Group"/> instance specified by the Group ID.</returns>
		private Group GroupFromId( string groupId )
		{
			// Group ids carry the group index in segment 2 after splitting on '_'. For example,
			// "a_b_4" gives group 4.
			string[] args = groupId.Split(new Char[]{'_'});
			return this.Groups[short.Parse(args[2])];
		}

		/// <summary>
		/// Retrieves the <see cref="Item"/> instance specified by the specified address string.
		/// </summary>
		/// <param name="address"></param>
		/// <returns></returns>
		private Item ItemFromAddress( string address )
		{
			// Segment 1 is the group index and segment 3 is the item index. For example, "x_2_y_5"
			// gives item 5 of group 2.
			string[] args = address.Split(new Char[]{'_'});
			Group grp = this.Groups[short.Parse(args[1])];
			return grp.Items[short.Parse(args[3])];
		}

		#endregion Private / Internal Methods

		#region WebControl Overrides

		/// <summary>
		/// Creates the child controls before initialization.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			// Template containers are created before the base OnInit runs, so their controls exist
			// early in the page lifecycle.
			EnsureChildControls();
			base.OnInit(e);
		}

		#endregion //WebControl Overrides

		#region ViewState Methods

		/// <summary>
		/// Called to track viewstate.  Properties of the WebControl
		/// base class are persisted by default.  Developers of custom controls
		/// can override TrackViewState and should execute 1 line of code: 
		/// 
		///		((IStateManager)Style).TrackViewState();
		/// 
		/// The code above starts ViewState tracking on Web Custom Control's Style 
		/// class.
		/// </summary>
		protected override void TrackViewState()
		{
			// Guard so rp starts tracking only once, even if this is called again.
			if (IsTrackingViewState)
				return;

			base.TrackViewState();

			((IStateManager)rp).TrackViewState();
		}

		/// <summary>
		/// Saves ViewState made up of different subsets of which are
		/// stored as custom ViewState StateBags on the different components
		/// of the Custom Web Server Control.
		/// </summary>
		protected override object SaveViewState()
		{
			object baseState = base.SaveViewState();
			object userState = ((IStateManager)rp).SaveViewState();

			// State is a two-slot array of base state and rp state. Null when both are null, so an
			// untouched control adds no view state.
			if (baseState != null || userState != null)
				return new object[] {baseState, userState};

			return null;
		}

		/// <summary>
		/// Executes after the constructor for the custom control; loads
		/// state from ViewState and the Custom State StateBag of the
		/// Web Custom Server Control.
		/// </summary>
		protected override void LoadViewState(object savedState)
		{
			object baseState = null;
			object[] ourStates = null;

			if (savedState != null)
			{
				ourStates = (object[])savedState;
				// Anything other than the two-slot array written by SaveViewState is rejected.
				if (ourStates.Length != 2)
					throw new ArgumentException( SR.GetString("LE_InvalidViewstate") );
				baseState = ourStates[0];
			}

			base.LoadViewState(baseState);

			if (ourStates != null && ourStates[1] != null)
				((IStateManager)rp).LoadViewState(ourStates[1]);

			// Re-attaches rp and every group to this instance after state is restored. This runs
			// even when there was no saved state.
			rp.UltraWebListbar = this;
			rp.Groups.setReferences(this);
		}

		#endregion //ViewState Methods

		#region CreateControlStyle

		/// <summary>
		/// Returns the control's style
		/// </summary>
		protected override System.Web.UI.WebControls.Style CreateControlStyle()
		{
			// Returns rp.Style, so WebControl's style properties and rp share the same Style
			// object.
			return rp.Style;
		}

		#endregion //CreateControlStyle

		#region IGetClientSideEvents Interface

		string Infragistics.WebUI.Design.IGetClientSideEvents.GetClientSideControlName()
		{
			return this.ID;
		}

		object Infragistics.WebUI.Design.IGetClientSideEvents.GetClientSideEvents()
		{
			return this.ClientSideEvents;
		}

		#endregion //IGetClientSideEvents Interface

        #region IProvideDesignTimeHtml
        string IProvideDesignTimeHtml.GetDesignTimeHtml()
        {
            // Design-time only: it reads Site.Name, so a Site is required. Returns empty when
            // there are no groups.
            string designerName = this.Site.Name;

            LbarRendererBase renderer = null;
            
            if ( this.Groups.Count > 0 )
            {
                Stream s                     = null;
                StreamWriter streamWriter    = null;
                StreamReader streamReader    = null;
                HtmlTextWriter writer        = null;

                this.EnsureChildControls();

                s = new MemoryStream();
                streamWriter = new StreamWriter(s);
                writer = new HtmlTextWriter( streamWriter );

                if (this.BrowserTarget == BrowserTarget.DownLevel)
                {
                    // DownLevel design-time output always uses the IE down-level listbar markup.
                    rp.Browser = "Nav4";

                    if (this.ViewType == ViewType.Listbar)
                        renderer = new RenderDownLevelListbarIE(rp);
                    else if (this.ViewType == ViewType.ExplorerBar)
                        renderer = new RenderDownLevelExplorerBar(rp);
                }
                else if (this.BrowserTarget == BrowserTarget.UpLevel || this.BrowserTarget == BrowserTarget.Auto)
                {
                    if (this.ViewType == ViewType.Listbar)
                        renderer = new RenderUpLevelListbar(rp);
                    else if (this.ViewType == ViewType.ExplorerBar)
                        renderer = new RenderUpLevelExplorerBar(rp);
                }
                
                renderer.Render( writer );

                writer.Flush();
                s.Flush();
                // The writer is flushed and the stream rewound so the reader sees everything
                // rendered.
                s.Seek(0, SeekOrigin.Begin);
                streamReader = new StreamReader(s);
                string retVal = streamReader.ReadToEnd();
                writer.Close();
                s.Close();
                return retVal;
            }
            return "";
        }
        #endregion //IProvideDesignTimeHtml

        #region Misc Methods
        internal string ImageTextAlignToString( ImageTextAlign align )
		{
			switch( align )
			{
				case ImageTextAlign.Bottom:
					return "Bottom";
                case ImageTextAlign.Middle:
                    return "Middle";
				case ImageTextAlign.Top:
					return "Top" ;
				case ImageTextAlign.AbsMiddle:
					return "absmiddle";
				case ImageTextAlign.AbsBottom:
					return "absbottom";
				default:
					// The Abs values are lowercase. Any value that doesn't match falls back to
					// "middle".
					return "middle";
			}
		}
		#endregion //Misc Methods

		#region IPostBackDataHandler

		/// <summary>
		/// Called when the state of the control should reflect the client postback values.
		/// </summary>
		/// <param name="postDataKey"></param>
		/// <param name="values"></param>
		/// <returns></returns>
		public bool LoadPostData( string postDataKey, System.Collections.Specialized.NameValueCollection values )
		{
			// Client state comes from the hidden field named "<UniqueID>_hidden". A value shorter
			// than 2 characters means nothing was posted, and returning false means
			// RaisePostDataChangedEvent won't run.
			string data = values[ this.UniqueID + "_hidden" ];
			if ( data == null || data.Length < 2 )
				return false;

			XmlDocument doc = new XmlDocument();
			// With no resolver, the parser doesn't fetch external entities or DTDs named in the
			// posted text.
			doc.XmlResolver = null;

			try
			{
				// The field is URL-encoded on the client. Malformed XML is treated as no data
				// rather than an error.
				doc.LoadXml( HttpUtility.UrlDecode(data).Trim() );
			}
			catch( XmlException )
			{
				return false;
			}

			if ( !doc.HasChildNodes )
				return false;

			// Change tracking is on only while posted data is applied. The SelectedItem and
			// SelectedGroup setters record changes only in this window, so values set from page
			// code later don't queue events.
			postChangeValidate = PostChange.On;
			UltraWebListbar.ProcessXmlData( doc.FirstChild, this );
			postChangeValidate = PostChange.Off;

			return true;
		}

		/// <summary>
		/// Method used to update an object by binding the child nodes of
		/// a given XmlNode with properties of an object.
		/// </summary>
		/// <param name="node">Parent <see cref="XmlNode"/> of object.</param>
		/// <param name="obj">Object to update.</param>
		private static void ProcessXmlData( XmlNode node, object obj )
		{
			// Walks posted XML onto the object graph. A list node's children pick an element by
			// index. Any other node maps its attributes and child elements to properties of the
			// same name. Only names in postableProperties are touched, so posted data can reach
			// nothing else.
			if ( node == null || obj == null ) 
				return;

			if ( obj is IList )
			{
				foreach( XmlNode child in node.ChildNodes )
				{
					string n = child.Name;
					int i = -1;
					int len = (n == null) ? 0 : n.Length;

					// The index is everything from the first digit to the end of the element name.
					// For example, "Group12" gives 12. A name with no digit is skipped, and "a1b2"
					// fails to parse and is skipped too.
					while( ++i < len )
						if ( Char.IsDigit(n,i) ) break;

					if ( i >= len ) 
						continue;

					try
					{
						i = Convert.ToInt32( n.Substring(i) );
					}
					catch(ArgumentException)
					{
						i = -1;
					}
					catch(FormatException)
					{
						i = -1;
					}

					// Indexes outside the list are ignored, so posted data can update existing
					// groups and items but never add any.
					if ( i >= 0 && i < ((IList)obj).Count )
						UltraWebListbar.ProcessXmlData( child, ((IList)obj)[i] );
				}

				return;
			}

			if ( node.Attributes != null )
			{
				foreach( XmlAttribute attr in node.Attributes )
				{
					PropertyDescriptor prop = TypeDescriptor.GetProperties(obj).Find(attr.Name, false);
					if ( prop == null || !IsPostableProperty(prop.Name) )
						continue;

					// Attribute values arrive URL-encoded. A property whose converter can't read a
					// string is set only when its type is object, and then it gets the raw decoded
					// string.
					object val = HttpUtility.UrlDecode(attr.Value);

					if ( prop.Converter.CanConvertFrom(typeof(string)) )
						val = prop.Converter.ConvertFromString(val as string);
					else if ( prop.PropertyType != typeof(object) )
						continue;

					prop.SetValue(obj,val);
				}
			}

			if ( node.ChildNodes != null )
			{
				foreach( XmlNode child in node.ChildNodes )
				{
					PropertyDescriptor prop = TypeDescriptor.GetProperties(obj).Find(child.Name, false);
					if ( prop == null || !IsPostableProperty(prop.Name) ) 
						continue;

					// Recurses into the property's current value, so "Groups" descends into the
					// collection and then into each group by index.
					UltraWebListbar.ProcessXmlData( child, prop.GetValue(obj) );
				}
			}
		}

		/// <summary>
		/// Whitelist for ProcessXmlData. Adding a name here lets the client set that property on
		/// any object the posted XML reaches.
		/// </summary>
		private static readonly string[] postableProperties = { "Groups", "GroupOrder", "SelectedIndex", "SelectedGroup", "Expanded" };

		private static bool IsPostableProperty( string name )
		{
			return Array.IndexOf( postableProperties, name ) >= 0;
		}

		#endregion

		#region IPostBackEventHandler

		/// <summary>
		/// Processes a postback event.
		/// </summary>
		public void RaisePostBackEvent(string eventArgument)
		{
			// The argument is "<id>:<command>". The id format depends on the command:
			// GroupSelected and the expand/collapse commands carry a group id, and ItemSelected
			// carries an item address.
			string[] args = eventArgument.Split(new Char[]{':'});

			if ( args[0] != null ) 
			{
				if ( args[1] != null && args[1] == "GroupSelected" )
				{
					Group grp = GroupFromId(args[0]);

					//if the postback triggered a group selection event, then we should skip it
					//since we have no way of pasing event args out, we'll just have to set the
					//appropiate group
					if ( postChangeSelectedGroup == PostChange.On ) 
						return;

					SelectedGroup = Groups.index( grp );
					
					OnGroupClicked(grp);
				}
				else if ( args[1] != null && args[1] == "ItemSelected" ) 
				{
					Group grp   = GroupFromAddress( args[0] );
					Item item   = ItemFromAddress ( args[0] );

					//if the postback triggered a item selection event, then we should skip it
					//since we have no way of pasing event args out, we'll just have to set the
					//appropiate item and group
					if ( postChangeSelectedItem == PostChange.On ) 
						return;

					// In Listbar view, an item in a group that isn't selected also selects that
					// group and raises GroupClicked before ItemClicked. This is skipped when the
					// posted data already set the selected group.
					if ( rp.ViewType == ViewType.Listbar && SelectedGroup != Groups.index(grp) && postChangeSelectedGroup == default(PostChange) )
					{
						SelectedGroup = Groups.index( grp );
						OnGroupClicked(grp);
					}

					SelectedItem  = item;
					OnItemClicked(item);
				}
				else if ( args[1] != null && args[1] == "GroupExpanded" ) 
				{
					Group grp = GroupFromId(args[0]);

					//if the group state tag has already tried to expand or collapse this group,
					//do not raise the event postback event since the group state tag probably
					//triggered this postback or overrode it. In either case the raised event
					//from the group state will take precendence.
					if ( grp == null || grp.postChangeGroupState != default(PostChange) ) 
						return;

					grp.Expanded = true;

					OnGroupExpanded(grp);
				}
				else if ( args[1] != null && args[1] == "GroupCollapsed" ) 
				{
					Group grp = GroupFromId(args[0]);

					//if the group state tag has already tried to expand or collapse this group,
					//do not raise the event postback event since the group state tag probably
					//triggered this postback or overrode it. In either case the raised event
					//from the group state will take precendence.
					if ( grp == null || grp.postChangeGroupState != default(PostChange) )
						return;

					grp.Expanded = false;
					
					OnGroupCollapsed(grp);
				}
			}
		}

		#endregion //IPostBackEventHandler

        #region IPostBackDataHandler Members


        public virtual void RaisePostDataChangedEvent()
        {
            // Raises the events recorded while posted data was applied, in this order: group
            // expand/collapse, then group click, then item click. Handlers can rely on the group
            // state already being final when ItemClicked fires.
            if ( postChangeGroupState == PostChange.On )
			{
				foreach( Group group in Groups )
				{
					// A group's state flag is default when the posted data never touched it. On
					// means it was expanded, and any other recorded value means it was collapsed.
					if ( group.postChangeGroupState == default(PostChange) )
						continue;
					else if ( group.postChangeGroupState == PostChange.On )
						OnGroupExpanded(group);
					else
						OnGroupCollapsed(group);
				}
			}

			// Uses the group object captured when the selection changed.
			if ( postChangeSelectedGroup == PostChange.On )
				OnGroupClicked(postChangeSelectedGroupObject);

			// Uses the item object captured when the selection changed.
			if ( postChangeSelectedItem == PostChange.On )
				OnItemClicked(postChangeSelectedItemObject);
        }

        #endregion

		#region Event Methods

		/// <summary>
		/// Raises the <see cref="GroupExpanded"/> event
		/// </summary>
		/// <param name="group"></param>
		protected virtual void OnGroupExpanded(Group group)
		{
			// With no handler attached nothing is raised and no event object is created.
			if (GroupExpanded != null)
				GroupExpanded(this, new WebListbarGroupEvent(group));
		}

		/// <summary>
		/// Raises the <see cref="GroupCollapsed"/> event
		/// </summary>
		/// <param name="group"></param>
		protected virtual void OnGroupCollapsed(Group group)
		{
			if (GroupCollapsed != null)
				GroupCollapsed(this, new WebListbarGroupEvent(group));
		}

		/// <summary>
		/// Raises the <see cref="ItemClicked"/> event
		/// </summary>
		/// <param name="item1"></param>
		protected virtual void OnItemClicked(Item item1)
		{
			if (ItemClicked != null)
				ItemClicked(this, new WebListbarItemEvent(item1));
		}

		/// <summary>
		/// Raises the <see cref="GroupClicked"/> event
		/// </summary>
		/// <param name="grp"></param>
		protected virtual void OnGroupClicked(Group grp)
		{
			if (GroupClicked != null)
				GroupClicked(this, new WebListbarGroupEvent(grp));
		}

		#endregion //Event Methods

		#region Rendering

		/// <summary>
		/// Determines which render method is to be run, i.e.,
		/// listbar or explorerbar, ie4 or ns4
		/// </summary>
		/// <returns></returns>
		private LbarRendererBase getRenderer()
		{
			// DownLevel always uses the Netscape down-level listbar, because GetDownLevelRenderer
			// picks the IE variant only when rp.Browser is "IE".
			if (this.BrowserTarget == BrowserTarget.DownLevel)
			{				
				rp.Browser = "Netscape";
				renderer = this.GetDownLevelRenderer();
			}
			else if (this.BrowserTarget == BrowserTarget.UpLevel)
   			    renderer = this.GetUpLevelRenderer();
			else
			{
                // With no page, or in the designer, the up-level renderer is used without looking
                // at the request.
                if ( this.Page == null || ( this.Page != null && this.Page.Site != null && this.Page.Site.DesignMode ) )
				{
					return this.GetUpLevelRenderer();
				}
				
				string browser = this.Page.Request.Browser.Browser;
				int iVersion   = this.Page.Request.Browser.MajorVersion; 
				
				if (browser == "IE" || browser == "Netscape")
				{
					rp.Browser = browser;
					rp.BrowserVersion = iVersion;
					// IE and Netscape need major version 5 or higher for up-level rendering. For
					// example, IE 4 gets the down-level IE listbar.
					if (iVersion >= 5)
						renderer = this.GetUpLevelRenderer();
					else
						renderer = this.GetDownLevelRenderer();
				}
                // Firefox and Opera should be rendered as uplevel since 
                // they support most of the needed functionality
				else if (browser == "Firefox" || browser == "Opera")
				{
                    // Firefox is reported to the renderer as Netscape. Browsers that aren't listed
                    // get down-level rendering.
                    if (browser == "Firefox")
						rp.Browser = "Netscape";

						renderer = this.GetUpLevelRenderer();
				} 
				else
					renderer = this.GetDownLevelRenderer();
			}
			return renderer;
		}

		private LbarRendererBase GetDownLevelRenderer()
		{
			switch (this.ViewType)
			{
				case ViewType.Listbar:
					// Any browser name other than "IE" gets the Netscape down-level listbar.
					if (rp.Browser == "IE")
						renderer = new RenderDownLevelListbarIE(rp);
					else
						renderer = new RenderDownLevelListbarNS(rp);
					break;
				case ViewType.ExplorerBar:
					renderer = new RenderDownLevelExplorerBar(rp);
					break;
			}
			return renderer;
		}

		private LbarRendererBase GetUpLevelRenderer()
		{
			switch (this.ViewType)
			{
				case ViewType.Listbar:
					renderer = new RenderUpLevelListbar(rp);
					break;
				case ViewType.ExplorerBar:
					renderer = new RenderUpLevelExplorerBar(rp);
					break;
			}
			return renderer;
		}

		/// <summary>
		/// PreRender stage
		/// </summary>
		public void PreRenderLBar(object sender, EventArgs e)
		{
			// The renderer is picked once and kept, so Render uses the same one that registered
			// the script and CSS here.
			if (renderer == null)
				renderer = getRenderer();
			this.rp.Name = this.UniqueID;
			
			if (this.Page != null)
			{
                // Both registrations make the page call LoadPostData and RaisePostBackEvent on
                // this control on every postback.
                this.Page.RegisterRequiresRaiseEvent(this);
                this.Page.RegisterRequiresPostBack(this);

                // Requesting a reference makes the page emit its postback script, which the client
                // code calls.
                this.Page.GetPostBackEventReference(this);

				renderer.RenderGeneralJavaScript(this.Page);
 				renderer.writeCSS();
			}
			
			this.EnsureChildControls();
		}

		/// <summary>
		/// Renders the HTML of the control
		/// </summary>
		/// <param name="output"></param>
		protected override void Render(HtmlTextWriter output)
		{
			// Covers rendering without a PreRender pass, where no renderer has been chosen yet.
			if (renderer == null)
				renderer = getRenderer();
			EnsureChildControls();
			renderer.Render(output);
		
		}

		#endregion //Rendering

		#region EnsureChildControl

		/// <summary>
		/// Create child controls from ITemplates
		/// </summary>
		public override void DataBind()
		{
			// Template containers must exist before binding so their child controls are bound too.
			EnsureChildControls();
			base.DataBind();
		} 

		/// <summary>
		/// Ensure child control from ITemplates before we can call FindControl.
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public override Control FindControl(String id)
		{
			// Falls back to searching each TemplateGroup, so ids inside group templates can be
			// found from this control.
			Control c = base.FindControl(id);
			if (c != null)
				return c;

			foreach (Control child in this.Controls) 
			{
				if (child is TemplateGroup)
				{
					if ((c = ((TemplateGroup)child).FindControl(id)) != null)
						return c;
				}
			}
			
			return null;
		}

		#region CreateChildControl

		private void CreateSingleChildControl(Group group)
		{
			bool isUserControl = false;

			// Same steps as CreateChildControls, but for one group whose container wasn't created
			// yet.
			if (group.UserControlUrl != null && group.UserControlUrl.Length > 0 && this.Page != null && this.rp.UltraWebListbar.Context != null)
			{
				group.templateSetInternally = true;
				group.Template = this.Page.LoadTemplate(group.UserControlUrl);
				group.needCreateChildControl = false;
				isUserControl = true;
			}

			if (group.Template != null)
			{
				TemplateGroup templateContainer = new TemplateGroup(group);
				group.Template.InstantiateIn(templateContainer);

				try
				{
					this.Controls.Add(templateContainer);
				}
				catch(HttpException)
				{
					this.Controls.Add(templateContainer);		
				}

				// Cleared so the next EnsureChildControls doesn't add this group again.
				group.needCreateChildControl = false;

				if (isUserControl && templateContainer.Controls.Count > 0)
				{
					foreach (Control child in templateContainer.Controls)
					{
						if (child is UserControl)
						{
							group.userControl = (UserControl)child;
							break;
						}
					}

				}
			}
		}

		/// <summary>
		/// Override this virtual CreateChildControls method to create child controls from ITemplate.
		/// </summary>
		protected override void CreateChildControls()
		{
			// Clearing first stops a rebuild from adding a second container for each group.
			this.Controls.Clear();
			bool isUserControl = false;

			for (int i = 0; i < this.Groups.Count; i++)
			{
				// A group with UserControlUrl has its template loaded from that file. This needs a
				// Page and an HTTP context, and it replaces any Template set before.
				if (this.Groups[i].UserControlUrl != null && this.Groups[i].UserControlUrl.Length > 0 && this.Page != null && this.rp.UltraWebListbar.Context != null)
				{
					this.Groups[i].templateSetInternally = true;
					this.Groups[i].Template = this.Page.LoadTemplate(this.Groups[i].UserControlUrl);
					this.Groups[i].needCreateChildControl = false;
					isUserControl = true;
				}

				if (this.Groups[i].Template != null)
				{
					TemplateGroup container = new TemplateGroup(this.Groups[i]);
					this.Groups[i].Template.InstantiateIn(container);
				
					this.Controls.Add(container);
					// Cleared so EnsureChildControls doesn't add another container for this group.
					this.Groups[i].needCreateChildControl = false;
				
					if (isUserControl && container.Controls.Count > 0)
					{
						// The first UserControl in the container is kept on the group.
						foreach (Control child in container.Controls)
						{
							if (child is UserControl)
							{
								this.Groups[i].userControl = (UserControl)child;
								break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// The base call builds children only once. The loop then adds containers for groups marked
		/// as needing one after that, such as groups added later.
		/// </summary>
		internal void EnsureChildControls()
		{
			base.EnsureChildControls();
			foreach (Group g in this.Groups)
			{
				if (g.needCreateChildControl)
					CreateSingleChildControl(g);
			}
		}

		#endregion //CreateChildControl

		#endregion //EnsureChildControl
    }


	#endregion //UltraWebListbar Control
}
