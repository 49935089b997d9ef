/// <summary>
/// Holds the base name of the string resource set that the SR loader reads.
/// </summary>
internal class AssemblyRef
{
	public const string BaseResourceName = "Infragistics.WebUI.WebSchedule.Design.strings";
}
