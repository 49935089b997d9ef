/*
 * Supplies design-time support for the week view control: a quick-designer form and a smart-tag
 * action list whose properties edit the control. The action list is built lazily when the smart
 * tag first asks for it. OnComponentChanged treats a "MakeFormDirty" sender as a signal: it copies
 * the control's current WebScheduleInfoID into the action list. The next set of WebScheduleInfoID
 * through the smart tag writes that copied value once, in place of the incoming one.
 */
namespace Infragistics.WebUI.WebSchedule.Design
{
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing.Design;
	using System.Reflection;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;
	using System.Web.UI;
	using System.Web.UI.Design;
	using System.Design;
	using System.Security.Permissions;
	using System.Web;
	using System.Drawing.Drawing2D;

	using Infragistics.WebUI.WebSchedule;
	using Infragistics.WebUI.Shared;


	public class WebWeekViewDesigner : Infragistics.WebUI.Design.SmartControlDesigner
	{
		#region Member Variables

		private DesignerActionListCollection actionLists;
		private WebWeekViewActionList actionList;

		#endregion //Member Variables

		#region CreateQuickDesigner

		protected override Infragistics.WebUI.Design.SmartControlDesignerForm CreateQuickDesigner()
		{
			// The component is cast directly to WebWeekView, so this throws if the designer is
			// attached to another component type.
			return new WebWeekViewDesignerForm((WebWeekView)this.Component, this, "WebWeekView");
		}

		/// <summary>The smart tag: the view's action list, kept so "MakeFormDirty" can hand it the new ID.</summary>
		public override DesignerActionListCollection ActionLists
		{
			get
			{
				// Built once and then reused, so the actionList field always refers to the list
				// the smart tag shows; until the first call both fields are null.
				if (actionLists == null)
				{
					actionList = new WebWeekViewActionList(Component, new EventHandler(OnQuickDesignClick));
					actionLists = new DesignerActionListCollection(new DesignerActionList[] { actionList });
				}
				return actionLists;
			}
		}

		#endregion //CreateQuickDesigner

		#region OnComponentChanged

		public override void OnComponentChanged(Object sender, ComponentChangedEventArgs ce)
		{
			// The sender is compared with a string rather than a component; for this signal the
			// early return skips the base change handling entirely.
			if ( sender!= null && sender.Equals("MakeFormDirty") )
			{
				// If the smart tag has never been opened, actionList is still null and no value is
				// stored.
				if ( this.actionList != null )
					this.actionList.webScheduleInfoID = ((WebScheduleViewBase)this.Component).WebScheduleInfoID;

				return;
			}

			base.OnComponentChanged (sender, ce);
		}
		#endregion // OnComponentChanged 

		#region WebWeekViewActionList
		
		internal class WebWeekViewActionList : Infragistics.WebUI.Design.DesignerBaseDesignerActionList
		{
			/// <summary>
			/// One-shot override for the WebScheduleInfoID setter; non-null only between a
			/// "MakeFormDirty" notification and the next set.
			/// </summary>
			internal string webScheduleInfoID;

			internal WebWeekViewActionList(	System.ComponentModel.IComponent component, System.EventHandler onQuickDesign	) 
				: base (component, onQuickDesign)
			{
			}

			/// <summary>
			/// The as-cast yields null when the component is not a WebWeekView.
			/// </summary>
			private WebWeekView Week
			{
				get	{	return this.Component as WebWeekView;		}
			}

