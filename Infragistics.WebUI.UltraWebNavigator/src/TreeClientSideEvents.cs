namespace Infragistics.WebUI.UltraWebNavigator
{
	using System;
	using System.Web.UI;
	using System.ComponentModel;
	using System.Drawing.Design;
	using Infragistics.WebUI.Design;
	


	/// <summary>
	/// The Tree loads static code that allows dynamic changes to 
	/// the tree to be displayed using the tree's DHTML. This object describes the format
	/// of these properties followed by an explanation of their usage.
	/// </summary>
	[Serializable()]
	public class TreeClientSideEvents : IStateManager
	{
		#region Constants

		/// <summary>
		/// Assembly-qualified name, so the designer loads the editor by name and this assembly does
		/// not need a compile-time reference to the design assembly.
		/// </summary>
		private const string ClientSideEventEditor = "Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

		#endregion //Constants

		#region Member Variables
		/// <summary>
		/// Records whether TrackViewState has been called, so a bag created later can start
		/// tracking straight away.
		/// </summary>
		private bool _isTrackingViewState;
		/// <summary>
		/// Created lazily by ViewState; it stays null until a property is read or written, so an
		/// untouched instance saves no state.
		/// </summary>
		private StateBag _viewState;

		#endregion //Member Variables

		#region Constructor
		/// <summary>
		/// Initializes a new <b>TreeClientSideEvents</b> instance.
		/// </summary>
		public TreeClientSideEvents()
		{
		}
		#endregion // Constructor
		
		#region Public Properties

		#region DragStart

		/// <summary>
		/// <p class="body">The <b>DragStart</b> property specifies the client-side script to run when the DragStart event is fired.</p>
		/// <p class="body">The function used should have 4 parameters: <b>oTree, oNode, oDataTransfer, oEvent</b>.</p>
		/// <p class="body">The <b>oTree</b> parameter is the Tree or control on which the event occurred.
		/// <BR>The <b>oNode</b> parameter is the node on which the event occurred.
		/// You won't be able to get enough information with indexes. Instead, use oNode.Id to 
		/// retrieve the node.
		/// <BR>The <b>oDataTransfer</b> parameter is a default javascript object which is used during drag and drop events
		/// to exchange information between the Draggable Control and the Drop Control
		/// <BR>The <b>oEvent</b> parameter is the event that causes the callback to be fired.
		/// </p>
		/// <p class="body"><b>Syntax:</b> tree1.getBehaviors( ).getEvents( ).DragStart = "event_func( );"</p>
		/// <p class="body"><b>XML Syntax:</b></p>
		/// <p class="body"><code>&lt;IGTree:UltraWebTree id="uwTree" runat="Server"&gt;<br/>
		/// &lt;ClientSideEvents DragStart="event_func( );"/&gt;<br/>
		/// &lt;/IGTree:UltraWebTree&gt;</code></p>
		/// <p class="body"><b>XML TAG GUIDE:</b> Though the <b>DragStart</b> value is within
		///  the ClientSideEvents of the ProTree,it is not at the same 
		/// nesting level as the Events. This is because Events apply to 
		/// the entire ProTree, whereas, ClientSIdeEvents apply to a 
		/// specific node that is in the ProTree.</p>
		/// </summary>
		/// <seealso cref= TreeClientSideEvents"/>
		/// <seealso cref= TreeEvents"/>
		/// <seealso cref= TreeEvents.Drag"/>
		[LocalizedDescription("LD_TreeClientSideEvents_P_DragStart")]
		[NotifyParentProperty(true)]
		[
		Editor(ClientSideEventEditor, typeof(UITypeEditor)),
		ClientSideEventArguments("oTree, oNode, oDataTransfer, oEvent")
		]
		public String DragStart
		{
			// Every event property follows this pattern: an unset value reads as null, not as an
			// empty string.
			get
			{
				object temp = this.ViewState["DragStart"];
				if (temp != null)
					return (String)temp;
				return null;
			}
			set
			{
				// Setting null clears the entry in the StateBag, which makes the property read as
				// unset again.
				this.ViewState["DragStart"] = value;
			}
		}
		#endregion //DragStart

		#region Drag

		/// <summary>
		/// <p class="body">The <b>Drag</b> property specifies the client-side script to run when the Drag event is fired.</p>
		/// <p class="body">The function used should have 4 parameters: <b>oTree, oNode, oDataTransfer, oEvent</b>.</p>
		/// <p class="body">The <b>oTree</b> parameter is the Tree or control on which the event occurred.
		/// <BR>The <b>oNode</b> parameter is the node on which the event occurred.
		/// You won't be able to get enough information with indexes. Instead, use oNode.Id to 
		/// retrieve the node.
		/// <BR>The <b>oDataTransfer</b> parameter is a default javascript object which is used during drag and drop events
		/// to exchange information between the Draggable Control and the Drop Control.
		/// <BR>The <b>oEvent</b> parameter is the event that causes the callback to be fired.
		/// </p>
		/// <p class="body"><b>Syntax:</b> tree1.getBehaviors( ).getEvents( ).Drag = "event_func( );"</p>
		/// <p class="body"><b>XML Syntax:</b></p>
		/// <p class="body"><code>&lt;IGTree:UltraWebTree id="uwTree" runat="Server"&gt;<br/>
		/// &lt;ClientSideEvents Drag="event_func( );"/&gt;<br/>
		/// &lt;/IGTree:UltraWebTree&gt;</code></p>
		/// <p class="body"><b>XML TAG GUIDE:</b> Though the <b>Drag</b> value is within
		///  the ClientSideEvents of the ProTree,it is not at the same 
		/// nesting level as the Events. This is because Events apply to 
		/// the entire ProTree, whereas, ClientSIdeEvents apply to a 
		/// specific node that is in the ProTree.</p>
		/// </summary>
		/// <seealso cref= TreeClientSideEvents"/>
		/// <seealso cref= TreeEvents"/>
		/// <seealso cref= TreeEvents.Drag"/>
		[LocalizedDescription("LD_TreeClientSideEvents_P_Drag")]
		[NotifyParentProperty(true)]
		[
		Editor(ClientSideEventEditor, typeof(UITypeEditor)),
		ClientSideEventArguments("oTree, oNode, oDataTransfer, oEvent")
		]
		public String Drag
		{
			get
			{
				object temp = this.ViewState["Drag"];
				if (temp != null)
					return (String)temp;
				return null;
			}
			set
			{
				this.ViewState["Drag"] = value;
			}
		}
		#endregion //Drag

		#region Drop

		/// <summary>
		/// <p class="body">The <b>Drop</b> property specifies the client-side script to run when the Drop event is fired.</p>
		/// <p class="body">The function used should have 4 parameters: <b>oTree, oNode, oDataTransfer, oEvent</b>.</p>
		/// <p class="body">The <b>oTree</b> parameter is the Tree or control on which the event occurred.
		/// <BR>The <b>oNode</b> parameter is the node on which the event occurred.
		/// You won't be able to get enough information with indexes. Instead, use oNode.Id to 
		/// retrieve the node.
		/// <BR>The <b>oDataTransfer</b> parameter is a default javascript object which is used during drag and drop events
		/// to exchange information between the Draggable Control and the Drop Control.
		/// <BR>The <b>oEvent</b> parameter is the event that causes the callback to be fired.
		/// </p>
		/// <p class="body"><b>Syntax:</b> tree1.getBehaviors( ).getEvents( ).Drop = "event_func( );"</p>
		/// <p class="body"><b>XML Syntax:</b></p>
		/// <p class="body"><code>&lt;IGTree:UltraWebTree id="uwTree" runat="Server"&gt;<br/>
		/// &lt;ClientSideEvents Drop="event_func( );"/&gt;<br/>
		/// &lt;/IGTree:UltraWebTree&gt;</code></p>
		/// <p class="body"><b>XML TAG GUIDE:</b> Though the <b>Drag</b> value is within
		///  the ClientSideEvents of the ProTree,it is not at the same 
		/// nesting level as the Events. This is because Events apply to 
		/// the entire ProTree, whereas, ClientSIdeEvents apply to a 
		/// specific node that is in the ProTree.</p>
		/// </summary>
		/// <seealso cref= TreeClientSideEvents"/>
		/// <seealso cref= TreeEvents"/>
		/// <seealso cref= TreeEvents.Drag"/>
		[LocalizedDescription("LD_TreeClientSideEvents_P_Drop")]
		[NotifyParentProperty(true)]
		[
		Editor(ClientSideEventEditor, typeof(UITypeEditor)),
		ClientSideEventArguments("oTree, oNode, oDataTransfer, oEvent")
		]
		public String Drop
		{
			get
			{
				object temp = this.ViewState["Drop"];
				if (temp != null)
					return (String)temp;
				return null;
			}
			set
			{
				this.ViewState["Drop"] = value;
			}
		}
		#endregion //Drop

		#region DragEnd

		/// <summary>
		/// <p class="body">The <b>DragEnd</b> property specifies the client-side script to run when the Drag event is fired.</p>
		/// <p class="body">The function used should have 4 parameters: <b>oTree, oNode, oDataTransfer, oEvent</b>.</p>
		/// <p class="body">The <b>oTree</b> parameter is the Control on which the event occurred.
		/// <BR>The <b>oNode</b> parameter is the node on which the event occurred.
		/// You won't be able to get enough information with indexes. Instead, use oNode.Id to 
		/// retrieve the node.
		/// <BR>The <b>oDataTransfer</b> parameter is a default javascript object which is used during drag and drop events
		/// to exchange information between the Draggable Control and the Drop Control
		/// <BR>The <b>oEvent</b> parameter is the event that causes the callback to be fired.
		/// </p>
		/// <p class="body"><b>Syntax:</b> tree1.getBehaviors( ).getEvents( ).DragEnd = "event_func( );"</p>
		/// <p class="body"><b>XML Syntax:</b></p>
		/// <p class="body"><code>&lt;IGTree:UltraWebTree id="uwTree" runat="Server"&gt;<br/>
		/// &lt;ClientSideEvents DragEnd="event_func( );"/&gt;<br/>
		/// &lt;/IGTree:UltraWebTree&gt;</code></p>
		/// <p class="body"><b>XML TAG GUIDE:</b> Though the <b>Drag</b> value is within
		///  the ClientSideEvents of the ProTree,it is not at the same 
		/// nesting level as the Events. This is because Events apply to 
		/// the entire ProTree, whereas, ClientSIdeEvents apply to a 
		/// specific node that is in the ProTree.</p>
		/// </summary>
		/// <seealso cref= TreeClientSideEvents"/>
		/// <seealso cref= TreeEvents"/>
		/// <seealso cref= TreeEvents.Drag"/>
		[LocalizedDescription("LD_TreeClientSideEvents_P_DragEnd")]
		[NotifyParentProperty(true)]
		[
		Editor(ClientSideEventEditor, typeof(UITypeEditor)),
		ClientSideEventArguments("oTree, oNode, oDataTransfer, oEvent")
		]
		public String DragEnd
		{
			get
			{
				object temp = this.ViewState["DragEnd"];
				if (temp != null)
					return (String)temp;
				return null;
			}
			set
			{
				this.ViewState["DragEnd"] = value;
			}
		}
		#endregion //DragEnd

		#region DragEnter

		/// <summary>
		/// <p class="body">The <b>DragEnter</b> property specifies the client-side script to run when the 
		/// DragEnter event is fired.</p>
		/// <p class="body">The function used should have 4 parameters: <b>oTree, oNode, oDataTransfer, oEvent</b>.</p>
		/// <p class="body">The <b>oTree</b> parameter is the Tree or the control on which the event occurred.
		/// <BR>The <b>oNode</b> parameter is the node on which the event occurred.
		/// You won't be able to get enough information with indexes. Instead, use oNode.Id to 
		/// retrieve the node.
		/// <BR>The <b>oDataTransfer</b> parameter is a default javascript object which is used during drag and drop events
		/// to exchange information between the Draggable Control and the Drop Control
		/// <BR>The <b>oEvent</b> parameter is the event that causes the callback to be fired.
		/// </p>
		/// <p class="body"><b>Syntax:</b> tree1.getBehaviors( ).getEvents( ).DragEnter = "event_func( );"</p>
		/// <p class="body"><b>XML Syntax:</b></p>
		/// <p class="body"><code>&lt;IGTree:UltraWebTree id="uwTree" runat="Server"&gt;<br/>
		/// &lt;ClientSideEvents DragEnter="event_func( );"/&gt;<br/>
		/// &lt;/IGTree:UltraWebTree&gt;</code></p>
		/// <p class="body"><b>XML TAG GUIDE:</b> Though the <b>DragEnter</b> value is within
		///  the ClientSideEvents of the ProTree,it is not at the same 
		/// nesting level as the Events. This is because Events apply to 
		/// the entire ProTree, whereas, ClientSIdeEvents apply to a 
		/// specific node that is in the ProTree.</p>
		/// </summary>
		/// <seealso cref= TreeClientSideEvents"/>
		/// <seealso cref= TreeEvents"/>
		/// <seealso cref= TreeEvents.Drag"/>
		[LocalizedDescription("LD_TreeClientSideEvents_P_DragEnter")]
		[NotifyParentProperty(true)]
		[
		Editor(ClientSideEventEditor, typeof(UITypeEditor)),
		ClientSideEventArguments("oTree, oNode, oDataTransfer, oEvent")
		]
		public String DragEnter
		{
			get
			{
				object temp = this.ViewState["DragEnter"];
				if (temp != null)
					return (String)temp;
				return null;
			}
			set
			{
				this.ViewState["DragEnter"] = value;
			}
		}
		#endregion //DragEnter

		#region DragLeave

		/// <summary>
		/// <p class="body">The <b>DragLeave</b> property specifies the client-side script to run when the DragLeave event is fired.</p>
		/// <p class="body">The function used should have 4 parameters: <b>oTree, oNode, oDataTransfer, oEvent</b>.</p>
		/// <p class="body">The <b>oTree</b> parameter is the Tree or the control on which the event occurred.
		/// <BR>The <b>oNode</b> parameter is the node on which the event occurred.
		/// You won't be able to get enough information with indexes. Instead, use oNode.Id to 
		/// retrieve the node.
		/// <BR>The <b>oDataTransfer</b> parameter is a default javascript object which is used during drag and drop events
		/// to exchange information between the Draggable Control and the Drop Control
		/// <BR>The <b>oEvent</b> parameter is the event that causes the callback to be fired.
		/// </p>
		/// <p class="body"><b>Syntax:</b> tree1.getBehaviors( ).getEvents( ).DragLeave = "event_func( );"</p>
		/// <p class="body"><b>XML Syntax:</b></p>
		/// <p class="body"><code>&lt;IGTree:UltraWebTree id="uwTree" runat="Server"&gt;<br/>
		/// &lt;ClientSideEvents DragLeave="event_func( );"/&gt;<br/>
		/// &lt;/IGTree:UltraWebTree&gt;</code></p>
		/// <p class="body"><b>XML TAG GUIDE:</b> Though the <b>DragLeave</b> value is within
		///  the ClientSideEvents of the ProTree,it is not at the same 
		/// nesting level as the Events. This is because Events apply to 
		/// the entire ProTree, whereas, ClientSIdeEvents apply to a 
		/// specific node that is in the ProTree.</p>
		/// </summary>
		/// <seealso cref= TreeClientSideEvents"/>
		/// <seealso cref= TreeEvents"/>
		/// <seealso cref= TreeEvents.Drag"/>
		[LocalizedDescription("LD_TreeClientSideEvents_P_DragLeave")]
		[NotifyParentProperty(true)]
		[
		Editor(ClientSideEventEditor, typeof(UITypeEditor)),
		ClientSideEventArguments("oTree, oNode, oDataTransfer, oEvent")
		]
		public String DragLeave
		{
			get
			{
				object temp = this.ViewState["DragLeave"];
				if (temp != null)
					return (String)temp;
				return null;
			}
			set
			{
				this.ViewState["DragLeave"] = value;
			}
		}
		#endregion //DragLeave

		#region DragOver

		/// <summary>
		/// <p class="body">The <b>DragOver</b> property specifies the client-side script to run when the DragOver event is fired.</p>
		/// <p class="body">The function used should have 4 parameters: <b>oTree, oNode, oDataTransfer, oEvent</b>.</p>
		/// <p class="body">The <b>oTree</b> parameter is the Tree or the control on which the event occurred.
		/// <BR>The <b>oNode</b> parameter is the node on which the event occurred.
		/// You won't be able to get enough information with indexes. Instead, use oNode.Id to 
		/// retrieve the node.
		/// <BR>The <b>oDataTransfer</b> parameter is a default javascript object which is used during drag and drop events
		/// to exchange information between the Draggable Control and the Drop Control
		/// <BR>The <b>oEvent</b> parameter is the event that causes the callback to be fired.
		/// </p>
		/// <p class="body"><b>Syntax:</b> tree1.getBehaviors( ).getEvents( ).DragOver = "event_func( );"</p>
		/// <p class="body"><b>XML Syntax:</b></p>
		/// <p class="body"><code>&lt;IGTree:UltraWebTree id="uwTree" runat="Server"&gt;<br/>
		/// &lt;ClientSideEvents DragOver="event_func( );"/&gt;<br/>
		/// &lt;/IGTree:UltraWebTree&gt;</code></p>
		/// <p class="body"><b>XML TAG GUIDE:</b> Though the <b>DragOver</b> value is within
		///  the ClientSideEvents of the ProTree,it is not at the same 
		/// nesting level as the Events. This is because Events apply to 
		/// the entire ProTree, whereas, ClientSIdeEvents apply to a 
		/// specific node that is in the ProTree.</p>
		/// </summary>
		/// <seealso cref= TreeClientSideEvents"/>
		/// <seealso cref= TreeEvents"/>
		/// <seealso cref= TreeEvents.Drag"/>
		[LocalizedDescription("LD_TreeClientSideEvents_P_DragOver")]
		[NotifyParentProperty(true)]
		[
		Editor(ClientSideEventEditor, typeof(UITypeEditor)),
		ClientSideEventArguments("oTree, oNode, oDataTransfer, oEvent")
		]
		public String DragOver
		{
			get
			{
				object temp = this.ViewState["DragOver"];
				if (temp != null)
					return (String)temp;
				return null;
			}
			set
			{
				this.ViewState["DragOver"] = value;
			}
		}
		#endregion //DragOver

		#region AfterBeginNodeEdit

		/// <summary>
		/// <p class="body">The <b>AfterBeginNodeEdit</b> property specifies the client-side script to run when the AfterBeginNodeEdit event is fired.</p>
		/// <p class="body">The function used should have 2 parameters: <b>treeId, nodeId</b>.</p>
		/// <p class="body"><b>Syntax:</b> tree1.getBehaviors( ).getEvents( ).AfterBeginNodeEdit = "event_func( );"</p>
		/// <p class="body"><b>XML Syntax:</b></p>
		/// <p class="body"><code>&lt;IGTree:UltraWebTree id="uwTree" runat="Server"&gt;<br/>
		/// &lt;ClientSideEvents AfterBeginNodeEdit="event_func( );"/&gt;<br/>
		/// &lt;/IGTree:UltraWebTree&gt;</code></p>
		/// <p class="body"><b>XML TAG GUIDE:</b> Though the <b>AfterBeginNodeEdit</b> value is within
		///  the ClientSideEvents of the ProTree,it is not at the same 
		/// nesting level as the Events. This is because Events apply to 
		/// the entire ProTree, whereas, ClientSIdeEvents apply to a 
		/// specific node that is in the ProTree.</p>
		/// </summary>
		/// <seealso cref= TreeClientSideEvents"/>
		/// <seealso cref= TreeEvents"/>
		[LocalizedDescription("LD_TreeClientSideEvents_P_AfterBeginNodeEdit")]
		[NotifyParentProperty(true)]
		[
		Editor(ClientSideEventEditor, typeof(UITypeEditor)),
		ClientSideEventArguments("treeId, nodeId")
		]
		public String AfterBeginNodeEdit
		{
			get
			{
				object temp = this.ViewState["AfterBeginNodeEdit"];
				if (temp != null)
					return (String)temp;
				return null;
			}
			set
			{
				this.ViewState["AfterBeginNodeEdit"] = value;
			}
		}
		#endregion //AfterBeginNodeEdit

		#region AfterEndNodeEdit

		/// <summary>
		/// <p class="body">The <b>AfterEndNodeEdit</b> property specifies the client-side script to run when the AfterEndNodeEdit event is fired.</p>
		/// <p class="body">The function used should have 2 parameters: <b>treeId,nodeId</b>.</p>
		/// <p class="body"><b>Syntax:</b> tree1.getBehaviors( ).getEvents( ).AfterEndNodeEdit = "event_func( );"</p>
		/// <p class="body"><b>XML Syntax:</b></p>
		/// <p class="body"><code>&lt;IGTree:UltraWebTree id="uwTree" runat="Server"&gt;<br/>
		/// &lt;ClientSideEvents AfterEndNodeEdit="event_func( );"/&gt;<br/>
		/// &lt;/IGTree:UltraWebTree&gt;</code></p>
		/// <p class="body"><b>XML TAG GUIDE:</b> Though the <b>AfterEndNodeEdit</b> value is within
		///  the ClientSideEvents of the ProTree,it is not at the same 
		/// nesting level as the Events. This is because Events apply to 
		/// the entire ProTree, whereas, ClientSIdeEvents apply to a 
		/// specific node that is in the ProTree.</p>
		/// </summary>
		/// <seealso cref= TreeClientSideEvents"/>
		/// <seealso cref= TreeEvents"/>
		[LocalizedDescription("LD_TreeClientSideEvents_P_AfterEndNodeEdit")]
		[NotifyParentProperty(true)]
		[
		Editor(ClientSideEventEditor, typeof(UITypeEditor)),
		ClientSideEventArguments("treeId, nodeId")
		]
		public String AfterEndNodeEdit
		{
			get
			{
				object temp = this.ViewState["AfterEndNodeEdit"];
				if (temp != null)
					return (String)temp;
				return null;
			}
			set
			{
				this.ViewState["AfterEndNodeEdit"] = value;
			}
		}
		#endregion //AfterEndNodeEdit

		#region AfterNodeSelectionChange

		/// <summary>
		/// <p class="body">The <b>AfterNodeSelectionChange</b> property specifies the client-side script to run when the AfterNodeSelectionChange event is fired.</p>
		/// <p class="body">The function used should have 2 parameters: <b>treeId,nodeId</b>.</p>
		/// <p class="body"><b>Syntax:</b> tree1.getBehaviors( ).getEvents( ).AfterNodeSelectionChange = "event_func( );"</p>
		/// <p class="body"><b>XML Syntax:</b></p>
		/// <p class="body"><code>&lt;IGTree:UltraWebTree id="uwTree" runat="Server"&gt;<br/>
		/// &lt;ClientSideEvents AfterNodeSelectionChange="event_func( );"/&gt;<br/>
		/// &lt;/IGTree:UltraWebTree&gt;</code></p>
		/// <p class="body"><b>XML TAG GUIDE:</b> Though the <b>AfterNodeSelectionChange</b> value is within
		///  the ClientSideEvents of the ProTree,it is not at the same 
		/// nesting level as the Events. This is because Events apply to 
		/// the entire ProTree, whereas, ClientSIdeEvents apply to a 
		/// specific node that is in the ProTree.</p>
		/// </summary>
		/// <seealso cref= TreeClientSideEvents"/>
		/// <seealso cref= TreeEvents"/>
		[LocalizedDescription("LD_TreeClientSideEvents_P_AfterNodeSelectionChange")]
		[NotifyParentProperty(true)]
		[
		Editor(ClientSideEventEditor, typeof(UITypeEditor)),
		ClientSideEventArguments("treeId, nodeId")
		]
		public String AfterNodeSelectionChange
		{
			get
			{
				object temp = this.ViewState["AfterNodeSelectionChange"];
				if (temp != null)
					return (String)temp;
				return null;
			}
			set
			{
				this.ViewState["AfterNodeSelectionChange"] = value;
			}
		}
		#endregion //AfterNodeSelectionChange

		#region AfterNodeUpdate

		/// <summary>
		/// <p class="body">The <b>AfterNodeUpdate</b> property specifies the client-side script to run when the AfterNodeUpdate event is fired.</p>
		/// <p class="body">The function used should have 2 parameters: <b>treeId,nodeId</b>.</p>
		/// <p class="body"><b>Syntax:</b> tree1.getBehaviors( ).getEvents( ).AfterNodeUpdate = "event_func( );"</p>
		/// <p class="body"><b>XML Syntax:</b></p>
		/// <p class="body"><code>&lt;IGTree:UltraWebTree id="uwTree" runat="Server"&gt;<br/>
		/// &lt;ClientSideEvents AfterNodeUpdate="event_func( );"/&gt;<br/>
		/// &lt;/IGTree:UltraWebTree&gt;</code></p>
		/// <p class="body"><b>XML TAG GUIDE:</b> Though the <b>AfterNodeUpdate</b> value is within
		///  the ClientSideEvents of the ProTree,it is not at the same 
		/// nesting level as the Events. This is because Events apply to 
		/// the entire ProTree, whereas, ClientSIdeEvents apply to a 
		/// specific node that is in the ProTree.</p>
		/// </summary>
		/// <seealso cref= TreeClientSideEvents"/>
		/// <seealso cref= TreeEvents"/>
		[LocalizedDescription("LD_TreeClientSideEvents_P_AfterNodeUpdate")]
		[NotifyParentProperty(true)]
		[
		Editor(ClientSideEventEditor, typeof(UITypeEditor)),
		ClientSideEventArguments("treeId, nodeId")
		]
		public String AfterNodeUpdate
		{
			get
			{
				object temp = this.ViewState["AfterNodeUpdate"];
				if (temp != null)
					return (String)temp;
				return null;
			}
			set
			{
				this.ViewState["AfterNodeUpdate"] = value;
			}
		}
		#endregion //AfterNodeUpdate

		#region BeforeBeginNodeEdit

		/// <summary>
		/// <p class="body">The <b>BeforeBeginNodeEdit</b> property specifies the client-side script to run when the BeforeBeginNodeEdit event is fired.</p>
		/// <p class="body">The function used should have 2 parameters: <b>treeId,nodeId</b>.</p>
		/// <p class="body"><b>Syntax:</b> tree1.getBehaviors( ).getEvents( ).BeforeBeginNodeEdit = "event_func( );"</p>
		/// <p class="body"><b>XML Syntax:</b></p>
		/// <p class="body"><code>&lt;IGTree:UltraWebTree id="uwTree" runat="Server"&gt;<br/>
		/// &lt;ClientSideEvents BeforeBeginNodeEdit="event_func( );"/&gt;<br/>
		/// &lt;/IGTree:UltraWebTree&gt;</code></p>
		/// <p class="body"><b>XML TAG GUIDE:</b> Though the <b>BeforeBeginNodeEdit</b> value is within
		///  the ClientSideEvents of the ProTree,it is not at the same 
		/// nesting level as the Events. This is because Events apply to 
		/// the entire ProTree, whereas, ClientSIdeEvents apply to a 
		/// specific node that is in the ProTree.</p>
		/// </summary>
		/// <seealso cref= TreeClientSideEvents"/>
		/// <seealso cref= TreeEvents"/>
		[LocalizedDescription("LD_TreeClientSideEvents_P_BeforeBeginNodeEdit")]
		[NotifyParentProperty(true)]
		[
		Editor(ClientSideEventEditor, typeof(UITypeEditor)),
		ClientSideEventArguments("treeId, nodeId")
		]
		public String BeforeBeginNodeEdit
		{
			get
			{
				object temp = this.ViewState["BeforeBeginNodeEdit"];
				if (temp != null)
					return (String)temp;
				return null;
			}
			set
			{
				this.ViewState["BeforeBeginNodeEdit"] = value;
			}
		}
		#endregion //BeforeBeginNodeEdit

		#region BeforeEndNodeEdit

		/// <summary>
		/// <p class="body">The <b>BeforeEndNodeEdit</b> property specifies the client-side script to run when the BeforeEndNodeEdit event is fired.</p>
		/// <p class="body">The function used should have 3 parameters: <b>treeId,nodeId,newValue</b>.</p>
		/// <p class="body"><b>Syntax:</b> tree1.getBehaviors( ).getEvents( ).BeforeEndNodeEdit = "event_func( );"</p>
		/// <p class="body"><b>XML Syntax:</b></p>
		/// <p class="body"><code>&lt;IGTree:UltraWebTree id="uwTree" runat="Server"&gt;<br/>
		/// &lt;ClientSideEvents BeforeEndNodeEdit="event_func( );"/&gt;<br/>
		/// &lt;/IGTree:UltraWebTree&gt;</code></p>
		/// <p class="body"><b>XML TAG GUIDE:</b> Though the <b>BeforeEndNodeEdit</b> value is within
		///  the ClientSideEvents of the ProTree,it is not at the same 
		/// nesting level as the Events. This is because Events apply to 
		/// the entire ProTree, whereas, ClientSIdeEvents apply to a 
		/// specific node that is in the ProTree.</p>
		/// </summary>
		/// <seealso cref= TreeClientSideEvents"/>
		/// <seealso cref= TreeEvents"/>
		[LocalizedDescription("LD_TreeClientSideEvents_P_BeforeEndNodeEdit")]
		[NotifyParentProperty(true)]
		[
		Editor(ClientSideEventEditor, typeof(UITypeEditor)),
		ClientSideEventArguments("treeId, nodeId, newValue")
		]
		public String BeforeEndNodeEdit
		{
			get
			{
				object temp = this.ViewState["BeforeEndNodeEdit"];
				if (temp != null)
					return (String)temp;
				return null;
			}
			set
			{
				this.ViewState["BeforeEndNodeEdit"] = value;
			}
		}
		#endregion //BeforeEndNodeEdit

		#region BeforeNodeSelectionChange

		/// <summary>
		/// <p class="body">The <b>BeforeNodeSelectionChange</b> property specifies the client-side script to run 
		/// when the BeforeNodeSelectionChange event is fired.</p>
		/// <p class="body">The function used should have 3 parameters: <b>treeId, oldNodeId, newNodeId</b>.</p>
		/// <p class="body"><b>Syntax:</b> tree1.getBehaviors( ).getEvents( ).BeforeNodeSelectionChange = "event_func( );"</p>
		/// <p class="body"><b>XML Syntax:</b></p>
		/// <p class="body"><code>&lt;IGTree:UltraWebTree id="uwTree" runat="Server"&gt;<br/>
		/// &lt;ClientSideEvents BeforeNodeSelectionChange="event_func( );"/&gt;<br/>
		/// &lt;/IGTree:UltraWebTree&gt;</code></p>
		/// <p class="body"><b>XML TAG GUIDE:</b> Though the <b>BeforeNodeSelectionChange</b> value is within
		///  the ClientSideEvents of the ProTree,it is not at the same 
		/// nesting level as the Events. This is because Events apply to 
		/// the entire ProTree, whereas, ClientSIdeEvents apply to a 
		/// specific node that is in the ProTree.</p>
		/// </summary>
		/// <seealso cref= TreeClientSideEvents"/>
		/// <seealso cref= TreeEvents"/>
		[LocalizedDescription("LD_TreeClientSideEvents_P_BeforeNodeSelectionChange")]
		[NotifyParentProperty(true)]
		[
		Editor(ClientSideEventEditor, typeof(UITypeEditor)),
		ClientSideEventArguments("treeId, oldNodeId, newNodeId")
		]
		public String BeforeNodeSelectionChange
		{
			get
			{
				object temp = this.ViewState["BeforeNodeSelectionChange"];
				if (temp != null)
					return (String)temp;
				return null;
			}
			set
			{
				this.ViewState["BeforeNodeSelectionChange"] = value;
			}
		}
		#endregion //BeforeNodeSelectionChange

		#region BeforeNodeUpdate

		/// <summary>
		/// <p class="body">The <b>BeforeNodeUpdate</b> property specifies the client-side script to run when the BeforeNodeUpdate event is fired.</p>
		/// <p class="body">The function used should have 3 parameters: <b>treeId,nodeId,newValue</b>.</p>
		/// <p class="body"><b>Syntax:</b> tree1.getBehaviors( ).getEvents( ).BeforeNodeUpdate = "event_func( );"</p>
		/// <p class="body"><b>XML Syntax:</b></p>
		/// <p class="body"><code>&lt;IGTree:UltraWebTree id="uwTree" runat="Server"&gt;<br/>
		/// &lt;ClientSideEvents BeforeNodeUpdate="event_func( );"/&gt;<br/>
		/// &lt;/IGTree:UltraWebTree&gt;</code></p>
		/// <p class="body"><b>XML TAG GUIDE:</b> Though the <b>BeforeNodeUpdate</b> value is within
		///  the ClientSideEvents of the ProTree,it is not at the same 
		/// nesting level as the Events. This is because Events apply to 
		/// the entire ProTree, whereas, ClientSIdeEvents apply to a 
		/// specific node that is in the ProTree.</p>
		/// </summary>
		/// <seealso cref= TreeClientSideEvents"/>
		/// <seealso cref= TreeEvents"/>
		[LocalizedDescription("LD_TreeClientSideEvents_P_BeforeNodeUpdate")]
		[NotifyParentProperty(true)]
		[
		Editor(ClientSideEventEditor, typeof(UITypeEditor)),
		ClientSideEventArguments("treeId, nodeId, newValue")
		]
		public String BeforeNodeUpdate
		{
			get
			{
				object temp = this.ViewState["BeforeNodeUpdate"];
				if (temp != null)
					return (String)temp;
				return null;
			}
			set
			{
				this.ViewState["BeforeNodeUpdate"] = value;
			}
		}
		#endregion //BeforeNodeUpdate

		#region NodeChecked

		/// <summary>
		/// <p class="body">The <b>NodeChecked</b> property specifies the client-side script to run when the NodeChecked event is fired.</p>
		/// <p class="body">The function used should have 3 parameters: <b>treeId, nodeId, bChecked</b>.</p>
		/// <p class="body"><b>Syntax:</b> tree1.getBehaviors( ).getEvents( ).NodeChecked = "event_func( );"</p>
		/// <p class="body"><b>XML Syntax:</b></p>
		/// <p class="body"><code>&lt;IGTree:UltraWebTree id="uwTree" runat="Server"&gt;<br/>
		/// &lt;ClientSideEvents NodeChecked="event_func( );"/&gt;<br/>
		/// &lt;/IGTree:UltraWebTree&gt;</code></p>
		/// <p class="body"><b>XML TAG GUIDE:</b> Though the <b>NodeChecked</b> value is within
		///  the ClientSideEvents of the ProTree,it is not at the same 
		/// nesting level as the Events. This is because Events apply to 
		/// the entire ProTree, whereas, ClientSIdeEvents apply to a 
		/// specific node that is in the ProTree.</p>
		/// </summary>
		/// <seealso cref= TreeClientSideEvents"/>
		/// <seealso cref= TreeEvents"/>
		[LocalizedDescription("LD_TreeClientSideEvents_P_NodeChecked")]
		[NotifyParentProperty(true)]
		[
		Editor(ClientSideEventEditor, typeof(UITypeEditor)),
		ClientSideEventArguments("treeId, nodeId, bChecked")
		]
		public String NodeChecked
		{
			get
			{
				object temp = this.ViewState["NodeChecked"];
				if (temp != null)
					return (String)temp;
				return null;
			}
			set
			{
				this.ViewState["NodeChecked"] = value;
			}
		}
		#endregion //NodeChecked

		#region EditKeyDown

		/// <summary>
		/// <p class="body">The <b>EditKeyDown</b> property specifies the client-side script to run when the EditKeyDown event is fired.</p>
		/// <p class="body">The function used should have 3 parameters: <b>treeId,nodeId,keyCode</b>.</p>
		/// <p class="body"><b>Syntax:</b> tree1.getBehaviors( ).getEvents( ).EditKeyDown = "event_func( );"</p>
		/// <p class="body"><b>XML Syntax:</b></p>
		/// <p class="body"><code>&lt;IGTree:UltraWebTree id="uwTree" runat="Server"&gt;<br/>
		/// &lt;ClientSideEvents EditKeyDown="event_func( );"/&gt;<br/>
		/// &lt;/IGTree:UltraWebTree&gt;</code></p>
		/// <p class="body"><b>XML TAG GUIDE:</b> Though the <b>EditKeyDown</b> value is within
		///  the ClientSideEvents of the ProTree,it is not at the same 
		/// nesting level as the Events. This is because Events apply to 
		/// the entire ProTree, whereas, ClientSIdeEvents apply to a 
		/// specific node that is in the ProTree.</p>
		/// <p class="body">The example below demonstrates a handling a 
		/// KeyDown event while the TextBox is in edit mode.</p>
		/// <pre class="body">
		/// &lt;%@ Register TagPrefix="CCTreeTestApp" Namespace="Framework.WebControls" Assembly="Framework.WebControls.SmartNavigation" %&gt;
		/// <TreeTestApp:UltraWebTree id="uwTree" runat="Server"&gt;<br/>
		/// &lt;ClientSideEvents EditKeyDown="oKeyDown" /&gt;<br/>
		/// &lt;/<TreeTestApp:UltraWebTree>
		/// 
		/// 
		/// &lt;SCRIPT ID="clientEventHandler" LANGUAGE="javascript"&gt;
		/// 
		/// &lt;!--</code>
		/// function oKeyDown(treeId, nodeId, e)
		/// {
		///		alert("You pressed key "+ e.keyCode);
		/// }
		/// -->
		/// &lt;/SCRIPT&gt;
		/// 
		/// &lt;SCRIPT ID="showAvailEvents" LANGUAGE="javascript"&gt;
		/// 	showAvailEvents(event);
		/// &lt;/SCRIPT&gt;
		/// </pre>
		/// </summary>
		/// <seealso cref= TreeClientSideEvents"/>
		/// <seealso cref= TreeEvents"/>
		[LocalizedDescription("LD_TreeClientSideEvents_P_EditKeyDown")]
		[NotifyParentProperty(true)]
		[
		Editor(ClientSideEventEditor, typeof(UITypeEditor)),
		ClientSideEventArguments("treeId, nodeId, keyCode")
		]
		public String EditKeyDown
		{
			get
			{
				object temp = this.ViewState["EditKeyDown"];
				if (temp != null)
					return (String)temp;
				return null;
			}
			set
			{
				this.ViewState["EditKeyDown"] = value;
			}
		}
		#endregion //EditKeyDown

		#region EditKeyUp

		/// <summary>
		/// <p class="body">The <b>EditKeyUp</b> property specifies the client-side script to run when the EditKeyUp event is fired.</p>
		/// <p class="body">The function used should have 3 parameters: <b>treeId,nodeId,keyCode</b>.</p>
		/// <p class="body"><b>Syntax:</b> tree1.getBehaviors( ).getEvents( ).EditKeyUp = "event_func( );"</p>
		/// <p class="body"><b>XML Syntax:</b></p>
		/// <p class="body"><code>&lt;IGTree:UltraWebTree id="uwTree" runat="Server"&gt;<br/>
		/// &lt;ClientSideEvents EditKeyUp="event_func( );"/&gt;<br/>
		/// &lt;/IGTree:UltraWebTree&gt;</code></p>
		/// <p class="body"><b>XML TAG GUIDE:</b> Though the <b>EditKeyUp</b> value is within
		///  the ClientSideEvents of the ProTree,it is not at the same 
		/// nesting level as the Events. This is because Events apply to 
		/// the entire ProTree, whereas, ClientSIdeEvents apply to a 
		/// specific node that is in the ProTree.</p>
		/// <p class="body">The example below demonstrates the handling of 
		/// a KeyUp event while editing a TextBox.</p>
		/// <pre class="body">
		/// &lt;%@ Register TagPrefix="CCTreeTestApp" Namespace="Framework.WebControls" Assembly="Framework.WebControls.SmartNavigation" %&gt;
		/// &lt;<CCTreeTestApp:UltraWebTree id="uwTree" runat="Server">
		/// &lt;ClientSideEvents EditKeyUp="oKeyUp" /&gt;<br/>
		/// &lt;/<CCTreeTestApp:UltraWebTree>
		/// 
		/// 
		/// &lt;SCRIPT ID="clientEventHandler" LANGUAGE="javascript"&gt;
		/// 
		/// &lt;!--</code>
		/// function oKeyUp(treeId, nodeId, e)
		/// {
		///		alert("You released key "+ e.keyCode);
		/// }
		/// -->
		/// &lt;/SCRIPT&gt;
		/// 
		/// &lt;SCRIPT ID="showAvailEvents" LANGUAGE="javascript"&gt;
		/// 	showAvailEvents(event);
		/// &lt;/SCRIPT&gt;
		/// </pre>
		/// </summary>
		/// <seealso cref= TreeClientSideEvents"/>
		/// <seealso cref= TreeEvents"/>
		[LocalizedDescription("LD_TreeClientSideEvents_P_EditKeyUp")]
		[NotifyParentProperty(true)]
		[
		Editor(ClientSideEventEditor, typeof(UITypeEditor)),
		ClientSideEventArguments("treeId, nodeId, keyCode")
		]
		public String EditKeyUp
		{
			get
			{
				object temp = this.ViewState["EditKeyUp"];
				if (temp != null)
					return (String)temp;
				return null;
			}
			set
			{
				this.ViewState["EditKeyUp"] = value;
			}
		}
		#endregion //EditKeyUp

		#region InitializeTree

		/// <summary>
		/// <p class="body">The <b>InitializeTree</b> property specifies the client-side script to run when the InitializeTree event is fired.</p>
		/// <p class="body">The function used should have 1 parameter: <b>treeId</b>.</p>
		/// <p class="body"><b>Syntax:</b> tree1.getBehaviors( ).getEvents( ).InitializeTree = "event_func( );"</p>
		/// <p class="body"><b>XML Syntax:</b></p>
		/// <p class="body"><code>&lt;IGTree:UltraWebTree id="uwTree" runat="Server"&gt;<br/>
		/// &lt;ClientSideEvents InitializeTree="event_func( );"/&gt;<br/>
		/// &lt;/IGTree:UltraWebTree&gt;</code></p>
		/// <p class="body"><b>XML TAG GUIDE:</b> Though the <b>InitializeTree</b> value is within
		///  the ClientSideEvents of the ProTree,it is not at the same 
		/// nesting level as the Events. This is because Events apply to 
		/// the entire ProTree, whereas, ClientSIdeEvents apply to a 
		/// specific node that is in the ProTree.</p>
		/// </summary>
		/// <seealso cref= TreeClientSideEvents"/>
		/// <seealso cref= TreeEvents"/>
		[LocalizedDescription("LD_TreeClientSideEvents_P_InitializeTree")]
		[NotifyParentProperty(true)]
		[
		Editor(ClientSideEventEditor, typeof(UITypeEditor)),
		ClientSideEventArguments("treeId")
		]
		public String InitializeTree
		{
			get
			{
				object temp = this.ViewState["InitializeTree"];
				if (temp != null)
					return (String)temp;
				return null;
			}
			set
			{
				this.ViewState["InitializeTree"] = value;
			}
		}
		#endregion //InitializeTree

		#region KeyDown

		/// <summary>
		/// <p class="body">The <b>KeyDown</b> property specifies the client-side script to run when the KeyDown event is fired.</p>
		/// <p class="body">The function used should have 2 parameters: <b>treeId,keyCode</b>.</p>
		/// <p class="body"><b>Syntax:</b> tree1.getBehaviors( ).getEvents( ).KeyDown = "event_func( );"</p>
		/// <p class="body"><b>XML Syntax:</b></p>
		/// <p class="body"><code>&lt;IGTree:UltraWebTree id="uwTree" runat="Server"&gt;<br/>
		/// &lt;ClientSideEvents KeyDown="event_func( );"/&gt;<br/>
		/// &lt;/IGTree:UltraWebTree&gt;</code></p>
		/// <p class="body"><b>XML TAG GUIDE:</b> Though the <b>KeyDown</b> value is within
		///  the ClientSideEvents of the ProTree,it is not at the same 
		/// nesting level as the Events. This is because Events apply to 
		/// the entire ProTree, whereas, ClientSIdeEvents apply to a 
		/// specific node that is in the ProTree.</p>
		/// <p class="body">The example below demonstrates how to use the 
		/// KeyDown event in journal mode. Note that for journal mode 
		/// you must have a KeyDown event defined to intercept the key that 
		/// you press as you are navigating and you must handle this event 
		/// accordingly depending on what output you are looking for. For 
		/// example: </p>
		/// <pre class="body">
		/// &lt;ClientSideEvents KeyDown="onKey" /&gt; <br/>
		/// &lt;SCRIPT ID="OnkeyDown" LANGUAGE="javascript"&gt; <br/>
		/// &lt;!----></code> <br/>
		/// function onKey(treeid, keycode)  <br/>
		/// { <br/>
		///		return false; <br/>
		/// } <br/>
		/// -----&gt; <br/>
		/// &lt;/SCRIPT&gt;
		/// </pre>
		/// </summary>
		/// <seealso cref= TreeClientSideEvents"/>
		/// <seealso cref= TreeEvents"/>
		[LocalizedDescription("LD_TreeClientSideEvents_P_KeyDown")]
		[NotifyParentProperty(true)]
		[
		Editor(ClientSideEventEditor, typeof(UITypeEditor)),
		ClientSideEventArguments("treeId, keyCode")
		]
		public String KeyDown
		{
			get
			{
				object temp = this.ViewState["KeyDown"];
				if (temp != null)
					return (String)temp;
				return null;
			}
			set
			{
				this.ViewState["KeyDown"] = value;
			}
		}
		#endregion //KeyDown

		#region KeyUp

		/// <summary>
		/// <p class="body">The <b>KeyUp</b> property specifies the client-side script to run when the KeyUp event is fired.</p>
		/// <p class="body">The function used should have 2 parameters: <b>treeId,keyCode</b>.</p>
		/// <p class="body"><b>Syntax:</b> tree1.getBehaviors( ).getEvents( ).KeyUp = "event_func( );"</p>
		/// <p class="body"><b>XML Syntax:</b></p>
		/// <p class="body"><code>&lt;IGTree:UltraWebTree id="uwTree" runat="Server"&gt;<br/>
		/// &lt;ClientSideEvents KeyUp="event_func( );"/&gt;<br/>
		/// &lt;/IGTree:UltraWebTree&gt;</code></p>
		/// <p class="body"><b>XML TAG GUIDE:</b> Though the <b>KeyUp</b> value is within
		///  the ClientSideEvents of the ProTree,it is not at the same 
		/// nesting level as the Events. This is because Events apply to 
		/// the entire ProTree, whereas, ClientSIdeEvents apply to a 
		/// specific node that is in the ProTree.</p>
		/// <p class="body">The example below  demonstrates the usage of the 
		/// KeyDown event in journal mode. Note that for journal mode you must have 
		/// a KeyDown event defined to intercept the key that you press as you 
		/// are navigating and you must handle this event accordingly depending 
		/// on what output you are looking for. For example:</p>
		/// <pre class="body">
		/// &lt;ClientSideEvents KeyUp="onKey" /&gt;<br/><br/>
		/// &lt;SCRIPT ID="OnkeyUp" LANGUAGE="javascript"&gt; <br/>
		/// &lt;!---- <code><br/>
		/// function onKey(treeid, keycode) <br/>
		/// { <br/>
		///		return false; <br/>
		/// } <br/>
		/// </code>
		/// ----&gt; <br/>
		/// &lt;/SCRIPT&gt;</pre>
		/// </summary>
		/// <seealso cref= TreeClientSideEvents"/>
		/// <seealso cref= TreeEvents"/>
		[LocalizedDescription("LD_TreeClientSideEvents_P_KeyUp")]
		[NotifyParentProperty(true)]
		[
		Editor(ClientSideEventEditor, typeof(UITypeEditor)),
		ClientSideEventArguments("treeId, keyCode")
		]
		public String KeyUp
		{
			get
			{
				object temp = this.ViewState["KeyUp"];
				if (temp != null)
					return (String)temp;
				return null;
			}
			set
			{
				this.ViewState["KeyUp"] = value;
			}
		}
		#endregion //KeyUp

		#region NodeClick

		/// <summary>
		/// <p class="body">The <b>TreeClientSideEvents.NodeClick</b> property specifies the client-side script to run when the TreeClientSideEvents.NodeClick event is fired.</p>
		/// <p class="body">The function used should have 3 parameters: <b>treeId,nodeId,button</b>.</p>
		/// <p class="body"><b>Syntax:</b> tree1.getBehaviors( ).getEvents( ).NodeClick = "event_func( );"</p>
		/// <p class="body"><b>XML Syntax:</b></p>
		/// <p class="body"><code>&lt;IGTree:UltraWebTree id="uwTree" runat="Server"&gt;<br/>
		/// &lt;ClientSideEvents NodeClick="event_func( );"/&gt;<br/>
		/// &lt;/IGTree:UltraWebTree&gt;</code></p>
		/// <p class="body"><b>XML TAG GUIDE:</b> Though the <b>TreeClientSideEvents.NodeClick</b> 
		/// is within
		///  the ClientSideEvents of the ProTree,it is not at the same 
		/// nesting level as the Events. This is because Events apply to 
		/// the entire ProTree, whereas, ClientSIdeEvents apply to a 
		/// specific node that is in the ProTree.
		/// <BR>Retrieving the value the 
		/// .button parameter accepts in not covered in any of the current 
		/// documentation files at this time. As such, if you need a 
		/// value for use during javascript, we suggest you discover 
		/// your specific value by using 
		/// the below defined sample. Please note that the value recieved 
		/// through this sample may not be your standard between browsers. 
		/// Take this into consideration especially if you will be using 
		/// the below sample for more than simple informational purposes.
		/// </p>
		/// <pre class="body">&lt;ClientSideEvents NodeClick="clickthis" /&gt; <br/>
		/// <br/>
		/// &lt;SCRIPT ID="clickthis" LANGUAGE="javascript"&gt; <br/>
		/// &lt;!----<code> <br/>
		/// function clickthis(treeId, nodeId, button) <br/>
		/// { <br/>
		///		alert("tree is "+treeId+"; node is "+nodeId+"; button is "+button); 
		///		return true; <br/>
		/// } <br/>
		/// </code> -----&gt; <br/>
		/// &lt;/SCRIPT </pre>
		/// </summary>
		/// <seealso cref= TreeClientSideEvents"/>
		/// <seealso cref= TreeEvents"/>
		[LocalizedDescription("LD_TreeClientSideEvents_P_NodeClick")]
		[NotifyParentProperty(true)]
		[
		Editor(ClientSideEventEditor, typeof(UITypeEditor)),
		ClientSideEventArguments("treeId, nodeId, button")
		]
		public String NodeClick
		{
			get
			{
				object temp = this.ViewState["NodeClick"];
				if (temp != null)
					return (String)temp;
				return null;
			}
			set
			{
				this.ViewState["NodeClick"] = value;
			}
		}
		#endregion //NodeClick

		#region NodeCollapse

		/// <summary>
		/// <p class="body">The <b>TreeClientSideEvents.NodeCollapse</b> property specifies the client-side script to run when the TreeClientSideEvents.NodeCollapse event is fired.</p>
		/// <p class="body">The function used should have 2 parameters: <b>treeId,nodeId</b>.</p>
		/// <p class="body"><b>Syntax:</b> tree1.getBehaviors( ).getEvents( ).NodeCollapse = "event_func( );"</p>
		/// <p class="body"><b>XML Syntax:</b></p>
		/// <p class="body"><code>&lt;IGTree:UltraWebTree id="uwTree" runat="Server"&gt;<br/>
		/// &lt;ClientSideEvents NodeCollapse="event_func( );"/&gt;<br/>
		/// &lt;/IGTree:UltraWebTree&gt;</code></p>
		/// <p class="body"><b>XML TAG GUIDE:</b> Though the <b>TreeClientSideEvents.NodeCollapse</b> 
		/// is within the ClientSideEvents of the ProTree,it is not at the same 
		/// nesting level as the Events. This is because Events apply to 
		/// the entire ProTree, whereas, ClientSIdeEvents apply to a 
		/// specific node that is in the ProTree.</p>
		/// <p class="body">The example below demonstrates how to capture the 
		/// NodeCollapse event. The code results in the display of the 
		/// message 'You collapsed a node' </p>
		/// <pre class="body">&lt;ClientSideEvents NodeCollapse="oNodeCollapse" /&gt;  <br/>
		/// &lt;SCRIPT ID="oNodeCollapse" LANGUAGE="javascript"&gt;  <br/>
		/// &lt;!----<code>  <br/>
		/// function oNodeCollapse(treeId, nodeId)  <br/>
		/// {  <br/>
		///		alert("You collapsed a node");  <br/>
		///		//do your stuff here for the event in javascript
		///	}  <br/>
		/// </code>
		/// -----&gt;  <br/>
		/// &lt;/SCRIPT&gt; </pre>
		/// </summary>
		/// <seealso cref= TreeClientSideEvents"/>
		/// <seealso cref= TreeEvents"/>
		[LocalizedDescription("LD_TreeClientSideEvents_P_NodeCollapse")]
		[NotifyParentProperty(true)]
		[
		Editor(ClientSideEventEditor, typeof(UITypeEditor)),
		ClientSideEventArguments("treeId, nodeId")
		]
		public String NodeCollapse
		{
			get
			{
				object temp = this.ViewState["NodeCollapse"];
				if (temp != null)
					return (String)temp;
				return null;
			}
			set
			{
				this.ViewState["NodeCollapse"] = value;
			}
		}
		#endregion //NodeCollapse

		#region NodeExpand

		/// <summary>
		/// <p class="body">The <b>TreeClientSideEvents.NodeExpand</b> property specifies the client-side script to run when the TreeClientSideEvents.NodeExpand event is fired.</p>
		/// <p class="body">The function used should have 2 parameters: <b>treeId,nodeId</b>.</p>
		/// <p class="body"><b>Syntax:</b> tree1.getBehaviors( ).getEvents( ).NodeExpand = "event_func( );"</p>
		/// <p class="body"><b>XML Syntax:</b></p>
		/// <p class="body"><code>&lt;IGTree:UltraWebTree id="uwTree" runat="Server"&gt;<br/>
		/// &lt;ClientSideEvents NodeExpand="event_func( );"/&gt;<br/>
		/// &lt;/IGTree:UltraWebTree&gt;</code></p>
		/// <p class="body"><b>XML TAG GUIDE:</b> Though the <b>TreeClientSideEvents.NodeExpand</b> is within
		///  the ClientSideEvents of the ProTree,it is not at the same 
		/// nesting level as the Events. This is because Events apply to 
		/// the entire ProTree, whereas, ClientSIdeEvents apply to a 
		/// specific node that is in the ProTree.</p>
		/// <p class="body">The example below demonstrates how to capture the 
		/// Expand event in javascript. This code will result in the display 
		/// of the message box 'You expanded a node'. </p>
		/// <pre class="body">&lt;ClientSideEvents NodeExpand="oNodeExpand" /&gt;  <br/>
		/// &lt;SCRIPT ID="oNodeExpand" LANGUAGE="javascript"&gt;  <br/>
		/// &lt;!----<code>  <br/>
		/// function oNodeExpand(treeId, nodeId)  <br/>
		/// {  <br/>
		/// alert("You expanded a node");  <br/>
		///		//do your stuff here for the event in javascript
		/// }  <br/>
		/// </code>
		/// -----&gt;  <br/>
		/// &lt;/SCRIPT&gt; </pre>
		/// </summary>
		/// <seealso cref= TreeClientSideEvents"/>
		/// <seealso cref= TreeEvents"/>
		[LocalizedDescription("LD_TreeClientSideEvents_P_NodeExpand")]
		[NotifyParentProperty(true)]
		[
		Editor(ClientSideEventEditor, typeof(UITypeEditor)),
		ClientSideEventArguments("treeId, nodeId")
		]
		public String NodeExpand
		{
			get
			{
				object temp = this.ViewState["NodeExpand"];
				if (temp != null)
					return (String)temp;
				return null;
			}
			set
			{
				this.ViewState["NodeExpand"] = value;
			}
		}
		#endregion //NodeExpand

		#region DemandLoad

		/// <summary>
		/// <p class="body">The <b>TreeClientSideEvents.DemandLoad</b> property specifies the client-side script to run when the DemandLoad event is fired.</p>
		/// <p class="body">The function used should have 2 parameters: <b>treeId,nodeId.</b>.</p>
		/// <p class="body"><b>Syntax:</b> tree1.getBehaviors( ).getEvents( ).DemandLoad = "event_func( );"</p>
		/// <p class="body"><b>XML Syntax:</b></p>
		/// <p class="body"><code>&lt;IGTree:UltraWebTree id="uwTree" runat="Server"&gt;<br/>
		/// &lt;ClientSideEvents DemandLoad="event_func( );"/&gt;<br/>
		/// &lt;/IGTree:UltraWebTree&gt;</code></p>
		/// <p class="body"><b>XML TAG GUIDE:</b> Though the <b>TreeClientSideEvents.DemandLoad</b>
		///  is within
		///  the ClientSideEvents of the ProTree,it is not at the same 
		/// nesting level as the Events. This is because Events apply to 
		/// the entire ProTree, whereas, ClientSIdeEvents apply to a 
		/// specific node that is in the ProTree.</p>
		/// <p class="body">The example below demonstrates how to capture the 
		/// Expand event in javascript. This code results in calling myfunction 
		/// when a node is expanded</p>
		/// <pre class="body">&lt;ClientSideEvents DemandLoad="myfunction" /&gt;  <br/>
		/// &lt;SCRIPT ID="myfunction" LANGUAGE="javascript"&gt;  
		/// <code>function myfunction(treeId,nodeId) 
		/// {
		///		alert("You expanded a node");  <br/>
		///		//do your stuff here for the event in javascript
		/// }
		/// </code>
		/// &lt;/SCRIPT&gt; </pre>
		/// </summary>
		/// <seealso cref= TreeClientSideEvents"/>
		/// <seealso cref= TreeEvents"/>
		[LocalizedDescription("LD_TreeClientSideEvents_P_DemandLoad")]
		[NotifyParentProperty(true)]
		[
		Editor(ClientSideEventEditor, typeof(UITypeEditor)),
		ClientSideEventArguments("treeId, nodeId")
		]
		public String DemandLoad
		{
			get
			{
				object temp = this.ViewState["DemandLoad"];
				if (temp != null)
					return (String)temp;
				return null;
			}
			set
			{
				this.ViewState["DemandLoad"] = value;
			}
		}
		#endregion //DemandLoad

		#endregion //Public Properties
		
		#region Overrides
		/// <summary>
		/// Used internally by the designer. Returns an empty string.
		/// </summary>
		/// <returns>An empty string.</returns>
		public override String ToString() {
			// Returns an empty string so the designer shows nothing as the text for this object.
			return "";
		}
		#endregion //Overrides

		#region Public Methods
		#region Reset
		/// <summary>
		/// Resets all the properties of this instance to its default values.
		/// </summary>
		public void Reset()
		{
			// Each hook is set to an empty string, not null, so the entries stay in view state.
			// The six drag hooks are not reset.
			this.AfterBeginNodeEdit = "";
			this.AfterEndNodeEdit = "";
			this.AfterNodeSelectionChange = "";
			this.AfterNodeUpdate = "";
			this.BeforeBeginNodeEdit = "";
			this.BeforeEndNodeEdit = "";
			this.BeforeNodeSelectionChange = "";
			this.BeforeNodeUpdate = "";
			this.NodeChecked = "";
			this.EditKeyDown = "";
			this.EditKeyUp = "";
			this.InitializeTree = "";
			this.KeyDown = "";
			this.KeyUp = "";
			this.NodeClick = "";
			this.NodeCollapse = "";
			this.NodeExpand = "";
			this.DemandLoad = "";

		}
		#endregion //Reset

		#region CopyFrom
		/// <summary>
		/// Copies properties of the passed in instance.
		/// </summary>
		/// <param name="passin">The instance whose properties to be copied.</param>
		/// <returns>A new instance of <see cref="TreeClientSideEvents"/> containing the copied properties.</returns>
		public TreeClientSideEvents CopyFrom(TreeClientSideEvents passin)
		{
			// Null values are copied too, so settings on this instance are cleared wherever passin
			// has none. The drag hooks are not copied.
			this.AfterBeginNodeEdit = passin.AfterBeginNodeEdit;
			this.AfterEndNodeEdit = passin.AfterEndNodeEdit;
			this.AfterNodeSelectionChange = passin.AfterNodeSelectionChange;
			this.AfterNodeUpdate = passin.AfterNodeUpdate;
			this.BeforeBeginNodeEdit = passin.BeforeBeginNodeEdit;
			this.BeforeEndNodeEdit = passin.BeforeEndNodeEdit;
			this.BeforeNodeSelectionChange = passin.BeforeNodeSelectionChange;
			this.BeforeNodeUpdate = passin.BeforeNodeUpdate;
			this.NodeChecked = passin.NodeChecked;
			this.EditKeyDown = passin.EditKeyDown;
			this.EditKeyUp = passin.EditKeyUp;
			this.InitializeTree = passin.InitializeTree;
			this.KeyDown = passin.KeyDown;
			this.KeyUp = passin.KeyUp;
			this.NodeClick = passin.NodeClick;
			this.NodeCollapse = passin.NodeCollapse;
			this.NodeExpand = passin.NodeExpand;
			this.DemandLoad = passin.DemandLoad;
			// This returns the source instance, not this one.
			return passin;
		}	
		#endregion //CopyFrom

		#region CopyFromSerializable
		/// <summary>
		/// Copies only the hooks that passin actually has set, so unset hooks leave this instance's
		/// values in place. The drag hooks are not copied.
		/// </summary>
		internal TreeClientSideEvents CopyFromSerializable(TreeClientSideEvents passin)
		{
			if (passin.AfterBeginNodeEdit != null)
				this.AfterBeginNodeEdit = passin.AfterBeginNodeEdit;
			if (passin.AfterEndNodeEdit != null)
				this.AfterEndNodeEdit = passin.AfterEndNodeEdit;
			if (passin.AfterNodeSelectionChange != null)
				this.AfterNodeSelectionChange = passin.AfterNodeSelectionChange;
			if (passin.AfterNodeUpdate != null)
				this.AfterNodeUpdate = passin.AfterNodeUpdate;
			
			if (passin.BeforeBeginNodeEdit != null)
				this.BeforeBeginNodeEdit = passin.BeforeBeginNodeEdit;
			if (passin.BeforeEndNodeEdit != null)
				this.BeforeEndNodeEdit = passin.BeforeEndNodeEdit;
			if (passin.BeforeNodeSelectionChange != null)
				this.BeforeNodeSelectionChange = passin.BeforeNodeSelectionChange;
			if (passin.BeforeNodeUpdate != null)
				this.BeforeNodeUpdate = passin.BeforeNodeUpdate;

			if (passin.NodeChecked != null)
				this.NodeChecked = passin.NodeChecked;
			
			if (passin.EditKeyDown != null)
				this.EditKeyDown = passin.EditKeyDown;
			if (passin.EditKeyUp != null)
				this.EditKeyUp = passin.EditKeyUp;
			if (passin.InitializeTree != null)
				this.InitializeTree = passin.InitializeTree;
			if (passin.KeyDown != null)
				this.KeyDown = passin.KeyDown;
			if (passin.KeyUp != null)
				this.KeyUp = passin.KeyUp;
			
			if (passin.NodeClick != null)
				this.NodeClick = passin.NodeClick;
			if (passin.NodeCollapse != null)
				this.NodeCollapse = passin.NodeCollapse;
			if (passin.NodeExpand != null)
				this.NodeExpand = passin.NodeExpand;
			if (passin.DemandLoad != null)
				this.DemandLoad = passin.DemandLoad;
			// As with CopyFrom, the source instance is returned.
			return passin;
		}	
		#endregion //CopyFromSerializable
		#endregion //Public Methods

		#region Internal/Protected Properties
		#region ViewState
		/// <summary>
		/// The StateBag used to store the settings  of this instance so that it can retain its state between
		/// post-backs to the server.
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		protected StateBag ViewState
		{
			get
			{
				if (this._viewState == null) 
				{
					// StateBag(false) makes lookups case-sensitive, so keys must match the
					// property names exactly.
					this._viewState = new StateBag(false);
					
					// A bag created after tracking has started must track at once, or changes made
					// in the same request would be missing from saved state.
					if(_isTrackingViewState)
						((IStateManager)this._viewState).TrackViewState();
				}
					
				return this._viewState;
			}
		}
		#endregion ViewState
		#endregion Internal/Protected Properties

		#region IStateManager Members
		bool System.Web.UI.IStateManager.IsTrackingViewState
		{
			get
			{				
				return this._isTrackingViewState;
			}
		}

		/// <summary>
		/// Reading ViewState here creates the bag on demand, so loading works even before any
		/// property has been touched.
		/// </summary>
		void System.Web.UI.IStateManager.LoadViewState(object savedState)
		{
			((IStateManager)this.ViewState).LoadViewState(savedState);
		}

		object System.Web.UI.IStateManager.SaveViewState()
		{
			// Returns null when no property was ever touched, so nothing is stored for this
			// object.
			if (this._viewState != null)
			{
				return ((IStateManager)this._viewState).SaveViewState();
			}
			return null;
		}

		void System.Web.UI.IStateManager.TrackViewState()
		{
			this._isTrackingViewState = true;

			// Tracking is passed on only to a bag that already exists; a bag created later picks
			// it up from the flag in the ViewState getter.
			if (this._viewState != null)
			{
				((IStateManager)this._viewState).TrackViewState();
			}
		}
		#endregion IStateManager Members
	}
}
