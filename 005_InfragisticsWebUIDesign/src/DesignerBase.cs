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

		/// <summary>Quick Design first, About second; built once.</summary>
		public override DesignerVerbCollection Verbs
		{
			get
			{
				if (verbs == null)
				{
					verbs = new DesignerVerbCollection();
					quickDesignVerb = new DesignerVerb(SR.GetString("Quick_Design"), new EventHandler(OnQuickDesignClick));
					verbs.Add(quickDesignVerb);

					if (helper == null)
					{
						WebFormsReferenceManager manager = GetService(typeof(WebFormsReferenceManager)) as WebFormsReferenceManager;
						helper = DesignerHelper.GetIntegrationHelper(this, manager);
					}
					verbs.Add(new DesignerVerb(SR.GetString("About"), new EventHandler(this.ShowAboutBox)));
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

		private void ShowAboutBox(object sender, System.EventArgs e)
		{
			IUltraLicensedComponent osc = this.Component as IUltraLicensedComponent;
			if (osc != null)
			{
				AboutDialog d = new AboutDialog(osc);
				d.ShowDialog();
				d.Dispose();
			}
		}

		/// <summary>Design-time HTML from the control when it implements IProvideDesignTimeHtml.</summary>
		public override string GetDesignTimeHtml()
		{
			IProvideDesignTimeHtml dhtml = this.Component as IProvideDesignTimeHtml;
			if (dhtml == null)
				return base.GetDesignTimeHtml();
			return dhtml.GetDesignTimeHtml();
		}

		protected override string GetErrorDesignTimeHtml(Exception e)
		{
			string message = "<p style=\"color:red\" >" + SR.GetString("ErrorMsg_DesignTimeHTML") + ".</p><p style=\"font-size:smaller\" >" + e.Message.Replace("\\n", "<br>");
			message = message + string.Format("<br><a href=\"{0}\" >{0}</a>", e.HelpLink);
			if ((e.InnerException != null))
				message = message + "<br><span style='background:yellow'>" + e.InnerException.Message + "</span>";
			return CreatePlaceHolderDesignTimeHtml(message);
		}

		/// <summary>The Quick Design smart tag; the click resolves OnQuickDesignClick at click time.</summary>
		public override DesignerActionListCollection ActionLists
		{
			get
			{
				if (actionLists == null)
					actionLists = new DesignerActionListCollection(new DesignerActionList[] { new DesignerBaseDesignerActionList(Component, new EventHandler((object sender, EventArgs e) => OnQuickDesignClick(sender, e))) });
				return actionLists;
			}
		}
	}
}
