/*
 * Base renderer for the listbar control. It turns groups and items into HTML, registers the client
 * script files, and emits one style block per control. VisitObjects drives each render pass: it
 * calls the subclass's RenderSpecificJavaScript, then RenderGroups, then RenderPostJavaScript, and
 * skips both script calls at design time. The Resolve* style and image methods walk a fallback
 * chain from item to group to control defaults, or layer those levels into one new style when
 * MergeStyles is set. The *ClassName methods produce CSS class names that writeCSS and
 * writeItemStyles write rules for. Generated names share a prefix made from the control ID with
 * underscores removed, so markup and style block must build names the same way.
 */
using System;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.ComponentModel;


namespace Infragistics.WebUI.UltraWebListbar
{
	/// <summary>
	/// Subclasses supply group and item layout plus the scripts. This base holds state that is set
	/// in the constructor and again at the start of VisitObjects, and subclasses read it while
	/// rendering.
	/// </summary>
	public abstract class LbarRendererBase : RendererBase 
	{
		/// <summary>
		/// Selects the visual state a resolver works for. Header and image resolvers use Expanded
		/// and Collapsed, while item and button resolvers use Default, Hover and Selected. A state
		/// a resolver has no case for gives an empty string or null.
		/// </summary>
		internal enum StyleType
		{
			Default	= 0,
			Hover	= 1,
			Selected = 2,
			Expanded = 3,
			Collapsed = 4,
		}

		/// <summary>
		/// Opening tag for hidden label text that RenderItem appends after a selected item's text
		/// when Section508Compliant is set. Its inline style hides the label and removes it from
		/// layout.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected const string labelOpenTag = "<label style='position: relative; visibility: hidden; display: none;'>";

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected const string labelCloseTag = "</label>";

		/// <summary>
		/// Prefix for element ids written by RenderItem, such as LBarID_group_itemID. With
		/// underscores removed, it is also the prefix of every generated CSS class name, so both
		/// must come from this one value.
		/// </summary>
		internal	string			LBarID;
		/// <summary>
		/// Render settings shared by all resolvers. The constructor sets it once, and nearly every
		/// method dereferences it without a null check.
		/// </summary>
		internal	RenderProps		rp;

		/// <summary>
		/// Copied from the control at the start of VisitObjects, before RenderGroups, so subclass
		/// rendering code can read them.
		/// </summary>
		internal	bool			postBackGroup;
		internal	bool			postBackItem;

		/// <summary>
		/// Chooses ClientID or ID once according to UseClientID. The choice then holds for this
		/// renderer, so element ids and class names stay consistent within one render.
		/// </summary>
		public LbarRendererBase(RenderProps rp)
		{
			this.rp		=	rp;
			
			if (rp.UseClientID)
			{
				LBarID	=	rp.UltraWebListbar.ClientID;
			}
			else
			{
				LBarID	=	rp.UltraWebListbar.ID;
			}
		}

		/// <summary>
		/// Writes a trial notice script at most once per page, and only on the first request, never
		/// on a postback. If any sibling listbar under the same parent already has TrialShown, this
		/// control is marked as shown without writing anything. Otherwise the script is written
		/// only when the current clock second is a multiple of 5; for example, second 35 writes it
		/// and second 36 does not. TrialShown is set in either case, so later siblings stay silent.
		/// </summary>
		internal void ShowTrial()
		{	
			if (rp.UltraWebListbar.Page != null && rp.UltraWebListbar.Page.IsPostBack == false)
			{
				// Needs a non-null Parent. The loop also visits this control itself.
				foreach (Control ctrl in rp.UltraWebListbar.Parent.Controls)
				{
					if (ctrl is UltraWebListbar)
					{
						if (((UltraWebListbar)ctrl).TrialShown == true)
						{
							rp.UltraWebListbar.TrialShown = true;
						}
					}
				}

				if (rp.UltraWebListbar.TrialShown == false)
				{
					if (System.DateTime.Now.Second % 5 == 0)
					{
						o.Write("\r\n<script type=\"text/javascript\">alert(\"UltraWebListbar Trial Version\\n\\nCopyright 2002, Infragistics, Inc.\\n         All rights reserved\");</script>\r\n");
					}
					rp.UltraWebListbar.TrialShown = true;
				}
			}
		}

		/// <summary>
		/// Starts true and is recomputed in VisitObjects before RenderGroups. It decides whether an
		/// item's access key goes on the item element or on a wrapping anchor, and whether
		/// FilterText underlines the key letter.
		/// </summary>
		internal bool IsIE = true;
		
