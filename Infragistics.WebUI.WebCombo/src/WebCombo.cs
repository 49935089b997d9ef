using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Drawing;
using System.Resources;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.Design;
using System.Xml;
using Infragistics.WebUI.UltraWebGrid;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.Shared.Util;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.Util.Serialization;

namespace Infragistics.WebUI.WebCombo {

    /// <summary>
    /// <b><u>Summary</u></b>
    /// 
    /// <p>Represents a WebCombo object.</p>
    /// 
    /// </summary>

    [System.Drawing.ToolboxBitmap(typeof(WebCombo))]
    [Designer("Infragistics.WebUI.WebCombo.Design.WebComboDesigner, Pelvalio.WebUI.WebCombo.v6.3.Design, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.ComponentModel.Design.IDesigner))]
	[LicenseProvider(typeof(UltraLicenseProvider))]	
	[UltraLicense("WebCombo")]
	[DefaultProperty("DropDownLayout"), DefaultEvent("SelectedRowChanged"), ToolboxData("<{0}:WebCombo runat=server></{0}:WebCombo>"), IntellisenseTargetNamespace("http://schemas.vendor.example/ASPNET/WebControls/WebCombo")]
	public class WebCombo : DataBoundControl, IPostBackDataHandler, IPostBackEventHandler, 
	INamingContainer, IUltraLicensedComponent, 
	IProvidesEmbeddableEditor, IGetClientSideEvents, ICanDropDown, IProvideDesignTimeHtml, ISupportPresetSerialization,IWebPartField, IDataBindable
    {
		#region Constants
		// Constants that are used to identify the images added as resources to the assembly
		internal const string RES_DROP_IMG_XP1 = "Infragistics.WebUI.WebCombo.img.ig_cmboDownXP1.bmp";
		internal const string RES_DROP_IMG_XP2 = "Infragistics.WebUI.WebCombo.img.ig_cmboDownXP2.bmp";
		internal const string RES_DROP_IMG_1 = "Infragistics.WebUI.WebCombo.img.ig_cmboDown1.bmp";
		internal const string RES_DROP_IMG_2 = "Infragistics.WebUI.WebCombo.img.ig_cmboDown2.bmp";
		internal const string JavaScriptFileNameResourcePath = "Infragistics.WebUI.WebCombo.js.ig_webcombo3_1.js";
		internal const string JavaScriptFileNameDefault = null;
		internal const string JavaScriptFileNameCommonDefault = null;
		internal const string JS_FileNameDef = "ig_webcombo3_1.js";
		/// <summary>
		/// IMAGE_PATH_DEFAULT
		/// </summary>
		internal const string IMAGE_PATH_DEFAULT = "/ig_common/images/";
		#endregion //Constants
		// Data Members
		internal string prompt = "";
		private string oldDisplayValue;
		private object oldDataValue;
		private string _value = "";
		private System.Xml.XmlDocument filterDoc;
		bool firstTimeInit = true;
		private bool bLoadedPostData;
		internal RenderProps rp;
		private UltraLicense license = null;
		// We have to cache the layout object instead
		// of just putting it into the viewstate -whenever it
		// gets called it assigns itself to rp.
		private DropDownLayout _layout;		
		internal bool insideOfCallBack;
		internal String specificScript;
		internal bool bOnDataBindingFired;
		private bool dummyData;
		private bool _requiresDataBinding = true;
		System.Xml.XmlDocument ISupportPresetSerialization.FilterDocument
		{
			get	
			{  
				if(filterDoc != null)
					return filterDoc;

				XmlDocument doc = null;
				System.IO.Stream stream = null;
				System.Xml.XmlTextReader reader = null;
	    
				try
				{
					// 1 Get Stream from resources
					stream = typeof(WebCombo).Assembly.GetManifestResourceStream("Infragistics.WebUI.WebCombo.WebComboPresetMask.xml");

					if (null == stream)
						return null;

					// 2 Create an XmlDocument object
					reader = new XmlTextReader( stream );
					if (reader != null)
					{
						reader.XmlResolver = null;
						doc = new XmlDocument();
						doc.Load((XmlReader) reader);
					}
					filterDoc = doc;
				}
				catch (System.Exception )
				{

				}
				finally
				{
					if (reader != null)
						reader.Close();

					reader = null;

					if (stream != null)
						stream.Close();

					stream = null;
				}

				return filterDoc;
			}
    	}
		#region ISupportPresetSerialization Members

		/// <summary>
		/// Saves a Preset to a specified output file containing the specified user settings
		/// </summary>
		/// <param name="filePath">The path of the output file where the preset will be stored.</param>
		/// <param name="name">A descriptive but unique name given to the preset.</param>
		/// <param name="desc">Describes the Preset and its purpose.</param>
		/// <param name="presetType">The type of Preset to save.</param>
		public void SavePreset(string filePath, string name, string desc, PresetType presetType)
		{
			Infragistics.WebUI.Util.Serialization.Serializer.SavePreset(this, filePath, name, desc, presetType);
		}
		/// <summary>
		/// Saves a Preset to a specified output file containing the specified user settings
		/// </summary>
		/// <param name="xtw">The TextWriter where the preset will be stored</param>
		/// <param name="name">A descriptive but unique name given to the preset.</param>
		/// <param name="desc">Describes the Preset and its purpose.</param>
		/// <param name="presetType">The type of Preset to save.</param>
		public void SavePreset(System.IO.TextWriter xtw, string name, string desc, PresetType presetType)
		{
			Infragistics.WebUI.Util.Serialization.Serializer.SavePreset(this, xtw, name, desc, presetType);
		}
		/// <summary>
		/// Saves a Preset to a specified Stream containing the specified user settings. 
		/// </summary>
		/// <param name="stream">The Stream where the preset will be stored.</param>
		/// <param name="name">A descriptive but unique name given to the preset.</param>
		/// <param name="desc">Describes the Preset and its purpose.</param>
		/// <param name="presetType">The type of Preset to save.</param>
		public void SavePreset(System.IO.Stream stream, string name, string desc, PresetType presetType)
		{
			Infragistics.WebUI.Util.Serialization.Serializer.SavePreset(this, stream, name, desc, presetType);
		}
		/// <summary>
		/// Loads a Preset from the specified file.
		/// </summary>
		/// <param name="filePath">The path of the file to load as a Preset.</param>
		/// <param name="reset">If true, the current state of the control is cleared 
		/// before the Preset is loaded. If false, the Preset is merged with the current 
		/// state.</param>
		public void LoadPreset(string filePath, bool reset)
		{
			Infragistics.WebUI.Util.Serialization.Serializer.LoadPreset(this, filePath, reset);
		}
		/// <summary>
		/// Loads a Preset from the specified Stream.
		/// </summary>
		/// <param name="xtw">The Stream of the file to load as a Preset.</param>
		/// <param name="reset">Boolean value to reset existing properties</param>
		public void LoadPreset(System.IO.Stream xtw, bool reset)
		{
			Infragistics.WebUI.Util.Serialization.Serializer.LoadPreset(this, xtw, reset);
		}

		/// <summary>
		/// Loads a Preset from the specified TextReader.
		/// </summary>
		/// <param name="xtw">The TextReader of the file to load as a Preset.</param>
		/// <param name="reset">Boolean value to reset existing properties</param>
		public void LoadPreset(System.IO.TextReader xtw, bool reset)
		{
			Infragistics.WebUI.Util.Serialization.Serializer.LoadPreset(this, xtw, reset);
		}
		#endregion

		// Constructors		
		/// <summary>
		/// default constructor of class
		/// </summary>
		public WebCombo()
		{
			rp = new RenderProps();
			_layout = new DropDownLayout(rp);

			// we need to create child controls here so that the columnscollection and rowscollection will work fine
			// in design time
			CreateChildControls();			

			this.Init += new EventHandler(Control_Init);
			this.Load += new EventHandler(Control_Load);

            license = System.ComponentModel.LicenseManager.Validate(typeof(WebCombo), this) as Infragistics.WebUI.Shared.UltraLicense;
		}

		private void Control_Init(object sender, EventArgs e)
		{
			InitializeCombo();
		}
		
		private void Control_Load(object sender, EventArgs e)
		{
			if (rp.EnableXmlHTTP && InitializeDataSource == null)
			{
				// Load on demand requires either a data source control or a handler for InitializeDataSource
				if (!this.IsBoundUsingDataSourceID)
					if (!rp.grid.IsXmlHttpRequest)
						throw new Exception(SR.GetString("LD_WebCombo_LoadOnDemand_Xml_Settings"));        
			}

			ColumnsCollection cols = this.Columns;
			int iCols = cols.Count;
			if ( iCols == 0 || ( iCols == 1 && cols[0].Header.Caption != "Column0" &&
				cols[0].Header.Caption != "Databound Col0" ) ||
				( iCols > 1 ) )
			{
				rp.grid.BoundDataSourceID = DataSourceID;
			}

			// Do binding here
			if (! this.Page.IsPostBack || ! bLoadedPostData)
			{
				if (Rows.Count == 0)
				{
					bool bIndDontBind = false;

					bIndDontBind |= rp.grid.OnInitializeDataSource() || (!IsBoundUsingDataSourceID && this.DataSource == null);

					if (IsBoundUsingDataSourceID && this.Page != null && this.Page.IsPostBack)
					{
						bIndDontBind = false;
					}

					if (!bIndDontBind)
					{
						DataBind();
					}
				}
			}
		}

		// Constructor with arguments.
		/// <summary>
		/// constructor that creates a combo with specified id
		/// </summary>
		/// <param name="comboId">id of combo in string format</param>
		public WebCombo(string comboId): this ()
		{
			ID = comboId;
		}

		#region CreateControlStyle
		/// <summary>
		/// create the styles
		/// </summary>
		/// <returns>returns the style</returns>
		protected override System.Web.UI.WebControls.Style CreateControlStyle()
		{
			return rp.Style;
		}
		#endregion //CreateControlStyle

		#region Dispose
		/// <summary>
		/// Overridden; Disposes of the object when the garbage collector reclaims it.
		/// </summary>
		public override void Dispose()
		{
			if (null != this.license)
			{
				this.license.Dispose();
				this.license = null;
			}

			base.Dispose();
		}
		#endregion //Dispose

		#region License Related

		UltraLicense IUltraLicensedComponent.License
		{
			get 
            {
                return this.license;
            }
		}
		#endregion //License Related

		#region About
		/// <summary>
		/// Overrides the object property, returns null
		/// </summary>
		[LocalizedDescription("LD_WebCombo_P_Aboutgetreturn"), ParenthesizePropertyName(true), LocalizedCategory("LC_Design"), DesignOnly(true),
		EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
		Editor("Infragistics.WebUI.Shared.AboutDialogEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public object About{get{return null;}}
		#endregion

		/// <summary>
		/// Support for persisting Version as ViewState
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public string Version
		{
			get 
			{
				return rp.Version;
			}
			set
			{
				rp.Version = value;
			}
		}
		
		#region Height
		/// <summary>
		/// Overrides the height property of the webcombo and sets the internal style object height
		/// </summary>
		[System.ComponentModel.DefaultValue(typeof(System.Web.UI.WebControls.Unit), "22px")]
		public override Unit Height
		{
			get
			{
				return base.Height;
			}
			set
			{
				base.Height = value;
				if (null != this.rp)
				{
					rp.Style.Height = value;
				}
			}

		}
		#endregion //Height

		#region Width
		/// <summary>
		/// Overrides the width property of and sets the internal style object width of the combo
		/// </summary>
		[System.ComponentModel.DefaultValue(typeof(System.Web.UI.WebControls.Unit), "200px")]
		public override Unit Width
		{
			get
			{
				return base.Width;
			}
			set
			{
				base.Width = value;
				if (null != this.rp)
				{
					rp.Style.Width = value;
				}
			}

		}
		#endregion //Width
        
		#region BorderColor
		/// <summary>
		/// Overrides the BorderColor property of the webcombo and sets the internal style object property for BorderColor
		/// </summary>
		[System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "Silver")]
		public override Color BorderColor
		{
			get
			{
				return base.BorderColor;
			}
			set
			{
				base.BorderColor = value;
				if (null != this.rp)
				{
					rp.Style.BorderColor = value;
				}
				
			}
		}
		#endregion //BorderColor

        #region BorderStyle
		/// <summary>
		/// Overrides the BorderStyle property of the webcombo and sets the internal style object property for BorderStyle
		/// </summary>
		[System.ComponentModel.DefaultValue(typeof(System.Web.UI.WebControls.BorderStyle), "Solid")]
		public override BorderStyle BorderStyle
		{
			get
			{
				return base.BorderStyle;
			}
			set
			{
				base.BorderStyle = value;
				if (null != this.rp)
				{
					rp.Style.BorderStyle = value;
				}

			}
		}
		#endregion //BorderStyle

		#region BorderWidth
		/// <summary>
		/// Overrides the BorderWidth property of the webcombo and sets the internal style object property for BorderWidth
		/// </summary>
		[System.ComponentModel.DefaultValue(typeof(System.Web.UI.WebControls.Unit), "1px")]
		public override Unit BorderWidth
		{
			get
			{
				return base.BorderWidth;

			}
			set
			{
				base.BorderWidth = value;
				if (null != this.rp)
				{
					rp.Style.BorderWidth = value;
				}
			}
		}
		#endregion //BorderWidth

		#region BackColor
		/// <summary>
		/// Overrides the BackColor property of the webcombo and sets the internal style object property for BackColor
		/// </summary>
		[System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "White")]
		public override Color BackColor
		{
			get
			{

				return base.BackColor;
			}
			set
			{
				base.BackColor = value;

				if (null != this.rp)
				{
					rp.Style.BackColor = value;
				}
			}
		}
		#endregion //BackColor

		#region ForeColor
		/// <summary>
		/// Overrides the ForeColor property of the webcombo and sets the internal style object property for ForeColor
		/// </summary>
		[System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "Black")]
		public override Color ForeColor
		{

			get
			{
				return base.ForeColor;
			}

			set
			{
				base.ForeColor = value;
				if (null != this.rp)
				{
					rp.Style.ForeColor = value;
				}
			}

		}
		#endregion //ForeColor

		#region GetClientSideEvents
		object IGetClientSideEvents.GetClientSideEvents()
		{
			if (null == this.rp)
			{
				return null;
			}

			return rp.ClientSideEvents;
		}
		#endregion //GetClientSideEvents

		#region GetClientSideControlName
		string IGetClientSideEvents.GetClientSideControlName()
		{
			return this.ID;
		}
		#endregion //GetClientSideControlName
		
		#region SelectedRow
		/// <summary>
		/// Get/current row. Setting this would reset the SelectedIndex property, will probably 
		/// be obsoleted and become internal in a future version since the primary property is SelectedIndex
		/// </summary>
		[Browsable(false),  
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), LocalizedDescription("LD_WebCombo_P_SelectedRow")]
		public UltraGridRow SelectedRow
		{
			get{return rp.SelectedRow;}
			set
			{ 
				rp.SelectedRow = value; 
				EnsureChildControls();
                rp.grid.DisplayLayout.SelectedRows.Clear();
				rp.grid.DisplayLayout.SelectedRows.Add(value);
				if (this.SelectedCell != null)
				{
					DisplayValue = this.SelectedCell.Text;
				}
			}
	}
		#endregion //SelectedRow

		#region SelectedIndex
		/// <summary>
		/// Get/current row index. Setting this would reset the SelectedRow property,
		/// will probably  be obsoleted and become internal in a future version
		/// </summary>
		[DefaultValue(-1), LocalizedDescription("LD_WebCombo_P_SelectedIndex"), LocalizedCategory("LC_Data"), NotifyParentProperty(true)]
		public int SelectedIndex
		{
			get{ return rp.SelectedIndex;}
			set
			{
				rp.SelectedIndex = value;
				EnsureChildControls();
				UltraGridRow row = rp.grid.Rows[value];
				rp.SelectedRow = row;
				rp.grid.DisplayLayout.SelectedRows.Clear();
				// 0 is the no selection selection
				if (!Editable)
					DisplayValue = null;

				if (row != null)
				{
					rp.grid.DisplayLayout.SelectedRows.Add(row);	
					if (this.SelectedCell != null)
					{
						DisplayValue = this.SelectedCell.Text;
					}
				}
			}
		}
		#endregion //SelectedIndex
	
		#region SelectedCell
		/// <summary>
		/// gets/sets a SELECTED cell object
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), LocalizedDescription("LD_WebCombo_P_SelectedCell")]
		public UltraGridCell SelectedCell
		{
			get 
			{
				UltraGridCell cell = null;
				UltraGridRow row = rp.SelectedRow;
				if (row == null)
					return null;

				UltraGridColumn col = null;		
				if (rp.DataTextField != null && rp.DataTextField.Length > 0)
				{
					col = this.Columns.FromKey(rp.DataTextField);
				}
			
				if (col != null)
				{
					cell = row.Cells[col.Index];
				}
				else
				{
					cell = row.Cells[0];
				}

				return cell;
			}

		}
		#endregion //SelectedCell

		#region ComboTypeAhead
		/// <summary>
		/// Gets or sets a value indicating if typed ahead characters should be checked against the 
		/// text of the columns of the dropdown contents. Valid options are defined by the
		/// <see cref="TypeAhead">TypeAhead enum</see> and the default
		/// is <b>Extended</b>
		/// </summary>
		/// <seealso cref="TypeAhead"/>
		[LocalizedDescription("LD_WebCombo_P_ComboTypeAhead"), DefaultValue(TypeAhead.Extended), 
		LocalizedCategory("LC_Behavior"), NotifyParentProperty(true)]
		public TypeAhead ComboTypeAhead
		{
			get{ return rp.ComboTypeAhead;}
			set
			{
				if(!this.EnableXmlHTTP && value == TypeAhead.Suggest)
				{
                    if (this.IsDesign && rp.combo != null)
					{
						if (System.Windows.Forms.MessageBox.Show(SR.GetString("MB_TurnOnSuggestXmlHTTP_Warning"), SR.GetString("MBWebCombo"), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
						{
							this.EnableXmlHTTP = true;
							RaiseComponentChanged( TypeDescriptor.GetProperties( this )["EnableXmlHTTP"], false, true );

							if(!Editable)
							{
								Editable = true;
								RaiseComponentChanged( TypeDescriptor.GetProperties( this )["Editable"], false, true );
							}

							rp.ComboTypeAhead = value;
						}
					}
					else
					{
						rp.ComboTypeAhead = value;
					}
				}
					// Suggest mode does not page the dropdown
				else
				{
					rp.ComboTypeAhead = value;

					if (value == TypeAhead.Suggest && this.DropDownLayout.Pager.AllowPaging)
					{
						this.DropDownLayout.Pager.AllowPaging = false;
						this.RaiseComponentChanged();
					}
				}
			}
		}
		#endregion //ComboTypeAhead

		#region Editable
		/// <summary>
		/// Gets or sets a value indicating field is editable.
		/// </summary>
		[LocalizedDescription("LD_WebCombo_P_Editable"), DefaultValue(false), LocalizedCategory("LC_Behavior"), NotifyParentProperty(true)]
		public bool Editable
		{
			get{ return rp.Editable;}
			set{ rp.Editable = value;}
		}
		#endregion //Editable
	
		#region SelForeColor
		/// <summary>
		/// Gets or sets the forecolor of the selected row/cell  of the dropdown part
		/// </summary>
		[LocalizedDescription("LD_WebCombo_P_SelForeColor"), DefaultValue(typeof(System.Drawing.Color), "White"), 
		LocalizedCategory("LC_Appearance"), NotifyParentProperty(true)]
		public Color SelForeColor
		{
			get{ return rp.SelForeColor;}
			set{ rp.SelForeColor = value;}
		}
		#endregion //SelForeColor

		#region SelBackColor
		/// <summary>
		/// Gets or sets the backcolor of the selected row/cell of the dropdown part
		/// </summary>
		[LocalizedDescription("LD_WebCombo_P_SelBackColor"), DefaultValue(typeof(System.Drawing.Color), "DarkBlue"), 
		LocalizedCategory("LC_Appearance"), NotifyParentProperty(true)]
		public Color SelBackColor
		{
			get{return rp.SelBackColor;}
			set{rp.SelBackColor = value;}
		}
		#endregion //SelBackColor
	
		#region CompactRendering
		/// <summary>
		/// Sets/gets whether compact rendering mode is enabled in which the bands are consolidated.
		/// Turning on compact rendering mode results in smaller rendering sizes much improved
		/// script parsing performance but also results in a simplifed table format in which
		/// certain features, such as custom editing, are not available.
		/// </summary>
		[DefaultValue(true), EditorBrowsable(EditorBrowsableState.Never), Browsable(false), 
		LocalizedDescription("LD_WebCombo_P_CompactRendering"), LocalizedCategory("LC_Behavior"), 
		NotifyParentProperty(true)]
		public bool CompactRendering
		{
			get
			{
				return rp.CompactRendering;
			}
			set
			{
				EnsureChildControls();
				rp.grid.DisplayLayout.CompactRendering	= value;
				rp.CompactRendering = value;
			}
		}
		#endregion //CompactRendering

		#region DropImage1
		/// <summary>
		/// Gets or sets an image that contains the graphic for the down arrow button.
		/// Should be the image url of the dropdown button unhovered and unclicked
		/// </summary>
		[LocalizedDescription("LD_WebCombo_P_DropImage1"),  DefaultValue(""), LocalizedCategory("LC_Images"), NotifyParentProperty(true),
		Editor(typeof(FilePathUIEditor), typeof(UITypeEditor))]
		public string DropImage1
		{
			get{ return rp.DropImage1;}
			set{rp.DropImage1 = value;}
		}

		#endregion //DropImage1

		#region DropImage2
		/// <summary>
		/// Gets or sets an image that contains the graphic for the down arrow button.
		/// Should be the image url of the dropdown button clicked
		/// </summary>
		[LocalizedDescription("LD_WebCombo_P_DropImage2"), DefaultValue(""), LocalizedCategory("LC_Images"), NotifyParentProperty(true),
		Editor(typeof(FilePathUIEditor), typeof(UITypeEditor))]
		public string DropImage2
		{
			get{return rp.DropImage2;}
			set{rp.DropImage2 = value;}
		}
		#endregion //DropImage2

		#region DropImageXP1
		/// <summary>
		/// Gets or sets an image that contains the graphic for the down arrow button
		/// Should be the image url of the dropdown button unhovered and unclicked
		/// </summary>
		[LocalizedDescription("LD_WebCombo_P_DropImageXP1"), DefaultValue(""), LocalizedCategory("LC_Images"), NotifyParentProperty(true),
		Editor(typeof(FilePathUIEditor), typeof(UITypeEditor))]
		public string DropImageXP1{
			get{return rp.DropImageXP1;}
			set{rp.DropImageXP1 = value;}
		}
		#endregion //DropImageXP1

		#region DropImageXP2
		/// <summary>
		/// Gets or sets an image that contains the graphic for the down arrow button
		/// Should be the image url of the dropdown button clicked
		/// </summary>
		[LocalizedDescription("LD_WebCombo_P_DropImageXP2"), DefaultValue(""), LocalizedCategory("LC_Images"), NotifyParentProperty(true),
		Editor(typeof(FilePathUIEditor), typeof(UITypeEditor))]
		public string DropImageXP2{
			get{return rp.DropImageXP2;}
			set{rp.DropImageXP2 = value;}
		}
		#endregion //DropImageXP2

		#region JavaScriptFileName
		/// <summary>
		/// Gets or sets the URL of the client-side script library 
		/// for this WebCombo.
		/// </summary>
		[LocalizedDescription("LD_WebCombo_P_JavaScriptFileName"), DefaultValue(JavaScriptFileNameDefault), LocalizedCategory("LC_JavaScript"), NotifyParentProperty(true),
		Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(UITypeEditor))]
		public string JavaScriptFileName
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
		#endregion //JavaScriptFileName

		#region JavaScriptFileNameCommon
		/// <summary>
		/// Gets or sets the URL of the common client-side script library 
		/// for this WebCombo.
		/// </summary>
		[LocalizedDescription("LD_WebCombo_P_JavaScriptFileNameCommon"), DefaultValue(JavaScriptFileNameCommonDefault), LocalizedCategory("LC_JavaScript"), NotifyParentProperty(true),
		Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(UITypeEditor))]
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
		#endregion //JavaScriptFileNameCommon

		#region EnableXmlHTTP
		/// <summary>
		/// Gets or sets a value indicating whether the combo should use xml http request based 
		/// feature in rendering/populating the combo
		/// </summary>
		[LocalizedDescription("LD_WebCombo_P_EnableXmlHTTP"), DefaultValue(false), LocalizedCategory("LC_Behavior"), NotifyParentProperty(true)]
		public bool EnableXmlHTTP
		{
			get{ return rp.EnableXmlHTTP;}
			set
			{rp.EnableXmlHTTP = value;
				
				if (!value)
				{
					if (this.ComboTypeAhead == TypeAhead.Suggest)
					{
						this.ComboTypeAhead = TypeAhead.Extended;
						this.RaiseComponentChanged( TypeDescriptor.GetProperties( this )["ComboTypeAhead"], TypeAhead.Suggest, TypeAhead.Extended );
					}
					if ( this.DropDownLayout != null && this.DropDownLayout.Pager != null && this.DropDownLayout.Pager.AllowPaging )
					{
						this.DropDownLayout.Pager.AllowPaging = false;
						this.RaiseComponentChanged();
					}
				}
			
			}
		}
		#endregion //EnableXmlHTTP

		#region EnableProgressIndicator
		/// <summary>
		/// Gets or sets a value indicating whether feature should be used if the xml
		/// http request takes a significant amount of time (more than a third of a second)
		/// </summary>
		[LocalizedDescription("LD_WebCombo_P_EnableProgressIndicator"), DefaultValue(true), LocalizedCategory("LC_Behavior"), NotifyParentProperty(true)]
		public bool EnableProgressIndicator
		{
			get{return rp.EnableProgressIndicator;}
			set{rp.EnableProgressIndicator = value;}
		}
		#endregion //EnableProgressIndicator

		#region ExpandEffects
		/// <summary>
		/// Gets/sets the expamd effects/animation seen when a grid is dropped down
		/// </summary>
		[LocalizedDescription("LD_WebCombo_P_ExpandEffects"),
		PersistenceMode(PersistenceMode.InnerProperty), TypeConverter(typeof(ExpandableObjectConverter)), LocalizedCategory("LC_Behavior"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public ExpandEffects ExpandEffects
		{
			get{return rp.ExpandEffects;}
			set{rp.ExpandEffects = value;}
		}
		#endregion //ExpandEffects

		#region Rows
		/// <summary>
		/// Property to access the rows collection (delayed loaded)
		/// </summary>
		[LocalizedDescription("LD_WebCombo_P_Rows"), LocalizedCategory("LC_Data"), NotifyParentProperty(true), 
		Editor(typeof(UltraWebGrid.RowsEditor), typeof(UITypeEditor)),
		DefaultValue("")]
		public RowsCollection Rows
		{
			get
			{
				EnsureChildControls();
				return rp.grid.Rows;
			}

		}
		#endregion //Rows

		#region ClientSideEvents
		/// <summary>
		/// Gets/sets the collection of client side event handlers that should be used for certain client events
		/// that occur in the combo, XxxHandler properties of the collection should be set to be the name 
		/// of another js function that should be executed when those events occur in client side
		/// </summary>
		[NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty), TypeConverter(typeof(ExpandableObjectConverter)), LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_WebCombo_P_ClientSideEvents")]
		public ClientSideEvents ClientSideEvents
		{
			get{return rp.ClientSideEvents;}
			set{rp.ClientSideEvents = value;}
		}
		#endregion //ClientSideEvents

		#region Columns
		/// <summary>
		/// Property to access the column collection (delayed loaded)
		/// </summary>
		[DefaultValue(""), LocalizedDescription("LD_WebCombo_P_Columns"), LocalizedCategory("LC_Data"), NotifyParentProperty(true),  
		Editor(typeof(UltraWebGrid.ColumnsEditor), typeof(UITypeEditor))]
		public ColumnsCollection Columns
		{
			get
			{
                EnsureChildControls();
				return rp.grid.Bands[0].Columns;
			}
		}
		#endregion //Columns

		#region DropDownLayout
		/// <summary>
		/// Returns a <see cref="DropDownLayout">Class DropDownLayout</see> containing properties associated
		/// with the dropdown area of the control.
		/// </summary>
		[NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty), TypeConverter(typeof(ExpandableObjectConverter)), LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_WebCombo_P_DropDownLayout")]
		public DropDownLayout DropDownLayout
		{
			get
			{
                EnsureChildControls();
				return _layout;
			}
		}
		#endregion //DropDownLayout

		#region DummyData
		[EditorBrowsable(EditorBrowsableState.Never), DefaultValue(false), Browsable(false)]
		public bool DummyData
		{
			get 
			{
				// When a legacy webcombo with dummy data is loaded into studio, the designer preserves the data
				// and designer overrides Datasource.  This gets saved in the design tag, but should not be rendered,
				// and should not be visible in the properties.
				if (!DesignMode)
					return false;

				return dummyData;
			}
			set {dummyData = value;}
		}
		#endregion //DummyData

		#region Interface Methods
		string IProvidesEmbeddableEditor.EditorID
		{
			get{ return ID;}
		}

		string IProvidesEmbeddableEditor.EditorClientID
		{
			get
			{
				return ClientID;
			}
		}


		private string GetDataType()
		{
			UltraGridColumn col = null;
			if (this.DataValueField != null && this.DataValueField.Length > 0)
			{
				col = rp.grid.Columns.FromKey(this.DataValueField);
			}
			else if (this.DataTextField != null && this.DataTextField.Length > 0)
			{
				col = rp.grid.Columns.FromKey(this.DataTextField);
			}
			else
			{
				col = rp.grid.Columns[0];
			}

			if (col != null)
				return col.DataType;

			return null;
		}

		bool IProvidesEmbeddableEditor.CanEditType(Type type)
		{
			EnsureChildControls();
			// For the webcombo the value type is determined by the type in the valuefield
			string dataType = this.GetDataType();

			if (dataType != null && dataType.Length > 0)
			{
				if( Type.GetType( dataType ) == type)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			
			return true;
		}

		bool IProvidesEmbeddableEditor.CanRenderType(Type type)
		{
			// must be an editable type
			return ((IProvidesEmbeddableEditor)this).CanEditType(type);
		}

		string IProvidesEmbeddableEditor.RenderValue(object value)
		{
			string dataType = this.GetDataType();
			Type typeRendering = dataType != null ? Type.GetType(dataType) : null;

			if (null == dataType ||
				(
				false == TypeDescriptor.GetConverter(typeRendering).IsValid(value) &&
				false == TypeDescriptor.GetConverter(typeRendering).CanConvertTo(value.GetType())
				)
				)
			{
				return String.Empty;
			}

			object convertedValue;

			if (value == null || value.GetType() == typeRendering)
				convertedValue = value;
			else
			{
				convertedValue = TypeDescriptor.GetConverter(typeRendering).ConvertTo(value, typeRendering);
			}

			if (null != convertedValue && 
				((IProvidesEmbeddableEditor)this).CanRenderType(convertedValue.GetType()))
			{
				// Find the row holding the value and write out the text of its text field
				UltraWebGrid.UltraWebGrid grid = rp.grid;
				string textField = this.DataTextField;
				string valueField = this.DataValueField;
				UltraGridColumn valueColumn = null;

				if (valueField != null)
					valueColumn = grid.Bands[0].Columns.FromKey(valueField);
				else if (textField != null)
					valueColumn = grid.Bands[0].Columns.FromKey(textField);

				if (valueColumn == null)
					valueColumn = grid.Bands[0].Columns[0];

				for (int i = 0; i < grid.Rows.Count; i++)
				{
					try
					{
						if (convertedValue != null && convertedValue.Equals(grid.Rows[i].GetCellValue(valueColumn)))
						{
							UltraGridColumn col = grid.Bands[0].Columns.FromKey(textField);
							return grid.Rows[i].GetCellText(col);
						}
					}
					catch (Exception ex)
					{
						throw new Exception(SR.GetString("LE_TextField_ValueField_Blank"), ex);
					}
				}
			}

			return null;
		}
		#endregion //Interface Methods

		#region SelectedRowChanged Event
		/// <summary>
		/// Occurs when the selected row changes. Args include the newly selected row,
		/// the newly selected cell, and the row and cell objects
		/// of the previously selected cell.
		/// </summary>
		[LocalizedDescription("LD_WebCombo_E_SelectedRowChanged"), LocalizedCategory("LC_Behavior")]
		public event SelectedRowChangedEventHandler SelectedRowChanged;
		#endregion

		#region InitializeRow Event
		/// <summary>
		/// Occurs when the grid has been constructed but not yet rendered.
		/// </summary>
		[LocalizedDescription("LD_WebCombo_E_InitializeRow"), LocalizedCategory("LC_Initialization")]
		public event InitializeRowEventHandler InitializeRow;
		#endregion

		#region InitializeFooter Event
		/// <summary>
		/// Occurs before the edit template of a cell is displayed.
		/// Useful for initializing controls that are inside the template.
		/// </summary>
		[LocalizedDescription("LD_WebCombo_E_InitializeFooter"), LocalizedCategory("LC_Initialization")]
		public event InitializeFooterEventHandler InitializeFooter;
		#endregion

		#region InitializeLayout Event
		/// <summary>
		/// Occurs when the layout has been known and we are about to send rendering info
		/// </summary>
		[LocalizedCategory("LC_Initialization"), LocalizedDescription("LD_WebCombo_E_InitializeLayout")]
		public event InitializeLayoutEventHandler InitializeLayout;
		#endregion

		#region Grid InitializeRow protected handler
		internal void GridInitializeRowHandler(object sender, RowEventArgs rowEventArgs)
		{
			if (this.InitializeRow != null)
				InitializeRow(this, rowEventArgs);
		}
		#endregion

		#region Grid InitializeFooter protected handler
		internal void GridInitializeFooterHandler(object sender, FooterEventArgs footerEventArgs)
		{
            if (null != this.InitializeFooter)
			    InitializeFooter(this, footerEventArgs);
		}
		#endregion

		#region Grid InitializeLayout protected handler
		internal void GridInitializeLayoutHandler(object sender, LayoutEventArgs layoutEventArgs)
		{
			// The SelectWhere of the band is reset, so we need to manually add it back 
			// before the InitializeLayout event.
			string selectWhere = (string)PostedData["SelectWhere"];
			if (!rp.grid.IsXmlHttpRequest && selectWhere != null)
				rp.grid.Bands[0].SelectWhere = selectWhere;

            if (null != this.InitializeLayout)
			    InitializeLayout(this, layoutEventArgs);
		}
		#endregion

		#region InitializeDataSource Event
		/// <summary>
		/// Event specific for WebCombo that gets fired when the dropdown gets populated and requires
		/// knowledge of the datasource and the datamember if any
		/// </summary>
		[LocalizedDescription("LD_WebCombo_E_InitializeDataSource"), LocalizedCategory("LC_Initialization"), Browsable(false)]
		public event InitializeDataSourceEventHandler InitializeDataSource;
		#endregion

		#region Grid InitializeDataSource protected handler
		internal void GridInitializeDataSourceHandler(object sender, UltraGridEventArgs gridEventArgs)
		{
			this.OnInitializeDataSource();
		}
		#endregion //Grid InitializeDataSource protected handler

		#region Grid XmlHttpResponse protected handler
		internal void GridXmlHTTPRequestHandler(object sender, XmlHTTPRequestEventArgs ea)
		{
			string data = ea.Data as string;
		
			if (null != data && data.Length > 0 )
			{
						
				// Deserialize the text string
				//
				// V4 format for search criteria: "combofilter"+0x02+searchcriteria+0x04+"sort"+0x02+sortBy+0x04+"displayValue"+0x02+ editText
				string [] sections = data.Split('\u0004');
				if ( sections.Length != 3)
				{
					return;
				}
			
				string [] filterPair = sections[0].Split('\u0002');
				if (filterPair.Length != 2 )
				{
					return;
				}

				if ( filterPair[0] != "combofilter")
				{
					return;
				}

				// The criteria must parse as one expression of their own, so joined to the band's
				// SelectWhere they can only narrow it.
				try { new System.Data.DataColumn(null, typeof(bool), filterPair[1]); }
				catch (System.Data.DataException) { return; }

				string [] sortPair = sections[1].Split('\u0002');
				if ( sortPair.Length != 2 )
				{
					return;
				}
	
				if ( sortPair[0] != "sort" )
				{
					return;
				}

				string [] displayValuePair = sections[2].Split('\u0002');
				if ( displayValuePair.Length != 2 )
				{
					return;
				}

				if ( displayValuePair[0] != "displayValue")
				{
					return;
				}

				DisplayValue = displayValuePair[1];

				// Run the critera
				if (!OnInitializeDataSource())
				{
					if (IsBoundUsingDataSourceID
						|| ( this.DataSource != null 
						&& (this.DataSource is System.Data.DataView
						|| this.DataSource is System.Data.DataSet
						|| this.DataSource is System.Data.DataTable)))
					{
					

						// Save off the SelectWhere and SelectSort
						if (null == rp.grid || rp.grid.Bands.Count == 0)
							return;

						UltraGridBand band = rp.grid.Bands[0];

						string sw = band.SelectWhere;
						string ss = band.SelectSort;

						if (sw.Length > 0)
							band.SelectWhere = "(" + sw +  ") AND (" + filterPair[1] + ")";
						else
							band.SelectWhere = filterPair[1];

						if (ss.Length > 0)
							band.SelectSort = ss + "," + sortPair[1];
						else
							band.SelectSort = sortPair[1];
						// Bind
						DataBind();

						// Restore the SelectWhere and SelectSort
						band.SelectWhere = sw;
						band.SelectSort = ss;
					}
				}
			}
		}
		#endregion //Grid XmlHTTPResponse protected handler

		#region PageIndexChanged Event
		/// <summary>
		/// Occurs when a new page is selected. This returns with the new and previous page
		/// indexes, allowing the grid to work with the page controls it would have
		/// just downloaded.
		/// </summary>
		[LocalizedDescription("LD_WebCombo_E_PageIndexChanged"), LocalizedCategory("LC_Behavior")]
		public event PageIndexChangedEventHandler PageIndexChanged;
		#endregion //PageIndexChanged

		#region Grid PageIndexChanged protected handler
		internal void GridPageIndexChangedHandler(object sender, PageEventArgs gridEventArgs)
		{
			this.OnPageIndexChanged(gridEventArgs.NewPageIndex, gridEventArgs.OldPageIndex);
		}
		#endregion //Grid PageIndexChanged protected handler

		#region OnPageIndexChanged
		/// <summary>
		/// called when the pageindexchanged event occurs
		/// </summary>
		public virtual bool OnPageIndexChanged(int newPageIndex, int oldPageIndex)
		{
			if (PageIndexChanged != null)
			{
				PageEventArgs e = new PageEventArgs(newPageIndex, oldPageIndex);
				PageIndexChanged(this, e);

				return e.Cancel;
			}

			return false;
		}
		#endregion //OnPageIndexChanged

		#region RaisePostBackEvent
		/// <summary>
		/// raised when postback event is raised
		/// </summary>
		/// <param name="eventArgument">an array of string data</param>
		public void RaisePostBackEvent(string eventArgument)
		{
			// Don't need a databind as all the info we need
			// got serialized back
			if (this.Rows.Count > 0)
				this.RequiresDataBinding = false;

			string ss = eventArgument;

			string [] rgss = null;

			if (null != ss)
				rgss = ss.Split( '\u0002' );

			if (null == rgss)
				return;

			if ( rgss.Length != 4 )
				return;

			if ( rgss[0] == "AfterSelChange" )//Add more when the row operations would be possible on pupup to this operator
			{
				UltraGridRow row = null;
				int indexUltraGridRow = Convert.ToInt32(rgss[1]);
				if ( indexUltraGridRow != -1 )
				{
					row = rp.grid.Rows[indexUltraGridRow];
					if ( row != null )
					{
						this.SelectedRow = row;
						this.SelectedIndex = row.Index;

						this.DisplayValue = this.SelectedCell.GetText();

						rp.grid.DisplayLayout.SelectedRows.Clear();
						rp.grid.DisplayLayout.SelectedRows.Add(row);
					}
					else
					{
						rp.grid.DisplayLayout.SelectedRows.Clear();
						this.SelectedRow = null;
						this.SelectedIndex = -1;

						// Set the data value from the posted value
						if ( this.DataValueField != null && this.DataValueField.Length > 0 )
						{
							try
							{
								// get int value for column that is of type int
								UltraGridColumn col = this.Columns.FromKey( this.DataValueField );
								if (null != col && col.DataType != null && col.DataType.Length > 0)
								{
									this.DataValue = col.ConvertToType( rgss[2] );
								}
								else
								{
									// non databound scenario
									throw new Exception(SR.GetString("LE_NoDataFieldSet"));
								}
							}
							catch (Exception)
							{
								this.DataValue = rgss[2];
							}
						}

						// If the text field is set, we need to set the display value
						// otherwise we could wind up re-firing the SelectedRowChanged method
						// in the RaisePostDataChangedEvent
						if (this.DataTextField != null && this.DataTextField.Length > 0)
							this.DisplayValue = rgss[3];		
					}
				}
			}
		}	
		#endregion //RaisePostBackEvent	

		#region PostedData hashtable
		internal System.Collections.Hashtable PostedData
		{
			get
			{
				if (null == postedData)
				{
					postedData = new System.Collections.Hashtable();
				}

				return postedData;
			}
		}

		private System.Collections.Hashtable postedData;
		#endregion //PostedData hashtable

		#region LoadPost

		/// <summary>
		/// Called when post data is loaded
		/// </summary>
		/// <param name="postDataKey"></param>
		/// <param name="values"></param>
		/// <returns></returns>
		public bool LoadPostData( string postDataKey, NameValueCollection values )
		{
			// Mark the fact that post data is loaded on this.  If it doesn't, we
			// know that post back change detection will not work and we need to pull
			// the viewstate back when we databind
			this.bLoadedPostData = true;

			rp.Name = this.ClientID;
			// We have to keep the connection between the UC name and
			// the webcombo name server side just as the _ and x client
			// side.
            rp.Name = rp.Name.Replace("_", "x");
			this._value = values[rp.Name] as string;

			// Here we parse the items that came from the combo

			if( _value != null && _value.Length > 0 )
			{
                string ss = _value;

				string [] fields = null;

				// V4 Last field - "DataValue" + 0x2 + [value of data value],
				// V4 field before last - "SelectWhere' + 0x2 + [value of selectwhere]
				if (null != ss)
					fields = ss.Split( '\u0002' );

				oldDisplayValue = rp.DisplayValue;
				// Capture the dataValue as well - we need this later when comparing
				// the values to determine changes
				oldDataValue = rp.DataValue;

				for (int i = 0; i + 1 < fields.Length; i += 2)
				{
					PostedData[fields[i]] = fields[i + 1];

					if (fields[i] == "Select")
						// This will index by the selected row index of the client side
						try{rp.SelectedIndex = int.Parse(fields[i + 1]);}
						catch (System.Exception ){}
					else if (fields[i] == "Value")
						rp.DisplayValue = fields[i + 1];
					else if (fields[i] == "DataValue")
					{
						// get int value for column that is of type int
						UltraGridColumn col = this.Columns.FromKey(this.DataValueField);
						if (null != col)
						{
							rp.dataValue = col.ConvertToType( fields[i + 1] );
						}
						else
						{
							rp.dataValue = fields[i + 1];
						}
					}
					else if (fields[i] == "SelectWhere")
					{
						rp.grid.Bands[0].SelectWhere = fields[i + 1];
					}
				}

				return true; // value got changed here (may not be changed from previous value, but an entry was presented in the form)
			}

			return false;		// no value were posted from the combo
		}

		/// <summary>
		/// Called when post data change can be determined
		/// </summary>
		public virtual void RaisePostDataChangedEvent()
		{
            // Figure out if the selected index is different from what the control was with on the server side.
			// If it is the same then no change has occured and we don't need to raise anything
			string mode = null;
			int index;
			string val = null;
			// The oldDisplayValue is recorded in LoadPostData since the value passed back
			// from the webgrid is identical to the new DisplayValue.  The null check
			// prevents new blank rows from causing the change event not to fire.
			string displayValue = this.oldDisplayValue;
			if (displayValue == null)
				displayValue = string.Empty;

			UltraGridRow initRow = this.SelectedRow;
			UltraGridRow currRow = null;

			if (PostedData["Select"] != null)
			{
				mode = "Select";
				index = Convert.ToInt32( ((string)(PostedData["Select"]))  );
				val = ((string)(PostedData["Value"]));

				currRow = rp.grid.Rows[index];
			}

			if (mode == "Select") // right now no other modes available
			{
				// It will allow you to select whitespace only if the
				// matched columns don't have only whitespace - it will retain the same functionality.
				if (null != currRow &&
					(!this.Editable
						|| rp.DataTextField == null || rp.DataTextField.Length == 0
						|| currRow.Band.Columns.FromKey(rp.DataTextField) == null
						|| 
						(
							// If simple comparison of the browser text to the column text works then this is find
							currRow.GetCellText(currRow.Band.Columns.FromKey(rp.DataTextField)) == val

							// other it doesn't mean the values are different - .NET does trim the text
							// before sending it back to us.  If we compare the values of the cells then
							// we can see whether there is a whitespace only difference
							|| currRow.Cells.FromKey(rp.DataTextField).GetText() == val
						)
					))
				{
					this.SelectedRow = currRow;
					this.SelectedIndex = currRow.Index;

					rp.grid.DisplayLayout.SelectedRows.Clear();
					rp.grid.DisplayLayout.SelectedRows.Add(currRow);
				}
				// The user has made a change on the client-side, do the process of reconcilling what
				// they did with the datasource content, before calling the changed event to the user
				else if ((rp.DataValueField != null && rp.DataValueField.Length >= 0 && this.PostedData[ "DataValue" ] != null)
					|| (rp.DataTextField != null && rp.DataTextField.Length >= 0))
				{
					UltraGridCell cell = null;
					object dataValue = null;

					if (rp.DataValueField != null && rp.DataValueField.Length >= 0 && this.PostedData[ "DataValue" ] != null)
					{
						// get int value for column that is of type int
						UltraGridColumn col = this.Columns.FromKey(rp.DataValueField);

						if (null != col)
							dataValue = col.ConvertToType( (string)this.PostedData["DataValue"] );

						cell = this.FindByValue( dataValue );
					}
						// None datavaluefield scenario
					else
					{
						cell = this.FindByText( val );
					}

					// Match against text or value depending if the the value fields are assigned or not
					if ( null != cell )
					{
						this.SelectedRow = cell.Row;
						this.SelectedIndex = cell.Row.Index;
					}
					else
					{

						this.SelectedRow = null;
						this.SelectedIndex = -1;

						// No match in the dataset, this is imply a new row.  If the combo is not allowing
						// client-side editing, then we blank this out.  We also need to set the rp.dataValue here.

						if (!this.rp.Editable)
							val = null;

						rp.dataValue = dataValue;
					}
				}

				// If we are using view or postback mechanism to preserve the display text value
				// we need to update the selected displaytext here.
				if ( this.EnableViewState || this.EnableXmlHTTP )
					this.rp.DisplayValue = val;

				UltraGridCell selectedCell = this.SelectedCell;

				// Cancel out the degenerate boundary conditions
				if ( displayValue == string.Empty && val == null )
					val = string.Empty;

				if ( displayValue == null && val == string.Empty )
					val = null;

				// Synchronize the data value with the posted row
				UltraGridColumn valueColumn = null;
				if (rp.DataValueField != null && rp.DataValueField.Length > 0)
					valueColumn = Rows.Band.Columns.FromKey(rp.DataValueField);
				else if (Rows.Band.Columns.Count > 0)
					valueColumn = Rows.Band.Columns[0];

				if (currRow != null && valueColumn != null)
				{
					rp.DataValue = currRow.Cells[valueColumn.Index].Value;
				}
				else if (valueColumn == null)
				{
					rp.DisplayValue = "";
					rp.DataValue = null;
				}

				// Fire the change event if either the text or the selected row changed
				if (displayValue != val || initRow != this.SelectedRow)
				{
					OnSelectedRowChanged(currRow, selectedCell);
				}
			}
		}

		#endregion

		#region OnSelectedRowChanged
		/// <summary>
		/// virtual function for handling seleced row change
		/// </summary>
		/// <param name="row">a row object</param>
		/// <param name="cell">a cell object</param>
		public virtual void OnSelectedRowChanged(UltraGridRow row, UltraGridCell cell)
		{
			if (SelectedRowChanged != null)
				SelectedRowChanged(this, new SelectedRowChangedEventArgs(row, cell));
		}
		#endregion //OnSelectedRowChanged

		#region OnInitializeDataSource
		/// <summary>
		/// onInitializeDataSource virtual function
		/// </summary>
		/// <returns>a bool value true/false</returns>
		public virtual bool OnInitializeDataSource()
		{
			// If the combo is using the new data binding mechanism, cancel the initialize datasource
			// event and defer it to the control to databind
			if (this.IsBoundUsingDataSourceID)
				return false;

			if (!firstTimeInit)
				// If there is a delegate, we are not going to actually fire the event
				// otherwise another call to the function will occur and treat firsttime initialization
				return (null == this.InitializeDataSource);

			// Fired the first time the event is supposed to happen.
			// Required because we need to
			// guarantee that the Codebehind code can catch this event first.
			this.OnDataBinding( EventArgs.Empty );
			this.bOnDataBindingFired = true;
			// If the user has subscribed, fire the event
			if (this.InitializeDataSource != null)
			{
				WebComboEventArgs e = new WebComboEventArgs(this);
				this.InitializeDataSource(this, e);

				// Since the semantics of initializedatasource is really a do it once only event since
				// it gets called only when is has something to do with the datasource or datamember
				// this will not be fired again, but fire just once
				if (!e.Cancel)
					firstTimeInit = false;

				return e.Cancel;
			}

			// No one has hooked up to this event - have no use for it
			return true;
		}

		internal bool InitializeDataSourceHandled()
		{
			return (null != this.InitializeDataSource);
		}

		#endregion //OnInitializeDataSource

		#region DataBind()
		/// <summary>
		/// databind function of the controls()
		/// </summary>
		public override void DataBind()
		{
			this.EnsureChildControls();
			// If we arrived here by the raw DataBind() method, we haven't yet fired the OnDataBinding event
			// so we need to fire it here before we do specific rendering
			if (! bOnDataBindingFired)
				base.OnDataBinding( EventArgs.Empty );

			bOnDataBindingFired = false;

			TrackViewState();	
			
			// If the combo is using the new data binding mechanism, let the grid do it
			if (this.IsBoundUsingDataSourceID)
			{
				// Don't display value if not editable - cheap workaround for bug where combo contains the display text
				// from a previous postback combo selection
				if (!Editable)
					DisplayValue = null;

				// Reset the selectedIndex to ensure that it doesn't contain a value from the previous binding
				SelectedIndex = -1;

				((Control)rp.grid).DataBind();

                  AddPrompt();
			}
			else
			{
				if (DataSource != null)
				{
					// Don't display value if not editable - cheap workaround for bug where combo contains the display text
					// from a previous postback combo selection
					if (!Editable)
                        DisplayValue = null;

					// Reset the selectedIndex to ensure that it doesn't contain a value from the previous binding
					SelectedIndex = -1;

					// Clear out the default column if it is the only column and it was never bound
					if (this.Columns.Count == 1)
					{
						if (this.Columns[0].Header.Caption == null || this.Columns[0].Header.Caption.Length == 0 || this.Columns[0].Header.Caption == "Column0")
						{
							if (this.Columns[0].BaseColumnName == null || this.Columns[0].BaseColumnName.Length == 0)
							{
								this.Columns.Clear();
							}
						}
					}

					// This code sets the basetable name if the grid/combo has been databound before.
					// Only enter this path if there are more than 0 bands.
					if (rp.grid.Bands.Count > 0)
						rp.grid.Bands[0].BaseTableName = this.DropDownLayout.BaseTableName;
					
					((Control)rp.grid).DataBind();

	
					// This code gets the basetable name if it was previously set and preserved before entering
					// the grid. Only enter this path if there are more than 0 bands.
					if (rp.grid.Bands.Count > 0)
                        this.DropDownLayout.BaseTableName = rp.grid.Bands[0].BaseTableName;

				    AddPrompt();
				}

				// no datasource was present to bind the control with
				if (DataSource == null || DummyData)
				{
					// Restore the default single band with a single unbound column
					if (rp.grid.Bands.Count > 0 &&
						!this.IsDesign)
					{
						// Remove all but the first band
						while (rp.grid.Bands.Count > 1)
							rp.grid.Bands.RemoveAt(1);

						// Remove all but the first column
						while (rp.grid.Bands[0].Columns.Count > 1)
							rp.grid.Bands[0].Columns.RemoveAt(1);

						UltraGridColumn col = rp.grid.Bands[0].Columns[0];
						if (null != col && null != col.Header && null != col.Header.Caption)
						{
							if (col.Header.Caption.Length == 0)
								col.Header.Caption = SR.GetString("DefaultColumnHeaderText");

							rp.grid.Bands[0].Columns[0].BaseColumnName = string.Empty;
							rp.grid.Bands[0].Columns[0].Key = string.Empty;
						}

						rp.grid.Bands[0].BaseTableName = string.Empty;
						rp.grid.Bands[0].Key = string.Empty;

						DataValue = null;

						if (!Editable)
							DisplayValue = null;
					}
				}
			}

			// Flag used to set the children controls yet again
			this.ChildControlsCreated = true;	
		}
		#endregion //DataBind()

		internal void AddPrompt()
		{
			if (null == this.rp)
				return;

			if (null == this.rp.grid)
				return;

            if ( this.prompt.Length == 0 )
			{
                string parentWebGridId		= Attributes["ParentWebGridId"];
                string parentBandIndex		= Attributes["ParentBandIndex"];
                string parentColumnIndex	= Attributes["ParentColumnIndex"];


                if (parentWebGridId == null || parentColumnIndex == null)
                    return;

                int bi = -1, ci = -1;
                try
                {
                  bi = int.Parse(parentBandIndex);
                  ci = int.Parse(parentColumnIndex);
                }
                catch (ArgumentNullException)   {}
                catch (FormatException)         {}
                catch (OverflowException)       {}
                
                UltraWebGrid.UltraWebGrid g = GetGridById(parentWebGridId);


                if (g == null || g.Bands[bi] == null || g.Bands[bi].Columns[ci] == null ||
                  !g.Bands[bi].Columns[ci].HasValueList || g.Bands[bi].Columns[ci].ValueList.Prompt == null || g.Bands[bi].Columns[ci].ValueList.Prompt.Length == 0)
                    return;

                this.prompt = g.Bands[bi].Columns[ci].ValueList.Prompt;
			}

			// The Prompt should fill on the column
			int i = 0;
			if (DataTextField != null)
				if (rp.grid.Columns.FromKey(DataTextField) != null)
					i = rp.grid.Columns.FromKey(DataTextField).Index;

			if (rp.grid.Rows.Count == 0 || rp.grid.Rows[0].Cells[i].Value == null || rp.grid.Rows[0].Cells[i].Value.ToString() != this.prompt)
			{
				UltraGridRow row = new UltraGridRow();
			
				// The number of cells should equal the number of columns
				for( int j = 0; j < rp.grid.Columns.Count; j++ )
					row.Cells.Add( new UltraGridCell() );

				row.Cells[i].Value = this.prompt;
				rp.grid.Rows.Insert(0 ,row);
			}
		}

		internal UltraWebGrid.UltraWebGrid GetGridById(string id)
		{
			Control c = Page.FindControl(id);

			if (c is UltraWebGrid.UltraWebGrid)
				return (UltraWebGrid.UltraWebGrid)c;

			return null;
		}

		#region DataMember
		/// <summary>
		/// Indicates the particular table within the data source that the control should use to retrieve data. You need to set both data source and the data member to the right properties.
		/// Not all data sources expose a table structure (such as XML) in which case we know how to get at the right data because of information
		/// generated by the migration wizard.
		/// </summary>		
		[DefaultValue(""), LocalizedCategory("LC_Data"), NotifyParentProperty(true),
		Editor("System.Windows.Forms.Design.DataMemberListEditor, System.Windows.Forms.Design.DLL", typeof(UITypeEditor)), Browsable(false),
		LocalizedDescription("LD_WebCombo_P_DataMember")]
		public string DataMember
		{
			get{EnsureChildControls(); return ((BaseDataList)rp.grid).DataMember;}
			set
			{
                EnsureChildControls();
				((BaseDataList)rp.grid).DataMember = value;
				// Added so that we can know the basetablename
				rp.grid.Bands[0].BaseTableName = value;
			}
		}
		#endregion //DataMember

		#region DataSource
		/// <summary>
		/// Gets or sets the datasource object used for binding. The datasource must implement IListSource or IEnumerable.
		/// Set this to the right datasource object before setting the DataMember property.
		/// </summary>
		[Browsable(false),  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		DefaultValue((string)null), Bindable(true), NotifyParentProperty(true), LocalizedCategory("LC_Data"),
		LocalizedDescription("LD_WebCombo_P_DataSource")]
		public object DataSource
		{
			get{ EnsureChildControls(); return ((BaseDataList)rp.grid).DataSource;}
			set{EnsureChildControls(); ((BaseDataList)rp.grid).DataSource = value;}
		}
		#endregion //DataSource

		#region DataSourceID

		/// <summary>
		/// Indicates the id of the class both in a point in wizard scenario (manual id of class created), or
		/// when created in the Designer.
		/// </summary>
		[DefaultValue(""), NotifyParentProperty(true),
		IDReferenceProperty(typeof(System.Web.UI.DataSourceControl)), LocalizedCategory("LC_Data"),
		LocalizedDescription("LD_WebCombo_P_DataSourceID")]
		public override string DataSourceID
		{
			get { EnsureChildControls(); return ((BaseDataList)rp.grid).DataSourceID;}
			set
			{
				// Set the generic object data source
				if (value == "(None)")
				{
					base.DataSourceID = string.Empty;
				}
				else
				{
					base.DataSourceID = value;
				}

				// Set the grid datasourceid as well
				EnsureChildControls(); 
				((BaseDataList)rp.grid).DataSourceID = base.DataSourceID;
			}
		}
		#endregion //DataSourceID

		#region BoundDataSourceID
		/// <summary>
		/// Gets or sets the cached DataSourceID used at runtime. If the Wizard
		/// has not created a new DataSource at runtime fall back to the default 
		/// design-time generated DataSource.
		/// </summary>
		[Browsable(false),  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
		public string BoundDataSourceID
		{
			get {EnsureChildControls(); return rp.grid.BoundDataSourceID;}
			set
			{
                EnsureChildControls();
				rp.grid.BoundDataSourceID = value;
			}
		}
		#endregion //BoundDataSourceID

		#region DesignDataSourceID
		/// <summary>
		/// Gets or sets the DataSourceID created at Design-time if
		/// the Infragistics Wizard had not been used.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
		public string DesignDataSourceID
		{
			get {EnsureChildControls(); return rp.grid.DesignDataSourceID;}
			set
			{
                EnsureChildControls();
				rp.grid.DesignDataSourceID = value;
			}
		}
		#endregion

		#region DisplayValue
		/// <summary>
		/// Indicates the current display value of this control (preserved value that was set by the user)
		/// </summary>
		[LocalizedDescription("LD_WebCombo_P_DisplayValue"), DefaultValue(null), LocalizedCategory("LC_Data"), NotifyParentProperty(true)]
		public string DisplayValue
		{
			get {return rp.DisplayValue;}
			set {rp.DisplayValue = value;}
		}
		#endregion //DisplayValue

		#region DataValue
		/// <summary>
		/// Indicates the current value of this control as saved in the data source
		/// </summary>
		[LocalizedDescription("LD_WebCombo_P_DataValue"), LocalizedCategory("LC_Data"), NotifyParentProperty(true), 
		DefaultValue(null), Browsable(false)]
		public object DataValue
		{
			get{ return rp.DataValue;}
			set{rp.DataValue = value;}
		}
		#endregion //DataValue

		#region DataTextField
		/// <summary>
		/// Gets or sets the name of the data field or the column ID from which to retrieve text items
		/// </summary>
		[Editor(typeof(ColumnsListEditor), typeof(UITypeEditor)),
		DefaultValue(null), LocalizedCategory("LC_Data"), LocalizedDescription("LD_WebCombo_P_DataTextField"), NotifyParentProperty(true)]
		public string DataTextField
		{
			get{return rp.DataTextField;}
			set{rp.DataTextField = value;}
		}
		#endregion //DataTextField

		#region DataValueField
		/// <summary>
		/// Gets or sets the name of the data field of the column ID from which to retrieve value items
		/// </summary>
		[LocalizedDescription("LD_WebCombo_P_DataValueField"), LocalizedCategory("LC_Data"), NotifyParentProperty(true), DefaultValue(null),
		Editor(typeof(ColumnsListEditor), typeof(UITypeEditor))]
		public string DataValueField
		{
			get{return rp.DataValueField;}
			set{rp.DataValueField = value;}
		}
		#endregion //DataValueField

		#region FindByText
		/// <summary>
		/// returns the cell object containing the specified text
		/// </summary>
		/// <param name="text">a string of the text</param>
		/// <returns>a cell object</returns>
		public UltraGridCell FindByText(string text)
		{
			UltraGridColumn col = null;			

			if (DataTextField != null)
			{
				col = rp.grid.Columns.FromKey(DataTextField);
			}
			else
			{
				col = rp.grid.Columns[0];
			}

			if (col != null)
			{
				return col.Find(text, false, true);
			}

			return null;
		}
		#endregion //FindByText

		#region FindByValue
		/// <summary>
		/// returns a cell object containing the specified value
		/// </summary>
		/// <param name="value">a object</param>
		/// <returns>a cell object</returns>
		public UltraGridCell FindByValue(object value)
		{
			UltraGridColumn col = null;	

			if (DataValueField != null)
			{
				col = rp.grid.Columns.FromKey(DataValueField);
			}
			else
			{
				col = rp.grid.Columns[0];
			}

			if (col != null)
			{
				UltraGridCell cell = null;
			
				int i = 0;
				for (; i < this.Rows.Count; i++)
				{
					cell = this.Rows[i].Cells.FromKey(this.DataValueField);
					// Test for nulls.
					if (null != cell && ((null != cell.Value && cell.Value.Equals(value)) || (null == cell.Value && null == value)))
						break;
				}

				if (i == this.Rows.Count)
				{
					// if not found, then reset the reference since we reset the
					// iteration variables like it never happenned
					cell = null;
				}

				return cell;
			}

			return null;
		}
		#endregion //FindByValue

		#region CreateChildControls
		/// <summary>
		/// called to create the child controls
		/// </summary>
		protected void CreateChildControls()
		{
			rp.grid = new UltraWebGrid.UltraWebGrid("_Grid");
			// Until we can determine otherwise
			rp.grid.DropDownCombo = true;
			Controls.Add(rp.grid);

            rp.grid.DisplayLayout.ViewType = UltraWebGrid.ViewType.Flat;
            rp.grid.DisplayLayout.SelectTypeRowDefault = UltraWebGrid.SelectType.Single;
            rp.grid.JavaScriptFileNameCommon = rp.JavaScriptFileNameCommon;
            rp.grid.DisplayLayout.CellClickActionDefault = UltraWebGrid.CellClickAction.RowSelect;
				
            rp.grid.DisplayLayout.ClientSideEvents.MouseOverHandler = "igcmbo_gridmouseover";
            rp.grid.DisplayLayout.ClientSideEvents.MouseUpHandler = "igcmbo_gridmouseup";
            rp.grid.DisplayLayout.ClientSideEvents.KeyDownHandler = "igcmbo_gridkeydown";
            rp.grid.DisplayLayout.ClientSideEvents.AfterRowActivateHandler = "igcmbo_gridrowactivate";
				
            rp.grid.Width = new Unit("100%");
            rp.grid.Height = new Unit("100%");

            rp.grid.InitializeRow += new UltraWebGrid.InitializeRowEventHandler(this.GridInitializeRowHandler);
            rp.grid.InitializeFooter += new UltraWebGrid.InitializeFooterEventHandler(this.GridInitializeFooterHandler);
            rp.grid.InitializeLayout += new UltraWebGrid.InitializeLayoutEventHandler(this.GridInitializeLayoutHandler);
            rp.grid.InitializeDataSource += new UltraWebGrid.InitializeDataSourceEventHandler(this.GridInitializeDataSourceHandler);
            rp.grid.PageIndexChanged += new UltraWebGrid.PageIndexChangedEventHandler(this.GridPageIndexChangedHandler);			
            rp.grid.XmlHTTPRequest += new UltraWebGrid.XmlHTTPRequestEventHandler(this.GridXmlHTTPRequestHandler);
		}
		#endregion //CreateChildControls

		#region HideDropDowns
		/// <summary>
		/// Indicates whether default rendered behavior is to hide the grid on load
		/// </summary>
		[LocalizedCategory("LC_Behavior"), DefaultValue(true), LocalizedDescription("LD_WebCombo_P_HideDropDowns"), NotifyParentProperty(true)]
		public bool HideDropDowns
		{
			get{return rp.HideDropDowns;}
			set{rp.HideDropDowns = value;}
		}

		bool ICanDropDown.DropDownVisible
		{
			get	{return rp._showDesignTimeDropDown;}
			set	{rp._showDesignTimeDropDown = value;}
		}
		#endregion //HideDropDowns

		string IProvideDesignTimeHtml.GetDesignTimeHtml()
		{
			RenderDHTMLCombo renderer = new RenderDHTMLCombo(rp);

			rp.combo = this;

			this.EnsureChildControls();
			this.DataBind();

			StringBuilder sb = new StringBuilder();
			HtmlTextWriter writer = new HtmlTextWriter(new System.IO.StringWriter(sb));

			renderer.Render(writer);

			return sb.ToString();
		}

		private ComboRendererBase renderer = null;
		private ComboRendererBase Renderer
		{
			get
			{
				if ( this.renderer == null )
					this.renderer = getRenderer();
				return this.renderer;
			}
		}

		#region AddAttrbutesToRender
		/// <summary>
		/// overridden. sets the attributes in the htmlwriter 
		/// </summary>
		/// <param name="writer"></param>
		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
		}
		#endregion //AddAttributesToRender

		#region InitializeCombo
		private void InitializeCombo()
		{
			rp.combo = this;

			// Set up the defaults only - (in initialize of webcombo) if the control
			// has never been used before (i.e. if the version is not set)			
			if (this.Version == null)
			{
				this.Version = "4.00";

				Unit u =this.DropDownLayout.DropdownWidth;
				if (u.IsEmpty)
					this.DropDownLayout.DropdownWidth = new Unit("325px");

				u = this.DropDownLayout.DropdownHeight;
				if (u.IsEmpty)
					this.DropDownLayout.DropdownHeight = new Unit("130px");

				InitializeComboAppearance();
			}

			Unit u2 = Width;
			if ( u2.IsEmpty )
			{
				Width = Unit.Pixel(200);
			}
			else
				rp.Style.Width = Width;

			Unit u3 = Height;
			if ( u3.IsEmpty )
			{
				Height = Unit.Pixel(22);
			}
			else
				rp.Style.Height = Height;

			Color c = BorderColor;
			if ( c.IsEmpty )
				BorderColor = Color.Silver;
			else
				rp.Style.BorderColor = BorderColor;

			if ( BorderStyle == BorderStyle.NotSet )
				BorderStyle = BorderStyle.Solid;
			else
				rp.Style.BorderStyle = BorderStyle;

			if ( BorderWidth.IsEmpty )
				BorderWidth = Unit.Pixel(1);
			else
				rp.Style.BorderWidth = BorderWidth;

			Color c2 = BackColor;
			if ( c2.IsEmpty )
				BackColor = Color.White;
			else
				rp.Style.BackColor = BackColor;

			if ( ForeColor.IsEmpty )
				ForeColor = Color.Black;
			else
				rp.Style.ForeColor = ForeColor;

			rp.EnableXmlHTTP = this.EnableXmlHTTP;
			rp.grid.DisplayLayout.EnableProgressIndicator = false;
			rp.grid.JavaScriptFileNameCommon = rp.JavaScriptFileNameCommon;

			if (rp.grid.Bands.Count == 0)
				rp.grid.Bands.Add( new Infragistics.WebUI.UltraWebGrid.UltraGridBand() );

			// The webcombo does not always have an existing
			// column in the column collection to bind
			// Note that the page may be in the middle of postback 
			// therefore we should not add any columns if the col count is > 0
			// during a postback
			if (this.Page == null || !this.Page.IsPostBack)
			{
				if (rp.grid.Bands[0].Columns.Count == 0)
				{
					rp.grid.Bands[0].Columns.Add(new UltraWebGrid.UltraGridColumn());
					rp.grid.Bands[0].Columns[0].IsBound = true;
				}
			}
				
			// Store the text and value fields on the layout when a value list is attached
			string valueListAttribute = this.Attributes["ValueList"];
			if (valueListAttribute != null)
				rp.grid.DisplayLayout.Tag = new string[] {this.DataTextField, this.DataValueField };

			// Portability - need to replace the standard control layout pager with our own
			Pager pager = new Pager();

			// If we are tracking view state then start tracking this child object
			if (((IStateManager)(this.rp.grid.DisplayLayout.Pager)).IsTrackingViewState)
				((IStateManager)pager).TrackViewState();

			pager.Combo = this;

			pager.CopyFrom(this.rp.grid.DisplayLayout.Pager);
			rp.grid.DisplayLayout.Pager = pager;

			// When we recieve a response from an XmlHTTP call
			// we ignore the response 
			// if the user has navigated away without selecting
			// a value
			rp.grid.DisplayLayout.ClientSideEvents.XmlHTTPResponseHandler = "igcmbo_XmlHTTPResponse";
		}

		private void InitializeComboAppearance()
		{
			// These are combo-specific grid display layout properties
			rp.grid.DisplayLayout.RowSelectorsDefault = UltraWebGrid.RowSelectors.No;
			rp.grid.DisplayLayout.BorderCollapseDefault = UltraWebGrid.BorderCollapse.Separate;
			rp.grid.DisplayLayout.CellSpacingDefault = 0;
			rp.grid.DisplayLayout.RowHeightDefault = new Unit("20px");
			rp.grid.DisplayLayout.FrameStyle.Cursor = Cursors.Hand;
			rp.grid.DisplayLayout.FrameStyle.BackColor = Color.Silver;
			rp.grid.DisplayLayout.FrameStyle.BorderStyle = BorderStyle.Ridge;
			rp.grid.DisplayLayout.FrameStyle.BorderWidth = (Unit)2;
			rp.grid.Font.Name = "Verdana";
			rp.grid.Font.Size = new FontUnit("10pt");
			// SelectedRowStyleDefault
			rp.grid.DisplayLayout.SelectedRowStyleDefault.ForeColor = Color.White;
			rp.grid.DisplayLayout.SelectedRowStyleDefault.BackColor = Color.DarkBlue;
			// RowStyleDefault
			rp.grid.DisplayLayout.RowStyleDefault.BackColor = Color.White;
			rp.grid.DisplayLayout.RowStyleDefault.BorderColor = Color.Gray;
			rp.grid.DisplayLayout.RowStyleDefault.BorderStyle = BorderStyle.Solid;
			rp.grid.DisplayLayout.RowStyleDefault.BorderWidth = new Unit("1px");
			rp.grid.DisplayLayout.RowStyleDefault.BorderDetails.WidthLeft = new Unit("0px");
			rp.grid.DisplayLayout.RowStyleDefault.BorderDetails.WidthTop = new Unit("0px");
			// HeaderStyleDefault
			rp.grid.DisplayLayout.HeaderStyleDefault.BackColor = Color.LightGray;
			rp.grid.DisplayLayout.HeaderStyleDefault.BorderStyle = BorderStyle.Solid;
			rp.grid.DisplayLayout.HeaderStyleDefault.BorderDetails.ColorLeft = Color.White;
			rp.grid.DisplayLayout.HeaderStyleDefault.BorderDetails.ColorTop = Color.White;
			rp.grid.DisplayLayout.HeaderStyleDefault.BorderDetails.WidthLeft = new Unit("1px");
			rp.grid.DisplayLayout.HeaderStyleDefault.BorderDetails.WidthTop = new Unit("1px");
		}
		#endregion //InitializeCombo

		#region OnPreRender
		/// <summary>
		/// overridden. raised when the prerender event is fired
		/// </summary>
		/// <param name="e">args</param>
		protected override void OnPreRender(EventArgs e)
		{
            // Uses the value of id attribute on webcombo render tag to generate the
            // javascript identifier name for webcombo.  We convert any _ to x so that
            // referral from client happens in local js scope.

			rp.Name = this.ClientID;
            rp.Name = rp.Name.Replace("_", "x");
			rp.UniqueID = this.UniqueID;

			// SelectedRowChanged subscribed?
			if (this.SelectedRowChanged != null)
				rp.SelectedRowChangedEvent = true;
			else
				rp.SelectedRowChangedEvent = false;

			// Register the control as one that requires postback functionality
			this.Page.RegisterRequiresPostBack ( this );

			// Writing to __EVENTTARGET/ ARGUMENT happens in client side 
			// so we have to call this to output the postback functionality.
			this.Page.GetPostBackEventReference ( this );

			if (!this.IsDesign)
			{
                // Ensure that the common JavaScript gets rendered
                Shared.Util.ClientScript.RegisterCommonScriptResource(this.Page, rp.JavaScriptFileNameCommon);

                // Ensure that the JavaScriptFileName gets rendered
                Shared.Util.ClientScript.ResolveAndRegisterClientScriptInclude("", WebCombo.JavaScriptFileNameResourcePath, rp.JavaScriptFileName, JS_FileNameDef, this, "IGWebComboJS", typeof(Infragistics.WebUI.WebCombo.WebCombo));

                if (Infragistics.WebUI.Shared.Util.ClientScript.IsInsideOfCallBack(this))
                    this.insideOfCallBack = true;

                // We need to always render the javascript 
                string script = Renderer.RenderSpecificJavaScript();

                    if (script != null && script.Length > 0)
                    {
                        // If the control is inside of a callback we don't want to render the
                        // script inline since when the callback is processed the script will
                        // get written correctly to the p element when it gets replaced.
                        if (this.insideOfCallBack)
                            this.specificScript = script;
                        else
                            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), rp.Name + "JavaScript", script);
                    }
			}

			// XmlHTTP connectivity settings
			if (null != rp.grid)
			{
				if (this.EnableXmlHTTP)
				{
					rp.grid.Browser = UltraWebGrid.BrowserLevel.Xml;
					rp.grid.DisplayLayout. LoadOnDemand = UltraWebGrid.LoadOnDemand.Xml;
				}
				else
				{
					rp.grid.Browser = UltraWebGrid.BrowserLevel.Auto;
					rp.grid.DisplayLayout.LoadOnDemand = UltraWebGrid.LoadOnDemand.NotSet;
				}
			}

			base.OnPreRender (e);
		}
		#endregion //OnPreRender

		#region Render
		/// <summary>
		/// overridden. Renders the control
		/// </summary>
		/// <param name="output">An htmltextwriter control</param>
		protected override void Render(HtmlTextWriter output)
		{
			EnsureChildControls();

			rp.combo = this;

			Renderer.Render(output);
		}
		#endregion //Render

		#region getRenderer
		private ComboRendererBase getRenderer()
		{
            if ( IsDesign )
                return new RenderDHTMLCombo(rp);

            string name = Page.Request.Browser.Browser;
			int nMajor = Page.Request.Browser.MajorVersion;

			ComboRendererBase rend;

			// remove version comparisons on extraordinary version releases 
			// that we can't predict.
			switch (name)
			{
				case "IE":
					if (nMajor >= 5) // Everything greater than 5.* is O.K on IE.
						rend = new RenderDHTMLCombo(rp);
					else
						rend = new RenderDownLevelCombo(rp);
					break;
				case "Netscape":
					if (nMajor >= 5) //Everything greater than 5.* is O.K on Netscape
						rend = new RenderDHTMLCombo(rp);
					else
						rend = new RenderDownLevelCombo(rp);
					break;
				case "Firefox":
					rend = new RenderDHTMLCombo(rp);
					break;
				default:
					rend = new RenderDownLevelCombo(rp);
					break;
			}

			return rend;
		}
		#endregion //getRenderer

		#region LoadViewState
		/// <summary>
		/// calls the LoadViewState() of the DataBoundControl , RenderProps objects 
		/// </summary>
		/// <param name="savedState">an object that contains all the view states</param>
		protected override void LoadViewState(object savedState)
		{
			object theSavedState = null;
			object[] theViewState = null;

			if (savedState != null)
			{
				theViewState = (object[])savedState;

				if (theViewState.Length != 2)
					throw new ArgumentException(SR.GetString("LE_V2_Exception_0"));

				theSavedState = theViewState[0];
			}

			base.LoadViewState(theSavedState);

			if (theViewState != null)
			{
				if (theViewState[1] != null)
					((IStateManager)rp).LoadViewState(theViewState[1]);
			}
		}
		#endregion //LoadViewState

		#region SaveViewState
		/// <summary>
		/// overridden. returns the view state of the control
		/// </summary>
		/// <returns>an object value which is the saved view state of the control</returns>
		protected override object SaveViewState()
		{
			object obj1 = base.SaveViewState();
			object state = null;

			if (rp != null)
				state = ((IStateManager)rp).SaveViewState();

			if (obj1 != null || state != null)
			{
				return new Object[] { obj1, state };
			}
			else
				return null;
		
		}
		#endregion //SaveViewState

		#region TrackViewState
		/// <summary>
		/// overridden. used to track the view state of the control
		/// </summary>
		protected override void TrackViewState()
		{
			base.TrackViewState ();

			if (rp != null)
				((IStateManager)rp).TrackViewState ();
		}
		#endregion //TrackViewState

		#region WebPart support
		[ConnectionProvider("Data Value")]
		private IWebPartField GetValueProvider()
		{
			return this;
		}

		void IWebPartField.GetFieldValue(FieldCallback callBack)
		{
			callBack.Invoke(this.DataValue);
		}

		PropertyDescriptor IWebPartField.Schema
		{
			get { return TypeDescriptor.GetProperties(this)["DataValue"]; }
		}

		internal bool IsDesign
		{
			get
			{
                if (this.DesignMode)
                    return true;

                if ((this.Site != null && this.Site.DesignMode )
                    || (this.Page != null && this.Page.Site != null && this.Page.Site.DesignMode))
                    return true;

                return false;
			}
		}

		internal void RaiseComponentChanged()
		{
			RaiseComponentChanged(TypeDescriptor.GetProperties(this)["DropDownLayout"], null, null);
		}

		internal void RaiseComponentChanged(PropertyDescriptor prop, object oldValue, object newValue)
		{
			// This is true only if the code is running in the designer
			if (!IsDesign || this.Site == null)
				return;

			IComponentChangeService srv = this.Site.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
			srv.OnComponentChanged(this, prop, oldValue, newValue);
		}
		#endregion //WebPart support

		#region IDataBindable Impl
		bool IDataBindable.RequiresDataBinding
		{
			get { return this._requiresDataBinding; }
			set { this._requiresDataBinding = value; }
		}

		protected override void EnsureDataBound()
		{
			if (((IDataBindable)this).RequiresDataBinding)
				base.EnsureDataBound();
		}

		#endregion
	}
}
