/*
 * Wraps an internal toolbar as a server control that pages through, and inserts and deletes rows
 * of, a linked UltraWebGrid. Construction validates the license and builds a grid render plug-in.
 * OnInit builds the toolbar and the navigation and extension button collections, then wires their
 * clicks to handlers. A navigation click raises a cancellable Before event, runs ExecuteNavStep to
 * move the grid's page and active row, then raises the After event; Insert and Delete clicks edit
 * the grid's rows. EnsureGridID resolves GridID to a grid and registers the plug-in when docked,
 * and PreRender sets postback behaviour, registers client script and positions the toolbar.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;

using Infragistics.WebUI.UltraWebGrid;
using Infragistics.WebUI.UltraWebToolbar;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.WebNavBar
{
	/// <summary>Infragistics ASP.NET WebNavBar 
	/// <para>The ASP.NET WebNavBar provides predefined navigation buttons for paging the UltraWebGrid</para>
	/// </summary>
	[
	ToolboxData("<{0}:WebNavBar runat='server' BorderWidth=' '>" +
	"<Navigation><End DepthFirst='True' Key='end' StepUnit='Last' TabIndex='0' ToolTip='End' Step='2147483647'></End><Start DepthFirst='True' Key='start' StepUnit='First' TabIndex='0' ToolTip='Start' Step='-2147483648'></Start><Next DepthFirst='False' Key='next' StepUnit='Row' TabIndex='0' ToolTip='Next' Step='1'></Next><Rewind DepthFirst='False' Key='rew' StepUnit='Page' TabIndex='0' ToolTip='Reverse' Step='-1'></Rewind><FastForward DepthFirst='False' Key='ff' StepUnit='Page' TabIndex='0' ToolTip='Forward' Step='1'></FastForward><Prev DepthFirst='False' Key='prev' StepUnit='Row' TabIndex='0' ToolTip='Previous' Step='-1'></Prev></Navigation>" +
	"<Extension><Submit Key='submit' TabIndex='0'></Submit><Delete Key='del' TabIndex='0'></Delete><Insert Key='add' TabIndex='0'></Insert></Extension>" +
	"</{0}:WebNavBar>"),
	DefaultProperty("GridID"),
	Designer("Infragistics.WebUI.WebNavBar.Design.WebNavBarDesigner, Pelvalio.WebUI.WebNavBar.v6.3.Design, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb"),
	ParseChildren(true),
	LicenseProvider(typeof(Infragistics.WebUI.Shared.UltraLicenseProvider)),
	UltraLicense("WebNavBar"),
	Infragistics.WebUI.Design.IntellisenseTargetNamespace("http://schemas.infragistics.com/ASPNET/WebControls/WebNavBar")
	]
	public class WebNavBar : WebControl, IUltraLicensedComponent, IToolbarContainer, IButtonFactoryPlugIn, IComponent, IDisposable, INamingContainer, Infragistics.WebUI.Util.Serialization.ISupportPresetSerialization, Infragistics.WebUI.Design.IProvideDesignTimeHtml, Infragistics.WebUI.Design.IGetClientSideEvents
	{
		// Assembly-qualified type name of the design-time theme editor, used in the Editor
		// attribute on the Theme property.
		private const string NavBarThemeEditor = "Infragistics.WebUI.WebNavBar.Design.ThemeUIEditor, Pelvalio.WebUI.WebNavBar.v6.3.Design, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

		// License returned by LicenseManager in the constructor, exposed through
		// IUltraLicensedComponent and released in Dispose.
		private UltraLicense license;
		// Internal toolbar that draws every button. CreateChildControls creates it, and the
		// Toolbar property reaches it so that creation happens first; most appearance properties
		// forward straight to it.
		private UltraWebToolbar.UltraWebToolbar mToolbar;
		private string javaScriptFilename;
		// Backing value for GridID. EnsureGridID replaces it with the resolved grid's UniqueID, or
		// with an empty string when nothing is found, and copies it to view state under "GrID".
		private string gridID;
		// Resolved grid, null until EnsureGridID finds the control. Navigation still raises its
		// events while it is null, but the grid work and the Insert and Delete actions are
		// skipped.
		private UltraWebGrid.UltraWebGrid mGrid;
		// Backing value for Position, restored from view state "docP" by the getter.
		// RefreshNavBar, IsDocked and PreRenderNavBar read the field directly, so they see the
		// view state value only after the getter has run.
		private NavBarPosition dockPosition;
		private NavButtonCollection mNavButtons;
		private ExtensionButtonCollection mExtButtons;
		// Render plug-in created in the constructor with ActualRender as its render delegate.
		// Register and Unregister attach it to a grid or detach it when docking or the grid
		// changes, and its Position is kept in step with dockPosition.
		private GridRenderPlugIn renderTarget;
		private bool isDesignMode;
		private NavBarTheme mTheme;
		private string clientID;
		// Set at the end of OnInit; GetDesignTimeHtml checks it and runs OnInit on demand when the
		// designer asks for HTML first.
		private bool isInitd;
		// Where Insert places a new row relative to the active row. It is backed by view state
		// "IRLD" through InsertRowLocationDefault, and BeforeInsertRow handlers may override it
		// for a single insert.
		private InsertRowLocation mInsertRowLoc;
		internal ClientSideEvents clientSideEvents;
		// Set by CreateChildControls. OnInit checks it in design mode so the toolbar is not built
		// a second time.
		private bool childrenCreated;
		// Property descriptors cached once. The Position setter passes the Position and Width
		// descriptors to OnComponentChanged so the designer receives old and new values.
		private PropertyDescriptor gridPropertyDescriptor;
		private PropertyDescriptor positionPropertyDescriptor;
		private PropertyDescriptor widthPropertyDescriptor;
		// Delegate to Relocate, created once so one instance is attached to the toolbar's
		// LocationChanged event.
		private UltraWebToolbar.UltraWebToolbar.LocationChangedEventHandler handleToolbarMovement;
		// Designer change service. The Site setter subscribes to it and Dispose unsubscribes.
		private IComponentChangeService componentChangeService;
		// Grids added to the design surface, maintained by OnComponentAdded and
		// OnComponentRemoved. FindGrid searches it when the control tree lookup fails. It stays
		// null outside a designer that has a change service.
		private IList designTimeDockablesList;
		// Original inner writer saved by AttachEmbeddedImageFilter and put back by
		// DetachEmbeddedImageFilter.
		private TextWriter savedTextWriter;
		// Set in PreRenderNavBar when the request is an asynchronous callback. Render then writes
		// both script blocks inline instead of registering them with the page, and the script tags
		// drop the HTML comment wrapper.
		private bool isInsideOfCallBack;
		// Preset mask document, loaded lazily from the assembly's resources and cached after the
		// first successful load.
		private XmlDocument filterDoc;
		// Records of (button, image slot) pairs whose image the user specified.
		// InitializeDefaultImagesOnButton fills the list and CleanImagesOfResourceMarker consumes
		// it, so those images are not reset after a design-time render.
		private ArrayList dontResetButtons;
		// Row index chosen by the last ExecuteNavStep, or -1 when none was chosen. The client
		// scripts receive only whether it differs from -1, written as a lower-case boolean.
		private int selectedRowIndex = -1;
		private readonly string newLine = Environment.NewLine;
		// Names of client functions assigned to the toolbar's client click, mouse-over and
		// mouse-out events in PreRenderNavBar.
		internal readonly string toolbarClickEvent = "igwnb_toolbarClick";
		internal readonly string toolbarMouseOverEvent = "igwnb_toolbarMouseOver";
		internal readonly string toolbarMouseOutEvent = "igwnb_toolbarMouseOut";

		internal bool IsInitialized
		{
			get
			{
				return isInitd;
			}
		}

		// LicenseManager.Validate throws when no valid license is available, so construction stops
		// before any state is set up. The render plug-in is created while dockPosition still holds
		// its default value and receives later values through its Position property.
		// PreRenderNavBar is hooked to PreRender here so grid resolution and script registration
		// run on every request.
		public WebNavBar()
			: base()
		{
			license = (UltraLicense)LicenseManager.Validate(typeof(WebNavBar), this);
			isDesignMode = IsDesignMode();
			gridID = string.Empty;
			mInsertRowLoc = InsertRowLocation.After;
			clientID = null;
			isInitd = false;
			childrenCreated = false;
			mTheme = NavBarTheme.CorporateSilver;
			clientSideEvents = new ClientSideEvents(this);
			// Each descriptor is looked up once here; the Position setter reuses the Position and
			// Width descriptors for its designer notifications.
			gridPropertyDescriptor = TypeDescriptor.GetProperties(this)["GridID"];
			positionPropertyDescriptor = TypeDescriptor.GetProperties(this)["Position"];
			widthPropertyDescriptor = TypeDescriptor.GetProperties(this)["Width"];
			handleToolbarMovement = new UltraWebToolbar.UltraWebToolbar.LocationChangedEventHandler(Relocate);
			renderTarget = new GridRenderPlugIn(new RenderDelegate(ActualRender), dockPosition, this);
			PreRender += new EventHandler(PreRenderNavBar);
		}

		//renders for Attribute and NOT child Element (i.e. <igNB:WebNavBar id="igNB" runat="Server" /> VS <igNB:WebNavBar id="igNB" runat="Server"> </igNB:WebNavBar>) .
		public WebNavBar(System.String id)
			: this()
		{
			this.ID = id;
		}

		/// <summary>
		/// Displays product information and version
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		ParenthesizePropertyName(true),
		LocalizedDescription("LD_WebNavBar_P_AboutGetReturn"),
		LocalizedCategory("LC_Design"),
		DesignOnly(true),
		Editor("Infragistics.WebUI.Shared.AboutDialogEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)),
		EditorBrowsable(EditorBrowsableState.Never)
		]
		public System.Object About
		{
			// Always returns null; the property exists only so the designer can show its About
			// editor.
			get
			{
				return null;
			}
		}
		UltraLicense IUltraLicensedComponent.License
		{
			get
			{
				return license;
			}
		}

		System.ComponentModel.ISite System.ComponentModel.IComponent.Site
		{
			get
			{
				return Site;
			}
			// In a designer, subscribes to component add and remove events so grids placed on the
			// form can be tracked and bound again when they reappear. The tracking list is created
			// only when the change service is available.
			set
			{
				Site = value;//base call
				if (value != null && value.DesignMode)
				{
					componentChangeService = value.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
					if (componentChangeService != null)
					{
						componentChangeService.ComponentAdded += new ComponentEventHandler(OnComponentAdded);
						componentChangeService.ComponentRemoved += new ComponentEventHandler(OnComponentRemoved);

						designTimeDockablesList = new ArrayList();
					}
				}
			}
		}

		/// <summary>This is the WebToolbar (UI) embedded when using the ASP.NET WebNavBar</summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		private UltraWebToolbar.UltraWebToolbar Toolbar
		{
			// EnsureChildControls runs before the field is returned, so reading Toolbar creates
			// the toolbar if needed. Code that reads mToolbar directly relies on some earlier
			// access having done this.
			get
			{
				this.EnsureChildControls();
				return mToolbar;
			}
			set
			{
				// A null value is ignored and the existing toolbar is kept.
				if (null != value)
				{
					mToolbar = value;
				}
			}
		}


		/// <summary>Sets or gets the associated UltraWebGrid control ID</summary>
		[
		LocalizedCategory("LC_Behavior"),
		Editor("Infragistics.WebUI.WebNavBar.Design.NavBarControlIDEditor, Pelvalio.WebUI.WebNavBar.v6.3.Design, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)),
		PersistenceMode(PersistenceMode.Attribute),
		NotifyParentProperty(true),
		LocalizedDescription("LD_WebNavBar_P_GridID"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		]
		public string GridID
		{
			// A value in view state takes precedence over the field and refreshes it, so the ID
			// set on an earlier request survives a postback.
			get
			{
				object vs = ViewState["GrID"];
				if (vs != null)
					gridID = (string)vs;
				return gridID;
			}
			set
			{
				// EnsureGridID replaces mGrid, so the previous grid is captured first. A null ID
				// is first turned into an empty string. In a designer the old grid, the new grid
				// and the toolbar are all reported as changed, so the markup of each is written
				// again.
				UltraWebGrid.UltraWebGrid oldGrid = mGrid;
				if (null == value)
					value = string.Empty;
				EnsureGridID(value, mGrid);
				IComponentChangeService cs = (null != Site ? Site.GetService(typeof(IComponentChangeService)) as IComponentChangeService : null);
				string oldID = string.Empty;
				if (null != oldGrid)
				{
					UltraWebGrid.UltraWebGrid grid = oldGrid;
					oldID = grid.ID;
					if (null != cs)
						cs.OnComponentChanged(grid, null, null, null);
				}
				if (null != mGrid)
				{
					UltraWebGrid.UltraWebGrid grid = mGrid;
					string newID = mGrid.ID;
					if (null != cs)
						cs.OnComponentChanged(grid, null, null, null);
				}
				if (null != cs)
					cs.OnComponentChanged(mToolbar, null, null, null);
			}
		}

		/// <summary>Returns/Sets the background color for the NavBar</summary>
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_WebNavBar_P_BackColor"),
		PersistenceMode(PersistenceMode.Attribute),
		NotifyParentProperty(true),
		DefaultValue(null),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		]
		public override Color BackColor
		{
			get
			{
				return Toolbar.BackColor;
			}
			set
			{
				// As with the other forwarding appearance properties, the value goes to the
				// toolbar and RefreshNavBar then marks the toolbar changed; RefreshNavBar does
				// nothing outside a designer.
				Toolbar.BackColor = value;
				RefreshNavBar(mToolbar, false);
			}
		}

		/// <summary>Returns/Sets the background image for the NavBar</summary>
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_WebNavBar_P_BackgroundImage"),
		PersistenceMode(PersistenceMode.Attribute),
		NotifyParentProperty(true),
		Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor)),
		DefaultValue(""),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		Infragistics.WebUI.Design.FileEditorType(Infragistics.WebUI.Design.FileTypes.Images)
		]
		public string BackgroundImage
		{
			get
			{
				return Toolbar.BackgroundImage;
			}
			set
			{
				Toolbar.BackgroundImage = value;
				RefreshNavBar(mToolbar, false);
			}
		}

		/// <summary>Returns/Sets the border color for the NavBar</summary>
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_WebNavBar_P_BorderColor"),
		PersistenceMode(PersistenceMode.Attribute),
		NotifyParentProperty(true),
		DefaultValue(null),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		]
		public override Color BorderColor
		{
			get
			{
				return Toolbar.BorderColor;
			}
			set
			{
				Toolbar.BorderColor = value;
				RefreshNavBar(mToolbar, false);
			}
		}
		
		/// <summary>Returns/Sets the border style for the NavBar</summary>
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_WebNavBar_P_BorderStyle"),
		PersistenceMode(PersistenceMode.Attribute),
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		DefaultValue(BorderStyle.NotSet)
		]
		public override BorderStyle BorderStyle
		{
			get
			{
				return Toolbar.BorderStyle;
			}
			set
			{
				Toolbar.BorderStyle = value;
				RefreshNavBar(mToolbar, false);
			}
		}
		/// <summary>Returns/Sets the border width for the NavBar</summary>
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_WebNavBar_P_BorderWidth"),
		PersistenceMode(PersistenceMode.Attribute),
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		TypeConverter(typeof(UnitConverter)),
		DefaultValue(typeof(Unit), "0px")
		]

		public override Unit BorderWidth
		{
			get
			{
				return Toolbar.BorderWidth;
			}
			set
			{
				Toolbar.BorderWidth = value;
				RefreshNavBar(mToolbar, false);
			}
		}

		/// <summary>Overridden. Returns the calculated ID that is used when rendering the HTML for the control </summary>
		[
		LocalizedCategory("LC_Design"),
		LocalizedDescription("LD_WebNavBar_P_ClientID")
		]
		public override string ClientID
		{
			get
			{
				// Computed once from UniqueID by the toolbar's static helper and cached. Later
				// changes to UniqueID on this instance are not reflected.
				if (null == clientID)
				{
					clientID = UltraWebToolbar.UltraWebToolbar.GetClientID(UniqueID);
				}
				return clientID;
			}
		}


		/// <summary>For Client Scripting additional scripts can be specified using this property</summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_WebNavBar_P_ClientSideEvents"),
		TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public ClientSideEvents ClientSideEvents
		{
			get
			{
				return clientSideEvents;
			}
			set
			{
				clientSideEvents = value;
			}
		}

		/// <summary>Sets or gets the WebNavBar CSSClass property</summary>
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_WebNavBar_P_CssClass"),
		PersistenceMode(PersistenceMode.Attribute),
		DefaultValue(""),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		]
		public override string CssClass
		{
			get
			{
				return Toolbar.CssClass;
			}
			set
			{
				Toolbar.CssClass = value;
				RefreshNavBar(mToolbar, false);
			}
		}

		/// <summary>Sets or gets the Enabled flag (controls the disabling of the object)</summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_WebNavBar_P_Enabled"),
		PersistenceMode(PersistenceMode.Attribute),
		NotifyParentProperty(true),
		DefaultValue(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		]
		public override bool Enabled
		{
			get
			{
				return Toolbar.Enabled;
			}
			set
			{
				Toolbar.Enabled = value;
				RefreshNavBar(mToolbar, false);
			}
		}

		/// <summary>The class that contains the Extended Button properties</summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_WebNavBar_P_Extension"),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public ExtensionButtonCollection Extension
		{
			get
			{
				return mExtButtons;
			}
			set
			{
				// The page parser can replace the whole collection; OnInit then resets its Parent
				// and initializes it against the toolbar.
				mExtButtons = value;
			}
		}

		///<summary> Erase the reference to Insert,Delete and submit </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetExtension()
		{
			// Follows the ResetXxx pattern that the designer calls for the Extension property.
			// Each button is reset on its own and the collection object is kept.
			if (null != mExtButtons)
			{
				mExtButtons.ResetInsert();
				mExtButtons.ResetDelete();
				mExtButtons.ResetSubmit();
			}
		}

		/// <summary>Overridden. Gets the Font</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override FontInfo Font
		{
			get
			{
				// Returns the toolbar's FontInfo, so changes to its sub-properties apply directly
				// to the toolbar.
				return Toolbar.Font;
			}
		}

		/// <summary>Sets or gets the ForeColor that is associated with the WebNavBar</summary>
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_WebNavBar_P_ForeColor"),
		PersistenceMode(PersistenceMode.Attribute),
		NotifyParentProperty(true),
		DefaultValue(null),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		]
		public override Color ForeColor
		{
			get
			{
				return Toolbar.ForeColor;
			}
			set
			{
				Toolbar.ForeColor = value;
				RefreshNavBar(mToolbar, false);
			}
		}

		/// <summary>Sets or gets the height for the NavBar</summary>
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_WebNavBar_P_Height"),
		PersistenceMode(PersistenceMode.Attribute),
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		TypeConverter(typeof(UnitConverter)),
		DefaultValue(typeof(Unit), "1%")
		]
		public override Unit Height
		{
			get
			{
				return Toolbar.Height;
			}
			set
			{
				Toolbar.Height = value;
				RefreshNavBar(mToolbar, false);
			}
		}


		/// <summary>Sets or gets the position where a new row will be added if the row is not selected</summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_WebNavBar_P_InsertRowLocationDefault"),
		PersistenceMode(PersistenceMode.Attribute),
		DefaultValue(InsertRowLocation.After),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		]
		public InsertRowLocation InsertRowLocationDefault
		{
			get
			{
				// Same pattern as GridID: a view state value, when present, refreshes the field
				// before it is returned.
				System.Object oRowLoc = ViewState["IRLD"];
				if (null != oRowLoc)
				{
					mInsertRowLoc = (InsertRowLocation)oRowLoc;
				}
				return mInsertRowLoc;
			}
			set
			{
				mInsertRowLoc = value;
				ViewState["IRLD"] = value;
			}
		}

		/// <summary>The class that contains the Navigation properties.</summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_WebNavBar_P_Navigation"),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public NavButtonCollection Navigation
		{
			get
			{
				return mNavButtons;
			}
			set
			{
				mNavButtons = value;
			}
		}

		///<summary> Erase the reference to Next,Preview,Forward,Reverse,Start and End </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetNavigation()
		{
			if (null != mNavButtons)
			{
				mNavButtons.ResetStart();
				mNavButtons.ResetEnd();
				mNavButtons.ResetNext();
				mNavButtons.ResetPrev();
				mNavButtons.ResetRewind();
				mNavButtons.ResetFastForward();
			}
		}

		/// <summary>Overridden. Sets or gets the tab index for the navbar</summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_WebNavBar_P_TabIndex"),
		PersistenceMode(PersistenceMode.Attribute),
		DefaultValue(-1),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		]
		public override short TabIndex
		{
			get
			{
				return Toolbar.TabIndex;
			}
			set
			{
				Toolbar.TabIndex = value;
				// -1 is passed only to the toolbar. Any other value is also pushed to whichever
				// button collections exist, so the buttons follow the bar's tab order.
				if (-1 != value)
				{
					if (null != mNavButtons)
					{
						mNavButtons.SetTabIndex(value);
					}
					if (null != mExtButtons)
					{
						mExtButtons.SetTabIndex(value);
					}
				}
			}
		}
		/// <summary>Returns/Sets the Text Align for the Toolbar</summary>
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_WebNavBar_P_Align"),
		PersistenceMode(PersistenceMode.Attribute),
		NotifyParentProperty(true),
		DefaultValue(UltraWebToolbar.TextAlign.Default),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		]
		public UltraWebToolbar.TextAlign Align
		{
			get
			{
				return Toolbar.TextAlign;
			}
			set
			{
				Toolbar.TextAlign = value;
				RefreshNavBar(mToolbar, false);
			}
		}

		/// <summary>Gets and sets the theme based on the stored set of enumerated values</summary>
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_WebNavBar_P_Theme"),
		PersistenceMode(PersistenceMode.Attribute),
		NotifyParentProperty(true),
		DefaultValue(NavBarTheme.CorporateSilver),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		Editor(NavBarThemeEditor, typeof(UITypeEditor))
		]
		public NavBarTheme Theme
		{
			get
			{
				object vs = ViewState["Thme"];
				if (null != vs)
				{
					mTheme = (NavBarTheme)vs;
				}
				return mTheme;
			}
			set
			{
				// Only a designer refreshes at once. At run time the new theme's images take
				// effect when OnPageSaveStateComplete calls InitializeDefaultImages with mTheme.
				mTheme = value;
				ViewState["Thme"] = value;
				if (IsDesignMode())
				{
					RefreshNavBar(this, false);
				}
			}
		}

		/// <summary>Gets and sets the scripting filename</summary>
		[
		LocalizedCategory("LC_JavaScript"),
		LocalizedDescription("LD_WebNavBar_P_JavaScriptFN"),
		Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor)),
		DefaultValue(null),
		Infragistics.WebUI.Design.FileEditorType(Infragistics.WebUI.Design.FileTypes.Script)
		]
		public string JavaScriptFileName
		{
			get
			{
				// Stored in view state under "JsFn". PreRenderNavBar passes it, together with the
				// default file name and the embedded resource name, to the script registration
				// helper.
				object vs = ViewState["JsFn"];
				if (null != vs)
				{
					javaScriptFilename = (string)vs;
				}
				return javaScriptFilename;
			}
			set
			{
				javaScriptFilename = value;
				ViewState["JsFn"] = value;
			}
		}

		/// <summary>Server ASP.NET configuration deployment information javascript file (ig_ClientConfig.js) location. This file has client-side configuration properties needed when you deploy ASP.NET applications to client browsers.</summary>
		[
		LocalizedCategory("LC_JavaScript"),
		LocalizedDescription("LD_WebNavBar_P_JavaScriptFNBar"),
		Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor)),
		DefaultValue(null),
		PersistenceMode(PersistenceMode.Attribute),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		Infragistics.WebUI.Design.FileEditorType(Infragistics.WebUI.Design.FileTypes.Script)
		]
		public string JavaScriptFileNameBar
		{
			get
			{
				// Forwards to the toolbar's own script file setting, separate from this control's
				// script set by JavaScriptFileName.
				return Toolbar.JavaScriptFileName;
			}
			set
			{
				Toolbar.JavaScriptFileName = value;
			}
		}

		/// <summary>Client-side commonscripts javascript file (ig_common.js) location.  This file is used by Infragistics ASP.NET server controls located on this page</summary>
		[
		LocalizedCategory("LC_JavaScript"),
		LocalizedDescription("LD_WebNavBar_P_JavaScriptFNCommon"),
		Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor)),
		DefaultValue(null),
		PersistenceMode(PersistenceMode.Attribute),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		Infragistics.WebUI.Design.FileEditorType(Infragistics.WebUI.Design.FileTypes.Script)
		]
		public string JavaScriptFileNameCommon
		{
			get
			{
				return Toolbar.JavaScriptFileNameCommon;
			}
			set
			{
				Toolbar.JavaScriptFileNameCommon = value;
			}
		}

		internal const string ImagePathDefault = null;

		// Default script file name and the manifest resource name of the embedded copy.
		// PreRenderNavBar passes both to ResolveAndRegisterClientScriptInclude along with
		// JavaScriptFileName.
		internal const string JS_FileNameDef = "ig_WebNavBar.js";

		internal const string JavaScriptFileNameToolbar = null;

		internal const string JavaScriptFileNameCommonDef = null;

		internal const string JavaScriptFileNameDefault = null;

		internal const string JavascriptFileNameDefaultResource = "Infragistics.WebUI.WebNavBar.js.ig_WebNavBar.js";

		/// <summary>
		/// Gets and sets the directory that is used to find the images that will be used in the ASP.NET WebNavBar.
		/// </summary>
		[
		LocalizedDescription("LD_WebNavBar_P_ImageDirectory"),
		LocalizedCategory("LC_Images"),
		Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor)),
		PersistenceMode(PersistenceMode.Attribute),
		DefaultValue(null),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		UrlProperty()
		]
		public string ImageDirectory
		{
			get
			{
				// CreateChildControls assigns a default directory to the toolbar; setting this
				// property replaces it.
				return Toolbar.ImageDirectory;
			}
			set
			{
				Toolbar.ImageDirectory = value;
				RefreshNavBar(mToolbar, false);
			}
		}

		// Hidden from the designer and IntelliSense. It forwards to the toolbar without a designer
		// refresh.
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never)
		]
		public override string ToolTip
		{
			get
			{
				return Toolbar.ToolTip;
			}
			set
			{
				Toolbar.ToolTip = value;
			}
		}


		/// <summary>Returns/Sets the width for the NavBar</summary>
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_WebNavBar_P_Width"),
		PersistenceMode(PersistenceMode.Attribute),
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		TypeConverter(typeof(UnitConverter)),
		DefaultValue(typeof(Unit), "1%")
		]
		public override Unit Width
		{
			get
			{
				return Toolbar.Width;
			}
			set
			{
				// Docking empties the toolbar width. Both the Position setter and EnsureGridID
				// save the previous width in view state "WidthOld" so that undocking can restore
				// it.
				Toolbar.Width = value;
				RefreshNavBar(mToolbar, false);
			}
		}

		/// <summary>Returns/Sets whether the WebNavBar can be moved by the user or not</summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_WebNavBar_P_Movable"),
		PersistenceMode(PersistenceMode.Attribute),
		NotifyParentProperty(true),
		DefaultValue(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		]
		public bool Movable
		{
			get
			{
				return Toolbar.Movable;
			}
			set
			{
				// Docking forces this to false and records "FloatOld" in view state; switching
				// back to floating reads that record to restore it.
				Toolbar.Movable = value;
				RefreshNavBar(mToolbar, false);
			}
		}

		/// <summary>This property can be used to specify whether the navigation buttons are docked with an UltraWebGrid or are displayed as floating buttons.</summary>
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_WebNavBar_P_Position"),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.Attribute),
		DefaultValue(NavBarPosition.Floating),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		]
		public NavBarPosition Position
		{
			get
			{
				object vs = ViewState["docP"];
				if (null != vs)
				{
					dockPosition = (NavBarPosition)vs;
				}
				return dockPosition;
			}
			set
			{
				// temp store the old stuff in case we have to restore later
				NavBarPosition oldPosition = dockPosition;
				// oldWidth and newWidth start at 1%. They only feed the designer's Width change
				// notification at the end of the setter.
				Unit oldWidth = new Unit(1, UnitType.Percentage);
				Unit newWidth = oldWidth;

				try
				{
					// The new value reaches view state before any grid work, so the getter returns
					// it even when a later cast fails.
					dockPosition = value;
					ViewState["docP"] = dockPosition;

					// Docking: with a resolved grid, movement is saved and disabled, the current
					// width is saved (null when empty) and then cleared so the grid can size the
					// bar, and the plug-in is registered with the grid. Without a grid only the
					// stored position changes until EnsureGridID binds one.
					if (NavBarPosition.Floating != dockPosition)
					{
						if (null != mGrid)
						{
							//user might have set floating to 'True', but it can't float.  Save off the value and restore later
							if (Toolbar.Movable)
							{
								ViewState["FloatOld"] = true;
								Toolbar.Movable = false;
							}
							// An empty width is stored as null, so a later undock falls back to 1%
							// rather than restoring a value.
							if (!Toolbar.Width.IsEmpty)
							{
								ViewState["WidthOld"] = oldWidth = mToolbar.Width;
							}
							else
							{
								ViewState["WidthOld"] = null;
								oldWidth = Unit.Empty;
							}
							mToolbar.Width = Unit.Empty;
							renderTarget.Register(mGrid);
						}
						if (IsDesignMode())
						{
							RefreshNavBar(this, true);
						}
					}
					else
					{
						// Undocking example: docked with "WidthOld" set to 300px, the toolbar
						// width is empty and becomes 300px again. A width that is not empty at
						// this point is replaced by 1%.
						Unit width = oldWidth = Toolbar.Width;

						// Docking left the width empty: floating restores the width stored before
						// docking. If none was stored, the width falls back to 1%.
						if (width.IsEmpty)
						{
							object tempWidth = ViewState["WidthOld"];
							if (null != tempWidth)
							{
								width = (Unit)tempWidth;
							}
							else
								width = new Unit(1, UnitType.Percentage);
						}
						else
							width = new Unit(1, UnitType.Percentage);

						mToolbar.Width = newWidth = width;

						//restore the floating capability
						object oldFloat = ViewState["FloatOld"];
						// Movable becomes true whenever "FloatOld" is present in view state and
						// false otherwise; the record itself is left in place.
						Toolbar.Movable = (oldFloat != null);

						if (null != mGrid)
						{
							// Unregistering happens only when a grid has actually been resolved.
							renderTarget.Unregister(mGrid);
						}
					}
				}
				catch (System.InvalidCastException)
				{
					// we are checking to see if the component was destroyed and then re-added to the form
					dockPosition = NavBarPosition.Floating;
				}

				// Whichever branch ran, including the cast failure path, the plug-in receives the
				// final position.
				renderTarget.Position = dockPosition;

				// Designer notifications report Position and Width with their old and new values,
				// then mark the grid changed so its markup is saved too.
				IComponentChangeService cs = (null != Site ? Site.GetService(typeof(IComponentChangeService)) as IComponentChangeService : null);
				if (null != cs)
				{
					cs.OnComponentChanged(this, positionPropertyDescriptor, oldPosition, dockPosition);
					cs.OnComponentChanged(this, widthPropertyDescriptor, oldWidth, newWidth);
					if (null != mGrid)
					{
						//make sure that the grid's props get saved
						cs.OnComponentChanged(mGrid, null, null, null);
					}
					else if (null != gridID && 0 < gridID.Length)
					{
						//the grid has not been resolved yet, so resolve it now and
						//notify the designer about the grid as well
						EnsureGridID(gridID, mGrid);
						if (null != mGrid)
						{
							cs.OnComponentChanged(mGrid, null, null, null);
						}
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the browser target of the embedded toolbar.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_WebNavBar_P_BrowserTarget"),
		PersistenceMode(PersistenceMode.Attribute),
		DefaultValue(UltraWebToolbar.BrowserTarget.Auto),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		]
		public UltraWebToolbar.BrowserTarget BrowserTarget
		{
			get
			{
				return Toolbar.BrowserTarget;
			}
			set
			{
				// EnsureGridID overwrites this from the grid's browser level each time a grid is
				// resolved.
				Toolbar.BrowserTarget = value;
			}
		}

		// Each navigation action has a Before event, whose argument can cancel the move, and an
		// After event, raised only when the move was not cancelled. The matching On method raises
		// both.
		[
		LocalizedDescription("LD_WebNavBar_E_BeforeMoveToStart")
		]
		public event BeforeNavigateEventHandler BeforeMoveToStart;

		[
		LocalizedDescription("LD_WebNavBar_E_AfterMoveToStart")
		]
		public event AfterNavigateEventHandler AfterMoveToStart;

		// True when either of the two server-side events for this action has a subscriber; the
		// other IsXxxHandled helpers test their own pairs the same way.
		internal bool IsMoveToStartHandled()
		{
			return AfterMoveToStart != null || BeforeMoveToStart != null;
		}

		[
		LocalizedDescription("LD_WebNavBar_E_BeforeMoveToEnd")
		]
		public event BeforeNavigateEventHandler BeforeMoveToEnd;

		[
		LocalizedDescription("LD_WebNavBar_E_AfterMoveToEnd")
		]
		public event AfterNavigateEventHandler AfterMoveToEnd;

		internal bool IsMoveToEndHandled()
		{
			return AfterMoveToEnd != null || BeforeMoveToEnd != null;
		}

		[
		LocalizedDescription("LD_WebNavBar_E_BeforeMoveNext")
		]
		public event BeforeNavigateEventHandler BeforeMoveNext;

		[
		LocalizedDescription("LD_WebNavBar_E_AfterMoveNext")
		]
		public event AfterNavigateEventHandler AfterMoveNext;

		internal bool IsMoveNextHandled()
		{
			return AfterMoveNext != null || BeforeMoveNext != null;
		}

		[
		LocalizedDescription("LD_WebNavBar_E_BeforeMovePrev")
		]
		public event BeforeNavigateEventHandler BeforeMovePrev;

		[
		LocalizedDescription("LD_WebNavBar_E_AfterMovePrev")
		]
		public event AfterNavigateEventHandler AfterMovePrev;

		internal bool IsMovePrevHandled()
		{
			return AfterMovePrev != null || BeforeMovePrev != null;
		}

		[
		LocalizedDescription("LD_WebNavBar_E_BeforeMoveForward")
		]
		public event BeforeNavigateEventHandler BeforeMoveForward;

		[
		LocalizedDescription("LD_WebNavBar_E_AfterMoveForward")
		]
		public event AfterNavigateEventHandler AfterMoveForward;

		internal bool IsMoveForwardHandled()
		{
			return AfterMoveForward != null || BeforeMoveForward != null;
		}

		[
		LocalizedDescription("LD_WebNavBar_E_BeforeMoveBackward")
		]
		public event BeforeNavigateEventHandler BeforeMoveBackward;

		[
		LocalizedDescription("LD_WebNavBar_E_AfterMoveBackward")
		]
		public event AfterNavigateEventHandler AfterMoveBackward;

		internal bool IsMoveBackwardHandled()
		{
			return AfterMoveBackward != null || BeforeMoveBackward != null;
		}

		// Handlers can cancel the insert, and they can also replace the target row and the insert
		// location that OnInsert then uses.
		[
		LocalizedDescription("LD_WebNavBar_E_BeforeInsertRow")
		]
		public event BeforeInsertRowEventHandler BeforeInsertRow;
		[
		LocalizedDescription("LD_WebNavBar_E_AfterInsertRow")
		]
		public event AfterInsertRowEventHandler AfterInsertRow;

		internal bool IsInsertRowHandled()
		{
			return AfterInsertRow != null || BeforeInsertRow != null;
		}

		// Handlers can cancel, or replace the array of rows that will be deleted.
		[
		LocalizedDescription("LD_WebNavBar_E_BeforeDeleteRow")
		]
		public event BeforeDeleteRowEventHandler BeforeDeleteRow;
		[
		LocalizedDescription("LD_WebNavBar_E_AfterDeleteRow")
		]
		public event AfterDeleteRowEventHandler AfterDeleteRow;

		internal bool IsDeleteRowHandled()
		{
			return AfterDeleteRow != null || BeforeDeleteRow != null;
		}

		// Order matters: the toolbar must exist before the button collections are initialized
		// against it with the mTheme field, which holds a value set in markup but not yet one from
		// view state. In design mode CreateChildControls is called directly unless it already ran;
		// otherwise EnsureChildControls is used. GetDesignTimeHtml may call this with null
		// arguments.
		protected override void OnInit(EventArgs args)
		{
			base.OnInit(args);

			if (IsDesignMode() && !childrenCreated)
			{
				CreateChildControls();
			}
			else
			{
				this.EnsureChildControls();
			}

			if (null == mNavButtons)
			{
				mNavButtons = new NavButtonCollection(this);
			}
			else
			{
				// must be set post deserialization
				mNavButtons.Parent = this;
			}
			mNavButtons.Init(mToolbar, mTheme);

			// Hook up navigation handlers
			try
			{
				// All six attachments share one try block, so a NullReferenceException from a
				// missing button ends attachment there and the buttons after it receive no
				// handler.
				mNavButtons.Start.Click += new UltraWebToolbar.UltraWebToolbar.ButtonClickedEventHandler(HandleMoveToStart);
				mNavButtons.Rewind.Click += new UltraWebToolbar.UltraWebToolbar.ButtonClickedEventHandler(HandleReverse);
				mNavButtons.Prev.Click += new UltraWebToolbar.UltraWebToolbar.ButtonClickedEventHandler(HandleMovePrev);
				mNavButtons.Next.Click += new UltraWebToolbar.UltraWebToolbar.ButtonClickedEventHandler(HandleMoveNext);
				mNavButtons.FastForward.Click += new UltraWebToolbar.UltraWebToolbar.ButtonClickedEventHandler(HandleFastForward);
				mNavButtons.End.Click += new UltraWebToolbar.UltraWebToolbar.ButtonClickedEventHandler(HandleMoveToEnd);
			}
			catch (System.NullReferenceException)
			{
			}

			// extension buttons
			if (null == mExtButtons)
			{
				mExtButtons = new ExtensionButtonCollection(this);
			}
			else
			{
				mExtButtons.Parent = this;
			}
			mExtButtons.Init(mToolbar, mTheme);

			// Insert and Delete listen to the toolbar's general ButtonClicked event rather than a
			// per-button Click, so every button click reaches both handlers, and each handler
			// checks which button was clicked.
			mToolbar.ButtonClicked += new UltraWebToolbar.UltraWebToolbar.ButtonClickedEventHandler(HandleInsert);
			mToolbar.ButtonClicked += new UltraWebToolbar.UltraWebToolbar.ButtonClickedEventHandler(HandleDelete);


			// Marks initialization complete; GetDesignTimeHtml relies on this flag to avoid
			// running OnInit twice.
			isInitd = true;
		}
		#region ViewState...
		// SaveStateComplete is hooked so default images are assigned only after view state has
		// been saved. Both collections are reloaded after the base load; they must already exist
		// from OnInit.
		protected override void OnLoad(EventArgs args)
		{
			// Hook into save stuff.
			if (null != Page)
			{
				Page.SaveStateComplete += new EventHandler(this.OnPageSaveStateComplete);
			}

			base.OnLoad(args);

			mNavButtons.OnLoad();
			mExtButtons.OnLoad();

		}
		#endregion //ViewState...

		// Requires an exact type match, so a subclass of UltraWebGrid is not treated as dockable.
		bool IsComponentDockable(IComponent componentOnForm)
		{
			bool rval = false;
			if (null != componentOnForm && componentOnForm.GetType() == typeof(UltraWebGrid.UltraWebGrid))
			{
				rval = true;
			}
			return (rval);
		}

		// Tracks each added grid once. If its site name matches the stored grid ID, ignoring case,
		// GridID is cleared and then set again, so EnsureGridID sees a different grid and
		// registers the newly added one.
		void OnComponentAdded(object sender, ComponentEventArgs addEventArgs)
		{
			IComponent newComp = addEventArgs.Component;

			if (IsComponentDockable(newComp))
			{
				int i = designTimeDockablesList.IndexOf(newComp);
				if (i < 0)
				{
					designTimeDockablesList.Add(newComp);
				}
				ISite iSiteOfGridComponent = newComp.Site;
				if (null != iSiteOfGridComponent)
				{
					string localGridID = gridID;
					if (0 == string.Compare(localGridID, iSiteOfGridComponent.Name, true))
					{
						GridID = "";
						GridID = localGridID;
					}
				}
			}
		}

		// Removes the grid from the tracking list only; mGrid and gridID keep their current
		// values.
		void OnComponentRemoved(object sender, ComponentEventArgs removalEventArgs)
		{
			IComponent removedComp = removalEventArgs.Component;

			if (IsComponentDockable(removedComp))
			{
				int i = designTimeDockablesList.IndexOf(removedComp);
				if (i >= 0)
				{
					designTimeDockablesList.RemoveAt(i);
				}
			}
		}

		// Copies the toolbar's new position into this control's LEFT and TOP styles.
		// PreRenderNavBar copies them back onto the toolbar when it is absolutely positioned.
		private void Relocate(object sender, LocationChangedEvent lcea)
		{
			Attributes.CssStyle["LEFT"] = lcea.Location.X.ToString();
			Attributes.CssStyle["TOP"] = lcea.Location.Y.ToString();
		}

		// Resolves a colon-separated ID one naming container at a time, starting from the page:
		// "panel1:grid1" finds panel1 on the page and then grid1 inside it, stopping at the first
		// missing segment. In a designer an unresolved ID is compared with the UniqueID of each
		// tracked grid. The page itself is never returned, and no type check is made here.
		private Control FindGrid(string controlID)
		{
			Control container = Page as Control;
			string[] ids = controlID.Split(':');
			for (int i = 0, l = ids.Length; i < l && container != null; i++)
			{
				container = container.FindControl(ids[i]);
			}

			if (null != designTimeDockablesList)
			{
				if (container == null)
				{
					foreach (Object oGrid in designTimeDockablesList)
					{
						UltraWebGrid.UltraWebGrid uwgOnTheForm = oGrid as UltraWebGrid.UltraWebGrid;
						if (null != uwgOnTheForm)
						{
							if (uwgOnTheForm.UniqueID.CompareTo(controlID) == 0)
							{
								container = uwgOnTheForm;
								break;
							}
						}
					}
				}
			}

			return container == Page ? null : container;
		}

		// Binds controlID to a grid. Without a page the ID is only stored and the grid cleared for
		// later resolution. Otherwise a missing control ends in NullReferenceException, which
		// clears both values, while a control that is not a grid raises InvalidCastException and
		// leaves the gridObj passed in (callers pass mGrid) and gridID as they were.
		private void EnsureGridID(string controlID, UltraWebGrid.UltraWebGrid gridObj)
		{
			if (Page == null)
			{
				gridID = controlID;
				mGrid = null;
			}
			else
			{
				UltraWebGrid.UltraWebGrid oldGrid = mGrid;
				try
				{
					Control newGridObj = FindGrid(controlID);
					gridObj = (UltraWebGrid.UltraWebGrid)newGridObj;
					gridID = gridObj.UniqueID;
					// Each browser level maps to the matching toolbar target; any other value
					// leaves BrowserTarget as it is.
					switch (gridObj.Browser)
					{
						case UltraWebGrid.BrowserLevel.Auto:
							BrowserTarget = UltraWebToolbar.BrowserTarget.Auto;
							break;
						case UltraWebGrid.BrowserLevel.DownLevel:
							BrowserTarget = UltraWebToolbar.BrowserTarget.DownLevel;
							break;
						case UltraWebGrid.BrowserLevel.UpLevel:
							BrowserTarget = UltraWebToolbar.BrowserTarget.UpLevel;
							break;
					}
				}
				catch (InvalidCastException)
				{
				}
				catch (System.NullReferenceException)
				{
					gridObj = null;
					gridID = string.Empty;
				}

				// Registration and width change only when a different grid results, including a
				// change to or from null.
				if (gridObj != oldGrid)
				{
					// We need to store the old width and leave hold of the setter until
					// we've changed the width of the toolbar.  If we don't, we will lose
					// what the user entered for the width.
					Unit newToolbarWidth = Toolbar.Width;

					// Leaving an old grid unregisters the plug-in from it and resets the width to
					// 1%, unless the docking branch below empties it again.
					if (null != oldGrid)
					{
						renderTarget.Unregister(oldGrid);
						newToolbarWidth = new Unit(1, UnitType.Percentage);
					}

					renderTarget.Position = Position;
					if (null != gridObj)
					{
						// Docking onto the new grid saves the width (null when empty) and
						// movability exactly as the Position setter does, so undocking can restore
						// them, and then disables movement and empties the width.
						if (NavBarPosition.Floating != Position)
						{
							if (Toolbar.Width.IsEmpty)
							{
								ViewState["WidthOld"] = null;
							}
							else
							{
								ViewState["WidthOld"] = mToolbar.Width;
							}

							newToolbarWidth = Unit.Empty;
							if (mToolbar.Movable)
							{
								ViewState["FloatOld"] = true;
							}
							mToolbar.Movable = false;
						}

						//It is important that we leave this call as the last one
						//because it relies on certain grid props being set prior to this
						//call...hence, we want them to be set before we call RegisterGrid
						//for the grid
						renderTarget.Register(gridObj);
						RefreshNavBar(this, true);
					}

					// Set the grid object embedded reference in this NavBar now...
					mGrid = gridObj;
					// gridID takes the grid's UniqueID, which may carry naming-container prefixes;
					// FindGrid's colon split then resolves it on later calls.
					gridID = (null != gridObj) ? gridObj.UniqueID : string.Empty;
					mToolbar.Width = newToolbarWidth;
				}
				// Written even when nothing changed, so the resolved ID round-trips through view
				// state.
				ViewState["GrID"] = gridID;
			}
		}

		/// <summary>Returns whether the control is hosted in a designer</summary>
		private bool IsDesignMode()
		{
			return (null != Site && Site.DesignMode);
		}
		/// <summary>This will force the toolbar and NavBar controls to be inserted into the page as being modified.
		/// Used from place where toolbar is being changed so the page will be sure to process it as being modified.</summary>	
		private void RefreshNavBar(object component, bool select)
		{
			// Does nothing outside a designer. Inside one, it reports component as changed. When
			// the bar is docked to a grid and component is not that grid, it recurses once for the
			// grid, and the recursive call stops because component then equals mGrid. With select
			// set, it also makes this control the designer's selection.
			if (null != Site && Site.DesignMode)
			{
				ComponentChangedEventArgs ccea = new ComponentChangedEventArgs(component, null, null, null);

				//notify parent if necessary that the grid has been modified
				//not just forms should get this event.
				IComponentChangeService cs = Site.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
				if (null != cs)
				{
					cs.OnComponentChanged(component, null, null, null);
				}

				//cocurrently refresh the grid if the component received initially is not
				//in fact the grid...springs from changing the position to floating or not
				if (component != mGrid && null != mGrid && NavBarPosition.Floating != dockPosition)
					RefreshNavBar(mGrid, false);

				if (select)
				{
					ISelectionService ss = (ISelectionService)Site.GetService(typeof(ISelectionService));
					if (null != ss)
					{
						ss.SetSelectedComponents(new IComponent[] { this });
					}
				}
			}
		}

		// Shorthand for the overload that also selects this control in the designer.
		private void RefreshNavBar(object component)
		{
			RefreshNavBar(component, true);
		}
		/// <summary>
		/// Retreives a designer for the specified component.
		/// </summary>
		/// <param name="component">IComponent for which to retreive a designer</param>
		/// <returns>Returns IDesigner</returns>
		private IDesigner GetDesigner(IComponent component)
		{
			// Returns null when there is no site, no designer host, or no component.
			if (null != component && null != Site)
			{
				IDesignerHost designerHost = Site.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) as IDesignerHost;
				if (null != designerHost)
				{
					return designerHost.GetDesigner(component);
				}
			}
			return null;
		}

		// Lets collaborating types reach this control's view state, which Control exposes only as
		// protected.
		internal StateBag GetVS()
		{
			return ViewState;
		}

		private void NavigateByRow(UltraWebGrid.UltraWebGrid gridObj, int rowOfs)
		{
			return;
		}

		private void NavigateByPage(UltraWebGrid.UltraWebGrid gridObj, int pageOfs)
		{
			return;
		}

		/// <summary>
		/// Moves the active row and the current page of the grid as described by a NavStep.
		/// </summary>
		private void ExecuteNavStep(UltraWebGrid.UltraWebGrid gridObj, NavStep stepInfo)
		{
			// Nothing happens when the grid returns no rows collection.
			RowsCollection rows = gridObj.Rows;
			if (null != rows)
			{
				bool allowPaging = gridObj.DisplayLayout.Pager.AllowPaging;
				// page stays -1 unless a branch chooses one, and row stays null unless a
				// depth-first walk picks a row. level decides whether selectedRowIndex indexes the
				// top-level rows or the active row's own sibling collection.
				int rowCount = rows.Count, page = -1, rowsPerPage, level = 0;
				UltraGridRow row = null;
				UltraWebGrid.Pager pager = gridObj.DisplayLayout.Pager;
				int pageCount = pager.PageCount;
				// Without paging all rows count as one page; Math.Max keeps the divisor at least
				// 1, so an empty grid gives rowsPerPage 1.
				rowsPerPage = allowPaging ? pager.PageSize : Math.Max(rowCount, 1);
				// With custom paging the grid reloads each page through OnPageIndexChanged, so the
				// page count and page size are read again after every such call.
				bool customPaging = pager.AllowCustomPaging && allowPaging;

				Infragistics.WebUI.UltraWebGrid.UltraGridRow currentRow = gridObj.DisplayLayout.ActiveRow;
				// Only a BandedRelativeStep walks depth-first through child rows; any other step
				// moves within the current collection of sibling rows.
				bool breadthFirst = !(stepInfo is BandedRelativeStep);


				switch (stepInfo.Unit)
				{
					// Moves to page 1 only at top level: a depth-first step, no active row, or a
					// level-0 active row. A First step on a child level keeps the page and only
					// selects index 0 in its sibling collection.
					case NavUnit.First:
						if (allowPaging)
						{
							if (!breadthFirst || null == currentRow || 0 == currentRow.Level)
							{
								if (customPaging)
								{
									gridObj.OnPageIndexChanged(1, pager.CurrentPageIndex);
									pageCount = pager.PageCount;
									rowsPerPage = pager.PageSize;
								}
								page = 1;
							}
						}
						selectedRowIndex = 0; // the first row of the current "collection" of rows. 
						if (breadthFirst && null != currentRow)
							level = currentRow.Level;
						else
							level = 0;
						break;
					// Goes to the last page (at least 1) under the same top-level rule, then to
					// the last index of the relevant collection: 25 top-level rows give index 24.
					// An empty collection gives -1, so no row is activated.
					case NavUnit.Last:
						if (allowPaging)
						{
							if (!breadthFirst || null == currentRow || 0 == currentRow.Level)
							{
								if (customPaging)
								{
									gridObj.OnPageIndexChanged(pageCount, pager.CurrentPageIndex);
									pageCount = pager.PageCount;
									rowsPerPage = pager.PageSize;
								}
								page = Math.Max(1, pageCount);
							}
						}

						if (breadthFirst && null != currentRow)
						{
							level = currentRow.Level;
							//find the size of the "collection" 
							if (level > 0)
								rowCount = currentRow.ParentCollection.Count;
							else
								rowCount = gridObj.Rows.Count;
						}
						else
						{
							level = 0;
							rowCount = gridObj.Rows.Count;
						}
						selectedRowIndex = rowCount - 1;
						break;
					case NavUnit.Row:
						{
							// -1 stands for no active row, so a forward step of 1 lands on index
							// 0.
							int currentRowIndex = (null != currentRow) ? currentRow.Index : -1;

							NavDirection direction = stepInfo.Direction;
							switch (direction)
							{
								case NavDirection.Forward:
									// Counts the page boundaries the step crosses. Example: 10
									// rows per page, index 7, step 5 gives newIndex 12, delta 5,
									// pgDelta 0, leadDelta 7, trailDelta 5 and pageBump (7+5)/10+0
									// = 1, so the page moves on by one and is capped at pageCount.
									if (breadthFirst)
									{
										level = null != currentRow ? currentRow.Level : 0;
										if (level > 0)
											rowCount = currentRow.ParentCollection.Count;

										int orgIndex = currentRowIndex;
										int newIndex = currentRowIndex + (int)stepInfo.StepResolved;
										int delta = newIndex - orgIndex;
										int pgDelta = delta / rowsPerPage;
										int leadDelta = orgIndex % rowsPerPage;
										int trailDelta = delta % rowsPerPage;
										int pageBump = (leadDelta + trailDelta) / rowsPerPage + pgDelta;
										selectedRowIndex = newIndex;

										// get "new" page (add current page to the ofs)
										if (pageBump > 0)
										{
											page = pager.CurrentPageIndex + pageBump;
											page = Math.Min(pageCount, page);

											// if this is custom pager, fire off the PageIndexChanged event
											if (customPaging)
											{
												// With custom paging only the new page's rows are
												// loaded, so the index is reduced modulo the page
												// size: 12 % 10 = 2.
												selectedRowIndex %= rowsPerPage;
												gridObj.OnPageIndexChanged(page, pager.CurrentPageIndex);

												// recalc row count
												pageCount = pager.PageCount;
												rowsPerPage = pager.PageSize;
											}
										}
										// The index is clamped to the rows of the active row's own
										// collection. This is done after any custom page reload, so
										// at the top level the clamp uses the new row count.
										selectedRowIndex = Math.Min((level > 0 ? rowCount : gridObj.Rows.Count) - 1, selectedRowIndex);
									}
									else
									{
										// The step count is capped at 100000. With no active row
										// the walk starts at the first row, and reaching it counts
										// as one step.
										int changeAmt = (int)Math.Min(Math.Abs(stepInfo.StepResolved), 100000);

										// get current row
										UltraGridRow rowCurr;
										if (null != currentRow)
											rowCurr = currentRow;
										else
										{
											rowCurr = gridObj.Rows[0];
											changeAmt -= 1;
										}

										// A null row met anywhere in the walk raises
										// NullReferenceException, which is caught and abandons the
										// walk without assigning row or selectedRowIndex here.
										try
										{
											// get next row
											UltraGridRow rowNext = rowCurr.ParentCollection.GetNextRowDepthFirst(rowCurr);

											// page gets tricky
											if (customPaging)
											{
												// post activerow to new collection if we have to
												if (null == rowNext && pager.CurrentPageIndex < pageCount)
												{
													page = pager.CurrentPageIndex + 1;
													gridObj.OnPageIndexChanged(page, page - 1);
													pageCount = pager.PageCount;
													rowsPerPage = pager.PageSize;
													rowNext = gridObj.Rows[0];
													rowCurr = rowNext;
													gridObj.DisplayLayout.ActiveRow = rowNext;
													changeAmt -= 1;
												}
											}

											// roll off the end and update active
											if (null != rowNext && null == rowNext.ParentCollection.GetNextRowDepthFirst(rowNext))
											{
												// When the next row is the last one in depth-first
												// order, it becomes current and the walk ends there,
												// using up one step.
												rowCurr = rowNext;
												rowNext = null;
												changeAmt -= 1;
											}

											// move "N" rows forward
											while (changeAmt > 0 && null != rowNext)
											{
												rowCurr = rowNext;
												rowNext = rowCurr.ParentCollection.GetNextRowDepthFirst(rowCurr);
												if (customPaging && null == rowNext && pager.CurrentPageIndex < pageCount)
												{
													page = pager.CurrentPageIndex + 1;
													gridObj.OnPageIndexChanged(page, page - 1);
													pageCount = pager.PageCount;
													rowsPerPage = pager.PageSize;
													rowNext = gridObj.Rows[0];
													rowCurr = rowNext;
													gridObj.DisplayLayout.ActiveRow = rowNext;
												}
												changeAmt -= 1;
											}

											selectedRowIndex = rowCurr.Index;

											row = rowCurr;

											// For ordinary paging on the top band, and only while
											// the current page is not the last, the page comes
											// from the 1-based row number: index 14 with 10 rows
											// per page gives 15/10 + 1 = 2, and index 19 gives
											// 20/10 + 0 = 2.
											if (allowPaging && !customPaging && pager.CurrentPageIndex < pageCount && null != rowCurr.Band && rowCurr.Band.Index == 0)
											{
												page = (selectedRowIndex + 1) / rowsPerPage + ((((selectedRowIndex + 1) % rowsPerPage) == 0) ? 0 : 1);
											}
										}
										catch (NullReferenceException)
										{
										}
									}
									break;
								case NavDirection.Back:
									// Mirrors the forward case, with a negative pageBump when the
									// step crosses backwards. Example: 10 rows per page, index 12,
									// step 5 gives newIndex 7, leadDelta -5, trailDelta 2-10 = -8
									// and pageBump (-8-5+1)/10 = -1, so one page back, floored at
									// page 1.
									if (breadthFirst)
									{
										level = null != currentRow ? currentRow.Level : 0;
										if (level > 0)
											rowCount = currentRow.ParentCollection.Count;

										int orgIndex = currentRowIndex;
										int newIndex = currentRowIndex - (int)stepInfo.StepResolved;
										int delta = newIndex - orgIndex;
										int pgDelta = delta / rowsPerPage;
										int leadDelta = delta % rowsPerPage;
										int trailDelta = (orgIndex % rowsPerPage) - rowsPerPage;
										int pageBump = (trailDelta + leadDelta + 1) / rowsPerPage + pgDelta;
										selectedRowIndex = newIndex;

										// get "new" page (add current page to the ofs)
										if (pageBump < 0)
										{
											page = pager.CurrentPageIndex + pageBump;
											page = Math.Max(1, page);

											// if this is custom pager, fire off the PageIndexChanged event
											if (customPaging)
											{
												// Custom paging reloads the previous page, so the
												// index is remapped onto it: 7 becomes 10-1-7 = 2,
												// and -3 becomes (10-3) % 10 = 7.
												if (selectedRowIndex >= 0)
												{
													selectedRowIndex = rowsPerPage - 1 - (selectedRowIndex % rowsPerPage);
												}
												else
												{
													selectedRowIndex = (rowsPerPage + selectedRowIndex) % rowsPerPage;
												}
												gridObj.OnPageIndexChanged(page, pager.CurrentPageIndex);

												// recalc row count
												pageCount = pager.PageCount;
												rowsPerPage = pager.PageSize;
											}
										}
										// The index never goes below the first row of the
										// collection.
										selectedRowIndex = Math.Max(0, selectedRowIndex);
									}
									else
									{
										// Without an active row, the active cell's row is used.
										// Failing that, ordinary paging starts from the first row
										// of the current page (page 3 at 10 rows per page starts
										// at row 20), otherwise from the first row; this fallback
										// start counts as one step.
										int changeAmt = (int)Math.Min(Math.Abs(stepInfo.StepResolved), 100000);
										UltraGridRow rowCurr;
										// get current row
										if (null != currentRow)
											rowCurr = currentRow;
										else if (null != gridObj.DisplayLayout.ActiveCell)
										{
											currentRow = gridObj.DisplayLayout.ActiveCell.Row;
											rowCurr = currentRow;
										}
										else
										{
											if (allowPaging && !customPaging && gridObj.Rows.Count > rowsPerPage &&
												pager.CurrentPageIndex > 1)
											{
												rowCurr = gridObj.Rows[(pager.CurrentPageIndex - 1) * rowsPerPage];
											}
											else
											{
												rowCurr = gridObj.Rows[0];
											}
											changeAmt -= 1;
										}

										try
										{
											UltraGridRow rowNext = rowCurr.ParentCollection.GetPreviousRowDepthFirst(rowCurr);

											// page gets tricky
											if (customPaging)
											{
												// post activerow to new collection if we have to
												if (null == rowNext && pager.CurrentPageIndex > 1)
												{
													page = pager.CurrentPageIndex - 1;
													gridObj.OnPageIndexChanged(page, page + 1);
													pageCount = pager.PageCount;
													rowsPerPage = pager.PageSize;
													rowNext = gridObj.Rows[gridObj.Rows.Count - 1];
													// Descends to the deepest last descendant so that
													// backward depth-first order continues from the
													// bottom of the reloaded page.
													while (rowNext.HasChildRows)
													{
														rowNext = rowNext.Rows[rowNext.Rows.Count - 1];
													}
													rowNext.ExpandAncestors();
													rowCurr = rowNext;
													gridObj.DisplayLayout.ActiveRow = rowNext;
													changeAmt -= 1;
												}
											}

											// roll off the start and update active
											if (null != rowNext && null == rowNext.ParentCollection.GetPreviousRowDepthFirst(rowNext))
											{
												rowCurr = rowNext;
												rowNext = null;
												changeAmt -= 1;
											}

											// move "N" rows backwards
											while (changeAmt > 0 && null != rowNext)
											{
												rowCurr = rowNext;
												rowNext = rowCurr.ParentCollection.GetPreviousRowDepthFirst(rowCurr);
												if (customPaging && null == rowNext && pager.CurrentPageIndex > 1)
												{
													page = pager.CurrentPageIndex - 1;
													gridObj.OnPageIndexChanged(page, page + 1);
													pageCount = pager.PageCount;
													rowsPerPage = pager.PageSize;
													rowNext = gridObj.Rows[gridObj.Rows.Count - 1];
													while (rowNext.HasChildRows)
													{
														rowNext = rowNext.Rows[rowNext.Rows.Count - 1];
													}
													rowCurr = rowNext;
													gridObj.DisplayLayout.ActiveRow = rowNext;
												}
												changeAmt -= 1;
											}

											// Ancestors are expanded so the chosen row is shown.
											rowCurr.ExpandAncestors();
											selectedRowIndex = rowCurr.Index;

											row = rowCurr;

											// For ordinary paging past page 1, climbs to the root
											// row, expanding each ancestor, and takes the page
											// from the root's index: root index 23 at 10 rows per
											// page gives 23/10 + 1 = 3.
											if (allowPaging && !customPaging && pager.CurrentPageIndex > 1 &&
												null != rowCurr.Band)
											{
												UltraGridRow row2 = rowCurr.ParentRow;
												while (null != row2)
												{
													row2.Expand(true);
													selectedRowIndex = row2.Index;
													row2 = row2.ParentRow;
												}
												page = (selectedRowIndex) / rowsPerPage + 1;
											}
										}
										catch (NullReferenceException)
										{
										}
									}
									break;
							}
						}
						break;
					case NavUnit.Page:
						// this only makes sense if we are allowing paging
						if (allowPaging)
						{
							gridObj.DisplayLayout.EnableInternalRowsManagement = true;
							int pageDelta = (int)stepInfo.StepResolved;

							// selectedRowIndex gets the root index of the current active
							// row no matter how deep it is
							if (null != currentRow)
							{
								UltraWebGrid.UltraGridRow row2 = currentRow;
								while (row2.HasParent)
								{
									row2 = row2.ParentRow;
								}
								selectedRowIndex = row2.Index;
							}
							else
								selectedRowIndex = 0;

							// now take action
							switch (stepInfo.Direction)
							{
								// Ordinary paging moves the root index by whole pages: index 3,
								// one page forward at 10 rows per page gives 13, capped at the
								// last row. Custom paging keeps the root index, because the
								// reloaded page is indexed from zero.
								case NavDirection.Forward:
									page = pager.CurrentPageIndex + pageDelta;
									page = Math.Min(pageCount, page);
									if (customPaging)
									{
										// the data source is reset by the page index change handling
										gridObj.OnPageIndexChanged(page, pager.CurrentPageIndex);
										pageCount = pager.PageCount;
										rowsPerPage = pager.PageSize;
									}
									else
										selectedRowIndex += pageDelta * rowsPerPage;

									selectedRowIndex = Math.Min(gridObj.Rows.Count - 1, selectedRowIndex);
									break;
								// The reverse of the forward case, with the page floored at 1 and
								// the index floored at 0.
								case NavDirection.Back:
									page = pager.CurrentPageIndex - pageDelta;
									page = Math.Max(1, page);
									if (customPaging)
									{
										// the data source is reset by the page index change handling
										gridObj.OnPageIndexChanged(page, pager.CurrentPageIndex);
										pageCount = pager.PageCount;
										rowsPerPage = pager.PageSize;
									}
									else
										selectedRowIndex = selectedRowIndex - (pageDelta * rowsPerPage);

									selectedRowIndex = Math.Max(0, selectedRowIndex);
									break;
							}
						}
						break;
				}

				bool selRowSet = false;
				// Page and active row are applied only here, after all the branch logic; a page of
				// -1 leaves the pager unchanged.
				if (page >= 0)
				{
					gridObj.DisplayLayout.Pager.CurrentPageIndex = page;
				}
				if (selectedRowIndex >= 0 && !selRowSet)
				{
					// Breadth-first results carry only an index, looked up in the sibling
					// collection below top level or in the top-level rows otherwise. Depth-first
					// results carry the row itself, and its collapsed ancestors are expanded
					// upward until an expanded one is reached.
					if (null == row)
					{
						if (level > 0)
							gridObj.DisplayLayout.ActiveRow = currentRow.ParentCollection[selectedRowIndex];
						else
							gridObj.DisplayLayout.ActiveRow = gridObj.Rows[selectedRowIndex];
					}
					else
					{
						gridObj.DisplayLayout.ActiveRow = row;
						Infragistics.WebUI.UltraWebGrid.UltraGridRow parentRow = row.ParentRow;
						while (null != parentRow && !parentRow.Expanded)
						{
							parentRow.Expand(true);
							parentRow = parentRow.ParentRow;
						}
					}
				}
			}
		}

		#region ISupportPresetSerialization Members

		// Loads the embedded preset mask XML once and caches it. A missing resource returns null
		// without caching, so the lookup runs again on the next call. A load error is swallowed
		// and also leaves the cache empty. The reader and stream are closed in the finally block
		// on every path.
		XmlDocument Infragistics.WebUI.Util.Serialization.ISupportPresetSerialization.FilterDocument
		{
			get
			{
				if (filterDoc != null)
					return filterDoc;

				XmlDocument doc = null;
				Stream myStream = null;
				XmlTextReader reader = null;

				try
				{
					Assembly myAssembly = typeof(WebNavBar).Assembly;
					myStream = myAssembly.GetManifestResourceStream("Infragistics.WebUI.WebNavBar.WebNavBarPresetMask.xml");
					if (null == myStream)
						return null;

					reader = new XmlTextReader(myStream);

					if (null != reader)
					{
						doc = new System.Xml.XmlDocument();
						doc.Load(reader);
					}
					filterDoc = doc;
				}
				catch (Exception)
				{

				}
				finally
				{
					if (null != reader)
						reader.Close();
					reader = null;

					if (null != myStream)
						myStream.Close();
					myStream = null;
				}

				return filterDoc;
			}
		}

		// The preset overloads differ only in destination or source; each passes this control to
		// the shared serializer along with its arguments.
		public void SavePreset(string filePath, string name, string desc, PresetType presetType)
		{
			Infragistics.WebUI.Util.Serialization.Serializer.SavePreset(this, filePath, name, desc, presetType);
		}

		public void SavePreset(TextWriter xtw, string name, string desc, PresetType presetType)
		{
			Infragistics.WebUI.Util.Serialization.Serializer.SavePreset(this, xtw, name, desc, presetType);
		}

		public void SavePreset(Stream stream, string name, string desc, PresetType presetType)
		{
			Infragistics.WebUI.Util.Serialization.Serializer.SavePreset(this, stream, name, desc, presetType);
		}

		public void LoadPreset(string filePath, bool reset)
		{
			Infragistics.WebUI.Util.Serialization.Serializer.LoadPreset(this, filePath, reset);
		}

		public void LoadPreset(Stream stream, bool reset)
		{
			Infragistics.WebUI.Util.Serialization.Serializer.LoadPreset(this, stream, reset);
		}

		public void LoadPreset(TextReader xtr, bool reset)
		{
			Infragistics.WebUI.Util.Serialization.Serializer.LoadPreset(this, xtr, reset);
		}
		#endregion //ISupportPresetSerialization Members

		//button handlers
		private void HandleMoveNext(object sender, ButtonEvent bea)
		{
			// Each toolbar click handler forwards to the matching protected virtual On method, so
			// a subclass can change the behaviour by overriding that method.
			OnNext(bea);
		}

		private void HandleMovePrev(object sender, ButtonEvent bea)
		{
			OnPrevious(bea);
		}

		private void HandleFastForward(object sender, ButtonEvent bea)
		{
			OnForward(bea);
		}

		private void HandleReverse(object sender, ButtonEvent bea)
		{
			OnReverse(bea);
		}

		private void HandleMoveToStart(object sender, ButtonEvent bea)
		{
			OnStart(bea);
		}

		private void HandleMoveToEnd(object sender, ButtonEvent bea)
		{
			OnEnd(bea);
		}

		private void HandleInsert(object sender, ButtonEvent bea)
		{
			OnInsert(bea);
		}

		private void HandleDelete(object sender, ButtonEvent bea)
		{
			OnDelete(bea);
		}
		// BeforeMoveNext may cancel. Otherwise the NavStep carried in the button's Data is
		// executed against the grid, if one is resolved, and AfterMoveNext is raised even when no
		// grid is linked.
		protected virtual void OnNext(ButtonEvent bea)
		{
			bool cancel = false;
			NavStep current = bea.Data as NavStep;
			if (null != BeforeMoveNext)
			{
				BeforeNavigateEventArgs be = new BeforeNavigateEventArgs(current);
				BeforeMoveNext(this, be);
				cancel = be.Cancel;
			}

			if (!cancel)
			{
				if (null != mGrid)
				{
					ExecuteNavStep(mGrid, current);
				}
				if (null != AfterMoveNext)
				{
					AfterNavigateEventArgs ae = new AfterNavigateEventArgs(current);
					AfterMoveNext(this, ae);
				}
			}
		}

		// Same cancellable sequence as OnNext, using the MovePrev events.
		protected virtual void OnPrevious(ButtonEvent bea)
		{
			bool cancel = false;
			NavStep current = bea.Data as NavStep;
			if (null != BeforeMovePrev)
			{
				BeforeNavigateEventArgs be = new BeforeNavigateEventArgs(current);
				BeforeMovePrev(this, be);
				cancel = be.Cancel;
			}

			if (!cancel)
			{
				if (null != mGrid)
				{
					ExecuteNavStep(mGrid, current);
				}
				if (null != AfterMovePrev)
				{
					AfterNavigateEventArgs ae = new AfterNavigateEventArgs(current);
					AfterMovePrev(this, ae);
				}
			}
		}

		// Raised by the FastForward button; same sequence as OnNext, using the MoveForward events.
		protected virtual void OnForward(ButtonEvent bea)
		{
			bool cancel = false;
			NavStep current = bea.Data as NavStep;
			if (null != BeforeMoveForward)
			{
				BeforeNavigateEventArgs be = new BeforeNavigateEventArgs(current);
				BeforeMoveForward(this, be);
				cancel = be.Cancel;
			}

			if (!cancel)
			{
				if (null != mGrid)
				{
					ExecuteNavStep(mGrid, current);
				}
				if (null != AfterMoveForward)
				{
					AfterNavigateEventArgs ae = new AfterNavigateEventArgs(current);
					AfterMoveForward(this, ae);
				}
			}
		}

		// Raised by the Rewind button; same sequence as OnNext, using the MoveBackward events.
		protected virtual void OnReverse(ButtonEvent bea)
		{
			bool cancel = false;
			NavStep current = bea.Data as NavStep;
			if (null != BeforeMoveBackward)
			{
				BeforeNavigateEventArgs be = new BeforeNavigateEventArgs(current);
				BeforeMoveBackward(this, be);
				cancel = be.Cancel;
			}

			if (!cancel)
			{
				if (null != mGrid)
				{
					ExecuteNavStep(mGrid, current);
				}
				if (null != AfterMoveBackward)
				{
					AfterNavigateEventArgs ae = new AfterNavigateEventArgs(current);
					AfterMoveBackward(this, ae);
				}
			}
		}

		// Same sequence as OnNext, using the MoveToStart events; the step itself chooses the First
		// unit.
		protected virtual void OnStart(ButtonEvent bea)
		{
			bool cancel = false;
			NavStep current = bea.Data as NavStep;
			if (null != BeforeMoveToStart)
			{
				BeforeNavigateEventArgs be = new BeforeNavigateEventArgs(current);
				BeforeMoveToStart(this, be);
				cancel = be.Cancel;
			}

			if (!cancel)
			{
				if (null != mGrid)
				{
					ExecuteNavStep(mGrid, current);
				}
				if (null != AfterMoveToStart)
				{
					AfterNavigateEventArgs ae = new AfterNavigateEventArgs(current);
					AfterMoveToStart(this, ae);
				}
			}
		}

		// Same sequence as OnNext, using the MoveToEnd events; the step itself chooses the Last
		// unit.
		protected virtual void OnEnd(ButtonEvent bea)
		{
			bool cancel = false;
			NavStep current = bea.Data as NavStep;
			if (null != BeforeMoveToEnd)
			{
				BeforeNavigateEventArgs be = new BeforeNavigateEventArgs(current);
				BeforeMoveToEnd(this, be);
				cancel = be.Cancel;
			}

			if (!cancel)
			{
				if (null != mGrid)
				{
					ExecuteNavStep(mGrid, current);
				}
				if (null != AfterMoveToEnd)
				{
					AfterNavigateEventArgs ae = new AfterNavigateEventArgs(current);
					AfterMoveToEnd(this, ae);
				}
			}
		}

		// Runs for every toolbar click, but acts only when a grid is linked and the clicked button
		// is the Insert button.
		protected virtual void OnInsert(ButtonEvent bea)
		{
			if (null != mGrid)
			{
				Infragistics.WebUI.UltraWebToolbar.TBarButton tbb = mExtButtons.Insert;

				// Handle button: specific code for inserting new row
				if (bea.Button == tbb)
				{
					UltraWebGrid.UltraWebGrid grid = mGrid;
					Infragistics.WebUI.UltraWebGrid.UltraGridRow row = grid.DisplayLayout.ActiveRow;
					InsertRowLocation location = mInsertRowLoc;

					// inserting requires the grid-wide permission or, where the grid sets none, the band's
					if (mGrid.DisplayLayout.AllowAddNewDefault != AllowAddNew.Yes &&
						!(mGrid.DisplayLayout.AllowAddNewDefault == AllowAddNew.NotSet &&
						row != null && row.Band != null && row.Band.AllowAdd == AllowAddNew.Yes))
					{
						throw new ReadOnlyException(SR.GetString("LE_InsertNotAllowed"));
					}

					// The row and location left on the event argument replace the active row and
					// default location, so a handler can redirect the insert.
					bool cancel = false;
					if (null != BeforeInsertRow)
					{
						BeforeInsertRowEventArgs bira = new BeforeInsertRowEventArgs(row, location);
						BeforeInsertRow(this, bira);
						cancel = bira.Cancel;
						row = bira.Current;
						location = bira.Location;
					}

					// Check to see if we're allowed to insert this row
					if (!cancel)
					{
						// With a target row, Before and After insert a sibling under the same
						// parent at the row's index or the next one, and Child adds under the row
						// itself: an active row at index 4 with After inserts at index 5.
						if (null != row)
						{
							switch (location)
							{
								case InsertRowLocation.Before:
									row = grid.ApplyPendingInsertion(row.ParentRow, true, row.Index);
									break;
								case InsertRowLocation.After:
									row = grid.ApplyPendingInsertion(row.ParentRow, true, row.Index + 1);
									break;
								case InsertRowLocation.Child:
									// from row, add a child
									row = grid.ApplyPendingInsertion(row, false, -1);
									break;
							}
						}
						else
						{
							// Without a target row, Before inserts at the top of the root rows and
							// After uses the no-parent, index -1 form. Child has no row to add
							// under and throws InvalidOperationException.
							switch (location)
							{
								case InsertRowLocation.Before:
									row = grid.ApplyPendingInsertion(null, true, 0);
									break;
								case InsertRowLocation.After:
									row = grid.ApplyPendingInsertion(null, false, -1);
									break;
								case InsertRowLocation.Child:
									throw new InvalidOperationException(SR.GetString("LE_NullChildInsertRequest"));
								default:
									break;
							}
						}

						// Regrouping runs only when a row came back and the grid manages its rows
						// internally.
						if (null != row)
						{
							if (grid.DisplayLayout.EnableInternalRowsManagement)
							{
								grid.PerformGroupRows();
							}
						}

						// The After event receives the inserted row, which is null when no
						// insertion took place.
						if (null != AfterInsertRow)
						{
							AfterInsertRowEventArgs aira = new AfterInsertRowEventArgs(row);
							AfterInsertRow(this, aira);
						}
					}
				}
			}
		}

		// Runs for every toolbar click, but acts only when a grid is linked and the clicked button
		// is the Delete button. Selected rows are deleted; when none are selected, the active row
		// is.
		protected virtual void OnDelete(ButtonEvent bea)
		{
			if (null != mGrid)
			{
				Infragistics.WebUI.UltraWebToolbar.TBarButton tbb = mExtButtons.Delete;

				// Handle button: specific code for deleting row(s)
				if (bea.Button == tbb)
				{
					UltraWebGrid.UltraWebGrid grid = mGrid;
					UltraWebGrid.SelectedRowsCollection srs = grid.DisplayLayout.SelectedRows;
					UltraGridRow activeRow = grid.DisplayLayout.ActiveRow;
					int selRows = srs.Count;
					bool deleteActiveRow = false;
					// Two routes grant permission: the grid default is Yes and no affected band
					// says No, or the grid default is NotSet and every affected band says Yes.
					// Grid NotSet with bands Yes and Yes passes; grid Yes with one band No leaves
					// both flags false and throws.
					bool allowDelete = (mGrid.DisplayLayout.AllowDeleteDefault == AllowDelete.Yes);
					bool bandsAllowDelete = (mGrid.DisplayLayout.AllowDeleteDefault == AllowDelete.NotSet);

					UltraGridRow[] rows;
					if (0 != selRows)
					{
						// Selected rows are copied into a plain array, which BeforeDeleteRow may
						// then replace.
						rows = new UltraGridRow[selRows];
						for (int r = 0; r < selRows; r++)
						{
							// do the actual copying to delete
							rows[r] = srs[r];
							if (null != srs[r].Band)//Row-Band Specific Settings for AllowDelete Property
							{
								// Deletion is allowed by default unless any affected band says No.
								// bandsAllowDelete is only true when the grid default is NotSet
								// and every affected band says Yes.
								allowDelete &= !(srs[r].Band.AllowDelete == AllowDelete.No);
								bandsAllowDelete &= srs[r].Band.AllowDelete == AllowDelete.Yes;
							}
						}
					}
					else if (null != activeRow)
					{
						rows = new UltraGridRow[] { activeRow };
						deleteActiveRow = true;
						selRows = 1;
						if (null != activeRow.Band)
						{
							allowDelete &= !(activeRow.Band.AllowDelete == AllowDelete.No);
							bandsAllowDelete &= activeRow.Band.AllowDelete == AllowDelete.Yes;
						}
					}
					else
					{
						// With neither a selection nor an active row the array is empty:
						// permission then depends on the grid default alone, and the deletion
						// steps below do nothing.
						rows = new UltraGridRow[0];
					}

					if (!allowDelete && !bandsAllowDelete)
					{
						throw new ReadOnlyException(SR.GetString("LE_DeleteNotAllowed"));
					}

					bool cancel = false;
					// After a handler runs, selRows follows the length of the array it left, so
					// replaced rows are counted correctly.
					if (null != BeforeDeleteRow)
					{
						BeforeDeleteRowEventArgs bdra = new BeforeDeleteRowEventArgs(rows);
						BeforeDeleteRow(this, bdra);
						cancel = bdra.Cancel;
						rows = bdra.Rows;
						selRows = rows.Length;
					}

					// Check to see if we're allowed to delete these rows
					if (!cancel)
					{
						// Builds one XML element per row, named by CalculateRowPath, under a
						// DeletedRows root. The list is sorted by the grid before the deletions
						// are applied.
						XmlDocument pendDels = new XmlDocument();
						XmlElement pendingDeletions = pendDels.CreateElement("DeletedRows");

						// Process "delet-able" rows...
						for (int r = 0, l = selRows; r < l; r++)
						{
							UltraWebGrid.UltraGridRow row = rows[r];
							// Null entries are skipped and subtracted from selRows, so the count
							// passed to AfterDeleteRow covers real rows only.
							if (null != row)
							{
								string page = CalculateRowPage(row);
								string path = CalculateRowPath(row);
								XmlElement newPendDel = pendDels.CreateElement(path);

								// for speed on the client side we cache some additional data
								if (null != page)
								{
									XmlAttribute levelAttr = pendDels.CreateAttribute("level");
									levelAttr.Value = page;
									newPendDel.Attributes.Append(levelAttr);
								}

								pendingDeletions.AppendChild(newPendDel);

								if (row == activeRow)
								{
									deleteActiveRow = true;
								}
							}
							else
								--selRows;
						}

						// new active row if we have to
						if (deleteActiveRow)
						{
							// The replacement is the next sibling, else the previous sibling, else
							// the parent. With none of these, the deleted row is assigned as
							// active again.
							if (activeRow.HasNextSibling)
							{
								activeRow = activeRow.NextRow;
							}
							else if (activeRow.HasPrevSibling)
							{
								activeRow = activeRow.PrevRow;
							}
							else if (activeRow.HasParent)
							{
								activeRow = activeRow.ParentRow;
							}
							grid.DisplayLayout.ActiveRow = activeRow;
						}

						// sort it out
						if (selRows > 0)
						{
							// Sorting runs only when at least one real row was listed.
							pendingDeletions = grid.SortPendingDeletions(pendingDeletions) as XmlElement;
						}

						pendDels.AppendChild(pendingDeletions);

						// do it
						for (int r = 0, l = rows.Length; r < l; r++)
						{
							UltraWebGrid.UltraGridRow row = rows[r];
							if (null != row)
							{
								// Rows are deleted one at a time, after the new active row has
								// been chosen.
								grid.ApplyPendingDeletion(row);
							}
						}

						// call internal grouping code to recalc things if needed
						if (selRows > 0)
						{
							// Grouping is recalculated once after all deletions.
							grid.PerformGroupRows();
						}

						// fire the event
						if (null != AfterDeleteRow)
						{
							// Reports the number of real rows processed, not the length of the
							// array.
							AfterDeleteRowEventArgs adra = new AfterDeleteRowEventArgs(selRows);
							AfterDeleteRow(this, adra);
						}
					}
				}
			}
		}
		// Dispatches on which navigation button raised the click; a sender that matches none of
		// the six buttons is ignored.
		private void HandleNavigationEvent(object sender, ButtonEvent bea)
		{
			if (sender == mNavButtons.Next)
			{
				OnNext(bea);
			}
			else if (sender == mNavButtons.Prev)
			{
				OnPrevious(bea);
			}
			else if (sender == mNavButtons.FastForward)
			{
				OnForward(bea);
			}
			else if (sender == mNavButtons.Rewind)
			{
				OnReverse(bea);
			}
			else if (sender == mNavButtons.Start)
			{
				OnStart(bea);
			}
			else if (sender == mNavButtons.End)
			{
				OnEnd(bea);
			}
		}

		private string CalculateRowPage(UltraGridRow row)
		{
			return null;
		}

		// Builds the client row id: the grid's ClientID, then "r", then each ancestor index from
		// the root down, each preceded by "_", and last the row's own index. Row 2 under parent 5
		// under root row 1 in grid G gives "Gr_1_5_2". Returns an empty string when no grid is
		// linked.
		private string CalculateRowPath(UltraGridRow row)
		{
			string rowPath = string.Empty;
			if (null != mGrid)
			{
				int rowOfs = row.Index;
				StringBuilder sb = new StringBuilder(rowOfs.ToString());
				UltraGridRow parentRow = row.ParentRow;
				sb.Insert(0, '_');
				while (null != parentRow)
				{
					sb.Insert(0, parentRow.Index.ToString());
					sb.Insert(0, '_');
					parentRow = parentRow.ParentRow;
				}
				sb.Insert(0, 'r');
				sb.Insert(0, mGrid.ClientID);

				rowPath = sb.ToString();
			}
			return rowPath;
		}

		#region IButtonFactoryPlugIn Members
		bool IButtonFactoryPlugIn.HasCache
		{
			get { return true; }
		}

		// Buttons created through this factory are NavButton instances rather than plain toolbar
		// buttons.
		ITBarButton IButtonFactoryPlugIn.Create()
		{
			return new NavButton();
		}

		ITBarButton IButtonFactoryPlugIn.Create(string text)
		{
			NavButton textButton = new NavButton();
			textButton.Text = text;
			return textButton;
		}

		// Splits the key on '#' and ':' and reads the third part as an index into the navigation
		// collection, so "a#b#2" returns mNavButtons[2]. A key with fewer than three parts, or a
		// third part that is not a number, falls back to a new NavButton carrying the key.
		// useCache is not consulted.
		ITBarButton IButtonFactoryPlugIn.Create(string key, bool useCache)
		{
			if (key == null)
				throw new ArgumentNullException("key");

			string[] cache = key.Split(cacheSeparators);
			try
			{
				return mNavButtons[int.Parse(cache[2])];
			}
			catch (IndexOutOfRangeException)
			{
			}
			catch (FormatException)
			{
			}

			NavButton button = new NavButton();
			button.Key = key;
			return button;
		}

		private static char[] cacheSeparators = new char[] { '#', ':' };
		#endregion

		#region IGetClientSideEvents Members

		// The client-side control name reported to the designer is the server ID, not ClientID.
		string Infragistics.WebUI.Design.IGetClientSideEvents.GetClientSideControlName()
		{
			return this.ID;
		}

		object Infragistics.WebUI.Design.IGetClientSideEvents.GetClientSideEvents()
		{
			return this.ClientSideEvents;
		}

		#endregion

		/// <summary>
		/// Releases the resources associated with the WebNavBar.
		/// </summary>
		void IDisposable.Dispose()
		{
			// Releases the license, the designer subscriptions, both button collections and the
			// toolbar, then drops the grid reference without disposing the grid, and finally runs
			// the base Dispose.
			if (null != license)
			{
				license.Dispose();
				license = null;
			}

			if (null != componentChangeService)
			{
				// Removing a newly created delegate works because delegate equality compares
				// target and method, so it matches the instances added in the Site setter.
				componentChangeService.ComponentAdded -= new ComponentEventHandler(OnComponentAdded);
				componentChangeService.ComponentRemoved -= new ComponentEventHandler(OnComponentRemoved);
			}

			if (null != mNavButtons)
			{
				((IDisposable)mNavButtons).Dispose();
			}
			if (null != mExtButtons)
			{
				((IDisposable)mExtButtons).Dispose();
			}
			if (null != mToolbar)
			{
				// In designer mode the toolbar designer is not disposed and would keep the toolbar,
				// and through it this control, alive; release the reference here.
				mToolbar.toolbarDesigner = null;

				mToolbar.Dispose();
				mToolbar = null;
			}
			if (null != mGrid)
			{
				mGrid = null;
			}

			base.Dispose();
		}

		#region IToolbarContainer members
		[EditorBrowsable(EditorBrowsableState.Never)]
		UltraWebToolbar.UltraWebToolbar IToolbarContainer.GetToolbar()
		{
			return Toolbar;
		}

		// Reported as iconified exactly when IsDocked is true.
		bool IToolbarContainer.IsIconified
		{
			get
			{
				return IsDocked();
			}
		}

		// Registered as the toolbar's LoadViewStateListener. After view state is restored it
		// refreshes the cached fields through their view state-backed getters, reloads both
		// collections, and resolves the grid again from the restored GridID.
		void IToolbarContainer.ViewStateLoaded()
		{
			mTheme = Theme;
			mInsertRowLoc = InsertRowLocationDefault;
			javaScriptFilename = JavaScriptFileName;

			mNavButtons.OnLoad();
			mExtButtons.OnLoad();

			EnsureGridID(GridID, mGrid);
		}
		#endregion //IToolbarContainer

		#region IProvideDesignTimeHtml members
		/// <summary>
		/// Returns the HTML that represents this control in the designer.
		/// </summary>
		/// <returns>HTML string of design-time representation of the control</returns>
		string Infragistics.WebUI.Design.IProvideDesignTimeHtml.GetDesignTimeHtml()
		{
			//Need to make sure Init called before continuing.
			if (!IsInitialized) OnInit(null);//first thing OnInit does is call EnsureChildControls

			// Outside a page the toolbar's own design-time HTML is returned instead.
			if (this.Page == null)
				return ((Infragistics.WebUI.Design.IProvideDesignTimeHtml)Toolbar).GetDesignTimeHtml();

			// Renders ActualRender into a memory stream and reads it back. Flushing the writer and
			// stream before seeking to the start is needed, or buffered text would be missing from
			// the result.
			Stream OutputStream = new MemoryStream();
			StreamWriter sw = new StreamWriter(OutputStream);

			StreamReader sr = null;
			HtmlTextWriter htmlWriter = new HtmlTextWriter(sw);
			ActualRender(htmlWriter);

			htmlWriter.Flush();
			OutputStream.Flush();
			OutputStream.Seek(0, SeekOrigin.Begin);
			sr = new StreamReader(OutputStream);

			String designTimeHtml = sr.ReadToEnd();

			htmlWriter.Close();
			OutputStream.Close();

			return designTimeHtml;
		}

		#endregion //IProvideDesignTimeHtml

		public override ControlCollection Controls
		{
			get
			{
				return base.Controls;
			}
		}

		// Docked means a position other than floating plus a stored grid ID. It reads the
		// dockPosition field, so it reflects view state only after the Position getter has run.
		protected bool IsDocked()
		{
			return ((NavBarPosition.Floating != dockPosition) && (string.Empty != gridID));
		}

		// Builds the toolbar with the fixed ID "ToolBar", zero padding, 20-unit item width, 1-unit
		// height and 1% width. In design mode it also creates and initializes the button
		// collections, which OnInit does at run time. The location listener and Controls.Add come
		// last.
		protected override void CreateChildControls()
		{
			// create the internal toolbar
			mToolbar = new UltraWebToolbar.UltraWebToolbar();
			mToolbar.LoadViewStateListener = this;
			mToolbar.ID = "ToolBar";
			mToolbar.ImageDirectory = "/ig_common/WebNavBar3/Images/";
			mToolbar.ImageDirectory = "/ig_common/Images/";
			mToolbar.IsOverriden = true;

			NavBarTheme theme = Theme;//cache it here to avoid calling the getter too many times.
			// Update toolbar properties
			mToolbar.DefaultStyle.Padding.Left = Unit.Empty;
			mToolbar.DefaultStyle.Padding.Top = Unit.Empty;
			mToolbar.DefaultStyle.Padding.Right = Unit.Empty;
			mToolbar.DefaultStyle.Padding.Bottom = Unit.Empty;
			mToolbar.ItemWidthDefault = new Unit(20);
			mToolbar.Height = new Unit(1);
			mToolbar.Width = new Unit(1, UnitType.Percentage);
			// Routes the toolbar's button creation through the IButtonFactoryPlugIn members of
			// this control.
			mToolbar.FactoryMethod = this;

			if (IsDesignMode())
			{
				//all the following calls will be triggered in OnInit in non-DesignMode
				if (null == mNavButtons)
				{
					mNavButtons = new NavButtonCollection(this);
					mNavButtons.Init(mToolbar, theme);
				}

				// create any sub buttons
				if (null == mExtButtons)
				{
					mExtButtons = new ExtensionButtonCollection(this);
					// set it up
					mExtButtons.Init(mToolbar, theme);
				}

			}
			//  internal listener
			mToolbar.LocationChanged += handleToolbarMovement;
			// Enable the toolbar rendering
			Controls.Add(mToolbar);

			childrenCreated = true;//flag to avoid further child control recreation


		}

		// Resolves a grid not yet found, sets each button's AutoPostBack from its server events,
		// assigns the client event names, registers script, and positions the toolbar as absolute
		// or relative.
		public void PreRenderNavBar(object sender, EventArgs e)
		{
			// associate the grid here, after the page events have run
			if (null != Page)
			{
				if (null == mGrid && gridID != null && 0 < gridID.Length)
				{
					EnsureGridID(gridID, mGrid);
					if (null != mGrid)
						RefreshNavBar(mGrid, false);
				}

				// Make the buttons post back to the server if a server-side event is handled.
				bool actionExists = false;
				// For each navigation button the net effect is the same: AutoPostBack is switched
				// on when its Before or After server event has a subscriber, and is otherwise left
				// as it was, never turned off here.
				if (null != BeforeMoveToStart || null != AfterMoveToStart || clientSideEvents.BeforeMoveToStart == "" && clientSideEvents.AfterMoveToStart == "")
				{
					actionExists = ((null != BeforeMoveToStart && 
						BeforeMoveToStart.GetInvocationList().Length > 0) || 
						(null != AfterMoveToStart && 
						AfterMoveToStart.GetInvocationList().Length > 0));
					mNavButtons.Start.AutoPostBack |= actionExists;
				}
				if (null != BeforeMoveBackward || null != AfterMoveBackward || clientSideEvents.BeforeMoveBackward == "" && clientSideEvents.AfterMoveBackward == "")
				{
					actionExists = ((null != BeforeMoveBackward && 
						BeforeMoveBackward.GetInvocationList().Length > 0) || 
						(null != AfterMoveBackward && 
						AfterMoveBackward.GetInvocationList().Length > 0));
					mNavButtons.Rewind.AutoPostBack |= actionExists;
				}
				if (null != BeforeMovePrev || null != AfterMovePrev || clientSideEvents.BeforeMovePrev == "" && clientSideEvents.AfterMovePrev == "")
				{
					actionExists = ((null != BeforeMovePrev && 
						BeforeMovePrev.GetInvocationList().Length > 0) || 
						(null != AfterMovePrev && 
						AfterMovePrev.GetInvocationList().Length > 0));
					mNavButtons.Prev.AutoPostBack |= actionExists;
				}
				if (null != BeforeMoveNext || null != AfterMoveNext || clientSideEvents.BeforeMoveNext == "" && clientSideEvents.AfterMoveNext == "")
				{
					actionExists = ((null != BeforeMoveNext && 
						BeforeMoveNext.GetInvocationList().Length > 0) || 
						(null != AfterMoveNext && 
						AfterMoveNext.GetInvocationList().Length > 0));
					mNavButtons.Next.AutoPostBack |= actionExists;
				}
				if (null != BeforeMoveForward || null != AfterMoveForward || clientSideEvents.BeforeMoveForward == "" && clientSideEvents.AfterMoveForward == "")
				{
					actionExists = ((null != BeforeMoveForward && 
						BeforeMoveForward.GetInvocationList().Length > 0) || 
						(null != AfterMoveForward && 
						AfterMoveForward.GetInvocationList().Length > 0));
					mNavButtons.FastForward.AutoPostBack |= actionExists;
				}
				if (null != BeforeMoveToEnd || null != AfterMoveToEnd || clientSideEvents.BeforeMoveToEnd == "" && clientSideEvents.AfterMoveToEnd == "")
				{
					actionExists = ((null != BeforeMoveToEnd && 
						BeforeMoveToEnd.GetInvocationList().Length > 0) || 
						(null != AfterMoveToEnd && 
						AfterMoveToEnd.GetInvocationList().Length > 0));
					mNavButtons.End.AutoPostBack |= actionExists;
				}
				// Extension Buttons
				if (null == BeforeInsertRow && null == AfterInsertRow)
					mExtButtons.Insert.AutoPostBack = false;
				// Insert (just above) and Delete lose AutoPostBack when neither of their server
				// events is handled; unlike the navigation buttons, this can turn it off.
				if (null == BeforeDeleteRow && null == AfterDeleteRow)
					mExtButtons.Delete.AutoPostBack = false;

				// The toolbar's client events are routed to this control's client functions,
				// whatever the toolbar had before.
				Toolbar.ClientSideEvents.Click = toolbarClickEvent;
				Toolbar.ClientSideEvents.MouseOver = toolbarMouseOverEvent;
				Toolbar.ClientSideEvents.MouseOut = toolbarMouseOutEvent;

				// The common script is registered first, then this control's script, described by
				// the embedded resource name, JavaScriptFileName and the default file name.
				Infragistics.WebUI.Shared.Util.ClientScript.RegisterCommonScriptResource(this.Page, JavaScriptFileNameCommon);


				Infragistics.WebUI.Shared.Util.ClientScript.ResolveAndRegisterClientScriptInclude(
					string.Empty, JavascriptFileNameDefaultResource,
					JavaScriptFileName, JS_FileNameDef,
					this,
					"IGWebNavBar",
					typeof(WebNavBar));

				// Client Side event Registration
				if (!IsDesignMode())
				{
					// specific things we need to check for AJAX compliance
					if (Infragistics.WebUI.Shared.Util.ClientScript.IsInsideOfCallBack(this))
					{
						isInsideOfCallBack = true;
					}

					// only roundtrip/initial page load
					if (!isInsideOfCallBack)
					{
						// On normal requests the data block is registered under ClientID and the
						// startup block under ClientID plus "Startup", so each instance registers
						// once per page. Callbacks skip this and Render writes the blocks inline.
						string jsString = RenderSpecificJavaScript();
						string startupString = RenderStartupJavaScript();
						Page.ClientScript.RegisterClientScriptBlock(typeof(Infragistics.WebUI.WebNavBar.WebNavBar), ClientID, jsString);
						Page.ClientScript.RegisterStartupScript(typeof(WebNavBar), ClientID + "Startup", startupString);
					}
				}
				else
				{
					// In a designer the toolbar is marked overridden, as RenderStartupJavaScript
					// does at run time.
					if (null != mToolbar && !mToolbar.IsOverriden)
					{
						mToolbar.IsOverriden = true;
					}
				}

				// A movable, floating or unlinked bar is absolutely positioned, on this control
				// and on the toolbar, at the stored LEFT and TOP (set by Relocate or in markup) or
				// at 0px. A docked bar sits relative at 0,0.
				if (mToolbar.Movable || NavBarPosition.Floating == dockPosition || null == mGrid)
				{
					//If the overrides are empty but the Attributes collection has something in it, then apply it...
					mToolbar.Attributes.CssStyle["POSITION"] = Attributes.CssStyle["POSITION"] = "absolute";
					string left = Attributes.CssStyle["LEFT"];
					if (null != left && 0 < left.Length)
					{
						mToolbar.Attributes.CssStyle["LEFT"] = left;
					}
					else
					{
						mToolbar.Attributes.CssStyle["LEFT"] = "0px";
					}

					string top = Attributes.CssStyle["TOP"];
					if (null != top && 0 < top.Length)
					{
						mToolbar.Attributes.CssStyle["TOP"] = top;
					}
					else
					{
						mToolbar.Attributes.CssStyle["TOP"] = "0px";
					}
				}
				else
				{
					mToolbar.Attributes.CssStyle["POSITION"] = "relative";
					mToolbar.Attributes.CssStyle["LEFT"] = "0";
					mToolbar.Attributes.CssStyle["TOP"] = "0";
				}
			}
		}

		// Wraps the writer's inner writer with a filter built from the page and this type, saving
		// the original for DetachEmbeddedImageFilter. Without a page nothing is wrapped, and the
		// detach call then does nothing.
		private void AttachEmbeddedImageFilter(HtmlTextWriter output)
		{
			if (null != Page)
			{
				savedTextWriter = output.InnerWriter;
				output.InnerWriter = new global::EmbeddedImageFilterWriter(Page, GetType(), output.InnerWriter);
			}
		}

		private void DetachEmbeddedImageFilter(HtmlTextWriter output)
		{
			if (null != savedTextWriter)
			{
				output.InnerWriter = savedTextWriter;
				savedTextWriter = null;
			}
		}

		// A custom theme leaves all button images to the user, so the image helpers do nothing for
		// it.
		private bool IsThemeCustom(NavBarTheme themeToCheck)
		{
			return (int)themeToCheck == (int)NavBarTheme.Custom;
		}

		// Relies on enum order: every theme at or after CorporateSilver_Embedded counts as
		// embedded.
		private bool IsThemeEmbeddable(NavBarTheme themeToCheck)
		{
			return (int)themeToCheck >= (int)NavBarTheme.CorporateSilver_Embedded;
		}

		/// <summary>
		/// Initializes a button's default images.
		/// </summary>
		/// <param name="button">The button being initialized.</param>
		/// <param name="themeDir">The theme directory in effect.</param>
		/// <param name="createBipp">True to use an image property provider for embedded images; false to use a neutral one.</param>
		private void InitializeDefaultImagesOnButton(TBarButton button, string themeDir, bool createBipp)
		{
			// Fills each of the four image slots from the theme directory and the button key
			// unless the user specified it: key "next" with directory D gets "D/next_up.gif", then
			// "_down", "_hover" and "_gray". Specified slots are recorded as 0 image, 1 hover, 2
			// selected, 3 disabled, matching CleanImagesOfResourceMarker. A slot holding a value
			// without the specified flag is neither replaced nor recorded.
			string defaultImage;
			bool defaultImageAssigned = false;

			// Use the key and not the id since the id may be too short (e.g. "prev" as opposed to "gridprev").
			string buttonID = button.Key;

			IButtonImagePropertySpecifiedFlagProvider specifiedFlags;
			if (createBipp)
			{
				button.bippImpl = new ButtonImagePropertyProvider(Page, button);
				specifiedFlags = button.bippImpl.SpecifiedFlags;
			}
			else
			{
				button.bippImpl = new NeutralButtonImagePropertyProvider(Page, button);
				specifiedFlags = button.bippImpl.SpecifiedFlags;
			}

			defaultImage = button.Image;
			if (false == specifiedFlags.IsDefaultImageSpecified)
			{
				if (null == defaultImage || 0 == defaultImage.Length)
				{
					button.Image = string.Format("{0}/{1}_up.gif", themeDir, buttonID);
					defaultImageAssigned = true;
				}
			}
			else
				dontResetButtons.Add(new WebNavBar.DontResetRecord(button, 0));

			defaultImage = button.SelectedImage;
			if (false == specifiedFlags.IsSelectedImageSpecified)
			{
				if (null == defaultImage || 0 == defaultImage.Length)
				{
					button.SelectedImage = string.Format("{0}/{1}_down.gif", themeDir, buttonID);
					defaultImageAssigned = true;
				}
			}
			else
				dontResetButtons.Add(new WebNavBar.DontResetRecord(button, 2));

			defaultImage = button.HoverImage;
			if (false == specifiedFlags.IsHoverImageSpecified)
			{
				if (null == defaultImage || 0 == defaultImage.Length)
				{
					button.HoverImage = string.Format("{0}/{1}_hover.gif", themeDir, buttonID);
					defaultImageAssigned = true;
				}
			}
			else
				dontResetButtons.Add(new WebNavBar.DontResetRecord(button, 1));

			defaultImage = button.DisabledImage;
			if (false == specifiedFlags.IsDisabledImageSpecified)
			{
				if (null == defaultImage || 0 == defaultImage.Length)
				{
					button.DisabledImage = string.Format("{0}/{1}_gray.gif", themeDir, buttonID);
					defaultImageAssigned = true;
				}
			}
			else
				dontResetButtons.Add(new WebNavBar.DontResetRecord(button, 3));

			// With the embedded-image provider, the provider is kept only when at least one
			// default image was assigned.
			if (createBipp && false == defaultImageAssigned)
				button.bippImpl = null;
		}

		/// <summary>
		/// Initializes the default images across the collections based on a theme.
		/// </summary>
		/// <param name="themeInEffect">The theme in effect.</param>
		/// <param name="updateNavButtons">Whether to update navigation buttons.</param>
		/// <param name="updateExtButtons">Whether to update extension buttons.</param>
		private void InitializeDefaultImages(NavBarTheme themeInEffect, bool updateNavButtons, bool updateExtButtons)
		{
			// The theme directory is the theme's enum name. Embeddable themes keep the text before
			// the first '_' and append "$res", so CorporateSilver_Embedded becomes
			// "CorporateSilver$res". Embedded images are used only when a page exists.
			if (false == IsThemeCustom(themeInEffect))
			{
				bool useEmbeddedImages = false;
				string themeDir = themeInEffect.ToString();
				if (IsThemeEmbeddable(themeInEffect))
				{
					themeDir = themeDir.Substring(0, themeDir.IndexOf('_')) + "$res";
					useEmbeddedImages = (null != Page);
				}

				// The record list is rebuilt on every pass, so only records from the latest pass
				// are honoured.
				dontResetButtons = new ArrayList();

				if (updateNavButtons)
				{
					// initialize nav buttons
					InitializeDefaultImagesOnButton(mNavButtons.Start, themeDir, useEmbeddedImages);
					InitializeDefaultImagesOnButton(mNavButtons.Rewind, themeDir, useEmbeddedImages);
					InitializeDefaultImagesOnButton(mNavButtons.Prev, themeDir, useEmbeddedImages);
					InitializeDefaultImagesOnButton(mNavButtons.Next, themeDir, useEmbeddedImages);
					InitializeDefaultImagesOnButton(mNavButtons.FastForward, themeDir, useEmbeddedImages);
					InitializeDefaultImagesOnButton(mNavButtons.End, themeDir, useEmbeddedImages);
				}

				if (updateExtButtons)
				{
					// initialize ext buttons
					InitializeDefaultImagesOnButton(mExtButtons.Insert, themeDir, useEmbeddedImages);
					InitializeDefaultImagesOnButton(mExtButtons.Delete, themeDir, useEmbeddedImages);
					InitializeDefaultImagesOnButton(mExtButtons.Submit, themeDir, useEmbeddedImages);
				}
			}
		}

		// Undoes the defaults from InitializeDefaultImagesOnButton: every slot not recorded as
		// user-specified is reset, and each matched record is removed so the list empties as
		// cleaning proceeds. Matching relies on DontResetRecord.Equals.
		private void CleanImagesOfResourceMarker(TBarButton button, PropertyDescriptor[] imageProps)
		{
			string[] images = new string[] {
											   button.Image,
											   button.HoverImage,
											   button.SelectedImage,
											   button.DisabledImage
										   };
			for (int i = 0; i < images.Length; i++)
			{
				DontResetRecord drr = new DontResetRecord(button, i);
				if (dontResetButtons.Contains(drr))
				{
					dontResetButtons.Remove(drr);
				}
				else
				{
					if (0 == i)
						button.ResetImage();
					else if (1 == i)
						button.ResetHoverImage();
					else if (2 == i)
						button.ResetSelectedImage();
					else if (3 == i)
						button.ResetDisabledImage();
				}
			}
		}

		// Design-time counterpart of InitializeDefaultImages, run at the end of ActualRender so
		// the generated image values are removed again after the render. It cleans the same button
		// groups, chosen by the same flags.
		private void DeinitializeDefaultImages(NavBarTheme themeInEffect, bool updateNavButtons, bool updateExtButtons)
		{
			if (false == IsThemeCustom(themeInEffect))
			{
				// the only clean up we need to do, really, is to clean up the
				// resource refs that we embraced.
				PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(typeof(TBarButton));
				if (null != properties)
				{
					PropertyDescriptor imageProp = properties["Image"];
					PropertyDescriptor hoverProp = properties["HoverImage"];
					PropertyDescriptor selectedProp = properties["SelectedImage"];
					PropertyDescriptor disabledProp = properties["DisabledImage"];
					PropertyDescriptor[] imageProps = new PropertyDescriptor[] { imageProp, hoverProp, selectedProp, disabledProp };

					if (updateNavButtons)
					{
						// clean up images on the nav buttons
						CleanImagesOfResourceMarker(mNavButtons.Start, imageProps);
						CleanImagesOfResourceMarker(mNavButtons.Rewind, imageProps);
						CleanImagesOfResourceMarker(mNavButtons.Prev, imageProps);
						CleanImagesOfResourceMarker(mNavButtons.Next, imageProps);
						CleanImagesOfResourceMarker(mNavButtons.FastForward, imageProps);
						CleanImagesOfResourceMarker(mNavButtons.End, imageProps);
					}

					if (updateExtButtons)
					{
						// clean up images on the ext buttons
						CleanImagesOfResourceMarker(mExtButtons.Insert, imageProps);
						CleanImagesOfResourceMarker(mExtButtons.Delete, imageProps);
						CleanImagesOfResourceMarker(mExtButtons.Submit, imageProps);
					}
				}
			}
		}

		internal static string defaultThemeFolder = NavBarTheme.CorporateSilver.ToString();

		// Uses the mTheme field, kept current by the Theme setter and ViewStateLoaded. Buttons in
		// a collection that is not visible keep their images unchanged.
		private void OnPageSaveStateComplete(object sender, EventArgs args)
		{
			this.EnsureChildControls();

			// assign default image urls here; there are too many
			// timing issues during deserialization to assign them earlier
			InitializeDefaultImages(mTheme, mNavButtons.Visible, mExtButtons.Visible);
		}

		// Shared by Render, the grid render plug-in that holds it as its delegate, and
		// GetDesignTimeHtml. In a designer, default images are assigned for this render only and
		// removed afterwards, and the embedded image filter wraps the writer for the duration.
		private void ActualRender(HtmlTextWriter output)
		{
			this.EnsureChildControls();
			if (Page != null && Page.Site != null && Page.Site.DesignMode)
				InitializeDefaultImages(Theme, mNavButtons.Visible, mExtButtons.Visible);

			AttachEmbeddedImageFilter(output);

			if (IsDesignMode() && NavBarPosition.Floating == Position)
			{
				string toolbarHTML = ((Infragistics.WebUI.Design.IProvideDesignTimeHtml)Toolbar).GetDesignTimeHtml();
				// A floating bar in a designer writes the toolbar's design-time HTML. If
				// "z-index:1000" appears within the 64 characters starting at offset 16 and this
				// control has attributes, that text is replaced by this control's CSS text.
				if (-1 != toolbarHTML.IndexOf(@"z-index:1000", 16, 64) && HasAttributes)
				{
					string cssText = Attributes.CssStyle.Value;
					toolbarHTML = toolbarHTML.Replace(@"z-index:1000", cssText);
				}
				output.Write(toolbarHTML);
			}
			else
			{
				RenderChildren(output);
			}

			DetachEmbeddedImageFilter(output);

			if (Page != null && Page.Site != null && Page.Site.DesignMode)
				DeinitializeDefaultImages(Theme, mNavButtons.Visible, mExtButtons.Visible);
		}

		/// <summary>
		/// Overridden. Renders the control to the specified HTML writer.
		/// </summary>
		/// <param name="output">HTML writer.</param>
		protected override void Render(HtmlTextWriter output)
		{
			// A docked bar with a linked grid draws nothing here; drawing is left to the plug-in
			// registered with the grid. Inside a callback the two script blocks are appended to
			// the output, because PreRenderNavBar skipped page registration.
			if (NavBarPosition.Floating == Position || null == mGrid)
			{
				ActualRender(output);
			}

			if (isInsideOfCallBack)
			{
				output.Write(RenderSpecificJavaScript());
				output.Write(RenderStartupJavaScript());
			}
		}

		/// <summary>
		/// Used by the Render method to register the required JavaScript files used by the client.
		/// </summary>
		protected virtual string RenderGeneralJavaScript()
		{
			// Builds a script include tag that points at JavaScriptFileName.
			System.Text.StringBuilder sbJS = new System.Text.StringBuilder(128);

			sbJS.Append("\r\n<script type=\"text/javascript\" src=\"");
			sbJS.Append(JavaScriptFileName);
			sbJS.Append("\">\r\n</script>\r\n");
			sbJS.Append(newLine);

			return sbJS.ToString();
		}

		/// <summary>
		/// Used by the Render method to create the JavaScript to build output for client.
		/// </summary>
		protected virtual string RenderSpecificJavaScript()
		{
			// Emits two global arrays named from ClientID. "_Props" holds UniqueID, the grid's
			// UniqueID with ':' and '_' changed to 'x' (so "ctl00:Grid_1" becomes "ctl00xGridx1"),
			// whether a row was selected, and the lower-case insert location. "_Events" holds the
			// client handler names.
			System.Text.StringBuilder sbJS = new System.Text.StringBuilder(256);
			string clientIdStr = ClientID;

			ClientSideEvents csEvents = this.ClientSideEvents;

			// Callback output uses a bare script tag; a normal page wraps the body in an HTML
			// comment.
			if (isInsideOfCallBack)
				sbJS.Append("\r\n<script type='text/javascript'>\r\n");
			else
			{
				// hide script from older browsers
				sbJS.Append("\r\n<script type=\"text/javascript\">\r\n<!--\r\n");
				sbJS.Append(newLine);
			}

			//	write interface object and props
			sbJS.Append("\tigwnb_");
			sbJS.Append(clientIdStr);
			sbJS.Append("_Props=[\"");
			sbJS.Append(UniqueID);
			sbJS.Append("\",\"");

			if (null != mGrid)
			{
				string gridUniqueID = mGrid.UniqueID;
				gridUniqueID = gridUniqueID.Replace(":", "x").Replace("_", "x");
				sbJS.Append(gridUniqueID);
			}
			sbJS.Append("\",");
			sbJS.Append((selectedRowIndex != -1).ToString().ToLower());
			sbJS.Append(",\"");
			sbJS.Append(InsertRowLocationDefault.ToString().ToLower());
			sbJS.Append('\"');
			sbJS.Append(']');
			sbJS.Append(';');

			sbJS.Append(newLine);

			//  write events
			sbJS.Append("\tigwnb_");
			sbJS.Append(clientIdStr);
			// The event names follow the same order as RenderInitScriptArguments: the After
			// events, the Before events, then Click, Initialize, MouseOver and MouseOut.
			sbJS.Append("_Events=[");

			sbJS.Append('\"');
			sbJS.Append(csEvents.AfterDeleteRow);
			sbJS.Append('\"');
			sbJS.Append(',');

			sbJS.Append('\"');
			sbJS.Append(csEvents.AfterInsertRow);
			sbJS.Append('\"');
			sbJS.Append(',');

			sbJS.Append('\"');
			sbJS.Append(csEvents.AfterMoveBackward);
			sbJS.Append('\"');
			sbJS.Append(',');

			sbJS.Append('\"');
			sbJS.Append(csEvents.AfterMoveForward);
			sbJS.Append('\"');
			sbJS.Append(',');

			sbJS.Append('\"');
			sbJS.Append(csEvents.AfterMoveNext);
			sbJS.Append('\"');
			sbJS.Append(',');

			sbJS.Append('\"');
			sbJS.Append(csEvents.AfterMovePrev);
			sbJS.Append('\"');
			sbJS.Append(',');

			sbJS.Append('\"');
			sbJS.Append(csEvents.AfterMoveToEnd);
			sbJS.Append('\"');
			sbJS.Append(',');

			sbJS.Append('\"');
			sbJS.Append(csEvents.AfterMoveToStart);
			sbJS.Append('\"');
			sbJS.Append(',');

			sbJS.Append('\"');
			sbJS.Append(csEvents.BeforeDeleteRow);
			sbJS.Append('\"');
			sbJS.Append(',');

			sbJS.Append('\"');
			sbJS.Append(csEvents.BeforeInsertRow);
			sbJS.Append('\"');
			sbJS.Append(',');

			sbJS.Append('\"');
			sbJS.Append(csEvents.BeforeMoveBackward);
			sbJS.Append('\"');
			sbJS.Append(',');

			sbJS.Append('\"');
			sbJS.Append(csEvents.BeforeMoveForward);
			sbJS.Append('\"');
			sbJS.Append(',');

			sbJS.Append('\"');
			sbJS.Append(csEvents.BeforeMoveNext);
			sbJS.Append('\"');
			sbJS.Append(',');

			sbJS.Append('\"');
			sbJS.Append(csEvents.BeforeMovePrev);
			sbJS.Append('\"');
			sbJS.Append(',');

			sbJS.Append('\"');
			sbJS.Append(csEvents.BeforeMoveToEnd);
			sbJS.Append('\"');
			sbJS.Append(',');

			sbJS.Append('\"');
			sbJS.Append(csEvents.BeforeMoveToStart);
			sbJS.Append('\"');
			sbJS.Append(',');

			sbJS.Append('\"');
			sbJS.Append(csEvents.Click);
			sbJS.Append('\"');
			sbJS.Append(',');

			sbJS.Append('\"');
			sbJS.Append(csEvents.Initialize);
			sbJS.Append('\"');
			sbJS.Append(',');

			sbJS.Append('\"');
			sbJS.Append(csEvents.MouseOver);
			sbJS.Append('\"');
			sbJS.Append(',');

			sbJS.Append('\"');
			sbJS.Append(csEvents.MouseOut);
			sbJS.Append('\"');
			sbJS.Append(']');
			sbJS.Append(';');

			if (!isInsideOfCallBack)
			{
				sbJS.Append(newLine);
				// write javascript hide code
				sbJS.Append("// -->");
				sbJS.Append(newLine);
			}
			sbJS.Append("</script>");
			sbJS.Append(newLine);

			return sbJS.ToString();
		}

		// Writes the argument list for igwnb_initialize: this control's ClientID and the toolbar's
		// ClientID in single quotes, the same props and events arrays as RenderSpecificJavaScript,
		// and then the toolbar's items, props and events, passing ',' to the first two toolbar
		// calls and '\0' to the last.
		private void RenderInitScriptArguments(StringBuilder s)
		{
			s.Append("'");
			s.Append(ClientID);
			s.Append("',");

			s.Append("'");
			s.Append(mToolbar.ClientID);
			s.Append("',");

			// write interface object and props
			s.Append("[\"");
			s.Append(UniqueID);
			s.Append("\",\"");

			if (null != mGrid)
			{
				string gridUniqueID = mGrid.UniqueID;
				gridUniqueID = gridUniqueID.Replace(":", "x").Replace("_", "x");
				s.Append(gridUniqueID);
			}
			s.Append("\",");
			s.Append((selectedRowIndex != -1).ToString().ToLower());
			s.Append(",\"");
			s.Append(InsertRowLocationDefault.ToString().ToLower());
			s.Append('\"');
			s.Append(']');
			s.Append(',');

			// write events
			ClientSideEvents csEvents = this.ClientSideEvents;

			s.Append("[");
			s.Append('\"');
			s.Append(csEvents.AfterDeleteRow);
			s.Append('\"');
			s.Append(',');

			s.Append('\"');
			s.Append(csEvents.AfterInsertRow);
			s.Append('\"');
			s.Append(',');

			s.Append('\"');
			s.Append(csEvents.AfterMoveBackward);
			s.Append('\"');
			s.Append(',');

			s.Append('\"');
			s.Append(csEvents.AfterMoveForward);
			s.Append('\"');
			s.Append(',');

			s.Append('\"');
			s.Append(csEvents.AfterMoveNext);
			s.Append('\"');
			s.Append(',');

			s.Append('\"');
			s.Append(csEvents.AfterMovePrev);
			s.Append('\"');
			s.Append(',');

			s.Append('\"');
			s.Append(csEvents.AfterMoveToEnd);
			s.Append('\"');
			s.Append(',');

			s.Append('\"');
			s.Append(csEvents.AfterMoveToStart);
			s.Append('\"');
			s.Append(',');

			s.Append('\"');
			s.Append(csEvents.BeforeDeleteRow);
			s.Append('\"');
			s.Append(',');

			s.Append('\"');
			s.Append(csEvents.BeforeInsertRow);
			s.Append('\"');
			s.Append(',');

			s.Append('\"');
			s.Append(csEvents.BeforeMoveBackward);
			s.Append('\"');
			s.Append(',');

			s.Append('\"');
			s.Append(csEvents.BeforeMoveForward);
			s.Append('\"');
			s.Append(',');

			s.Append('\"');
			s.Append(csEvents.BeforeMoveNext);
			s.Append('\"');
			s.Append(',');

			s.Append('\"');
			s.Append(csEvents.BeforeMovePrev);
			s.Append('\"');
			s.Append(',');

			s.Append('\"');
			s.Append(csEvents.BeforeMoveToEnd);
			s.Append('\"');
			s.Append(',');

			s.Append('\"');
			s.Append(csEvents.BeforeMoveToStart);
			s.Append('\"');
			s.Append(',');

			s.Append('\"');
			s.Append(csEvents.Click);
			s.Append('\"');
			s.Append(',');

			s.Append('\"');
			s.Append(csEvents.Initialize);
			s.Append('\"');
			s.Append(',');

			s.Append('\"');
			s.Append(csEvents.MouseOver);
			s.Append('\"');
			s.Append(',');

			s.Append('\"');
			s.Append(csEvents.MouseOut);
			s.Append('\"');
			s.Append(']');
			s.Append(',');
			mToolbar.RenderInitScriptItems(s, ',');
			mToolbar.RenderInitScriptProps(s, ',');
			mToolbar.RenderInitScriptEvents(s, '\0');
		}

		// Returns an empty string when there is no toolbar. Otherwise it marks the toolbar
		// overridden and emits "var o" plus ClientID set to a new igwnb_initialize, followed by a
		// "g" plus ClientID plus "IsLoaded" flag: ClientID "nb1" gives onb1 and gnb1IsLoaded. A
		// movable toolbar also installs igtbar_moveMe as the document's mousemove handler.
		protected virtual string RenderStartupJavaScript()
		{
			System.Text.StringBuilder sbJS = new System.Text.StringBuilder(128);
			if (null != mToolbar)
			{
				if (!mToolbar.IsOverriden)
				{
					mToolbar.IsOverriden = true;
				}

				string clientIdStr = ClientID;

				if (isInsideOfCallBack)
					sbJS.Append("\r\n<script type='text/javascript'>\r\n");
				else
				{
					// hide script from older browsers
					sbJS.Append("\r\n<script type=\"text/javascript\">\r\n<!--\r\n");
					sbJS.Append("\r\n");
				}

				sbJS.Append("\tvar o");
				sbJS.Append(clientIdStr);
				sbJS.Append("=new igwnb_initialize(");
				RenderInitScriptArguments(sbJS);
				sbJS.Append(");\r\n");
				sbJS.Append('\t');
				sbJS.Append('g');
				sbJS.Append(clientIdStr);
				sbJS.Append("IsLoaded=true;");
				sbJS.Append("\r\n");

				// handle movement on the client
				if (mToolbar.Movable)
				{
					sbJS.Append(string.Format("\tdocument.onmousemove=igtbar_moveMe;", mToolbar.ClientID));

					sbJS.Append("\r\n");
				}

				if (!isInsideOfCallBack)
				{
					sbJS.Append("\r\n// -->\r\n");
				}
				sbJS.Append("\r\n</script>\r\n");
			}
			return sbJS.ToString();
		}

		#region Section508Compliant Property

		/// <summary>
		/// Gets/Sets whether Section 508 accessibility is enabled for the control.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_WebNavBar_P_Section508Compliant"),
		DefaultValue(false)
		]
		public bool Section508Compliant
		{
			// Reads false, and ignores assignments, until the toolbar exists. Unlike the other
			// forwarding properties it does not create the toolbar.
			get
			{
				if (mToolbar == null)
					return false;

				return this.mToolbar.Section508Compliant;
			}
			set
			{
				if (mToolbar != null)
					this.mToolbar.Section508Compliant = value;
			}
		}

		#endregion

		// A button paired with an image slot (0 image, 1 hover, 2 selected, 3 disabled), compared
		// by value so that ArrayList.Contains and Remove find records created separately.
		private class DontResetRecord
		{
			public TBarButton Instance;
			public int Index;

			public DontResetRecord(TBarButton instance, int index)
			{
				Instance = instance;
				Index = index;
			}

			public override bool Equals(object other)
			{
				DontResetRecord record = other as DontResetRecord;
				return null != record && record.Instance == Instance && record.Index == Index;
			}

			/// <summary>
			/// Masks the button's hash to 28 bits and scales it by slot+1: hash 0x10000005 in slot
			/// 2 gives 5 × 3 = 15. Equal records therefore give equal hashes.
			/// </summary>
			public override int GetHashCode()
			{
				if (null != Instance)
				{
					return (Instance.GetHashCode() & 0x0FFFFFFF) * (1 + Index);
				}
				return Index;
			}
		}
	}
}
