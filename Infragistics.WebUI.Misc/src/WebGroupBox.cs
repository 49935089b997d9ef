/*
 * A titled panel control. It keeps its title text and title alignment in view state and checks a
 * license when it is constructed. The first time the Renderer property is read, it picks the
 * table-based or fieldset-based renderer from BrowserTarget and keeps it for later calls. In
 * PreRender the renderer adjusts its default styles and registers its CSS classes. Render then
 * hands all markup to that renderer, which calls back into RenderBeginTag, RenderContentsInternal
 * and RenderEndTag.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Security.Permissions;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.Shared;
using Style = Infragistics.WebUI.Shared.Style;

namespace Infragistics.WebUI.Misc
{

	/// <summary>
	/// Represents a panel that has a title.
	/// </summary>
	[DefaultProperty("Text")]
	[System.Drawing.ToolboxBitmap(typeof(WebGroupBox), "WebGroupBox.WebGroupBox.bmp")]
	[Designer("Infragistics.WebUI.Misc.Design.PanelDesigner, Pelvalio.WebUI.Misc.v6.3.Design, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
	[DefaultEvent("Init")]
	[LicenseProviderAttribute(typeof(UltraLicenseProvider))]
	[UltraLicense("WebGroupBox")]
	[IntellisenseTargetNamespace("http://schemas.infragistics.com/ASPNET/WebControls/WebMisc")]
	public class WebGroupBox : Infragistics.WebUI.WebControls.WebPanelBase, IUltraLicensedComponent
	{
		/// <summary>
		/// The class name for the default "ctl" style. The up-level renderer also uses the border
		/// name as an extra class on the fieldset.
		/// </summary>
		internal const string DefaultClassName = "iggrpbxctl";
		internal const string DefaultClassName_Borders = "iggrpbxbrdr";

		private UltraLicense license = null;
		private Style controlStyle;
		/// <summary>
		/// Created on first use by Renderer and then reused by OnPreRender and Render.
		/// </summary>
		private MiscRenderBase renderer = null;
		public WebGroupBox()
		{
			license = System.ComponentModel.LicenseManager.Validate(typeof(WebGroupBox), this) as Infragistics.WebUI.Shared.UltraLicense;

		}
		UltraLicense IUltraLicensedComponent.License
		{
			get
			{
				return this.license;
			}
		}

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
		}

		/// <summary>
		/// Creates the control style once as the Shared Style type, so the renderers can cast
		/// ControlStyle to it. It starts tracking view state if the control already tracks it.
		/// </summary>
		protected override System.Web.UI.WebControls.Style CreateControlStyle()
		{
			if (this.controlStyle == null)
				controlStyle = new Style(((IStateManager)this.ViewState).IsTrackingViewState);
			return controlStyle;
		}
		/// <summary>
		/// Gets/sets the text displayed as the group box title.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_WebGroupBox_P_Text")]
		public string Text
		{
			get
			{
				object o = ViewState["Text"];

				// A stored null or empty string comes back as string.Empty, so the getter never
				// returns null.
				if ( o != null && ((string)o).Length > 0)
					return (string)o;
				else
					return string.Empty;
			}
			set
			{
				ViewState["Text"] = value;
			}
		}

		/// <summary>
		/// Gets or sets a value that specifies the position of the title in the box.
		/// </summary>
		/// 
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_WebGroupBox_P_TitleAlignment")]
		public TextAlignment TitleAlignment
		{
			get
			{
				object o = ViewState["TitleAlignment"];

				// A box with no stored value reads as Left.
				if ( o != null)
					return (TextAlignment)o;
				else
					return TextAlignment.Left;
			}
			set
			{
				ViewState["TitleAlignment"] = value;
			}
		}
		private MiscRenderBase Renderer
		{
			get
			{
				// The choice is made once. DownLevel gets the table renderer, and every other
				// target, Automatic included, gets the fieldset renderer. If BrowserTarget changes
				// after the first read, the renderer already chosen stays in use.
				if(this.renderer == null)
					switch(this.BrowserTarget)
					{
						case Infragistics.WebUI.WebControls.BrowserTarget.DownLevel:
							this.renderer = new RenderDownLevelGroupBox(this, this.IsDesignMode);
							break;
						default:
							this.renderer = new RenderUpLevelGroupBox(this, this.IsDesignMode);
							break;
					}
				return this.renderer;
			}
		}
		/// <summary>
		/// Renders the <see cref="WebGroupBox"/> to the specified HTML writer.
		/// </summary>
		/// <param name="writer">The output stream to write the markup to.</param>
		protected override void Render(HtmlTextWriter writer) 
		{
			Renderer.VisitObjects(writer);
		}

		#region	Methods
		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender (e);

			// PrepareStyleDefaults must run before RegisterAllCssClasses, because it removes and
			// changes the classes that are about to be registered.
			this.Renderer.PrepareStyleDefaults();
			this.Renderer.RegisterAllCssClasses();
		}
		/// <summary>
		/// Lets the renderers render the child controls through the protected RenderContents.
		/// </summary>
		internal void RenderContentsInternal(HtmlTextWriter writer)
		{
			this.RenderContents(writer);
		}
		/// <summary>
		/// Adds the control's own attributes, such as the id and style, to the tag the renderer
		/// asks for. Any attribute the renderer queued just before this call ends up on the same
		/// tag.
		/// </summary>
		internal virtual void RenderBeginTag(HtmlTextWriter writer, string tagname )
		{
			
			AddAttributesToRender(writer);

			writer.RenderBeginTag( tagname );
		}
		internal string UniqueIDWebSafe
		{
			get
			{
				// Removes every underscore from ClientID, so "ctl00_Box1" becomes "ctl00Box1".
				return this.ClientID.Replace("_", string.Empty);
			}
		}		
		#endregion Methods
		#region BrowserTarget Shadowing
		/// <summary>
		/// Not supported.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeBrowserTarget()
		{
			// BrowserTarget is saved only when it differs from Automatic.
			return (this.BrowserTarget != Infragistics.WebUI.WebControls.BrowserTarget.Automatic);
		}
		/// <summary>
		/// Not supported.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBrowserTarget()
		{
			this.BrowserTarget = Infragistics.WebUI.WebControls.BrowserTarget.Automatic;
		}

		/// <summary>
		/// Not supported.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override Infragistics.WebUI.WebControls.BrowserTarget BrowserTarget
		{
			// Overridden only so the attributes above can hide it from the designer and from
			// IntelliSense. The value is stored by the base class.
			get { return base.BrowserTarget; }
			set { base.BrowserTarget = value; }
		}
		#endregion BrowserTarget Shadowing
		protected override string PresetMaskResourcePath
		{
			get
			{ 
				return "Infragistics.WebUI.Misc.WebGroupBox.WebGroupBoxPresetMask.xml";
			}
		}
	}
}
