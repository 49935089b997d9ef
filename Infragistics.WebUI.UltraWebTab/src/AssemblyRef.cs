/*
 * Holds constant assembly, type and resource names for design-time attributes and resource lookup,
 * appending one shared version, culture and key suffix to the qualified names.
 */
using System;
using System.Resources;

namespace Infragistics.WebUI.UltraWebTab{

    /// <summary>
    /// Assembly reference.
    /// </summary>
    internal class AssemblyRef
    {
        /// <summary>
        /// Editing this suffix changes Design, Designer and, through Design, StyleEditor together.
        /// </summary>
        const string AssemblyVersionString	= "Version=6.3.20063.53" + ", Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
		public const string Design			= "Pelvalio.WebUI.Design.v6.3, " + AssemblyVersionString;
		public const string Designer		= "Infragistics.WebUI.UltraWebTab.Design.UltraTabDesigner, "
											  + "Pelvalio.WebUI.UltraWebTab.v6.3.Design, "
											  + AssemblyVersionString;
		public const string AssemblyFileName= "Pelvalio.WebUI.UltraWebTab.v6.3";
		public const string StyleEditor     = "Infragistics.WebUI.Design.StyleEditor, " + Design;
		public const string BaseResourceName= "Infragistics.WebUI.UltraWebTab.Strings";
    }
}
