using System;
using System.Text;
using System.Web;
using System.Web.UI;

namespace Infragistics.WebUI.UltraWebListbar
{
	/// <summary>
	/// What the five renderers share: the group order, the hidden field the client state is posted
	/// in, the client start-up script, the postback links of down-level pages and the group
	/// templates.
	/// </summary>
	internal abstract class ListbarRenderer : LbarRendererBase
	{
		protected ListbarRenderer(RenderProps rp) : base(rp)
		{
		}

		/// <summary>True for the DHTML renderers, false for the plain HTML ones.</summary>
		protected abstract bool UpLevel { get; }

		public override void RenderGeneralJavaScript(Page page)
		{
			if (this.UpLevel)
				this.RenderGeneralJavaScriptUpLevel(page);
			else
				this.RenderGeneralJavaScriptDownLevel(page);
		}

		/// <summary>The hidden field whose XML the client posts back (read by LoadPostData).</summary>
		public override void RenderSpecificJavaScript()
		{
			iwl("<input type=\"hidden\" name=\"" + rp.UltraWebListbar.UniqueID + "_hidden\" id=\"" + LBarID + "_hidden\" value=\"\" />");
		}

		/// <summary>The call that starts the listbar's client script with its settings and events.</summary>
		public override void RenderPostJavaScript()
		{
			StringBuilder props = new StringBuilder();
			props.Append((int)rp.ViewType).Append(',').Append(rp.UltraWebListbar.SelectedGroup).Append(',');
			props.Append((int)rp.HeaderClickAction).Append(',').Append((int)rp.GroupExpandEffect).Append(',');
			props.Append((int)rp.KeepInView).Append(',').Append((int)rp.AllowGroupMoving).Append(',');
			props.Append(Bool(rp.AutoNavigateSelectedItem)).Append(',').Append(Bool(postBackGroup)).Append(',');
			props.Append(Bool(postBackItem)).Append(',').Append(Bool(rp.UltraWebListbar.PostBackGroupExpanded)).Append(',');
			props.Append(Bool(rp.UltraWebListbar.PostBackGroupCollapsed));

			StringBuilder events = new StringBuilder();
			foreach (string name in ClientSideEvents.Names)
				events.Append(events.Length == 0 ? "" : ",").Append('"').Append(JsEncode(rp.ClientSideEvents[name])).Append('"');

			iwl("<script type=\"text/javascript\">");
			iwl("try{iglbar_initListbar(\"" + JsEncode(LBarID) + "\",\"" + JsEncode(rp.UltraWebListbar.UniqueID) + "\",[" + props + "],[" + events + "]);}catch(e){}");
			iwl("</script>");
		}

		private static string Bool(bool value)
		{
			return value ? "1" : "0";
		}

		private static string JsEncode(string s)
		{
			return s == null ? string.Empty : s.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n").Replace("</", "<\\/");
		}

		/// <summary>
		/// Writes the control's element (the tag, its attributes and the control's style with
		/// <paramref name="extraStyle"/>), each group in the order shown, and the end tag.
		/// </summary>
		protected void RenderGroups(string tag, string attributes, string extraStyle)
		{
			iwl("<" + tag + " id=\"" + LBarID + "\"" + attributes + " style=\"" + writeStyles(rp.UltraWebListbar.ControlStyle, extraStyle) + "\">");
			indent();
			Group[] groups = OrderedGroups();
			for (int pos = 0; pos < groups.Length; pos++)
				RenderGroup(pos.ToString(), groups[pos]);
			outdent();
			iwl("</" + tag + ">");
		}

		/// <summary>
		/// The groups in the order they are shown: by the <see cref="Group.VisibleIndex"/> the end
		/// user moved them to, else by index.
		/// </summary>
		protected Group[] OrderedGroups()
		{
			Group[] groups = new Group[rp.Groups.Count];
			int[] keys = new int[groups.Length];
			for (int i = 0; i < groups.Length; i++)
			{
				groups[i] = rp.Groups[i];
				keys[i] = groups[i].VisibleIndex >= 0 && !DesignMode ? groups[i].VisibleIndex : i;
			}
			Array.Sort(keys, groups);
			return groups;
		}

		/// <summary>The group button or header id ("ID_Group_i"), which postback arguments name.</summary>
		protected string GroupElementID(Group group)
		{
			return LBarID + "_" + group.ID;
		}

		/// <summary>A link that posts the argument back to the listbar; "#" outside a page.</summary>
		protected string PostBackLink(string argument)
		{
			Page page = rp.UltraWebListbar.Page;
			if (page == null || DesignMode)
				return "#";
			return page.ClientScript.GetPostBackClientHyperlink(rp.UltraWebListbar, argument, true);
		}