		/// <summary>
		/// Writes one item's markup. The outer element is a table for SmallWithInsetText with an
		/// image, and a div in every other case; it carries class, optional inline style, access
		/// key, alignment, nowrap, disabled, tooltip and id. Inside come the image, an optional
		/// bullet-list wrapper, an optional anchor, the text, an optional hidden selected label,
		/// and the closing tags. ind indexes rp.Groups and must be the group that owns item,
		/// because generated class names use g.Items.index(item).
		/// </summary>
		protected virtual void RenderItem(int ind, Item item)
		{
			ItemIconStyle iStyleResolved;		
			bool bLargeIcon, bCustomSelection;
			bool bSelected = false;
			bool bHasImage = false;
			string strTargetAttr = "";
			string selLabel = "";
			string valImgAlign = "";
			Group g = rp.Groups[ind];
			ImageTextAlign imgAlignResolved = ResolveImageTextAlign(g);

			strTargetAttr = item.TargetFrame;

			// The group's setting wins unless it is NotSet, in which case the control's applies.
			// bCustomSelection is false only for IconOnlySelection, which moves the selected class
			// from the outer element onto the image.
			if (g.ItemSelectionStyle == ItemSelectionStyle.NotSet)
			{
				bCustomSelection = rp.UltraWebListbar.ItemSelectionStyle == ItemSelectionStyle.IconOnlySelection ? false : true;
			}
			else
			{
				bCustomSelection = rp.Groups[ind].ItemSelectionStyle == ItemSelectionStyle.IconOnlySelection ? false : true;
			}

			//Make decision about large and small icon
			if (rp.Groups[ind].ItemIconStyle == ItemIconStyle.NotSet)
			{
				// bLargeIcon puts a line break between image and text. iStyleResolved drives the
				// choice of outer element, image drawing and bullet wrapper below.
				bLargeIcon = rp.UltraWebListbar.ItemIconStyle == ItemIconStyle.Large ? true : false;
				iStyleResolved = rp.UltraWebListbar.ItemIconStyle;
			}
			else
			{
				bLargeIcon = rp.Groups[ind].ItemIconStyle == ItemIconStyle.Large ? true : false;
				iStyleResolved = rp.Groups[ind].ItemIconStyle;
			}

			// Reference comparison, so only the exact object held as SelectedItem renders as
			// selected.
			if (item == rp.UltraWebListbar.SelectedItem)
			{
				bSelected = true;
			}

			// Both states are resolved up front. Which one is written depends on bSelected and
			// bCustomSelection.
			Infragistics.WebUI.Shared.Style si			= ResolveItemStyle(rp.Groups[ind], item, StyleType.Default);
			Infragistics.WebUI.Shared.Style siSelected	= ResolveItemStyle(rp.Groups[ind], item, StyleType.Selected);

			string strItemImage		= item.Image;
			string strAltDefImage	=	item.Images.DefaultImage.AlternateText;
			string strAltSelImage	=	item.Images.SelectedImage.AlternateText;

			// The selected image replaces the normal one only when it is non-empty and this item
			// is rp.SelectedItem. writeItemImage repeats the same test when it builds the src
			// attribute.
			if (item.SelectedImage != null 
				&& item.SelectedImage.Length > 0 && (rp.SelectedItem == item))
			{
				strItemImage = item.SelectedImage;
			}

			// Without an image, the SmallWithInsetText layout uses a plain div with left alignment
			// instead of the two-cell table.
			bHasImage = strItemImage != null && strItemImage.Length > 0;

			//Class name ids instead of styles.
			string strItemStyleDef = HasCssClass(si) ? si.CssClass : this.ResolveItemStyleClassName(ind, g.Items.index(item), StyleType.Default);
			string strItemStyleSel = HasCssClass(siSelected) ? siSelected.CssClass : this.ResolveItemStyleClassName(ind, g.Items.index(item), StyleType.Selected);

			if (strTargetAttr == null || 
				strTargetAttr.Length <= 0 || strTargetAttr == "default")
			{
				strTargetAttr = LBarID + "_InnerFrame";
			}

			// Inset layout with an image uses a table with an image cell and a text cell. The
			// table closes near the end, and that close takes the place of the trailing div close.
			if (iStyleResolved == ItemIconStyle.SmallWithInsetText && bHasImage != false)
			{
				iwl("<table cellpadding=\"0\" cellspacing=\"8px\" ");
			}
			else
			{
				iw("<div width=\"100%\" ");
			}

			if (DesignMode)
			{
				w(" EditableRegion ");
			}

			// The class value is written without quotes, so it is either a CssClass from the style
			// or a generated name with no spaces.
			w("class=");

			// The selected class goes on the outer element only when selection covers the whole
			// item. In icon-only mode the outer element keeps the default class and the image gets
			// the state class.
			if (bSelected && bCustomSelection != false)
			{
				w(strItemStyleSel);

				// An inline style is added when the style also has a CssClass, so its settings
				// still apply, or at design time. Otherwise the generated class rule supplies the
				// look.
				if (HasCssClass(siSelected) || (rp.UltraWebListbar.Site != null && rp.UltraWebListbar.Site.DesignMode))
				{
					wl(" style=\"" + writeStyles(siSelected, "") + "\"");
				}
			}
			else
			{
				w(strItemStyleDef);

				if (HasCssClass(si) || (rp.UltraWebListbar.Site != null && rp.UltraWebListbar.Site.DesignMode))
				{
					wl(" style=\"" + writeStyles(si, "") + "\"");
				}
			}
			
			// On IE the access key sits on the item element with tabindex -1. Other browsers get
			// an anchor carrying the key, opened after the outer tag and closed before the outer
			// close.
			if (IsIE && item.AccessKey.Length == 1)
			{
				w(" tabindex=\"-1\" accesskey=\"");
				w(item.AccessKey.ToUpper(CultureInfo.InvariantCulture));
				w("\"");
			}

			// Alignment comes from the item or its group. The inset table with an image gets no
			// align attribute, and the inset layout without an image is forced to the left.
			if (iStyleResolved != ItemIconStyle.SmallWithInsetText)
			{
				iwl(" align=\"" + ResolveItemAlign(item) + "\" ");
			}
			else if (bHasImage == false)
			{
				iwl(" align=\"left\" ");
			}

			if (rp.serverListbar.NoWrap)
			{
				w(" nowrap ");
			}

			if (item.Enabled == false)
			{
				w(" disabled ");
			}

			if (item.ToolTip != null && item.ToolTip.Length > 0)
			{
				w(" title=\"" + HttpUtility.HtmlAttributeEncode(item.ToolTip) + "\" ");
			}

			// Element id follows the pattern LBarID_group_itemID, so group 0 and item ID "it3" on
			// control "bar1" give "bar1_0_it3". The image reuses this id with "_img" appended.
			iwl(" id=\"" + LBarID + "_" + ind + "_" + item.ID + "\">");
			if (IsIE == false && item.AccessKey.Length == 1)
			{
				w("<a accesskey=\"");
				w(item.AccessKey.ToUpper(CultureInfo.InvariantCulture));
				w("\">");
			}


			indent();
			// Images are drawn only for the Large, Small and SmallWithInsetText icon styles. The
			// bullet styles show a list marker instead.
			if (iStyleResolved == ItemIconStyle.Large || iStyleResolved == ItemIconStyle.Small || iStyleResolved == ItemIconStyle.SmallWithInsetText)
			{
				if (bHasImage)
				{
					// The image cell's vertical alignment is the opposite of the text alignment:
					// Bottom or AbsBottom puts the cell at the top, and Top puts it at the bottom.
					// valImgAlign is used only in the inset table row.
					switch (imgAlignResolved)
					{
						case ImageTextAlign.AbsBottom:
						case ImageTextAlign.Bottom:
							valImgAlign = "valign=\"top\"";
							break;
						case ImageTextAlign.Top:
							valImgAlign = "valign=\"bottom\"";
							break;
						default:
							break;
					}

					if (iStyleResolved == ItemIconStyle.SmallWithInsetText)
					{
						iwl("<tr><td " + valImgAlign + ">");
					}

					iw("<img ");

					// In icon-only selection, the state class and inline style move onto the
					// image, so only the icon shows selection.
					if (bCustomSelection == false)
					{
						w("class=");

						if (bSelected)
						{
							w(strItemStyleSel);

							if (HasCssClass(siSelected) || (rp.UltraWebListbar.Site != null && rp.UltraWebListbar.Site.DesignMode))
							{
								wl(" style=\"" + writeStyles(siSelected, "") + "\"");
							}
						}
						else
						{
							w(strItemStyleDef);

							if (HasCssClass(si) || (rp.UltraWebListbar.Site != null && rp.UltraWebListbar.Site.DesignMode))
							{
								wl(" style=\"" + writeStyles(si, "") + "\"");
							}
						}

					}
				
					// With Section508Compliant, alt holds the text for the current state, and
					// igAltSel or igAltDef holds the other state's text. When no selected alt text
					// exists, the default alt text is used in its place.
					if (bSelected == false)
					{
						if (rp.Section508Compliant)
							w(String.Format(" alt=\"{0}\" igAltSel=\"{1}\"",HttpUtility.HtmlAttributeEncode(strAltDefImage), HttpUtility.HtmlAttributeEncode((strAltSelImage == null)? strAltDefImage:strAltSelImage)));
					}
					else
					{
						if (rp.Section508Compliant)
							w(String.Format(" alt=\"{0}\" igAltDef=\"{1}\"",HttpUtility.HtmlAttributeEncode((strAltSelImage == null)? strAltDefImage:strAltSelImage),HttpUtility.HtmlAttributeEncode(strAltDefImage)));
					}


					w(" id=\"" + LBarID + "_" + ind + "_" + item.ID + "_img\" " + writeItemImage(item));

					// An align attribute is written only when the group or the control sets an
					// ImageTextAlign.
					if (imgAlignResolved != ImageTextAlign.NotSet)
					{
						w(" align=\"" + rp.serverListbar.ImageTextAlignToString(imgAlignResolved) + "\"");
					}
					wl(">");
				}
			}
			
			// Large icons stack the text under the image. Without an image, no break is written.
			if (bLargeIcon == true)
			{
				if (bHasImage == true)
				{
					iwl("<br>");
				}
			}

			// Bullet styles wrap the text in a zero-margin UL and LI whose list-style-type is the
			// enum name. For example, Disk writes "list-style-type:Disk".
			if (iStyleResolved == ItemIconStyle.Disk || iStyleResolved == ItemIconStyle.Circle || iStyleResolved == ItemIconStyle.Square)
			{
				iw("<UL style=\"MARGIN-TOP: 0px; MARGIN-BOTTOM: 0px; PADDING-BOTTOM: 0px; PADDING-TOP: 0px\">");
				w("<LI style=\"MARGIN-TOP: 0px; MARGIN-BOTTOM: 0px; PADDING-BOTTOM: 0px; PADDING-TOP: 0px;list-style-type:" 
					+ iStyleResolved.ToString() + ";\" type=" + iStyleResolved.ToString() + ">");
			} 
			else if (bHasImage != false && iStyleResolved == ItemIconStyle.SmallWithInsetText)
			{
				iwl("</td><td style=\"width:100%;\" align=\"left\">");
			}

			// An anchor is written only when RenderAnchors is on, the item has a TargetUrl, and
			// both the item and its owning group are enabled. Its mousedown handler calls
			// ig_cancelEvent from the client script.
			if (rp.serverListbar.RenderAnchors && item.TargetUrl != null &&
				item.TargetUrl.Length > 0 && item.Enabled != false	&& item.ownerItems.ownerGroup.Enabled != false)
			{
				iw("<a href=\"");
				w(HttpUtility.HtmlAttributeEncode(item.TargetUrl));
				w("\" target=\"");
				w(HttpUtility.HtmlAttributeEncode(item.TargetFrame));
				wl("\" onmousedown=\"javascript:ig_cancelEvent();\">");
			}

			if ((bCustomSelection == false) && iStyleResolved == ItemIconStyle.Large)
			{
				w("<div>");
			}

			// Double quotes in the text become &quot;. On IE with a one-letter access key,
			// FilterText underlines the first matching letter that lies outside tags and entities.
			w( FilterText(item.Text.Replace("\"", "&quot;"), item.AccessKey) );

			// Screen-reader label for the selected item. It uses the item's Selected label when
			// non-empty, else a resource default.
			if (rp.Section508Compliant)
			{
				if (bSelected == true)
				{
					selLabel = item.Labels.Selected.Length > 0 ? item.Labels.Selected : SR.GetString("LD_ItemLabel_Default_Selected");
					w(labelOpenTag);
					w(selLabel);
					w(labelCloseTag);
				}
			}

			if ((bCustomSelection == false) && iStyleResolved == ItemIconStyle.Large)
			{
				w("</div>");
			}

			if (rp.serverListbar.RenderAnchors && item.TargetUrl != "" && 
				item.Enabled != false && item.ownerItems.ownerGroup.Enabled != false)
			{
				wl("</a>");
			}

			if (iStyleResolved == ItemIconStyle.Disk ||iStyleResolved == ItemIconStyle.Circle ||iStyleResolved == ItemIconStyle.Square)
			{
				iwl("</li></ul>");
			} 
			else if (bHasImage != false && iStyleResolved == ItemIconStyle.SmallWithInsetText)
			{
				iwl("</td></tr></table>");
			}
			if (IsIE == false && item.AccessKey.Length == 1)
			{
				w("</a>");
			}
			// Pairs with the indent() before the content, so indentation returns to the outer
			// level.
			outdent();
			
			// Inset layout with an image was already closed as a table above, so the div close is
			// written in every other case.
			if (bHasImage == false || iStyleResolved != ItemIconStyle.SmallWithInsetText)
			{
				iwl("</div>");
			}
		}

