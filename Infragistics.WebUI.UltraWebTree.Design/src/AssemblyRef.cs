/*
 * Holds constant names; BaseResourceName is the resource base name SR uses to build its
 * ResourceManager.
 */
namespace Infragistics.WebUI.UltraWebTree.Design
{
    internal class AssemblyRef
    {
        public const string AssemblyFileName = "Pelvalio.WebUI.UltraWebNavigator.v6.3.Design";
        public const string BaseResourceName = "Infragistics.WebUI.UltraWebTree.Design.Strings";
    }
}
