namespace Infragistics.WebUI.UltraWebNavigator
{
	using System.Collections.Specialized;
	using System.ComponentModel;
	using System.Text;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	/// <summary>
	/// A tree of nodes. Its nodes come from markup, code or a hierarchical data source through
	/// <see cref="DataBindings"/> and are kept in view state with their expanded and checked
	/// states: a node's expand sign posts back and toggles it, and its check box is read back
	/// from the posted form. The client-side event handlers are written for the client script.
	/// </summary>
	[ToolboxData("<{0}:UltraWebTree runat=server></{0}:UltraWebTree>")]
	[Designer("Infragistics.WebUI.UltraWebTree.Design.UltraTreeDesigner, Pelvalio.WebUI.UltraWebNavigator.v6.3.Design, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
	[ControlBuilder(typeof(NavControlBuilder))]
	public class UltraWebTree : NavigatorControlBase, IPostBackDataHandler
	{
		private Nodes nodes;
		private NodeBindingCollection dataBindings;
		private TreeClientSideEvents clientSideEvents;

		/// <summary>The root nodes.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Nodes Nodes { get { return this.nodes ?? (this.nodes = new Nodes(this)); } }

		/// <summary>How the records of the data source become nodes.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NodeBindingCollection DataBindings { get { return this.dataBindings ?? (this.dataBindings = new NodeBindingCollection()); } }

		/// <summary>The depth down to which nodes start expanded: 0 shows only the roots.</summary>
		[DefaultValue(0)]
		public int InitialExpandDepth
		{
			get { object o = this.ViewState["InitialExpandDepth"]; return o == null ? 0 : (int)o; }
			set { this.ViewState["InitialExpandDepth"] = value; }
		}

		/// <summary>The client-side handlers of the tree's events.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public TreeClientSideEvents ClientSideEvents
		{
			get
			{
				if (this.clientSideEvents == null)
				{
					this.clientSideEvents = new TreeClientSideEvents();
					if (this.IsTrackingViewState)
						((IStateManager)this.clientSideEvents).TrackViewState();
				}
				return this.clientSideEvents;
			}
		}

		/// <summary>Expands every node.</summary>
		public void ExpandAll()
		{
			foreach (Node node in this.Nodes)
				node.ExpandAll();
		}

		internal override NavigatorCollectionBase RootList { get { return this.Nodes; } }

		internal override NavigatorBindingBase FindBinding(string type, int depth)
		{
			return NavigatorBindingBase.Find(this.DataBindings, type, depth);
		}

		internal override void OnItemsBound()
		{
			this.ExpandToInitialDepth(this.Nodes, 0);
		}

		private void ExpandToInitialDepth(Nodes list, int depth)
		{
			if (depth >= this.InitialExpandDepth)
				return;
			foreach (Node node in list)
			{
				node.Expanded = true;
				this.ExpandToInitialDepth(node.Nodes, depth + 1);
			}
		}

		/// <summary>On the first request, expands the declared nodes down to <see cref="InitialExpandDepth"/>.</summary>
		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);
			if (this.Page != null && !this.Page.IsPostBack)
				this.ExpandToInitialDepth(this.Nodes, 0);
		}

		/// <summary>Asks for the posted form, which holds the check boxes.</summary>
		protected override void OnPreRender(System.EventArgs e)
		{
			base.OnPreRender(e);
			if (this.Page != null)
				this.Page.RegisterRequiresPostBack(this);
		}

		/// <summary>Starts tracking the client-side events along with the tree.</summary>
		protected override void TrackViewState()
		{
			base.TrackViewState();
			if (this.clientSideEvents != null)
				((IStateManager)this.clientSideEvents).TrackViewState();
		}

		internal override object SaveExtraState()
		{
			return this.clientSideEvents == null ? null : ((IStateManager)this.clientSideEvents).SaveViewState();
		}

		internal override void LoadExtraState(object state)
		{
			if (state != null)
				((IStateManager)this.ClientSideEvents).LoadViewState(state);
		}

		/// <summary>Writes the nodes, then the client-side event handlers.</summary>
		protected override void RenderContents(HtmlTextWriter writer)
		{
			this.RenderNodes(writer, this.Nodes, 0);
			string events = this.ClientSideEventsScript();
			if (events.Length == 0)
				return;
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "text/javascript");
			writer.RenderBeginTag(HtmlTextWriterTag.Script);
			writer.Write("var igtree_" + this.ClientID + "_Events = {" + events + "};");
			writer.RenderEndTag();
		}

