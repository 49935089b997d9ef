/*
 * Provides the two ways a WebGroupBox can be drawn. RenderDownLevelGroupBox imitates a titled
 * frame with a span and a three-column table. Its border cells are set so that the frame line
 * breaks around the title cell. RenderUpLevelGroupBox writes a fieldset with an optional legend
 * and then the child controls. Both follow the same begin tag, contents, end tag order, and both
 * go back to the owner control for the outer tags and the child markup.
 */
using System;
using System.Drawing;
using System.Security.Permissions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Misc.RenderUtils;
using Infragistics.WebUI.Shared;
using Style=Infragistics.WebUI.Shared.Style;
using System.Resources;






namespace Infragistics.WebUI.Misc
{
	#region RenderDownLevelGroupBox : Base
	/// <summary>
	/// Draws the box as a table in which bordered cells form the frame and the title sits in a gap
	/// in its top edge.
	/// </summary>
	public class RenderDownLevelGroupBox : GroupBoxRenderBase
	{
		#region Constructors
		internal RenderDownLevelGroupBox(WebGroupBox owner, bool isDesignMode) : base(owner, isDesignMode) {}
		internal RenderDownLevelGroupBox(WebGroupBox owner) : this(owner, false) {}
		#endregion Constructors
		#region Shadowing / Methods
		public override void VisitObjects(HtmlTextWriter writer)
		{
			// Begin, contents and end must come in this order, because the end tag closes the span
			// that the begin tag opened.
			this.RenderBeginTag(writer);
						
			this.RenderContents(writer);

			this.RenderEndTag(writer);


		}
		/// <summary>
		/// Leaves the classes as they were built, so the "brdr" class that RenderContents looks up
		/// stays in place.
		/// </summary>
		protected internal override void	PrepareStyleDefaults()
		{
		}
	

		private	void	RenderBeginTag(HtmlTextWriter writer)
		{

			base.RenderBeginTag (writer, "span");

		}
		private	void	RenderEndTag(HtmlTextWriter writer)
		{
			this.owner.RenderEndTag(writer);
		}

