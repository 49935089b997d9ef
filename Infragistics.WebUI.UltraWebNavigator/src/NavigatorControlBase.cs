namespace Infragistics.WebUI.UltraWebNavigator
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	/// <summary>
	/// What the menu and the tree share: items kept whole in view state, binding from a
	/// hierarchical data source, the levels and the CSS classes written into the page, and the
	/// postbacks of their links (expand, check).
	/// </summary>
	[ParseChildren(true), PersistChildren(false)]
	public abstract class NavigatorControlBase : HierarchicalDataBoundControl, IPostBackEventHandler
	{
		private Styles styles;
		private Levels levels;

		/// <summary>The CSS classes the control writes into the page, one per style.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Styles Styles { get { return this.styles ?? (this.styles = new Styles()); } }

		/// <summary>The levels, by depth.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Levels Levels { get { return this.levels ?? (this.levels = new Levels()); } }

		/// <summary>The written element.</summary>
		protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Div; } }

		internal abstract NavigatorCollectionBase RootList { get; }

		/// <summary>The binding that fits a record of the type at the depth, or null.</summary>
		internal abstract NavigatorBindingBase FindBinding(string type, int depth);

		/// <summary>The level of the depth, if one was set up; null otherwise.</summary>
		internal Level LevelOf(int depth)
		{
			return this.levels != null && depth < this.levels.Count ? this.levels[depth] : null;
		}

		/// <summary>Whether the item shows its check box: its own setting, unless its level hides them.</summary>
		internal bool ShowsCheckBox(NavigatorItemBase item, int depth)
		{
			Level level = this.LevelOf(depth);
			return item.CheckBox && (level == null || level.LevelCheckBoxes == CheckBoxes.True);
		}

		/// <summary>The item's class: its own, else its level's.</summary>
		internal string ClassOf(NavigatorItemBase item, int depth)
		{
			if (item.CssClass.Length > 0)
				return item.CssClass;
			Level level = this.LevelOf(depth);
			return level == null ? string.Empty : level.LevelClass;
		}

		/// <summary>Builds the items from the data source through the bindings.</summary>
		protected override void PerformDataBinding()
		{
			base.PerformDataBinding();
			IHierarchicalEnumerable data = this.DataSource as IHierarchicalEnumerable;
			if (data == null)
			{
				if (!this.IsBoundUsingDataSourceID && this.DataSource == null)
					return;
				HierarchicalDataSourceView view = this.GetData(string.Empty);
				data = view == null ? null : view.Select();
			}
			NavigatorCollectionBase root = this.RootList;
			root.Clear();
			if (data != null)
				this.BindLevel(data, root, 0);
			this.OnItemsBound();
		}

		private void BindLevel(IHierarchicalEnumerable data, NavigatorCollectionBase list, int depth)
		{
			foreach (object record in data)
			{
				IHierarchyData hierarchyData = data.GetHierarchyData(record);
				NavigatorItemBase item = list.CreateItem();
				NavigatorBindingBase binding = this.FindBinding(hierarchyData.Type, depth);
				NavigatorBindingBase.Apply(binding, hierarchyData, item, url => SetImageUrl(item, url));
				((IList)list).Add(item);
				if (hierarchyData.HasChildren)
				{
					IHierarchicalEnumerable children = hierarchyData.GetChildren();
					if (children != null)
						this.BindLevel(children, item.Children, depth + 1);
				}
			}
		}

		private static void SetImageUrl(NavigatorItemBase item, string url)
		{
			item.ImageList[0].Url = url;
		}

		/// <summary>Called after the items were built from the data source.</summary>
		internal virtual void OnItemsBound()
		{
		}

		/// <summary>Saves the items whole, then the control's own sub-objects.</summary>
		protected override object SaveViewState()
		{
			return new object[] { base.SaveViewState(), NavigatorItemBase.SaveList(this.RootList), this.SaveExtraState() };
		}

		/// <summary>Rebuilds the items saved by <see cref="SaveViewState"/>.</summary>
		protected override void LoadViewState(object savedState)
		{
			object[] state = savedState as object[];
			if (state == null || state.Length != 3)
			{
				base.LoadViewState(savedState);
				return;
			}
			base.LoadViewState(state[0]);
			NavigatorItemBase.LoadList(this.RootList, state[1]);
			this.LoadExtraState(state[2]);
		}

		internal virtual object SaveExtraState() { return null; }
		internal virtual void LoadExtraState(object state) { }

		/// <summary>The item at the path of indexes ("0_2_1"), or null.</summary>
		internal NavigatorItemBase FindByPath(string path)
		{
			NavigatorCollectionBase list = this.RootList;
			NavigatorItemBase item = null;
			foreach (string part in path.Split('_'))
			{
				int index;
				if (list == null || !int.TryParse(part, out index) || index < 0 || index >= list.Count)
					return null;
				item = list.GetItem(index);
				list = item.Children;
			}
			return item;
		}

		/// <summary>The path of indexes of the item ("0_2_1").</summary>
		internal static string PathOf(NavigatorItemBase item)
		{
			string path = item.Index.ToString();
			for (NavigatorItemBase parent = item.ParentItem; parent != null; parent = parent.ParentItem)
				path = parent.Index + "_" + path;
			return path;
		}

		/// <summary>Writes the style classes, then the control.</summary>
		protected override void Render(HtmlTextWriter writer)
		{
			if (this.styles != null)
				this.styles.Render(writer, this);
			base.Render(writer);
		}

		/// <summary>Opens a link that posts the command back, when the control is on a page.</summary>
		internal bool BeginPostBackLink(HtmlTextWriter writer, string argument)
		{
			if (this.Page == null || this.DesignMode)
				return false;
			writer.AddAttribute(HtmlTextWriterAttribute.Href, this.Page.ClientScript.GetPostBackClientHyperlink(this, argument));
			writer.RenderBeginTag(HtmlTextWriterTag.A);
			return true;
		}

		/// <summary>Writes the item's text as its link, or as plain text without one.</summary>
		internal static void RenderText(HtmlTextWriter writer, NavigatorItemBase item, string accessKey)
		{
			if (item.ToolTip.Length > 0)
				writer.AddAttribute(HtmlTextWriterAttribute.Title, item.ToolTip);
			bool link = item.Enabled && item.TargetUrl.Length > 0;
			if (link)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Href, item.TargetUrl);
				if (item.TargetFrame.Length > 0)
					writer.AddAttribute(HtmlTextWriterAttribute.Target, item.TargetFrame);
				if (!string.IsNullOrEmpty(accessKey))
					writer.AddAttribute(HtmlTextWriterAttribute.Accesskey, accessKey);
			}
			writer.RenderBeginTag(link ? HtmlTextWriterTag.A : HtmlTextWriterTag.Span);
			writer.WriteEncodedText(item.Text);
			writer.RenderEndTag();
		}

		/// <summary>Writes an img tag for the URL; nothing for an empty one.</summary>
		internal static void RenderImage(HtmlTextWriter writer, string url, string alternateText)
		{
			if (string.IsNullOrEmpty(url))
				return;
			writer.AddAttribute(HtmlTextWriterAttribute.Src, url);
			writer.AddAttribute(HtmlTextWriterAttribute.Alt, alternateText ?? string.Empty);
			writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
			writer.RenderBeginTag(HtmlTextWriterTag.Img);
			writer.RenderEndTag();
		}

		/// <summary>Adds the item's own style to the next tag.</summary>
		internal void AddItemStyle(HtmlTextWriter writer, NavigatorItemBase item)
		{
			if (item.Style.IsEmpty)
				return;
			CssStyleCollection css = item.Style.GetStyleAttributes(this);
			foreach (string key in css.Keys)
				writer.AddStyleAttribute(key, css[key]);
		}

		/// <summary>"toggle:path" expands or collapses, "check:path" checks or unchecks the item.</summary>
		void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
		{
			int colon = eventArgument == null ? -1 : eventArgument.IndexOf(':');
			if (colon < 0)
				return;
			NavigatorItemBase item = this.FindByPath(eventArgument.Substring(colon + 1));
			if (item == null || !item.Enabled)
				return;
			string command = eventArgument.Substring(0, colon);
			if (command == "check")
				item.Checked = !item.Checked;
			else if (command == "toggle" && item is Node)
				((Node)item).Expanded = !((Node)item).Expanded;
		}
	}
}
