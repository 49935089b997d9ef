/*
 * Holds the base name of the resource set that SR loads localized designer strings from.
 */
namespace Infragistics.WebUI.UltraWebListbar.Design
{
	internal class AssemblyRef
	{
		
		public const string BaseResourceName = "Infragistics.WebUI.UltraWebListbar.Design.Strings";
	}
}