		/// <summary>The inline style written at design time, where the page's style block is missing.</summary>
		protected string DesignStyle(Infragistics.WebUI.Shared.Style style)
		{
			return DesignMode ? " style=\"" + writeStyles(style, "") + "\"" : "";
		}

		/// <summary>
		/// The group's items, then the controls of its template. At design time a group without
		/// items gets the editable region of its template instead.
		/// </summary>
		protected override void RenderItems(Group group)
		{
			int ind = rp.Groups.index(group);
			if (DesignMode && group.Items.Count == 0)
			{
				iwl("<div EditableRegion style=\"width:100%;height:100%\">&nbsp;</div>");
				return;
			}

			bool linkItems = !this.UpLevel && !DesignMode;
			foreach (Item item in group.Items)
			{
				bool ownAnchor = rp.RenderAnchors && item.TargetUrl.Length > 0;
				bool link = linkItems && !ownAnchor && item.Enabled && group.Enabled;
				if (link)
				{
					string href = rp.AutoNavigateSelectedItem && item.TargetUrl.Length > 0
						? HttpUtility.HtmlAttributeEncode(item.TargetUrl) + "\" target=\"" + HttpUtility.HtmlAttributeEncode(item.TargetFrame)
						: PostBackLink(LBarID + "_" + ind + "_" + item.ID + ":ItemSelected");
					iwl("<a href=\"" + href + "\" style=\"text-decoration:none;color:inherit\">");
				}
				RenderItem(ind, item);
				if (link)
					iwl("</a>");
			}

			foreach (Control child in rp.UltraWebListbar.Controls)
			{
				TemplateGroup template = child as TemplateGroup;
				if (template != null && template.Group == group)
					template.RenderControl(o);
			}
		}
	}

	/// <summary>
	/// The listbar as a column of group buttons; the selected group's items fill the space below
	/// its button. Up-level pages get every group's items and switch groups on the client;
	/// down-level pages get the selected group's only and post back for another.
	/// </summary>
	internal class RenderUpLevelListbar : ListbarRenderer
	{
		public RenderUpLevelListbar(RenderProps rp) : base(rp)
		{
		}

		protected override bool UpLevel { get { return true; } }

		protected override void RenderGroups()
		{
			RenderGroups("table", " cellspacing=\"0\" cellpadding=\"0\" border=\"0\" igtype=\"listbar\"", "");
		}

		protected override void RenderGroup(string pos, Group group)
		{
			UltraWebListbar lbar = rp.UltraWebListbar;
			int ind = rp.Groups.index(group);
			bool selected = ind == lbar.SelectedGroup;
			StyleType type = selected ? StyleType.Selected : StyleType.Default;

			iw("<tr><td id=\"" + GroupElementID(group) + "\" igpos=\"" + pos + "\" align=\"center\" nowrap");
			w(" class=\"" + ResolveGroupButtonStyleClassName(ind, type) + "\"");
			w(DesignStyle(ResolveGroupButtonStyle(group, type)));
			w(" ighov=\"" + ResolveGroupButtonStyleClassName(ind, StyleType.Hover) + "\"");
			if (!group.Enabled)
				w(" disabled");
			if (DesignMode && !selected)
				w(" DesignerRegion");
			wl(">");
			indent();
			if (DesignMode && selected)
				iwl("<span EditableRegion>" + group.Text + "</span>");
			else if (!this.UpLevel && !selected && group.Enabled && !DesignMode)
				iwl("<a href=\"" + PostBackLink(GroupElementID(group) + ":GroupSelected") + "\" style=\"text-decoration:none;color:inherit\">" + group.Text + "</a>");
			else
				iwl(group.Text);
			outdent();
			iwl("</td></tr>");

			// The items: every group's up-level (hidden unless selected), the selected group's else.
			if (!selected && (DesignMode || !this.UpLevel))
				return;
			iw("<tr id=\"" + GroupElementID(group) + "_row\"" + (selected ? " style=\"height:100%\"" : " style=\"display:none\"") + ">");
			w("<td valign=\"top\" class=\"" + ResolveGroupStyleClassName(group) + "\"");
			w(DesignStyle(ResolveGroupStyle(group)));
			wl(">");
			indent();
			string width = rp.BarWidth.IsEmpty ? "100%" : rp.BarWidth.ToString();
			iwl("<div id=\"" + GroupElementID(group) + "_items\" style=\"width:" + width + ";height:100%;overflow:auto\">");
			indent();
			RenderItems(group);
			outdent();
			iwl("</div>");
			outdent();
			iwl("</td></tr>");
		}
	}

