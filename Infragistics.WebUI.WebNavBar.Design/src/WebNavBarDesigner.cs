using System;
using System.ComponentModel.Design;
using Infragistics.WebUI.Design;

namespace Infragistics.WebUI.WebNavBar.Design
{
	/// <summary>
	/// The designer of <see cref="WebNavBar"/>: its smart tag (grid, position, theme) and the bar's own
	/// design-time HTML.
	/// </summary>
	public class WebNavBarDesigner : DesignerBase
	{
		private DesignerActionListCollection actionLists;

		public override DesignerActionListCollection ActionLists
		{
			get
			{
				if (actionLists == null)
					actionLists = new DesignerActionListCollection(new DesignerActionList[] { new WebNavBarActionList(Component, new EventHandler(OnQuickDesignClick)) });
				return actionLists;
			}
		}

		public override string GetDesignTimeHtml()
		{
			IProvideDesignTimeHtml html = Component as IProvideDesignTimeHtml;
			return html != null ? html.GetDesignTimeHtml() : base.GetDesignTimeHtml();
		}
	}
}