		private bool IsNetscape()
		{
			// Exact, case-sensitive comparison with rp.Browser.
			return rp.Browser == "Netscape";
		}

		abstract protected void RenderGroups();
		abstract protected void RenderGroup(string pos, Group group);
		abstract protected void RenderItems(Group group);

		/// <summary>
		/// Picks the Netscape 4 or IE 4 script and registers it as an include. When a
		/// JavaScriptFileName is configured and contains the standard script name, only that file
		/// name is swapped and the directory is kept. For example, "/js/ig_weblistbar2_2.js"
		/// becomes "/js/ig_weblistbarIE4.js" for a browser other than Netscape.
		/// </summary>
		protected virtual void RenderGeneralJavaScriptDownLevel(Page page)
		{
			StringBuilder sb = new System.Text.StringBuilder();
			sb.Append(" ");
			sb.Append(this.newLine);

			string jsFile	= this.IsNetscape() ? "ig_weblistbarNS4.js" : "ig_weblistbarIE4.js";
			string lbarJS	= rp.JavaScriptFileName;

			if (lbarJS != null && lbarJS.Length > 0
				&& lbarJS.IndexOf("ig_weblistbar2_2.js") >= 0)
			{
				lbarJS = lbarJS.Replace("ig_weblistbar2_2.js", jsFile);
			}

			// The shared helper receives both the embedded resource name and the configured path,
			// under the key "IGLBAR".
			Infragistics.WebUI.Shared.Util.ClientScript.ResolveAndRegisterClientScriptInclude
				(String.Empty,
				"Infragistics.WebUI.UltraWebListbar.js." + jsFile, 
				lbarJS, 
				jsFile, 
				rp.UltraWebListbar, 
				"IGLBAR",
				typeof(Infragistics.WebUI.UltraWebListbar.UltraWebListbar));
		}
	
		/// <summary>
		/// Registers the common script, then the standard listbar script. When KeepInView is
		/// Always, it also registers a further script under its own key "IGLBARS", separate from
		/// the main script's "IGLBAR".
		/// </summary>
		protected virtual void RenderGeneralJavaScriptUpLevel(System.Web.UI.Page page)
		{
			Infragistics.WebUI.Shared.Util.ClientScript.RegisterCommonScriptResource(page, rp.JavaScriptFileNameCommon);

			string lbarJS = rp.JavaScriptFileName;

			Infragistics.WebUI.Shared.Util.ClientScript.ResolveAndRegisterClientScriptInclude
				(String.Empty,
				"Infragistics.WebUI.UltraWebListbar.js.ig_weblistbar2_2.js",  
				rp.UltraWebListbar.JavaScriptFilename, 
				"ig_weblistbar2_2.js", 
				rp.UltraWebListbar, 
				"IGLBAR",
				typeof(Infragistics.WebUI.UltraWebListbar.UltraWebListbar));

			if (rp.KeepInView == KeepInView.Always)
			{
				if (lbarJS != null && lbarJS.Length > 0 && lbarJS != "")
				{
					// Places the extra script in the directory of the configured main script. For
					// example, "scripts/ig_weblistbar2_2.js" gives "scripts/ig_weblistbarASC.js".
					lbarJS = this.FixRelativePath(lbarJS) + "ig_weblistbarASC.js";
				}
				else if (lbarJS != null && lbarJS.Length > 0)
				{
					lbarJS = "Infragistics.WebUI.UltraWebListbar.js.ig_weblistbarASC.js";
				}

				Infragistics.WebUI.Shared.Util.ClientScript.ResolveAndRegisterClientScriptInclude
					(String.Empty,
					"Infragistics.WebUI.UltraWebListbar.js.ig_weblistbarASC.js", 
					lbarJS, 
					"ig_weblistbarASC.js", 
					rp.UltraWebListbar, 
					"IGLBARS",
					typeof(Infragistics.WebUI.UltraWebListbar.UltraWebListbar));                                
			}
            		
		}

		/// <summary>
		/// Returns the directory part of a url, with backslashes turned into slashes and a trailing
		/// "/". For example, "a\b\c.js" becomes "a/b/". A url with no slash gives an empty string,
		/// because LastIndexOf returns -1 and Substring(0, 0) follows.
		/// </summary>
		private string FixRelativePath(string url)
		{
			if (url == null || url.Length == 0)
				return url;

			return url.Replace("\\", "/").Substring(0,url.Replace("\\", "/").LastIndexOf('/')+1);                       
		}

		/// <summary>
		/// Returns an empty string when there is no resource name or the control is not on a page.
		/// Otherwise the page's ClientScript builds the url against the listbar type's assembly.
		/// </summary>
		protected string GetWebResourceUrl(string resourceName)
		{
			if (resourceName != null && resourceName.Length > 0 &&
				rp.UltraWebListbar != null && 
				rp.UltraWebListbar.Page != null)
			{
				return rp.UltraWebListbar.Page.ClientScript.GetWebResourceUrl(typeof(UltraWebListbar), resourceName);
			}

			return String.Empty;
		}

		/// <summary>
		/// True only when the control is sited in a designer. It decides whether scripts are
		/// skipped and whether design-time attributes and inline styles are written.
		/// </summary>
		protected bool DesignMode
		{
			get 
			{ 
				return (rp.UltraWebListbar.Site != null && rp.UltraWebListbar.Site.DesignMode);
			}
		}

		/// <summary>
		/// A non-empty item Align wins. Otherwise the owning group's ItemAlign is used, reached
		/// through ownerItems, so the item must belong to a group.
		/// </summary>
		internal string ResolveItemAlign(Item item)
		{
			if (item.Align != null && item.Align.Length > 0)
			{
				return item.Align; // item can override ItemAlign
			}
			else
			{
				return item.ownerItems.ownerGroup.ItemAlign;
			}
		}

		/// <summary>
		/// Derives Expanded or Collapsed from the group's current state. The three overloads below
		/// with the same shape do the same.
		/// </summary>
		internal string ResolveHeaderImage(Group group)
		{
			return  ResolveHeaderImage(group, (group.Expanded ? StyleType.Expanded : StyleType.Collapsed));
		}

		/// <summary>
		/// Resolves a header image url for a state: the group's appearance first, then the control
		/// default, each passed through getRelativePath. Hover and Collapsed fall back to the
		/// Expanded result when neither level has an image. Selected is treated as Expanded, which
		/// ends at the default expanded image. Default has no case and returns an empty string.
		/// </summary>
		internal string ResolveHeaderImage(Group group, StyleType type)
		{
			switch (type)
			{
				case StyleType.Hover :
					if (group.HeaderAppearance.HoverAppearance.HasImage()) 
					{
						return this.getRelativePath(group.HeaderAppearance.HoverAppearance.Image);
					}
					else if (rp.DefaultGroupHeaderAppearance.HoverAppearance.HasImage()) 
					{
						return this.getRelativePath(rp.DefaultGroupHeaderAppearance.HoverAppearance.Image);
					}
					else 
					{
						return ResolveHeaderImage(group, StyleType.Expanded);
					}
				case StyleType.Selected :
				case StyleType.Expanded :
					if (group.HeaderAppearance.ExpandedAppearance.HasImage()) 
					{
						return this.getRelativePath(group.HeaderAppearance.ExpandedAppearance.Image);
					}
					else
					{
						return getRelativePath(rp.DefaultGroupHeaderAppearance.ExpandedAppearance.Image);
					}
				case StyleType.Collapsed :
					if (group.HeaderAppearance.CollapsedAppearance.HasImage()) 
					{
						return this.getRelativePath(group.HeaderAppearance.CollapsedAppearance.Image);
					}
					else if (rp.DefaultGroupHeaderAppearance.CollapsedAppearance.HasImage())
					{
						return getRelativePath(rp.DefaultGroupHeaderAppearance.CollapsedAppearance.Image);
					}
					else 
					{
						return ResolveHeaderImage(group, StyleType.Expanded);
					}
				default :
					break;
			}
			
			return "";
		}

		internal string ResolveHeaderLeftCornerImage(Group group)
		{
			return  ResolveHeaderLeftCornerImage(group, (group.Expanded ? StyleType.Expanded : StyleType.Collapsed));
		}

		internal string ResolveHeaderRightCornerImage(Group group)
		{
			return  ResolveHeaderRightCornerImage(group, (group.Expanded ? StyleType.Expanded : StyleType.Collapsed));
		}
		
