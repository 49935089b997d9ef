namespace Infragistics.WebUI.UltraWebToolbar.Design
{
	using System;
	using System.ComponentModel.Design;
	using Infragistics.WebUI.Design;

	/// <summary>
	/// The designer of <see cref="UltraWebToolbar"/>: its smart tag is <see cref="WebToolbarActionList"/>.
	/// </summary>
	public class UltraWebToolbarDesigner : DesignerBase
	{
		private DesignerActionListCollection actionLists;

		public override DesignerActionListCollection ActionLists
		{
			get
			{
				if (actionLists == null)
					actionLists = new DesignerActionListCollection(new DesignerActionList[] { new WebToolbarActionList(Component, new EventHandler(OnQuickDesignClick)) });
				return actionLists;
			}
		}
	}
}
