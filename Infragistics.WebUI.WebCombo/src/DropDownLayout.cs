using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Xml.Serialization;
using Infragistics.WebUI.UltraWebGrid;

namespace Infragistics.WebUI.WebCombo
{
    /// <summary>
	/// The object that contains the drop down related layout properties
	/// </summary>
	public class DropDownLayout
	{
		#region Member Variables
		/// <summary>
		/// DropDownLayout private member variables
		/// </summary>
		private RenderProps rp;
		#endregion // Member Variables

        #region Constructors
        /// <summary>
        /// UltraWebCombo DropDownLayout Constructor
        /// </summary>
        /// <param name="rp">The RenderProps of the UltraWebCombo</param>
        internal DropDownLayout(RenderProps rp)
		{
			// Only the reference is kept, so every property below reads and writes live state on
			// rp or on rp.grid.DisplayLayout, and nothing is copied. A null rp is not rejected
			// here; it fails on the first property access instead.
			this.rp = rp;
		}
        #endregion // Constructors

        #region DropdownWidth
        /// <summary>
		/// Indicates the width of the DropDown
		/// </summary>
		[DefaultValue(typeof(Unit),"325px")]
		[LocalizedDescription("LD_DropDownLayout_P_DropDownWidth")]
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true)]
		public System.Web.UI.WebControls.Unit DropdownWidth
		{
			get
			{
				// Width and height are stored on rp itself rather than on the grid, so they size
				// the drop-down container, not the grid's own layout.
				return rp.DropdownWidth;
			}
			set
			{
				rp.DropdownWidth = value;
			}
		}
		#endregion // DropdownWidth

		#region DropdownHeight
		/// <summary>
		/// Indicates the height of the DropDown
		/// </summary>
		[DefaultValue(typeof(Unit),"130px")]
		[LocalizedDescription("LD_DropDownLayout_P_DropDownHeight")]
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true)]
		public System.Web.UI.WebControls.Unit DropdownHeight
		{
			get
			{
				return rp.DropdownHeight;
			}
			set
			{
				rp.DropdownHeight = value;
			}
		}
		#endregion // DropdownHeight

        #region Property: AllowColSizing
        /// <summary>
        /// Indicates whether to allow column sizing in the UltraWebGird initially displayed in the dropdown area of the Combo.
        /// </summary>
		[DefaultValue(AllowSizing.Free)]
		[LocalizedDescription("LD_DropDownLayout_P_AllowColSizing")]
		[LocalizedCategory("LC_Behavior")]
		[NotifyParentProperty(true)]
		public AllowSizing AllowColSizing 
		{       
			get                
			{
				// The DefaultValue attribute on each property does not set anything. The designer
				// uses it to decide whether to persist the value and what Reset restores, so it
				// has to match the default held by the grid layout.
				return rp.grid.DisplayLayout.AllowColSizingDefault;
			}
			set                 
			{
				rp.grid.DisplayLayout.AllowColSizingDefault = value;                
			}            
		}
		#endregion // Property: AllowColSizing

        #region Property: AllowRowSizing
        /// <summary>
        /// Indicates whether to allow row sizing in the UltraWebGird initially displayed in the dropdown area of the Combo.
        /// </summary>
		[DefaultValue(AllowSizing.Free)]
		[LocalizedDescription("LD_DropDownLayout_P_AllowRowSizing")]
		[LocalizedCategory("LC_Behavior")]
		[NotifyParentProperty(true)]
		public AllowSizing AllowRowSizing 
		{       
			get                
			{
				// This getter and RowSizing both use RowSizingDefault. Setting either one changes
				// the other, and the last one applied in markup wins.
				return rp.grid.DisplayLayout.RowSizingDefault;
			}
			set                 
			{
				// Writes through to the grid immediately. Every getter and setter below assumes
				// rp.grid already exists when the property is touched.
				rp.grid.DisplayLayout.RowSizingDefault = value;                
			}            
		}
		#endregion // Property: AllowRowSizing

        #region Property: AllowSorting
		/// <summary>
		/// Indicates whether the user can perform sorting on the columns in the Combo. The sort order can be either ascending or descending. 
		/// If the column is of a numeric type, the sort will arrange its contents numerically; 
		/// if the column is of the type True/False, all True cells appear together; if the column is a text type, then a normal string-based sort is performed.
		/// Default value is AllowSorting.OnClient
		/// </summary>
		[DefaultValue(AllowSorting.OnClient)]
		[LocalizedDescription("LD_DropDownLayout_P_AllowSorting")]
		[LocalizedCategory("LC_Behavior")]
		[NotifyParentProperty(true)]
		public AllowSorting AllowSorting 
		{       
			get                
			{
				return rp.grid.DisplayLayout.AllowSortingDefault;
			}
			set                 
			{
				rp.grid.DisplayLayout.AllowSortingDefault = value;                
			}            
		}
		#endregion // Property: AllowSorting

        #region Property: AutoGenerateColumns
        /// <summary>
        /// Indicates whether the multi-row control columns are automatically generated based on the recordset being displayed. 
        /// When explicitly defined columns are used, the look and feel of individual columns can be customized.
        /// </summary>        
		[DefaultValue(true)]
		[LocalizedDescription("LD_DropDownLayout_P_AutoGenerateColumns")]
		[LocalizedCategory("LC_Behavior")]
		[NotifyParentProperty(true)]
		public bool AutoGenerateColumns 
		{       
			get                
			{
				return rp.grid.DisplayLayout.AutoGenerateColumns;
			}
			set                 
			{
				rp.grid.DisplayLayout.AutoGenerateColumns = value;                
			}            
		}
		#endregion // Property: AutoGenerateColumns

        #region Property: HeaderClickAction
		/// <summary>
        /// Indicates whether the user can sort the column when clicking on the column header in the UltraWebGrid initially displayed in the dropdown area of the Combo.  
        /// </summary>
        /// <remarks><p class="body">Clicking the column header normally triggers column sorting. You can choose to make the column header be solely informational by setting 
        ///  this property to <b>NotSet</b> or <b>Nothing</b>. Another option, is to turn on column fixing for the column by pressing down the left mouse button, 
		/// dragging your cursor towards the left border of the UltraWebGrid layout, and releasing the mouse button. The Column cannot be fixed if the header 
		/// displays multiple rows or the grid's <b>HeaderClickAction</b> property is set to <b>Select</b>. </p></remarks>
		[DefaultValue(HeaderClickAction.SortSingle)]
		[LocalizedDescription("LD_DropDownLayout_P_HeaderClickAction")]
		[LocalizedCategory("LC_Behavior")]
		[NotifyParentProperty(true)]
		public HeaderClickAction HeaderClickAction 
		{       
			get                
			{
				// Only the column-level default is changed here. Columns that set their own header
				// click action are not affected through this property.
				return rp.grid.DisplayLayout.HeaderClickActionDefault;
			}
			set                 
			{
				rp.grid.DisplayLayout.HeaderClickActionDefault = value;                
			}            
		}
		#endregion // Property: HeaderClickAction

        #region Property: BorderCollapse
		/// <summary>
        /// Indicates how the two overlapping cell borders will be rendered.
		/// </summary>
		[DefaultValue(BorderCollapse.Collapse)]
		[LocalizedDescription("LD_DropDownLayout_P_BorderCollapse")]
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true)]
		public BorderCollapse BorderCollapse 
		{       
			get                
			{
				return rp.grid.DisplayLayout.BorderCollapseDefault;
			}
			set                 
			{
				rp.grid.DisplayLayout.BorderCollapseDefault = value;                
			}            
		}
		#endregion // Property: BorderCollapse

        #region Property: CellPadding
        /// <summary>
        /// Indicates the padding of the UltraWebGrid in pixels, 
        /// i.e., the amount of space between the text of the individual cells and their boundaries.
        /// </summary>
		[DefaultValue(0)]
		[LocalizedDescription("LD_DropDownLayout_P_CellPadding")]
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true)]
		public int CellPadding 
		{       
			get                
			{
				// Passed to the grid as it is. Any checking of negative values is left to the grid
				// layout.
				return rp.grid.DisplayLayout.CellPaddingDefault;
			}
			set                 
			{
				rp.grid.DisplayLayout.CellPaddingDefault = value;                
			}            
		}
		#endregion // Property: CellPadding

        #region Property: CellSpacing
        /// <summary>
        /// Indicates the spacing of the grid in pixels 
        /// i.e.,  the distance between the cells in the UltraWebGrid.  Specifying a spacing greater than zero effectively separates the cells out.
        /// </summary>
		[DefaultValue(0)]
		[LocalizedDescription("LD_DropDownLayout_P_CellSpacing")]
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true)]
		public int CellSpacing 
		{       
			get                
			{
				return rp.grid.DisplayLayout.CellSpacingDefault;
			}
			set                 
			{
				rp.grid.DisplayLayout.CellSpacingDefault = value;                
			}            
		}
		#endregion // Property: CellSpacing

        #region Property: ColFootersVisible
        /// <summary>
		/// Indicates whether the column footers are shown in the UltraWebGrid initially displayed in the dropdown area of the Combo.  
		/// </summary>
        /// <remarks><p class="body">If the grid is to display multiple row footers, the height of the footers area can be controlled by the value 
        ///  entered in the FooterStyle.Height property. 
		/// <p class="note"><b>Note:</b> It is possible for the footer to display the aggregate values for the bound column; to do this, set the Aggregate property 
        /// of the column. By default, entering anything in the AggregateString property will traverse a calculation tree attempting to analyze your AggregateString, 
		/// and will throw an exception if the entry is invalid. If the AggregateString is valid, the characters contained in the Formula property determine which function 
		/// will be applied to the AggregateString entry. </p></p></remarks>
		[DefaultValue(ShowMarginInfo.No)]
		[LocalizedDescription("LD_DropDownLayout_P_ColFootersVisible")]
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true)]
		public ShowMarginInfo ColFootersVisible 
		{       
			get                
			{
				return rp.grid.DisplayLayout.ColFootersVisibleDefault;
			}
			set                 
			{
				rp.grid.DisplayLayout.ColFootersVisibleDefault = value;                
			}            
		}
		#endregion // Property: ColFootersVisible

        #region Property: ColHeadersVisible
        /// <summary>
        /// Indicates whether the UltraWebGrid initially displayed in the dropdown area of the Combo  shows the column headers in the layout.
        /// </summary>
        /// <remarks><p class="body">This property can be set in the Columns Collection Editor on the General tab. If the grid is going to 
        /// display more than one row of column headers for each column, specify the height of the headers area in pixels in the HeaderStyle.Height property. 
        /// The headers area can then be divided by the number of column header rows specified by the Group.Level property. The Group.Level property can be set in the Groups Collection Editor under Column Settings.</p></remarks>
		[DefaultValue(ShowMarginInfo.Yes)]
		[LocalizedDescription("LD_DropDownLayout_P_ColHeadersVisible")]
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true)]
		public ShowMarginInfo ColHeadersVisible 
		{       
			get                
			{
				return rp.grid.DisplayLayout.ColHeadersVisibleDefault;
			}
			set                 
			{
				rp.grid.DisplayLayout.ColHeadersVisibleDefault = value;                
			}            
		}
		#endregion // Property: ColHeadersVisible

        #region Property: ColWidthDefault
        /// <summary>
        /// Indicates the initial width of a column (in pixels) in the UltraWebGrid shown in the dropdown area of the Combo.  
        /// </summary>		
		[DefaultValue(typeof(Unit),"100px")]
		[LocalizedDescription("LD_DropDownLayout_P_ColWidthDefault")]
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true)]
		public Unit ColWidthDefault 
		{       
			get                
			{
				// This is the width for columns that set none of their own. DropdownWidth sizes
				// the drop-down itself, so with the defaults four columns at 100px make 400px,
				// which is wider than the 325px drop-down.
				return rp.grid.DisplayLayout.ColWidthDefault;
			}
			set                 
			{
				rp.grid.DisplayLayout.ColWidthDefault = value;                
			}            
		}
		#endregion // Property: ColWidthDefault

        #region Property: FooterStyle
        /// <summary>
        /// The GridItemStyle property used to apply general formatting attributes to the footers area.
        /// </summary>
		[LocalizedDescription("LD_DropDownLayout_P_FooterStyle")]
		[LocalizedCategory("LC_Styles")]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		public GridItemStyle FooterStyle 
		{       
			get                
			{
				// The style has no setter. It is returned by reference so the designer and
				// InnerProperty persistence edit the grid's own style object in place, and changes
				// made to the returned object take effect on the grid.
				return rp.grid.DisplayLayout.FooterStyleDefault;
			}
		}
		#endregion // Property: FooterStyle

        #region Property: FrameStyle
        /// <summary>
        /// The GridItemStyle property used to apply general formatting attributes to the initial  UltraWebGrid shown in the dropdown area of the Combo.
        /// </summary>
		[LocalizedDescription("LD_DropDownLayout_P_FrameStyle")]
		[LocalizedCategory("LC_Styles")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[NotifyParentProperty(true)]
		public GridItemStyle FrameStyle 
		{       
			get                
			{
				// Unlike the other style properties, this one returns the grid's FrameStyle rather
				// than a ...Default member. It is also marked Content so the designer serializes
				// its members.
				return rp.grid.DisplayLayout.FrameStyle;
			}
					        				
		}
		#endregion // Property: FrameStyle

        #region Property: GridLines
        /// <summary>
		/// Indicates which borders are shown between cells in the UltraWebGrid initially displayed in the dropdown area of the Combo. 
		/// </summary>
		[DefaultValue(UltraGridLines.Both)]
		[LocalizedDescription("LD_DropDownLayout_P_GridLines")]
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true)]
		public UltraGridLines GridLines 
		{       
			get                
			{
				return rp.grid.DisplayLayout.GridLinesDefault;
			}
			set                 
			{
				rp.grid.DisplayLayout.GridLinesDefault = value;                
			}            
		}
		#endregion // Property: GridLines

        #region Property: HeaderStyle
        /// <summary>
        /// The GridItemStyle property used to apply general formatting attributes to the headers of the initial  UltraWebGrid shown in the dropdown area of the Combo.
        /// </summary>
		[LocalizedDescription("LD_DropDownLayout_P_HeaderStyle")]
		[LocalizedCategory("LC_Styles")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		public GridItemStyle HeaderStyle 
		{       
			get                
			{
				return rp.grid.DisplayLayout.HeaderStyleDefault;
			}
		}
		#endregion // Property: HeaderStyle

        #region Property: ImageUrls
        /// <summary>
        /// Allows the user to specify images to replace the grid system images displayed when sorting, collapsing and expanding columns in a grid. 
        /// For most image buttons, this is a translation of the original text value. For specific image buttons, such as ImgAdd, ImgMultiAdd, ImgRemove, 
        /// and ImgMultiRemove that originated as hard coded drawings, this is a custom drawing.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedCategory("LC_Appearance")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [LocalizedDescription("LD_DropDownLayout_P_ImageUrls")]
        [Browsable(false)]
        [NotifyParentProperty(true)]
        public ImageUrls ImageUrls
        {
            get
            {
                // Replacing this object swaps the grid's ImageUrls instance. It is hidden from the
                // property grid, so Images is the one that designers edit.
                return rp.grid.DisplayLayout.ImageUrls;
            }
            set
            {
                rp.grid.DisplayLayout.ImageUrls = value;
            }
        }
        #endregion // Property: ImageUrls

        #region Property: Images
        /// <summary>
        /// Allows the user to specify images to replace the grid system images displayed when sorting, collapsing and expanding columns in a grid. 
        /// For most image buttons, this is a translation of the original text value. For specific image buttons, such as ImgAdd, ImgMultiAdd, ImgRemove, 
        /// and ImgMultiRemove that originated as hard coded drawings, this is a custom drawing.  In addition, unlike its pre-MSDN counterpart, the new 
        /// embedded image functionality is designed to accomodate PNG images.  Due to the fact that we are using the URL-embedded approach of reading out of 
        /// the UltraWebGrid.resx file (similar to the UltraWinChart), we again need to isolate and distinguish the different calls so as not to mix them up. 
        /// As such, the additional property Images was added to distinguish the new embedded resx URL-based approach from the old MSDN image URL-based approach.
        /// </summary>
        /// <seealso cref="ImageUrls"/>
        [LocalizedCategory("LC_Appearance")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [LocalizedDescription("LD_DropDownLayout_P_ImageUrls")]
        [NotifyParentProperty(true)]
        public ImageUrlsEx Images
        {
            get
            {
                // This is a separate object from ImageUrls. Setting one does not change the other.
                return rp.grid.DisplayLayout.Images;
            }
            set
            {
                rp.grid.DisplayLayout.Images = value;
            }
        }
        #endregion // Property: Images

        #region Property: JavaScriptFileName
        /// <summary>
        /// This is used by the client-side functionality to specify the URL-syntax filepath location of the necessary external JavaScript file used when the grid sends and receives 
        /// asynchronous callbacks to and from the server without posting back.
        /// </summary>
		[DefaultValue(null)]
		[LocalizedDescription("LD_UltraGridLayout_P_JavaScriptFileName")]
		[LocalizedCategory("LC_Behavior")]
		[Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		public string JavaScriptFileName 
		{       
			get
			{
				// Null is the declared default, so the grid's own handling of a null path applies
				// when nothing is set.
				return rp.grid.DisplayLayout.JavaScriptFileName;
			}
			set                 
			{
				rp.grid.DisplayLayout.JavaScriptFileName = value;                
			}            
		}
        #endregion // Property: JavaScriptFileName

        #region Property: Pager
        /// <summary>
        /// The UltraGridPager object used to display the pager control with navigation buttons in the UltraWebGrid.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [LocalizedDescription("LD_DropDownLayout_P_Pager")]
        [NotifyParentProperty(true)]
        public Pager Pager
        {
            get
            {
                // The setter replaces the grid's Pager instance. References to the old pager that
                // were obtained earlier stop affecting the grid.
                return rp.grid.DisplayLayout.Pager;
            }
            set
            {
                rp.grid.DisplayLayout.Pager = value;
            }
        }
        #endregion // Property: Pager

        #region Property: RowsRange
        /// <summary>
        /// Indicates the range of rows that will be managed by the UltraGrid. 
        /// </summary>
		[DefaultValue(50)]
		[LocalizedDescription("LD_DropDownLayout_P_RowsRange")]
		[LocalizedCategory("LC_Behavior")]
		[NotifyParentProperty(true)]
		public int RowsRange 
		{       
			get                
			{
				// The value goes to the grid without any range check on this side.
				return rp.grid.DisplayLayout.RowsRange;
			}
			set                 
			{
				rp.grid.DisplayLayout.RowsRange = value;                
			}            
		}
		#endregion // Property: RowsRange

        #region Property: RowAlternateStyle
        /// <summary>
        /// The GridItemStyle property used to apply alternative formatting attributes to the alternate rows in the initial  UltraWebGrid shown in the dropdown area of the Combo.
        /// </summary>
		[LocalizedDescription("LD_DropDownLayout_P_RowAlternateStyle")]
		[LocalizedCategory("LC_Styles")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		public GridItemStyle RowAlternateStyle 
		{       
			get                
			{
				// Like the other style properties, this has no setter. The returned GridItemStyle
				// belongs to the grid and is edited in place.
				return rp.grid.DisplayLayout.RowAlternateStyleDefault;
			}
					        				
		}
		#endregion // Property: RowAlternateStyle

        #region Property: RowHeightDefault
        /// <summary>
        /// Indicates the initial height of a row (in pixels) in the  UltraWebGrid shown in the dropdown area of the Combo.  
        /// </summary>
        [DefaultValue(typeof(Unit), "")]
		[LocalizedDescription("LD_DropDownLayout_P_RowHeightDefault")]
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true)]
		public Unit RowHeightDefault 
		{       
			get                
			{
				return rp.grid.DisplayLayout.RowHeightDefault;
			}
			set                 
			{
				rp.grid.DisplayLayout.RowHeightDefault = value;                
			}            
		}
		#endregion // Property: RowHeightDefault

        #region RowSelectors
		/// <summary>
        /// Indicates whether row selectors are shown in the UltraWebGrid shown in the dropdown area of the Combo.
		/// </summary>
		[DefaultValue(RowSelectors.Yes)]
		[LocalizedDescription("LD_DropDownLayout_P_RowSelectors")]
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true)]
		public RowSelectors RowSelectors 
		{       
			get                
			{
				// This sets the grid-wide default. Bands or rows that set their own selector
				// option keep it.
				return rp.grid.DisplayLayout.RowSelectorsDefault;
			}
			set                 
			{
				rp.grid.DisplayLayout.RowSelectorsDefault = value;                
			}            
		}

		#endregion RowSelectors 

        #region Property: RowSelectorStyle
        /// <summary>
        /// The GridItemStyle property used to apply general formatting attributes to the row selectors area in the initial  UltraWebGrid shown in the dropdown area of the Combo.
        /// </summary>
		[LocalizedDescription("LD_DropDownLayout_P_RowSelectorStyle")]
		[LocalizedCategory("LC_Styles")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		public GridItemStyle RowSelectorStyle 
		{       
			get                
			{
				return rp.grid.DisplayLayout.RowSelectorStyleDefault;
			}
					        				
		}
		#endregion // Property: RowSelectorStyle

        #region Property: RowSizing
        /// <summary>
        /// Indicates  whether rows can be sized in the  UltraWebGrid shown in the dropdown area of the Combo, and if so, where the row can be resized to.  
        /// </summary>
		[DefaultValue(AllowSizing.Free)]
		[LocalizedDescription("LD_DropDownLayout_P_RowSizing")]
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true)]
		public AllowSizing RowSizing 
		{       
			get                
			{
				// This is the same backing value as AllowRowSizing. It appears under Appearance
				// while AllowRowSizing appears under Behavior, but both change one setting.
				return rp.grid.DisplayLayout.RowSizingDefault;
			}
			set                 
			{
				rp.grid.DisplayLayout.RowSizingDefault = value;                
			}            
		}
		#endregion // Property: RowSizing

        #region Property: RowStyle
        /// <summary>
        /// The GridItemStyle property used to apply general formatting attributes to rows in the  UltraWebGrid shown in the dropdown area of the Combo.
        /// </summary>
		[LocalizedDescription("LD_DropDownLayout_P_RowStyle")]
		[LocalizedCategory("LC_Styles")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		public GridItemStyle RowStyle 
		{       
			get                
			{
				return rp.grid.DisplayLayout.RowStyleDefault;
			}
		}
		#endregion // Property: RowStyle

        #region Property: SelectedRowStyle
        /// <summary>
        /// The GridItemStyle property used to apply general formatting attributes to chosen rows in the initial  UltraWebGrid embedded in the dropdown area of the Combo.
        /// </summary>
		[LocalizedDescription("LD_DropDownLayout_P_SelectedRowStyle")]
		[LocalizedCategory("LC_Styles")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		public GridItemStyle SelectedRowStyle 
		{       
			get                
			{
				return rp.grid.DisplayLayout.SelectedRowStyleDefault;
			}
		}
		#endregion // Property: SelectedRowStyle
		
		#region Property: Section508Compliant
        /// <summary>
        /// When enabled, the UltraWebGrid shown in the dropdown area of the Combo adds accessibility support upon render.
        /// </summary>
        [LocalizedDescription("LD_DropDownLayout_P_Section508Compliant")]
        [LocalizedCategory("LC_Behavior")]
        [NotifyParentProperty(true)]
        [DefaultValue(false)]
        [PersistenceMode(PersistenceMode.Attribute)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool Section508Compliant
        {
            get
            {
                // Persisted as an attribute rather than as inner markup, because it is a simple
                // flag.
                return rp.grid.DisplayLayout.Section508Compliant;
            }
            set
            {
                rp.grid.DisplayLayout.Section508Compliant = value;
            }
        }
		#endregion // Property: Section508Compliant

        #region Property: StationaryMargins
        /// <summary>
        /// Indicates that the row headers and footers should remain fixed while the rows scroll.
		/// </summary>
		[DefaultValue(StationaryMargins.No)]
		[LocalizedDescription("LD_DropDownLayout_P_StationaryMargins")]
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true)]
		public StationaryMargins StationaryMargins 
		{       
			get                
			{
				// Stored on the layout directly, not as a ...Default member, so it applies to the
				// whole grid.
				return rp.grid.DisplayLayout.StationaryMargins;
			}
			set                 
			{
				rp.grid.DisplayLayout.StationaryMargins = value;                
			}            
		}
		#endregion // Property: StationaryMargins

        #region Property: TableLayout
        /// <summary>
        /// Indicates whether the rendering will be HTML-browser compliant or will take advantage of browser-specific features such as fixed table layout.
        /// </summary>
        [DefaultValue(TableLayout.Auto)]
		[LocalizedDescription("LD_DropDownLayout_P_TableLayout")]
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true)]
		public TableLayout TableLayout 
		{       
			get                
			{
				// Also stored directly on the layout as a grid-wide setting.
				return rp.grid.DisplayLayout.TableLayout;
			}
			set                 
			{
				rp.grid.DisplayLayout.TableLayout = value;                
			}            
		}
		#endregion // Property: TableLayout

        #region ToString overriden method
        /// <summary>
        /// Returns an empty string so that the object shows no text in the property grid.
        /// </summary>
        public override string ToString()
        {
            // Returning an empty string keeps the expandable property grid entry from showing the
            // type name next to this object.
            return "";
        }
        #endregion ToString overriden method

        #region Property: Version
		/// <summary>
		/// Hidden from the property grid and from IntelliSense, but still public so that markup can
		/// round-trip it. It passes straight to rp.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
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
		#endregion // Property: Version

		#region Property: BaseTableName
		/// <summary>
		/// Stored on rp rather than on the grid. It carries no category or description, so it shows
		/// under the designer's default grouping.
		/// </summary>
		[DefaultValue(null)]
		[NotifyParentProperty(true)]
		public string BaseTableName 
		{       
			get                
			{
				return rp.BaseTableName;
			}
			set                 
			{
				rp.BaseTableName = value;                
			}            
		}
		#endregion // Property: BaseTableName
    }
}