		/// <summary>
		/// Same fallback order as ResolveHeaderImage, applied to the left corner image.
		/// </summary>
		internal string ResolveHeaderLeftCornerImage(Group group, StyleType type)
		{
			switch (type)
			{
				case StyleType.Hover :
					if (group.HeaderAppearance.HoverAppearance.HasLeftCorner()) 
					{
						return this.getRelativePath(group.HeaderAppearance.HoverAppearance.LeftCornerImage);
					}
					else if (rp.DefaultGroupHeaderAppearance.HoverAppearance.HasLeftCorner()) 
					{
						return this.getRelativePath(rp.DefaultGroupHeaderAppearance.HoverAppearance.LeftCornerImage);
					}
					else 
					{
						return ResolveHeaderLeftCornerImage(group, StyleType.Expanded);
					}
				case StyleType.Selected :
				case StyleType.Expanded :
					if (group.HeaderAppearance.ExpandedAppearance.HasLeftCorner()) 
					{
						return this.getRelativePath(group.HeaderAppearance.ExpandedAppearance.LeftCornerImage);
					}
					else
					{
						return getRelativePath(rp.DefaultGroupHeaderAppearance.ExpandedAppearance.LeftCornerImage);
					}
				case StyleType.Collapsed :
					if (group.HeaderAppearance.CollapsedAppearance.HasLeftCorner()) 
					{
						return this.getRelativePath(group.HeaderAppearance.CollapsedAppearance.LeftCornerImage);
					}
					else if (rp.DefaultGroupHeaderAppearance.CollapsedAppearance.HasLeftCorner())
					{
						return getRelativePath(rp.DefaultGroupHeaderAppearance.CollapsedAppearance.LeftCornerImage);
					}
					else 
					{
						return ResolveHeaderLeftCornerImage(group, StyleType.Expanded);
					}
				default :
					break;
			}
			
			return "";
		}

		/// <summary>
		/// Same fallback order as ResolveHeaderImage, applied to the right corner image.
		/// </summary>
		internal string ResolveHeaderRightCornerImage(Group group, StyleType type)
		{
			switch (type)
			{
				case StyleType.Hover :
					if (group.HeaderAppearance.HoverAppearance.HasRightCorner()) 
					{
						return this.getRelativePath(group.HeaderAppearance.HoverAppearance.RightCornerImage);
					}
					else if (rp.DefaultGroupHeaderAppearance.HoverAppearance.HasRightCorner()) 
					{
						return this.getRelativePath(rp.DefaultGroupHeaderAppearance.HoverAppearance.RightCornerImage);
					}
					else 
					{
						return ResolveHeaderRightCornerImage(group, StyleType.Expanded);
					}
				case StyleType.Selected :
				case StyleType.Expanded :
					if (group.HeaderAppearance.ExpandedAppearance.HasRightCorner()) 
					{
						return this.getRelativePath(group.HeaderAppearance.ExpandedAppearance.RightCornerImage);
					}
					else
					{
						return getRelativePath(rp.DefaultGroupHeaderAppearance.ExpandedAppearance.RightCornerImage);
					}
				case StyleType.Collapsed :
					if (group.HeaderAppearance.CollapsedAppearance.HasRightCorner()) 
					{
						return this.getRelativePath(group.HeaderAppearance.CollapsedAppearance.RightCornerImage);
					}
					else if (rp.DefaultGroupHeaderAppearance.CollapsedAppearance.HasRightCorner())
					{
						return getRelativePath(rp.DefaultGroupHeaderAppearance.CollapsedAppearance.RightCornerImage);
					}
					else 
					{
						return ResolveHeaderRightCornerImage(group, StyleType.Expanded);
					}
				default :
					break;
			}
			
			return "";
		}

		internal string ResolveHeaderExpansionIndicator(Group group)
		{
			return  ResolveHeaderExpansionIndicator(group, (group.Expanded ? StyleType.Expanded : StyleType.Collapsed));
		}

		/// <summary>
		/// Same chain for the expansion indicator, with built-in images at the end. When the
		/// default expanded indicator is empty, the embedded up-arrow resource is returned. The
		/// collapsed state returns the embedded down-arrow when the test below holds, and otherwise
		/// falls back to the expanded result.
		/// </summary>
		internal string ResolveHeaderExpansionIndicator(Group group, StyleType type)
		{
			switch (type)
			{
				case StyleType.Hover :
					if (group.HeaderAppearance.HoverAppearance.HasExpansionIndicator()) 
					{
						return this.getRelativePath(group.HeaderAppearance.HoverAppearance.ExpansionIndicatorImage);
					}
					else if (rp.DefaultGroupHeaderAppearance.HoverAppearance.HasExpansionIndicator()) 
					{
						return this.getRelativePath(rp.DefaultGroupHeaderAppearance.HoverAppearance.ExpansionIndicatorImage);
					}
					else 
					{
						return ResolveHeaderExpansionIndicator(group, StyleType.Expanded);
					}
				case StyleType.Selected :
				case StyleType.Expanded :
					if (group.HeaderAppearance.ExpandedAppearance.HasExpansionIndicator()) 
					{
						return this.getRelativePath(group.HeaderAppearance.ExpandedAppearance.ExpansionIndicatorImage);
					}
					else
					{
						if (rp.DefaultGroupHeaderAppearance.ExpandedAppearance.ExpansionIndicatorImage == null
							|| rp.DefaultGroupHeaderAppearance.ExpandedAppearance.ExpansionIndicatorImage.Length == 0)
						{
							return GetWebResourceUrl("Infragistics.WebUI.UltraWebListbar.img.uparrows_white.gif");
						}

						return getRelativePath(rp.DefaultGroupHeaderAppearance.ExpandedAppearance.ExpansionIndicatorImage);
					}
				case StyleType.Collapsed :
					if (group.HeaderAppearance.CollapsedAppearance.HasExpansionIndicator()) 
					{
						return this.getRelativePath(group.HeaderAppearance.CollapsedAppearance.ExpansionIndicatorImage);
					}
					else if (rp.DefaultGroupHeaderAppearance.CollapsedAppearance.HasExpansionIndicator())
					{
						return getRelativePath(rp.DefaultGroupHeaderAppearance.CollapsedAppearance.ExpansionIndicatorImage);
					}
					else 
					{
						if (rp.DefaultGroupHeaderAppearance.CollapsedAppearance.ExpansionIndicatorImage == null
							|| rp.DefaultGroupHeaderAppearance.ExpandedAppearance.ExpansionIndicatorImage.Length == 0)
						{
							return GetWebResourceUrl("Infragistics.WebUI.UltraWebListbar.img.downarrows_white.gif");
						}

						return ResolveHeaderExpansionIndicator(group, StyleType.Expanded);
					}
				default :
					break;
			}
			
			return "";
		}

		/// <summary>
		/// The group's setting wins unless it is NotSet, in which case the control's ImageTextAlign
		/// applies.
		/// </summary>
		internal ImageTextAlign ResolveImageTextAlign(Group g)
		{
			if (g.ImageTextAlign != ImageTextAlign.NotSet)
			{
				return g.ImageTextAlign;
			}
			else 
			{
				return rp.UltraWebListbar.ImageTextAlign; // default
			}
		}

		/// <summary>
		/// Returns the style for an item state. With MergeStyles, it builds a new style that layers
		/// item, group and control values, with the most specific first. Hover, for instance,
		/// layers item hover, item default, group hover, group default, control hover, then control
		/// default. Without merging, the first style that reports itself set wins, ending at the
		/// control default. An unknown state gives null.
		/// </summary>
		internal Infragistics.WebUI.Shared.Style ResolveItemStyle(Group g, Item i, StyleType st)
		{
			switch (st)
			{
				// The Default state accepts a null group or item and then returns the control
				// default.
				case StyleType.Default :
					if (i != null && g != null)
					{
						if (rp.MergeStyles)
						{
							return MergeStyles(MergeStyles(i.DefaultStyle, g.DefaultItemStyle),rp.DefaultItemStyle);
						}
						else if (i.HasDefaultStyle())
						{
							return i.DefaultStyle;
						}
						else if (g.HasDefaultItemStyle())
						{
							return g.DefaultItemStyle;
						}
					}
					return rp.UltraWebListbar.DefaultItemStyle;
				case StyleType.Hover :
					if (i != null && g != null && rp.MergeStyles)
					{
						return MergeStyles(MergeStyles(MergeStyles(MergeStyles(MergeStyles(i.HoverStyle,i.DefaultStyle),g.DefaultItemHoverStyle),g.DefaultItemStyle),rp.DefaultItemHoverStyle),rp.DefaultItemStyle);
					}
					else if (i.HasHoverStyle())
					{
						return i.HoverStyle;
					}
					else if (g.HasDefaultItemHoverStyle())
					{
						return g.DefaultItemHoverStyle;
					}
					else return rp.UltraWebListbar.DefaultItemHoverStyle;
				case StyleType.Selected :
					if (i != null && g != null && rp.MergeStyles)
					{
						return MergeStyles(MergeStyles(MergeStyles(MergeStyles(MergeStyles(i.SelectedStyle,i.DefaultStyle),g.DefaultItemSelectedStyle),g.DefaultItemStyle),rp.DefaultItemSelectedStyle),rp.DefaultItemStyle);
					}
					else if (i.HasSelectedStyle())
					{
						return i.SelectedStyle;
					}
					else if (g.HasDefaultItemSelectedStyle())
					{
						return g.DefaultItemSelectedStyle;
					}
					else return rp.UltraWebListbar.DefaultItemSelectedStyle;
				
				default :
					break;
			}
			
			return null;
		}
    
		/// <summary>
		/// Merging happens only when the group has its own style. Otherwise the control's
		/// DefaultGroupStyle is returned as is.
		/// </summary>
		internal Infragistics.WebUI.Shared.Style ResolveGroupStyle(Group g)
		{
			if (g != null && g.HasGroupStyle())
			{
				if (rp.MergeStyles)
				{
					return MergeStyles(g.GroupStyle, rp.DefaultGroupStyle);
				}
				else
				{
					return g.GroupStyle;
				}
			}
			else 
			{
				return rp.UltraWebListbar.DefaultGroupStyle;
			}			
		}

