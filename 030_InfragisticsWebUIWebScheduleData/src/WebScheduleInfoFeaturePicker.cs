using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

using Infragistics.WebUI.Data;
using Infragistics.WebUI.WebControls;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.WebSchedule;
namespace Infragistics.WebUI.WebScheduleDataProvider.Design
{
    /// <summary>
    /// Feature picker page for the WebScheduleInfo.
    /// </summary>
    public class WebScheduleInfoFeaturePicker : Infragistics.WebUI.Design.SmartFeaturePicker
    {
        private System.Windows.Forms.CheckBox AllowRecurringAppointments;
        private System.Windows.Forms.CheckBox AllowAllDayEvents;
        private System.Windows.Forms.Label FirstDayOfWeekLabel;
        private System.Windows.Forms.ComboBox FirstDayOfWeek;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public WebScheduleInfoFeaturePicker(Infragistics.WebUI.Design.SmartControlDesignerForm smartControlDesignerForm, SmartWebControl smartWebControl)
            : base(smartControlDesignerForm, smartWebControl)
        {
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        public WebScheduleInfo WebScheduleInfo { get { return (this.SmartWebControl as WebScheduleInfo); } }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.AllowRecurringAppointments = new System.Windows.Forms.CheckBox();
            this.AllowAllDayEvents = new System.Windows.Forms.CheckBox();

            this.FirstDayOfWeekLabel = new System.Windows.Forms.Label();
            this.FirstDayOfWeek = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();

            // 
            // SmartFeaturePicker
            // 
            this.Name = "SmartFeaturePicker";
            this.Size = new System.Drawing.Size(456, 376);
            this.ResumeLayout(false);

        }
        #endregion Component Designer generated code

        #region OnInitializeValues
        /// <summary>
        /// OnInitializeValues
        /// </summary>
        protected override void OnInitializeValues()
        {
        }
        #endregion OnInitializeValues

        #region OnCancelChanges
        /// <summary>
        /// OnCancelChanges
        /// </summary>
        protected override void OnCancelChanges()
        {
        }
        #endregion OnCancelChanges

        #region OnApplyChanges
        /// <summary>
        /// OnApplyChanges
        /// </summary>
        protected override void OnApplyChanges()
        {
            // OnEditValues always returns true here, so the body of this branch never runs.
            if (!OnEditValues())
            {
            }
        }
        #endregion OnApplyChanges

        #region OnEditValues
        /// <summary>
        /// OnEditValues
        /// </summary>
        protected override bool OnEditValues()
        {
            return true;
        }
        #endregion OnEditValues

    }
    #region WebScheduleDataProviderIDEditor
    /// <summary>
    /// Editor for choosing the WebScheduleInfoID of a WebScheduleDataProvider
    /// </summary>
    public class WebScheduleDataProviderIDEditor : Infragistics.WebUI.Design.ControlIDEditorBase
    {
        public WebScheduleDataProviderIDEditor()
            : base(new ConsumerImpl()) { }

        /// <summary>
        /// ConsumerImpl of WebScheduleDataProvider
        /// </summary>
        protected class ConsumerImpl : Infragistics.WebUI.Design.IControlIDEditorConsumer
        {
            WebScheduleDataProviderBase webScheduleDataProviderBase;
            /// <summary>
            /// The predicate is swapped after the first match. The first WebScheduleInfo found is
            /// marked as selected, and later ones are selected only when their ID matches the
            /// current WebScheduleInfoID.
            /// </summary>
            delegate bool IsApplicablePredicate(System.Web.UI.Control ctrl, int cnt, ref bool sel);
            IsApplicablePredicate fnIsApplicable;

            public ConsumerImpl()
            {
                // Each editor instance starts in first-match mode, and that mode is never reset
                // back after the first match.
                fnIsApplicable = new IsApplicablePredicate(isApplicableFirstMatch);
            }

            Type IControlIDEditorConsumer.BoundType { get { return typeof(WebScheduleDataProviderBase); } }
            /// <summary>
            /// Caches the target so that IsApplicable can compare IDs, and lists the controls at
            /// the top level of the page.
            /// </summary>
            System.Web.UI.ControlCollection IControlIDEditorConsumer.GetControls(object target)
            {
                this.webScheduleDataProviderBase = target as WebScheduleDataProviderBase;
                return this.webScheduleDataProviderBase.Page.Controls;
            }

            void IControlIDEditorConsumer.OnValueChanged(object target, string controlID)
            {
                if (this.webScheduleDataProviderBase != target)
                {
                    this.webScheduleDataProviderBase = target as WebScheduleDataProviderBase;
                }
                // An unchanged ID is ignored, so no change notification or dirty marker is raised
                // for it. The comparison throws if WebScheduleInfoID is null.
                if (this.webScheduleDataProviderBase.WebScheduleInfoID.Equals(controlID))
                {
                    return;
                }
                TypeDescriptor.GetProperties(this.webScheduleDataProviderBase)["WebScheduleInfoID"].SetValue(this.webScheduleDataProviderBase, controlID);
                IDesignerHost host = (this.webScheduleDataProviderBase.Site.GetService(typeof(IDesignerHost)) as IDesignerHost);
                if (host != null)
                {
                    DesignerBase designer = (host.GetDesigner(this.webScheduleDataProviderBase) as DesignerBase);
                    if (designer != null)
                    {
                        // The designer is told with the marker sender so that the action list
                        // picks up the new ID. This keeps its setter from writing back a stale
                        // value.
                        designer.OnComponentChanged("MakeFormDirty", null);
                    }
                }
            }

            private bool isApplicable(System.Web.UI.Control control)
            {
                Type controlType = control.GetType();
                Type swiType = typeof(WebScheduleInfo);
                // Only an exact WebScheduleInfo type counts here; subclasses do not qualify.
                return (controlType == swiType);
            }

            private bool isApplicableFirstMatch(System.Web.UI.Control control, int count, ref bool setSelected)
            {
                if (isApplicable(control))
                {
                    setSelected = true;
                    this.fnIsApplicable = new IsApplicablePredicate(isApplicableSubsequent);
                    return true;
                }
                return false;
            }

            private bool isApplicableSubsequent(System.Web.UI.Control control, int count, ref bool setSelected)
            {
                if (isApplicable(control))
                {
                    setSelected = control.ID == webScheduleDataProviderBase.WebScheduleInfoID;
                    return true;
                }
                return false;
            }

            bool IControlIDEditorConsumer.IsApplicable(System.Web.UI.Control control, int count, ref bool setSelected)
            {
                // Nothing is applicable until GetControls has supplied a target.
                return this.webScheduleDataProviderBase != null && this.fnIsApplicable(control, count, ref setSelected);
            }
        }
    }
    #endregion WebScheduleDataProviderIDEditor
}
