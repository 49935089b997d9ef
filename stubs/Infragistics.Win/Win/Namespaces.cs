// The suite's Infragistics.Win.Layout and Infragistics.Win.Design namespaces: the fragments import
// them and use nothing from them, so each holds only this marker.
namespace Infragistics.Win.Layout
{
	internal static class NamespaceMarker
	{
	}
}

namespace Infragistics.Win.Design
{
	internal static class NamespaceMarker
	{
	}
}
