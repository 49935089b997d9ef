using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Web;
using System.Web.UI;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.WebControls;
using Infragistics.WebUI.WebSchedule;

namespace Infragistics.WebUI.WebSchedule.Design
{
	/// <summary>
	/// Feature picker page shown in the DayOrientedScheduleView build dialog.
	/// </summary>
	public class DayOrientedScheduleViewFeaturePicker : SmartFeaturePicker
	{
		private System.ComponentModel.Container components;

		public DayOrientedScheduleViewFeaturePicker(SmartControlDesignerForm smartControlDesignerForm, DayOrientedScheduleView dayorientedscheduleview)
			: base(smartControlDesignerForm, dayorientedscheduleview)
		{
			InitializeComponent();
		}

		/// <summary>
		/// components is never assigned here, so the null check is what keeps disposal from
		/// throwing.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		public DayOrientedScheduleView DayOrientedScheduleView
		{
			// Returns null if the base was given a control of another type.
			get {return this.SmartWebControl as DayOrientedScheduleView;}
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// DayOrientedScheduleViewFeaturePicker
			// 
			this.Name = "SmartFeaturePicker";
			this.Size = new System.Drawing.Size(456, 376);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// This is called when the FeaturePicker is first created when
		/// the user initially opens and shows the feature picker.
		/// </summary>
		protected override void OnInitializeValues()
		{
		}

		/// <summary>
		/// This is called when the wizard/featurePicker has gone back to the build designer and thereby cancels the changes that were made.
		/// </summary>
		protected override void OnCancelChanges()
		{
		}

		/// <summary>
		/// Applies the changes made in the feature picker.
		/// </summary>
		protected override void OnApplyChanges()
		{
			// OnEditValues always returns true here, so this check never stops apply; it is the
			// place to veto applying changes.
			if( !this.OnEditValues() )
				return;
		}

		protected override bool OnEditValues()
		{
			return true;
		}
	}

}
