/*
 * Drives the preset part of the designer form. It lists preset files from a chosen folder in a
 * tree, enables applying and previewing once a node is selected, and opens dialogs to save
 * presets, pick the folder and set preferences. The static helpers handle a preset's stylesheet.
 * CheckForCSSLink reads the saved prompt choices from isolated storage and may ask the user. It
 * may copy the stylesheet and its images from the install directory found in the registry into the
 * project folder found through EnvDTE, and it then adds a link element to the page's design-time
 * HTML. The EnvDTE and mshtml calls go through reflection over assemblies loaded by partial name.
 */
#region Using directives

using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using System.CodeDom;
using System.CodeDom.Compiler;
using Microsoft.VisualBasic;
using Microsoft.CSharp;
using System.ComponentModel.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.Design;
using System.Reflection;
using Microsoft.Win32;
using System.Globalization;

using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;

using Infragistics.WebUI.Util;
using Infragistics.WebUI.Util.Serialization;

#endregion Using directives

namespace Infragistics.WebUI.Design
{
	public partial class DesignerBaseForm : System.Windows.Forms.Form
	{

		#region Node Type ...
		
		/// <summary>
		/// NodeType used for collection items
		/// </summary>
		protected internal enum NodeType
		{
			/// <summary>
			/// Kinds of tree node that the form distinguishes; NodeInfo carries one of these
			/// together with its data.
			/// </summary>
			PropertyGrid,
			BasicSettings,
			Presets,
			ManagePresets,
			AllObjects,
			Root,
			PropertyInfo,
			Invalid
		}

		
		/// <summary>
		/// NodeInfo type for collection items
		/// </summary>
		protected internal class NodeInfo
		{
			/// <summary>
			/// Pairs a node kind with its payload. The field defaults are BasicSettings and null,
			/// but the only constructor shown sets both fields.
			/// </summary>
			private NodeType nodeType = NodeType.BasicSettings;
			private object nodeData = null;

			protected internal NodeInfo( NodeType nodeType, object nodeData )
			{
				this.nodeType = nodeType;
				this.nodeData = nodeData;
			}

			/// <summary>
			/// Gets or sets the data associated with the tree node
			/// </summary>
			internal object NodeData
			{
				get 
				{
					return this.nodeData;
				}
				set
				{
					this.nodeData = value;
				}
			}

			/// <summary>
			/// Gets or sets the type of the node
			/// </summary>
			internal NodeType NodeType
			{
				get 
				{
					return this.nodeType;
				}
				set
				{
					this.nodeType = value;
				}
			}
		}

		#endregion Node Type

		#region Tab Page Keys

		/// <summary>
		/// Keys of the tab pages. Some are single letters and others are words, so lookups by key
		/// must use these exact strings.
		/// </summary>
		protected static readonly string TABPAGE_BASICSETTINGS = "A";
		protected static readonly string TABPAGE_PROPERTYGRID = "B";
		protected static readonly string TABPAGE_ALLOBJECTS = "ALLOBJECTS";
		protected static readonly string TABPAGE_PRESETS = "C";
		protected static readonly string TABPAGE_MANAGEPRESETS = "D";
		protected static readonly string TABPAGE_LOOKPRESETS = "Look";
		protected static readonly string TABPAGE_BEHAVIORPRESETS = "Behavior";
		protected static readonly string TABPAGE_ALLPRESETS = "All";

		#endregion Tab Page Keys

		#region Presets Accesors ...
		/// <summary>
		/// Returns the preset behind the selected preset node, or null when nothing is selected.
		/// </summary>
		private Infragistics.WebUI.Util.Serialization.PresetInfo GetPreset()
		{
			// Only the first selected node counts, and a node whose Tag is not a PresetInfo also
			// gives null through the as cast.
			if ( this.treePresets.SelectedNodes.Count > 0 )
				return this.treePresets.SelectedNodes[0].Tag as Infragistics.WebUI.Util.Serialization.PresetInfo;

			return null;
		}

		#endregion  Presets Accesors ...
				
		#region Public Methods
		#region Presets

        private string PresetDirectory
        {
            get
            {
                // Without a designed control there is no type to look up, so callers get empty
                // text instead of a path.
                if ( this.controlBeingDesigned == null )
                    return string.Empty;

                if ( this.presetDirectory != null && this.presetDirectory.Length > 0 )
                    return this.presetDirectory;

                // The folder is looked up by the designed control's short type name on the Web
                // platform, for example "WebGrid" rather than a namespace-qualified name.
                FileSystemInfo presetsDirInfo = 
                    this.PresetsManager.GetPresetsFolderForType( this.controlBeingDesigned.GetType().Name, PresetsPlatform.Web, false );

                // The result is cached in presetDirectory, so later calls skip PresetsManager. A
                // FullName of empty text would fail the Length check above, and the lookup would
                // run again on the next call.
                this.presetDirectory = presetsDirInfo.FullName;

                return this.presetDirectory;
            }
        }

