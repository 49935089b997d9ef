using System;
using System.Windows.Forms;
using System.Security.Permissions;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;

namespace Infragistics.WebUI.UltraWebMenu.Design
{
    public class DesignerFormBase : UserControl
    {
        private bool _firstActivate;
        private IServiceProvider _serviceProvider;

        public DesignerFormBase() : this(null)
        {
        }

        /// <summary>
        /// Base for editor panes; the service provider may be null, and then every service lookup
        /// returns null.
        /// </summary>
        protected DesignerFormBase(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;

            _firstActivate = true;

            // The font is taken from the host's dialog style only when an IUIService is available;
            // otherwise the control keeps its default font.
            IUIService uiService = GetService(typeof(IUIService)) as IUIService ;
            if ( uiService != null )
                this.Font = ((System.Drawing.Font)(uiService.Styles["DialogFont"]));

            // Layout direction comes from the localized "RTL" resource, so any value other than
            // "RTL_False", including a missing one, turns on right-to-left.
            String rtl = SR.GetString( "RTL" );
            if ( ! String.Equals(rtl, "RTL_False", StringComparison.InvariantCulture) )
            {
                RightToLeft = RightToLeft.Yes;
            }
        }

        /// <summary>
        /// Disposes the resources used by the object.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                // Drops the provider reference so the host's services are not kept alive by a
                // disposed pane.
                _serviceProvider = null;
            }
            base.Dispose(disposing);
        }

        protected internal IServiceProvider ServiceProvider {
            get {
                return _serviceProvider;
            }
        }


        /// <summary>
        /// Gets the service object of the specified type.
        /// </summary>
        /// <param name="serviceType">An object that specifies the type of service object to get. </param>
        /// <returns>A service object of type serviceType.-or- null if there is no service object of type serviceType.</returns>
        protected override object GetService(Type serviceType) {
            if (_serviceProvider != null) {
                return _serviceProvider.GetService(serviceType);
            }
            return null;
        }

        /// <summary>
        /// Called when the form activated.  We need this because we don't want
        /// to do table selection until after the dialog is visible.
        /// </summary>
        /// <param name="e"></param>
        internal virtual void OnActivated(EventArgs e) {
            // The flag makes the initial-activation hook run exactly once, however often
            // activation is raised.
            if (_firstActivate) {
                _firstActivate = false;


                OnInitialActivated(e);
            }
        }


        /// <summary>
        /// Called only when the form is shown for the first time.
        /// This is so designers can perform custom selection after
        /// the form has been shown
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnInitialActivated(EventArgs e) {}

    }
}