			public override DesignerActionItemCollection GetSortedActionItems()
			{
				// The base items come first and this view's entries are appended after them. Each
				// property item names a property of this class by string, so a renamed property
				// must be renamed here too.
				DesignerActionItemCollection items = base.GetSortedActionItems();

				items.Add( new DesignerActionHeaderItem(SR.GetString("WebSchedule_ALH_Properties"))	);

				items.Add( new DesignerActionPropertyItem(
					"WebScheduleInfoID", 
					SR.GetString("WebSchedule_ALI_ScheduleInfoId"),
					SR.GetString("WebSchedule_ALH_Properties"), 
					SR.GetString("WebSchedule_ALD_ScheduleInfoId")	) );

				items.Add( new DesignerActionPropertyItem(
					"CaptionFormat", 
					SR.GetString("DOSV_ALI_CaptionFormat"),
					SR.GetString("WebSchedule_ALH_Properties"), 
					SR.GetString("DOSV_ALD_CaptionFormat")	) );

				items.Add( new DesignerActionPropertyItem(
					"DayHeaderFormat", 
					SR.GetString("DOSV_ALI_DayHeaderFormat"),
					SR.GetString("WebSchedule_ALH_Properties"), 
					SR.GetString("DOSV_ALD_DayHeaderFormat")	) );

				items.Add( new DesignerActionPropertyItem(
					"TimeLabelFormat", 
					SR.GetString("DOSV_ALI_TimeLabelFormat"),
					SR.GetString("WebSchedule_ALH_Properties"), 
					SR.GetString("DOSV_ALD_TimeLabelFormat")	) );

				items.Add( new DesignerActionPropertyItem(
					"ShowHeader", 
					SR.GetString("WebSchedule_ALI_ShowHeader"),
					SR.GetString("WebSchedule_ALH_Properties"), 
					SR.GetString("WebSchedule_ALD_ShowHeader")	) );

				items.Add( new DesignerActionPropertyItem(
					"ShowButtons", 
					SR.GetString("WebSchedule_ALI_ShowButtons"),
					SR.GetString("WebSchedule_ALH_Properties"), 
					SR.GetString("WebWeekView_ALD_ShowButtons")	) );

				// The final true also exposes QuickDesign as a designer verb, not only as a
				// smart-tag entry.
				items.Add( new DesignerActionMethodItem(this, 
					"QuickDesign", SR.GetString("DesignerBaseDesignerActionList_ALM_QuickDesign"),
					SR.GetString("DesignerBaseDesignerActionList_ALH_Properties"), 
					SR.GetString("DesignerBaseDesignerActionList_ALD_QuickDesign"), true ) );

				return items;

			}

			[	Editor( typeof( Infragistics.WebUI.WebSchedule.Design.WebScheduleInfoIDEditor ), typeof( System.Drawing.Design.UITypeEditor )	)]
			public string WebScheduleInfoID
			{
				get	{	return ((WebWeekView)this.Component).WebScheduleInfoID;		}
				set
				{
					// Example: after "MakeFormDirty" stores "A", choosing "B" writes "A" and
					// clears the field; choosing "B" again then writes "B".
					if ( this.webScheduleInfoID != null )
					{
						value = this.webScheduleInfoID;
						this.webScheduleInfoID = null;
					}
					// The value goes through the property descriptor rather than a direct
					// assignment, so the designer's change handling sees the edit.
					TypeDescriptor.GetProperties ( (WebWeekView)this.Component )[ "WebScheduleInfoID" ].SetValue( (WebWeekView)this.Component , value );
				}
			}       
  
			/// <summary>
			/// The smart-tag name differs from the control property it edits,
			/// NavigationButtonsVisible; the same renaming applies to the properties below.
			/// </summary>
			public bool ShowButtons
			{
				get	{	return Week.NavigationButtonsVisible;	}
				set
				{
					TypeDescriptor.GetProperties ( Week )[ "NavigationButtonsVisible" ].SetValue( Week , value );
				}
			}

			public bool ShowHeader
			{
				get	{	return Week.CaptionHeaderVisible;		}
				set
				{
					TypeDescriptor.GetProperties ( Week )[ "CaptionHeaderVisible" ].SetValue( Week , value );
				}
			}

			public string CaptionFormat
			{
				get	{	return Week.CaptionFormatString;	}
				set
				{
					TypeDescriptor.GetProperties ( Week )[ "CaptionFormatString" ].SetValue( Week , value );
				}
			}


			public string DayHeaderFormat
			{
				get	{	return Week.DayHeaderFormatString;	}
				set
				{
					TypeDescriptor.GetProperties ( Week )[ "DayHeaderFormatString" ].SetValue( Week , value );
				}
			}

			public string TimeLabelFormat
			{
				get	{	return Week.TimeLabelFormatString;	}
				set
				{
					TypeDescriptor.GetProperties ( Week )[ "TimeLabelFormatString" ].SetValue( Week , value );
				}
			}
		}

		#endregion //WebWeekViewActionList

	}
}
