/*
 * Provides the design-time behaviour of a web grid control: preview HTML, persisted markup,
 * smart-tag items, verbs and template editing. GetDesignTimeHtml temporarily points the grid at
 * design-time sample data, renders it, and restores the data source settings in a finally block.
 * GetPersistenceContent starts from the base markup, adds a Bands block and reworks the image
 * blocks using a second serialization from ControlPersister. Template editing verbs are built once
 * into _templateEditingVerbs, which CreateTemplateEditingFrame, GetTemplateContent and
 * SetTemplateContent look up by reference; a Columns change or Dispose drops that cache. The
 * nested action list reads and writes grid layout defaults and raises component-changed after each
 * write.
 */
using System;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.WebControls;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.UltraWebGrid;
using System.Windows.Forms.Design.Behavior;
using System.Web.UI.Design;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Win32;

namespace Infragistics.WebUI.UltraWebGrid.Design
{
	/// <summary>
	/// Designer attached to an UltraWebGrid component; it adds preview data binding, markup
	/// post-processing, template editing and a smart-tag action list to the shared data list
	/// designer base.
	/// </summary>
	public class UltraGridDesigner : Infragistics.WebUI.Design.DataListDesignerBase
	{
        /// <summary>
        /// Refilled from base.Verbs on every read of Verbs, so it only holds whatever the latest
        /// call produced.
        /// </summary>
        private DesignerVerbCollection verbs;
        /// <summary>
        /// Created in the constructor; Verbs adds or removes it depending on whether the component
        /// reports an editable nav bar.
        /// </summary>
        private DesignerVerb navBarVerb;
        
        /// <summary>
        /// Settings tied to the UltraWebGrid type; ApplyDefaultPreset and OpenDesigner(bool) read
        /// the default preset and the wizard-on-drop flag from it.
        /// </summary>
        private DesignerSettings gridDesignerSettings;
        
        protected DesignerSettings GridDesignerSettings 
		{
			get
			{
                return gridDesignerSettings;
			}
        }
        
		/// <summary>
		/// Built lazily by ActionLists and reused afterwards, so the same action list instance
		/// serves every smart-tag request.
		/// </summary>
		private DesignerActionListCollection _ActionLists;

		internal string oldDataSource;
		internal string oldDataMember;

    	/// <summary>
    	/// Cache of template verbs: for each band, one row-edit verb followed by one verb per
    	/// templated column in that band. Null means the cache must be rebuilt.
    	/// </summary>
    	internal TemplateEditingVerb[] _templateEditingVerbs;
        private IComponent navBar;
		private bool checkedWebConfig = true;
        
        /// <summary>
        /// Marker kept in DesignDataSourceID during a preview to record that the grid had no
        /// DataSourceID; it is also treated like an empty BoundDataSourceID.
        /// </summary>
        private readonly string noDataSourceID = "(None)";

        /// <summary>
        /// Once the user declines to enable updating for a row-edit template, this stays false and
        /// the question is not asked again by this designer instance.
        /// </summary>
        private bool askForEnable = true;

        public UltraGridDesigner()
		{
            this.navBarVerb = new DesignerVerb(SR.GetString("EditNavBar"), new EventHandler(OnEditNavBarClick));
            this.gridDesignerSettings = new DesignerSettings(typeof(UltraWebGrid));
		}

		public override void Initialize(IComponent c)
		{
			base.Initialize (c);
		}