	/// <summary>The listbar for down-level Internet Explorer (version 4).</summary>
	internal class RenderDownLevelListbarIE : RenderUpLevelListbar
	{
		public RenderDownLevelListbarIE(RenderProps rp) : base(rp)
		{
		}

		protected override bool UpLevel { get { return false; } }
	}

	/// <summary>The listbar for Netscape 4 and other down-level browsers.</summary>
	internal class RenderDownLevelListbarNS : RenderUpLevelListbar
	{
		public RenderDownLevelListbarNS(RenderProps rp) : base(rp)
		{
		}

		protected override bool UpLevel { get { return false; } }
	}

	/// <summary>
	/// The explorer bar: each group a header with its corner, background and expansion indicator
	/// images, over its items, shown while the group is expanded. Up-level pages expand and
	/// collapse on the client; down-level headers post back.
	/// </summary>
	internal class RenderUpLevelExplorerBar : ListbarRenderer
	{
		public RenderUpLevelExplorerBar(RenderProps rp) : base(rp)
		{
		}

		protected override bool UpLevel { get { return true; } }

		protected override void RenderGroups()
		{
			RenderGroups("div", " igtype=\"explorerbar\"", "overflow:auto;");
		}

		protected override void RenderGroup(string pos, Group group)
		{
			string id = GroupElementID(group);
			string width = rp.BarWidth.IsEmpty ? "100%" : rp.BarWidth.ToString();
			string spacing = rp.GroupSpacing.IsEmpty ? "" : "margin-bottom:" + rp.GroupSpacing.ToString() + ";";
			iwl("<div id=\"" + id + "_group\" igpos=\"" + pos + "\" style=\"width:" + width + ";" + spacing + "\">");
			indent();

			iw("<table id=\"" + id + "\" cellspacing=\"0\" cellpadding=\"0\" border=\"0\" width=\"100%\"");
			w(" class=\"" + ResolveHeaderStyleClassName(group) + "\"");
			w(DesignStyle(ResolveGroupHeaderStyle(group)));
			w(" ighov=\"" + ResolveHeaderStyleClassName(group, StyleType.Hover) + "\"");
			if (!group.Enabled)
				w(" disabled");
			if (DesignMode)
				w(" DesignerRegion");
			wl("><tr>");
			indent();
			string left = ResolveHeaderLeftCornerImage(group);
			if (left.Length > 0)
				iwl("<td><img src=\"" + left + "\" alt=\"\"></td>");
			string image = ResolveHeaderImage(group);
			iw("<td width=\"100%\"" + (image.Length > 0 ? " style=\"background-image:url(" + image + ")\"" : "") + ">");
			if (DesignMode)
				w("<span EditableRegion>" + group.Text + "</span>");
			else if (!this.UpLevel && group.Enabled)
				w("<a href=\"" + PostBackLink(id + (group.Expanded ? ":GroupCollapsed" : ":GroupExpanded")) + "\" style=\"text-decoration:none;color:inherit\">" + group.Text + "</a>");
			else
				w(group.Text);
			wl("</td>");
			string indicator = ResolveHeaderExpansionIndicator(group);
			if (indicator.Length > 0)
				iwl("<td><img id=\"" + id + "_ind\" src=\"" + indicator + "\" alt=\"\"></td>");
			string right = ResolveHeaderRightCornerImage(group);
			if (right.Length > 0)
				iwl("<td><img src=\"" + right + "\" alt=\"\"></td>");
			outdent();
			iwl("</tr></table>");

			// Collapsed groups keep their items on the page (hidden) so the client can expand them
			// and the designer finds every region.
			if (group.Expanded || this.UpLevel || DesignMode)
			{
				iw("<div id=\"" + id + "_items\" class=\"" + ResolveGroupStyleClassName(group) + "\"");
				string display = group.Expanded ? "" : "display:none;";
				if (DesignMode || display.Length > 0)
					w(" style=\"" + (DesignMode ? writeStyles(ResolveGroupStyle(group), display) : display) + "\"");
				wl(">");
				indent();
				RenderItems(group);
				outdent();
				iwl("</div>");
			}
			outdent();
			iwl("</div>");
		}
	}

	/// <summary>The explorer bar for down-level browsers.</summary>
	internal class RenderDownLevelExplorerBar : RenderUpLevelExplorerBar
	{
		public RenderDownLevelExplorerBar(RenderProps rp) : base(rp)
		{
		}

		protected override bool UpLevel { get { return false; } }
	}
}
