/*
 * Renders the combo for DHTML browsers as an outer div that holds a text input and a drop-button
 * image. Except at design time without the design-time dropdown, a container div follows with the
 * bound grid rendered inside it, then a script that calls igcmbo_initCombo with a properties array
 * and a client-events array. Render first matches the grid's active and selected row to the
 * combo's selection and sizes the grid, then writes markup through w. renderInitialization either
 * writes the init script inline during a callback or registers it as a startup script. IsXP reads
 * the user agent to choose between the two drop-image pairs.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.Design;
using System.Globalization;

using UltraWebGrid = Infragistics.WebUI.UltraWebGrid;
using System.Resources;
using System.Web;
using System.Text;
using System.Web.Caching;
using Infragistics.WebUI.Shared;
using Infragistics.Shared;
using System.Data;
using System.Xml.Serialization;


namespace Infragistics.WebUI.WebCombo
{
	/// <summary>
	/// Renders output for browsers that support DHTML
	/// </summary>
	internal class RenderDHTMLCombo : ComboRendererBase
	{
		/// <summary>
		/// In compact rendering newLine and inchar are emptied, so text built from them has no line
		/// breaks or indent characters.
		/// </summary>
		internal RenderDHTMLCombo(RenderProps props) 
            :base(props)
		{
            if (rp.CompactRendering) {
                newLine = "";
                inchar = "";
            }
		}

		/// <summary>
		/// Emits a script tag that loads rp.JavaScriptFileName; a space and newLine come before it.
		/// </summary>
		public override string RenderGeneralJavaScript()
		{
			StringBuilder output = new StringBuilder();
			output.Append(" ");
			output.Append(newLine);

			output.Append("<script type=\"text/javascript\" src=\"");
			output.Append(rp.JavaScriptFileName + "\"></script>" + newLine);
            return output.ToString();
		}
		
		public override string RenderSpecificJavaScript()
		{
            if (rp.combo.IsDesign)
                return string.Empty;
			return string.Empty;
		}


        /// <summary>
        /// Only Color.Empty counts as unset, so a color built from ARGB zero still counts as set.
        /// </summary>
        private bool hasColor(Color c) {
            return !c.IsEmpty;
        }

		/// <summary>
		/// Builds a JavaScript array literal that is passed by position to igcmbo_initCombo, so the
		/// order of its elements must not change. Returns an empty string at design time.
		/// </summary>
		protected string RenderComboProps()
		{
            if (rp.combo.IsDesign)
                return string.Empty;
			StringBuilder output = new StringBuilder(300);
			output.Append("[");

			output.Append("'" + rp.combo.UniqueID + "',");
			output.Append("'" + rp.Name + "',");
			// Uses the same XP or classic image pair that Render writes as the img src.
			output.Append("'" + (IsXP() ? rp.DropImageXP1Resolved : rp.DropImage1Resolved) + "',");
			output.Append("'" + (IsXP() ? rp.DropImageXP2Resolved : rp.DropImage2Resolved) + "',");

			output.Append("\"" + rp.ExpandEffects.Duration.ToString() + "\",");
			output.Append("\"" + rp.ExpandEffects.Opacity.ToString() + "\",");
			output.Append("\"" + rp.ExpandEffects.Type.ToString() + "\",");
			// The shadow color gets a leading '#'. The fore and selection colors below do not, and
			// the back color goes through toWebColor instead.
			output.Append("\"#" + tohex(rp.ExpandEffects.ShadowColor.ToArgb()) + "\",");
			output.Append("\"" + rp.ExpandEffects.ShadowWidth + "\",");

            // An unset color is written as an empty string, so the later elements keep their
            // positions.
            if (hasColor(rp.Style.ForeColor)) {
                output.Append(string.Format("\"{0}\",", tohex(rp.Style.ForeColor.ToArgb())));
            }
            else
                output.Append("\"\",");

            if (hasColor(rp.Style.BackColor))
                output.Append(string.Format("\"{0}\",", toWebColor(rp.Style.BackColor)));
            else
                output.Append("\"\",");

            if (hasColor(rp.SelForeColor)) {
                output.Append(string.Format("\"{0}\",", tohex(rp.SelForeColor.ToArgb())));
            }
            else
                output.Append("\"\",");

            if (hasColor(rp.SelBackColor)) {
                output.Append(string.Format("\"{0}\",", tohex(rp.SelBackColor.ToArgb())));
            }
            else
                output.Append("\"\",");

            // UrlEncode turns spaces into '+', and the Replace turns them back while other special
            // characters stay percent-encoded; for example "Last Name" becomes "Last+Name" and
            // then "Last Name" again. A null field encodes to null, which the null check skips and
            // the concatenation writes as an empty string.
            string encodedField = HttpUtility.UrlEncode(rp.DataTextField, System.Text.Encoding.Default);
            if (encodedField != null)
                encodedField = encodedField.Replace("+", " ");
			output.Append("\"" + encodedField + "\",");
            
            output.Append("\"PH\",");
			encodedField = HttpUtility.UrlEncode(rp.DataValueField, System.Text.Encoding.Default);
            if (encodedField != null)
                encodedField = encodedField.Replace("+", " ");
			output.Append("\"" + encodedField+ "\",");

			output.Append("\"\",");
			output.Append(rp.HideDropDowns ? "true," : "false,");
			output.Append(rp.Editable ? "true," : "false,");
			output.Append("\"" + rp.combo.CssClass + "\",");
			output.Append("\"" + rp.combo.prompt + "\",");
            output.Append(rp.combo.SelectedIndex);
            // Simple type-ahead on an editable combo is sent as Suggest. Every other case sends
            // the configured enum value as an integer.
            if (rp.ComboTypeAhead == TypeAhead.Simple && rp.Editable)
            {
                output.Append(",").Append((int)(TypeAhead.Suggest));
            }
            else
            {
                output.Append(",").Append((int)rp.ComboTypeAhead);
            }
            output.Append(",'" + rp.combo.ClientID + "'");
            output.Append(",\"");
            // Needs at least one band; renderInitialization checks Bands.Count before it calls
            // this method.
            output.Append(rp.grid.Bands[0].SelectWhere);
            output.Append("\",");
            // Lowercasing turns the bool into the JavaScript literal true or false.
            output.Append(rp.EnableProgressIndicator.ToString().ToLower(CultureInfo.CurrentCulture));;
			output.Append("]");
			return output.ToString();
		}

        /// <summary>
        /// Builds an array of [handler, flag] pairs in a fixed order, returning empty at design
        /// time. The flag is 1 only on the AfterSelectChange pair, and only when
        /// SelectedRowChangedEvent is set.
        /// </summary>
        protected string RenderClientSideEvents()
        {
            if (rp.combo.IsDesign)
                return string.Empty;

            StringBuilder output = new StringBuilder(128);
            output.Append("[");
            output.Append("[\"" + rp.ClientSideEvents.InitializeCombo + "\",0],");
            output.Append("[\"" + rp.ClientSideEvents.EditKeyDown + "\",0],");
            output.Append("[\"" + rp.ClientSideEvents.EditKeyUp + "\",0],");

            output.Append("[\"" + rp.ClientSideEvents.BeforeDropDown + "\",0],");
            output.Append("[\"" + rp.ClientSideEvents.AfterDropDown + "\",0],");

            output.Append("[\"" + rp.ClientSideEvents.BeforeCloseUp + "\",0],");
            output.Append("[\"" + rp.ClientSideEvents.AfterCloseUp + "\",0],");

            output.Append("[\"" + rp.ClientSideEvents.BeforeSelectChange + "\",0],");
            if (rp.SelectedRowChangedEvent)
                output.Append("[\"" + rp.ClientSideEvents.AfterSelectChange + "\",1]");
            else
                output.Append("[\"" + rp.ClientSideEvents.AfterSelectChange + "\",0]");
            output.Append("]");
            return output.ToString();
        }

        public override void Render(HtmlTextWriter output)
		{
			base.Render(output);
            // With a selection, that row becomes the grid's active and selected row. With none,
            // ActiveRow and SelectedRows are cleared so no earlier selection is rendered.
            UltraWebGrid.UltraGridRow row = rp.combo.SelectedRow;
            if (row != null) {
                rp.grid.DisplayLayout.ActiveRow = row;
                rp.grid.DisplayLayout.ActiveRow.Selected = true;
            }
            else {
                rp.grid.DisplayLayout.ActiveRow = null;
                rp.grid.DisplayLayout.SelectedRows.Clear();
            }
            rp.grid.Width = rp.DropdownWidth;
            rp.grid.Height = rp.DropdownHeight;
            writeHiddenDataField();
            
            // In addition to the design time behavior (i.e. displaying the dropdown),
            // we want the div tag to be rendered with (position,top and left) attributes set on 
            // this control's CssClass.
            if (rp.combo.IsDesign && rp._showDesignTimeDropDown)
            {
               
                // The design-time wrapper takes only position, left and top from CssStyle. The
                // CssStyle loop below is skipped in that case, and the wrapper is closed at the
                // end of Render.
                w("<div style='");

                if (rp.combo.Attributes.CssStyle["position"] != null)
                    w(string.Format("position:{0};", rp.combo.Attributes.CssStyle["position"]));
                    
                if (rp.combo.Attributes.CssStyle["left"] != null)
                    w(string.Format("left:{0};", rp.combo.Attributes.CssStyle["left"]));
                    
                if (rp.combo.Attributes.CssStyle["top"] != null)
                    w(string.Format("top:{0};", rp.combo.Attributes.CssStyle["top"]));
                    
                w("'>");


            }

            w("<div id='" + rp.Name + "_Main'");

			if(!rp.combo.Enabled)
				w(" disabled='true' ");
            
			w(" onmousedown=\"javascript:igcmbo_onmousedown(event,'" + rp.Name + "');\"");
			w(" onmouseup=\"javascript:igcmbo_onmouseup(event,'" + rp.Name + "');\"");
			w(" ondblclick=\"javascript:igcmbo_ondblclick(event,'" + rp.Name + "');\"");
			w(" onmouseout=\"javascript:igcmbo_onmouseout(event,'" + rp.Name + "');\"");
			w(" onfocus=\"javascript:igcmbo_onfocus(event,'" + rp.Name + "');\"");

            // Only a percentage width gets the onresize handler; empty or fixed widths do not.
            if (!rp.style.Width.IsEmpty)
                if (rp.style.Width.Type == UnitType.Percentage)
                {
                    w(" onresize=\"javascript:igcmbo_onresize(event,'" + rp.Name + "');\"");
	            }

            w(" style='" + writeStyles( rp.Style, "" ) );
            
            string hidden =null;
            hidden = rp.combo.Attributes["ValueList"];
            // A ValueList attribute of "1" hides the main div, except when the Site is in design
            // mode.
            if (hidden == "1") {
                if (rp.combo.Site== null || !rp.combo.Site.DesignMode) 
                    w("display:none;visibility:hidden;");
            }

            if (rp.combo.Attributes.CssStyle != null) {
                if(!(rp.combo.IsDesign && rp._showDesignTimeDropDown))				
					foreach (string prop in rp.combo.Attributes.CssStyle.Keys) 
						w(prop+":"+rp.combo.Attributes.CssStyle[prop]+";");			
            }
            w("'");
			if (rp.combo.CssClass.Length > 0)
				w(" class=\""+rp.combo.CssClass+"\"");

			w(">\r\n");

			// DisplayValue takes precedence. Otherwise the selected cell's text is used, and with
			// neither the input starts empty.
			string value = "";
			if (rp.DisplayValue!=null)
				value = rp.DisplayValue;
            else if (rp.SelectedIndex!=-1) {
                UltraWebGrid.UltraGridCell cell = rp.combo.SelectedCell;
                if (cell != null)
                    value = cell.GetText();
            }
			// For a pixel width the input is 26px narrower than the combo, so a 200px combo gives
			// "width:174px;".
			double width = 100;
			if (rp.combo.Width.Type == UnitType.Pixel) 
				width = rp.combo.Width.Value-26;
			double height = 22;
			// A pixel height loses twice the border width when a border style other than None is
			// set; for example, 30px with a 2px border gives 26px.
			if (rp.combo.Height.Type == UnitType.Pixel) {
				height = rp.combo.Height.Value;
				if (rp.combo.BorderStyle != BorderStyle.None)
					if (!rp.combo.BorderWidth.IsEmpty) 
						height -= rp.combo.BorderWidth.Value*2;
			}

			// Empty and percentage dimensions add nothing to sizeStyle.
			string sizeStyle="";
			if (!rp.combo.Width.IsEmpty)
				if (rp.combo.Width.Type != UnitType.Percentage) 
					sizeStyle += string.Format("width:{0}{1};",width,(rp.combo.Width.Type==UnitType.Pixel)?"px":"pt");

			if (!rp.combo.Height.IsEmpty)
				if (rp.combo.Height.Type != UnitType.Percentage) 
					sizeStyle += string.Format("height:{0}{1};",height,(rp.combo.Height.Type==UnitType.Pixel)?"px":"pt");
			
			
			//Render Input  Box
			w( "<input type=text id='"+rp.Name+"_input'" );
			// A read-only input gets onkeyup only for Extended or Suggest type-ahead, while an
			// editable input always gets it.
			if (!rp.Editable) {
				w(" readonly ");

				// KeyUp for type-ahead
				if(rp.ComboTypeAhead == TypeAhead.Extended || rp.ComboTypeAhead == TypeAhead.Suggest)
					w(" onkeyup=\"igcmbo_editkeyup(event, '" + rp.Name + "');\"");
			}
			else	
				w(" onkeyup=\"igcmbo_editkeyup(event, '" + rp.Name + "');\"");

			w(" onkeypress=\"javascript:igcmbo_keypress(event, '" + rp.Name + "');\"");
			w(" onkeydown=\"javascript:igcmbo_editkeydown(event, '" + rp.Name + "');\"");
			w(" onfocus=\"javascript:igcmbo_oneditfocus(event, '" + rp.Name + "');\"");
			w(" onblur=\"javascript:igcmbo_onblur(event, '" + rp.Name + "');\"");
			// The display text is HTML-encoded before it goes into the value attribute.
			w( " value=\"" + HttpUtility.HtmlEncode(value) + "\"" );
			if (rp.combo.TabIndex!=-1) 
				w(" tabindex='"+rp.combo.TabIndex.ToString()+"'");
			if (rp.combo.ToolTip != null && rp.combo.ToolTip.Length > 0) 
				w(" title='"+rp.combo.ToolTip+"'");
			
			if(!rp.combo.Enabled)
				w(" disabled='true' ");

			if (rp.combo.CssClass.Length > 0) 
				w(" class=\""+rp.combo.CssClass+"\"");

			w(" style='");

			// Strip off the height and width of the outer element so we know
			// what to reset the inner element to
			Unit height2 = rp.Style.Height;
			Unit width2 = rp.Style.Width;

			// Set the height and width to empty to clear their property and 
			// enable the float attribute below which assumes there is no width
			// assigned
			rp.Style.Width = rp.Style.Height = Unit.Empty;

			// Render the other style
			w(writeStyles(rp.Style, ""));

			w("float:left;");

			// When the combo height is empty or a percentage, the input fills the outer div;
			// otherwise sizeStyle supplies the explicit height.
			if (rp.combo.Height.IsEmpty || rp.combo.Height.Type == UnitType.Percentage)
				w("height:100%;");

			// Restore the values
			rp.Style.Height = height2;
			// rp.Style must be restored here, because the container and later renders read the
			// same style object.
			rp.Style.Width = width2;

			w(sizeStyle);

			w("padding-left:3px;border-style:none;'");
			w(">\r\n");

			// Section 508 Compliance
			// Add an alt text for the button image
			string sAlternateText = "";
			// When Section 508 compliance is on, the button image gets alt text taken from a
			// resource string.
			if (rp.combo.DropDownLayout.Section508Compliant)
				sAlternateText = string.Format("alt='{0}' ", SR.GetString("LD_DropDownButton_DefaultAlternateText"));

			w("<img id='" + rp.Name + "_img' vspace='0' hspace='0' " + sAlternateText);

			w("src='" + (IsXP() ? rp.DropImageXP1Resolved : rp.DropImage1Resolved) + "' style='float:right;width:16px;height:100%;margin:0;padding:0;'>");

					// Closes the main div opened above with id Name_Main.
					w("</div>\r\n");

					// Only show or render the dropdown at this point at design time
					// Otherwise we will load the dropdown only after the client presses the dropdown
					// button for the first time
					if (!rp.combo.IsDesign || rp._showDesignTimeDropDown)
					{
						// Runs only at runtime or when the design-time dropdown is shown;
						// otherwise no grid or init script is written.
						w(string.Format("<div id='" + rp.Name + "_container' style='z-index:10000;", new object[0]));
			
						// Absolute positioning and percentage dropdown sizes are written only at
						// runtime. Pixel sizes were already given to the grid itself.
						if (!rp.combo.IsDesign)
						{
							w("position:absolute;");
							
							if (rp.DropdownWidth.Type == UnitType.Percentage)
								w(string.Format("width:{0};", rp.DropdownWidth));

							if (rp.DropdownHeight.Type == UnitType.Percentage)
								w(string.Format("height:{0};", rp.DropdownHeight));
						}

						// The container stays hidden unless the design-time dropdown is being
						// shown.
						if (!rp._showDesignTimeDropDown)
							w("display:none;visibility:hidden;");

						bool firefox = false;
						// A missing Page or Request, or an HttpException from reading it, is
						// swallowed and leaves firefox false, so overflow:auto is written.
						try
						{
							if(rp.combo.Page != null && rp.combo.Page.Request != null)
							{
								string userAgent = rp.combo.Page.Request.UserAgent;

								if(userAgent != null)
									firefox = userAgent.ToLower(CultureInfo.InvariantCulture).IndexOf("firefox") != -1;
							}
						}
						catch(NullReferenceException) { }
						catch(HttpException) { }
						
						// In IE 6.x SP2, we need to explicitly set overflow to auto so there is the proper width, 
						// even if a scroll bar is not needed.
						if ( firefox == false )
							w("overflow:auto;");

						w("'>\r\n");

						// The grid renders through the writer o into the container.
						// renderInitialization runs afterwards and reads
						// grid.RenderedPostJavaScript.
						rp.grid.RenderControl(o);
						w("</div>\r\n");
        				renderInitialization();
					}
			
			if (rp.combo.IsDesign && rp._showDesignTimeDropDown)
				w("</div>");
		}

		protected void renderInitialization()
		{
            // With no band or no columns no script is emitted; this also keeps RenderComboProps
            // from reading Bands[0] when there is no band.
            if (rp.grid.Bands.Count == 0 || rp.grid.Bands[0].Columns.Count == 0)
                return;

			// During a callback the grid's post script and the init call go straight into the
			// output as inline script blocks.
			if(rp.combo.insideOfCallBack)
			{
				StringBuilder output = new StringBuilder();
				if(rp.combo.specificScript != null)
				{
					output.Append(rp.combo.specificScript);
				}
				if(rp.grid.RenderedPostJavaScript != null)
				{
					output.AppendLine("<script type='text/javascript'><!--");
					output.AppendLine(rp.grid.RenderedPostJavaScript.ToString());
					output.AppendLine("//--></script>");
				}
				output.AppendLine("<script type='text/javascript'><!--");
				// Declares a global named "o" plus the name; for the name WebCombo1 this writes
				// var oWebCombo1 = igcmbo_initCombo(...).
				output.AppendLine("var o" + rp.Name + "=igcmbo_initCombo('" + rp.Name + "'" + "," + RenderComboProps() + "," + RenderClientSideEvents() + ");");
				output.AppendLine("//--></script>");
				w(output.ToString());
			}
			else
			{
				StringBuilder output = new StringBuilder("<script type=\"text/javascript\">\r\n<!--\r\n");                
                // NOTE: This can't be put into a separate method because this extra
                // script which is inside the output, will never get sent to the browser.
                if (rp.grid.RenderedPostJavaScript != null) 
                    output.Append(rp.grid.RenderedPostJavaScript);
                output.Append("\tvar o" + rp.Name + " = igcmbo_initCombo('" + rp.Name + "'"
                    + "," + RenderComboProps() + "," + RenderClientSideEvents() + ");");
				output.Append("\r\n//-->\r\n</script>\r\n");

				// The script is registered under the WebCombo type with the key Name+"igCmbo", so
				// a second registration with the same name is ignored. Nothing is registered
				// without a Page or in design mode.
				if (rp.combo.Page != null) {
                    if (rp.combo.Site == null || !rp.combo.Site.DesignMode)
                        rp.combo.Page.ClientScript.RegisterStartupScript(typeof(WebCombo), rp.Name + "igCmbo", output.ToString());
                }
			}
		}

		// XP Style Support
		private bool IsXP() {
			// In the designer we render the image for XP so we don't show
			// the sunken image in this combo box.
			if (rp.combo.IsDesign) return true;
			
			try
			{
				// Reads the digits and dots after "Windows NT"; "Windows NT 5.1" gives parts [5,1]
				// and returns true, "6.0" is above 5 and returns true, and "5.0" returns false. A
				// user agent without "Windows NT", or a missing Page or Request, returns false.
				string userAgent = rp.combo.Page.Request.UserAgent;
				int winInd = userAgent.IndexOf("Windows NT");
				if (winInd >=0 ) {
					winInd += 10; // skip past Windows NT
					while (winInd < userAgent.Length && userAgent[winInd] == ' ') winInd++;
					StringBuilder verstr = new StringBuilder();
					while (winInd < userAgent.Length && (userAgent[winInd] == '.' || userAgent[winInd] >= '0' && userAgent[winInd] <= '9'))
						verstr.Append(userAgent[winInd++]);

					// XP is version 5.1+
					if (verstr.Length > 0) {
						string[] parts = verstr.ToString().Split('.');
						if ((int.Parse(parts[0]) == 5 && parts.Length > 1 && int.Parse(parts[1]) >= 1) 
							|| int.Parse(parts[0]) > 5)
							return true;
					}
				}
			}
			catch(NullReferenceException) { }
			catch(HttpException) { }
			return false;
		}
	}
}
