/*
 * Holds the WebCombo's rendering, selection and behavior settings and persists them through
 * ASP.NET view state. Most properties live in a lazily created StateBag under string keys and
 * return a fixed default while their key holds null. ExpandEffects, ClientSideEvents and Style
 * keep their own state, and a few fields such as Name and CompactRendering are not saved at all.
 * Selection is stored only as a row index and is resolved against the grid field. Several setters
 * push values into that grid, so grid, and combo for the image URLs, must be assigned before those
 * members are used. SaveViewState packs effects, client events, the bag and the style into a
 * four-slot array that LoadViewState unpacks in the same order.
 */
using System;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Xml;
using System.Text;
using System.Drawing.Design;

using Infragistics.WebUI.UltraWebGrid;

using Infragistics.WebUI.Shared;
using Infragistics.WebUI.Shared.Util;
using Style = Infragistics.WebUI.Shared.Style;

namespace Infragistics.WebUI.WebCombo
{
    /// <summary>
    /// Properties for the WebCombo
    /// </summary>
	internal class RenderProps : IStateManager
    {
        #region Constants

        const string javaScriptFileNameDefault = null;
        const string javaScriptFileNameCommon = null;

        const string dropImage1Default = "ig_cmboDown1.bmp";
        const string dropImage2Default = "";
        const string dropImageXP1Default = "";
        const string dropImageXP2Default = "";

		/// <summary>
		/// Gets the virtual directory name where the default images exist.
		/// </summary>
		internal const string imageDirectoryDefault = "/ig_common/images/";

		#endregion //Constants

		#region Variables

        /// <summary>
        /// Flag used to force the combo into designer mode when used within the designer.
        /// </summary>
        internal bool demo = false;

        /// <summary>
        /// Indicates that the drop-down should be displayed even when hidden.
        /// </summary>
        internal bool _showDesignTimeDropDown;

        /// <summary>
        /// Gets the underlying component responsible for displaying the drop-down.
        /// </summary>
        /// <seealso cref="Infragistics.WebUI.UltraWebGrid.UltraWebGrid"/>
        internal Infragistics.WebUI.UltraWebGrid.UltraWebGrid grid;

        /// <summary>
        /// Gets the <see cref="WebCombo"/> to which these properties belong.
        /// </summary>
        /// <seealso cref="WebCombo"/>
        internal WebCombo combo;

        /// <summary>
        /// Cache of the last resolved row. The SelectedRowIndex entry in the bag is what persists,
        /// and the getter overwrites this field from it on every read.
        /// </summary>
        UltraGridRow selectedRow;

        /// <summary>
        /// Determines the data source and the action taken when asynchronous updates occur
        /// </summary>
        internal object dataValue;

        /// <summary>
        /// Backing field for ExpandEffects. The constructor fills it, but the setter accepts null,
        /// which is why TrackViewState checks it.
        /// </summary>
        internal ExpandEffects expandEffects;

        /// <summary>
        /// Created with the object, so ClientSideEvents is non-null unless a caller assigns null.
        /// </summary>
        private ClientSideEvents clientSideEvents = new ClientSideEvents();
		/// <summary>
		/// Set once TrackViewState runs. The ViewState getter reads it so that a bag created
		/// afterwards starts tracking immediately and its values are saved.
		/// </summary>
		private bool _isTrackingViewState;

        /// <summary>
        /// Specifies whether the Combo is in the read-only or editable mode.
        /// </summary>
        /// <seealso cref="Editable"/>
        internal bool bEditable;

	    /// <summary>
	    /// Plain field that defaults to true. It is not part of SaveViewState, so a change lasts
	    /// only as long as this object.
	    /// </summary>
	    internal bool		bCompactRendering = true;
        internal Style style;
        /// <summary>
        /// Name and UniqueID, like bSelectedRowChangedEvent below, are held in fields only and are
        /// not written to view state.
        /// </summary>
        private string name;
        private string uniqueID;
        private bool bSelectedRowChangedEvent;

        /// <summary>
        /// Passed to GetWebResourceUrl so the default drop images are looked up among the resources
        /// embedded with the WebCombo type.
        /// </summary>
        private System.Type webComboType = typeof(WebCombo);

