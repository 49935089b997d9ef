/*
 * Exposes one assembly-internal string constant naming a resource base.
 */
namespace Infragistics.WebUI.UltraWebGrid
{
    internal class AssemblyRef
    {
        /// <summary>
        /// As a const, its value is copied into each referencing call site when compiled.
        /// </summary>
        public const string BaseResourceName = "Infragistics.WebUI.UltraWebGrid.Design.Strings";
    }
}
