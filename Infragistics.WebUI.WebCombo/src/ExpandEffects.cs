using System.ComponentModel;
using System.Drawing;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.WebCombo
{
	/// <summary>
	/// How the drop-down opens on the client: the effect, its length and the opacity and shadow of
	/// the opened list. Kept in view state.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ExpandEffects : WebComponentBase
	{
		/// <summary>Length of the effect in milliseconds.</summary>
		[DefaultValue(50), NotifyParentProperty(true)]
		public int Duration
		{
			get { object o = ViewState["Duration"]; return o == null ? 50 : (int)o; }
			set { ViewState["Duration"] = value; }
		}

		/// <summary>Opacity of the opened list, 0 to 100.</summary>
		[DefaultValue(100), NotifyParentProperty(true)]
		public int Opacity
		{
			get { object o = ViewState["Opacity"]; return o == null ? 100 : (int)o; }
			set { ViewState["Opacity"] = value; }
		}

		/// <summary>The effect the list opens with.</summary>
		[DefaultValue(ExpandEffectType.NotSet), NotifyParentProperty(true)]
		public ExpandEffectType Type
		{
			get { object o = ViewState["Type"]; return o == null ? ExpandEffectType.NotSet : (ExpandEffectType)o; }
			set { ViewState["Type"] = value; }
		}

		/// <summary>Colour of the list's shadow.</summary>
		[DefaultValue(typeof(Color), "LightGray"), NotifyParentProperty(true)]
		public Color ShadowColor
		{
			get { object o = ViewState["ShadowColor"]; return o == null ? Color.LightGray : (Color)o; }
			set { ViewState["ShadowColor"] = value; }
		}

		/// <summary>Width of the list's shadow in pixels; 0 draws none.</summary>
		[DefaultValue(0), NotifyParentProperty(true)]
		public int ShadowWidth
		{
			get { object o = ViewState["ShadowWidth"]; return o == null ? 0 : (int)o; }
			set { ViewState["ShadowWidth"] = value; }
		}
	}
}