		/// <summary>
		/// Button styles for Default, Hover and Selected. With MergeStyles the order is group
		/// state, group default, control state, then control default. Without merging, the group's
		/// set style is used, else the control default.
		/// </summary>
		internal Infragistics.WebUI.Shared.Style ResolveGroupButtonStyle(Group g, StyleType st)
		{
			switch (st)
			{
				case StyleType.Default :
					if (rp.MergeStyles)
					{
						return MergeStyles(g.ButtonStyle,rp.DefaultGroupButtonStyle);
					}
					else if (g != null && g.HasButtonStyle())
					{
						return g.ButtonStyle;
					}
					else
					{
						return rp.UltraWebListbar.DefaultGroupButtonStyle;
					}

				case StyleType.Hover :
					if (rp.MergeStyles)
					{
						return MergeStyles(MergeStyles(MergeStyles(g.ButtonHoverStyle,g.ButtonStyle),rp.DefaultGroupButtonHoverStyle),rp.DefaultGroupButtonStyle);
					}
					else if (g != null && g.HasButtonHoverStyle())
					{
						return g.ButtonHoverStyle;
					}
					else
					{
						return rp.UltraWebListbar.DefaultGroupButtonHoverStyle;
					}
				
				case StyleType.Selected :
					if (rp.MergeStyles)
					{
						return MergeStyles(MergeStyles(MergeStyles(g.ButtonSelectedStyle,g.ButtonStyle),rp.DefaultGroupButtonSelectedStyle),rp.DefaultGroupButtonStyle);
					}
					else if (g != null && g.HasButtonSelectedStyle())
					{
						return g.ButtonSelectedStyle;
					}
					else
					{
						return rp.UltraWebListbar.DefaultGroupButtonSelectedStyle;
					}
				
				default :
					break;
			}
			
			return null;
		}

		internal Infragistics.WebUI.Shared.Style ResolveGroupHeaderStyle(Group group)
		{
			return this.ResolveGroupHeaderStyle(group, group.Expanded ? StyleType.Expanded : StyleType.Collapsed);
		}

		/// <summary>
		/// When merging, Collapsed and Hover inherit from the Expanded appearance: the state first,
		/// then group expanded, then control state, then control expanded. Expanded merges only
		/// group expanded and control expanded. Without merging, the group's set style wins, else
		/// the control default.
		/// </summary>
		internal Infragistics.WebUI.Shared.Style ResolveGroupHeaderStyle(Group group, StyleType st)
		{
			switch (st)
			{
				case StyleType.Collapsed :
					if (rp.MergeStyles)
					{
						return MergeStyles(MergeStyles(MergeStyles(group.HeaderAppearance.CollapsedAppearance.Style, group.HeaderAppearance.ExpandedAppearance.Style),rp.DefaultGroupHeaderAppearance.CollapsedAppearance.Style),rp.DefaultGroupHeaderAppearance.ExpandedAppearance.Style);
					}
					else if (group != null && group.HeaderAppearance.CollapsedAppearance.HasStyle())
					{
						return group.HeaderAppearance.CollapsedAppearance.Style;
					}
					else
					{
						return this.rp.DefaultGroupHeaderAppearance.CollapsedAppearance.Style;
					}

				case StyleType.Hover :
					if (rp.MergeStyles)
					{
						return MergeStyles(MergeStyles(MergeStyles(group.HeaderAppearance.HoverAppearance.Style, group.HeaderAppearance.ExpandedAppearance.Style),rp.DefaultGroupHeaderAppearance.HoverAppearance.Style),rp.DefaultGroupHeaderAppearance.ExpandedAppearance.Style);
					}
					else if (group != null && group.HeaderAppearance.HoverAppearance.HasStyle())
					{
						return group.HeaderAppearance.HoverAppearance.Style;
					}
					else
					{
						return this.rp.DefaultGroupHeaderAppearance.HoverAppearance.Style;
					}
				
				case StyleType.Expanded :
					if (rp.MergeStyles)
					{
						return MergeStyles(group.HeaderAppearance.ExpandedAppearance.Style, rp.DefaultGroupHeaderAppearance.ExpandedAppearance.Style);
					}
					else if (group != null && group.HeaderAppearance.ExpandedAppearance.HasStyle())
					{
						return group.HeaderAppearance.ExpandedAppearance.Style;
					}
					else
					{
						return this.rp.DefaultGroupHeaderAppearance.ExpandedAppearance.Style;
					}
				
				default :
					break;
			}
			
			return null;
		}

		/// <summary>
		/// Builds a fresh Style, so neither input is changed. CopyFrom takes primary's values, and
		/// MergeWith then fills only what primary leaves unset from secondary. In nested calls the
		/// innermost first argument therefore has the highest priority.
		/// </summary>
		private Infragistics.WebUI.Shared.Style MergeStyles(Infragistics.WebUI.Shared.Style primary, Infragistics.WebUI.Shared.Style secondary)
		{
			Infragistics.WebUI.Shared.Style ret = new Infragistics.WebUI.Shared.Style();
			ret.CopyFrom(primary);
			ret.MergeWith(secondary);
			return ret;
		}

		protected string ResolveHeaderStyleClassName(Group group)
		{
			return this.ResolveHeaderStyleClassName(group, group.Expanded ? StyleType.Expanded : StyleType.Collapsed);
		}

		/// <summary>
		/// True only for a non-null style with a non-empty CssClass. Such a style is referred to by
		/// its own class, and no generated rule is written for it.
		/// </summary>
		protected  bool HasCssClass(System.Web.UI.WebControls.Style s)
		{
			return (s != null && s.CssClass != null && s.CssClass.Length > 0);
		}

		/// <summary>
		/// Names the CSS class for a group header state. The group's own CssClass wins. If the
		/// group has a style but no class, the generated name is prefix plus group index plus a
		/// suffix; control ID "my_bar", group 1, collapsed gives "mybar1clps". Otherwise the name
		/// is the control default's class or prefix plus "clpsGroup". Collapsed and Hover also
		/// count an Expanded style on the group, the same test writeCSS uses for these per-group
		/// rules.
		/// </summary>
		internal string ResolveHeaderStyleClassName(Group group, StyleType st)
		{
			int groupIndex = this.rp.Groups.index(group);
			string classPrefix = "";

			if (this.LBarID != null && this.LBarID.Length > 0)
			{
				classPrefix = this.LBarID.Replace("_", "");
			}

			switch (st)
			{
				case StyleType.Collapsed :
					if (group != null)
					{
						if ((group.HeaderAppearance.CollapsedAppearance.HasStyle() || group.HeaderAppearance.ExpandedAppearance.HasStyle()))
						{
							if (HasCssClass(group.HeaderAppearance.CollapsedAppearance.Style))
								return group.HeaderAppearance.CollapsedAppearance.Style.CssClass;
							else
								return classPrefix + groupIndex + "clps";
						}
					}

					if (HasCssClass(this.rp.UltraWebListbar.DefaultGroupHeaderAppearance.CollapsedAppearance.Style))
						return this.rp.UltraWebListbar.DefaultGroupHeaderAppearance.CollapsedAppearance.Style.CssClass;
					else
						return classPrefix + "clpsGroup";


				case StyleType.Hover :
					if (group != null)
					{
						if ((group.HeaderAppearance.HoverAppearance.HasStyle() || group.HeaderAppearance.ExpandedAppearance.HasStyle()))
						{
							if (HasCssClass(group.HeaderAppearance.HoverAppearance.Style))
								return group.HeaderAppearance.HoverAppearance.Style.CssClass;
							else
								return classPrefix + groupIndex + "hov";
						}
					}
					
					if (HasCssClass(this.rp.DefaultGroupHeaderAppearance.HoverAppearance.Style))
						return this.rp.DefaultGroupHeaderAppearance.HoverAppearance.Style.CssClass;
					else
						return classPrefix + "hovGroup";

				case StyleType.Expanded :
					if (group != null && group.HeaderAppearance.ExpandedAppearance.HasStyle())
					{
						if (HasCssClass(group.HeaderAppearance.ExpandedAppearance.Style))
							return group.HeaderAppearance.ExpandedAppearance.Style.CssClass;
						else
							return classPrefix + groupIndex + "xpnd";
					}

					if (HasCssClass(this.rp.DefaultGroupHeaderAppearance.ExpandedAppearance.Style))
						return this.rp.DefaultGroupHeaderAppearance.ExpandedAppearance.Style.CssClass;
					else
						return classPrefix + "xpndGroup";
				
				default :
					break;
			}
			
			return "";
		}

		/// <summary>
		/// Uses the group's CssClass when set. A group with a style but no class gets prefix plus
		/// index plus "grp", otherwise the name is the default CssClass or prefix plus "grp".
		/// writeCSS emits rules for both generated forms.
		/// </summary>
		protected string ResolveGroupStyleClassName(Group g)
		{
			string p = "";
			if (this.LBarID != null && this.LBarID.Length > 0)
			{
				p = this.LBarID.Replace("_", "");
			}

			if (g != null && g.HasGroupStyle())
			{
				if (HasCssClass(g.GroupStyle))
					return g.GroupStyle.CssClass;
				else
					return p + rp.Groups.index(g).ToString() + "grp";
			}
			else
			{
				if (HasCssClass(rp.DefaultGroupStyle))
					return rp.DefaultGroupStyle.CssClass;
				else
					return p + "grp";
			}
		}

