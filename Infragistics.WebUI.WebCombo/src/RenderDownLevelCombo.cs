/*
 * Renders the combo for browsers without DHTML support as a plain select element with one option
 * per grid row and no script. Each option takes its value from the cell at DataValueField and its
 * text from the cell at DataTextField, and the option whose position equals SelectedIndex is
 * marked selected. The combo's attributes are copied onto the select tag.
 */
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.Design;

using UltraWebGrid = Infragistics.WebUI.UltraWebGrid;
using System.Resources;
using System.Web;
using System.Text;
using System.Web.Caching;
using Infragistics.WebUI.Shared;
using Infragistics.Shared;
using System.Xml.Serialization;


namespace Infragistics.WebUI.WebCombo
{
    /// <summary>
    /// Renders output for browsers that are not DHTML compatible
    /// </summary>
    internal class RenderDownLevelCombo : ComboRendererBase
    {
        public RenderDownLevelCombo(RenderProps rp) : base(rp) { }

        public override string RenderGeneralJavaScript()
        {
            return string.Empty;
        }

        public override string RenderSpecificJavaScript()
        {
            return "";
        }

        public override void Render(HtmlTextWriter output)
        {
            base.Render(output);
            w("<select name='" + rp.Name + "' id='" + rp.Name + "'");
             if (!rp.combo.Enabled) 
                w(" disabled='true'");
    	    if (rp.combo.Attributes != null) {
    		    foreach (string key in rp.combo.Attributes.Keys) 
    			    w(" " + key + "=\"" + rp.combo.Attributes[key]+"\"");
    	    }
    	    w( ">\r\n" );

			{
				// j counts rows in enumeration order so it can be compared with SelectedIndex.
				int j=0;
                foreach (UltraWebGrid.UltraGridRow row in rp.grid.Rows) {
					w("<option ");
					UltraWebGrid.UltraGridCell cell = null;
					if (rp.combo.SelectedIndex==j) 
						w(" selected=\"selected\" ");
					if (rp.combo.DataValueField != null)
						cell = row.Cells.FromKey(rp.combo.DataValueField);
                    if (cell != null)
						w(" value=\""+HttpUtility.HtmlEncode(cell.Text)+"\"");
					w(">");
					// When DataTextField is null, cell still holds the value cell, so the option
					// text repeats the value; when both fields are null the option is empty.
					if (rp.combo.DataTextField != null)
						cell = row.Cells.FromKey(rp.combo.DataTextField);
                    if (cell != null)
						w(HttpUtility.HtmlEncode(cell.Text));
					w("</option>\r\n");
					j++;
				}
				w("</select>\r\n");
			}
        }
    }
}
