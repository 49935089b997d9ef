using System;
using System.Text;
using System.Web.UI;

namespace Infragistics.WebUI
{
	/// <summary>
	/// Writes a control's HTML with indentation helpers; derived renderers write the control in
	/// <see cref="VisitObjects"/>.
	/// </summary>
	public abstract class RendererBase
	{
		/// <summary>The writer of the current <see cref="Render"/>.</summary>
		protected HtmlTextWriter o;

		/// <summary>The line break written by <see cref="wl"/> and <see cref="iwl"/>.</summary>
		protected string newLine = "\r\n";

		private int indentLevel;

		/// <summary>Creates the renderer.</summary>
		protected RendererBase()
		{
		}

		/// <summary>Writes the control to the writer.</summary>
		public virtual void Render(HtmlTextWriter writer)
		{
			this.o = writer;
			this.VisitObjects(writer);
		}

		/// <summary>Writes the control's HTML.</summary>
		public virtual void VisitObjects(HtmlTextWriter output)
		{
		}

		/// <summary>Writes text.</summary>
		protected void w(string s)
		{
			this.o.Write(s);
		}

		/// <summary>Writes text and a line break.</summary>
		protected void wl(string s)
		{
			this.o.Write(s);
			this.o.Write(this.newLine);
		}

		/// <summary>Writes the indentation, then text.</summary>
		protected void iw(string s)
		{
			this.o.Write(new string('\t', this.indentLevel));
			this.o.Write(s);
		}

		/// <summary>Writes the indentation, text and a line break.</summary>
		protected void iwl(string s)
		{
			this.iw(s);
			this.o.Write(this.newLine);
		}

		/// <summary>Indents later lines one more level.</summary>
		protected void indent()
		{
			this.indentLevel++;
		}

		/// <summary>Indents later lines one level less.</summary>
		protected void outdent()
		{
			if (this.indentLevel > 0)
				this.indentLevel--;
		}

		/// <summary>
		/// The CSS text of the style ("name:value;" pairs) followed by <paramref name="extra"/>; "" for
		/// no style.
		/// </summary>
		protected string writeStyles(System.Web.UI.WebControls.Style style, string extra)
		{
			StringBuilder css = new StringBuilder();
			if (style != null)
			{
				string value = style.GetStyleAttributes(null).Value;
				if (value != null)
					css.Append(value);
			}
			if (extra != null)
				css.Append(extra);
			return css.ToString();
		}

		/// <summary>The URL an image is written with; as given here.</summary>
		protected internal virtual string getRelativePath(string imageUrl)
		{
			return imageUrl;
		}
	}
}
