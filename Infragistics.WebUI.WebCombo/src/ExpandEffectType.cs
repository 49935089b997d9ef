namespace Infragistics.WebUI.WebCombo
{
	/// <summary>
	/// Summary description for ExpandEffectType.
	/// </summary>
	public enum ExpandEffectType { NotSet, Fade, Iris, Slide, RandomDissolve, GradientWipe, Pixelate } ;
}