		/// <summary>
		/// Stays null until the ViewState property is first read, so a RenderProps whose bag was
		/// never touched saves null for that slot.
		/// </summary>
		StateBag _viewState;

        #endregion //Variables

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="RenderProps"/> class 
        /// </summary>
        public RenderProps() 
		{
            // Default style, so HasStyle is true and SaveViewState includes the style's state
            // unless a caller clears it.
            Style = new Style();

            this.ExpandEffects = new ExpandEffects();
		}
        #endregion //Constructor

        #region Public

        #region Data

        /// <summary>
        /// Gets/Sets the DataTextField property 
        /// </summary>
        public string DataTextField
        {
            get
            {
	            // Null when never assigned, since the bag holds nothing for the key.
	            return (string)ViewState["DataTextField"];
            }
            set
            {
               ViewState["DataTextField"] = value;
            }
        }

        /// <summary>
        /// Gets/Sets the DataValueField property 
        /// </summary>
        public string DataValueField
        {
            get
            {
	            return (string)ViewState["DataValueField"];
            }
            set
            {
               ViewState["DataValueField"] = value;
            }
        }

        #endregion //Data

        #region Selection

        /// <summary>
        /// Gets/Sets the SelectedIndex property 
        /// </summary>
        public int SelectedIndex
        {
            get
            {
	            // -1 means no selection. SelectedIndex and SelectedRow share the SelectedRowIndex
	            // key, so setting either changes what the other reads.
	            int iRowIndex = -1;

	            object o = ViewState["SelectedRowIndex"];
	            if (o != null)
		            iRowIndex = (int)o;

	            return iRowIndex;
            }
            set
            {
               // Stored without checking against grid.Rows; the SelectedRow getter later indexes
               // the grid's rows with this number.
               ViewState["SelectedRowIndex"] = value;				
            }
        }

        /// <summary>
        /// Gets/Sets the SelectedRow property 
        /// </summary>
        public UltraGridRow SelectedRow
        {
            get
            {
	            int iRowIndex = -1;

	            object o = ViewState["SelectedRowIndex"];

	            if (o != null)
		            iRowIndex = (int)o;

	            // Each read looks the index up in grid.Rows, so grid must be set. For a stored
	            // index of 2 the result is grid.Rows[2], and that row is also cached in
	            // selectedRow.
	            if (iRowIndex != -1)
		            this.selectedRow = this.grid.Rows[iRowIndex];
	            else
		            return null;
            
                return this.selectedRow;
            }
            set
            {
               this.selectedRow = value;

               // A null row writes null, which the getters treat like a missing key and read as
               // -1.
               if (null != value)
                   ViewState["SelectedRowIndex"] = value.Index;
               else
                   ViewState["SelectedRowIndex"] = null;
            }
        }

        /// <summary>
        /// Gets/Sets the DisplayValue property 
        /// </summary>
        public string DisplayValue
        {
            get
            {
	            return (string)ViewState["DisplayValue"];
            }
            set
            {
               ViewState["DisplayValue"] = value;
            }
        }

        /// <summary>
        /// Gets/Sets the DataValue property 
        /// </summary>
        public object DataValue
        {
            get 
            {
                // There are three outcomes. A selected row and a non-empty DataValueField give
                // that row's cell value in the named column. A selected row with no DataValueField
                // gives null. No selection gives the dataValue field, which the setter fills only
                // in XmlHTTP mode.
                UltraGridRow row = this.SelectedRow;

                if (null != row)
                {
                    if (null != this.DataValueField && this.DataValueField.Length > 0)
                    {
                        return row.Cells.FromKey(this.DataValueField).Value;
                    }
                }
                else
                    return this.dataValue;
	
	            return null;

            }
            set
            {
	            bool selectionFound = false;
	            int iValueIndex = -1;
	            // grid must be set; its columns decide which cell is compared with the new value.
	            ColumnsCollection columns = this.grid.Columns;
	            UltraGridColumn column = null;

                if (null != this.DataValueField && this.DataValueField.Length > 0)
                {
	                column = columns.FromKey(this.DataValueField);
	
	                if (null != column)
		                iValueIndex = column.Index;
                }

	            // Falls back to the first column when DataValueField is empty or names no column.
	            // With no columns at all the index stays -1 and no row is searched.
	            if (iValueIndex < 0 && columns.Count > 0)
		            iValueIndex = 0;
	
	            // When a match is found, only the selection changes; dataValue and DisplayValue
	            // keep their earlier values.
	            if (iValueIndex > -1)
	            {
		            // Scans rows in order, and the first match becomes the selection. Null matches
		            // a null cell; otherwise value.Equals decides, so a boxed int 5 does not match
		            // a long 5 in the cell.
		            foreach (UltraGridRow row in grid.Rows)
		            {
			            if ((null == value && null == row.Cells[iValueIndex].Value) || 
				            (null != value && value.Equals(row.Cells[iValueIndex].Value)))
			            {
				            this.SelectedRow = row;
				            selectionFound = true;
				            break;
			            }
		            }
	            }

                //Copy the value
	            if (!selectionFound)
	            {
                    // No row matched, so the selection is cleared. The value is then either kept
                    // in dataValue (XmlHTTP mode) or shown as text. For example, with Editable
                    // false and value "abc", DisplayValue becomes the empty string.
                    this.SelectedRow = null;
		
		            if(this.EnableXmlHTTP)
		            {
			             this.dataValue = value;
                    }
                    else
                        this.DisplayValue = (this.Editable && null != value) ? value.ToString() : string.Empty;
	            }
            }
        }

