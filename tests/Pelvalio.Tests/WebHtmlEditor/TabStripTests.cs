/*
 * Renders a WebHtmlEditor to a string and checks its Design/HTML tab strip markup: cell ids built
 * from the editor id, one ChangeView click script per tab, highlight styles on the design tab
 * only, and the image and caption in each cell. Cell isolates one opening td tag, so style
 * assertions look at a single tab. The tests cover default styles, UseDefaultStyles.None with
 * custom settings, and disabled, design-time and hidden strips.
 */
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.WebHtmlEditor;
using Xunit;
using Editor = Infragistics.WebUI.WebHtmlEditor.WebHtmlEditor;

namespace Pelvalio.Tests.WebHtmlEditor
{
	/// <summary>The editor's Design/HTML tab strip as the editor renders it.</summary>
	public class TabStripTests
	{
		private static string Render(Control control)
		{
			StringWriter text = new StringWriter();
			control.RenderControl(new HtmlTextWriter(text));
			return text.ToString();
		}

		/// <summary>The opening tag of the cell with the given id.</summary>
		private static string Cell(string html, string id)
		{
			// The pattern needs a space before id and stops at the first ">", so it matches one
			// opening tag. If nothing matches it returns an empty string, and the Contains checks
			// that follow then fail.
			return Regex.Match(html, "<td[^>]* id=\"" + id + "\"[^>]*>").Value;
		}

		[Fact]
		public void The_design_tab_is_highlighted_and_the_html_tab_is_not()
		{
			Editor editor = new Editor { ID = "ed1", ImageDirectory = "/img/" };
			string html = Render(editor);
			Assert.StartsWith("<div id=\"ed1\">", html);
			Assert.Contains("id=\"ed1_ts\"", html);
			Assert.Contains("width:100%;", html);
			Assert.Contains("<td style=\"background-image:url(/img/backimagerow.gif);\">", html);

			string design = Cell(html, "ed1_ts_d");
			// &#39; is the HTML-encoded apostrophe. The boolean argument is false for the design
			// tab and true for the HTML tab.
			Assert.Contains("onclick=\"iged_act(&#39;ChangeView&#39;,false)\"", design);
			Assert.Contains("cursor:pointer;", design);
			Assert.Contains("background-color:white;border-color:#316AC5;border-style:Solid;", design);
			Assert.Contains("font-size:10pt;font-family:Verdana;", design);
			Assert.Contains("<img src=\"/img/design.gif\" />&nbsp;Design&nbsp;</td>", html);

			string source = Cell(html, "ed1_ts_h");
			// One click handler on each tab.
			Assert.Single(Regex.Matches(source, "onclick="));
			Assert.Contains("onclick=\"iged_act(&#39;ChangeView&#39;,true)\"", source);
			Assert.DoesNotContain("background-color", source);
			Assert.DoesNotContain("border-color", source);
			Assert.Contains("<img src=\"/img/html.gif\" />&nbsp;HTML&nbsp;</td>", html);
			Assert.Equal("Visible", editor.TabStrip.ToString());
		}

		[Fact]
		public void Without_default_styles_only_the_set_highlight_and_captions_show()
		{
			Editor editor = new Editor { ID = "ed1", UseDefaultStyles = UseDefaultStyles.None };
			editor.Font.Name = "Arial";
			HtmlBoxTabStrip strip = editor.TabStrip;
			strip.DesignText = "Edit";
			strip.HtmlText = "Source";
			// With the design image name empty, the design cell's opening tag is followed directly
			// by its caption (341).
			strip.DesignImageName = "";
			strip.HighlightForeColor = Color.Red;
			strip.HighlightBorderStyle = BorderStyle.Dashed;
			string html = Render(editor);

			Assert.DoesNotContain("background-image", html);
			string design = Cell(html, "ed1_ts_d");
			Assert.DoesNotContain("background-color", design);
			Assert.DoesNotContain("border-color", design);
			Assert.Contains("font-family:Arial;color:Red;border-style:Dashed;", design);
			Assert.Contains(design + "&nbsp;Edit&nbsp;</td>", html);
			// No ImageDirectory is set here, so the HTML tab's image comes from the default image
			// path.
			Assert.Contains("/ig_common/images/html.gif\" />&nbsp;Source&nbsp;</td>", html);
			// The highlight colours are kept in the strip's view state, not rendered on the strip itself.
			Assert.Equal(Color.Red, strip.HighlightForeColor);
			Assert.DoesNotContain("color:Red", Regex.Match(html, "<table[^>]*>").Value);

			// The app-relative "~/" path renders as "/row.gif" with no page attached.
			strip.BackgroundImage = "~/row.gif";
			Assert.Contains("background-image:url(/row.gif)", Render(editor));
		}

		[Fact]
		public void A_disabled_or_designed_editor_writes_no_click_script_and_a_hidden_strip_nothing()
		{
			// In a disabled editor both tabs lose their click script and pointer cursor, and
			// Section508Compliant gives each image an alt text equal to its caption.
			Editor editor = new Editor { ID = "ed1", Enabled = false, Section508Compliant = true };
			string html = Render(editor);
			Assert.DoesNotContain("onclick", html);
			Assert.DoesNotContain("cursor", html);
			Assert.Contains("design.gif\" alt=\"Design\" />", html);
			Assert.Contains("html.gif\" alt=\"HTML\" />", html);

			// With a design-time site the click script is dropped but the pointer cursor stays.
			editor = new Editor { ID = "ed1", Site = Infragistics.WebUI.Shared.SiteSurrogate.Instance };
			html = Render(editor);
			Assert.DoesNotContain("onclick", html);
			Assert.Contains("cursor:pointer", Cell(html, "ed1_ts_h"));

			editor.TabStripDisplay = false;
			Assert.Equal("Hidden", editor.TabStrip.ToString());
			Assert.DoesNotContain("<table", Render(editor));
		}
	}
}
