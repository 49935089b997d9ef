/*
 * Holds compile-time string constants naming the assembly, product, description, build
 * configuration and resource base used by the surrounding code.
 */
using System.Reflection;
#pragma warning disable 1699
    internal class AssemblyRef 
#pragma warning restore 1699
    {
        /// <summary>
        /// The binder uses this as the assembly name when reading the loaded explorer bar
        /// assembly's full name throws a SecurityException.
        /// </summary>
        internal const string BinderAssemblyName = "Pelvalio.Win.UltraWinExplorerBar.v5.3";
		internal const string AssemblyName = "Pelvalio.WebUI.Design.Win.UltraWinExplorerBar.v5.3";
        internal const string AssemblyProduct = "Pelvalio.WebUI.Design.Win.UltraWinExplorerBar";
        internal const string AssemblyDescriptionBase = "Infragistics WebUI Design UltraExplorerBar Control class library";
        internal const string Configuration = "Release";

        internal const string ProductTitleSuffix = ""; 

        public const string BaseResourceName = "Infragistics.Win.UltraWinExplorerBar.strings";
    }
