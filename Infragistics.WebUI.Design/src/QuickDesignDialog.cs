using System;

namespace Infragistics.WebUI
{
	/// <summary>
	/// The Quick Design dialog of a control with no dialog of its own: the designer base form. It sits
	/// in the namespace that the designers of every WebUI assembly see without a using.
	/// </summary>
	public class QuickDesignDialog : Infragistics.WebUI.Design.DesignerBaseForm
	{
		public QuickDesignDialog(System.Web.UI.Control control, System.Web.UI.Design.ControlDesigner designer, string name) : base(control, designer, name)
		{
		}
	}
}