        /// <summary>
        /// Enables or disables the extended functionality.
        /// </summary>
        /// <remarks>ECMAScript version is 1.2 or higher and updateable content is not supported</remarks>
        public bool EnableXmlHTTP
        {
            get
            {
                // The key's presence is the flag. Any stored value reads as true, and the false
                // branch of the setter writes null so it reads as false.
                if (ViewState["EnableXmlHTTP"] == null)
                    return false;
                else
                    return true;
            }
            set
            {
                // Both branches reconfigure grid only if it exists at that moment. False resets
                // Browser and LoadOnDemand to NotSet, true sets both to Xml, and either way
                // DropDownComboInitDataSource is refreshed from combo. A grid assigned later does
                // not pick these settings up from this property.
                if (value == false)
                {
                    ViewState["EnableXmlHTTP"] = null;
		
		            if (null != grid)
		            {
			            grid.Browser = Infragistics.WebUI.UltraWebGrid.BrowserLevel.NotSet;
			            grid.DisplayLayout.LoadOnDemand = Infragistics.WebUI.UltraWebGrid.LoadOnDemand.NotSet;

			            if (null != combo)
				            grid.DropDownComboInitDataSource = combo.InitializeDataSourceHandled();
		            }
                }
                else
                {
		            if (null != grid)
		            {
			            grid.Browser = Infragistics.WebUI.UltraWebGrid.BrowserLevel.Xml;
			            grid.DisplayLayout.LoadOnDemand = Infragistics.WebUI.UltraWebGrid.LoadOnDemand.Xml;

			            if (null != combo)
				            grid.DropDownComboInitDataSource = combo.InitializeDataSourceHandled();
		            }

                    ViewState["EnableXmlHTTP"] = true;
                }
            }
        }

        /// <summary>
        /// Enables or disables the progress indicator. 
        /// </summary>
        public bool EnableProgressIndicator
        {
            get
            {
                // Storage is inverted so that the default is true: only false is written, and true
                // writes null. Setting false stores false, the key is no longer null, and the
                // getter returns false.
                return ViewState["EnableProgressIndicator"] == null;
            }
            set
            {
                if (value == false)
                    ViewState["EnableProgressIndicator"] = false;
                else
                    ViewState["EnableProgressIndicator"] = null;
            }
        }

        #endregion //Selection

        #region Visual

        /// <summary>
        /// Contains information about visul effects of the combo's expansion
        /// </summary>
        public ExpandEffects ExpandEffects
        {
            get
            {
                return this.expandEffects;
            }
            set
            {
                this.expandEffects = value;
            }
        }

        /// <summary>
        /// Gets/Sets whether the Combo will display in a compact mode than one that fits with most WebControls.
        /// </summary>
        public bool CompactRendering
        {
            get 
            {
                return this.bCompactRendering;
            }
            set 
            {
                this.bCompactRendering = value;
            }
        }

