/*
 * Designer for data-bound web controls that adds a Quick Design verb and an About verb, lets the
 * control supply its own design-time HTML when it can, and formats design-time errors as HTML. The
 * verb collection and the action-list collection are each built once on first read and then
 * cached. The Quick Design verb and the smart-tag Quick Design action both end in the virtual
 * OnQuickDesignClick, which does nothing here, so a subclass gives them behaviour by overriding
 * it.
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
    public abstract class DataBoundControlDesignerBase : DataBoundControlDesigner
    {
        private DesignerVerbCollection verbs = null;
		private DesignerVerb navBarVerb = null;
        private DesignerHelper helper = null;
        private DesignerVerb quickDesignVerb = null;


        public DataBoundControlDesignerBase()
        {
        }

        public override DesignerVerbCollection Verbs
        {
            get
            {
                // Built on first access only; later reads return the same collection, so
                // QuickDesignVerb stays null until Verbs has been read once.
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
		/// Target of both the Quick Design verb and the Quick Design action-list entry; override it
		/// to give either one an effect.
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
			// is shown modally and disposed once it closes.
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
            // Replace turns the two-character sequence backslash-n, not a newline character, into
            // a line break; the help link is used as both the href and the link text, and an inner
            // exception's message is appended on a highlighted line.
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
            // The tag is marked dirty first, then the change is raised with no member and empty
            // old and new values.
            Tag.SetDirty(true);
            base.RaiseComponentChanged(null, "", "");
        }

        DesignerActionListCollection _ActionLists;
        public override DesignerActionListCollection ActionLists
        {
            get
            {
                // Holds only the Quick Design list and leaves out the base class's action lists;
                // the lambda calls the overridable OnQuickDesignClick at click time.
                if (_ActionLists == null)
                    _ActionLists = new DesignerActionListCollection(new DesignerActionList[] { new DesignerBaseDesignerActionList(Component, new EventHandler((object sender, EventArgs e) =>
                    {
                        OnQuickDesignClick(sender, e);
                    })) });
                return _ActionLists;
            }
        }
    }
}
