using Infragistics.WebUI.Design;
using System.ComponentModel;
using Infragistics.WebUI.WebSchedule;

namespace Infragistics.WebUI.WebSchedule.Design
{
	/// <summary>
	/// Provides design-time features for Infragistics' DayOrientedScheduleView. The
	/// designer object is attached directly to the DayOrientedScheduleView via a
	/// metadata attribute decorating the control itself. The designer objects
	/// main purpose is to provide automatic smart tag and build dialog support.
	/// </summary>
	public class DayOrientedScheduleViewDesigner : SmartControlDesigner
	{
		private DayOrientedScheduleView dayorientedscheduleview;

		/// <summary>
		/// Initializes a new instance of the DayOrientedScheduleViewDesigner class.
		/// </summary>
		public DayOrientedScheduleViewDesigner() : base()
		{
			// Component is read during construction, before the designer is initialized, so this
			// field may stay null; CreateQuickDesigner reads Component again instead.
			this.dayorientedscheduleview = (DayOrientedScheduleView)this.Component;
		}
		
		/// <summary>
		/// Overridden to provide the new dialog for the DayOrientedScheduleView.
		/// </summary>
		protected override SmartControlDesignerForm CreateQuickDesigner()
		{
			// Called by the base designer to build the dialog; the string is passed as the dialog
			// caption.
			return new DayOrientedScheduleViewDesignerForm(
				(DayOrientedScheduleView)this.Component,
				this,
				"DayOrientedScheduleView");
		}

		/// <summary>
		/// This method is fired when ever a change is made to the underlying DayOrientedScheduleView control.
		/// </summary>
		/// <param name="sender">The source of the change notification.</param>
		/// <param name="e">Describes the changed component.</param>
		public override void OnComponentChanged(object sender, System.ComponentModel.Design.ComponentChangedEventArgs e)
		{
			// Adds nothing yet; kept as the hook for reacting to control changes.
			base.OnComponentChanged (sender, e);
		}
	}
}