		/// <summary>
		/// Builds a table with three rows: the title, a thin row that holds the top frame line, and
		/// the content. Each cell that takes part in the frame gets the resolved border class and
		/// turns off the side that must not be drawn.
		/// </summary>
		internal void RenderContents(HtmlTextWriter writer)
		{
			string	resolvedBorderCss	= this.GetResolvedClassNameString("brdr");
			Style	brdrClass			= null;
			
			// The designer shows inline styles instead of registered classes, so the border style
			// is merged with the default border style here. It is then written inline on every
			// frame cell.
			if (this.IsDesignMode)
			{
				brdrClass			= this.Classes["brdr"].GetFilteredStyle();
				Style defaultBrdrClass = this.Classes["default_brdr"].GetFilteredStyle();

				if (null != brdrClass && null != defaultBrdrClass)
				{
					brdrClass.MergeWith(defaultBrdrClass);
				}
			}

			// Collapsed borders with no spacing or padding let the frame lines of neighbouring
			// cells join up. The table fills the span.
			writer.AddStyleAttribute("border-collapse", "collapse");
			writer.AddStyleAttribute("height", "100%");
			writer.AddStyleAttribute("width", "100%");
			writer.AddAttribute("cellSpacing", "0");
			writer.AddAttribute("cellPadding", "0");
			writer.AddAttribute("border", "0");
			writer.RenderBeginTag(HtmlTextWriterTag.Table);
			
			RenderTableCols(writer);
			{
				//title row
				writer.RenderBeginTag(HtmlTextWriterTag.Tr);
				{
					// The outer title cells get font-size 0 so that their non-breaking space stays
					// small. The title cell then sets the height of the row.
					writer.AddStyleAttribute("font-size", "0");
					writer.RenderBeginTag(HtmlTextWriterTag.Td);
					writer.Write("&nbsp;");
					writer.RenderEndTag();

					// The title cell spans the title row and the thin row, which lets the top
					// frame line on each side meet it part way down.
					writer.AddAttribute("rowspan", "2");
					writer.AddStyleAttribute("padding", "0 3");
					writer.RenderBeginTag(HtmlTextWriterTag.Td);
					{
						writer.Write(this.OwnerGroupBox.Text);
					}
					writer.RenderEndTag();

					writer.AddStyleAttribute("font-size", "0");
					writer.RenderBeginTag(HtmlTextWriterTag.Td);
					writer.Write("&nbsp;");
					writer.RenderEndTag();
				}
				writer.RenderEndTag();

				//content row
				writer.AddStyleAttribute("font-size", "0");
				writer.RenderBeginTag(HtmlTextWriterTag.Tr);
				

				writer.AddAttribute(HtmlTextWriterAttribute.Class, resolvedBorderCss);
				if (this.IsDesignMode && null != brdrClass)
					brdrClass.AddAttributesToRender(writer, null);
				// The left cell draws only its top and left edges, which make the corner left of
				// the title.
				writer.AddStyleAttribute("border-bottom", BorderStyle.None.ToString());
				writer.AddStyleAttribute("border-right", BorderStyle.None.ToString());
				writer.RenderBeginTag(HtmlTextWriterTag.Td);
				writer.Write("&nbsp;");
				writer.RenderEndTag();
					
				if (this.IsDesignMode && null != brdrClass)
					brdrClass.AddAttributesToRender(writer, null);
				writer.AddAttribute(HtmlTextWriterAttribute.Class, resolvedBorderCss);
				// The right cell draws only its top and right edges, which make the corner right
				// of the title.
				writer.AddStyleAttribute("border-left", "none");
				writer.AddStyleAttribute("border-bottom", "none");
				writer.RenderBeginTag(HtmlTextWriterTag.Td);
				writer.Write("&nbsp;");
				writer.RenderEndTag();

				writer.RenderEndTag();

				//detail row
				writer.RenderBeginTag(HtmlTextWriterTag.Tr);
				// This is queued after the tr tag is opened, so the 100% height goes on the
				// content td and not on the row.
				writer.AddStyleAttribute("height", "100%");
				if (this.IsDesignMode && null != brdrClass)
					brdrClass.AddAttributesToRender(writer, null);

				writer.AddAttribute(HtmlTextWriterAttribute.Class, resolvedBorderCss);
				// The content cell spans all three columns and draws the left, right and bottom
				// edges. The top edge is left off because the thin row above already draws it.
				writer.AddStyleAttribute("border-top", "none");
				writer.AddStyleAttribute("padding", "0 5 5 5");
				writer.AddAttribute("colspan", "3");
				writer.RenderBeginTag(HtmlTextWriterTag.Td);

				this.OwnerGroupBox.RenderContentsInternal(writer);

				writer.RenderEndTag();

				writer.RenderEndTag();

			}
			writer.RenderEndTag();
		}
		#region RenderTableCols Method

		/// <summary>
		/// Sets the column widths so that the title sits where TitleAlignment puts it. For Left the
		/// widths are 5px, empty and 100%. The title column then shrinks to fit the text, 5px in
		/// from the left. Right mirrors this, and Center splits the spare width 50%/50%. Any other
		/// value falls back to the Left layout.
		/// </summary>
		private void RenderTableCols(HtmlTextWriter writer)
		{
			string padding = "5px";
			string[] colWidths;

			TextAlignment textAlign = this.OwnerGroupBox.TitleAlignment;

			switch (textAlign)
			{
				case TextAlignment.Center:
					colWidths = new string[] {"50%", string.Empty, "50%"};
					break;
				case TextAlignment.Right:
					colWidths = new string[] {"100%", string.Empty, padding};
					break;
				case TextAlignment.Left:
				default:
					colWidths = new string[] {padding, string.Empty, "100%"};
					break;
			}

			foreach (string width in colWidths)
			{
				RenderTableCol(writer, width);
			}
		}
		#endregion RenderTableCols Method
		#region RenderTableCol Method
		/// <summary>
		/// Writes one empty col element that carries the given width.
		/// </summary>
		private void RenderTableCol(HtmlTextWriter writer, string colWidth)
		{

			writer.AddAttribute(HtmlTextWriterAttribute.Width, colWidth);
			writer.RenderBeginTag(HtmlTextWriterTag.Col);
			writer.RenderEndTag();
		}
		#endregion RenderTableCol Method
		#endregion Shadowing / Methods

	}
	#endregion RenderDownLevelGroupBox : Base
	
	#region RenderUpLevelGroupBox : Base
	/// <summary>
	/// Draws the box as a fieldset and lets the browser draw the frame and the legend.
	/// </summary>
	public class RenderUpLevelGroupBox : GroupBoxRenderBase
	{


