/// <summary>
/// Declares an empty internal class with no members or behaviour.
/// </summary>
internal class UpgradeInput
{
}
