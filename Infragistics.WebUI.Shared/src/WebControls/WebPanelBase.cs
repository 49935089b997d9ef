using System;
using System.ComponentModel;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.Util.Serialization;

namespace Infragistics.WebUI.WebControls
{
	/// <summary>
	/// A panel whose content is a template, instantiated as its child controls. Its preset mask is
	/// the embedded resource that <see cref="PresetMaskResourcePath"/> names.
	/// </summary>
	[ParseChildren(true), PersistChildren(false)]
	public abstract class WebPanelBase : WebControl, INamingContainer, ISupportPresetSerialization
	{
		private ITemplate template;
		private bool templateInstantiated;
		private ClientMachine client;
		private XmlDocument filterDocument;

		/// <summary>Creates the panel as a div.</summary>
		protected WebPanelBase() : base(HtmlTextWriterTag.Div)
		{
		}

		/// <summary>The content of the panel.</summary>
		[Browsable(false), DefaultValue(null), PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(WebPanelBase))]
		public virtual ITemplate Template
		{
			get { return this.template; }
			set
			{
				this.template = value;
				this.templateInstantiated = false;
				this.ChildControlsCreated = false;
			}
		}

		/// <summary>Instantiates the template into the panel's child controls.</summary>
		protected override void CreateChildControls()
		{
			if (this.template != null && !this.templateInstantiated)
			{
				this.template.InstantiateIn(this);
				this.templateInstantiated = true;
			}
		}

		/// <summary>The panel's child controls, created from the template first.</summary>
		public override ControlCollection Controls
		{
			get
			{
				this.EnsureChildControls();
				return base.Controls;
			}
		}

		/// <summary>
		/// Writes the child controls; on a design surface inside the designer region 0 (the
		/// attribute of System.Web.UI.Design.DesignerRegion), the template area the panel designer edits.
		/// </summary>
		protected override void RenderContents(HtmlTextWriter writer)
		{
			if (!this.IsDesignMode)
			{
				base.RenderContents(writer);
				return;
			}
			writer.AddAttribute("_designerRegion", "0");
			writer.RenderBeginTag(HtmlTextWriterTag.Div);
			base.RenderContents(writer);
			writer.RenderEndTag();
		}

		/// <summary>True while the panel is on a design surface.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsDesignMode
		{
			get { return WebControlBase.IsDesignMode(this); }
		}

		/// <summary>The browser of the current request.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ClientMachine Client
		{
			get { return ClientMachine.Of(this, ref this.client); }
		}

		/// <summary>The browsers the panel renders for.</summary>
		[DefaultValue(BrowserTarget.Automatic)]
		public virtual BrowserTarget BrowserTarget
		{
			get { object o = this.ViewState["BrowserTarget"]; return o == null ? BrowserTarget.Automatic : (BrowserTarget)o; }
			set { this.ViewState["BrowserTarget"] = value; }
		}

		/// <summary>The directory of the panel's images; "" for none.</summary>
		[DefaultValue("")]
		public virtual string ImageDirectory
		{
			get { object o = this.ViewState["ImageDirectory"]; return o == null ? string.Empty : (string)o; }
			set { this.ViewState["ImageDirectory"] = value; }
		}

		/// <summary>The manifest name of the panel's preset mask; null for none.</summary>
		protected virtual string PresetMaskResourcePath
		{
			get { return null; }
		}

		XmlDocument ISupportPresetSerialization.FilterDocument
		{
			get
			{
				return this.filterDocument ?? (this.filterDocument = Serializer.LoadFilterDocument(this.GetType(), this.PresetMaskResourcePath));
			}
		}

		/// <summary>Tells the designer that the panel's property changed.</summary>
		public void UpdateDesigner(string propertyName)
		{
			Infragistics.WebUI.Shared.Style.UpdateDesigner(this, propertyName);
		}

		/// <summary>Gives the style the default CSS class the panel writes for it.</summary>
		protected void SetInternalDefaultClassName(Infragistics.WebUI.Shared.Style style, string className)
		{
			if (style != null)
				style.InternalDefaultClassName = className;
		}

		/// <summary>The default CSS class of the style; null for none.</summary>
		protected string GetInternalDefaultClassName(Infragistics.WebUI.Shared.Style style)
		{
			return style == null ? null : style.InternalDefaultClassName;
		}

		/// <summary>The CSS class the style repository gave the style; null for none.</summary>
		protected string GetInternalClassName(Infragistics.WebUI.Shared.Style style)
		{
			return style == null ? null : style.InternalClassName;
		}
	}
}