        /// <summary>
        /// Gets/Sets the DropdownWidth property 
        /// </summary>
        public Unit DropdownWidth
        {
            get
            {
                // 325 pixels when unset; DropdownHeight below defaults to 130 pixels.
                object o = ViewState["DropDownWidth"];
                if (o == null)
                    return new Unit("325px");
                else
                    return (Unit)o;
            }
            set
            {
                // grid must be set. A percentage is not passed through: the grid gets 100% while
                // the property keeps the original, so setting 50% leaves grid.Width at 100% and
                // this getter returning 50%.
                if (value.Type == UnitType.Percentage)
                    this.grid.Width = Unit.Percentage(100);
                else
                    this.grid.Width = value;

                ViewState["DropDownWidth"] = value;
            }
        }

        /// <summary>
        /// Gets/Sets the DropdownHeight property 
        /// </summary>
        public Unit DropdownHeight
        {
            get
            {
                object o = ViewState["DropDownHeight"];
                if (o == null)
                    return new Unit("130px");
                else
                    return (Unit)o;
            }
            set
            {
                // Same rule as DropdownWidth: a percentage height gives the grid 100%, while the
                // bag keeps the value as given.
                if (value.Type == UnitType.Percentage)
                    this.grid.Height = Unit.Percentage(100);
                else
                    this.grid.Height = value;

                ViewState["DropDownHeight"] = value;
            }
        }

        /// <summary>
        /// Gets/sets whether the text can be edited 
        /// </summary>
        public bool Editable  
        {
            get
            {
                object o = ViewState["Editable"];
                if (o == null)
                    return false;
                else
                    return (bool)o;
            }
            set
            {
               ViewState["Editable"] = value;
            }
        }

        /// <summary>
        /// Gets/Sets the ClientSideEvents property 
        /// </summary>
        public ClientSideEvents ClientSideEvents 
        {
            get
            {
                return this.clientSideEvents;
            }
            set
            {
                this.clientSideEvents = value;
            }
        }


        /// <summary>
        /// Gets/Sets the Style for the rendered this.grid.
        /// </summary>
        public Style Style 
        {
            get
            {
                return this.style;
            }
            set
            {
                this.style = value;
            }
        }

        /// <summary>
        /// The Style setter accepts null, so SaveViewState and TrackViewState check this before
        /// touching the style.
        /// </summary>
        internal bool HasStyle
        {
            get 
            {
                return this.style != null;
            }
        }

        /// <summary>
        /// Gets/Sets the SelForeColor property 
        /// </summary>
        public Color SelForeColor
        {
            get
            {
                // White when unset; SelBackColor below defaults to DarkBlue.
                object o = ViewState["SelForeColor"];
                if (o == null)
                    return System.Drawing.Color.White;
                else
                    return (Color)o;
            }
            set
            {
               ViewState["SelForeColor"] = value;
            }
        }

        /// <summary>
        /// Gets/Sets the SelBackColor property 
        /// </summary>
        public Color SelBackColor
        {
            get
            {
                object o = ViewState["SelBackColor"];
                if (o == null)
                    return System.Drawing.Color.DarkBlue;
                else
                    return (Color)o;
            }
            set
            {
               ViewState["SelBackColor"] = value;
            }
        }

        /// <summary>
        /// Gets/Sets the location of the javascript file that contains the combo's functionality.
        /// </summary>
        public string JavaScriptFileName
        {
            get
            {
                object o = ViewState["JSFileName"];

                if (o == null)
                    return null;
                else
                    return (string)o;
            }
            set
            {
                ViewState["JSFileName"] = value;
            }
        }
        
        /// <summary>
        /// Gets/Sets the location of the javascript file that contains the combo's functionality.
        /// </summary>
        /// <remarks>WebCombo and the Editor register a common set of the client-side helper scripts.
        /// This property allows to specify location of the file containig the common helper scripts.</remarks>
        public string JavaScriptFileNameCommon
        {
            get
            {
                object o = ViewState["JSFileNameCommon"];

                if (o == null)
                    return null;
                else
                    return (string)o;
            }
            set
            {
                ViewState["JSFileNameCommon"] = value;
            }
        }