		/// <summary>
		/// The group is read from rp.UltraWebListbar.Groups by index. Hover and Selected also give
		/// a per-group generated name when merging and the group has only a default button style,
		/// because the merged result then differs from the control default. For example, group 3
		/// hover gives prefix plus "3hov".
		/// </summary>
		internal string ResolveGroupButtonStyleClassName(int groupIndex, StyleType st)
		{
			string p = "";
			if (this.LBarID != null && this.LBarID.Length > 0)
			{
				p = this.LBarID.Replace("_", "");
			}

			Group g = rp.UltraWebListbar.Groups[groupIndex];

			switch(st)
			{
				case StyleType.Default :
					if (g != null && g.HasButtonStyle())
					{
						if (HasCssClass(g.ButtonStyle))
							return g.ButtonStyle.CssClass;
						else
							return p + groupIndex + "def";
					}
					else
					{
						if(HasCssClass(rp.UltraWebListbar.DefaultGroupButtonStyle))
							return rp.UltraWebListbar.DefaultGroupButtonStyle.CssClass;
						else
							return p + "defGroup";
					}
				case StyleType.Hover :
					if (g != null && (g.HasButtonHoverStyle() || (rp.MergeStyles && g.HasButtonStyle())) )
					{
						if (HasCssClass(g.ButtonHoverStyle))
							return g.ButtonHoverStyle.CssClass;
						else
							return p + groupIndex + "hov";
					}
					else
					{
						if (HasCssClass(rp.UltraWebListbar.DefaultGroupButtonHoverStyle))
							return rp.UltraWebListbar.DefaultGroupButtonHoverStyle.CssClass;
						else
							return p + "hovGroup";
					}
				
				case StyleType.Selected :
					if (g != null && (g.HasButtonSelectedStyle() || (rp.MergeStyles && g.HasButtonStyle())) )
					{
						if (HasCssClass(g.ButtonSelectedStyle))
							return g.ButtonSelectedStyle.CssClass;
						else
							return p + groupIndex + "sel";
					}
					else
					{
						if (HasCssClass(rp.UltraWebListbar.DefaultGroupButtonSelectedStyle))
							return rp.UltraWebListbar.DefaultGroupButtonSelectedStyle.CssClass;
						else
							return p + "selGroup";
					}
				default :
					break;
			}
		
			return "";
		}

		/// <summary>
		/// Three tiers: item, group, control. Item names include group and item index, such as
		/// prefix plus "2_0hov" for group 2, item 0. Group names look like prefix plus "2hovItem",
		/// and control names like prefix plus "hovItem". Under MergeStyles, a default style at a
		/// tier also gives that tier its own hover and selected names, since the merged style
		/// differs there.
		/// </summary>
		internal string ResolveItemStyleClassName(int groupIndex, int itemIndex, StyleType st)
		{
			string p = "";
			if (this.LBarID != null && this.LBarID.Length > 0)
			{
				p = this.LBarID.Replace("_", "");
			}

			Group g = rp.UltraWebListbar.Groups[groupIndex];
			Item item = null;
			if (g != null)
			{
				item = g.Items[itemIndex];
			}

			switch (st)
			{
				case StyleType.Default :
					if (item != null && item.HasDefaultStyle())
					{
						if (HasCssClass(item.DefaultStyle))
							return item.DefaultStyle.CssClass;
						else
							return p + groupIndex.ToString() + "_" + itemIndex.ToString() + "def";
					}
					else if (g != null && g.HasDefaultItemStyle())
					{
						if (HasCssClass(g.DefaultItemStyle))
							return g.DefaultItemStyle.CssClass;
						else
							return p + groupIndex.ToString() + "defItem";
					}
					else
					{
						if (HasCssClass(rp.DefaultItemStyle))
							return rp.DefaultItemStyle.CssClass;
						else
							return p + "defItem";
					}
				case StyleType.Hover :
					if (item != null && (item.HasHoverStyle() || (rp.MergeStyles && item.HasDefaultStyle())))
					{
						if (HasCssClass(item.HoverStyle))
							return item.HoverStyle.CssClass;
						else
							return p + groupIndex.ToString() + "_" + itemIndex.ToString() + "hov";
					}
					else if (g != null && (g.HasDefaultItemHoverStyle() || (rp.MergeStyles && g.HasDefaultItemStyle())))
					{
						if (HasCssClass(g.DefaultItemHoverStyle))
							return g.DefaultItemHoverStyle.CssClass;
						else
							return p + groupIndex.ToString() + "hovItem";
					}
					else
					{
						if (HasCssClass(rp.DefaultItemHoverStyle))
							return rp.DefaultItemHoverStyle.CssClass;
						else
							return p + "hovItem";
					}
				
				case StyleType.Selected :
					if (item != null && (item.HasSelectedStyle() || (rp.MergeStyles && item.HasDefaultStyle())) )
					{
						if (HasCssClass(item.SelectedStyle))
							return item.SelectedStyle.CssClass;
						else
							return p + groupIndex.ToString() + "_" + itemIndex.ToString() + "sel";
					}
					else if (g != null && (g.HasDefaultItemSelectedStyle() || (rp.MergeStyles && g.HasDefaultItemStyle())))
					{
						if (HasCssClass(g.DefaultItemSelectedStyle))
							return g.DefaultItemSelectedStyle.CssClass;
						else
							return p + groupIndex.ToString() + "selItem";
					}
					else
					{
						if (HasCssClass(rp.DefaultItemSelectedStyle))
							return rp.DefaultItemSelectedStyle.CssClass;
						else
							return p + "selItem";
					}
				
				default :
					break;
			}

			return "";
		}

		/// <summary>
		/// Entry point for a render pass. It returns without output when there are no groups.
		/// Otherwise it copies the postback flags, writes instance script (skipped at design time),
		/// decides IsIE, renders the groups, then writes post-render script. IsIE is set after
		/// RenderSpecificJavaScript, so that call sees the previous value.
		/// </summary>
		public override void VisitObjects(System.Web.UI.HtmlTextWriter output)
		{
			if (rp == null 
				|| rp.Groups == null 
				|| rp.Groups.Count <= 0) 
			{
				return;
			}

			postBackGroup	= rp.UltraWebListbar.PostBackGroup;
			postBackItem	= rp.UltraWebListbar.PostBackItem;

			if (!DesignMode)
			{
				RenderSpecificJavaScript();
			}

			// True when the control is null, at design time for the control or page, or when the
			// browser name contains "IE". Every other case renders the non-IE access key markup.
			this.IsIE		=	(rp.UltraWebListbar == null
				|| rp.UltraWebListbar.Site != null && rp.UltraWebListbar.Site.DesignMode
				|| rp.UltraWebListbar.Page != null && rp.UltraWebListbar.Page.Site != null && rp.UltraWebListbar.Page.Site.DesignMode
				|| (rp.UltraWebListbar.Page != null && rp.UltraWebListbar.Page.Request != null && rp.UltraWebListbar.Page.Request.Browser.Browser != null && rp.UltraWebListbar.Page.Request.Browser.Browser.IndexOf("IE") >= 0) 
				);

			RenderGroups();

			if (!DesignMode)
			{
				RenderPostJavaScript();
			}

		}

		/// <summary>
		/// Script hooks that subclasses implement. VisitObjects calls RenderSpecificJavaScript
		/// before the groups and RenderPostJavaScript after them.
		/// </summary>
		abstract public void RenderGeneralJavaScript(Page p);
		abstract public void RenderSpecificJavaScript();
		abstract public void RenderPostJavaScript();

		/// <summary>
		/// Underlines the first occurrence of the access key letter, only on IE and only for
		/// one-character keys. A key whose lowercase equals itself, such as a digit, leaves the
		/// text unchanged, and RenderItem passes keys uppercased. Text that already contains
		/// &lt;u&gt; is left alone. The scan skips characters inside &lt;...&gt; tags and &amp;...;
		/// entities. For example, "Save &amp;amp; Menu" with key "M" passes over the entity and
		/// gives "Save &amp;amp; &lt;u&gt;M&lt;/u&gt;enu".
		/// </summary>
		protected string FilterText(string txt, string key)
		{
			if (!IsIE || key.Length != 1) return txt;

			char keyLow = char.ToLower(key[0], CultureInfo.InvariantCulture);

			if (keyLow == key[0]) return txt;			// cannot find a match

			// find the letter
			string lowerP = txt.ToLower(CultureInfo.InvariantCulture);

			if (lowerP.IndexOf("<u>") >= 0) return txt;	// we already did a replacement

			bool stag = false, amp = false;

			int count = -1;
			char p;

			while ((++count) < lowerP.Length)
			{
				p = lowerP[count];

				if (stag)
				{
					if (p == '>') stag = false;
				}
				else if (amp)
				{
					if (p == ';') amp = false;
				}
				else if (p == '&') amp = true;
				else if (p == '<') stag = true;
				else if (p == keyLow) break;
			}

			//find an underlined lowerP value
			if (count >= lowerP.Length) return txt;

			// The matched character keeps its original case inside the <u> tag, and the rest of
			// the text is unchanged.
			return txt.Substring(0, count) + "<u>" + txt[count] 
				+ "</u>" + txt.Substring(count + 1);
		}

