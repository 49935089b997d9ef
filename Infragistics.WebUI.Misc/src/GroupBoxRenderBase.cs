/*
 * Builds the CSS classes that the group box renderers share and writes the outer tag of the box.
 * CreateCssRegionMappings and CreateDefaultCssRegionMappings split the control style, and a
 * built-in default style, into a "ctl" part and a border part, each cut down to its own property
 * list. Outside design mode, RenderBeginTag briefly swaps the control style for the resolved "ctl"
 * class name and restores it once the tag is written, so styling reaches the page through classes
 * and not inline attributes.
 */
using System.Drawing;
using System.Security.Permissions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;
using Style=Infragistics.WebUI.Shared.Style;
using System.Resources;
using Infragistics.WebUI.Misc.RenderUtils;



namespace Infragistics.WebUI.Misc
{
	#region GroupBoxRenderBase : Base
	public abstract class GroupBoxRenderBase : MiscRenderBase
	{
		
		/// <summary>
		/// Style properties that go into the "ctl" classes; border properties are kept out of them
		/// and handled through borderStylePropertyList.
		/// </summary>
		string[] controlStylePropertyList = new string[]{
															"BackColor", 
															"BackgroundImage",
															"CssClass", 
															"Cursor", 
															"CustomRules", 
															"Font", 
															"ForeColor", 
															"Height", 
															"Margin", 
															"Padding", 
															"Width"};
		/// <summary>
		/// Border properties that go into the "brdr" classes; RenderDownLevelGroupBox puts these on
		/// the table cells that draw the frame.
		/// </summary>
		string[] borderStylePropertyList = new string[]{
														"BorderColor",
														"BorderDetails",
														"BorderStyle",
														"BorderWidth"};
		#region Constructors
		public GroupBoxRenderBase(WebGroupBox owner, bool isDesignMode) : base(owner, isDesignMode) 
		{
		} // constructor
		public GroupBoxRenderBase(WebGroupBox owner) : this(owner, false) 
		{
		} // constructor
		#endregion Constructors
		#region Shadowing
	
		protected WebGroupBox OwnerGroupBox
		{
			get
			{
				return this.owner as WebGroupBox;
			}
		}
		/// <summary>
		/// Writes the opening tag through the owner, which adds the control attributes. The control
		/// style is saved to a clone first so it can be put back after the tag is written.
		/// </summary>
		protected virtual void RenderBeginTag(HtmlTextWriter writer, string tagName )
		{
			Style containerStyle = this.owner.ControlStyle as Style;
			Style clone = new Style();
			
			clone.CopyFrom(containerStyle);
			
			// Outside design mode the style is emptied and left holding only the resolved "ctl"
			// class name. The tag then carries a class attribute instead of inline styles.
			if (false == this.IsDesignMode)
			{
				string resolevedControlCss = this.GetResolvedClassNameString("ctl");

				containerStyle.Reset();
				containerStyle.CssClass = resolevedControlCss;
			}
			else if (this.IsDesignMode && this.owner.ControlStyle.Width == Unit.Empty)
			{
				// In design mode inline styles stay, and a box with no width is shown 250px wide.
				// The attribute is queued before the owner writes the tag, so the tag picks it up.
				writer.AddStyleAttribute("width", "250px"); 
			}
			
			this.OwnerGroupBox.RenderBeginTag(writer, tagName);
			
			// Restores the user's style so that view state and later renders still see the
			// original values. Without this the control style would stay emptied after the first
			// render.
			if (false == this.IsDesignMode)
			{
				containerStyle.Reset();				
				containerStyle.CopyFrom(clone);
			}
		}
		/// <summary>
		/// Both classes read the same control style, and each property list decides which
		/// properties a class takes.
		/// </summary>
		protected override void CreateCssRegionMappings()
		{
			CssStyleClass ctlClass = new CssStyleClass("ctl", false, 
														this.owner.ControlStyle as Style, 
														this.controlStylePropertyList);
			CssStyleClass brdrClass = new CssStyleClass("brdr", false,
														this.owner.ControlStyle as Style,
														this.borderStylePropertyList);
			this.Classes.Add(ctlClass);
			this.Classes.Add(brdrClass);


		}
		/// <summary>
		/// Builds the built-in defaults under the fixed class names of WebGroupBox, keyed
		/// "default_ctl" and "default_brdr". One Style object is passed to both classes, and each
		/// class filters it by its own property list.
		/// </summary>
		protected override void	CreateDefaultCssRegionMappings()
		{
			Style defaultBorderStyle = new Style();

			// new Unit(int) is a pixel unit, so each side gets 5px padding.
			defaultBorderStyle.Padding.Top 
				= defaultBorderStyle.Padding.Left
				= defaultBorderStyle.Padding.Bottom
				= defaultBorderStyle.Padding.Right
				= new Unit(DefaultConstants.DefaultPadding);
			defaultBorderStyle.BorderStyle = DefaultConstants.DefaultBorderStyle;
			defaultBorderStyle.BorderWidth = Unit.Pixel(2);
			CssStyleClass defaultCtlClass = new CssStyleClass(WebGroupBox.DefaultClassName, 
													"default_ctl", true, 
													defaultBorderStyle, this.controlStylePropertyList);
			CssStyleClass defaultBrdrClass = new CssStyleClass(WebGroupBox.DefaultClassName_Borders, 
													"default_brdr", true, 
													defaultBorderStyle, this.borderStylePropertyList);
			this.Classes.Add(defaultCtlClass);
			this.Classes.Add(defaultBrdrClass);

		}
		#endregion Shadowing
	} // class GroupBoxRenderBase
	#endregion GroupBoxRenderBase : Base
}