        /// <summary>
        /// Turns an image path into a URL by testing cases in order. Null gives the empty string,
        /// and a path starting with "~/" is resolved against the combo. A path whose last slash is
        /// its first character, one starting with "./" or "../", or one not starting with a
        /// non-empty ImageDirectory is returned as is. A path inside ImageDirectory keeps only its
        /// file name and gets the resolved directory as prefix. A bare file name with an empty
        /// ImageDirectory gets the resolved default directory.
        /// </summary>
        private string GetResolvedImage(string image)
        {
            if (null == image)
                return "";

            // Index of the last slash, or -1 for a bare file name. With the default directory,
            // "/ig_common/images/a.bmp" gives 17 and starts with ImageDirectory, so it resolves to
            // the directory plus "a.bmp". A bare "a.bmp" fails the StartsWith test and comes back
            // unchanged.
            int folderPathStart = image.LastIndexOf("/");

            if (image.StartsWith("~/"))
			{
				return ClientScript.ResolveUrl(image, this.combo);
			}
            else if (folderPathStart == 0 || image.StartsWith("./") || image.StartsWith("../") ||
                (ImageDirectory != null && ImageDirectory.Length > 0 && !image.StartsWith(ImageDirectory)))
                return image;
            else if (this.ImageDirectory != null && this.ImageDirectory.Length > 0)
            {
                if (folderPathStart != -1)
                    image = image.Substring(folderPathStart + 1, image.Length - folderPathStart - 1);
                return ClientScript.ResolveImageDirectory(this.ImageDirectory, this.combo) + image;
            }
            else if (folderPathStart == -1)
                return ClientScript.ResolveImageDirectory(imageDirectoryDefault, this.combo) + image;

            // Reached only when ImageDirectory is empty and the path has a slash after its first
            // character.
            return image;
        }

        /// <summary>
        /// Gets/Sets the DropImage1 property 
        /// </summary>
	    public string DropImage1Resolved
	    {
		    get
		    {
                // Needs combo to be set. An empty DropImage1 uses the bitmap embedded with
                // WebCombo when a Page is available. Without a Page the empty string goes to
                // GetResolvedImage, which with the default ImageDirectory returns it unchanged.
                if ((null == DropImage1 || DropImage1.Length == 0) && null != this.combo.Page)
                    return this.combo.Page.ClientScript.GetWebResourceUrl(this.webComboType, "Infragistics.WebUI.WebCombo.img.ig_cmboDown1.bmp");

                return GetResolvedImage(this.DropImage1);
	        }
	    }

        /// <summary>
        /// Gets/Sets the DropImage1 property 
        /// </summary>
	    public string DropImage1
	    {
		    get
		    {
			    // Empty string rather than null when unset, which the Resolved getter treats as no
			    // custom image.
			    object o = ViewState["DropImage1"];
			    if (o == null)
				    return string.Empty;
			    else
				    return (string)o;
		    }
		    set
		    {
			    ViewState["DropImage1"] = value;
		    }
	    }

        /// <summary>
        /// Gets/Sets the DropImage2 property 
        /// </summary>
	    public string DropImage2Resolved
	    {
		    get 
		    {
                // Same rule as DropImage1Resolved, with the second embedded drop image; the two XP
                // getters below follow it as well.
                if ((null == DropImage2 || DropImage2.Length == 0) && null != this.combo.Page)
                    return this.combo.Page.ClientScript.GetWebResourceUrl(this.webComboType, "Infragistics.WebUI.WebCombo.img.ig_cmboDown2.bmp");

				return GetResolvedImage(this.DropImage2);
		    }
	    }

        /// <summary>
        /// Gets/Sets the DropImage2 property 
        /// </summary>
	    public string DropImage2
	    {
		    get
		    {
			    object o = ViewState["DropImage2"];
			    if (o == null)
				    return string.Empty;
			    else
				    return (string)o;
		    }
		    set
		    {
			    ViewState["DropImage2"] = value;
		    }
	    }

        /// <summary>
        /// Gets/Sets the DropImageXP1 property 
        /// </summary>
        public string DropImageXP1Resolved
	    {
		    get 
		    {
                if ((null == DropImageXP1 || DropImageXP1.Length == 0) && null != this.combo.Page)
                    return this.combo.Page.ClientScript.GetWebResourceUrl(this.webComboType, "Infragistics.WebUI.WebCombo.img.ig_cmboDownXP1.bmp");

				return GetResolvedImage(this.DropImageXP1);
		    }
	    }

