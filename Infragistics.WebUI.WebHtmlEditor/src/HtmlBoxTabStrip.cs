/*
 * Renders a two-tab strip as an HTML table that switches the owning WebHtmlEditor between its
 * design view and HTML view. Appearance settings live in ViewState, either directly or through the
 * HighlightStyle that CreateControlStyle builds over the same ViewState, while the two caption
 * overrides are plain fields. RenderContents resolves captions, images, the background and
 * highlight colors by falling back to resource strings and fixed defaults according to the
 * editor's UseDefaultStyles setting. It then writes one cell per tab, whose ids come from
 * DesignTabID and HtmlTabID. Attribute and content rendering both write nothing when OwnerEditor
 * is null.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Globalization;
using System.Resources;

namespace Infragistics.WebUI.WebHtmlEditor
{
	[System.ComponentModel.ToolboxItem(false)]
	public class HtmlBoxTabStrip : BaseChildControl
	{
		/// <summary>
		/// Caption overrides held outside ViewState; an empty value makes RenderContents fall back
		/// to the Resolver entry and then to fixed text.
		/// </summary>
		private string _DesignText = "";
		private string _HtmlText = "";

		internal HtmlBoxTabStrip()
		{
			// Gives the strip a default ID of "ts", matching the DefaultValue declared on the ID
			// override.
			base.ID = "ts";
		}

		// for object model usage in templates we need to be able to
		// set the ID value in the constructor
		[ DefaultValue( "ts" ) ]
		public override string ID
		{
			get
			{
				return base.ID;
			}
			set
			{
				base.ID = value; 
			}
		}


		/// <summary>
		/// Key only forwards to the base, but is hidden from the property grid and editor browsing.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never), Browsable( false ) ]
		public override string Key
		{
			get
			{
				return base.Key;
			}
			set
			{
				base.Key = value;
			}
		}

		
		/// <summary>
        /// Gets the ID of the tab linked to the editor in design view.
		/// </summary>
		internal string DesignTabID
		{
			get
			{
				// Id of the design-tab cell written by RenderContents; for example a ClientID of
				// "ed_ts" gives "ed_ts_d".
				return this.ClientID + "_d";
			}
		}


		/// <summary>
        /// Gets the ID of the tab linked to the editor in HTML view.
		/// </summary>
		internal string HtmlTabID
		{
			get
			{
				// Id of the HTML-tab cell, built the same way with the "_h" suffix.
				return this.ClientID + "_h";
			}
		}


		[ NotifyParentProperty( true ) ]
		[ DefaultValue( typeof( Color ), "" ) ]
        [ LocalizedDescription("LD_HtmlBoxTabStrip_P_HighlightBackColor")]
		public Color HighlightBackColor
		{
		    get
		    {
            	// Reads the color only once the style exists, so a getter call never creates the
            	// style; the setter goes through ControlStyle, which creates the HighlightStyle on
            	// first use.
            	if ( this.ControlStyleCreated )
            		return ((HighlightStyle)(this.ControlStyle)).HighlightBackColor;

            	return Color.Empty;
	        }
		    set { ((HighlightStyle)(this.ControlStyle)).HighlightBackColor = value; }
		}


		[ NotifyParentProperty( true ) ]
		[ DefaultValue( typeof( Color ), "" ) ]
		[ LocalizedDescription("LD_HtmlBoxTabStrip_P_HighlightBorderColor")]
		public Color HighlightBorderColor
		{
			get 
			{
				// Unlike the back and fore highlight colors, the border color is kept directly in
				// ViewState; a missing or non-Color entry reads as Color.Empty.
				object o = this.ViewState[ "HighlightBorderColor" ];

				if ( o is Color )
					return (Color)o;

			
	            	return Color.Empty;
	        }

		    set { this.ViewState[ "HighlightBorderColor" ] = value; }
		}


		[ NotifyParentProperty( true ) ]
		[ DefaultValue( typeof( Color ), "" ) ]
		[ LocalizedDescription("LD_HtmlBoxTabStrip_P_HighlightForeColor")]
		public Color HighlightForeColor
		{
		    get
		    {
            	if ( this.ControlStyleCreated )
            		return ((HighlightStyle)(this.ControlStyle)).HighlightForeColor;

            	return Color.Empty;
	        }
		    set { ((HighlightStyle)(this.ControlStyle)).HighlightForeColor = value; }
		}


		[ NotifyParentProperty( true ) ]
		[ DefaultValue( BorderStyle.NotSet ) ]
		[ LocalizedDescription("LD_HtmlBoxTabStrip_P_HighlightBorderStyle")]
		public BorderStyle HighlightBorderStyle
		{
			get 
			{
				// NotSet means RenderContents substitutes Solid unless the editor's
				// UseDefaultStyles is None.
				object o = this.ViewState[ "HighlightBorderStyle" ];

				if ( o is BorderStyle )
					return (BorderStyle)o;

			
	            	return BorderStyle.NotSet;
	        }

		    set { this.ViewState[ "HighlightBorderStyle" ] = value; }
		}


		[ NotifyParentProperty( true ) ]
		[ DefaultValue( "html.gif" ) ]
		[ LocalizedDescription("LD_HtmlBoxTabStrip_P_HtmlImageName")]
		public string HtmlImageName
		{
			get
			{
				object o = this.ViewState["HtmlImageName"];
				// With no ViewState entry the name defaults to "html.gif"; storing an empty string
				// makes RenderContents write no image for the HTML tab.
				return (o != null) ? (string)o : "html.gif";
			}
			set { this.ViewState["HtmlImageName"] = value; }
		}


		[ NotifyParentProperty( true ) ]
		[ DefaultValue( "" ) ]
		[ LocalizedDescription("LD_HtmlBoxTabStrip_P_HtmlText")]
		public string HtmlText
		{
			get
			{
				return _HtmlText;
			}
			set
			{
				_HtmlText = value;
			}
		}


		[ NotifyParentProperty( true ) ]
		[ DefaultValue( "design.gif" ) ]
		[ LocalizedDescription("LD_HtmlBoxTabStrip_P_DesignImageName")]
		public string DesignImageName
		{
			get
			{
				object o = this.ViewState["DesignImageName"];
				// Same rule as HtmlImageName, with "design.gif" as the default and the design tab
				// affected.
				return (o != null) ? (string)o : "design.gif";
			}
			set { this.ViewState["DesignImageName"] = value; }
		}


		[ NotifyParentProperty( true ) ]
		[ DefaultValue( "" ) ]
		[ LocalizedDescription("LD_HtmlBoxTabStrip_P_DesignText")]
		public string DesignText
		{
			get
			{
				return _DesignText;
			}
			set
			{
				_DesignText = value;
			}
		}


		[ NotifyParentProperty( true ) ]
		[ DefaultValue( "" ) ]
		[ LocalizedDescription("LD_HtmlBoxTabStrip_P_BackgroundImage")]
		public string BackgroundImage
		{
			get
			{
				// An empty result lets RenderContents substitute "backimagerow.gif" when the
				// editor uses default background images.
				object o = this.ViewState["BackgroundImage"];

				if ( o is string )
					return (string)o;

				return string.Empty;
			}
			set { this.ViewState["BackgroundImage"] = value; }
		}


		protected override HtmlTextWriterTag TagKey
		{
			get
			{
				// Makes the control's own outer element a table, so RenderContents only has to
				// write the row inside it.
				return HtmlTextWriterTag.Table;
			}
		}


		protected override void AddAttributesToRender( HtmlTextWriter writer )
		{
			WebHtmlEditor editor = OwnerEditor;

			if ( editor == null )
				return;

			// A zero width means the strip stretches to the full width of its container.
			if ( this.Width.Value == 0 )
				writer.AddStyleAttribute( HtmlTextWriterStyle.Width, "100%" );

			writer.AddStyleAttribute( HtmlTextWriterStyle.BorderStyle, this.BorderStyle.ToString() );
			writer.AddAttribute( HtmlTextWriterAttribute.Border, "0" );
			writer.AddAttribute( HtmlTextWriterAttribute.Cellpadding, "0" );
			writer.AddAttribute( HtmlTextWriterAttribute.Cellspacing, "0" );
			// Border and cell spacing are added before the base attributes; font size and family
			// then fall back to the editor's values when the control's font leaves them unset.
			base.AddAttributesToRender( writer );

			if ( this.Font.Size.IsEmpty )
				writer.AddStyleAttribute( HtmlTextWriterStyle.FontSize, editor.GetFontSize() );
						
			if ( this.Font.Name.Length == 0 )
				writer.AddStyleAttribute( HtmlTextWriterStyle.FontFamily, editor.GetFontName() );
			
			writer.AddAttribute( HtmlTextWriterAttribute.Border, "0" );
		}


		protected override void RenderContents( HtmlTextWriter writer )
		{
			WebHtmlEditor editor = OwnerEditor;

			if ( editor == null )
				return;

			// Caption lookup order: field, then Resolver["DesignText"], then "Design"; for
			// example, an empty field with a null resolver entry yields "Design".
			string designText = this._DesignText;

			if ( designText.Length == 0 )
				designText = this.Resolver[ "DesignText" ];

			if ( designText == null || designText.Length == 0 )
				designText = "Design";

			string htmlText = this._HtmlText;

			if ( htmlText.Length == 0 )
				htmlText = this.Resolver[ "HtmlText" ];

			if ( htmlText == null || htmlText.Length == 0 )
				htmlText = "HTML";

			string backgroundImage = this.BackgroundImage;

			// The default background image is used only in BackgroundImages mode; other modes
			// leave the background empty.
			if ( backgroundImage.Length == 0 && editor.UseDefaultStyles == UseDefaultStyles.BackgroundImages )
				backgroundImage = "backimagerow.gif";

			// Names of two characters or fewer are treated as no image and no background style is
			// written; longer names are resolved through the editor into an image URL, which the
			// writer wraps in a CSS url(...) value.
			if ( backgroundImage.Length > 2 )
				backgroundImage = editor.ImageUrl( backgroundImage, null, ImgState.normal, string.Empty );
			else
				backgroundImage = null;

			writer.RenderBeginTag( HtmlTextWriterTag.Tr );

			// Pending style attributes attach to the next begun tag, so the background goes on the
			// outer cell, not the row.
			if ( backgroundImage != null )
				writer.AddStyleAttribute( HtmlTextWriterStyle.BackgroundImage, backgroundImage );

			writer.RenderBeginTag( HtmlTextWriterTag.Td );

			writer.AddAttribute( HtmlTextWriterAttribute.Border, "0" );
			writer.RenderBeginTag( HtmlTextWriterTag.Table );
			writer.RenderBeginTag( HtmlTextWriterTag.Tr );
				

			// The click script and pointer cursor are added only when both the editor and the
			// strip are enabled; the design cell passes false to iged_act and the HTML cell passes
			// true.
			if ( editor.IsEditorEnabled && this.Enabled)
			{
				HtmlBoxTabStrip.WriteScript( writer, editor, String.Format( CultureInfo.InvariantCulture, "iged_act('{0}',false)", ActionType.ChangeView ), false );
				writer.AddStyleAttribute( "cursor", "pointer" );
			}

			writer.AddAttribute( "nowrap", "true" );
			writer.AddStyleAttribute( "padding", "2px" );
			writer.AddStyleAttribute( HtmlTextWriterStyle.BorderWidth, "1px" );
			Shared.AddFontAttributes( writer, this.Font );

			if ( this.Font.Size.IsEmpty )
				writer.AddStyleAttribute( HtmlTextWriterStyle.FontSize, editor.GetFontSize() );
						
			if ( this.Font.Name.Length == 0 )
				writer.AddStyleAttribute( HtmlTextWriterStyle.FontFamily, editor.GetFontName() );

			Color c;

			// Highlight colors and border style are applied only to the design cell; for example,
			// an empty HighlightBackColor becomes "white" unless UseDefaultStyles is None, in
			// which case no background is written.
			c = this.HighlightBackColor;
			string color = c.IsEmpty ? string.Empty : ColorTranslator.ToHtml( c );
					
			if ( color.Length == 0 && editor.UseDefaultStyles != UseDefaultStyles.None )
				color = "white";

			if ( color.Length > 0 )
				writer.AddStyleAttribute( HtmlTextWriterStyle.BackgroundColor, color );

			c = this.HighlightBorderColor;
			color = c.IsEmpty ? string.Empty : ColorTranslator.ToHtml( c );
					
			if ( color.Length == 0 && editor.UseDefaultStyles != UseDefaultStyles.None )
				color = "#316AC5";

			if ( color.Length > 0 )
				writer.AddStyleAttribute( HtmlTextWriterStyle.BorderColor, color );

			// The highlight fore color has no default and is written only when set.
			c = this.HighlightForeColor;
			color = c.IsEmpty ? string.Empty : ColorTranslator.ToHtml( c );
				
			if ( color.Length > 0 )
				writer.AddStyleAttribute( HtmlTextWriterStyle.Color, color );

			BorderStyle borderStyle = this.HighlightBorderStyle;
					
			if ( borderStyle == BorderStyle.NotSet && editor.UseDefaultStyles != UseDefaultStyles.None )
				borderStyle = BorderStyle.Solid;

			if ( borderStyle != BorderStyle.NotSet )
				writer.AddStyleAttribute( HtmlTextWriterStyle.BorderStyle, borderStyle.ToString() );

			// The id must be added before RenderBeginTag because the writer applies queued
			// attributes to the next tag it opens.
			writer.AddAttribute( HtmlTextWriterAttribute.Id, this.DesignTabID );
			writer.RenderBeginTag( HtmlTextWriterTag.Td );

            // writing the Image for Design Tab
            if ( this.DesignImageName.Length > 0 )
			{
                writer.AddAttribute(HtmlTextWriterAttribute.Src, editor.ImageUrl(this.DesignImageName, null, ImgState.normal, string.Empty));

                // Alt text equal to the caption is added only when the parent editor is Section
                // 508 compliant; the caption itself is then written as-is between non-breaking
                // spaces.
                if (((WebHtmlEditor)this.Parent).Section508Compliant)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Alt, designText);
                }
					
				writer.RenderBeginTag( HtmlTextWriterTag.Img );
				writer.RenderEndTag();
			}
				
			writer.Write( "&nbsp;" );
			writer.Write( designText);
			writer.Write( "&nbsp;" );
			writer.RenderEndTag();

            // writing the Html Tab
			if ( editor.IsEditorEnabled && this.Enabled)
			{
				HtmlBoxTabStrip.WriteScript( writer, editor, String.Format( CultureInfo.InvariantCulture, "iged_act('{0}',true)", ActionType.ChangeView ), false );
					
				writer.AddStyleAttribute( "cursor", "pointer" );
			}

			writer.AddAttribute( "nowrap", "true" );
			writer.AddStyleAttribute( "padding", "2px" );
			writer.AddStyleAttribute( HtmlTextWriterStyle.BorderWidth, "1px" );
			Shared.AddFontAttributes( writer, this.Font );

			if ( this.Font.Size.IsEmpty )
				writer.AddStyleAttribute( HtmlTextWriterStyle.FontSize, editor.GetFontSize() );
						
			if ( this.Font.Name.Length == 0 )
				writer.AddStyleAttribute( HtmlTextWriterStyle.FontFamily, editor.GetFontName() );

			// The HTML cell uses the control's ForeColor rather than any highlight setting, and
			// gets no border color or background.
			if ( !this.ForeColor.IsEmpty )
				writer.AddStyleAttribute( HtmlTextWriterStyle.Color, ColorTranslator.ToHtml( this.ForeColor ) );

			writer.AddAttribute( HtmlTextWriterAttribute.Id, this.HtmlTabID );
			writer.RenderBeginTag( HtmlTextWriterTag.Td );

			if ( this.HtmlImageName.Length > 0 )
			{
                writer.AddAttribute(HtmlTextWriterAttribute.Src, editor.ImageUrl(this.HtmlImageName, null, ImgState.normal, string.Empty));

                if (((WebHtmlEditor)this.Parent).Section508Compliant)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Alt, htmlText);
                }
				
				
				writer.RenderBeginTag( HtmlTextWriterTag.Img );
				writer.RenderEndTag();
			}
				
			writer.Write( "&nbsp;" );
			writer.Write( htmlText );
			writer.Write( "&nbsp;" );
			writer.RenderEndTag();

			// Tags close in reverse order of opening: inner row, inner table, outer cell, outer
			// row.
			writer.RenderEndTag();						// </tr>
			writer.RenderEndTag();						// </table>

			writer.RenderEndTag();						// </td>
			writer.RenderEndTag();						// </tr>

		}


		protected override Style CreateControlStyle()
		{
			// Building the style over this control's ViewState makes the highlight colors persist
			// with the rest of its state and makes the HighlightStyle casts in the color
			// properties valid.
			return new HighlightStyle( this.ViewState );

		}

		public override string ToString()
		{
			// Reports whether the editor shows the tab strip: "Hidden" or "Visible", or an empty
			// string when there is no owning editor.
			WebHtmlEditor editor = this.OwnerEditor;

			if ( editor == null )
				return string.Empty;

			if ( !editor.TabStripDisplay)
			{
				return "Hidden";
			}
			else
			{
				return "Visible";
			}



		}


	}

}
