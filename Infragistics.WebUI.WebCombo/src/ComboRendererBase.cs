using System.Drawing;
using System.Web;
using System.Web.UI;

namespace Infragistics.WebUI.WebCombo
{
	/// <summary>
	/// Base of the combo's renderers: the render properties, colour helpers and the hidden field
	/// the client fills with the combo's state before a postback.
	/// </summary>
	internal abstract class ComboRendererBase : RendererBase
	{
		internal RenderProps rp;

		/// <summary>The indentation written before nested lines; empty in compact rendering.</summary>
		protected string inchar = "\t";

		protected ComboRendererBase(RenderProps rp)
		{
			this.rp = rp;
		}

		public abstract string RenderGeneralJavaScript();

		public abstract string RenderSpecificJavaScript();

		/// <summary>Six hex digits (RRGGBB) of an ARGB value.</summary>
		protected string tohex(int argb)
		{
			return (argb & 0xFFFFFF).ToString("X6");
		}

		/// <summary>The colour's name where HTML knows it, else #RRGGBB.</summary>
		protected string toWebColor(Color color)
		{
			return ColorTranslator.ToHtml(color);
		}

		/// <summary>
		/// The hidden field named by the combo's client name; the client writes the selection into
		/// it as \x02-separated pairs (Select, Value, DataValue, SelectWhere), read by LoadPostData.
		/// </summary>
		protected void writeHiddenDataField()
		{
			w("<input type='hidden' name='" + rp.Name + "' id='" + rp.Name + "' value=''>" + newLine);
		}
	}
}
