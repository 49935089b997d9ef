using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.WebHtmlEditor
{
	/// <summary>
	/// A part of a <see cref="WebHtmlEditor"/> that the editor creates and holds as its child control.
	/// </summary>
	[ToolboxItem(false)]
	public class BaseChildControl : WebControl
	{
		private static readonly StringResolver resolver = new StringResolver();

		/// <summary>The key that names this part; "" for none.</summary>
		[DefaultValue("")]
		public virtual string Key
		{
			get { object o = this.ViewState["Key"]; return o == null ? string.Empty : (string)o; }
			set { this.ViewState["Key"] = value; }
		}

		/// <summary>The editor this part belongs to; null while it is not the child of one.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public WebHtmlEditor OwnerEditor
		{
			get { return this.Parent as WebHtmlEditor; }
		}

		/// <summary>The editor's localized texts, looked up by name in the current UI culture.</summary>
		internal StringResolver Resolver
		{
			get { return resolver; }
		}

		/// <summary>
		/// Adds the attribute that runs <paramref name="script"/> on the client when the element that
		/// is rendered next is clicked, or pressed when <paramref name="onMouseDown"/> is true. Nothing is
		/// added while the editor is shown on a design surface.
		/// </summary>
		public static void WriteScript(HtmlTextWriter writer, WebHtmlEditor editor, string script, bool onMouseDown)
		{
			if (editor != null && editor.Site != null && editor.Site.DesignMode)
				return;
			writer.AddAttribute(onMouseDown ? "onmousedown" : "onclick", script);
		}
	}

	/// <summary>
	/// Looks the editor's texts up in the assembly's string table; a name it lacks gives null.
	/// </summary>
	internal sealed class StringResolver
	{
		public string this[string name]
		{
			get { return SR.GetString(CultureInfo.CurrentUICulture, name, null); }
		}
	}

	/// <summary>
	/// The style of a part that highlights one of its elements: the highlight's back and fore colours
	/// are kept in the owner's view state beside the plain style.
	/// </summary>
	public class HighlightStyle : Style
	{
		public HighlightStyle(StateBag bag)
			: base(bag)
		{
		}

		/// <summary>The back colour of the highlighted element.</summary>
		public Color HighlightBackColor
		{
			get { object o = this.ViewState["HighlightBackColor"]; return o is Color ? (Color)o : Color.Empty; }
			set { this.ViewState["HighlightBackColor"] = value; }
		}

		/// <summary>The fore colour of the highlighted element.</summary>
		public Color HighlightForeColor
		{
			get { object o = this.ViewState["HighlightForeColor"]; return o is Color ? (Color)o : Color.Empty; }
			set { this.ViewState["HighlightForeColor"] = value; }
		}
	}

	/// <summary>
	/// Helpers the editor's parts share.
	/// </summary>
	internal static class Shared
	{
		/// <summary>
		/// Adds the CSS of the font's set members (family, size, weight, style, decoration) to the
		/// next tag.
		/// </summary>
		public static void AddFontAttributes(HtmlTextWriter writer, FontInfo font)
		{
			if (font.Names.Length > 0)
				writer.AddStyleAttribute(HtmlTextWriterStyle.FontFamily, string.Join(",", font.Names));
			if (!font.Size.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize, font.Size.ToString(CultureInfo.InvariantCulture));
			if (font.Bold)
				writer.AddStyleAttribute(HtmlTextWriterStyle.FontWeight, "bold");
			if (font.Italic)
				writer.AddStyleAttribute(HtmlTextWriterStyle.FontStyle, "italic");
			string decoration = (font.Underline ? " underline" : "") + (font.Overline ? " overline" : "") + (font.Strikeout ? " line-through" : "");
			if (decoration.Length > 0)
				writer.AddStyleAttribute(HtmlTextWriterStyle.TextDecoration, decoration.Substring(1));
		}
	}
}
