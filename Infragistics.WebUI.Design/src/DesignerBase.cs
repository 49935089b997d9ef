using System;
using System.ComponentModel.Design;
using System.Web.UI.Design;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.Design
{
	/// <summary>
	/// Base of the suite's control designers: the Quick Design and About verbs, the Quick Design
	/// smart tag, design-time HTML from IProvideDesignTimeHtml and the red error placeholder, as
	/// DataBoundControlDesignerBase gives its data-bound controls.
	/// </summary>
	public class DesignerBase : ControlDesigner
	{
		private DesignerVerbCollection verbs = null;
		private DesignerHelper helper = null;
		private DesignerVerb quickDesignVerb = null;
		private DesignerActionListCollection actionLists;

		/// <summary>The Quick Design dialog open on this designer, set by the dialog.</summary>
		internal DesignerBaseForm quickForm;

		/// <summary>True when the designer renders a preset preview; nothing in the suite sets it.</summary>
		protected bool IsPresetPreview { get; set; }

		public DesignerBase()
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
