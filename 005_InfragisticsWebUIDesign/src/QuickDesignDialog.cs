using System;

namespace Infragistics.WebUI.Design
{
	/// <summary>The Quick Design dialog of a control with no dialog of its own: the designer base form.</summary>
	public class QuickDesignDialog : DesignerBaseForm
	{
		public QuickDesignDialog(System.Web.UI.Control control, System.Web.UI.Design.ControlDesigner designer, string name) : base(control, designer, name)
		{
		}
	}
}