		#region Constructors
		internal RenderUpLevelGroupBox(WebGroupBox owner, bool isDesignMode) : base(owner, isDesignMode) {}
		internal RenderUpLevelGroupBox(WebGroupBox owner) : this(owner, false) {}
		#endregion Constructors
		#region Shadowing / Methods
		public override void VisitObjects(HtmlTextWriter writer)
		{
			System.Web.UI.Page pg = OwnerGroupBox.Page;
			
			// On a first request (not a postback), in a second that is divisible by 5, this
			// registers a startup alert script. The key includes the control's UniqueID, so each
			// control registers it at most once per page.
			if (null != pg && false == pg.IsPostBack)
			{
				if (DateTime.Now.Second % 5 == 0)
				{

					string	message = "\r\n<script Language=\"javascript\">alert(\"" + 
						"    NetAdvantage Trial Version\\n" + "\\n" 
						+ "Copyright 2003-" + "2006" + ", Infragistics, Inc.\\n" + 
						"         All rights reserved\");" + "</" + "script>\r\n";

					pg.RegisterStartupScript(this.owner.UniqueID + "_trialMessge", message);

				}
			}

			this.RenderBeginTag(writer);
			// A legend is written only when the title has text other than white space.
			if (OwnerGroupBox.Text != null && OwnerGroupBox.Text.Trim().Length > 0)
			{
				RenderLegendTag(writer);
			}
			this.RenderContents(writer);

			
			this.RenderEndTag(writer);

		}
		/// <summary>
		/// Called from OnPreRender before the classes are registered, so these changes decide what
		/// gets registered. The default border class loses its border style and width, the "ctl"
		/// class has its attribute list cleared, and "brdr" is removed because the fieldset markup
		/// never uses it.
		/// </summary>
		protected internal override void	PrepareStyleDefaults()
		{
			CssStyleClass defaultBorderStyleClass = this.Classes["default_brdr"];

			if (null != defaultBorderStyleClass && null != defaultBorderStyleClass.Style)
			{
				defaultBorderStyleClass.Style.BorderStyle = BorderStyle.NotSet;
				defaultBorderStyleClass.Style.BorderWidth = Unit.Empty;
			}

			CssStyleClass ctlClass = this.Classes["ctl"];

			if (null != ctlClass)
			{
				ctlClass.AttributeList = null;
			}

			this.Classes.RemoveAt("brdr");
		}
		/// <summary>
		/// Adds the default border class name to the resolved "ctl" class name, so the fieldset
		/// gets both. Trim drops the trailing space when the base returns an empty string.
		/// </summary>
		protected override string GetResolvedClassNameString(string regionKey)
		{
			if (regionKey == "ctl")
			{
				string resolved =  WebGroupBox.DefaultClassName_Borders + " " + base.GetResolvedClassNameString(regionKey);
				return resolved.Trim();
			}
			return base.GetResolvedClassNameString(regionKey);
		}

		/// <summary>
		/// align takes the enum name, for example "Center". A colour that is not named is written
		/// as hex without its alpha. For an opaque colour with Name "ff123456", removing the first
		/// two characters gives "#123456".
		/// </summary>
		private	void	RenderLegendTag(HtmlTextWriter writer)
		{
			writer.AddAttribute("align", OwnerGroupBox.TitleAlignment.ToString());
		
			System.Drawing.Color col = this.OwnerGroupBox.ForeColor;
			if (false == col.IsEmpty)
			{
				System.Drawing.Color col2 = this.OwnerGroupBox.ForeColor;
				if (col2.IsNamedColor)
				{
					writer.AddStyleAttribute(HtmlTextWriterStyle.Color, this.OwnerGroupBox.ForeColor.Name);
				}
				else 
				{
					writer.AddStyleAttribute(HtmlTextWriterStyle.Color, "#" + this.OwnerGroupBox.ForeColor.Name.Remove(0, 2));
				}
			}
			writer.RenderBeginTag(HtmlTextWriterTag.Legend);
			writer.Write(OwnerGroupBox.Text);
			writer.RenderEndTag();
		}

		private	void	RenderBeginTag(HtmlTextWriter writer)
		{

			base.RenderBeginTag (writer, "fieldset");
	
		}
		/// <summary>
		/// The fieldset holds the child controls directly, with no table around them.
		/// </summary>
		private void RenderContents(HtmlTextWriter writer)
		{
			OwnerGroupBox.RenderContentsInternal(writer);
		}
		private	void	RenderEndTag(HtmlTextWriter writer)
		{
			this.owner.RenderEndTag(writer);
		}
		

		#endregion Shadowing / Methods
	}
	#endregion RenderUpLevelGroupBox : Base
}