        /// <summary>
        /// Gets/Sets the DropImageXP1 property 
        /// </summary>
	    public string DropImageXP1
	    {
		    get
		    {
			    object o = ViewState["DropImageXP1"];
			    if (o == null)
				    return string.Empty;
			    else
				    return (string)o;
		    }
		    set
		    {
			    ViewState["DropImageXP1"] = value;
		    }
	    }


        /// <summary>
        /// Gets/Sets the DropImageXP2 property 
        /// </summary>
        public string DropImageXP2Resolved
	    {
		    get 
		    {
                if ((null == DropImageXP2 || DropImageXP2.Length == 0) && null != this.combo.Page)
                    return this.combo.Page.ClientScript.GetWebResourceUrl(this.webComboType, "Infragistics.WebUI.WebCombo.img.ig_cmboDownXP2.bmp");

			    return GetResolvedImage(this.DropImageXP2);
		    }
	    }

        /// <summary>
        /// Gets/Sets the DropImageXP2 property 
        /// </summary>
	    public string DropImageXP2
	    {
		    get
		    {
			    object o = ViewState["DropImageXP2"];
			    if (o == null)
				    return string.Empty;
			    else
				    return (string)o;
		    }
		    set
		    {
			    ViewState["DropImageXP2"] = value;
		    }
	    }

        /// <summary>
        /// Gets/Sets the HideDropDowns property 
        /// </summary>
        public bool HideDropDowns
        {
            get
            {
                // True unless false has been stored; a stored null also reads as true.
                object o = ViewState["HideDropDowns"];
                return (null == o || ((bool)o == true));
            }
            set
            {
               ViewState["HideDropDowns"] = value;
            }
        }

        /// <summary>
        /// Gets/Sets the ImageDirectory property 
        /// </summary>
	    public string ImageDirectory
	    {
		    get
		    {
		        // The default directory is returned only when the stored value is null. An empty
		        // string set earlier comes back empty, which changes how GetResolvedImage treats
		        // bare file names.
		        object val = ViewState["ImageDir"];
                if (val == null) 
			    {
				    return imageDirectoryDefault;
			    }
			    return (string)val;
		    }
		    set
		    {
				// Normalizes non-empty input: backslashes become slashes and a trailing slash is
				// added, so "images\combo" is stored as "images/combo/". Null and empty values are
				// stored as given.
				string strDir = value;
				if (null != strDir && strDir.Length > 0)
				{
					strDir = strDir.Replace('\\', '/');
					if (!(strDir.EndsWith("/")))
					  strDir += "/";
				}
			    ViewState["ImageDir"] = strDir;
		    }
	    }

        #endregion //Visual

        #region Behavior

