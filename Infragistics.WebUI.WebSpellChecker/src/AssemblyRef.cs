/*
 * Declares the assembly CLS-compliant and security-transparent, and holds string constants that
 * name the designer assemblies, the string resource base, and the embedded script, stylesheet and
 * image resources.
 */
using System;
using System.Reflection;
using System.Security;

[assembly: SecurityTransparent]

#region Some Assembly Security annotations
[assembly : CLSCompliant(true)]
#endregion

namespace Infragistics.WebUI.WebSpellChecker
{
internal class AssemblyRef
{
	// Assembly Namespace
	public const string WebSpellCheckerDesigner			= "Pelvalio.WebUI.WebSpellChecker.v6.3.Design, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
	public const string Design							= "Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

	public const string BaseResourceName						= "Infragistics.WebUI.WebSpellChecker.Strings";
	/// <summary>
	/// Appending the full name of the Design assembly makes this an assembly-qualified type name,
	/// so changing Design also changes it.
	/// </summary>
	public const string ClientSideEventEditor				    = "Infragistics.WebUI.Design.ClientSideEventEditor, "+ Infragistics.WebUI.WebSpellChecker.AssemblyRef.Design;

	internal const string ResJavaScriptDirectory				= "Infragistics.WebUI.WebSpellChecker.Js.";
	/// <summary>
	/// Each resource name is its directory prefix plus a file name. For example, this one is
	/// "Infragistics.WebUI.WebSpellChecker.Js.ig_spellchecker.js". Because the prefix ends with a
	/// dot, the file name must be added without one.
	/// </summary>
	internal const string ResWebSpellCheckerJavaScript			= ResJavaScriptDirectory + "ig_spellchecker.js";
	internal const string ResWebSpellCheckerDialogJavaScript	= ResJavaScriptDirectory + "ig_spellcheckerdialog.js";

	internal const string ResCssDefaultDirectory				= "Infragistics.WebUI.WebSpellChecker.ResCss.";
	internal const string ResDialogCssDefault					= ResCssDefaultDirectory + "ig_spellcheckerdialog.css";

	internal const string ResImageDirectory						= "Infragistics.WebUI.WebSpellChecker.Images.";
	internal const string ResBackgroundImage						= ResImageDirectory + "page_bg.jpg";
	internal const string ResButtonBackgroundImage				= ResImageDirectory + "button_bg.jpg";
	internal const string ResButtonHoverImage						= ResImageDirectory + "button_hover.jpg";
}
}