		private PresetsManager PresetsManager
        {
            get
            {
                // Created on first use and then shared by PresetDirectory, LoadPresetsCombo and
                // any other caller of this property.
                if ( this.presetsManager == null )
                    this.presetsManager = new PresetsManager();

                return this.presetsManager;
            }
        }
        

        /// <summary>
        /// Rebuilds the preset tree from the folder shown in lblPresetsFolder, then selects the
        /// node at indexToSelect or disables Apply. Callers pass -1 to leave nothing selected.
        /// </summary>
        private void LoadPresetsCombo( int indexToSelect )
        {
            // The tree is cleared first, so a failed or empty lookup leaves an empty list rather
            // than stale presets.
            this.treePresets.Nodes.Clear();

            ArrayList presets = new ArrayList();

            // The folder comes from the label text, not from PresetDirectory, so the list follows
            // whatever folder the user last picked.
            presets = this.PresetsManager.GetPresetsFiles( this.controlBeingDesigned, this.lblPresetsFolder.Text );
           
            if ( presets != null && presets.Count > 0 )
            {
                if ( presets.Count > 0 )
                {
                    // Load the preset files in the combo...
                    foreach (Infragistics.WebUI.Util.Serialization.PresetInfo presetInfo in presets)
                    {
                        // Each node is keyed by the preset file's full path and shows the preset
                        // name, and its Tag holds the PresetInfo that GetPreset reads back.
                        UltraTreeNode node = new UltraTreeNode(presetInfo.FileInfo.FullName, presetInfo.Name );
                        node.Tag = presetInfo;
                        this.treePresets.Nodes.Add( node );
                        // The image index marks the preset kind: Tool 0, Look 1, Behavior 2. All
                        // and any other type keep the tree's default image.
                        switch ( presetInfo.PresetType )
                        {
                            case PresetType.Behavior:
                                node.Override.NodeAppearance.Image = 2;
                               break;
                            case PresetType.All:
                                break;
                            case PresetType.Look:
                                node.Override.NodeAppearance.Image = 1;
                                break;
                            case PresetType.Tool:
                                node.Override.NodeAppearance.Image = 0;
                                break;
                        }
                    }
                }
            }

            // The index must fall within 0 to Nodes.Count - 1. For example, with 3 nodes an index
            // of 3 or -1 selects nothing.
            if ( this.treePresets.Nodes.Count > 0 && indexToSelect > -1 && indexToSelect < this.treePresets.Nodes.Count )
                this.treePresets.Nodes[indexToSelect].Selected = true;
            else
            {
                // With no selection there is no preset to apply, so Apply stays off until
                // treePresets_AfterSelect enables it.
                cmdApplyPreset.Enabled = false;
            }
        }
        
        private void LoadPresets( PresetType type )
        {
        }

		private void cmdApply_Click(object sender, System.EventArgs e)
		{
           // Commits the designer transaction with true, keeping the changes made through the
           // form.
           this.CommitDesignerTransaction( true );
		}
		#endregion
		#endregion

		#region Event Callbacks ...

		private void cmdSaveAsPreset_Click(object sender, System.EventArgs e)
		{
            // Always opens the save dialog for every property group (PresetType.All) on the Web
            // platform, whatever tab is active.
            PresetsOptionsDialog frmOptionsMenu = new PresetsOptionsDialog( this.controlBeingDesigned, PresetType.All, PresetsPlatform.Web );
            frmOptionsMenu.ShowDialog( this );
			frmOptionsMenu.Dispose();
			frmOptionsMenu = null;
            
            // Reloading with -1 picks up a preset file the dialog may have written and leaves
            // Apply disabled until the user selects a node.
            this.LoadPresetsCombo( -1 );
		}

		private void cmdManagePresets_Click(object sender, System.EventArgs e)
		{
			// Selecting the node switches the form to the manage-presets page, and BringIntoView
			// scrolls that node into sight.
			this.nodeManagePresets.Selected = true;
			nodeManagePresets.BringIntoView();
		}
		private void treePresets_AfterSelect(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e)
		{
			// Any selection gives a preset to apply, so Apply is enabled and the preview is
			// refreshed for the new node.
			this.cmdApplyPreset.Enabled = true;
            this.ShowPresetPreview();
		}

		#endregion Event Callbacks

        #region Utility Methods