        /// <summary>
        /// Gets/Sets the Name property 
        /// </summary>
        public string Name
        {
            get
            {
	            return this.name;
	        
            }
            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// Gets/Sets the UniqueID property 
        /// </summary>
        public string UniqueID
        {
            get
            {
	            return this.uniqueID;
	        
            }
            set
            {
                this.uniqueID = value;
            }
        }

	    internal bool SelectedRowChangedEvent
	    {
		    get
		    {
			    return this.bSelectedRowChangedEvent;
		    }
		    set
		    {
			    this.bSelectedRowChangedEvent = value;
		    }
	    }

        /// <summary>
        /// Gets/Sets the ComboTypeAhead property 
        /// </summary>
        public TypeAhead ComboTypeAhead
        {
            get
            {
                // Extended when unset. The setter stores the enum as an int, and this getter casts
                // the stored object straight back to TypeAhead.
                object o = ViewState["ComboTypeAhead"];
                if (o == null)
                    return TypeAhead.Extended;
                else
                    return (TypeAhead)o;
            }
            set
            {
               ViewState["ComboTypeAhead"] = (int)value;
            }
        }

        /// <summary>
        /// Gets/Sets the WebCombo version for which these properties are valid
        /// </summary>
        public string Version
        {
            get
            {
				object o = ViewState["Version"];
				return (o != null ? (string)o : null);
            }
            set
            {
                ViewState["Version"] = value;
            }
        }

        /// <summary>
        /// Gets/Sets the BaseTableName property 
        /// </summary>
        public string BaseTableName
		{
			get
			{
				object o = ViewState["BaseTableName"];
				return (o != null ? (string)o : null);
			}
			set
			{
				ViewState["BaseTableName"] = value;
			}
		}


        /// <summary>
        /// Gets the ViewState property 
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected StateBag ViewState
        {
            get
            {
				// Created on first access. StateBag(false) makes keys case-sensitive, and if
				// tracking has already begun, the new bag tracks at once so values set now are
				// saved.
				if (null == _viewState)
				{
					_viewState = new StateBag(false);
					if (this._isTrackingViewState)
						((IStateManager)_viewState).TrackViewState();
				}
                
				return _viewState;


            }
        }

		/// <summary>
		/// Marks every key already in the bag dirty, so the next SaveViewState includes them even
		/// if they were set before tracking began. Does nothing when the bag has not been created.
		/// </summary>
		internal void SetDirty()
		{
			if (null != _viewState)
			{
				foreach (string key in _viewState.Keys)
					_viewState.SetItemDirty(key, true);
			}
		}

        #endregion //Behavior

        #endregion //Public
        
        #region IStateManager Interface

		bool IStateManager.IsTrackingViewState
		{
			get
			{
				return this._isTrackingViewState;
			}
		}

		/// <summary>
		/// Expects null or the four-slot array built by SaveViewState; any other length throws
		/// ArgumentException. With null, ExpandEffects and ClientSideEvents still receive
		/// LoadViewState(null), while the bag and the style are left untouched.
		/// </summary>
		void IStateManager.LoadViewState(object savedState)
		{
			object effectsState = null;
			object clientEventsState = null;
			object[] myState = null;
            
			if (null != savedState)
			{
				myState = (object[])savedState;
				if (4 != myState.Length)
					throw new ArgumentException(SR.GetString("LE_V2_Exception_0"));


				effectsState		= myState[0];
				clientEventsState	= myState[1];
			}

			((IStateManager)this.ExpandEffects).LoadViewState(effectsState);
			((IStateManager)this.ClientSideEvents).LoadViewState(clientEventsState);

			// Slot 2 holds the bag's state; reading ViewState creates the bag if needed before
			// loading into it.
			if (null != myState && myState[2] != null)
			((IStateManager)this.ViewState).LoadViewState(myState[2]);

            if (null != myState && myState[3] != null)
            {
                // Puts the style into tracking mode if it is not already, even when this object's
                // own TrackViewState has not run.
                if (!((IStateManager)this.Style).IsTrackingViewState)
                    ((IStateManager)this.Style).TrackViewState();
                ((IStateManager)this.Style).LoadViewState(myState[3]);
            }

		}

        /// <summary>
        /// Saves the state of the control to a System.Object instance.
        /// </summary>
		object IStateManager.SaveViewState()
		{
			// The slot order (effects, client events, bag, style) must match the indexes
			// LoadViewState reads.
			object effects = ((IStateManager)this.ExpandEffects).SaveViewState();
			object clientEvents = ((IStateManager)this.ClientSideEvents).SaveViewState();
            object styleVS = null;
            if (this.HasStyle)
                styleVS = ((IStateManager)this.Style).SaveViewState();
			object myself = null;
			// A bag that was never created contributes null rather than being created here.
			if (null != _viewState)
				myself = ((IStateManager)_viewState).SaveViewState();

            // Returns null when all four parts are null, so nothing is stored. Otherwise the
            // result always has four slots, which satisfies the length check in LoadViewState.
            if (null != effects || null != myself || null != clientEvents || null != styleVS)
            {
                return new object[] { effects, clientEvents, myself, styleVS };
            }

            return null;
        }

        /// <summary>
        /// Causes the tracking of state changes.
        /// </summary>
		void IStateManager.TrackViewState()
		{
			// Set before the children so that any bag created later through ViewState also begins
			// tracking.
			_isTrackingViewState = true;

			// The ExpandEffects and ClientSideEvents setters accept null, so both are checked
			// before use.
			if (null != expandEffects)
				((IStateManager)expandEffects).TrackViewState();

			if (null != clientSideEvents)
				((IStateManager)clientSideEvents).TrackViewState();

            // The style tracks from here on, whether or not the StateBag exists yet.
            if (null != _viewState)
            {
                ((IStateManager)_viewState).TrackViewState();
            }
            if (this.HasStyle)
                ((IStateManager)this.Style).TrackViewState();
		}

		#endregion IStateManager Interface
	}
}
