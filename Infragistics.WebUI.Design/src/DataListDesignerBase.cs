using System;
using System.ComponentModel.Design;
using System.Web.UI.Design;
using System.Web.UI.Design.WebControls;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.Design
{
	/// <summary>
	/// The verbs, smart tag, design-time HTML and error placeholder of DesignerBase, for data lists
	/// (BaseDataListDesigner); its abstract members stay for the subclass.
	/// </summary>
	public abstract class DataListDesignerBase : BaseDataListDesigner
	{
		private DesignerVerbCollection verbs = null;
		private DesignerHelper helper = null;
		private DesignerVerb quickDesignVerb = null;
		private DesignerActionListCollection actionLists;

		public DataListDesignerBase()
		{
		}

		/// <summary>Quick Design first, About second; built once, with the integration helper.</summary>
		public override DesignerVerbCollection Verbs
		{
			get
			{
				if (verbs == null)
				{
					verbs = DesignerCommon.CreateVerbs(new EventHandler(OnQuickDesignClick), this.Component as IUltraLicensedComponent, out quickDesignVerb);
					if (helper == null)
						helper = DesignerHelper.GetIntegrationHelper(this, GetService(typeof(WebFormsReferenceManager)) as WebFormsReferenceManager);
				}
				return verbs;
			}
		}

		protected virtual void OnQuickDesignClick(object sender, EventArgs e)
		{
		}

		/// <summary>Returns a reference to the Quick Design designer verb.</summary>
		protected DesignerVerb QuickDesignVerb
		{
			get { return this.quickDesignVerb; }
		}

		/// <summary>Design-time HTML from the control when it implements IProvideDesignTimeHtml.</summary>
		public override string GetDesignTimeHtml()
		{
			IProvideDesignTimeHtml dhtml = this.Component as IProvideDesignTimeHtml;
			return dhtml == null ? base.GetDesignTimeHtml() : dhtml.GetDesignTimeHtml();
		}

		protected override string GetErrorDesignTimeHtml(Exception e)
		{
			return CreatePlaceHolderDesignTimeHtml(DesignerCommon.ErrorMessage(e));
		}

		/// <summary>Marks the tag dirty and raises the change with no member, so the list is persisted.</summary>
		public void RaiseComponentChanged()
		{
			Tag.SetDirty(true);
			base.RaiseComponentChanged(null, "", "");
		}

		/// <summary>The Quick Design smart tag.</summary>
		public override DesignerActionListCollection ActionLists
		{
			get
			{
				if (actionLists == null)
					actionLists = DesignerCommon.CreateActionLists(Component, OnQuickDesignClick);
				return actionLists;
			}
		}
	}
}
