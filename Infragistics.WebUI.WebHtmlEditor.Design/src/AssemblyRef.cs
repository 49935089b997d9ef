/*
 * Holds two constant strings, a fully qualified assembly name and a base resource name, so other
 * code can use them as compile-time constants.
 */
namespace Infragistics.WebUI.WebHtmlEditor.Design
{
	using Infragistics.WebUI.WebHtmlEditor;
	using Infragistics.WebUI.Design;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System;
	using System.Design;
	using System.Web;
	using System.ComponentModel.Design;
	using Infragistics.WebUI.Shared;
	using System.Windows.Forms.Design;
	internal class AssemblyRef
	{
		public AssemblyRef()
		{
		}
		/// <summary>
		/// Strong-name form: simple name, version, culture and public key token.
		/// </summary>
		public const string AssemblyFileName = "Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
		public const string BaseResourceName = "Infragistics.WebUI.WebHtmlEditor.Design.Strings";
	}
}