		// "Name":"handler" for each event with a handler.
		private string ClientSideEventsScript()
		{
			StringBuilder script = new StringBuilder();
			if (this.clientSideEvents == null)
				return string.Empty;
			foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(this.clientSideEvents))
			{
				string handler = property.PropertyType == typeof(string) ? (string)property.GetValue(this.clientSideEvents) : null;
				if (string.IsNullOrEmpty(handler))
					continue;
				if (script.Length > 0)
					script.Append(',');
				script.Append('"').Append(property.Name).Append("\":\"").Append(handler.Replace("\\", "\\\\").Replace("\"", "\\\"")).Append('"');
			}
			return script.ToString();
		}

		private void RenderNodes(HtmlTextWriter writer, Nodes list, int depth)
		{
			foreach (Node node in list)
			{
				if (node.Hidden)
					continue;
				string path = PathOf(node);
				writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_" + path);
				writer.AddAttribute(HtmlTextWriterAttribute.Class, ("igt_node " + this.ClassOf(node, depth)).Trim());
				if (!node.Enabled)
				{
					writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
					writer.AddStyleAttribute(HtmlTextWriterStyle.Color, "GrayText");
				}
				this.AddItemStyle(writer, node);
				writer.RenderBeginTag(HtmlTextWriterTag.Div);
				bool expandable = node.Nodes.Count > 0 || node.ShowExpand;
				if (expandable)
				{
					bool link = this.BeginPostBackLink(writer, "toggle:" + path);
					writer.Write(node.Expanded ? "&#8722;" : "+");
					if (link)
						writer.RenderEndTag();
				}
				else
					writer.Write("&nbsp;");
				writer.Write(" ");
				if (this.ShowsCheckBox(node, depth))
				{
					writer.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
					writer.AddAttribute(HtmlTextWriterAttribute.Name, this.CheckBoxName(path));
					if (node.Checked)
						writer.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
					if (!node.Enabled)
						writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
					writer.RenderBeginTag(HtmlTextWriterTag.Input);
					writer.RenderEndTag();
				}
				Level level = this.LevelOf(depth);
				RenderImage(writer, node.ImageUrl.Length > 0 ? node.ImageUrl : level == null ? null : level.LevelImage, node.Images.DefaultImage.AlternateText);
				writer.Write(" ");
				RenderText(writer, node, null);
				writer.RenderEndTag();

				if (node.Nodes.Count == 0)
					continue;
				string island = node.IslandClass.Length > 0 ? node.IslandClass : this.LevelOf(depth + 1) == null ? string.Empty : this.LevelOf(depth + 1).LevelIslandClass;
				if (island.Length > 0)
					writer.AddAttribute(HtmlTextWriterAttribute.Class, island);
				writer.AddStyleAttribute(HtmlTextWriterStyle.MarginLeft, "16px");
				if (!node.Expanded)
					writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
				writer.RenderBeginTag(HtmlTextWriterTag.Div);
				this.RenderNodes(writer, node.Nodes, depth + 1);
				writer.RenderEndTag();
			}
		}

		private string CheckBoxName(string path)
		{
			return this.UniqueID + "$cb" + path;
		}

		/// <summary>Takes the checked state of each enabled check box node from the posted form.</summary>
		bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			this.LoadChecks(this.Nodes, 0, postCollection);
			return false;
		}

		private void LoadChecks(Nodes list, int depth, NameValueCollection posted)
		{
			foreach (Node node in list)
			{
				if (node.Hidden)
					continue;
				if (node.Enabled && this.ShowsCheckBox(node, depth))
					node.Checked = posted[this.CheckBoxName(PathOf(node))] != null;
				this.LoadChecks(node.Nodes, depth + 1, posted);
			}
		}

		void IPostBackDataHandler.RaisePostDataChangedEvent()
		{
		}
	}
}
