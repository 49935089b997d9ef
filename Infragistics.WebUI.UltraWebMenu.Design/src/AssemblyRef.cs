/*
 * Holds constant names: the designer assembly's file name and the base name SR uses to find its
 * string resources.
 */
namespace Infragistics.WebUI.UltraWebMenu.Design
{
    internal class AssemblyRef
    {
        public const string AssemblyFileName = "Pelvalio.WebUI.UltraWebNavigator.v6.3.Design";
        public const string BaseResourceName = "Infragistics.WebUI.UltraWebMenu.Design.Strings";
    }
}
