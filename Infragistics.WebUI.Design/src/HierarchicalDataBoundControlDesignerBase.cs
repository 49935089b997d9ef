/*
 * Designer for hierarchical data-bound web controls, with the same Quick Design and About verbs,
 * design-time HTML hand-off and error formatting as DataBoundControlDesignerBase. Verbs and action
 * lists are built on first read and then cached. Unlike that class, it keeps the action lists the
 * base designer supplies and adds a Quick Design list after them. That list, like the Quick Design
 * verb, ends in the virtual OnQuickDesignClick, which does nothing unless a subclass overrides it.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.Design.WebControls;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.Design
{
    /// <summary>
    /// Summary description for HierarchicalDataBoundControlDesignerBase.
    /// </summary>
    public abstract class HierarchicalDataBoundControlDesignerBase : HierarchicalDataBoundControlDesigner
    {
        private DesignerVerbCollection verbs = null;
        private DesignerHelper helper = null;
        private DesignerVerb quickDesignVerb = null;


        public HierarchicalDataBoundControlDesignerBase()
        {
        }

        public override DesignerVerbCollection Verbs
        {
            get
            {
                // Filled only once; QuickDesignVerb returns null until this getter has run.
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

        /// <summary>
        /// Override point shared by the Quick Design verb and the Quick Design smart-tag action.
        /// </summary>
        protected virtual void OnQuickDesignClick(object sender, EventArgs e)
        {
            //Do nothing
        }

		/// <summary>
		/// Returns a reference to the Quick Design designer verb.
		/// </summary>
		protected DesignerVerb QuickDesignVerb
		{
            get { return this.quickDesignVerb; }
        }

        private void ShowAboutBox(object sender, System.EventArgs e) 
		{
			// Components that do not implement IUltraLicensedComponent get no dialog; the dialog
			// is modal and is disposed after it closes.
			IUltraLicensedComponent licensedComponent = this.Component as IUltraLicensedComponent;
			if (licensedComponent != null)
			{
				AboutDialog d = new AboutDialog(licensedComponent);
				d.ShowDialog();
				d.Dispose();
			}
        }


        /// <summary>
        /// Returns Design Time HTML text from underlying Control sub-class if the class implements IProvideDesignTimeHtml
        /// </summary>
        /// <returns></returns>
        public override string GetDesignTimeHtml()
        {
            // When the component renders its own design-time markup, that string is used
            // unchanged; otherwise the base designer renders the control.
            IProvideDesignTimeHtml dhtml = this.Component as IProvideDesignTimeHtml;
            // if the Cmponent being designed doesn't support it then 
            // simply do the base thing
            if (dhtml == null)
            {
                return base.GetDesignTimeHtml();
            }

            return dhtml.GetDesignTimeHtml();
            
        }

        protected override string GetErrorDesignTimeHtml(Exception e)
        {
            // The error placeholder shows the resource message, then the exception message with
            // literal backslash-n sequences turned into line breaks, then the help link as both
            // href and text, and then any inner exception message on a highlighted line.
            string message = "<p style=\"color:red\" >" + SR.GetString("ErrorMsg_DesignTimeHTML") + ".</p><p style=\"font-size:smaller\" >" + e.Message.Replace("\\n", "<br>");
            
            message = message + string.Format("<br><a href=\"{0}\" >{0}</a>", e.HelpLink);

            if ((e.InnerException != null))
            {
                message = message + "<br><span style='background:yellow'>" + e.InnerException.Message + "</span>";
            }
            
            return CreatePlaceHolderDesignTimeHtml(message);
        }

        public void RaiseComponentChanged()
        {
            // Marks the control's tag dirty first, then raises the change with no member and empty
            // old and new values.
            Tag.SetDirty(true);
            base.RaiseComponentChanged(null, "", "");
        }


        DesignerActionListCollection _ActionLists;
        public override DesignerActionListCollection ActionLists
        {
            get
            {
                if (_ActionLists == null)
                {
                    _ActionLists = new DesignerActionListCollection();
                    // The base designer's action lists come first, so the Quick Design list
                    // appears after them; the lambda calls OnQuickDesignClick at click time, so
                    // subclass overrides take effect.
                    _ActionLists.AddRange(base.ActionLists);
                    _ActionLists.Add(new DesignerBaseDesignerActionList(Component, new EventHandler((object sender, EventArgs e) =>
                    {
                        OnQuickDesignClick(sender, e);
                    })));
                }
                return _ActionLists;
            }
        }
    }
}
