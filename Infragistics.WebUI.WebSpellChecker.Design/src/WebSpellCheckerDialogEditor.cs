using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.WebSpellChecker.Design
{
    #region Custom Editors

    #region class WebSpellCheckerDialogEditor
    /// <summary>
    /// WebSpellChecker Dialog IDs editor
    /// </summary>
    public class WebSpellCheckerDialogEditor : UITypeEditorListBase
    {
        /// <summary>
        /// Ctor.
        /// </summary>
        public WebSpellCheckerDialogEditor() { }

        /// <summary>
        /// Override for base method.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="provider"></param>
        /// <param name="value"></param>
        /// <param name="currentEntry"></param>
        /// <returns></returns>
        protected override object[] GetListItems(ITypeDescriptorContext context, IServiceProvider provider, object value, ref object currentEntry)
        {
            ArrayList dlgList = new ArrayList();
            IDesignerHost currentHost = provider.GetService(typeof(IDesignerHost)) as IDesignerHost;
            foreach (IComponent control in currentHost.Container.Components)
            {
                if (control.GetType() == typeof(WebSpellCheckerDialog))
                {
                    dlgList.Add(((System.Web.UI.Control)control).ID);
                }
            }

            return dlgList.ToArray();
        }

        /// <summary>
        /// Override for base method.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="provider"></param>
        /// <param name="value"></param>
        /// <param name="selectedEntry"></param>
        /// <returns></returns>
        protected override object ValidateEditItem(ITypeDescriptorContext context, IServiceProvider provider, object value, object selectedEntry)
        {
            return (selectedEntry);
        }

    }
    #endregion // WebSpellCheckerDialogEditor

    #endregion // Custom Editors
}
