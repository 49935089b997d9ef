using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Xml;

using Infragistics.WebUI.UltraWebGrid;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.Design;
using Infragistics;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// ClientSideEvents class for events that occur on the client side (ie. javascript)
	/// </summary>
    [Themeable(false)]
    public class ClientSideEvents : WebComponentBase
	{
		#region Private Members

		// Constants
        private const string ClientSideEventEditor = "Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

		#endregion Private Members 
    
	#region Constructor
		public ClientSideEvents() : base()
		{}
	#endregion Constructor

		#region Properties

		/// <summary>
		/// Client side script that will be run when the grid scrolls virtually through Xml
		/// </summary>
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_XmlVirtualScroll"), SwitchToDesignView(true),  NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, topRowNo")]		
		public string XmlVirtualScrollHandler
		{
			get
			{
				// Every handler property follows this pattern. A key that was never set, or that
				// holds null, reads as string.Empty, which matches DefaultValue(""). Callers can
				// therefore test for an empty string rather than for null.
				object o = ViewState["XmlVirtualScroll"];
				if ( o != null )
				{
					// The cast assumes only strings are stored under this key. Anything else
					// stored under the same key would throw here.
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				// The value goes into page state as given. The next read returns it until it is
				// replaced, and an empty string reads back the same as an unset key.
				this.ViewState["XmlVirtualScroll"] = value;
			}
		}

		/// <summary>
		/// Client side script that will be run when template controls are updated from a cell
		/// </summary>
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_TemplateUpdateControlsHandler"), SwitchToDesignView(true),  NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, controlId, cellId, value")]		
		public string TemplateUpdateControlsHandler
		{
			get
			{
				object o = ViewState["TemplateUpdateControls"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["TemplateUpdateControls"] = value;
			}
		}

		/// <summary>
		/// Client side script that will be run when cells are updated from template controls
		/// </summary>
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_TemplateUpdateCellsHandler"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, controlId, cellId")]		
		public string TemplateUpdateCellsHandler
		{
			get
			{
				object o = ViewState["TemplateUpdateCells"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["TemplateUpdateCells"] = value;
			}
		}

		/// <summary>
		/// Client side script that will be run when the selection in a value list changes
		/// </summary>
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_ValueListSelChangeHandler"), SwitchToDesignView(true),  NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, selectId, cellId")]		
		public string ValueListSelChangeHandler
		{
			get
			{
				object o = ViewState["ValueListSelChange"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["ValueListSelChange"] = value;
			}
		}

		/// <summary>
		/// Client side script that will be run when a row selector is clicked
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_RowSelectorClickHandler"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, rowId, button")]
		public string RowSelectorClickHandler
		{
			get
			{
				object o = ViewState["RowSelectorClick"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["RowSelectorClick"] = value;
			}
		}

		/// <summary>
		/// Client side script that will be run when a mouse button is released
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_MouseUpHandler"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, id, button")]
		public string MouseUpHandler
		{
			get
			{
				object o = ViewState["MouseUp"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["MouseUp"] = value;
			}
		}

		/// <summary>
		/// Client side script that will be run when the mouse leaves an object
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_MouseOutHandler"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, id, objectType")]
		public string MouseOutHandler
		{
			get
			{
				object o = ViewState["MouseOut"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["MouseOut"] = value;
			}
		}

		/// <summary>
		/// Client side script that will be run when the mouse moves over an object
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_MouseOverHandler"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, id, objectType")]
		public string MouseOverHandler
		{
			get
			{
				object o = ViewState["MouseOver"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["MouseOver"] = value;
			}
		}

		/// <summary>
		/// Client side script that will be run when a mouse button is pressed
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_MouseDownHandler"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, id, button")]
		public string MouseDownHandler
		{
			get
			{
				object o = ViewState["MouseDown"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["MouseDown"] = value;
			}
		}

		/// <summary>
		/// Client side script that will be run when a key is released
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_KeyUpHandler"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, cellId, key")]
		public string KeyUpHandler
		{
			get
			{
				object o = ViewState["KeyUp"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["KeyUp"] = value;
			}
		}

		/// <summary>
		/// Client side script that will be run when a key is pressed
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_KeyDownHandler"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, cellId, key")]
		public string KeyDownHandler
		{
			get
			{
				object o = ViewState["KeyDown"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["KeyDown"] = value;
			}
		}

		/// <summary>
		/// Client side script that will be run when a row is initialized
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_InitializeRowHandler"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, rowId")]
		public string InitializeRowHandler
		{
			get
			{
				object o = ViewState["InitializeRow"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["InitializeRow"] = value;
			}
		}

		/// <summary>
		/// Client side script that will be run when the grid layout is initialized
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_InitializeLayoutHandler"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName")]
		public string InitializeLayoutHandler
		{
			get
			{
				object o = ViewState["InitializeLayout"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["InitializeLayout"] = value;
			}
		}
		/// <summary>
		/// Client side script that will be run when the grid corner image is clicked
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_GridCornerImageClickHandler"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName")]
		public string GridCornerImageClickHandler
		{
			get
			{
				object o = ViewState["GridCornerImageClick"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["GridCornerImageClick"] = value;
			}
		}
		/// <summary>
		/// Client side script that will be run when a key is released while editing
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_EditKeyUpHandler"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, cellId, key")]
		public string EditKeyUpHandler
		{
			get
			{
				object o = ViewState["EditKeyUp"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["EditKeyUp"] = value;
			}
		}
		/// <summary>
		/// Client side script that will be run when a key is pressed while editing
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_EditKeyDownHandler"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, cellId, key")]
		public string EditKeyDownHandler
		{
			get
			{
				object o = ViewState["EditKeyDown"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["EditKeyDown"] = value;
			}
		}
		/// <summary>
		/// Client side script that will be run when a cell is double clicked
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_DblClickHandler"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, cellId")]
		public string DblClickHandler
		{
			get
			{
				object o = ViewState["DblClick"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["DblClick"] = value;
			}
		}

		/// <summary>
		/// Client side script that will be run when a column is dragged
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_ColumnDragHandler"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, columnId, insertBeforeColumnId")]
		public string ColumnDragHandler
		{
			get
			{
				object o = ViewState["ColumnDrag"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["ColumnDrag"] = value;
			}
		}

		/// <summary>
		/// Client side script that will be run when a column header is clicked
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_ColumnHeaderClickHandler"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, columnId, button")]
		public string ColumnHeaderClickHandler
		{
			get
			{
				object o = ViewState["ColumnHeaderClick"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["ColumnHeaderClick"] = value;
			}
		}

		/// <summary>
		/// Client side script that will be run when a cell is clicked
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_CellClickHandler"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, cellId, button")]
		public string CellClickHandler
		{
			get
			{
				object o = ViewState["CellClick"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["CellClick"] = value;
			}
		}

		/// <summary>
		/// Client side script that will be run when the active cell changes
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_CellChangeHandler"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, cellId")]
		public string CellChangeHandler
		{
			get
			{
				object o = ViewState["CellChange"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["CellChange"] = value;
			}
		}

		/// <summary>
		/// Client side script that will be run when a cell button is clicked
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_ClickCellButtonHandler"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, cellId")]
		public string ClickCellButtonHandler
		{
			get
			{
				object o = ViewState["ClickCellButton"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["ClickCellButton"] = value;
			}
		}

		/// <summary>
		/// Client side script that will be run before cell change
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_BeforeCellChangeHandler"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, cellId")]
		public string BeforeCellChangeHandler
		{
			get
			{
				object o = ViewState["BeforeCellChange"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["BeforeCellChange"] = value;
			}
		}

		/// <summary>
		/// Client side script that will be run before a cell is updated
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_BeforeCellUpdateHandler"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, cellId, value")]
		public string BeforeCellUpdateHandler
		{
			get
			{
				object o = ViewState["BeforeCellUpdate"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["BeforeCellUpdate"] = value;
			}
		}

		/// <summary>
		/// Client side script that will be run after a cell is updated
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_AfterCellUpdateHandler"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, cellId")]
		public string AfterCellUpdateHandler
		{
			get
			{
				object o = ViewState["AfterCellUpdate"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["AfterCellUpdate"] = value;
			}
		}

		/// <summary>
		/// Client side script that will be run after column drag and drop
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_AfterColumnMove"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, columnId")]
		public string AfterColumnMoveHandler
		{
			get
			{
				object o = ViewState["AfterColumnMove"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["AfterColumnMove"] = value;
			}
		}

		/// <summary>
		/// Client side script that will be run after a column is resized
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_AfterColumnSizeChangeHandler"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, columnId, width")]
		public string AfterColumnSizeChangeHandler
		{
			get
			{
				object o = ViewState["AfterColumnSizeChange"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["AfterColumnSizeChange"] = value;
			}
		}

		/// <summary>
		/// Client side script that will be run after cell enters edit mode
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_AfterEnterEditModeHandler"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, cellId")]
		public string AfterEnterEditModeHandler
		{
			get
			{
				object o = ViewState["AfterEnterEditMode"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["AfterEnterEditMode"] = value;
			}
		}

		/// <summary>
		/// Client side script that will be run after cell exits edit mode
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_AfterExitEditModeHandler"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, cellId")]
		public string AfterExitEditModeHandler
		{
			get
			{
				object o = ViewState["AfterExitEditMode"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["AfterExitEditMode"] = value;
			}
		}

		/// <summary>
		/// Client side script that will be run after a row has been activated
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_AfterRowActivateHandler"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, rowId")]
		public string AfterRowActivateHandler
		{
			get
			{
				object o = ViewState["AfterRowActivate"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["AfterRowActivate"] = value;
			}
		}

		/// <summary>
		/// Client side script that will be run after a row has been collapsed
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_AfterRowCollapsedHandler"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, rowId")]
		public string AfterRowCollapsedHandler
		{
			get
			{
				object o = ViewState["AfterRowCollapsed"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["AfterRowCollapsed"] = value;
			}
		}

		/// <summary>
		/// Client side script that will be run after a row has been deleted
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_AfterRowDeletedHandler"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, rowId")]
		public string AfterRowDeletedHandler
		{
			get
			{
				object o = ViewState["AfterRowDeleted"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["AfterRowDeleted"] = value;
			}
		}
	
		/// <summary>
		/// Client side script that will be run after a row's template is closed
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_AfterRowTemplateClose"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, rowId, bSaveChanges")]
		public string AfterRowTemplateCloseHandler
		{
			get
			{
				object o = ViewState["AfterRowTemplateClose"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["AfterRowTemplateClose"] = value;
			}
		}
	
		/// <summary>
		/// Client side script that will be run after a row's template is opened
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_AfterRowTemplateOpen"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, rowId")]
		public string AfterRowTemplateOpenHandler
		{
			get
			{
				object o = ViewState["AfterRowTemplateOpen"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["AfterRowTemplateOpen"] = value;
			}
		}
	
		/// <summary>
		/// Client side script that will be run after a row has been expanded
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_AfterRowExpandedHandler"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, rowId")]
		public string AfterRowExpandedHandler
		{
			get
			{
				object o = ViewState["AfterRowExpanded"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["AfterRowExpanded"] = value;
			}
		}

		/// <summary>
		/// Client side script that will be run after a new row is inserted
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_AfterRowInsertHandler"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, rowId, index")]
		public string AfterRowInsertHandler
		{
			get
			{
				object o = ViewState["AfterRowInsert"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["AfterRowInsert"] = value;
			}
		}

		/// <summary>
		/// Client side script that will be run after a row is resized
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_AfterRowSizeChangeHandler"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, rowId, height")]
		public string AfterRowSizeChangeHandler
		{
			get
			{
				object o = ViewState["AfterRowSizeChange"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["AfterRowSizeChange"] = value;
			}
		}

		/// <summary>
		/// Client side script that will be run after a selected row/cell has changed
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_AfterSelectChangeHandler"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, id")]
		public string AfterSelectChangeHandler
		{
			get
			{
				object o = ViewState["AfterSelectChange"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["AfterSelectChange"] = value;
			}
		}

		/// <summary>
		/// Client side script that will be run after a column sort has occured
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_AfterSortColumnHandler"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, columnId")]
		public string AfterSortColumnHandler
		{
			get
			{
				object o = ViewState["AfterSortColumn"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["AfterSortColumn"] = value;
			}
		}

		/// <summary>
		/// Client side script that will be run before exiting a cell from edit mode (even by pressing enter)
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_BeforeExitEditModeHandler"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, cellId, newValue")]
		public string BeforeExitEditModeHandler
		{
			get
			{
				object o = ViewState["BeforeExitEditMode"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["BeforeExitEditMode"] = value;
			}
		}

		/// <summary>
		/// Client side script that will be run before cell enters edit mode
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_BeforeEnterEditModeHandler"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, cellId")]
		public string BeforeEnterEditModeHandler
		{
			get
			{
				object o = ViewState["BeforeEnterEditMode"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["BeforeEnterEditMode"] = value;
			}
		}

		/// <summary>
		/// Client side script that will be run before a column is resized
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_BeforeColumnSizeChangeHandler"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, columnId, width")]
		public string BeforeColumnSizeChangeHandler
		{
			get
			{
				object o = ViewState["BeforeColumnSizeChange"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["BeforeColumnSizeChange"] = value;
			}
		}

		/// <summary>
		/// Client side script that will be run before column drag and drop
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_BeforeColumnMove"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, columnId")]
		public string BeforeColumnMoveHandler
		{
			get
			{
				object o = ViewState["BeforeColumnMove"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["BeforeColumnMove"] = value;
			}
		}

		/// <summary>
		/// Client side script that will be run before a row is resized
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_BeforeRowSizeChangeHandler"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, rowId")]
		public string BeforeRowSizeChangeHandler
		{
			get
			{
				object o = ViewState["BeforeRowSizeChange"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["BeforeRowSizeChange"] = value;
			}
		}

		/// <summary>
		/// Client side script that will be run before a new row is inserted
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_BeforeRowInsertHandler"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, parentRowId, rowId, index")]
		public string BeforeRowInsertHandler
		{
			get
			{
				object o = ViewState["BeforeRowInsert"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["BeforeRowInsert"] = value;
			}
		}

		/// <summary>
		/// Client side script that will be run before a row is expanded
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_BeforeRowExpandedHandler"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, rowId")]
		public string BeforeRowExpandedHandler
		{
			get
			{
				object o = ViewState["BeforeRowExpanded"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["BeforeRowExpanded"] = value;
			}
		}

		/// <summary>
		/// Client side script that will be run before a row's template is opened
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_BeforeRowTemplateOpen"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, rowId, templateId")]
		public string BeforeRowTemplateOpenHandler
		{
			get
			{
				object o = ViewState["BeforeRowTemplateOpen"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["BeforeRowTemplateOpen"] = value;
			}
		}
	
		/// <summary>
		/// Client side script that will be run before a row's template is closed
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_BeforeRowTemplateClose"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, rowId, bSaveChanges")]
		public string BeforeRowTemplateCloseHandler
		{
			get
			{
				object o = ViewState["BeforeRowTemplateClose"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["BeforeRowTemplateClose"] = value;
			}
		}

		/// <summary>
		/// Client side script that will be run before a row is deleted
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_BeforeRowDeletedHandler"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, rowId")]
		public string BeforeRowDeletedHandler
		{
			get
			{
				object o = ViewState["BeforeRowDeleted"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["BeforeRowDeleted"] = value;
			}
		}

		/// <summary>
		/// Client side script that will be run before a row has been collapsed
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_BeforeRowCollapsedHandler"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, rowId")]
		public string BeforeRowCollapsedHandler
		{
			get
			{
				object o = ViewState["BeforeRowCollapsed"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["BeforeRowCollapsed"] = value;
			}
		}

		/// <summary>
		/// Client side script that will be run before a row is deactivated
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_BeforeRowDeactivateHandler"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, rowId")]
		public string BeforeRowDeactivateHandler
		{
			get
			{
				object o = ViewState["BeforeRowDeactivate"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["BeforeRowDeactivate"] = value;
			}
		}

		/// <summary>
		/// Client side script that will be run before a row is activated
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_BeforeRowActivateHandler"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, rowId")]
		public string BeforeRowActivateHandler
		{
			get
			{
				object o = ViewState["BeforeRowActivate"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["BeforeRowActivate"] = value;
			}
		}

		/// <summary>
		/// Client side script that will be run before a selected row/cell has changed
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_BeforeSelectChangeHandler"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, id")]
		public string BeforeSelectChangeHandler
		{
			get
			{
				object o = ViewState["BeforeSelectChange"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["BeforeSelectChange"] = value;
			}
		}

		/// <summary>
		/// Client side script that will be run before a column sort has occured
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_BeforeSortColumnHandler"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, columnId")]
		public string BeforeSortColumnHandler
		{
			get
			{
				// The state key here is "eforeSortColumn", not "BeforeSortColumn". Values already
				// saved in page state are read back only under this exact spelling, so renaming
				// the key would make earlier saved handlers come back empty.
				object o = ViewState["eforeSortColumn"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				// This must use the same key as the getter above. If the two keys differ, a value
				// that was set could never be read back.
				this.ViewState["eforeSortColumn"] = value;
			}
		}

		/// <summary>
		/// Client side script that will be run after a row has been updated
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_AfterRowUpdateHandler"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, rowId")]
		public string AfterRowUpdateHandler
		{
			get
			{
				object o = ViewState["AfterRowUpdate"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["AfterRowUpdate"] = value;
			}
		}

		/// <summary>
		/// Client side script that will be run before a row is updated
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_BeforeRowUpdateHandler"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, rowId")]
		public string BeforeRowUpdateHandler
		{
			get
			{
				object o = ViewState["BeforeRowUpdate"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["BeforeRowUpdate"] = value;
			}
		}

		/// <summary>
		/// Client side script that will be run when the Xml Http response has been received
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor))]
        [LocalizedDescription("LD_ClientSideEvents_P_XmlHTTPResponse"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName, rowId, gridResponse")]
		public string XmlHTTPResponseHandler
		{
			get
			{
				// The key spells "XmlHTTPResponse" with HTTP in capitals, while the request
				// handlers below use "XmlHttp". Keys are matched exactly, so the spellings must
				// stay as they are for saved state to load.
				object o = ViewState["XmlHTTPResponse"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["XmlHTTPResponse"] = value;
			}
		}
		/// <summary>
		/// Client side script that will be run before Http request
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor))]
        [LocalizedDescription("LD_ClientSideEvents_P_BeforeXmlHttpRequest"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName,type")]
		public string BeforeXmlHttpRequest
		{
			get
			{
				// This key and property name drop the "Handler" suffix used by the older
				// properties. Any code that builds names by adding that suffix will not find this
				// one.
				object o = ViewState["BeforeXmlHttpRequest"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["BeforeXmlHttpRequest"] = value;
			}
		}
		/// <summary>
		/// Client side script that will be run after Http response is processed
		/// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor))]
        [LocalizedDescription("LD_ClientSideEvents_P_AfterHttpXmlResponseProcessed"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		[ClientSideEventArguments("gridName")]
		public string AfterXmlHttpResponseProcessed
		{
			get
			{
				object o = ViewState["AfterXmlHttpResponseProcessed"];
				if ( o != null )
				{
					return (string)o;
				}
				return string.Empty;
			}
			set
			{
				this.ViewState["AfterXmlHttpResponseProcessed"] = value;
			}
		}

        /// <summary>
        /// Client side script that will be run before the filter drop down of a column is dropped down
        /// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_BeforeFilterDroppedDown"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
        [ClientSideEventArguments("gridName, oColumn")]
        public string BeforeFilterDroppedDown
        {
            get
            {
                // The filter handlers from here down keep their values in page state like the
                // rest.
                object o = ViewState["BeforeFilterDroppedDown"];
                if (o != null)
                {
                    return (string)o;
                }
                return string.Empty;
            }
            set
            {
                this.ViewState["BeforeFilterDroppedDown"] = value;
            }
        }
        /// <summary>
        /// event handler that will fire when the filter drop down has been dropped down
        /// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_AfterFilterDroppedDown"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
        [ClientSideEventArguments("gridName, oColumn")]
        public string AfterFilterDroppedDown
        {
            get
            {
                object o = ViewState["AfterFilterDroppedDown"];
                if (o != null)
                {
                    return (string)o;
                }
                return string.Empty;
            }
            set
            {
                this.ViewState["AfterFilterDroppedDown"] = value;
            }
        }

        /// <summary>
        /// Client side script that will be run before the filter is populated
        /// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_BeforeFilterPopulated"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
        [ClientSideEventArguments("gridName,oColumnFilter,oColumn, workingFilterList, lastKnownFilterList")]
        public string BeforeFilterPopulated
        {
            get
            {
                // The argument list for this event has no spaces after some commas. The grid's
                // browser script passes arguments by position, so their order here matters more
                // than their spacing.
                object o = ViewState["BeforeFilterPopulated"];
                if (o != null)
                {
                    return (string)o;
                }
                return string.Empty;
            }
            set
            {
                this.ViewState["BeforeFilterPopulated"] = value;
            }
        }
        /// <summary>
        /// script that will be run after the filter is populated
        /// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_AfterFilterPopulated"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
        [ClientSideEventArguments("gridName, oColumn, workingList")]
        public string AfterFilterPopulated
        {
            get
            {
                object o = ViewState["AfterFilterPopulated"];
                if (o != null)
                {
                    return (string)o;
                }
                return string.Empty;
            }
            set
            {
                this.ViewState["AfterFilterPopulated"] = value;
            }
        }

        /// <summary>
        /// Client side script that will be run before Filter is closed
        /// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_BeforeFilterClosed"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
        [ClientSideEventArguments("gridName, oColumn")]
        public string BeforeFilterClosed
        {
            get
            {
                object o = ViewState["BeforeFilterClosed"];
                if (o != null)
                {
                    return (string)o;
                }
                return string.Empty;
            }
            set
            {
                this.ViewState["BeforeFilterClosed"] = value;
            }
        }
        /// <summary>
        /// Client side script that will be run after Filter is closed
        /// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_AfterFilterClosed"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
        [ClientSideEventArguments("gridName, oColumn")]
        public string AfterFilterClosed
        {
            get
            {
                object o = ViewState["AfterFilterClosed"];
                if (o != null)
                {
                    return (string)o;
                }
                return string.Empty;
            }
            set
            {
                this.ViewState["AfterFilterClosed"] = value;
            }
        }
        /// <summary>
        /// Client side script that will be run after Filter is applied
        /// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_AfterRowFilterApplied"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
        [ClientSideEventArguments("gridName, oColumn")]
        public string AfterRowFilterApplied
        {
            get
            {
                object o = ViewState["AfterRowFilterApplied"];
                if (o != null)
                {
                    return (string)o;
                }
                return string.Empty;
            }
            set
            {
                this.ViewState["AfterRowFilterApplied"] = value;
            }
        }
        /// <summary>
        /// Client side script that will be run before Filter is applied
        /// </summary>
        [Editor(ClientSideEventEditor, typeof(UITypeEditor)), LocalizedDescription("LD_ClientSideEvents_P_BeforeRowFilterApplied"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
        [ClientSideEventArguments("gridName, oColumn")]
        public string BeforeRowFilterApplied
        {
            get
            {
                object o = ViewState["BeforeRowFilterApplied"];
                if (o != null)
                {
                    return (string)o;
                }
                return string.Empty;
            }
            set
            {
                this.ViewState["BeforeRowFilterApplied"] = value;
            }
        }

		#endregion Properties

		#region Overrides

		/// <summary>
		/// This always returns an empty string, whatever handlers are set, so showing the object as
		/// text gives no content.
		/// </summary>
		public override string  ToString()
		{
			return "";
		}
		#endregion Overrides

		#region Methods
		/// <summary>
		/// Copies handler names from passin into this instance, each through its setter, so the
		/// values land in this instance's page state. The instance itself is returned so calls can
		/// be chained. A null passin fails on the first property read, because only reference
		/// equality with this is checked first.
		/// </summary>
		public ClientSideEvents CopyFrom( ClientSideEvents passin )
		{
			// Copying onto itself changes nothing, so it returns at once without touching page
			// state.
			if ( passin == this )
			{
				return this;
			}	
			// Every handler is copied.
			AfterCellUpdateHandler = passin.AfterCellUpdateHandler;
			AfterColumnMoveHandler = passin.AfterColumnMoveHandler; 
			AfterColumnSizeChangeHandler = passin.AfterColumnSizeChangeHandler; 
			AfterEnterEditModeHandler  = passin.AfterEnterEditModeHandler;
			AfterExitEditModeHandler = passin.AfterExitEditModeHandler;
			AfterRowActivateHandler = passin.AfterRowActivateHandler; 
			AfterRowCollapsedHandler = passin.AfterRowCollapsedHandler;
			AfterRowDeletedHandler = passin.AfterRowDeletedHandler;
			AfterRowTemplateCloseHandler = passin.AfterRowTemplateCloseHandler;
			AfterRowTemplateOpenHandler = passin.AfterRowTemplateOpenHandler;
			AfterRowExpandedHandler = passin.AfterRowExpandedHandler; 
			AfterRowInsertHandler = passin.AfterRowInsertHandler; 
			AfterRowSizeChangeHandler = passin.AfterRowSizeChangeHandler; 
			AfterSelectChangeHandler = passin.AfterSelectChangeHandler; 
			AfterSortColumnHandler = passin.AfterSortColumnHandler;
			AfterRowUpdateHandler = passin.AfterRowUpdateHandler;
			BeforeRowUpdateHandler = passin.BeforeRowUpdateHandler;
			BeforeCellChangeHandler = passin.BeforeCellChangeHandler;
			BeforeCellUpdateHandler = passin.BeforeCellUpdateHandler;
			BeforeColumnMoveHandler = passin.BeforeColumnMoveHandler; 
			BeforeColumnSizeChangeHandler = passin.BeforeColumnSizeChangeHandler; 
			BeforeEnterEditModeHandler = passin.BeforeEnterEditModeHandler;
			BeforeExitEditModeHandler = passin.BeforeExitEditModeHandler;
			BeforeRowActivateHandler = passin.BeforeRowActivateHandler; 
			BeforeRowDeactivateHandler = passin.BeforeRowDeactivateHandler; 
			BeforeRowCollapsedHandler = passin.BeforeRowCollapsedHandler; 
			BeforeRowDeletedHandler = passin.BeforeRowDeletedHandler;
			BeforeRowTemplateCloseHandler = passin.BeforeRowTemplateCloseHandler;
			BeforeRowTemplateOpenHandler = passin.BeforeRowTemplateOpenHandler;
			BeforeRowExpandedHandler = passin.BeforeRowExpandedHandler; 
			BeforeRowInsertHandler = passin.BeforeRowInsertHandler; 
			BeforeRowSizeChangeHandler = passin.BeforeRowSizeChangeHandler; 
			BeforeSelectChangeHandler = passin.BeforeSelectChangeHandler; 
			DblClickHandler = passin.DblClickHandler;
			EditKeyDownHandler = passin.EditKeyDownHandler; 
			EditKeyUpHandler = passin.EditKeyUpHandler;
			GridCornerImageClickHandler = passin.GridCornerImageClickHandler; 
			CellChangeHandler = passin.CellChangeHandler;
			CellClickHandler = passin.CellClickHandler; 
			ClickCellButtonHandler = passin.ClickCellButtonHandler;
			ColumnDragHandler = passin.ColumnDragHandler;
			ColumnHeaderClickHandler = passin.ColumnHeaderClickHandler; 
			InitializeLayoutHandler = passin.InitializeLayoutHandler;
			InitializeRowHandler = passin.InitializeRowHandler;
			KeyDownHandler = passin.KeyDownHandler;
			KeyUpHandler = passin.KeyUpHandler;
			MouseDownHandler = passin.MouseDownHandler;
			MouseOverHandler = passin.MouseOverHandler;
			MouseOutHandler = passin.MouseOutHandler;
			MouseUpHandler = passin.MouseUpHandler;
			RowSelectorClickHandler = passin.RowSelectorClickHandler; 
			TemplateUpdateCellsHandler = passin.TemplateUpdateCellsHandler; 
			TemplateUpdateControlsHandler = passin.TemplateUpdateControlsHandler; 
			ValueListSelChangeHandler = passin.ValueListSelChangeHandler;
			// Each assignment passes an empty string for any handler that passin never set,
			// because the getters turn a missing entry into string.Empty. So a copy stores an
			// empty entry rather than leaving the key absent.
			XmlHTTPResponseHandler = passin.XmlHTTPResponseHandler;
			XmlVirtualScrollHandler = passin.XmlVirtualScrollHandler;
			BeforeSortColumnHandler = passin.BeforeSortColumnHandler;
			BeforeXmlHttpRequest = passin.BeforeXmlHttpRequest;
			AfterXmlHttpResponseProcessed = passin.AfterXmlHttpResponseProcessed;
			BeforeFilterDroppedDown = passin.BeforeFilterDroppedDown;
			AfterFilterDroppedDown = passin.AfterFilterDroppedDown;
			BeforeFilterPopulated = passin.BeforeFilterPopulated;
			AfterFilterPopulated = passin.AfterFilterPopulated;
			BeforeFilterClosed = passin.BeforeFilterClosed;
			AfterFilterClosed = passin.AfterFilterClosed;
			AfterRowFilterApplied = passin.AfterRowFilterApplied;
			BeforeRowFilterApplied = passin.BeforeRowFilterApplied;
			return this;
		}
	#endregion Methods
	}
}
