/*
 * Serves the spell-check dialog as a server control. Outside design mode, CreateChildControls
 * first reads the posted text and options (RequestValues) into SpellOptions and the checker
 * engine. It then either builds the default layout of buttons, boxes and labels or binds the
 * controls of a Template by their fixed IDs. OnPreRender registers the stylesheet, hands the style
 * repository to the renderer, leaves that repository and registers the client scripts. Render runs
 * the check, gathers each misspelt word with its suggestions into BadWords, writes the markup and
 * appends the renderer's client-creation script. From OnInit until PreRender the control belongs
 * to a StyleRepository, and changes to Visible or view state add or remove that membership.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Collections;
using System.IO;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Drawing;
using System.Xml.Serialization;
using System.Reflection;

using Infragistics.WebUI.Shared;
using Infragistics.WebUI;
using Infragistics.WebUI.WebControls;
using Infragistics.WebUI.Design;
using Style = Infragistics.WebUI.Shared.Style;

namespace Infragistics.WebUI.WebSpellChecker
{
	/// <summary>
	/// The default child controls below exist from construction. With a Template,
	/// EnsureControlsExist may replace a field with the template's control of the same ID, so code
	/// that uses these fields should run after child controls are created.
	/// </summary>
	[DefaultProperty("Text")]
	[ToolboxData("<{0}:WebSpellCheckerDialog runat=server></{0}:WebSpellCheckerDialog>")]
   [ToolboxBitmap(typeof(System.Drawing.Bitmap))]
	[Designer("Infragistics.WebUI.WebSpellChecker.Design.WebSpellCheckerDialogDesigner,Pelvalio.WebUI.WebSpellChecker.v6.3.Design, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
   [UltraLicense("WebSpellCheckerDialog")]
   [LicenseProvider(typeof(UltraLicenseProvider))]
   [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
   [IntellisenseTargetNamespace("http://schemas.infragistics.com/ASPNET/WebControls/WebSpellChecker")]
	public class WebSpellCheckerDialog : WebPanelBase, INamingContainer, IProvideStyleSheet, IUltraLicensedComponent
   {
      internal const string JS_RootPath = null;
      /// <summary>
      /// Embedded resource name of the dialog script; RegisterClientScript passes it to the shared
      /// include helper as the include URL.
      /// </summary>
      internal const string JS_ResourcePath = "Infragistics.WebUI.WebSpellChecker.Js.ig_spellcheckerdialog.js";

      internal const string CSS_FileName = "";
      internal const string CSS_RootPath = "";
      
      /// <summary>
      /// Appended to JavaScriptDirectory when that directory is set, e.g. "/js/" gives
      /// "/js/ig_spellcheckerdialog.js"; it is also passed to the include helper as the script's
      /// file name.
      /// </summary>
      internal const string JS_FileName = "ig_spellcheckerdialog.js";
      /// <summary>
      /// Shared script written before the dialog script; its name is built from JavaScriptDirectory
      /// in the same way.
      /// </summary>
      internal const string JS_CommonFileName = "ig_shared.js";

      #region Member Data

      /// <summary>
      /// Obtained by license validation in the constructor, exposed through IUltraLicensedComponent
      /// and disposed in Dispose.
      /// </summary>
      private UltraLicense license;

      /// <summary>
      /// The dialog's own options, created on first use of SpellOptions and filled from the posted
      /// form by RequestValues.
      /// </summary>
      private SpellOptions spellOptions;

      /// <summary>
      /// Once true, the styleRepo property reads null and ignores assignments, while styleRepoRef
      /// can still hold the last repository until NotifyStyleRepositoryOfRender drops it.
      /// </summary>
      private bool styleRepoReleased;
      private StyleRepository styleRepoRef;
      /// <summary>
      /// Created on the first call of CheckForCssStyleSheet and reused afterwards.
      /// </summary>
      internal CSSParser cssParserObj;

      /// <summary>
      /// Default child controls. The constructor gives each its caption, ID and CSS class, and
      /// CreateDefaultStructure adds them to _wrapperDiv in display order.
      /// </summary>
      internal HtmlButton _ignoreAllButton = new HtmlButton();
      internal HtmlButton _ignoreButton = new HtmlButton();
      internal HtmlButton _changeButton = new HtmlButton();
      internal HtmlButton _changeAllButton = new HtmlButton();
      internal HtmlButton _finishButton = new HtmlButton();
      internal HtmlButton _addButton = new HtmlButton();
      internal HtmlGenericControl _changeToLabel = new HtmlGenericControl("span");
      internal HtmlGenericControl _suggestionsLabel = new HtmlGenericControl("span");
      internal HtmlInputText _changeToBox = new HtmlInputText();
      internal HtmlSelect _suggestionsBox = new HtmlSelect();
      internal HtmlGenericControl _documentTextPanel = new HtmlGenericControl("div");
      internal HtmlGenericControl _wrapperDiv = new HtmlGenericControl("div");

      /// <summary>
      /// These strings become the IDs of the default controls and are the names EnsureControlsExist
      /// searches for. A template control therefore replaces a default only if it uses the same ID;
      /// for example, a template button with ID "finishButton" is taken as the finish button.
      /// </summary>
      internal string addButtonId = "addButton";
      internal string ignoreButtonId = "ignoreButton";
      internal string ignoreAllButtonId = "ignoreAllButton";
      internal string changeButtonId = "changeButton";
      internal string changeAllButtonId = "changeAllButton";
      internal string finishButtonId = "finishButton";
      internal string changeToLabelId = "changeToLabel";
      internal string suggestionsLabelId = "suggestionsLabel";
      internal string changeToBoxId = "changeToBox";
      internal string documentTextPanelId = "documentTextPanel";
      internal string suggestionsBoxId = "suggestions";

      /// <summary>
      /// Created once by EnsureRenderer and reused for style strings, style initialization and the
      /// client-creation script.
      /// </summary>
      private WebSpellCheckerDialogRenderer renderer = null;

      #endregion Member Data

      private void updateUIText()
      {
      }

      #region Constructor

		/// <summary>
		/// Initializes a new <see cref="WebSpellCheckerDialog"/> instance
		/// </summary>
		public WebSpellCheckerDialog() : base()
		{
         // Captions are assigned as inner HTML, so any markup in the resource strings is rendered
         // as markup, not as text.
         _changeToLabel.InnerHtml = SR.GetString("WebSpellCheckerDialog_ChangeToLabel");
         _suggestionsLabel.InnerHtml = SR.GetString("WebSpellCheckerDialog_SuggestionsLabel");
         _addButton.InnerHtml = SR.GetString("WebSpellCheckerDialog_AddButton");
         _ignoreButton.InnerHtml = SR.GetString("WebSpellCheckerDialog_IgnoreButton");
         _ignoreAllButton.InnerHtml = SR.GetString("WebSpellCheckerDialog_IgnoreAllButton");
         _changeButton.InnerHtml = SR.GetString("WebSpellCheckerDialog_ChangeButton");
         _changeAllButton.InnerHtml = SR.GetString("WebSpellCheckerDialog_ChangeAllButton");
         _finishButton.InnerHtml = SR.GetString("WebSpellCheckerDialog_FinishButton");

         // A single-select list that shows six rows at a time.
         _suggestionsBox.Multiple = false;
         _suggestionsBox.Size = 6;
         _addButton.ID = addButtonId;
         _ignoreButton.ID = ignoreButtonId;
         _ignoreAllButton.ID = ignoreAllButtonId;
         _changeButton.ID = changeButtonId;
         _changeAllButton.ID = changeAllButtonId;
         _finishButton.ID = finishButtonId;
         _changeToLabel.ID = changeToLabelId;
         _suggestionsLabel.ID = suggestionsLabelId;
         _changeToBox.ID = changeToBoxId;
         _documentTextPanel.ID = documentTextPanelId;
         _suggestionsBox.ID = suggestionsBoxId;
         // Each part gets its own igspell_ class, and the buttons also share igspell_button, so
         // all buttons can be styled together or one at a time.
         _wrapperDiv.Attributes.Add("class", "igspell_Wrapper");
         _addButton.Attributes.Add("class", "igspell_button igspell_addButton");
         _changeButton.Attributes.Add("class", "igspell_button igspell_changeButton");
         _changeAllButton.Attributes.Add("class", "igspell_button igspell_changeAllButton");
         _ignoreButton.Attributes.Add("class", "igspell_button igspell_ignoreButton");
         _ignoreAllButton.Attributes.Add("class", "igspell_button igspell_ignoreAllButton");
         _finishButton.Attributes.Add("class", "igspell_button igspell_finishButton");
         _suggestionsBox.Attributes.Add("class", "igspell_suggestions");
         _suggestionsLabel.Attributes.Add("class", "igspell_label igspell_suggestionsLabel");
         _changeToLabel.Attributes.Add("class", "igspell_label igspell_changeToLabel");
         _changeToBox.Attributes.Add("class", "igspell_changeToBox");
         _documentTextPanel.Attributes.Add("class", "igspell_documentTextPanel");

         // Default size of 360 by 400. Values from page markup or view state are applied after
         // construction and override it.
         Width = 360;
         Height = 400;

			// LicenseManager.Validate throws a LicenseException when no valid license is found,
			// which makes construction fail. Otherwise the license is kept for
			// IUltraLicensedComponent and Dispose.
			license = LicenseManager.Validate(typeof( WebSpellCheckerDialog ), this) as UltraLicense;
		}

      // For the licensing interface
      UltraLicense IUltraLicensedComponent.License { get { return this.license; } }

      #endregion Constructor 

		#region Properties

		#region Behavior

		#region Private

      /// <summary>
      /// Internal, so page markup cannot set it. It is created on first read, never returns null
      /// and is filled from posted fields by RequestValues.
      /// </summary>
      internal SpellOptions SpellOptions
      {
         get
         {
            if (spellOptions == null)
               spellOptions = new SpellOptions();
            return spellOptions;
         }
      }

      string text;
      /// <summary>
      /// The getter never returns null, because a missing text reads as the literal "NULL". With
      /// AllowXML on, every read passes the stored text through SpellChecker.convertHtmlEntities
      /// while the field keeps the unconverted value. For that reason RequestValues reads the
      /// field, not the property, when it decodes the posted text.
      /// </summary>
      internal string Text
      {
         get
         {
            if(text == null)
               text = "NULL";

            if(this.SpellOptions.AllowXML)
               return SpellChecker.convertHtmlEntities(text);

            return text;
         }
         set
         {
            text = value;
         }
      }

      ArrayList badWords;
      /// <summary>
      /// Created on first read. GetBadWords appends to it, and the setter can put another list in
      /// its place.
      /// </summary>
      internal ArrayList BadWords
         {
         get
         {
            if(badWords == null)
               badWords = new ArrayList();

            return badWords;
         }
         set
         {
            badWords = value;
         }
      }

      string webSpellCheckerId = "";
      /// <summary>
      /// Set by RequestValues only when the form posts a non-empty WebSpellCheckerId; otherwise it
      /// keeps its earlier value.
      /// </summary>
      internal string WebSpellCheckerId
         {
         get
         {
            return webSpellCheckerId;
         }
         set
         {
            webSpellCheckerId = value;
         }
      }

      string textComponentId = null;
      /// <summary>
      /// RequestValues assigns the posted field as it is, so this is null when the form has no
      /// TextComponentId field.
      /// </summary>
      internal string TextComponentId
      {
         get
         {
            return textComponentId;
         }
         set
         {
            textComponentId = value;
         }
      }

      private UserDictionary userDictionary = null;
      /// <summary>
      /// When set and valid, RequestValues hands this dictionary to the engine after any posted
      /// user dictionary file, so it is the last one set on the engine.
      /// </summary>
      internal UserDictionary UserDictionary
      {
         get
         {
            return userDictionary;
         }
         set
         {
            userDictionary = value;
         }
      }

      private string userDictionaryFile = null;
      /// <summary>
      /// Holds the posted path, or "" when none was posted. Under ShowButton.NotSet,
      /// ResolveShowAddButton shows the add button at runtime only when this is non-empty.
      /// </summary>
      internal string UserDictionaryFile 
      {
         get
         {
            return userDictionaryFile;
         }
         set
         {
            userDictionaryFile = value;
         }
      }

      /// <summary>
      /// Stored in view state under "js" and null by default. In that case RegisterClientScript
      /// builds no file names from it.
      /// </summary>
      [LocalizedDescription("LD_WebSpellChecker_P_JavaScriptFileDirectory")]
      [DefaultValue(null)]
      [LocalizedCategory("LC_DirectoriesAndFiles")]
      public string JavaScriptDirectory
      {
         get
         {
            object o = ViewState["js"];
            return (o != null) ? (string)o : null;
         }
         set
         {
            ViewState["js"] = value;
         }
      }

      private bool hideUserDictionaryErrors = false;

      /// <summary>
      /// Created on first read as a SpellChecker. RequestValues configures whichever engine is in
      /// place, so a replacement engine must be set before child controls are created or it will
      /// miss the posted options.
      /// </summary>
      ICheckerEngine spellChecker = null;
      [DefaultValue(null), LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_WebSpellCheckerDialog_P_CheckerEngine"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
      internal ICheckerEngine CheckerEngine
      {
         get
         {
            if(spellChecker == null)
               spellChecker = new SpellChecker();
            return spellChecker;
         }
         set
         {
            spellChecker = value;
         }
      }

      #endregion Private

		#endregion Behavior

		#region Appearance

		#region Text

      /// <summary>
      /// Displayed texts with fixed English defaults. The DefaultValue attributes match these
      /// initial values, so texts left unchanged are not persisted to markup.
      /// </summary>
      private string _noErrorsText = "No Spelling Errors In Text.";

      [LocalizedCategory("LC_Appearance_Text"), NotifyParentProperty(true), LocalizedDescription("LD_WebSpellCheckerDialog_P_NoErrorsText")]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), DefaultValue("No Spelling Errors In Text.")]
      [PersistenceMode(PersistenceMode.Attribute)]
      public string NoErrorsText
      {
         get
         {
            return _noErrorsText;
         }
         set
         {
            _noErrorsText = value;
         }
      }


      private string _finishedText = "The Spelling Check Is Complete.";

      [LocalizedCategory("LC_Appearance_Text"), NotifyParentProperty(true), LocalizedDescription("LD_WebSpellCheckerDialog_P_FinishedText")]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), DefaultValue("The Spelling Check Is Complete.")]
      [PersistenceMode(PersistenceMode.Attribute)]
      public string FinishedText
      {
         get
         {
            return _finishedText;
         }
         set
         {
            _finishedText = value;
         }
      }

      private string _noSuggestionsText = "No Suggestions.";

      [LocalizedCategory("LC_Appearance_Text"), NotifyParentProperty(true), LocalizedDescription("LD_WebSpellCheckerDialog_P_NoSuggestionsText")]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), DefaultValue("No Suggestions.")]
      [PersistenceMode(PersistenceMode.Attribute)]
      public string NoSuggestionsText
      {
         get
         {
            return _noSuggestionsText;
         }
         set
         {
            _noSuggestionsText = value;
         }
      }

      #endregion //Text

      #region Layout

      /// <summary>
      /// NotSet leaves the choice to ResolveShowAddButton: the button shows in design mode or when
      /// a user dictionary file was posted.
      /// </summary>
      private ShowButton showAddButton = ShowButton.NotSet;

      [LocalizedCategory("LC_Appearance"), DefaultValue(ShowButton.NotSet), LocalizedDescription("LD_WebSpellCheckerDialog_P_ShowAddButton")]
         public ShowButton ShowAddButton
      {
         get
         {
            return showAddButton;
         }
         set
         {
            showAddButton = value;
         }
      }

      #region BadWordStyle

      #region CLR2

		/// <summary>
		/// Key of the style in subObjects and also the base of its default class name.
		/// </summary>
		private const string BadWordStyleId = "BadWordStyle";

      /// <summary>
      /// Created on the first access of BadWordStyle. ResetBadWordStyle and
      /// ShouldSerializeBadWordStyle read it without creating it.
      /// </summary>
      private System.Collections.Hashtable subObjects = null;

      [LocalizedCategory("LC_Appearance"), NotifyParentProperty(true), LocalizedDescription("LD_WebSpellCheckerDialog_P_BadWordStyle"), TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)), PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
      public Style BadWordStyle
      {
         get
         {
            if (subObjects == null) subObjects = new Hashtable();
            Style subObj = (Style)subObjects[BadWordStyleId];

            // On first read the style is created, given its default class and designer owner, and
            // stored, so later reads return the same instance.
            if (subObj == null) {
               subObj = new Style();
               this.InitializeStyle(BadWordStyleId, subObj);
               subObjects[BadWordStyleId] = subObj;
               // If view-state tracking has already begun, the new style starts tracking too, so
               // changes made to it from then on are saved in view state.
               if (this.IsTrackingViewState) ((IStateManager)subObj).TrackViewState();
            }

            return subObj;
         }
      }

      [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
      public void ResetBadWordStyle() 
      {
			// Only a style that already exists is reset, and then the designer is told. A style
			// that was never read stays uncreated.
			Style style = (subObjects == null ? null : subObjects[BadWordStyleId]) as Style;
			if (style != null) {
				style.Reset();
				this.UpdateDesigner(BadWordStyleId);
			}
      }

      [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		protected bool ShouldSerializeBadWordStyle() 
      {
			// An uncreated style has nothing to persist; otherwise Style.HasData decides.
			Style subObj = (Style)(subObjects == null ? null : subObjects[BadWordStyleId]);
         if (subObj == null) return false;
			return Infragistics.WebUI.Shared.Style.HasData(subObj);
      }

      #endregion //CLR2

      #endregion //BadWordStyle

      #endregion //Layout

		#endregion Appearance

		#region ControlChrome

      #region Overrides

      /// <summary>
      /// These inherited properties keep the base behavior and are only hidden from the property
      /// grid and from IntelliSense.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
      public override string ImageDirectory
      {
         get
         {
            return base.ImageDirectory;
         }
         set
         {
            base.ImageDirectory = value;
         }
      }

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

      [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
      public override string ToolTip
      {
         get
         {
            return base.ToolTip;
         }
         set
         {
            base.ToolTip = value;
         }
      }

      [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
      public override short TabIndex
      {
         get
         {
            return base.TabIndex;
         }
         set
         {
            base.TabIndex = value;
         }
      }

      [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
      public override bool Enabled
      {
         get
         {
            return base.Enabled;
         }
         set
         {
            base.Enabled = value;
         }
      }

      [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
      public override BrowserTarget BrowserTarget
      {
         get
         {
            return base.BrowserTarget;
         }
         set
         {
            base.BrowserTarget = value;
         }
      }

      [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
      public override string CssClass
      {
         get
         {
            return base.CssClass;
         }
         set
         {
            base.CssClass = value;
         }
      }

      #endregion //Overrides

      #region AppStyling

      #region CLR2

      /// <summary>
      /// Fixed values with setters that discard their input, so assigning these properties has no
      /// effect.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public Infragistics.WebUI.Shared.DefaultableBoolean EnableAppStyling
		{
			get { return Infragistics.WebUI.Shared.DefaultableBoolean.Default; }
			set { }
		}
      [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public string StylePrefix
      {
			get{ return String.Empty;}
			set{}
      }

      [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
      public string StyleSetName
      {
         get{ return String.Empty;}
			set{}
      }

      #endregion //CLR2

      #endregion //AppStyling


      #endregion //ControlChrome


		#endregion Properties

      #region WebSpellCheckerDialog Properties
      #region CSS (IProvideStyleSheet)

      [LocalizedDescription("LD_WebSpellCheckerDialog_P_StyleSheetFileName")]
      [DefaultValue("")]
      [LocalizedCategory("LC_DirectoriesAndFiles")]
      public string StyleSheetFileName
      {
         get
         {
            // Stored in view state under "css"; a missing entry reads as "".
            object o = ViewState["css"];
            return (o != null) ? (string)o : "";
         }
         set
         {
            // A changed name clears ParsedStyles, so styles parsed from the old sheet are not
            // reused. Setting the same value keeps them.
            if (value != this.StyleSheetFileName)
               this.ParsedStyles = null;
            ViewState["css"] = value;
         }
      }
      
      [EditorBrowsable(EditorBrowsableState.Never)]
      protected virtual bool ShouldSerializeStyleSheetFileName()
      {
            // The case-insensitive comparison with "" means any non-empty name is persisted.
            return 0 != String.Compare(StyleSheetFileName, "", true);
      }
      
      [EditorBrowsable(EditorBrowsableState.Never)]
      public void ResetStyleSheetFileName()
      {
            // Assigns through the setter, which also clears ParsedStyles when a name had been set,
            // and then refreshes the designer.
            StyleSheetFileName = "";
            this.UpdateDesigner("StyleSheetFileName");
      }
      
      
      [DefaultValue("")]
      [LocalizedCategory("LC_DirectoriesAndFiles")]
      [LocalizedDescription("LD_WebSpellCheckerDialog_P_StyleSheetFileDirectory")]
      public string StyleSheetDirectory
      {
         get
         {
            object o = ViewState["cssdir"];
            return (o != null) ? (string)o : "";
         }
         set
         {
            // Same rule as StyleSheetFileName: a changed directory drops ParsedStyles.
            if (value != this.StyleSheetDirectory)
               this.ParsedStyles = null;
            ViewState["cssdir"] = value;
         }
      }
      
      [EditorBrowsable(EditorBrowsableState.Never)]
      protected virtual bool ShouldSerializeStyleSheetDirectory()
      {
            return 0 != String.Compare(StyleSheetDirectory, "", true);
      }
      
      [EditorBrowsable(EditorBrowsableState.Never)]
      public void ResetStyleSheetDirectory()
      {
            StyleSheetDirectory = "";
            this.UpdateDesigner("StyleSheetDirectory");
      }
      
      [EditorBrowsable(EditorBrowsableState.Never)]
      protected virtual string GetResourceCss(string cssStyleSheetName)
      {
            // An empty name, or the built-in sheet's own resource name, yields the built-in
            // sheet's resource name. Any other name yields null; for example, "site.css" gives
            // null.
            if (0 < cssStyleSheetName.Length &&
                 ! string.Equals("Infragistics.WebUI.WebSpellChecker.ResCss.ig_spellcheckerdialog.css", cssStyleSheetName))
            {
                  return null;
            }
            else
            {
                  return "Infragistics.WebUI.WebSpellChecker.ResCss.ig_spellcheckerdialog.css";
            }
      }
      #endregion
      #region CSS (CLR2)

		[EditorBrowsable(EditorBrowsableState.Never)]
		public string GetResourceCssInternal(string cssStyleSheetName)
		{
            // Public pass-through to the protected virtual lookup, so callers get a derived
            // class's override.
            return GetResourceCss(cssStyleSheetName);
		}
      #endregion

 
		#endregion WebSpellCheckerDialog Properties

		#region Public Methods

		#region CSS (IProvideStyleSheet)

      
      [EditorBrowsable(EditorBrowsableState.Never)]
      public string GetStyleString(Style style)
      {
         // Ensures the renderer first, because this may be called before OnPreRender creates it.
         this.EnsureRenderer();
         return renderer.GetStyleString(style);
      }
		#endregion

      public override void Dispose()
      {
         // The license is disposed and then cleared, so a second Dispose skips it.
         if (license != null)
            license.Dispose();
         license = null;
         base.Dispose();
      }

      #endregion Public Methods

		#region Internal Methods

		protected void EnsureRenderer() {
			// Created lazily, so every caller shares one renderer per control.
			if ( null == this.renderer )
				this.renderer = new WebSpellCheckerDialogRenderer(this);
		}

      #endregion Internal Methods

      #region Protected

      #region OnPreRender

      protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);

			// Register stylesheet
			RegisterStyleSheet();

			// Ensure renderer is created
			this.EnsureRenderer();

			// Styles returns the repository, or null if it was already released. This is the last
			// use of the repository before the control leaves it below.
			this.renderer.InitializeStyles(this.Styles);

         // Leaves the repository at PreRender. Assigning null through the setter marks it
         // released, so styleRepo reads null from then on, while styleRepoRef keeps the reference
         // until render.
         if (styleRepo != null)
         {
            styleRepo.UnregisterControl(this, true);
            styleRepo = null;
         }
			// Register client-side script
         this.RegisterClientScript();

			// The renderer was already created above, so this call changes nothing.
			this.EnsureRenderer();
		}

      /// <summary>
      /// Registers the style sheet
      /// </summary>
      internal string RegisterStyleSheet()
      {
            // this will be set to true by our default style sheet resolution logic
            bool styleSheetIsFromResource = false;

            // get the stylesheet settings
            string cssUrl = this.StyleSheetDirectory + this.StyleSheetFileName;

            // With neither a directory nor a file name, the built-in sheet is used through its web
            // resource URL and is later written inline.
            if (cssUrl == null || cssUrl.Length == 0)
            {
                  styleSheetIsFromResource = true;

                  // Get the default one from the embedded resources
                  cssUrl = this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "Infragistics.WebUI.WebSpellChecker.ResCss.ig_spellcheckerdialog.css");
            } 
            
            System.Web.UI.Page parentPage = this.Page;

            // The URL is split at "/" into a path and a last-part file name, and the path is
            // resolved by the shared helper. For "styles/dialog.css" the name is "dialog.css" and
            // "styles/" is resolved. Replace removes every occurrence of the name, not only the
            // last one.
            if (cssUrl != null && cssUrl.Length > 0) 
			{
               // expand virtual path to full path
               string[] cssDirSplit = cssUrl.Split('/');
               if (cssDirSplit.Length == 0)
                  cssDirSplit = cssUrl.Split('\\');
               string cssName = cssDirSplit[cssDirSplit.Length - 1];
               string cssPath = cssUrl.Replace(cssName, "");
					cssUrl = Shared.Util.ClientScript.ResolveCSSDirectory(cssPath, this) + cssName;
 			}

            if (cssUrl != null && cssUrl.Length > 0)
            {
                  // The built-in sheet is read from the assembly's embedded resource. Its three
                  // image placeholders are replaced with the web resource URLs of the bundled
                  // images, and the sheet is then written as an inline style block under a fixed
                  // key, so several dialogs on one page register it once.
                  if (styleSheetIsFromResource)
                  {
                        // read the stylesheet from the resource
                        System.IO.Stream stream = this.GetType().Assembly.GetManifestResourceStream( "Infragistics.WebUI.WebSpellChecker.ResCss.ig_spellcheckerdialog.css" );
                        // The reader is closed after the full read; closing a StreamReader also
                        // closes the underlying stream.
                        System.IO.StreamReader reader = new System.IO.StreamReader(stream);
                        string theCss = reader.ReadToEnd();
                        reader.Close();

						theCss = theCss.Replace( "WRAPPER_CSS_URL", this.Page.ClientScript.GetWebResourceUrl( this.GetType(), "Infragistics.WebUI.WebSpellChecker.Images.page_bg.jpg" ) );
						theCss = theCss.Replace( "BUTTON_CSS_URL", this.Page.ClientScript.GetWebResourceUrl( this.GetType(), "Infragistics.WebUI.WebSpellChecker.Images.button_bg.jpg" ) );
						theCss = theCss.Replace( "BUTTON_HOVER_CSS_URL", this.Page.ClientScript.GetWebResourceUrl( this.GetType(), "Infragistics.WebUI.WebSpellChecker.Images.button_hover.jpg" ) );
												
						// We don't want this link being touched by the style repository
						this.Page.RegisterClientScriptBlock("WebSpellCheckerDialog_CSS_LINK", "<style type='text/css'>" + theCss + "</style>");
                  }

                  else
                  {
                        // Write link element
                        cssUrl = string.Format("<link href='{0}' type='text/css' rel='stylesheet' />", cssUrl);
      
                        // A repository reference that is still held collects the link markup;
                        // otherwise the page registration is used.
                        if (null != styleRepoRef)
                              styleRepoRef.AddInclusion(cssUrl);    
                        else
                              parentPage.ClientScript.RegisterClientScriptInclude(GetType().Name, cssUrl);
                  }
            }

            // Returns the resolved URL of the built-in sheet or, for a custom sheet, the link
            // markup. OnPreRender ignores this value.
            return cssUrl;
      }

      /// <summary>
      /// Registers the client script
      /// </summary>
      internal string RegisterClientScript()
      {
			string includeUrl = "";

				// The embedded dialog script's resource name is passed to the shared helper as the
				// include URL.
				includeUrl = JS_ResourcePath;

      		System.Text.StringBuilder strm = new System.Text.StringBuilder( 500 );
			strm.Append(@"<script src='");
			string fileName = "";
			// A file name is built only when JavaScriptDirectory is set, e.g. "/js/" gives
			// "/js/ig_shared.js".
			if(this.JavaScriptDirectory != null && JavaScriptDirectory.Length > 0) fileName = JavaScriptDirectory + JS_CommonFileName;
			strm.Append(Shared.Util.ClientScript.RegisterCommonScriptResource(this.Page, fileName));
			strm.Append(@"' type='text/javascript'></script> <script src='");

			fileName = "";
			if(this.JavaScriptDirectory != null && JavaScriptDirectory.Length > 0) fileName = JavaScriptDirectory + JS_FileName;
			string scriptUrl = Shared.Util.ClientScript.ResolveAndRegisterClientScriptInclude("",includeUrl, fileName,JS_FileName, this, GetType().Name, typeof(WebSpellCheckerDialog) );

			strm.Append(scriptUrl);
			strm.Append(@"' type='text/javascript'></script>");

			// OnPreRender discards the returned markup of the two script tags.
			return strm.ToString();
      }

      #endregion //OnPreRender

      #region Render

      protected override void Render(HtmlTextWriter writer)
      {
         // Children are created first, which at runtime also reads the posted values.
         this.EnsureChildControls();
         if (!this.IsDesignMode)
         {
            this.NotifyStyleRepositoryOfRender();
            this.EnsureRenderer();
            // The check runs here, before the markup and the client-creation script are written,
            // and it appends to BadWords on each call of Render.
            this.GetBadWords();
            base.Render(writer);
            // The client object is created by script written directly after the control's own
            // markup.
            writer.Write(this.renderer.RenderControlCreateString("WebSpellCheckerDialog"));
         }
         else
            base.Render(writer);

         // Runs after writing. With a template, or at runtime, it points the fields at the
         // controls found by ID and adds any missing defaults.
         if (this.Template != null || !this.IsDesignMode)
            this.EnsureControlsExist();
      }

      #endregion //Render

      #region CreateChildControls

      /// <summary>
      /// The add order is the order in which the parts are written inside the wrapper div. The add
      /// button's visibility is resolved as soon as the button is added.
      /// </summary>
      private void CreateDefaultStructure()
      {
         _wrapperDiv.Controls.Add(this._documentTextPanel);
         _wrapperDiv.Controls.Add(this._changeToLabel);
         _wrapperDiv.Controls.Add(this._changeToBox);
         _wrapperDiv.Controls.Add(this._suggestionsBox);
         _wrapperDiv.Controls.Add(this._suggestionsLabel);
         _wrapperDiv.Controls.Add(this._ignoreButton);
         _wrapperDiv.Controls.Add(this._ignoreAllButton);
         _wrapperDiv.Controls.Add(this._addButton);
         ResolveShowAddButton(this._addButton);
         _wrapperDiv.Controls.Add(this._changeButton);
         _wrapperDiv.Controls.Add(this._changeAllButton);
         _wrapperDiv.Controls.Add(this._finishButton);
         this.Controls.Add(this._wrapperDiv);
      }

      /// <summary>
      /// For each required part, a template control with the expected ID replaces the default
      /// field, and a missing one is filled by adding the default. If a found control is of another
      /// type, the cast throws. The two labels are only picked up, never added, and the add button
      /// is added only when ResolveShowAddButton allows it.
      /// </summary>
      private void EnsureControlsExist()
      {
         Control c;
         if ((c = this.FindControl(this.changeAllButtonId)) == null)
            this.Controls.Add(this._changeAllButton);
         else
            this._changeAllButton = (HtmlButton)c;
         if ((c = this.FindControl(this.changeButtonId)) == null)
            this.Controls.Add(this._changeButton);
         else
            this._changeButton = (HtmlButton)c;
         if ((c = this.FindControl(this.changeToBoxId)) == null)
            this.Controls.Add(this._changeToBox);
         else
            this._changeToBox = (HtmlInputText)c;
         if ((c = this.FindControl(this.documentTextPanelId)) == null)
            this.Controls.Add(this._documentTextPanel);
         else
            this._documentTextPanel = (HtmlGenericControl)c;
         if ((c = this.FindControl(this.ignoreButtonId)) == null)
            this.Controls.Add(this._ignoreButton);
         else
            this._ignoreButton = (HtmlButton)c;
         if ((c = this.FindControl(this.ignoreAllButtonId)) == null)
            this.Controls.Add(this._ignoreAllButton);
         else
            this._ignoreAllButton = (HtmlButton)c;
         if ((c = this.FindControl(this.suggestionsBoxId)) == null)
            this.Controls.Add(this._suggestionsBox);
         else
            this._suggestionsBox = (HtmlSelect)c;
         if ((c = this.FindControl(this.finishButtonId)) == null)
            this.Controls.Add(this._finishButton);
         else
            this._finishButton = (HtmlButton)c;
         if ((c = this.FindControl(this.changeToLabelId)) != null)
            this._changeToLabel = (HtmlGenericControl)c;
         if ((c = this.FindControl(this.suggestionsLabelId)) != null)
            this._suggestionsLabel = (HtmlGenericControl)c;
         // A template add button is always kept; only its visibility styles change.
         if ((c = this.FindControl(this.addButtonId)) != null)
         {
            ResolveShowAddButton((HtmlButton)c);
         }
         else
         {
            if (this.ResolveShowAddButton())
               this.Controls.Add(this._addButton);
         }
      }

      /// <summary>
      /// Makes c the add button and sets its CSS. Hidden keeps the button's space but hides it,
      /// None removes it from the layout, and NotSet with no reason to show sets both. When the
      /// button is shown, both properties are cleared.
      /// </summary>
      internal void ResolveShowAddButton( HtmlButton c)
      {
         this._addButton = c;
         if (!this.ResolveShowAddButton())
         {
            if (this.ShowAddButton == ShowButton.Hidden)
               c.Style.Add("visibility", "hidden");
            else if (this.ShowAddButton == ShowButton.None)
               c.Style.Add("display", "none");

            else
            {
               c.Style.Add("display", "none");
               c.Style.Add("visibility", "hidden");
            }
         }
         else
         {
            c.Style.Add("visibility", "");
            c.Style.Add("display", "");
         }
      }

      /// <summary>
      /// None and Hidden always hide the button and Visible always shows it. NotSet shows it only
      /// in design mode or when a user dictionary file was posted; for example, NotSet with
      /// UserDictionaryFile "words.dic" shows it.
      /// </summary>
      internal bool ResolveShowAddButton()
      {
         if (this.ShowAddButton == ShowButton.None || this.ShowAddButton == ShowButton.Hidden)
            return false;
         else if (this.ShowAddButton == ShowButton.Visible)
            return true;
         else if (this.IsDesignMode || (this.userDictionaryFile != null && this.userDictionaryFile.Length > 0))
            return true;
         else
            return false;
      }

      protected override void CreateChildControls()
      {
         // Posted values are read first, so the add-button resolution below already sees the
         // posted user dictionary file.
         if (!this.IsDesignMode)
            this.RequestValues();
         if (this.Template == null)
            this.CreateDefaultStructure();
         else
            this.EnsureControlsExist();
         base.CreateChildControls();
      }

      private void RequestValues()
      {
         // Each option follows one pattern: a posted field overrides SpellOptions, and the
         // resulting value, posted or not, is pushed to the engine. SuggestionsMethod is parsed
         // ignoring case, and an unknown name makes Enum.Parse throw.
         if (this.Page.Request.Form.Get("SuggestionsMethod") != null)
            this.SpellOptions.SuggestionsMethod = (SuggestionsMethod)Enum.Parse(typeof(SuggestionsMethod), this.Page.Request.Form.Get("SuggestionsMethod"), true);
         this.CheckerEngine.SetSuggestionsMethod(this.SpellOptions.SuggestionsMethod);

         if (this.Page.Request.Form.Get("AllowCapitalizedWords") != null)
            this.SpellOptions.PerformanceOptions.AllowCapitalizedWords = this.Page.Request.Form.Get("AllowCapitalizedWords").ToLower().Equals("true");
         this.CheckerEngine.SetAllowCapitalizedWords(this.SpellOptions.PerformanceOptions.AllowCapitalizedWords);

         if (this.Page.Request.Form.Get("AllowXML") != null)
            this.SpellOptions.AllowXML = this.Page.Request.Form.Get("AllowXML").ToLower().Equals("true");
         this.CheckerEngine.AllowXML = this.SpellOptions.AllowXML;

         if (this.Page.Request.Form.Get("CheckHyphenatedText") != null)
            this.SpellOptions.CheckHyphenatedText = this.Page.Request.Form.Get("CheckHyphenatedText").ToLower().Equals("true");
         this.CheckerEngine.CheckHyphenatedText = this.SpellOptions.CheckHyphenatedText;

         // An empty LanguageParser field is ignored. Unlike SuggestionsMethod, this parse is
         // case-sensitive, and a name that is not in LanguageType throws.
         if (this.Page.Request.Form.Get("LanguageParser") != null && !this.Page.Request.Form.Get("LanguageParser").Equals(""))
            this.SpellOptions.LanguageParser = (LanguageType)Enum.Parse(LanguageType.English.GetType(), this.Page.Request.Form.Get("LanguageParser"));
         this.CheckerEngine.LanguageParser = this.SpellOptions.LanguageParser;

         // int.Parse throws on a non-numeric field. The range reaches the engine only when it is
         // above 1, so 0 or 1 leaves the engine's own setting in place.
         if (this.Page.Request.Form.Get("ConsiderationRange") != null)
            this.SpellOptions.PerformanceOptions.ConsiderationRange = int.Parse(this.Page.Request.Form.Get("ConsiderationRange"));
         if (this.SpellOptions.PerformanceOptions.ConsiderationRange > 1)
            this.CheckerEngine.SetConsiderationRange(this.SpellOptions.PerformanceOptions.ConsiderationRange);

         if (this.Page.Request.Form.Get("SeparateHyphenWords") != null)
            this.SpellOptions.SeparateHyphenWords = this.Page.Request.Form.Get("SeparateHyphenWords").ToLower().Equals("true");
         this.CheckerEngine.SetSeparateHyphenWords(this.SpellOptions.SeparateHyphenWords);

         if (this.Page.Request.Form.Get("SuggestSplitWords") != null)
            this.SpellOptions.PerformanceOptions.SuggestSplitWords = this.Page.Request.Form.Get("SuggestSplitWords").ToLower().Equals("true");
         this.CheckerEngine.SuggestSplitWords = this.SpellOptions.PerformanceOptions.SuggestSplitWords;

         if (this.Page.Request.Form.Get("CheckCompoundWords") != null)
            this.SpellOptions.PerformanceOptions.CheckCompoundWords = this.Page.Request.Form.Get("CheckCompoundWords").ToLower().Equals("true");
         this.CheckerEngine.CheckCompoundWords = this.SpellOptions.PerformanceOptions.CheckCompoundWords;

         if (this.Page.Request.Form.Get("AllowWordsWithDigits") != null)
            this.SpellOptions.AllowWordsWithDigits = this.Page.Request.Form.Get("AllowWordsWithDigits").ToLower().Equals("true");
         this.CheckerEngine.AllowWordsWithDigits = this.SpellOptions.AllowWordsWithDigits;

         if (this.Page.Request.Form.Get("AllowMixedCase") != null)
            this.SpellOptions.AllowMixedCase = this.Page.Request.Form.Get("AllowMixedCase").ToLower().Equals("true");
         this.CheckerEngine.AllowMixedCase = this.SpellOptions.AllowMixedCase;

         if (this.Page.Request.Form.Get("AllowCaseInsensitiveSuggestions") != null)
            this.SpellOptions.AllowCaseInsensitiveSuggestions = this.Page.Request.Form.Get("AllowCaseInsensitiveSuggestions").ToLower().Equals("true");
         this.CheckerEngine.AllowCaseInsensitiveSuggestions = this.SpellOptions.AllowCaseInsensitiveSuggestions;

         if (this.Page.Request.Form.Get("IncludeUserDictionaryInSuggestions") != null)
            this.SpellOptions.IncludeUserDictionaryInSuggestions = this.Page.Request.Form.Get("IncludeUserDictionaryInSuggestions").ToLower().Equals("true");
         this.CheckerEngine.SetIncludeUserDictionaryInSuggestions(this.SpellOptions.IncludeUserDictionaryInSuggestions);

         // Unlike ConsiderationRange, the threshold is passed on whatever its value.
         if (this.Page.Request.Form.Get("SplitWordThreshold") != null)
            this.SpellOptions.PerformanceOptions.SplitWordThreshold = int.Parse(this.Page.Request.Form.Get("SplitWordThreshold"));
         this.CheckerEngine.SplitWordThreshold = this.SpellOptions.PerformanceOptions.SplitWordThreshold;


         // The posted text goes through the setter three times: first raw, then URL-decoded with
         // the system default encoding and trimmed, then with "%252B" turned into "%2B". A missing
         // field decodes the literal "NULL", and "Helo%20wrld%20" becomes "Helo wrld".
         this.Text = this.Page.Request.Form.Get("textToCheck");
         this.Text = HttpUtility.UrlDecode(this.text ?? "NULL", System.Text.Encoding.Default).Trim();
         this.Text = this.text.Replace("%252B", "%2B");



         // A missing field becomes "", which skips the file below and, under ShowButton.NotSet,
         // hides the add button.
         this.UserDictionaryFile = this.Page.Request.Form.Get("UserDictionaryFile");
         if(this.userDictionaryFile == null)
            userDictionaryFile = "";
         if(!this.UserDictionaryFile.Equals(""))
         {
            // The posted file is a virtual path, taken only where it maps inside the site.
            string userFile = null;
            // The virtual path is mapped to a full physical path. An HttpException from MapPath
            // leaves userFile null, so the file goes unused.
            try { userFile = System.IO.Path.GetFullPath(this.Page.MapPath(this.UserDictionaryFile)); }
            catch (HttpException) { }
            // The file is used only when its full path starts with the full path of the site root,
            // compared ordinally, so a path that resolves above the root is skipped.
            if (userFile != null && userFile.StartsWith(System.IO.Path.GetFullPath(this.Page.MapPath("~/")), StringComparison.Ordinal))
               this.CheckerEngine.SetUserDictionary(userFile);
         }

         if(this.UserDictionary != null && this.UserDictionary.IsValid())
            this.CheckerEngine.SetUserDictionary(this.UserDictionary);

         // WebSpellCheckerId keeps its previous value unless a non-empty one is posted.
         if(this.Page.Request.Form.Get("WebSpellCheckerId")!= null && 
            !this.Page.Request.Form.Get("WebSpellCheckerId").Equals(""))
            this.webSpellCheckerId = this.Page.Request.Form.Get("WebSpellCheckerId");

         this.TextComponentId = this.Page.Request.Form.Get("TextComponentId");

         // A missing Dictionary field clears userDictionaryFile, and an empty one changes nothing.
         // Otherwise the engine gets a DictFile built from the last path segment, e.g.
         // "dicts/en.dic" gives "en.dic".
         string DictFile = this.Page.Request.Form.Get("Dictionary");
         if(DictFile == null)
            this.userDictionaryFile = "";
         else
         if(!DictFile.Equals(""))
            // Only the file name is taken, so the dictionary comes from the dictionary directory.
            this.CheckerEngine.DictFile = new DictFile(System.IO.Path.GetFileName(DictFile));
      }

      private void GetBadWords()
      {
         // Check is given the Text property, so the AllowXML conversion applies. Each bad word
         // returned by NextBadWord receives its suggestions from FindSuggestions before the next
         // call, and a null result ends the loop.
         this.CheckerEngine.Check(this.Text);
         BadWord word = null;
         while ((word = this.CheckerEngine.NextBadWord()) != null)
         {
            word.Suggestions = this.CheckerEngine.FindSuggestions();
            this.BadWords.Add(word);
         }
      }

      #endregion //CreateChildControls

      #endregion Protected

      #region CSS-specific

      #region StyleRepository-related
      /// <summary>
		/// Gets/sets the StyleRepository for this control.	
		/// </summary>
		private StyleRepository styleRepo {
			// Reads null once the repository is released, even while styleRepoRef still holds it.
			get { return this.styleRepoReleased ? null : this.styleRepoRef; }
			set {
				if (this.styleRepoReleased)
					return;

				// The value should always be an actual reference, never null.  It will be null
				// when the reference is popped, so ignore that.  This check is more defensive
				// than a correctness issue because once the repo is released, never load it
				// from there.  But let's be defensive and not count on that.

				if (null != value)
					this.styleRepoRef = value;
				else
					this.styleRepoReleased = true;
			}
		}

		/// <summary>
		/// The released flag is set and then restored, so the only lasting effect is that a
		/// released repository's kept reference is dropped here, at render time.
		/// </summary>
		private void NotifyStyleRepositoryOfRender() 
		{
			// Pop the StyleRepository no matter what.  This ensures that if 
			// the control disappears, the repo doesn't see it.

			bool releaseRepo = this.styleRepoReleased;
			this.styleRepoReleased = false;

			// However, only participate in style sheet writing repository at render time
			this.styleRepoReleased = releaseRepo;
			if (releaseRepo)
				styleRepoRef = null;
		}

		/// <summary>
		/// Handles <see cref="E:Control.OnInit"/> logic for this control
		/// </summary>
		/// <param name="e"></param>
		protected override void OnInit(EventArgs e)
		{
			// In design mode the released flag is cleared, so a repository can be acquired again.
			if (IsDesignMode)
				styleRepoReleased = false;


			// acquire the style repository; 
			if (null == styleRepo)
				// acquire or register new style repository when the control is created
				styleRepo = StyleRepository.Create();

			// Registration happens before base.OnInit, so the control is a member of the
			// repository from its own initialization on.
			styleRepo.RegisterControl(this);

			base.OnInit(e);
		}

		/// <summary>
		/// Gets or sets whether the control is visible.  Outside design time, changing it
		/// also registers or unregisters the control with its StyleRepository.
		/// </summary>
		public override bool Visible {
			get { return base.Visible; }
			set {

				// Only real changes act. At runtime, becoming visible joins a repository and
				// becoming hidden leaves it, before the base value changes.
				if (Visible != value)
				{
					if (!IsDesignMode)
						SetRepositoryMembership(value);

					base.Visible = value;
				}
			}
		}

		protected override void LoadViewState(object savedState) {
			base.LoadViewState(savedState);

			bool visible = Visible;
			if (!visible)
			{
				// We must unregister if View State told us we are supposed to be invisible
				SetRepositoryMembership(visible);
			}
		}


		/// <summary>
		/// Joining acquires a repository through StyleRepository.Create and registers the control.
		/// Leaving unregisters with false, unlike the true that OnPreRender passes, and assigns
		/// null, which marks the repository released.
		/// </summary>
		void SetRepositoryMembership(bool participateInRepository)
		{
			if (participateInRepository)
			{
				styleRepo = StyleRepository.Create();
				styleRepo.RegisterControl(this);
			}
			else
			{
				// then unregister
				if (styleRepo != null)
				{
					styleRepo.UnregisterControl(this, false);
					styleRepo = null;
				}
			}
		}
      #endregion
		#region Style-related

		#region Style Helpers
		
		/// <summary>
		/// Initializes the specified style
		/// </summary>
		/// <param name="StylePropertyId">Identifier for the style (i.e.: "XXXStyle" )</param>
		/// <param name="styleRef">The style to initialize</param>
		protected void InitializeStyle(string StylePropertyId, Style styleRef)
		{
         // The default class is "igspell_" plus the ID with every "Style" removed, e.g.
         // "BadWordStyle" gives "igspell_BadWord". The same ID is given to the style as its
         // designer owner key.
         base.SetInternalDefaultClassName(styleRef, "igspell_" + StylePropertyId.Replace("Style", string.Empty));
			styleRef.SetDesignerOwner(this, StylePropertyId);
		}

		/// <summary>
		/// Allows the internal class name assigned to this style to be obtained
		/// </summary>
		/// <param name="style">Style whose internal class is to be obtained</param>
		/// <returns>The internal class name assigned to this style</returns>
		internal string GetInternalClass(Style style) { return base.GetInternalClassName(style); }

		/// <summary>
		/// Allows the default class name assigned to this style to be obtained
		/// </summary>
		/// <param name="style">Style whose default type class is to be obtained</param>
		/// <returns>The default class name assigned to this style</returns>
		internal string GetInternalClassDefault(Style style) { return base.GetInternalDefaultClassName(style); }

		#endregion
		#region Manage styles
		/// <summary>
		/// Gets the <see cref="StyleRepository"/> associated with this instance of this control,
		/// or null once it has been released.
		/// </summary>
		internal Infragistics.WebUI.Shared.StyleRepository Styles {
			// Null once the repository has been released, as OnPreRender does after handing it to
			// the renderer.
			get { return styleRepo; }
		}
		#endregion
		#endregion
		#region ParsedStyles -related

		/// <summary>
		/// The parsed styles.
		/// </summary>
		Infragistics.WebUI.Shared.ParsedStyleCollection parsedStyles = null;

		/// <summary>
		/// Gets or sets a ParsedStyleCollection object used by the CSS style sheet parsing logic.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable( EditorBrowsableState.Never)]
		public Infragistics.WebUI.Shared.ParsedStyleCollection ParsedStyles
		{
			// Cleared whenever StyleSheetFileName or StyleSheetDirectory is set to a different
			// value.
			get
			{
				return parsedStyles;
			}
			set
			{
				parsedStyles = value;
			}
		}

      #endregion

      #region Render

      private void InitializeCssParserObj()
      {
         // The parser is created once and kept in cssParserObj for later calls.
         if( null == cssParserObj )
         {
            cssParserObj = new Infragistics.WebUI.Shared.CSSParser();
         }
      }

      [EditorBrowsable(EditorBrowsableState.Never)]
		public void CheckForCssStyleSheet()
		{
            InitializeCssParserObj();
            // A CannotParseCssException is swallowed so that it does not reach the caller; any
            // other exception passes through.
            try
            {
				cssParserObj.CheckForCssStyleSheet( this, this.Site, false );
            }
            catch(Infragistics.WebUI.Shared.CSSParser.CannotParseCssException)
            {}
		}
      #endregion
      #endregion //CSS-specific 
	}
}
