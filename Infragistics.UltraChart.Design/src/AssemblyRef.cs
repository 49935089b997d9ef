/*
 * Defines a single constant naming the assembly's string resource base.
 */
namespace Infragistics.UltraChart.Design
{
	internal class AssemblyRef
	{
		public const string BaseResourceName = "Infragistics.UltraChart.Design.Strings";
	}
}
