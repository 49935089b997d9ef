using System.Windows.Forms;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.WebControls;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;

namespace Infragistics.WebUI.WebSchedule.Design
{
	/// <summary>
	/// Build dialog of a schedule view: the view's feature picker is the page "FeaturePicker",
	/// reached through a bold node put first under "Basic Settings" and selected when the dialog
	/// opens, as in <see cref="DayOrientedScheduleViewDesignerForm"/>.
	/// </summary>
	public class ScheduleViewDesignerForm : SmartControlDesignerForm
	{
		public ScheduleViewDesignerForm() : base()
		{
		}

		protected ScheduleViewDesignerForm(SmartWebControl view, SmartControlDesigner smartControlDesigner, string caption)
			: base(view, smartControlDesigner, caption)
		{
		}

		/// <summary>Adds the feature picker page; the subclasses call it with their view's picker.</summary>
		protected void AddFeaturePicker(SmartFeaturePicker featurePicker)
		{
			featurePicker.Dock = DockStyle.Fill;
			featurePicker.Name = "FeaturePicker";
			featurePicker.TabIndex = 0;
			AddDesignerPage("FeaturePicker", "FeaturePicker", featurePicker);
		}

		protected override void PopulateTreeWithExtendedNodes()
		{
			UltraTreeNode featurePicker = new UltraTreeNode("FeaturePicker", SR.GetString("FeaturePicker"));
			featurePicker.Override.NodeAppearance.Image = 3;
			featurePicker.Override.SelectedNodeAppearance.Image = featurePicker.Override.NodeAppearance.Image;
			featurePicker.Override.NodeSpacingBefore = 8;
			featurePicker.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
			featurePicker.Tag = new FeaturePickerNodeInfo();
			TreeView.Nodes["Basic Settings"].Nodes.Insert(0, featurePicker);
			featurePicker.Selected = true;
			TreeView.ExpandAll();
		}

		protected override void SetTabPageFromTreeNode(UltraTreeNode node)
		{
			if (node.Tag is FeaturePickerNodeInfo)
				this.tabMain.Tabs["FeaturePicker"].Selected = true;
			else if (node.Tag is NodeInfo)
				base.SetTabPageFromTreeNode(node);
		}

		/// <summary>Tags the feature picker's node, apart from the property page nodes.</summary>
		private class FeaturePickerNodeInfo : NodeInfo
		{
			internal FeaturePickerNodeInfo() : base(NodeType.PropertyInfo, null)
			{
			}
		}
	}

	/// <summary>Build dialog of the <see cref="WebCalendarView"/>.</summary>
	public class WebCalendarViewDesignerForm : ScheduleViewDesignerForm
	{
		public WebCalendarViewDesignerForm(WebCalendarView view, SmartControlDesigner smartControlDesigner, string caption)
			: base(view, smartControlDesigner, caption)
		{
			AddFeaturePicker(new WebCalendarViewFeaturePicker(this, view));
		}
	}

	/// <summary>Build dialog of the <see cref="WebDayView"/>.</summary>
	public class WebDayViewDesignerForm : ScheduleViewDesignerForm
	{
		public WebDayViewDesignerForm(WebDayView view, SmartControlDesigner smartControlDesigner, string caption)
			: base(view, smartControlDesigner, caption)
		{
			AddFeaturePicker(new WebDayViewFeaturePicker(this, view));
		}
	}

	/// <summary>Build dialog of the <see cref="WebMonthView"/>.</summary>
	public class WebMonthViewDesignerForm : ScheduleViewDesignerForm
	{
		public WebMonthViewDesignerForm(WebMonthView view, SmartControlDesigner smartControlDesigner, string caption)
			: base(view, smartControlDesigner, caption)
		{
			AddFeaturePicker(new WebMonthViewFeaturePicker(this, view));
		}
	}

	/// <summary>Build dialog of the <see cref="WebWeekView"/>.</summary>
	public class WebWeekViewDesignerForm : ScheduleViewDesignerForm
	{
		public WebWeekViewDesignerForm(WebWeekView view, SmartControlDesigner smartControlDesigner, string caption)
			: base(view, smartControlDesigner, caption)
		{
			AddFeaturePicker(new WebWeekViewFeaturePicker(this, view));
		}
	}
}
