/// <summary>
/// Holds the base name of this assembly's string resources.
/// </summary>
internal class AssemblyRef {
	public const string BaseResourceName="Infragistics.WebUI.Misc.Design.Strings";
}
