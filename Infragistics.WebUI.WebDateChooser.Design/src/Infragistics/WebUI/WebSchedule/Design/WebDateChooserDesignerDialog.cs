using System.Web.UI;
using System.Web.UI.Design;
using Infragistics.WebUI.Design;

namespace Infragistics.WebUI.WebSchedule.Design
{
	/// <summary>
	/// The Quick Design dialog of <see cref="WebCalendar"/> and <see cref="WebDateChooser"/>: the
	/// design base's dialog on the control, titled with the control's type name.
	/// </summary>
	public class WebDateChooserDesignerDialog : DesignerBaseForm
	{
		public WebDateChooserDesignerDialog(Control control, ControlDesigner designer, string name)
			: base(control, designer, name)
		{
		}
	}
}