		/// <summary>
		/// Returns a src attribute for the item's image, or for its selected image when this is
		/// rp.SelectedItem and a selected image is set. Gives an empty string when no url exists,
		/// and the path goes through getRelativePath.
		/// </summary>
		internal protected virtual string writeItemImage(Item item)
		{
			string	srcAttribute = "";
			string	imageUrl;

			imageUrl = item.Image;

			if ((rp.SelectedItem == item)
				&& (item.SelectedImage != null && item.SelectedImage.Length > 0))
			{
				imageUrl = item.SelectedImage;
			}
			
			if (item != null && imageUrl != null && imageUrl.Length > 0)
			{
				srcAttribute = srcAttribute + "src=\"" + getRelativePath( imageUrl ) + "\"";
			}
			return srcAttribute;
		}

		/// <summary>
		/// A bare name such as "icon.gif" gets the control's image directory prepended. A url
		/// starting with ".", "/", "\" or "~" goes through Page.ResolveUrl, which turns
		/// "~/img/a.gif" into an application-rooted path. Null is treated as empty and takes the
		/// ResolveUrl branch.
		/// </summary>
		protected override string getRelativePath(string imageUrl) 
		{
			if (imageUrl == null)
			{
				imageUrl = string.Empty;
			}

			if (imageUrl.Length > 0 && !imageUrl.StartsWith(".")  && !imageUrl.StartsWith("/") && !imageUrl.StartsWith("\\") && !imageUrl.StartsWith("~"))
			{
				// add the directory
				return Infragistics.WebUI.Shared.Util.ClientScript.ResolveImageDirectory(rp.ImageDirectory, rp.UltraWebListbar) + imageUrl;
			}
			else 
			{
				return rp.serverListbar.Page.ResolveUrl(imageUrl);
			}
		}

		/// <summary>
		/// Builds CSS rules for each item in one group that needs a generated class. A default rule
		/// is written when the item has a style without a CssClass. Hover and selected rules are
		/// written when the item has that state style without a class, or when merging and its
		/// default style has no class. Rule bodies come from ResolveItemStyle, so merged values are
		/// what gets written.
		/// </summary>
		internal string writeItemStyles(int groupIndex)
		{
			StringBuilder strStyles	= new StringBuilder();

			for (int itm = 0; itm < rp.Groups[groupIndex].Items.Count; itm++)
			{
				Item item = rp.Groups[groupIndex].Items[itm];

				Infragistics.WebUI.Shared.Style style = ResolveItemStyle(rp.Groups[groupIndex], item, LbarRendererBase.StyleType.Default);
				string strName = ResolveItemStyleClassName(groupIndex, itm, LbarRendererBase.StyleType.Default);
				if (item.HasDefaultStyle())
				{
					if (!HasCssClass(item.DefaultStyle))
					{
						strStyles.Append("\r\n\t." + strName);
						strStyles.Append("{" + writeStyles(style, "")); 
						strStyles.Append("}\n");
					}
				}

				style = ResolveItemStyle(rp.Groups[groupIndex], item, LbarRendererBase.StyleType.Hover);
				strName = ResolveItemStyleClassName(groupIndex, itm, LbarRendererBase.StyleType.Hover);
				if ((item.HasHoverStyle() && !HasCssClass(item.HoverStyle)) || (rp.MergeStyles && item.HasDefaultStyle() && !HasCssClass(item.DefaultStyle)))
				{
					strStyles.Append("\r\n\t." + strName);
					strStyles.Append("{" + writeStyles(style, "")); 
					strStyles.Append("}");
				}

				style = ResolveItemStyle(rp.Groups[groupIndex], item, LbarRendererBase.StyleType.Selected);
				strName = ResolveItemStyleClassName(groupIndex, itm, LbarRendererBase.StyleType.Selected);
				if ((item.HasSelectedStyle() && !HasCssClass(item.SelectedStyle)) || (rp.MergeStyles && item.HasDefaultStyle() && !HasCssClass(item.DefaultStyle)))
				{
					strStyles.Append("\r\n\t." + strName);
					strStyles.Append("{" + writeStyles(style, "")); 
					strStyles.Append("}");
				}
			}

			return strStyles.ToString();
		}

