/*
 * A user control base for design-time forms that gets its services from a provider passed at
 * construction. It takes the host's dialog font and a right-to-left layout taken from localized
 * resources. OnActivated passes only its first call on to OnInitialActivated, so subclasses do
 * one-time setup there.
 */
namespace Infragistics.WebUI.UltraWebTree.Design
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;

    public class DesignerFormBase : UserControl
    {
        private bool _firstActivate;
        private IServiceProvider _serviceProvider;

        public DesignerFormBase() : this(null)
        {
        }

        protected DesignerFormBase(IServiceProvider serviceProvider)
        {
            this._serviceProvider = serviceProvider;
            this._firstActivate = true;
            // GetService runs during construction, and the parameterless constructor passes null,
            // so that path applies no font.
            IUIService service = (IUIService) this.GetService(typeof(IUIService));
            if (service != null)
            {
                this.Font = (Font) service.Styles["DialogFont"];
            }
            string str = SR.GetString("RTL");
            // Any resource value other than exactly RTL_False, including null for a missing entry,
            // turns on right-to-left layout.
            if (!string.Equals(str, "RTL_False", StringComparison.InvariantCulture))
            {
                this.RightToLeft = RightToLeft.Yes;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Once the provider is dropped, later GetService calls return null.
                this._serviceProvider = null;
            }
            base.Dispose(disposing);
        }

        protected override object GetService(Type serviceType)
        {
            if (this._serviceProvider != null)
            {
                return this._serviceProvider.GetService(serviceType);
            }
            return null;
        }

        internal virtual void OnActivated(EventArgs e)
        {
            if (this._firstActivate)
            {
                this._firstActivate = false;
                this.OnInitialActivated(e);
            }
        }

        protected virtual void OnInitialActivated(EventArgs e)
        {
        }

        protected internal IServiceProvider ServiceProvider
        {
            get
            {
                return this._serviceProvider;
            }
        }
    }
}
