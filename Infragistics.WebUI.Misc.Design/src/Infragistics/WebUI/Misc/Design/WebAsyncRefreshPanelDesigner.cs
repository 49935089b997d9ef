using System.Web.UI.Design.WebControls;

namespace Infragistics.WebUI.Misc.Design
{
	/// <summary>
	/// The designer of the <see cref="WebAsyncRefreshPanel"/>: a panel whose child controls are
	/// edited in place on the design surface.
	/// </summary>
	public class WebAsyncRefreshPanelDesigner : PanelContainerDesigner
	{
	}
}
