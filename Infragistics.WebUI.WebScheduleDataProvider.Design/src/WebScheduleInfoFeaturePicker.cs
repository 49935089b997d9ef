/*
 * Edits the schedule that a schedule data provider points at, and supplies the property editor
 * that picks that schedule by ID. When values are initialized, the feature picker page reads the
 * provider's WebScheduleInfo into two check boxes and a weekday list. Each change handler writes
 * its edit straight back, and apply writes all three values again. The ID editor gives the base
 * editor a consumer that lists the page's controls and accepts only controls whose type is exactly
 * WebScheduleInfo. On a new choice, the consumer sets WebScheduleInfoID and notifies the
 * provider's designer with the "MakeFormDirty" sender.
 */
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
        /// <summary>
        /// The combo box holds the names of the FirstDayOfWeek enum, so the selected item is a
        /// string that Enum.Parse turns back into the value.
        /// </summary>
        private System.Windows.Forms.CheckBox AllowRecurringAppointments;
        private System.Windows.Forms.CheckBox AllowAllDayEvents;
        private System.Windows.Forms.Label FirstDayOfWeekLabel;
        private System.Windows.Forms.ComboBox FirstDayOfWeek;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The base constructor runs first and the controls exist only after InitializeComponent,
        /// so nothing in the base constructor can reach them.
        /// </summary>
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
            // Owned components are released only on an explicit Dispose, not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>The schedule the provider serves (named by its WebScheduleInfoID); null when there is none.</summary>
        public WebScheduleInfo WebScheduleInfo
        {
            get
            {
                // The schedule is looked up again on every read and never cached. It is null when
                // the control is not a WebScheduleDataProviderBase or the provider has no
                // schedule.
                WebScheduleDataProviderBase provider = this.SmartWebControl as WebScheduleDataProviderBase;
                return provider == null ? null : provider.WebScheduleInfo;
            }
        }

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
            this.AllowRecurringAppointments.Location = new System.Drawing.Point(16, 16);
            this.AllowRecurringAppointments.Size = new System.Drawing.Size(284, 22);
            this.AllowRecurringAppointments.Text = "Allow recurring appointments";
            this.AllowRecurringAppointments.CheckedChanged += new System.EventHandler(this.AllowRecurringAppointments_CheckedChanged);
            this.AllowAllDayEvents.Location = new System.Drawing.Point(16, 42);
            this.AllowAllDayEvents.Size = new System.Drawing.Size(284, 22);
            this.AllowAllDayEvents.Text = "Allow all day events";
            this.AllowAllDayEvents.CheckedChanged += new System.EventHandler(this.AllowAllDayEvents_CheckedChanged);
            this.FirstDayOfWeekLabel.Location = new System.Drawing.Point(16, 71);
            this.FirstDayOfWeekLabel.Size = new System.Drawing.Size(150, 20);
            this.FirstDayOfWeekLabel.Text = "First day of week:";
            this.FirstDayOfWeek.Location = new System.Drawing.Point(170, 68);
            this.FirstDayOfWeek.Size = new System.Drawing.Size(130, 21);
            this.FirstDayOfWeek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FirstDayOfWeek.Items.AddRange(Enum.GetNames(typeof(Infragistics.WebUI.WebSchedule.FirstDayOfWeek)));
            this.FirstDayOfWeek.SelectedIndexChanged += new System.EventHandler(this.FirstDayOfWeek_SelectedIndexChanged);
            this.Controls.Add(this.AllowRecurringAppointments);
            this.Controls.Add(this.AllowAllDayEvents);
            this.Controls.Add(this.FirstDayOfWeekLabel);
            this.Controls.Add(this.FirstDayOfWeek);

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
            // Without a schedule named by the provider there is nothing to pick.
            WebScheduleInfo info = this.WebScheduleInfo;
            // With no schedule the whole page is disabled, so the user cannot change its controls.
            this.Enabled = info != null;
            if (info == null)
                return;
            // Setting Checked or SelectedItem to a value that differs from the current one raises
            // the change handlers below. Those handlers write the same value back and set IsDirty.
            this.AllowRecurringAppointments.Checked = info.EnableRecurringActivities;
            this.AllowAllDayEvents.Checked = info.AllowAllDayEvents;
            // The enum's name is used so that it matches one of the strings added in
            // InitializeComponent.
            this.FirstDayOfWeek.SelectedItem = info.FirstDayOfWeek.ToString();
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
            // OnEditValues here always returns true, so only a missing schedule stops the write.
            // The values repeat what the handlers have already written.
            if (!OnEditValues() || this.WebScheduleInfo == null)
                return;
            this.WebScheduleInfo.EnableRecurringActivities = this.AllowRecurringAppointments.Checked;
            this.WebScheduleInfo.AllowAllDayEvents = this.AllowAllDayEvents.Checked;
            // With no selection, the schedule's current FirstDayOfWeek is left unchanged.
            if (this.FirstDayOfWeek.SelectedItem != null)
                this.WebScheduleInfo.FirstDayOfWeek = (Infragistics.WebUI.WebSchedule.FirstDayOfWeek)Enum.Parse(typeof(Infragistics.WebUI.WebSchedule.FirstDayOfWeek), (string)this.FirstDayOfWeek.SelectedItem);
        }

        // Each edit is written to the schedule at once and marks the dialog dirty.
        private void AllowRecurringAppointments_CheckedChanged(object sender, EventArgs e)
        {
            // The null check covers a provider without a schedule, which could otherwise raise a
            // null reference.
            if (this.WebScheduleInfo == null)
                return;
            this.WebScheduleInfo.EnableRecurringActivities = this.AllowRecurringAppointments.Checked;
            this.IsDirty = true;
        }

        private void AllowAllDayEvents_CheckedChanged(object sender, EventArgs e)
        {
            if (this.WebScheduleInfo == null)
                return;
            this.WebScheduleInfo.AllowAllDayEvents = this.AllowAllDayEvents.Checked;
            this.IsDirty = true;
        }

        private void FirstDayOfWeek_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is null when nothing is chosen, and Enum.Parse cannot take that, so the
            // handler returns first.
            if (this.WebScheduleInfo == null || this.FirstDayOfWeek.SelectedItem == null)
                return;
            this.WebScheduleInfo.FirstDayOfWeek = (Infragistics.WebUI.WebSchedule.FirstDayOfWeek)Enum.Parse(typeof(Infragistics.WebUI.WebSchedule.FirstDayOfWeek), (string)this.FirstDayOfWeek.SelectedItem);
            this.IsDirty = true;
        }
        #endregion OnApplyChanges

        #region OnEditValues
        /// <summary>
        /// OnEditValues
        /// </summary>
        protected override bool OnEditValues()
        {
            // Always succeeds, so validation never blocks OnApplyChanges.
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
        /// <summary>
        /// Each editor gets its own consumer, so the consumer's predicate and target persist for as
        /// long as the editor does.
        /// </summary>
        public WebScheduleDataProviderIDEditor()
            : base(new ConsumerImpl()) { }

        /// <summary>
        /// ConsumerImpl of WebScheduleDataProvider
        /// </summary>
        protected class ConsumerImpl : Infragistics.WebUI.Design.IControlIDEditorConsumer
        {
            WebScheduleDataProviderBase webScheduleDataProviderBase;
            /// <summary>
            /// Signature shared by the two matching strategies. It returns whether a control is
            /// listed and, through sel, whether that control is marked selected.
            /// </summary>
            delegate bool IsApplicablePredicate(System.Web.UI.Control ctrl, int cnt, ref bool sel);
            IsApplicablePredicate fnIsApplicable;

            public ConsumerImpl()
            {
                // Starts in first-match mode, and the first schedule found switches it to
                // isApplicableSubsequent.
                fnIsApplicable = new IsApplicablePredicate(isApplicableFirstMatch);
            }

            Type IControlIDEditorConsumer.BoundType { get { return typeof(WebScheduleDataProviderBase); } }
            System.Web.UI.ControlCollection IControlIDEditorConsumer.GetControls(object target)
            {
                this.webScheduleDataProviderBase = target as WebScheduleDataProviderBase;
                // Records the target for the later IsApplicable and isApplicableSubsequent calls,
                // then returns the Page's own Controls collection.
                return this.webScheduleDataProviderBase.Page.Controls;
            }

            void IControlIDEditorConsumer.OnValueChanged(object target, string controlID)
            {
                // The target may be a different provider from the one GetControls recorded, so it
                // is replaced before use.
                if (this.webScheduleDataProviderBase != target)
                {
                    this.webScheduleDataProviderBase = target as WebScheduleDataProviderBase;
                }
                // Choosing the ID that is already set changes nothing and sends no notification.
                if (this.webScheduleDataProviderBase.WebScheduleInfoID.Equals(controlID))
                {
                    return;
                }
                // Setting the value through the property descriptor, instead of assigning it
                // directly, routes the change through the component's descriptor.
                TypeDescriptor.GetProperties(this.webScheduleDataProviderBase)["WebScheduleInfoID"].SetValue(this.webScheduleDataProviderBase, controlID);
                IDesignerHost host = (this.webScheduleDataProviderBase.Site.GetService(typeof(IDesignerHost)) as IDesignerHost);
                if (host != null)
                {
                    DesignerBase designer = (host.GetDesigner(this.webScheduleDataProviderBase) as DesignerBase);
                    if (designer != null)
                    {
                        // The shown designer handles this sender by copying the provider's new
                        // WebScheduleInfoID into its action list. The list's WebScheduleInfoID
                        // setter then applies that copy in place of its incoming value.
                        designer.OnComponentChanged("MakeFormDirty", null);
                    }
                }
            }

            private bool isApplicable(System.Web.UI.Control control)
            {
                Type controlType = control.GetType();
                Type swiType = typeof(WebScheduleInfo);
                // The test is exact type equality, so controls of a type derived from
                // WebScheduleInfo are not offered.
                return (controlType == swiType);
            }

            private bool isApplicableFirstMatch(System.Web.UI.Control control, int count, ref bool setSelected)
            {
                if (isApplicable(control))
                {
                    // The first schedule found is marked selected whatever its ID is.
                    setSelected = true;
                    // From here on, every later control, in this listing and in any later one by
                    // this consumer, goes through isApplicableSubsequent.
                    this.fnIsApplicable = new IsApplicablePredicate(isApplicableSubsequent);
                    return true;
                }
                return false;
            }

            private bool isApplicableSubsequent(System.Web.UI.Control control, int count, ref bool setSelected)
            {
                if (isApplicable(control))
                {
                    // Example: the page holds schedules A then B, and the provider's ID is "B". A
                    // is marked by the first-match rule, and B is marked because its ID matches.
                    setSelected = control.ID == webScheduleDataProviderBase.WebScheduleInfoID;
                    return true;
                }
                return false;
            }

            bool IControlIDEditorConsumer.IsApplicable(System.Web.UI.Control control, int count, ref bool setSelected)
            {
                // Until GetControls or OnValueChanged has recorded a provider, no control is
                // listed.
                return this.webScheduleDataProviderBase != null && this.fnIsApplicable(control, count, ref setSelected);
            }
        }
    }
    #endregion WebScheduleDataProviderIDEditor
}