		/// <summary>
		/// Builds one style element. It writes control-level item rules, then header rules for
		/// ExplorerBar or button rules otherwise. Next come per-group item, group, header or
		/// button, and per-item rules, then the default group rule, then grey disabled text for
		/// Netscape. It first tries to add the block to the page header. If that throws, for
		/// example when Page.Header is null, it registers the block as a script block keyed by
		/// ClientID plus "_STYLES".
		/// </summary>
		internal void writeCSS()
		{
			StringBuilder sb	= new StringBuilder();

			// write styles
			string p = "";

			if (LBarID != null && LBarID.Length > 0)
			{
				p = LBarID.Replace("_", "");
			}


			sb.Append("\r\n<style type=\"text/css\">");

			// Write out top level Item styles
			sb.Append("\r\n\t." + p + "defItem");
			sb.Append("{" + writeStyles(rp.serverListbar.DefaultItemStyle, ""));
			sb.Append("}");
			sb.Append("\r\n\t." + p + "selItem");
			if (rp.MergeStyles)
			{
				sb.Append("{" + writeStyles(MergeStyles(rp.DefaultItemSelectedStyle, rp.DefaultItemStyle), ""));
			}
			else
			{
				sb.Append("{" + writeStyles(rp.serverListbar.DefaultItemSelectedStyle, ""));
			}
			sb.Append("}");
			
			sb.Append("\r\n\t." + p + "hovItem");
			if (rp.MergeStyles)
			{
				sb.Append("{" + writeStyles(MergeStyles(rp.DefaultItemHoverStyle, rp.DefaultItemStyle), ""));
			}
			else
			{
				sb.Append("{" + writeStyles(rp.serverListbar.DefaultItemHoverStyle, ""));
			}
			sb.Append("}");
			
			// Write out top level Group Header / Button  styles
			if (rp.ViewType == ViewType.ExplorerBar)
			{
				sb.Append("\r\n\t." + p + "clpsGroup");
				if (rp.MergeStyles)
				{
					sb.Append("{" + writeStyles(MergeStyles(rp.DefaultGroupHeaderAppearance.CollapsedAppearance.Style, rp.DefaultGroupHeaderAppearance.ExpandedAppearance.Style), "") ); 
				}
				else
				{
					sb.Append("{" + writeStyles(rp.DefaultGroupHeaderAppearance.CollapsedAppearance.Style, "") ); 
				}
				sb.Append("}");
				
				sb.Append("\r\n\t." + p + "xpndGroup");
				sb.Append("{" + writeStyles(rp.DefaultGroupHeaderAppearance.ExpandedAppearance.Style, "") ); 
				sb.Append("}");
				
				sb.Append("\r\n\t." + p + "hovGroup");
				if (rp.MergeStyles)
				{
					sb.Append("{" + writeStyles(MergeStyles(rp.DefaultGroupHeaderAppearance.HoverAppearance.Style, rp.DefaultGroupHeaderAppearance.ExpandedAppearance.Style), "") ); 
				}
				else
				{
					sb.Append("{" + writeStyles(rp.DefaultGroupHeaderAppearance.HoverAppearance.Style, "") ); 
				}
				sb.Append("}");
			}
			else
			{
				sb.Append("\r\n\t." + p + "defGroup");
				sb.Append("{" + writeStyles(rp.serverListbar.DefaultGroupButtonStyle, "") );
				sb.Append("}");
				
				sb.Append("\r\n\t." + p + "selGroup");
				if (rp.MergeStyles)
				{
					sb.Append("{" + writeStyles(MergeStyles(rp.DefaultGroupButtonSelectedStyle, rp.DefaultGroupButtonStyle), "") ); 
				}
				else
				{
					sb.Append("{" + writeStyles(rp.serverListbar.DefaultGroupButtonSelectedStyle, "") ); 
				}
				sb.Append("}");
				
				sb.Append("\r\n\t." + p + "hovGroup");
				if (rp.MergeStyles)
				{
					sb.Append("{" + writeStyles(MergeStyles(rp.DefaultGroupButtonHoverStyle, rp.DefaultGroupButtonStyle), "") ); 
				}
				else
				{
					sb.Append("{" + writeStyles(rp.serverListbar.DefaultGroupButtonHoverStyle, "") ); 
				}
				sb.Append("}");
			}
			
			// Write out group specific stuff
			for (int groupIndex = 0; groupIndex < this.rp.Groups.Count; groupIndex++)
			{
				Group group = this.rp.Groups[groupIndex];
			
				// Item Default 
				Infragistics.WebUI.Shared.Style style = group.DefaultItemStyle;
				// A per-group default item rule is written only for a group style without its own
				// class. When merging, it is layered over the control default.
				if (group.HasDefaultItemStyle() && !HasCssClass(group.DefaultItemStyle))
				{
					sb.Append("\r\n\t." + p + groupIndex + "defItem");
					if (rp.MergeStyles)
					{
						sb.Append("{" + writeStyles(MergeStyles(style,rp.DefaultItemStyle),""));
					}
					else
					{
						sb.Append("{" + writeStyles(style, "")); 
					}
					sb.Append("}");
				}



				// Item hover
				style = group.DefaultItemHoverStyle;
				if ((group.HasDefaultItemHoverStyle() && !HasCssClass(group.DefaultItemHoverStyle)) || (rp.MergeStyles && group.HasDefaultItemStyle() && !HasCssClass(group.DefaultItemStyle)))
				{
					sb.Append("\r\n\t." + p + groupIndex + "hovItem");
					if (rp.MergeStyles)
					{
						// Layer order here is group hover, control hover, group default, then
						// control default.
						sb.Append("{" + writeStyles(MergeStyles(MergeStyles(MergeStyles(style,rp.DefaultItemHoverStyle),group.DefaultItemStyle),rp.DefaultItemStyle),""));
					}
					else
					{
						sb.Append("{" + writeStyles(style, "")); 
					}
					sb.Append("}");
				}

				// Item selected
				style = group.DefaultItemSelectedStyle;
				if ((group.HasDefaultItemSelectedStyle() && !HasCssClass(group.DefaultItemSelectedStyle)) || (rp.MergeStyles && group.HasDefaultItemStyle() && !HasCssClass(group.DefaultItemStyle)))
				{
					sb.Append("\r\n\t." + p + groupIndex + "selItem");
					if (rp.MergeStyles)
					{
						// Layer order here is group selected, control selected, group default,
						// then control default.
						sb.Append("{" + writeStyles(MergeStyles(MergeStyles(MergeStyles(style,rp.DefaultItemSelectedStyle),group.DefaultItemStyle), rp.DefaultItemStyle),""));
					}
					else
					{
						sb.Append("{" + writeStyles(style, "")); 
					}
					sb.Append("}");
				}

				// Group
				style = this.ResolveGroupStyle(group);
				this.ResolveGroupStyleClassName(group);
				if (group.HasGroupStyle())
				{
					// Written only when the group has its own style, under the prefix plus index
					// plus "grp" name that ResolveGroupStyleClassName generates.
					sb.Append("\r\n\t." + p + groupIndex + "grp");
					if (rp.MergeStyles)
					{
						sb.Append("{" + writeStyles(MergeStyles(style,rp.DefaultGroupStyle),""));
					}
					else
					{
						sb.Append("{" + writeStyles(style, "")); 
					}
					sb.Append("}");
				}
				
				// Group Header / Button
				if (rp.ViewType == ViewType.ExplorerBar)
				{
					//Group Header

					// Group Header Appearance Collapsed
					style = group.HeaderAppearance.CollapsedAppearance.Style;
					this.ResolveHeaderStyleClassName(group, StyleType.Collapsed);
					// Collapsed and hover header rules are emitted when the group has that state
					// style or an expanded style, but no class for the state. When merging, they
					// use ResolveGroupHeaderStyle, so the expanded values are inherited.
					if ((group.HeaderAppearance.CollapsedAppearance.HasStyle() || group.HeaderAppearance.ExpandedAppearance.HasStyle()))
					{
						if (!HasCssClass(group.HeaderAppearance.CollapsedAppearance.Style))
						{
							sb.Append("\r\n\t." + p + groupIndex + "clps");
							if (rp.MergeStyles)
							{
								sb.Append("{" + writeStyles(this.ResolveGroupHeaderStyle(group, StyleType.Collapsed), "") ); 
							}
							else
							{
								sb.Append("{" + writeStyles(style, "") ); 
							}
							sb.Append("}");
						}
					}
					
					// Group Header Appearance Hover
					style = group.HeaderAppearance.HoverAppearance.Style;
					this.ResolveHeaderStyleClassName(group, StyleType.Hover);
					if ((group.HeaderAppearance.HoverAppearance.HasStyle() || group.HeaderAppearance.ExpandedAppearance.HasStyle()))
					{
						if (!HasCssClass(group.HeaderAppearance.HoverAppearance.Style))
						{
							sb.Append("\r\n\t." + p + groupIndex + "hov");
							if (rp.MergeStyles)
							{
								sb.Append("{" + writeStyles(this.ResolveGroupHeaderStyle(group, StyleType.Hover), "") ); 
							}
							else
							{
								sb.Append("{" + writeStyles(style, "") ); 
							}
							sb.Append("}");
						}
					}
					
					// Group Header Appearance Expanded
					style = rp.Groups[groupIndex].HeaderAppearance.ExpandedAppearance.Style;
					this.ResolveHeaderStyleClassName(group, StyleType.Expanded);
					if (group.HeaderAppearance.ExpandedAppearance.HasStyle() && !HasCssClass(group.HeaderAppearance.ExpandedAppearance.Style))
					{
						sb.Append("\r\n\t." + p + groupIndex + "xpnd");
						if (rp.MergeStyles)
						{
							sb.Append("{" + writeStyles(this.ResolveGroupHeaderStyle(group, StyleType.Expanded), "") ); 
						}
						else
						{
							sb.Append("{" + writeStyles(style, "") ); 
						}
						sb.Append("}");
					}
				}
				else
				{
					// Group Button

					// Group Button Selected
					style = group.ButtonSelectedStyle;
					this.ResolveGroupButtonStyleClassName(groupIndex, StyleType.Selected);
					// Selected and hover button rules are emitted when the group has either that
					// state style or a default button style, and no class of its own for the
					// state.
					if (group.HasButtonSelectedStyle() || group.HasButtonStyle())
					{
						if (!HasCssClass(group.ButtonSelectedStyle))
						{
							sb.Append("\r\n\t." + p + groupIndex + "sel");
							if (rp.MergeStyles)
							{
								sb.Append("{" + writeStyles(this.ResolveGroupButtonStyle(group, StyleType.Selected), "") ); 
							}
							else
							{
								sb.Append("{" + writeStyles(style, "") ); 
							}
							sb.Append("}");
						}
					}
					
					// Group Button Hover
					style = group.ButtonHoverStyle;
					this.ResolveGroupButtonStyleClassName(groupIndex, StyleType.Hover);
					if (group.HasButtonHoverStyle() || group.HasButtonStyle())
					{
						if (!HasCssClass(group.ButtonHoverStyle))
						{
							sb.Append("\r\n\t." + p + groupIndex + "hov");
							if (rp.MergeStyles)
							{
								sb.Append("{" + writeStyles(this.ResolveGroupButtonStyle(group, StyleType.Hover), "") ); 
							}
							else
							{
								sb.Append("{" + writeStyles(style, "") ); 
							}
							sb.Append("}");
						}
					}
					
					// Group Button Default
					style = group.ButtonStyle;
					this.ResolveGroupButtonStyleClassName(groupIndex, StyleType.Default);
					if (group.HasButtonStyle() && !HasCssClass(group.ButtonStyle))
					{
						sb.Append("\r\n\t." + p + groupIndex + "def");
						if (rp.MergeStyles)
						{
							sb.Append("{" + writeStyles(this.ResolveGroupButtonStyle(group, StyleType.Default), "") ); 
						}
						else
						{
							sb.Append("{" + writeStyles(style, "") ); 
						}
						sb.Append("}");
					}
				}
				// The group's per-item rules follow its group-level rules inside the same style
				// block.
				sb.Append(	this.writeItemStyles(groupIndex) );
			}

			// The control-level group rule is always written, even with no default group style
			// set.
			sb.Append("\r\n\t." + p + "grp");
			sb.Append("{" + writeStyles(rp.DefaultGroupStyle, "") + "}");

			if (rp.Browser == "Netscape" )
			{   
				sb.Append("\r\n\t div[disabled] { COLOR: silver; }");
				sb.Append("\r\n\t table[disabled] td { COLOR: silver; }");
			}
            
			
			sb.Append("\r\n</style>\r\n");
            
			// Adding to Page.Header needs a server-side head element. The catch handles the case
			// where that fails.
			try
			{
				rp.UltraWebListbar.Page.Header.Controls.Add(new LiteralControl(sb.ToString()));				
			}
			catch 
			{
				rp.UltraWebListbar.Page.RegisterClientScriptBlock(rp.UltraWebListbar.ClientID + "_STYLES",sb.ToString());
			}
		}
  
		//This function will return base folder path of the JavaScriptFileName property
		protected string JavaScriptDirectory
		{
			// Returns everything up to and including the last "/" of the configured script path,
			// so "/js/ig_weblistbar2_2.js" gives "/js/". An unset path gives an empty string, and
			// so does a path without any "/". Unlike FixRelativePath, backslashes are not
			// converted.
			get
			{
				string sJavaScriptFileName = rp.JavaScriptFileName;

				if( sJavaScriptFileName == null || sJavaScriptFileName.Length <= 0 )
				{
					return string.Empty;
				}

				int nIndex = sJavaScriptFileName.LastIndexOf( "/" );

				return sJavaScriptFileName.Substring( 0, nIndex + 1 );
			}
		}              
	}
}