		/// <summary>
		/// Base persistence is the starting point; the ControlPersister output is used only as a
		/// source of blocks to copy or to match against. If the base returns null, null is returned
		/// unchanged.
		/// </summary>
		public override string GetPersistenceContent()
		{
            string normalContent = base.GetPersistenceContent();
            if (normalContent != null)
            {
                string serializedContent = ControlPersister.PersistInnerProperties(base.Component, GetService(typeof(IDesignerHost)) as IDesignerHost) as string;

                if (serializedContent != null)
                {
                    // The Bands block is appended only when the grid has bands, the base markup
                    // lacks them and the persister produced them. The 8 is the length of
                    // "</Bands>": with "<Bands" at 100 and "</Bands>" at 500, the length is 408,
                    // which ends just after the closing tag.
                    if (Grid.Bands.Count > 0 && normalContent.IndexOf("<Bands") == -1 && serializedContent.IndexOf("<Bands") != -1)
                    {
                        int bandStart = serializedContent.IndexOf("<Bands");
                        int bandLength = serializedContent.IndexOf("</Bands>") - bandStart + 8;

                        normalContent += serializedContent.Substring(bandStart, bandLength);
                    }

                    //Clip the image urls serialization out of the serialized content
                    int imageUrlsStart = serializedContent.IndexOf("<ImageUrls");
                    // The ImageUrls text is cut from the persister output and then removed from
                    // the base markup by exact text match, so nothing is removed unless both
                    // serializations wrote the block identically.
                    int imageUrlsLength = serializedContent.IndexOf("</ImageUrls>") - imageUrlsStart + "</ImageUrls>".Length;
                    string imageUrlsBlock;
                    if (imageUrlsStart >= 0)
                    {
                        imageUrlsBlock = serializedContent.Substring(imageUrlsStart, imageUrlsLength);
                        normalContent = normalContent.Replace(imageUrlsBlock, string.Empty);
                    }


                    // The Images block in the base markup is replaced by a reduced version built
                    // from the live Images object. Any exception leaves the base markup as it was,
                    // because all failures in the rewrite are caught and ignored.
                    int imagesStart = serializedContent.IndexOf("<Images");
                    int imagesLength = serializedContent.IndexOf("</Images>") - imagesStart + "</Images>".Length;
                    string imagesSerialized;
                    if (imagesStart >= 0 && Grid != null && Grid.DisplayLayout != null)
                    {
                        imagesSerialized = serializedContent.Substring(imagesStart, imagesLength);
                        try
                        {
                            string minimizedImages = MinimizeImageSerialization(imagesSerialized, Grid.DisplayLayout.Images);
                            normalContent = normalContent.Replace(imagesSerialized, minimizedImages);
                        }
                        catch (XmlException)
                        {
                        }
                        catch (System.Security.SecurityException)
                        {
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

            }

            return normalContent;
		}




        /// <summary>
        /// Removes one element's serialized text from a markup string. tagName is expected in the
        /// form "&lt;Tag&gt;": the end tag becomes "&lt;/Tag&gt;" by inserting '/' at index 1. The
        /// start search drops the final '&gt;' so that "&lt;Tag" also matches when attributes
        /// follow.
        /// </summary>
        private string ClipSerializationTag(string origSerializationStr, string persisterStr, string tagName)
        {
            string endTagName = tagName.Insert(1, "/");
            int idxTagStart = persisterStr.IndexOf(tagName.Substring(0, tagName.Length - 1));
            int tagLength = persisterStr.IndexOf(endTagName) - idxTagStart + endTagName.Length;
            if (idxTagStart >= 0)
            {
                string tagSerialized = persisterStr.Substring(idxTagStart, tagLength);
                origSerializationStr = origSerializationStr.Replace(tagSerialized, string.Empty);
            }

            return origSerializationStr;
        }


        /// <summary>
        /// Reader settings for parsing a markup fragment rather than a whole document: Fragment
        /// conformance allows several top-level nodes, and character checks, comments, processing
        /// instructions and whitespace are skipped.
        /// </summary>
        private XmlReaderSettings GetFastAspxReaderSettings()
        {
            XmlReaderSettings settings = new XmlReaderSettings();

            settings.ConformanceLevel = System.Xml.ConformanceLevel.Fragment;
            settings.CheckCharacters = false;
            settings.CloseInput = true;
            settings.IgnoreComments = true;
            settings.IgnoreProcessingInstructions = true;
            settings.IgnoreWhitespace = true;
            settings.ValidationType = ValidationType.None;

            return settings;
        }

        /// <summary>
        /// Rebuilds an Images block so that each child image element keeps only the Url and
        /// AlternateText values that the live SimpleImage says should serialize. Those values are
        /// written from the object, not copied from the markup. level is 0 outside Images and 1
        /// inside it.
        /// </summary>
        private string MinimizeImageSerialization(string serialization, ImageUrlsEx images)
        {
            IDictionary markedElements = new Hashtable();
            StringBuilder sb = new StringBuilder(1024);
            // Declares the __designer prefix on the root so attributes using it parse as XML; the
            // same declaration text is stripped from the output at the end.
            serialization = serialization.Replace("<Images", "<Images xmlns:__designer=\"urn:designer\"");
            XmlReader reader = XmlReader.Create(new StringReader(serialization), GetFastAspxReaderSettings());
            XmlWriter writer = XmlWriter.Create(new StringWriter(sb));

            string elName;


            int level = 0;

            // ShouldSerializeUrl and ShouldSerializeAlternateText are looked up with NonPublic
            // included, so they are found even when not public; a null lookup just disables that
            // check.
            Type t = typeof(SimpleImage);
            PropertyInfo urlProp = t.GetProperty("Url");
            MethodInfo urlSerMethodInfo = t.GetMethod("ShouldSerializeUrl", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            string urlValue = null;

            PropertyInfo altTextProp = t.GetProperty("AlternateText");
            MethodInfo altTextSerMethodInfo = t.GetMethod("ShouldSerializeAlternateText", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            string altTextValue = null;

            // From here on, t is used to find the ImageUrlsEx property and ShouldSerialize method
            // that match each child element name.
            t = typeof(ImageUrlsEx);
            MethodInfo serMethodInfo = null;
            PropertyInfo propInfo = null;

            // Starting a document makes the writer emit an XML declaration, which RemoveXmlDecl
            // removes before the fragment is returned.
            writer.WriteStartDocument();

            while (reader.Read())
            {
                elName = reader.LocalName;
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        bool ignoreAttributes = false;
                        bool isEmptyImage = reader.IsEmptyElement;
                        // At level 1 the element is a direct child of Images; its name must match
                        // both a property and a ShouldSerialize method on ImageUrlsEx to be
                        // treated as a known image.
                        if (level == 1)
                        {
                            // this is a one of the image properties
                            propInfo = t.GetProperty(elName);
                            serMethodInfo = t.GetMethod("ShouldSerialize" + elName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                            if (propInfo != null && serMethodInfo != null)
                            {
                                bool serializeImage = false;
                                // The value comes from the live images object, so the written
                                // attributes reflect the current designer state even if the markup
                                // text differs.
                                SimpleImage simpImage = propInfo.GetValue(images, null) as SimpleImage;
                                if (simpImage != null)
                                {
                                    if (urlSerMethodInfo != null && ((bool)urlSerMethodInfo.Invoke(simpImage, null)))
                                    {
                                        urlValue = urlProp.GetValue(simpImage, null) as string;
                                        serializeImage = true;
                                    }
                                    if (altTextSerMethodInfo != null && ((bool)altTextSerMethodInfo.Invoke(simpImage, null)))
                                    {
                                        altTextValue = altTextProp.GetValue(simpImage, null) as string;
                                        serializeImage = true;
                                    }

                                }

                                // A known image is written only when its Url or AlternateText
                                // should serialize; otherwise neither its start tag nor its end
                                // tag is written.
                                if (serializeImage)
                                {
                                    // ok this is a simple image - process it
                                    writer.WriteStartElement(elName);
                                    if (urlValue != null)
                                    {
                                        writer.WriteAttributeString("Url", urlValue);
                                    }
                                    if (altTextValue != null)
                                    {
                                        writer.WriteAttributeString("AlternateText", altTextValue);
                                    }
                                    // Records written element names so that only their end tags
                                    // are emitted later. A repeated child name makes Hashtable.Add
                                    // throw, and the caller's catch then keeps the original
                                    // markup.
                                    markedElements.Add(elName, urlValue);
                                    urlValue = null;
                                    altTextValue = null;
                                    serializeImage = false;
                                }




                            }
                            else
                            {
                                // unknown image property serialize as is (no URL normalization)
                                ignoreAttributes = true;
                            }

                        }
                        else if (elName == "Images")
                        {
                            writer.WriteStartElement(elName);
                            level++;

                        }
                        // copy the attributes (preserve everything since these are not url related yet)
                        if (reader.MoveToFirstAttribute())
                        {
                            string attName;
                            string prefix;
                            do
                            {
                                attName = reader.LocalName;
                                // ImageDirectory is always written from the live object's value
                                // instead of the markup value.
                                if (attName == "ImageDirectory")
                                {
                                    writer.WriteAttributeString(attName, images.ImageDirectory);
                                    continue;
                                }
                                prefix = reader.Prefix;
                                // Attributes with a namespace prefix are always kept with their
                                // prefix and namespace.
                                if (prefix != null && prefix.Length > 0)
                                    writer.WriteAttributeString(prefix, attName, reader.NamespaceURI, reader.Value);
                                else
                                {
                                    // Unprefixed attributes are kept only for unknown image
                                    // properties, or when the name contains a hyphen after its
                                    // first character (for example "a-b"). Url and AlternateText
                                    // of known images are therefore not copied from the markup.
                                    if (ignoreAttributes || attName.IndexOf('-') > 0)
                                        writer.WriteAttributeString(attName, reader.Value);
                                }

                            }
                            while (reader.MoveToNextAttribute());
                            


                        }
                        // An empty element produces no EndElement node, so a marked empty image is
                        // closed here.
                        if (isEmptyImage && level == 1 && markedElements.Contains(elName))
                        {
                            writer.WriteEndElement();
                        }
                        break;
                    case System.Xml.XmlNodeType.EndElement:
                        // Only marked images and the Images element itself get end tags; end tags
                        // of skipped elements are dropped.
                        if (level == 1 && markedElements.Contains(elName))
                        {
                            writer.WriteEndElement();
                        }
                        else if (elName == "Images")
                        {
                            writer.WriteEndElement();
                            level--;
                        }
                        break;
                }
            }
            reader.Close();
            markedElements.Clear();
            writer.WriteEndDocument();
            writer.Flush();
            writer.Close();
            // Removes the namespace declaration added at the start so the returned fragment
            // matches the original tag form.
            sb = sb.Replace("xmlns:__designer=\"urn:designer\"", "");
            return this.RemoveXmlDecl(sb.ToString());

        }

        /// <summary>
        /// Removes the first "&lt;?xml ... ?&gt;" declaration, found by searching for "?&gt;" after
        /// the "&lt;?xml" position. The text is removed through string.Replace, so every identical
        /// occurrence goes.
        /// </summary>
        private string RemoveXmlDecl(string xmlFragment)
        {
            int idxXmlSt = xmlFragment.IndexOf("<?xml");
            if (idxXmlSt >= 0)
            {
                int idxXmlTerm = xmlFragment.IndexOf("?>", idxXmlSt) + "?>".Length;
                if (idxXmlTerm > idxXmlSt)
                    xmlFragment = xmlFragment.Replace(xmlFragment.Substring(idxXmlSt, idxXmlTerm - idxXmlSt), "");
            }
            return xmlFragment;
        }

        /// <summary>
        /// Preview rendering: picks sample data, binds it with DataSourceID cleared, renders
        /// through the base class, then restores DataSource, DataKeyField and DataSourceID and
        /// clears preview-only rows in finally.
        /// </summary>
        public override string GetDesignTimeHtml()
        {
            string designTimeHtml = null;
            UltraWebGrid grid = this.Component as UltraWebGrid;
            bool isNewGrid = false;
            if (grid != null && grid.DisplayLayout != null)
            {
                // An empty layout Version marks a grid that has not been configured yet; after
                // rendering, such a grid gets the drop-time designer path.
                if (grid.DisplayLayout.Version == null || grid.DisplayLayout.Version.Length == 0)
                {
                    isNewGrid = true;
                }

            }
            // Catches a component whose type has the grid's full name but is not assignable to it,
            // i.e. the same type loaded from another assembly; an error panel is shown instead of
            // a preview.
            if (!(this.Component is UltraWebGrid) && this.Component.GetType().FullName == typeof(UltraWebGrid).FullName)
            {
                designTimeHtml = base.GetErrorDesignTimeHtml(new DesignerTypeMismatchException());
                return designTimeHtml;
            }

            // If the DesignerView property is set, use that to get the DataSource.
            DesignerDataSourceView designerView = this.DesignerView;

            // Sample row count: 5 by default, or the pager's PageSize when paging is on.
            int rows = 5;
            // Saved so the finally block can restore it after binding to sample data.
            string savedDataKeyField = grid.DataKeyField;

            if (grid.DisplayLayout.Pager.AllowPaging)
                rows = grid.DisplayLayout.Pager.PageSize;

            bool isDataKeyField = false;

            IEnumerable dataSource = null;

            // Without a designer view, the base class supplies sample data. With one, the schema
            // is pushed to the grid first and the view supplies the rows; any failure there leaves
            // dataSource null.
            if (designerView == null)
            {
                dataSource = base.GetDesignTimeDataSource(rows, out isDataKeyField);
            }
            else
            {
                try
                {
                    grid.DataSourceSchema = designerView.Schema.GetFields();

                    dataSource = designerView.GetDesignTimeData(rows, out isDataKeyField);

                }
                catch (Exception)
                {
                }
            }

            // When the sample data reports a key field and the grid has one set, that current
            // value is the one restored in finally.
            if (isDataKeyField && !string.IsNullOrEmpty(grid.DataKeyField))
            {
                savedDataKeyField = grid.DataKeyField;
            }

            bool hadRows = false;
            bool hadColumns = false;

            try
            {
                // Set the DataSource property for the designer's View Control. 
                if ((grid.BoundDataSourceID.Length == 0 || grid.BoundDataSourceID == noDataSourceID) && grid.DataSourceID.Length == 0)
                {
                    hadRows = grid.Rows.Count > 0;
                    hadColumns = grid.Columns.Count > 0;
                }

                // With a bound data source ID, bound columns are removed so the bind recreates
                // them; unbound columns stay. The loop runs backward so RemoveAt does not shift
                // indices that are still to be visited.
                if ((grid.BoundDataSourceID.Length != 0 && grid.BoundDataSourceID != noDataSourceID) && grid.DataSourceID.Length == 0)
                {
                    // Only remove defined columns that have an IsBound value of true
                    for (int i = grid.Columns.Count - 1; i >= 0; i--)
                    {
                        if (grid.Columns[i].IsBound)
                        {
                            grid.Columns.RemoveAt(i);
                        }
                    }
                    hadColumns = grid.Columns.Count > 0;
                    hadRows = grid.Rows.Count > 0;
                }

                // DesignDataSourceID keeps the real DataSourceID, or the "(None)" marker when
                // empty, while DataSourceID is cleared so binding uses the sample data.
                grid.DataSource = dataSource;
                grid.DesignDataSourceID = grid.DataSourceID;
                
                if (grid.DataSourceID.Length == 0)
                {
                    grid.DesignDataSourceID = noDataSourceID;
                }

                grid.DataSourceID = String.Empty;

                // Binding happens only when no columns remain; a grid that keeps its columns
                // renders as it is.
                if (hadColumns == false)
                    grid.DataBind();

                designTimeHtml = base.GetDesignTimeHtml();
            }
            catch (Exception ex)
            {
                designTimeHtml = GetErrorDesignTimeHtml(ex);
            }
            finally
            {
                // Restore step: DataSourceID comes back from DesignDataSourceID, with the marker
                // mapped back to an empty string, and DesignDataSourceID is emptied.
                grid.DataSource = null;
                grid.DataKeyField = savedDataKeyField;

                if (grid.DesignDataSourceID == noDataSourceID)
                {
                    grid.DataSourceID = string.Empty;
                }
                else
                {
                    grid.DataSourceID = grid.DesignDataSourceID;
                }
                grid.DesignDataSourceID = string.Empty;

                // Rows added for the preview are cleared. A grid with exactly three columns whose
                // first caption is "Column0" is cleared entirely.
                if (hadColumns == false || hadRows == false)
                {
                    grid.Rows.Clear();
                    if (grid.Columns.Count == 3 && grid.Columns[0].Header.Caption == "Column0")
                    {
                        grid.Clear();
                    }
                }
            }
            // A new grid goes through OpenDesigner(true), which may apply a preset and show the
            // wizard, and is then rendered again so the preview reflects those changes.
            if (isNewGrid == true)
            {
                OpenDesigner(isNewGrid);
                designTimeHtml = base.GetDesignTimeHtml();
            }


            return designTimeHtml;
        }

		/// <summary>
		/// Null when there is no component or it is not an UltraWebGrid; callers that dereference
		/// it without a check assume a grid.
		/// </summary>
		private UltraWebGrid Grid 
		{
			get 
			{
                if (this.Component == null)
                    return null;

                return this.Component as UltraWebGrid;
			
			}
		}	

		// Web Grid is resizeable
		public override bool AllowResize 
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Only shows a message box with a localized text; no property defaults are set here.
		/// </summary>
		public override void OnSetComponentDefaults() 
		{
			System.Windows.Forms.MessageBox.Show(SR.GetString("MSG_SetDefaultCalled"));
        }

        /// <summary>
        /// One WebGridDesignerActionLists instance, wired to OnQuickDesignClick and this designer,
        /// serves all smart-tag requests.
        /// </summary>
        public override DesignerActionListCollection ActionLists
        {
            get
            {
                if (_ActionLists == null)
                {
                    _ActionLists = new DesignerActionListCollection(
                        new DesignerActionList[] {
							              new WebGridDesignerActionLists(this.Component, new EventHandler(this.OnQuickDesignClick), this),
                        });
                }
                return _ActionLists;
            }
        }

        /// <summary>
        /// Takes the base verb collection on every call and then makes the nav bar verb present,
        /// enabled and visible only while the component reports an editable nav bar. Otherwise the
        /// verb is disabled, hidden and removed.
        /// </summary>
        public override DesignerVerbCollection Verbs
        {
            get
            {
                this.verbs = base.Verbs;

                if (this.navBarVerb == null)
                {
                    if (this.verbs == null)
                        this.verbs = new DesignerVerbCollection();
                
                    if (this.IsNavBarEditable())
                        this.verbs.Add(this.navBarVerb);
                }

                else
                {
                    bool verbIsAdded = this.verbs.Contains(this.navBarVerb);

                    if (!this.IsNavBarEditable())
                    {
                        if (verbIsAdded)
                        {
                            this.navBarVerb.Enabled = false;
                            this.navBarVerb.Visible = false;
                            this.verbs.Remove(this.navBarVerb);
                        }
                    }
                    else
                    {
                        this.navBarVerb.Enabled = true;
                        this.navBarVerb.Visible = true;

                        if (!verbIsAdded)
                            this.verbs.Add(this.navBarVerb);
                    }
                }


                return this.verbs;
            }
        }

        /// <summary>
        /// Preset order: the configured DefaultPreset file if it exists; otherwise a file named by
        /// a "defaultPreset" field on the component type, looked up in that type's presets folder.
        /// Nothing is loaded when UseDefaultPreset is off or no file exists.
        /// </summary>
        private void ApplyDefaultPreset(UltraWebGrid g)
        {
            if (this.gridDesignerSettings.UseDefaultPreset)
            {
                if (this.gridDesignerSettings.DefaultPreset != null && this.gridDesignerSettings.DefaultPreset.Length > 0 && System.IO.File.Exists(this.gridDesignerSettings.DefaultPreset))
                {
                    g.LoadPreset(this.gridDesignerSettings.DefaultPreset, false);
                    UpdateDesignTimeHtml();
                    return;
                }
                else
                {
                    Type type = this.Component.GetType();
                    PresetsManager mgr = new PresetsManager();
                    string strPath = mgr.GetPresetsFolderForType(type.Name, PresetsPlatform.Web, false).FullName;
                    // GetMember finds the public "defaultPreset" member; GetValue(fld) only works
                    // as a static field read, because the target argument is ignored for static
                    // fields.
                    MemberInfo[] defaultPresetMembers = type.GetMember("defaultPreset");
                    FieldInfo fld = null;
                    if (defaultPresetMembers != null && defaultPresetMembers.Length > 0)
                    {
                        fld = defaultPresetMembers.GetValue(0) as FieldInfo;
                    }
                    if (fld != null)
                    {
                        string sPreset = fld.GetValue(fld) as string;
                        if (sPreset != null && sPreset.Length > 0 && File.Exists(strPath + "\\" + sPreset))
                        {
                            g.LoadPreset(strPath + "\\" + sPreset, false);
                            UpdateDesignTimeHtml();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// From a drop, the default preset is applied first and the dialog opens only when
        /// LaunchWizardOnDrop is set. From other callers the dialog always opens, at its default
        /// node.
        /// </summary>
        public void OpenDesigner(bool fromDrop)
        {
            if (fromDrop)
            {
                UltraWebGrid g = this.Component as UltraWebGrid;
                if (g == null || this.gridDesignerSettings == null)
                    return;

                this.ApplyDefaultPreset(g);
                if (!this.gridDesignerSettings.LaunchWizardOnDrop) 
                    return;
            }
            this.OpenDesigner(String.Empty);
        }

        /// <summary>
        /// Shows the designer dialog modally, through IUIService when available so the host owns
        /// it, and disposes it in finally. The preview is refreshed afterwards whether or not
        /// anything changed.
        /// </summary>
        private void OpenDesigner(string initialNodeKey)
		{
			WebGridDesignerDialog dlg = null;
			try
			{

				dlg = new WebGridDesignerDialog((UltraWebGrid)this.Component, this, SR.GetString("WebGrid"));
				dlg.ShowInTaskbar = false;

				// A null key becomes empty so the dialog always receives a string.
				if (initialNodeKey == null)
					initialNodeKey = String.Empty;

				dlg.InitialNodeKey = initialNodeKey;

				IUIService uiSvc = this.GetService(typeof(IUIService)) as IUIService;
				if (uiSvc != null) 
				{
					uiSvc.ShowDialog(dlg);
				}
				else 
				{
					dlg.ShowDialog();
				}
			}
			finally 
			{
				if (dlg != null)
					dlg.Dispose();

				dlg = null;

			}
			UpdateDesignTimeHtml();
		}

        protected override void OnQuickDesignClick(object o, EventArgs e)
        {
            OpenDesigner(false);
        }

        /// <summary>
        /// A change to Columns can add or remove templated columns, so the cached verbs are
        /// disposed and rebuilt on the next request.
        /// </summary>
        public override void OnComponentChanged(Object sender, ComponentChangedEventArgs e)
        {
            base.OnComponentChanged(sender, e);

            if (e.Member != null)
            {
                string name = e.Member.Name;
                if (name.Equals("Columns"))
                {
                    this.DisposeTemplateEditingVerbs();
                }
            }

        }

        protected override void OnDataSourceChanged()
        {
            base.OnDataSourceChanged();
            UpdateDesignTimeHtml();

        }

        protected override void OnClick(System.Web.UI.Design.DesignerRegionMouseEventArgs e)
        {
            base.OnClick(e);
            UpdateDesignTimeHtml();
        }

        private void LoadStyleTemplate(string stylesFilename, bool bOverride)
        {
            UpdateDesignTimeHtml();
        }

        /// <summary>
        /// Reads the default value of a key under HKEY_CLASSES_ROOT. If the key is missing it is
        /// created and reopened; a freshly created key has no default value, so the result is then
        /// null.
        /// </summary>
        public string GetInstallRoot()
        {
            RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("Infragistics.Web.UltraWebGrid\\Version1\\InstallDir");
            if (key == null)
            {

                Registry.ClassesRoot.CreateSubKey("Infragistics.Web.UltraWebGrid\\Version1\\InstallDir");
                key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("Infragistics.Web.UltraWebGrid\\Version1\\InstallDir");

                if (key == null)
                    return null;
            }

            return (string)key.GetValue(null);
        }
        
        #region Cleanup
        /// <summary>
        /// Releases the unmanaged resources used by the UltraGridDesigner and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // don't want to wait for the finalizer to dispose of these
                this.DisposeTemplateEditingVerbs();

            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Disposes each cached verb and sets the cache to null, which makes
        /// GetCachedTemplateEditingVerbs rebuild it.
        /// </summary>
        internal void DisposeTemplateEditingVerbs()
        {
            if (this._templateEditingVerbs != null)
            {
                for (int i = 0; i < this._templateEditingVerbs.Length; i++)
                {
                    this._templateEditingVerbs[i].Dispose();
                }

                this._templateEditingVerbs = null;
            }

        }
        #endregion //Cleanup

        /// <summary>
        /// Builds the cache in two passes: count, then fill. With two bands where only the first
        /// has one templated column, the count is 1+1+1=3 and the order is [band 0 row edit, band 0
        /// column, band 1 row edit].
        /// </summary>
        protected override TemplateEditingVerb[] GetCachedTemplateEditingVerbs()
        {

            UltraWebGrid grid = this.Grid;
            if (grid == null)
                return null;

            int num = 0;
            if (this._templateEditingVerbs == null)
            {
                //calculate the number of templates available for design
                for (int i = 0; i < grid.DisplayLayout.Bands.Count; i++)
                {
                    num++;

                    for (int j = 0; j < grid.DisplayLayout.Bands[i].Columns.Count; j++)
                        if (grid.DisplayLayout.Bands[i].Columns[j] is TemplatedColumn)
                        {
                            num++;
                        }
                }

                //create the TemplateEditingVerbs
                this._templateEditingVerbs = new TemplateEditingVerb[num];
                num = 0;
                for (int i = 0; i < grid.DisplayLayout.Bands.Count; i++)
                {
                    string key = this.Grid.DisplayLayout.Bands[i].Key;
                    // A band without a key is named with the localized "Band" text and its index,
                    // for example "Band 1".
                    if (key.Length == 0)
                        key = SR.GetString("Band") + " " + i.ToString();

                    // a template to display between regular rows
                    this._templateEditingVerbs[num] = new BandsTemplateEditingVerb(key + " " + SR.GetString("RowEditTemplate"), 0, this);
                    ((BandsTemplateEditingVerb)this._templateEditingVerbs[num]).band = grid.DisplayLayout.Bands[i];
                    num++;

                    for (int j = 0; j < grid.DisplayLayout.Bands[i].Columns.Count; j++)
                        if (grid.DisplayLayout.Bands[i].Columns[j] is TemplatedColumn)
                        {
                            string kcol = grid.DisplayLayout.Bands[i].Columns[j].Key;
                            // A templated column without a key is named with the localized
                            // "Column" text and its index within the band.
                            if (kcol.Length == 0)
                                kcol = SR.GetString("Column") + " " + j.ToString();
                            this._templateEditingVerbs[num] = new ColumnsTemplateEditingVerb(key + "." + kcol, 0, this);
                            ((ColumnsTemplateEditingVerb)this._templateEditingVerbs[num]).column = (TemplatedColumn)grid.DisplayLayout.Bands[i].Columns[j];
                            num++;
                        }
                }


            }
            return this._templateEditingVerbs;
        }

        /// <summary>
        /// Finds the verb in the cache by reference. A column verb gets a frame with header, cell
        /// and footer templates and the column styles; a band verb gets a single row-edit template
        /// styled by RowTemplateStyle. Null is returned when the verb is not cached or no editing
        /// service exists.
        /// </summary>
        protected override ITemplateEditingFrame CreateTemplateEditingFrame(TemplateEditingVerb verb)
        {

            UltraWebGrid grid = this.Grid;
            if (grid == null)
                return null;

            ITemplateEditingFrame frame = null;
            if (this._templateEditingVerbs != null)
            {
                for (int i = 0; i < this._templateEditingVerbs.Length; i++)
                {
                    if (this._templateEditingVerbs[i] == verb)
                    {
                        ITemplateEditingService templateEditingService = (ITemplateEditingService)base.GetService(typeof(ITemplateEditingService));
                        if (templateEditingService == null)
                        {
                            break;
                        }
                        if (verb is ColumnsTemplateEditingVerb)
                        {
                            ColumnsTemplateEditingVerb verbCol = (ColumnsTemplateEditingVerb)verb;

                            frame = templateEditingService.CreateFrame(this, verb.Text, new string[]{
                                SR.GetString("HeaderTemplateTitle"), 
                                SR.GetString("CellTemplateTitle"), 
                                SR.GetString("FooterTemplateTitle")}, 
                                grid.DisplayLayout.FrameStyle,
                                new System.Web.UI.WebControls.Style[]{
                                verbCol.column.HeaderStyle, verbCol.column.CellStyle,
                                verbCol.column.FooterStyle});

                        }
                        else
                        {
                            if (!(verb is BandsTemplateEditingVerb)) break;
                            BandsTemplateEditingVerb verbBand = (BandsTemplateEditingVerb)verb;

                            frame = templateEditingService.CreateFrame(this, verb.Text, new string[]{
                                SR.GetString("RowEditTemplateTitle")}, 
                                verbBand.band.RowTemplateStyle,
                                null
                                );

                        }
                        break;
                    }
                }
            }

            return frame;
        }

        /// <summary>
        /// Returns the stored template text for the frame's verb. When a band has no row-edit
        /// template yet, one is created: the user may enable updating, may have input fields
        /// generated, and the result is stored on the band at once.
        /// </summary>
        public override string GetTemplateContent(ITemplateEditingFrame editingFrame, string templateName, out bool allowEditing)
        {

            string content = string.Empty;
            string defaultContent = SR.GetString("DefaultRowTemplContent");
            // The default placeholder text is formatted with a newline; SetTemplateContent formats
            // it the same way so the two strings can be compared.
            string general = "\n";

            defaultContent = string.Format(defaultContent, general);

            allowEditing = true;

            ITemplate t = null;

            if (this._templateEditingVerbs != null)
            {
                for (int i = 0; i < this._templateEditingVerbs.Length; i++)
                {
                    if (this._templateEditingVerbs[i] == editingFrame.Verb)
                    {
                        if (templateName == "HeaderTemplate")
                        {
                            t = ((ColumnsTemplateEditingVerb)editingFrame.Verb).column.HeaderTemplate;
                            break;
                        }
                        if (templateName == "CellTemplate")
                        {
                            t = ((ColumnsTemplateEditingVerb)editingFrame.Verb).column.CellTemplate;
                            break;
                        }
                        if (templateName == "FooterTemplate")
                        {
                            t = ((ColumnsTemplateEditingVerb)editingFrame.Verb).column.FooterTemplate;
                            break;
                        }
                        // Any template name other than the four known ones leaves t null and
                        // returns empty content.
                        if (!(templateName == "RowEditTemplate")) break;
                        t = ((BandsTemplateEditingVerb)editingFrame.Verb).band.RowEditTemplate;
                        break;
                    }
                }
            }

            // Only a missing row-edit template reaches the creation branch; missing header, cell
            // or footer templates simply return an empty string.
            if (t != null)
                content = this.GetTextFromTemplate(t);
            else if (templateName == "RowEditTemplate")
            {
                UltraGridBand band = ((BandsTemplateEditingVerb)editingFrame.Verb).band;
                if (band.AllowUpdateResolved != AllowUpdate.Yes && band.AllowUpdateResolved != AllowUpdate.RowTemplateOnly)
                {
                    if (askForEnable && MessageBox.Show(SR.GetString("RowTemplateAllowUpdate"), SR.GetString("MBUltraWebGrid"),
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // A band explicitly set to No while the layout default allows updating is
                        // reset to NotSet so it inherits the default; otherwise the layout default
                        // itself becomes Yes.
                        if (band.AllowUpdate == AllowUpdate.No && (this.Grid.DisplayLayout.AllowUpdateDefault == AllowUpdate.Yes || this.Grid.DisplayLayout.AllowUpdateDefault == AllowUpdate.RowTemplateOnly))
                            band.AllowUpdate = AllowUpdate.NotSet;
                        else
                            this.Grid.DisplayLayout.AllowUpdateDefault = AllowUpdate.Yes;
                    }
                    else
                        askForEnable = false;
                }



                string starterInputsMarkup = "";
                if (MessageBox.Show(SR.GetString("RowTemplateAutoCreate"), SR.GetString("MBUltraWebGrid"),
                                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // One labelled input per visible column: a checkbox for CheckBox columns, a
                    // text box otherwise. The id holds the band and column indexes, so column 2 of
                    // band 0 as text gives "igtbl_TextBox_0_2", and the columnKey attribute
                    // carries the column key.
                    starterInputsMarkup = "<P align=right>";
                   

                    for (int i = 0; i < band.Columns.Count; i++)
                    {
                        if (!band.Columns[i].Hidden)
                        {
                            starterInputsMarkup += band.Columns[i].HeaderText + "&nbsp;";
                            if (band.Columns[i].Type == ColumnType.CheckBox)
                            {
                                starterInputsMarkup += "<INPUT type=\"checkbox\" id='igtbl_CheckBox_" + band.Index.ToString() + "_" + i.ToString() + "' columnKey='" + band.Columns[i].Key + "' style='width:150px;'><BR>";
                            }
                            else
                                starterInputsMarkup += "<INPUT type=\"text\" id='igtbl_TextBox_" + band.Index.ToString() + "_" + i.ToString() + "' columnKey='" + band.Columns[i].Key + "' style='width:150px;'><BR>";
                        }
                    }
                    starterInputsMarkup += "</P>";
                }

                content = starterInputsMarkup + "" + defaultContent;

                // The template is stored right away, so the next request finds it and skips both
                // questions.
                band.RowEditTemplate = this.GetTemplateFromText(content);

                // Style defaults are filled in only where unset: background from the frame style
                // or white, border color equal to the background, a Ridge border, and 3px on each
                // side only when no border width is set anywhere.
                if (band.RowTemplateStyle.BackColor.IsEmpty)
                {
                    if (this.Grid.DisplayLayout.FrameStyle.BackColor.IsEmpty)
                        band.RowTemplateStyle.BackColor = Color.White;
                    else
                        band.RowTemplateStyle.BackColor = this.Grid.DisplayLayout.FrameStyle.BackColor;
                }
                if (band.RowTemplateStyle.BorderColor.IsEmpty)
                {
                    band.RowTemplateStyle.BorderColor = band.RowTemplateStyle.BackColor;
                }
                if (band.RowTemplateStyle.BorderStyle == System.Web.UI.WebControls.BorderStyle.NotSet)
                {
                    band.RowTemplateStyle.BorderStyle = System.Web.UI.WebControls.BorderStyle.Ridge;
                }
                if (band.RowTemplateStyle.BorderWidth.IsEmpty && band.RowTemplateStyle.BorderDetails.WidthLeft.IsEmpty && band.RowTemplateStyle.BorderDetails.WidthTop.IsEmpty && band.RowTemplateStyle.BorderDetails.WidthRight.IsEmpty && band.RowTemplateStyle.BorderDetails.WidthBottom.IsEmpty)
                {
                    band.RowTemplateStyle.BorderDetails.WidthLeft = new Unit("3px");
                    band.RowTemplateStyle.BorderDetails.WidthTop = new Unit("3px");
                    band.RowTemplateStyle.BorderDetails.WidthRight = new Unit("3px");
                    band.RowTemplateStyle.BorderDetails.WidthBottom = new Unit("3px");
                }
            }

            return content;
        }

        /// <summary>
        /// Writes edited text back to the template named by templateName for the frame's verb.
        /// Empty text stores null, which clears the template, and row-edit text equal to the
        /// default placeholder is also stored as null. The verb cache must already exist here.
        /// </summary>
        public override void SetTemplateContent(ITemplateEditingFrame editingFrame, string templateName, string templateContent)
        {

            ITemplate tpl = null;
            string defaultContent = SR.GetString("DefaultRowTemplContent");
            string general = "\n";

            defaultContent = string.Format(defaultContent, general);
            if (templateContent != null && templateContent.Length != 0)
            {
                if (templateName == "RowEditTemplate")
                {
                    if (templateContent != defaultContent)
                        tpl = this.GetTemplateFromText(templateContent);
                }
                else
                    tpl = this.GetTemplateFromText(templateContent);
            }


            for (int i = 0; i < this._templateEditingVerbs.Length; i++)
            {
                if (this._templateEditingVerbs[i] == editingFrame.Verb)
                {
                    if (templateName == "HeaderTemplate")
                    {
                        ((ColumnsTemplateEditingVerb)editingFrame.Verb).column.HeaderTemplate = tpl;

                        break;
                    }
                    if (templateName == "CellTemplate")
                    {
                        ((ColumnsTemplateEditingVerb)editingFrame.Verb).column.CellTemplate = tpl;
                        break;
                    }
                    if (templateName == "FooterTemplate")
                    {
                        ((ColumnsTemplateEditingVerb)editingFrame.Verb).column.FooterTemplate = tpl;
                        break;
                    }
                    if (!(templateName == "RowEditTemplate")) break;
                    ((BandsTemplateEditingVerb)editingFrame.Verb).band.RowEditTemplate = tpl;
                    break;
                }
            }

        }

        /// <summary>
        /// Overridden with an empty body, so a change to the template editing verbs triggers no
        /// action in this designer.
        /// </summary>
        protected override void OnTemplateEditingVerbsChanged()
        {
        }


        /// <summary>
        /// True only when the component implements ICanEditNavBar and reports its nav bar as
        /// editable.
        /// </summary>
        private bool IsNavBarEditable()
        {
            ICanEditNavBar owner = null;

            owner = this.Component as ICanEditNavBar;

            return (owner != null && owner.IsNavBarEditable == true);
        }

        /// <summary>
        /// Handler of the nav bar verb; it hands editing to the component itself and does nothing
        /// for components that do not implement ICanEditNavBar.
        /// </summary>
        public virtual void OnEditNavBarClick(object o, EventArgs e)
        {
            ICanEditNavBar owner = null;
            owner = this.Component as ICanEditNavBar;
            if (owner != null)
                owner.EditNavBar();
        }

		/// <summary>
		/// Smart-tag list for the grid: Data items are always shown, while Behavior items appear
		/// only once a data source is selected. Each Behavior property writes grid layout defaults
		/// and then raises component-changed on the designer.
		/// </summary>
		internal class WebGridDesignerActionLists : Infragistics.WebUI.Design.DesignerBaseDesignerActionList
		{
			public WebGridDesignerActionLists(IComponent component, EventHandler onQuickDesignClick, UltraGridDesigner designer) : base(component, onQuickDesignClick)
			{
				this.designer = designer;

                // Localized texts are read once here; dataSourceIDNone is also the value
                // DataSourceID returns when nothing is set.
                this.dataSourceIDNone = SR.GetString("SmartTag_DataSourceIDNone");
                this.categoryData = SR.GetString("SmartTag_Category_Data");
                this.categoryBehavior = SR.GetString("SmartTag_Category_Behavior");

            }


			/// <summary>
			/// Maps to three layout settings: AllowAddNewDefault, AddNewRowDefault.Visible and
			/// AddNewBox.Hidden.
			/// </summary>
			public enum AllowRowAddingType
			{
				No = 0,
				AddNewButtons = 1,
				AddNewRow = 2
			}

			#region GetSortedActionItems()

			/// <summary>
			/// Data items are inserted at the front, in order, through catIndex, so they appear
			/// before the base class items; Behavior items are appended at the end.
			/// </summary>
			public override DesignerActionItemCollection GetSortedActionItems()
			{
				DesignerActionItemCollection items = base.GetSortedActionItems();

				// Data
				int catIndex = 0;
				items.Insert(catIndex++, new DesignerActionHeaderItem(this.categoryData));

                DesignerActionPropertyItem dsProp = new DesignerActionPropertyItem("DataSourceID", SR.GetString("SmartTag_DataSourceID"), this.categoryData);
                if (this.designer != null)
                {
                    dsProp.RelatedComponent = this.designer.Component;
                }
                items.Insert(catIndex++, dsProp);

                // Configure and refresh schema are offered only when a data source is selected and
                // its designer reports that it supports them.
                if (this.DataSourceID != this.dataSourceIDNone)
				{
                    if (this.designer.DesignerView != null && this.designer.DesignerView.DataSourceDesigner != null && this.designer.DesignerView.DataSourceDesigner.CanConfigure)
                        items.Insert(catIndex++, new DesignerActionMethodItem(this, "OnConfigure", SR.GetString("SmartTag_ConfigureDataSource"), this.categoryData));
                    if (this.designer.DesignerView != null && this.designer.DesignerView.DataSourceDesigner != null && this.designer.DesignerView.DataSourceDesigner.CanRefreshSchema)
                        items.Insert(catIndex++, new DesignerActionMethodItem(this, "OnRefreshSchema", SR.GetString("SmartTag_RefreshSchema"), this.categoryData));
				}

                // Opens the designer dialog at the "Edit Data Structure" node.
                items.Insert(catIndex++, new DesignerActionMethodItem(this, "OnEditDataStructure", SR.GetString("SmartTag_EditDataStructure"), this.categoryData));
                

				// Behavior
				if (this.DataSourceID != this.dataSourceIDNone)
				{
					items.Add(new DesignerActionHeaderItem(this.categoryBehavior));

					items.Add(new DesignerActionPropertyItem("EnableAJAX", SR.GetString("SmartTag_EnableAJAX"), this.categoryBehavior));
					items.Add(new DesignerActionPropertyItem("AllowCellUpdating", SR.GetString("SmartTag_AllowCellUpdating"), this.categoryBehavior));
					items.Add(new DesignerActionPropertyItem("AllowRowAdding", SR.GetString("SmartTag_AllowRowAdding"), this.categoryBehavior));
					items.Add(new DesignerActionPropertyItem("AllowRowDeletion", SR.GetString("SmartTag_AllowRowDeletion"), this.categoryBehavior));
					items.Add(new DesignerActionPropertyItem("AllowPaging", SR.GetString("SmartTag_AllowPaging"), this.categoryBehavior));
					items.Add(new DesignerActionPropertyItem("AllowSorting", SR.GetString("SmartTag_AllowSorting"), this.categoryBehavior));
                    items.Add(new DesignerActionPropertyItem("StationaryMargins", SR.GetString("SmartTag_StationaryMargins"), this.categoryBehavior));
                    items.Add(new DesignerActionPropertyItem("FixedColumns", SR.GetString("SmartTag_FixedColumns"), this.categoryBehavior));
				}

				return items;
			}

			#endregion // GetSortedActionItems() 

			#region Methods

			public void OnQuickDesign()
			{
				this.designer.OnQuickDesignClick(null,null);
			}

            public void OnConfigure()
            {
                if (this.designer.DesignerView != null && this.designer.DesignerView.DataSourceDesigner != null && this.designer.DesignerView.DataSourceDesigner.CanConfigure)
                    this.designer.DesignerView.DataSourceDesigner.Configure();
            }

            public void OnRefreshSchema()
            {
                if (this.designer.DesignerView != null && this.designer.DesignerView.DataSourceDesigner != null && this.designer.DesignerView.DataSourceDesigner.CanRefreshSchema)
                    this.designer.DesignerView.DataSourceDesigner.RefreshSchema(false);
            }

			public void OnEditDataStructure()
			{
                this.designer.OpenDesigner("Edit Data Structure");
			}

			#endregion // Methods

			#region Properties

			/// <summary>
			/// Shows the localized none text when the designer has no DataSourceID; the converter
			/// supplies the list of data sources to choose from.
			/// </summary>
			[TypeConverter(typeof(System.Web.UI.Design.WebControls.DataSourceIDConverter))]
			public string DataSourceID
			{
				get
				{
					if (this.designer != null)
					{
                        string value = this.designer.DataSourceID;
						if (value != null && value.Length > 0)
						{
							return value;
						}
					}
					return this.dataSourceIDNone;
				}
				set
				{
                    // The change runs as a designer transaction, so it is recorded as one undoable
                    // step named "Change Datasource".
                    TransactedChangeCallback tcc = new TransactedChangeCallback(this.DataSourceIDCallback);
                    System.Web.UI.Design.ControlDesigner.InvokeTransactedChange(this.designer.Component, tcc, value, "Change Datasource");
				}
			}

            /// <summary>
            /// Sets the value through the property descriptor so the normal change notifications
            /// fire. It returns false when there is no designer or component, which aborts the
            /// transaction.
            /// </summary>
            private bool DataSourceIDCallback(object val)
            {
                string value = val as string;
                if (this.designer != null && this.designer.Component != null)
                {
                    PropertyDescriptor pd = TypeDescriptor.GetProperties(this.designer.Component)["DataSourceID"];
                    if (pd != null)
                    {
                        pd.SetValue(this.designer.Component, value);
                    }
                    return true;
                }
                return false;
            }

			/// <summary>
			/// Reads true for both Yes and RowTemplateOnly. Setting true always writes Yes, so a
			/// RowTemplateOnly default becomes Yes when it is set again.
			/// </summary>
			public bool AllowCellUpdating
			{
				get
				{
                    return this.designer.Grid.DisplayLayout.AllowUpdateDefault == AllowUpdate.Yes || this.designer.Grid.DisplayLayout.AllowUpdateDefault == AllowUpdate.RowTemplateOnly;
				}
				set
				{
					// Turning updating off sets the layout default to No, which also clears
					// RowTemplateOnly.
					if (value == true)
					{
                        this.designer.Grid.DisplayLayout.AllowUpdateDefault = AllowUpdate.Yes;
						
					}
					else
					{
                        this.designer.Grid.DisplayLayout.AllowUpdateDefault = AllowUpdate.No;
					}
                    this.designer.RaiseComponentChanged();
				}
			}




			/// <summary>
			/// AddNewRow is reported only when adding is allowed and the add-new row is visible;
			/// allowed adding without that row reads as AddNewButtons.
			/// </summary>
			public AllowRowAddingType AllowRowAdding
			{
				get
				{
					if (this.designer.Grid.DisplayLayout.AllowAddNewDefault == AllowAddNew.Yes)
					{
                        if (this.designer.Grid.DisplayLayout.AddNewRowDefault.Visible == AddNewRowVisible.Yes)
						{
                            return AllowRowAddingType.AddNewRow;
						}
						else
						{
							return AllowRowAddingType.AddNewButtons;
						}
					}
					return AllowRowAddingType.No;
				}
				set
				{
					switch (value)
					{
						case AllowRowAddingType.No:
                            this.designer.Grid.DisplayLayout.AllowAddNewDefault = AllowAddNew.No;
                            this.designer.Grid.DisplayLayout.AddNewRowDefault.Visible = AddNewRowVisible.No;
                            this.designer.Grid.DisplayLayout.AddNewBox.Hidden = true;
							break;

						case AllowRowAddingType.AddNewButtons:
							// change AllowAddNew to appropriate setting
                            this.designer.Grid.DisplayLayout.AllowAddNewDefault = AllowAddNew.Yes;
                            this.designer.Grid.DisplayLayout.AddNewRowDefault.Visible = AddNewRowVisible.No;
                            this.designer.Grid.DisplayLayout.AddNewBox.Hidden = false;
							break;

						case AllowRowAddingType.AddNewRow:
							// change AllowAddNew and Add New Row to appropriate setting
                            this.designer.Grid.DisplayLayout.AllowAddNewDefault = AllowAddNew.Yes;
                            this.designer.Grid.DisplayLayout.AddNewRowDefault.Visible = AddNewRowVisible.Yes;
                            this.designer.Grid.DisplayLayout.AddNewBox.Hidden = false;
							break;
					}
                    this.designer.RaiseComponentChanged();
				}
			}
			
			/// <summary>
			/// Only Yes reads as true; any other default, including one not set, reads as false.
			/// </summary>
			public bool AllowRowDeletion
			{
				get
				{
                    return this.designer.Grid.DisplayLayout.AllowDeleteDefault == AllowDelete.Yes;
				}
				set
				{
					if (value == true)
					{
                        this.designer.Grid.DisplayLayout.AllowDeleteDefault = AllowDelete.Yes;
					}
					else
					{
                        this.designer.Grid.DisplayLayout.AllowDeleteDefault = AllowDelete.No;
					}
                    this.designer.RaiseComponentChanged();
				}
			}

			
			/// <summary>
			/// Paging also sets the preview row count in GetDesignTimeHtml to the pager's PageSize.
			/// </summary>
			public bool AllowPaging
			{
				get
				{
                    return this.designer.Grid.DisplayLayout.Pager.AllowPaging;
				}
				set
				{
                    this.designer.Grid.DisplayLayout.Pager.AllowPaging = value;
                    this.designer.RaiseComponentChanged();
				}
			}

			
			/// <summary>
			/// The header click action is switched together with sorting: single sort when sorting
			/// is on, select when it is off.
			/// </summary>
			public bool AllowSorting
			{
				get
				{
                    return this.designer.Grid.DisplayLayout.AllowSortingDefault == Infragistics.WebUI.UltraWebGrid.AllowSorting.Yes;
				}
				set
				{
					if (value == true)
					{
                        this.designer.Grid.DisplayLayout.AllowSortingDefault = Infragistics.WebUI.UltraWebGrid.AllowSorting.Yes;
                        this.designer.Grid.DisplayLayout.HeaderClickActionDefault = HeaderClickAction.SortSingle;
					}
					else
					{
                        this.designer.Grid.DisplayLayout.AllowSortingDefault = Infragistics.WebUI.UltraWebGrid.AllowSorting.No;
                        this.designer.Grid.DisplayLayout.HeaderClickActionDefault = HeaderClickAction.Select;
					}
                    this.designer.RaiseComponentChanged();
				}
			}

			public StationaryMargins StationaryMargins
			{
				get
				{
                    return this.designer.Grid.DisplayLayout.StationaryMargins;
				}
				set
				{
					// Changing this setting alone has no visible effect unless StationaryMarginsOutlookGroupBy
					// is also turned on, so that setting is forced along with it.
                    this.designer.Grid.DisplayLayout.StationaryMargins = value;
					
                    if (value != StationaryMargins.No)
					{
						// Enable StationaryMarginsOutlookGroupBy
                        this.designer.Grid.DisplayLayout.StationaryMarginsOutlookGroupBy = true;
					}
					else
					{
						// Disable StationaryMarginsOutlookGroupBy
                        this.designer.Grid.DisplayLayout.StationaryMarginsOutlookGroupBy = false;
					}
                    this.designer.RaiseComponentChanged();
				}
			}

			public bool FixedColumns
			{
				get
				{
                    return this.designer.Grid.DisplayLayout.UseFixedHeaders;
				}
				set
				{
					// Changing this setting alone has no visible effect unless the fixed header
					// indicator is also set, so that setting is forced along with it.
                    this.designer.Grid.DisplayLayout.UseFixedHeaders = value;
					
                    if (value == true)
					{
                        this.designer.Grid.DisplayLayout.FixedHeaderIndicatorDefault = FixedHeaderIndicator.Button;
					}
					else
					{
                        this.designer.Grid.DisplayLayout.FixedHeaderIndicatorDefault = FixedHeaderIndicator.None;
					}
                    this.designer.RaiseComponentChanged();
				}
			}

            /// <summary>
            /// Reads true only when LoadOnDemand is Xml; the Browser level is not checked when
            /// reading.
            /// </summary>
            public bool EnableAJAX
            {
                get
                {
                    return this.designer.Grid.DisplayLayout.LoadOnDemand == LoadOnDemand.Xml;
                }
                set
                {
                    // Browser level and LoadOnDemand are switched together between Xml and the automatic level.
                    if (value == true)
                    {
                        this.designer.Grid.Browser = BrowserLevel.Xml;
                        this.designer.Grid.DisplayLayout.LoadOnDemand = LoadOnDemand.Xml;
                    }
                    else
                    {
                        this.designer.Grid.DisplayLayout.LoadOnDemand = LoadOnDemand.NotSet;
                        this.designer.Grid.Browser = BrowserLevel.Auto;
                    }
                    this.designer.RaiseComponentChanged();
                }
            }

			#endregion // Properties

			#region Private Variables

			/// <summary>
			/// Owning designer, used to reach the grid, its designer view and
			/// RaiseComponentChanged.
			/// </summary>
			private UltraGridDesigner designer = null;
			private string dataSourceIDNone = string.Empty;
			private string categoryData = string.Empty;
			private string categoryBehavior = string.Empty;
			
			#endregion // Private Variables
		}
	}
}
