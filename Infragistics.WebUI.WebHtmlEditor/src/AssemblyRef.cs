/*
 * Holds constants: the designer's assembly-qualified type name, built on one shared version,
 * culture and public key token string, and the base name of the editor's string table.
 */
namespace Infragistics.WebUI.WebHtmlEditor
{
	/// <summary>
	/// Assembly reference.
	/// </summary>
	internal class AssemblyRef
	{
		const string AssemblyVersionString = "Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
		public const string Designer = "Infragistics.WebUI.WebHtmlEditor.Design.WebHtmlEditorDesigner, "
									   + "Pelvalio.WebUI.WebHtmlEditor.v6.3.Design, " + AssemblyVersionString;
		public const string BaseResourceName = "Infragistics.WebUI.WebHtmlEditor.Strings";
	}
}