        /// <summary>
        /// Returns a stream holding the preset file's text with image paths rewritten only when the
        /// stylesheet and its image folder are copied locally; in every other case it returns null.
        /// It may also add a link element to the page.
        /// </summary>
        internal static Stream CheckForCSSLink(PresetInfo presetInfo, IDesignerHost host, System.Web.UI.Control control, HtmlControlDesigner designer)
        {
            MemoryStream styleStream = null;

            bool showDialog;
            bool addCSSLink;
            bool copyLocally;
            // showDialog receives the stored ShowDialog value, so the prompt below appears only
            // while that setting is true. All three values default to true when nothing has been
            // saved yet.
            DesignerBaseForm.ReadCssSettingsFile(out showDialog, out addCSSLink, out copyLocally);

            // Presets without a stylesheet link skip all prompting and copying and return null.
            if (presetInfo.CssLink != null && presetInfo.CssLink.Length > 0)
            {
                if (showDialog == true)
                {
                    CssLinkDialog cssLink = new CssLinkDialog();
                    cssLink.CopyLocally = copyLocally;
                    cssLink.StartPosition = FormStartPosition.CenterParent;
                    // The dialog runs with no owner form, centred on its parent.
                    DialogResult result = cssLink.ShowDialog();

                    if (result == DialogResult.Yes)
                    {
                        addCSSLink = true;
                        copyLocally = cssLink.CopyLocally;
                    }
                    else
                        addCSSLink = false;
                    // The dialog's DontAsk choice is stored inverted as ShowDialog, and its
                    // CopyLocally value is stored even when the user declined the link.
                    DesignerBaseForm.WriteToCssSettingsFile(!cssLink.DontAsk, addCSSLink, cssLink.CopyLocally);
                }

                // When the prompt was skipped, addCSSLink and copyLocally keep the values read
                // from the settings file.
                if (addCSSLink == true)
                {
                    // Actual Url to get to the css file
                    string url = presetInfo.CssLink;

                    // If the css file should be copied over to the output location
                    if (copyLocally == true)
                    {
                        // The Path of our project.
                        string projectName = "";
                        // The returned folder ends with a backslash, and the stylesheet's relative
                        // path is appended to it below.
                        string projectDir = DesignerBaseForm.GetLocalProjectDirectoryFromDTE(out projectName, control);
                        
                        // Our install directory
                        string installDir = GetInstallDirectoryFromRegistry();
                        if (installDir.Length > 0)
                        {
                            // Only a non-empty install directory allows copying; otherwise url
                            // stays the raw CssLink and no files are copied.
                            installDir += @"Asp.Net\Styles\";
                            // The Source directory to retrieve css file
                            string sourceCSSDir = presetInfo.CssLink;

                            // The file of our css file
                            int nameBegin = sourceCSSDir.LastIndexOf("/") + 1;
                            // Example: CssLink "/styles/Blue/grid.css" gives cssFile "grid.css",
                            // dirCSS "/styles/Blue" and themeName "Blue". The source becomes
                            // installDir + "Asp.Net\Styles\Blue\grid.css", and url becomes
                            // "~/styles/Blue/grid.css".
                            string cssFile = sourceCSSDir.Substring(nameBegin, sourceCSSDir.Length - nameBegin);
                            // The direcotry of our ccs file
                            string dirCSS = sourceCSSDir.Replace("/" + cssFile, "");
                            
                            // Theme Name used in our CSS file
                            int themeNameBegin = dirCSS.LastIndexOf("/") + 1;
                            // The theme name is the last folder before the file name; it selects
                            // the matching subfolder under the install styles folder.
                            string themeName = dirCSS.Substring(themeNameBegin, dirCSS.Length - themeNameBegin);

                            // Orignal css file to Copy
                            string cssFileToCopy = installDir + themeName + "\\" + cssFile;
                            
                            // The Url of the css file
                            url = "~" + presetInfo.CssLink;

                            // Check to make sure our File exists and the File doesn't already exist on the output directory
                            if (File.Exists(cssFileToCopy) && !File.Exists(projectDir + sourceCSSDir))
                            {
                                // Setup our directory, location that our new Css file will be at ...
                                string dirName = projectDir + sourceCSSDir.Replace(cssFile, "");
                                // Create the Directory if needed
                                Directory.CreateDirectory(dirName);

                                // Copy our file            
                                File.Copy(cssFileToCopy, projectDir + sourceCSSDir, true);
                            }

                            // Check to make sure that the image directory exists
                            if (presetInfo.CssImageDirectory.Length > 0)
                            {
                                // Image Directory in our Css File (what its named under) 
                                string relativeImageDir = presetInfo.CssImageDirectory;
                                // Go back from our image directory to the relative position
                                string actualImageDirNoTheme = relativeImageDir.Replace(sourceCSSDir.Replace(cssFile,""), "");
                                // Figure out our destination
                                string projectImageDir = projectDir + relativeImageDir;
                                // Figure out our source
                                string installImageDir = installDir + themeName + "\\" + actualImageDirNoTheme;
                                
                                // Check to make sure it exists at our source
                                if (Directory.Exists(installImageDir))
                                {
                                    // Create the Directory if needed
                                    Directory.CreateDirectory(projectImageDir);

                                    // Copy over all of the Images
                                    string[] filesOfDir = Directory.GetFiles(installImageDir);
                                    foreach (string file in filesOfDir)
                                    {
                                        FileInfo f = new FileInfo(file);
                                        // Image files already in the project are kept, not
                                        // overwritten, so a user's edited images survive a
                                        // repeated apply.
                                        if (!File.Exists(projectImageDir + @"\" + f.Name))
                                            f.CopyTo(projectImageDir + @"\" + f.Name);
                                    }
                                }

                                // Open the preset file for reading
                                using (FileStream presetFile = presetInfo.FileInfo.OpenRead())
                                using (StreamReader sr = new StreamReader(presetFile))
                                {
                                    // Read the entire preset file into a string
                                    string cssFileText = sr.ReadToEnd();

                                    //  Replace our images with a relative link to our images (old: images/asdf.png new: ~/images/asdf.png)
                                    cssFileText = cssFileText.Replace(relativeImageDir, "~" + relativeImageDir);

                                    // Open a memory stream
                                    styleStream = new MemoryStream();
                                    // The writer is left open on purpose: disposing it would also
                                    // close styleStream, which the caller still has to read.
                                    StreamWriter writer = new StreamWriter(styleStream);

                                    // Write the text of the preset file into the memory stream
                                    writer.Write(cssFileText);
                                    writer.Flush();
                                    // The stream is rewound so that the caller reads it from the
                                    // start.
                                    styleStream.Position = 0;
                                }
                            }
                        }
                        
                    }

                    // If this is not a usercontrol add the link to the header
                    if (control.Page != null)
                    {
                        // Now add a link to the header of the Html View ...
                        string hrefString = @"<link type=""text/css"" rel=""Stylesheet"" href=""" + url + @""" />";
                        // doOurOwnAdd turns false when the control sits inside a user control,
                        // because that page's header cannot be reached from here.
                        bool doOurOwnAdd = true;
                        System.Web.UI.Control parentControl = control.Parent;
                        // Walks up the parents until the page, looking for a user control between
                        // the control and the page.
                        while (parentControl != control.Page)
                        {
                            // MasterPage derives from UserControl, so it is excluded here; a
                            // control on a master page still gets its link added directly.
                            if (parentControl is System.Web.UI.UserControl &&
                                !(parentControl is MasterPage))
                            {
                                // Shows the link markup so that the user can add it to the page by
                                // hand.
                                CSSCannotAddLinkDialog cssNotAddedDlg = new CSSCannotAddLinkDialog(hrefString);
                                cssNotAddedDlg.ShowDialog();
                                doOurOwnAdd = false;
                                break;
                            }
                            parentControl = parentControl.Parent;
                        }

                        // AddHTMLToHeader compares on the href value, so a link with the same url
                        // is not inserted twice.
                        if (doOurOwnAdd)
                            AddHTMLToHeader(hrefString, "href", url, designer);
                    }
                }
            }
            return styleStream;
        }

        internal static void WriteToCssSettingsFile(bool showDialog, bool addLink, bool copyLocally)
        {
            // Settings are stored per user and per assembly in isolated storage, so each user
            // keeps their own prompt choices.
            IsolatedStorageFile store = IsolatedStorageFile.GetStore(IsolatedStorageScope.User |
                                          IsolatedStorageScope.Assembly, null, null);
            // The file has three lines of the form key:value, for example "ShowDialog:False",
            // which ReadCssSettingsFile parses back.
            IsolatedStorageFileStream initialStream = new IsolatedStorageFileStream("Infragistics_QuickDesigner_Settings.txt",
                                                             FileMode.OpenOrCreate, store);
            StreamWriter writer = new StreamWriter(initialStream);
            writer.WriteLine("ShowDialog:" + showDialog.ToString());
            writer.WriteLine("AddLink:" + addLink.ToString());
            writer.WriteLine("CopyLocally:" + copyLocally.ToString());
            writer.Flush();
            writer.Close();
        }

        /// <summary>
        /// Reads the three prompt settings; each one defaults to true when the file is empty or has
        /// no line for it.
        /// </summary>
        internal static void ReadCssSettingsFile(out bool showDialog, out bool addLink, out bool copyLocally)
        {
            IsolatedStorageFile store = IsolatedStorageFile.GetStore(IsolatedStorageScope.User |
                                          IsolatedStorageScope.Assembly, null, null);
            IsolatedStorageFileStream initialStream = new IsolatedStorageFileStream("Infragistics_QuickDesigner_Settings.txt",
                                                             FileMode.OpenOrCreate, store);
            // These defaults apply when the file was just created by OpenOrCreate and is still
            // empty.
            showDialog = true;
            addLink = true;
            copyLocally = true;

            // An empty file is not read, so all three values stay true.
            if (initialStream.Length != 0)
            {
                StreamReader reader = new StreamReader(initialStream);
                while (reader.Peek() != -1)
                {

                    string line = reader.ReadLine();
                    string[] settingValue = { };
                    // Only lines that split into exactly two parts on ':' count, and unknown keys
                    // are ignored. bool.Parse accepts "True" or "False" in any case and throws
                    // FormatException on other text.
                    settingValue = line.Split(':');
                    if (settingValue.Length == 2)
                    {
                        if (settingValue[0] == "ShowDialog")
                        {
                            showDialog = bool.Parse(settingValue[1]);
                        }
                        else if (settingValue[0] == "AddLink")
                        {
                            addLink = bool.Parse(settingValue[1]);
                        }
                        else if (settingValue[0] == "CopyLocally")
                        {
                            copyLocally = bool.Parse(settingValue[1]);
                        }
                    }
                }
            }

            // Closing the underlying stream releases the isolated storage file, whether or not a
            // reader was created.
            initialStream.Close();
        }

        /// <summary>
        /// Through EnvDTE reflection, switches the active document's HTML window to the source tab
        /// and then back to the design tab. It does nothing if the service or any object on the way
        /// is missing.
        /// </summary>
        internal static void SwitchToHtmlViewAndBack(System.Web.UI.Control control)
        {
            // Using reflection to do our HTML Source switch and back, calling:
            // EnvDTE.Window window = EnvDTE.Document.ActiveWindow
            // HTMLWindow htmlWindow = window.Object;
            // htmlWindow.CurrentTab = vsHTMLTabs.vsHTMLTabsSource;
            // htmlWindow.CurrentTab = vsHTMLTabs.vsHTMLTabsDesign;
            BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetProperty;

            Type dteType;
            object dte;

            // The EnvDTE types are found by name in an assembly loaded by partial name, so this
            // code holds no compile-time reference to EnvDTE.
            Assembly envDteAssembly = Assembly.LoadWithPartialName("envdte");
            dteType = envDteAssembly.GetType("EnvDTE.DTE");
            dte = control.Site.GetService(
                dteType);

            // Every step checks its object for null before using it, so a missing service or
            // document ends the method without an error.
            if (dte != null)
            {
                object document = null;
                if (dteType != null)
                    document = dteType.InvokeMember("ActiveDocument", flags, null, dte, null);
                if (document != null)
                {
                    dteType = envDteAssembly.GetType("EnvDTE.Document");
                    object window = null;
                    if (dteType != null)
                        window = dteType.InvokeMember("ActiveWindow", flags, null, document, null);

                    if (window != null)
                    {
                        Type type = envDteAssembly.GetType("EnvDTE.Window");
                        object htmlWindow = null;
                        if (type != null)
                            htmlWindow = type.InvokeMember("Object", flags, null, window, null);

                        if (htmlWindow != null)
                        {
                            dteType = envDteAssembly.GetType("EnvDTE.vsHTMLTabs");
                            
                            // The instance is created only to check that the vsHTMLTabs enum can
                            // be made; the tab value itself comes from Enum.Parse below.
                            Enum tabs = null;
                            if (dteType != null)
                             tabs = envDteAssembly.CreateInstance("EnvDTE.vsHTMLTabs")
                                as Enum;


                            if (tabs == null)
                                return;

                            // Enum.Parse with ignoreCase false needs the exact member name.
                            object tab = Enum.Parse(dteType,
                                "vsHTMLTabsSource", false);

                            dteType = envDteAssembly.GetType("EnvDTE.HTMLWindow");
                            // Setting CurrentTab through the HTMLWindow type's property performs
                            // the switch to the source view.
                            if (dteType != null)
                                dteType.GetProperty("CurrentTab").SetValue(htmlWindow, tab, null);
                            
                            // Get our Document type again cause we got the wrong one
                            dteType = envDteAssembly.GetType("EnvDTE.Document");

                        }

                        // Grab a new window type cause we got the wrong one
                        object htmlWindow2 = null;
                        // The window's Object is read again here before the switch back to the
                        // design view.
                        if (type != null)
                            htmlWindow2 = type.InvokeMember("Object", flags, null, window, null);

                        if (htmlWindow2 != null)
                        {
                            dteType = envDteAssembly.GetType("EnvDTE.vsHTMLTabs");
                            Enum tabs = null;
                            if (dteType != null)
                                tabs = envDteAssembly.CreateInstance("EnvDTE.vsHTMLTabs")
                                as Enum;

                            if (tabs == null)
                                return;

                            object tab = Enum.Parse(dteType,
                                "vsHTMLTabsDesign", false);

                            dteType = envDteAssembly.GetType("EnvDTE.HTMLWindow");
                            if (dteType != null)
                                dteType.GetProperty("CurrentTab").SetValue(htmlWindow2, tab, null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a stylesheet link element with the given href to the design-time document, unless
        /// an element with that href already exists there.
        /// </summary>
        internal static void AddLinkElemToHeader(string href, IDesignerHost host, HtmlControlDesigner designer)
        {
            IHTMLElement designElement = ((IHTMLElement)designer.Behavior.DesignTimeElement);
            string formString = "form";
            // Climbs from the control's design-time element to the nearest form element. The tag
            // name is compared in lower case, so FORM and Form match too.
            while(designElement != null && designElement.tagName.ToLower() != formString)
            {
                designElement = designElement.parentElement;
            }
            if(designElement == null)
            {
                // This fallback needs designer.Component to be a WebControl; for any other
                // component the cast throws InvalidCastException.
                IDesigner parentDesigner = host.GetDesigner(((System.Web.UI.WebControls.WebControl)designer.Component).Parent );
                designElement = ((IHTMLElement)designer.Behavior.DesignTimeElement);
                if(parentDesigner is HtmlControlDesigner)
                {
                    HtmlControlDesigner parentHtmlDesigner = (HtmlControlDesigner)parentDesigner;
                    designElement = ((IHTMLElement)parentHtmlDesigner.Behavior.DesignTimeElement);
                    while(designElement != null && designElement.tagName.ToLower() != formString)
                    {
                        designElement = designElement.parentElement;
                    }
                }
                // When neither walk finds a form, the control's own element is used; only its
                // document is needed from here on.
                if(designElement == null)
                {
                    designElement = ((IHTMLElement)designer.Behavior.DesignTimeElement);
                }
            }


            // Parametrize the element
            IHTMLElement link = ((IHTMLDocument2)designElement.document).CreateElement("link");
            // These attributes match the markup that CheckForCSSLink builds in hrefString.
            link.setAttribute("type", "text/css", 0);
            link.setAttribute("rel", "Stylesheet", 0);
            link.setAttribute("href", href, 0);

            // Add it as the last element at the end of the DOM Html
            designElement = ((IHTMLElement)((IHTMLDOMNode)designElement.document).lastChild.firstChild);
            // The link goes under the first child of the document's last node. ChildNodeExists
            // checks only that node's direct children, so a matching link deeper in the tree is
            // not seen.
            IHTMLDOMNode designNode = (IHTMLDOMNode)designElement;

            // See if node already exists
            if (!ChildNodeExists(designElement, "href", href))
                designNode.appendChild((IHTMLDOMNode)link);
        }

        /// <summary>
        /// Returns true when a direct child of parentElement has the given attribute equal to
        /// attributeValue; with no children it returns false.
        /// </summary>
        internal static bool ChildNodeExists(object parentElement, string attribute, string attributeValue)
        {
            const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance
                | BindingFlags.InvokeMethod;

            Assembly mshtmlAssem = Assembly.LoadWithPartialName("Microsoft.mshtml");

            Type elementCollection = mshtmlAssem.GetType("mshtml.IHTMLElementCollection");
            Type element = mshtmlAssem.GetType("mshtml.IHTMLElement");

            object elements = null;

            // The mshtml interface is used directly when the object supports it; otherwise
            // children is read by reflection.
            if (parentElement is IHTMLElement)
                elements = ((IHTMLElement)parentElement).children;
            else
                elements = element.GetProperty("children").GetValue(parentElement, null);
            // length is the number of direct children only, not of all descendants.
            int countProp = (int) elementCollection.GetProperty("length").GetValue(elements, null);

            for (int i = 0; i < countProp ; i++)
            {
                // item gets the index as both its name and its index argument, so the child is
                // fetched by position.
                object child = elementCollection.InvokeMember("item", flags, null, elements, new object[] { i, i });
                if (child != null)
                {

                    object attr = element.InvokeMember("getAttribute", flags, null, child, new object[] 
                        { 
                            attribute,
                            null
                        });

                    // The comparison is an exact ordinal string match, so "Styles/a.css" and
                    // "styles/a.css" count as different.
                    if (attr != null && attr is string && (string)attr == attributeValue)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Appends the html markup inside the first child of the html element, unless a direct
        /// child there already has attributeToCompare equal to attributeVal.
        /// </summary>
        internal static void AddHTMLToHeader(string html, string attributeToCompare, string attributeVal, HtmlControlDesigner designer)
        {
            const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance
                | BindingFlags.InvokeMethod;

            Assembly mshtmlAssem = Assembly.LoadWithPartialName("Microsoft.mshtml");
            Type element = mshtmlAssem.GetType("mshtml.IHTMLElement");
            Type elementCollection = mshtmlAssem.GetType("mshtml.IHTMLElementCollection");
            Type iHTMLDoc2 = mshtmlAssem.GetType("mshtml.IHTMLDocument2");

            object baseElement = designer.Behavior.DesignTimeElement;
            object doc = element.GetProperty("document").GetValue(baseElement, null);
            object body = iHTMLDoc2.GetProperty("body").GetValue(doc, null);
            // The body's parent is the html element, and its child at position 0 is the element
            // that receives the markup.
            object parentElement = element.GetProperty("parentElement").GetValue(body, null);
            object children = element.GetProperty("children").GetValue(parentElement, null);
            object htmlElem = elementCollection.InvokeMember("item", flags, null, children, new object[] 
            { 
                0, 
                0
            });

            if (!ChildNodeExists(htmlElem, attributeToCompare, attributeVal))
            {
                // beforeEnd inserts the markup as the last content inside htmlElem, after any
                // existing children.
                element.InvokeMember("insertAdjacentHTML", flags, null, htmlElem, new object[]
                    {
                        "beforeEnd", html
                });
            }
        }

        /// <summary>
        /// Reads the value of the active document's project property at position 7 and returns
        /// false only when that value is 1.
        /// </summary>
        internal static bool IsFileSystem(System.Web.UI.Control control)
        {
            BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetProperty;

            Assembly envDTEAssem = Assembly.LoadWithPartialName("EnvDTE");
            Type dteType = envDTEAssem.GetType("EnvDTE.DTE");
            Type docType = envDTEAssem.GetType("EnvDTE.Document");
            Type projItemType = envDTEAssem.GetType("EnvDTE.ProjectItem");
            Type projType = envDTEAssem.GetType("EnvDTE.Project");

            // No step is checked for null, so a missing service, document or project makes the
            // reflection calls throw.
            object dte = control.Site.GetService(dteType);
            object doc = dteType.InvokeMember("ActiveDocument", flags, null, dte, null);
            object projItem = docType.InvokeMember("ProjectItem", flags, null, doc, null);
            object proj = projItemType.InvokeMember("ContainingProject", flags, null, projItem, null);

            object projProperties = projType.InvokeMember("Properties", flags, null, proj, null);

            Type projPropsType = envDTEAssem.GetType("EnvDTE.Properties");
            object item = projPropsType.InvokeMember("Item", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, projProperties, new object[] { 7 });

            // Get the values
            PropertyDescriptor valueDescriptor = TypeDescriptor.GetProperties(item)["Value"];
            // If the property has no Value descriptor, val stays 0 and the method returns true.
            int val = 0;
            if (valueDescriptor != null)
                val = (int)valueDescriptor.GetValue(item);

            // 1 = Local Project
            if (val != 1 )
                return true;

            return false;
        }

        /// <summary>
        /// Returns the project folder, ending with a backslash, inside the active document's path,
        /// and gives the project's folder name through projectName.
        /// </summary>
        internal static string GetLocalProjectDirectoryFromDTE(out string projectName, System.Web.UI.Control control)
        {
            BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetProperty;

            Assembly envDTEAssem = Assembly.LoadWithPartialName("EnvDTE");
            Type dteType = envDTEAssem.GetType("EnvDTE.DTE");
            Type docType = envDTEAssem.GetType("EnvDTE.Document");
            Type projItemType = envDTEAssem.GetType("EnvDTE.ProjectItem");
            Type projType = envDTEAssem.GetType("EnvDTE.Project");
            
            object dte = control.Site.GetService(dteType);
            object doc = dteType.InvokeMember("ActiveDocument",
                flags, null, dte, null);
            object projItem = docType.InvokeMember("ProjectItem", flags,
                null, doc, null);

            object proj = projItemType.InvokeMember("ContainingProject", flags,
                null, projItem, null);

            string projFullName = (string)projType.InvokeMember("FileName", flags,
                null, proj, null);
            // The extension of the file name is dropped; dots in folder names stay. For example,
            // "C:\My.Sites\Shop\Shop.csproj" becomes "C:\My.Sites\Shop\Shop".
            int extensionIndex = projFullName.LastIndexOf('.');
            if (extensionIndex > projFullName.LastIndexOfAny(new char[] { '/', '\\' }))
                projFullName = projFullName.Substring(0, extensionIndex);
            // The separator is '/' when the name contains one, and '\' otherwise; the same
            // separator is used later to search the document path.
            char pathCharacter = '/';
            int pathIndex = projFullName.LastIndexOf(pathCharacter) + 1;
            if (pathIndex == 0)
            {
                pathCharacter = '\\';
                pathIndex = projFullName.LastIndexOf(pathCharacter) + 1;
            }
            // A name that ends with a separator has it removed first. For example,
            // "C:\Sites\Shop\" gives the folder name "Shop".
            if (pathIndex == projFullName.Length)
            {
                projFullName = projFullName.Remove(projFullName.Length - 1, 1);
                pathIndex = projFullName.LastIndexOf(pathCharacter) + 1;
            }
            string projectFolderName = projFullName.Substring(pathIndex, projFullName.Length - pathIndex);
            projectName = projectFolderName;
            
            string filePath = (string)docType.InvokeMember("Path", flags,
                null, doc, null);

            // The document path is cut right after the first folder named as the project, and a
            // backslash is added. For example, "C:\Shopping\Shop\Pages\Default.aspx" gives
            // "C:\Shopping\Shop\". If there is none, the cut falls at projectFolderName.Length - 1.
            int folderIndex = filePath.IndexOf(pathCharacter + projectFolderName + pathCharacter);
            pathIndex = (folderIndex < 0 ? -1 : folderIndex + 1) + projectFolderName.Length;
            return filePath.Remove(pathIndex, filePath.Length - pathIndex) + "\\";
        }

        /// <summary>
        /// Returns the InstallDir default value from the first registry version subkey whose number
        /// reads as 6.3, or empty text when no such key exists.
        /// </summary>
        internal static string GetInstallDirectoryFromRegistry()
        {
            RegistryKey key = Registry.ClassesRoot.OpenSubKey(@"Infragistics\NetAdvantage\Net\Full");

            if (key != null)
                key = key.OpenSubKey("ASP.NET");
            if (key != null)
            {
                RegistryKey aspnetKey = key.OpenSubKey("CLR2x");
                if (aspnetKey != null)
                {
                    string[] subkeys = aspnetKey.GetSubKeyNames();
                    foreach (string subkey in subkeys)
                    {
                        // Subkey names are matched in lower case, and only subkeys that have an
                        // InstallDir child are considered.
                        if (subkey.ToLower().StartsWith("version") && aspnetKey.OpenSubKey(subkey + "\\InstallDir") != null)
                        {
                            double version = 0.0;
                            try
                            {
                                // Removing the 7 letters of "version" leaves the number. For
                                // example, "Version6.3" gives 6.3, and names that do not parse are
                                // skipped.
                                version = double.Parse(subkey.Remove(0, 7), CultureInfo.CreateSpecificCulture("en-US").NumberFormat);
                            }
                            catch
                            {
                                continue;
                            }
                            // The version is formatted with the invariant culture, so the
                            // comparison does not depend on the machine's decimal separator.
                            if ( "6.3" == version.ToString(CultureInfo.InvariantCulture))
                            {
                                return (string)aspnetKey.OpenSubKey(subkey + "\\InstallDir").GetValue(null);
                            }
                        }
                    }
                }
            }
            // Callers treat empty text as no installation and skip copying files.
            return "";
        }

        #endregion

        #region BasicSettingsDesigner

		private void cmdSetPresetsFolder_Click(object sender, System.EventArgs e)
		{
            // The browser opens at the folder already chosen, or at the default preset folder for
            // the control type if none has been chosen yet.
            if ( this.lblPresetsFolder.Text != null && this.lblPresetsFolder.Text.Length > 0 )
            {
                this.FolderBrowser.InitialDirectory = this.lblPresetsFolder.Text;
            }
            else
            {
                this.FolderBrowser.InitialDirectory = this.PresetDirectory;
            }
            
            this.FolderBrowser.StartPosition = FormStartPosition.CenterParent;
			DialogResult result = FolderBrowser.ShowDialog( this );
			// Abort and Cancel leave the current folder and the list unchanged.
			if( result == DialogResult.Abort || result == DialogResult.Cancel )
				return;
			// Setting the label text also raises lblPresetsFolder_TextChanged, which updates the
			// tooltip.
			this.lblPresetsFolder.Text = this.FolderBrowser.FilePath;
			// The list is reloaded with -1, so no preset is selected and Apply is disabled until
			// the user picks one.
			LoadPresetsCombo(-1);
		}

		private void lblPresetsFolder_TextChanged(object sender, System.EventArgs e)
		{
			// The tooltip shows the full folder path, which may be too long for the label to
			// display.
			toolTip1.SetToolTip(this.lblPresetsFolder, this.lblPresetsFolder.Text);
		}
		#endregion BasicSettingsDesigner

		private void pnlPresetsLeft_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		
		}

		private void chResetPresetProps_CheckedChanged(object sender, System.EventArgs e)
		{
			// Toggling the reset option refreshes the preview so that it reflects the new setting.
			this.ShowPresetPreview();
		}

		private FolderBrowserDialog FolderBrowser
		{
			get
			{
				// Created on first use and reused afterwards, so the same dialog instance serves
				// every folder pick.
				if( this.folderBrowserDialog == null )
					this.folderBrowserDialog = new FolderBrowserDialog();

				return this.folderBrowserDialog;
			}
		}

		protected virtual void cmdPreferences_Click(object sender, System.EventArgs e)
		{
            // The preferences form is shown modally for the designed control's type and is
            // disposed once it closes.
            PreferencesForm preferencesForm = new PreferencesForm( this.controlBeingDesigned.GetType() );
            preferencesForm.ShowDialog();
            preferencesForm.Dispose();
        }
    }
}
