using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared.Util;

namespace Infragistics.WebUI.WebHtmlEditor
{
	/// <summary>The state of an image of the editor.</summary>
	public enum ImgState
	{
		/// <summary>The image as it shows at rest.</summary>
		normal,
	}

	/// <summary>The actions the editor's client script performs; the name goes into the script.</summary>
	public enum ActionType
	{
		/// <summary>Switches between the design and the HTML view.</summary>
		ChangeView,
	}

	/// <summary>Which of the editor's default looks apply where no style is set.</summary>
	public enum UseDefaultStyles
	{
		/// <summary>None: only the styles that are set show.</summary>
		None,
		/// <summary>The default colours and borders, and the default background images.</summary>
		BackgroundImages,
	}

	/// <summary>An item of the editor's toolbar.</summary>
	[ToolboxItem(false)]
	public abstract class BaseToolbarItem : BaseChildControl
	{
	}

	/// <summary>The editor's toolbar: its items, in order.</summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Toolbar
	{
		private readonly ArrayList items = new ArrayList();

		/// <summary>The <see cref="BaseToolbarItem"/>s of the toolbar.</summary>
		[Browsable(false)]
		public IList Items
		{
			get { return this.items; }
		}
	}

	/// <summary>
	/// An HTML editor; under its content it shows a tab strip that switches between the design and
	/// the HTML view.
	/// </summary>
	[ToolboxData("<{0}:WebHtmlEditor runat=server></{0}:WebHtmlEditor>")]
	[Designer(AssemblyRef.Designer)]
	[ParseChildren(true), PersistChildren(false)]
	public class WebHtmlEditor : WebControl, INamingContainer
	{
		private readonly HtmlBoxTabStrip tabStrip = new HtmlBoxTabStrip();
		private readonly Toolbar toolbar = new Toolbar();

		public WebHtmlEditor()
		{
			this.Controls.Add(this.tabStrip);
		}

		/// <summary>The tab strip of the design and the HTML view.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public HtmlBoxTabStrip TabStrip
		{
			get { return this.tabStrip; }
		}

		/// <summary>The toolbar.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Toolbar Toolbar
		{
			get { return this.toolbar; }
		}

		/// <summary>True while the tab strip shows.</summary>
		[DefaultValue(true)]
		public bool TabStripDisplay
		{
			get { object o = this.ViewState["TabStripDisplay"]; return o == null || (bool)o; }
			set { this.ViewState["TabStripDisplay"] = value; }
		}

		/// <summary>Which default looks apply where no style is set.</summary>
		[DefaultValue(UseDefaultStyles.BackgroundImages)]
		public UseDefaultStyles UseDefaultStyles
		{
			get { object o = this.ViewState["UseDefaultStyles"]; return o == null ? UseDefaultStyles.BackgroundImages : (UseDefaultStyles)o; }
			set { this.ViewState["UseDefaultStyles"] = value; }
		}

		/// <summary>True when the images carry their caption as alternate text.</summary>
		[DefaultValue(false)]
		public bool Section508Compliant
		{
			get { object o = this.ViewState["Section508Compliant"]; return o != null && (bool)o; }
			set { this.ViewState["Section508Compliant"] = value; }
		}

		/// <summary>The directory of the editor's images.</summary>
		[DefaultValue("/ig_common/images/")]
		public string ImageDirectory
		{
			get { object o = this.ViewState["ImageDirectory"]; return o == null ? "/ig_common/images/" : (string)o; }
			set { this.ViewState["ImageDirectory"] = value; }
		}

		/// <summary>True when the editor and every control it stands in are enabled.</summary>
		internal bool IsEditorEnabled
		{
			get { return this.IsEnabled; }
		}

		/// <summary>The CSS font size of the editor's parts: the editor's own, else 10pt.</summary>
		public string GetFontSize()
		{
			return this.Font.Size.IsEmpty ? "10pt" : this.Font.Size.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>The CSS font family of the editor's parts: the editor's own, else Verdana.</summary>
		public string GetFontName()
		{
			return this.Font.Names.Length == 0 ? "Verdana" : string.Join(",", this.Font.Names);
		}

		/// <summary>
		/// The client URL of the image <paramref name="name"/> (or of <paramref name="defaultName"/>
		/// when it is empty) in <paramref name="directory"/>, or in <see cref="ImageDirectory"/> when
		/// that is null. A name holding a '/' is a URL of its own.
		/// </summary>
		public string ImageUrl(string name, string directory, ImgState state, string defaultName)
		{
			if (name == null || name.Length == 0)
				name = defaultName;
			if (name.IndexOf('/') >= 0)
				return ClientScript.ResolveUrl(name, this);
			return ClientScript.ResolveImageDirectory(directory == null ? this.ImageDirectory : directory, this) + name;
		}

		protected override HtmlTextWriterTag TagKey
		{
			get { return HtmlTextWriterTag.Div; }
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			if (this.TabStripDisplay)
				this.tabStrip.RenderControl(writer);
		}
	}
}
