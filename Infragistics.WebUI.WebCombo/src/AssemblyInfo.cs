using System.Web.UI;

[assembly: WebResource("Infragistics.WebUI.WebCombo.img.ig_cmboDown1.bmp", "image/bmp")]
[assembly: WebResource("Infragistics.WebUI.WebCombo.img.ig_cmboDown2.bmp", "image/bmp")]
[assembly: WebResource("Infragistics.WebUI.WebCombo.img.ig_cmboDownXP1.bmp", "image/bmp")]
[assembly: WebResource("Infragistics.WebUI.WebCombo.img.ig_cmboDownXP2.bmp", "image/bmp")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Pelvalio.Tests")]

namespace System
{
	/// <summary>
	/// The version of this assembly, which the licence attribute reads.
	/// </summary>
	internal static class ThisAssembly
	{
		internal const string InformationalVersion = "6.3.20063.53";
	}
}
