/*
 * Supplies design-time support for a WebDayView: a quick designer form and a smart-tag action list
 * for the schedule-info ID, time slot interval, visible days, caption text, and header and
 * navigation-button visibility. The designer builds one action list on first request and keeps a
 * reference to it. A component-changed notification whose sender is "MakeFormDirty" copies the
 * view's current WebScheduleInfoID into that list instead of reaching the base designer. The next
 * WebScheduleInfoID set through the list uses that copied ID once. Every action-list property
 * writes through TypeDescriptor instead of assigning the view's property directly.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;

using Infragistics.WebUI.Design;
using Infragistics.WebUI.WebSchedule;
#endregion

namespace Infragistics.WebUI.WebSchedule.Design
{
    public class WebDayViewDesigner : SmartControlDesigner
    {
        #region Members

        /// <summary>
        /// Created together with actionList on the first ActionLists read and reused afterwards.
        /// </summary>
        private DesignerActionListCollection actionLists;
        /// <summary>
        /// Kept separately so OnComponentChanged can hand it a pending ID; null until the smart
        /// tag's lists are first requested.
        /// </summary>
        private WebDayViewActionList actionList;
		#endregion

        #region CreateQuickDesigner method
		protected override SmartControlDesignerForm CreateQuickDesigner()
		{
            // The string passed last is the fixed name "WebDayView", not the component's ID.
            return new WebDayViewDesignerForm((WebDayView)this.Component, this, "WebDayView");
		}

		/// <summary>The smart tag: the view's action list, kept so "MakeFormDirty" can hand it the new ID.</summary>
		public override DesignerActionListCollection ActionLists
		{
			get
			{
				// Built only once, so later reads return the same list, and the actionList that
				// OnComponentChanged updates is the one the smart tag shows.
				if (actionLists == null)
				{
					actionList = new WebDayViewActionList(Component, new EventHandler(OnQuickDesignClick));
					actionLists = new DesignerActionListCollection(new DesignerActionList[] { actionList });
				}
				return actionLists;
			}
		}
        #endregion     

        #region OnComponentChanged method
        public override void OnComponentChanged(object sender, ComponentChangedEventArgs ce)
        {
            // Compares the sender itself to the string, so only that exact string takes this
            // branch; null and any other sender fall through to the base handler.
            if (sender != null && sender.Equals("MakeFormDirty"))
            {
                // If the action lists were never requested, there is no list to update and the ID
                // is not stored anywhere.
                if (actionList != null)
                {
                    actionList.webScheduleInfoID = ((WebDayView)this.Component).WebScheduleInfoID;
                }
            }
            else
            {
                base.OnComponentChanged(sender, ce);
            }
        }
    
        #endregion       

        #region Nested Classes

        #region WebDayView class
        internal class WebDayViewActionList : DesignerBaseDesignerActionList
        {
            /// <summary>
            /// Pending ID set by the designer and used by the next WebScheduleInfoID set, then
            /// cleared.
            /// </summary>
            internal string webScheduleInfoID;

            #region Constructor
            internal WebDayViewActionList(IComponent component, EventHandler onQuickDesign) : base(component, onQuickDesign)
            { }
            #endregion

            #region Day Property
            private WebDayView Day
            {
                get { return Component as WebDayView; }
            }
            #endregion

            #region GetSortedActionItems method
            public override DesignerActionItemCollection GetSortedActionItems()	
            {		
                // The base items come first, then a header and six property items, all in the same
                // Properties category.
                DesignerActionItemCollection items = base.GetSortedActionItems(); 
                items.Add(new DesignerActionHeaderItem(SR.GetString("WebSchedule_ALH_Properties")));

                items.Add(new DesignerActionPropertyItem("WebScheduleInfoID", SR.GetString("WebSchedule_ALI_ScheduleInfoId"), SR.GetString("WebSchedule_ALH_Properties"), SR.GetString("WebSchedule_ALD_ScheduleInfoId")));  
                items.Add(new DesignerActionPropertyItem("TimeSlotInterval", SR.GetString("WebDayView_ALI_TimeSlotInterval"), SR.GetString("WebSchedule_ALH_Properties"), SR.GetString("WebDayView_ALD_TimeSlotInterval")));  
                items.Add(new DesignerActionPropertyItem("VisibleDays", SR.GetString("WebDayView_ALI_VisibleDays"), SR.GetString("WebSchedule_ALH_Properties"), SR.GetString("WebDayView_ALD_VisibleDays")));

                items.Add(new DesignerActionPropertyItem("CaptionText", SR.GetString("WebDayView_ALI_CaptionText"), SR.GetString("WebSchedule_ALH_Properties"), SR.GetString("WebDayView_ALI_CaptionText")));
                items.Add(new DesignerActionPropertyItem("ShowHeader", SR.GetString("WebSchedule_ALI_ShowHeader"), SR.GetString("WebSchedule_ALH_Properties"), SR.GetString("WebSchedule_ALD_ShowHeader")));
                items.Add(new DesignerActionPropertyItem("ShowButtons", SR.GetString("WebSchedule_ALI_ShowButtons"), SR.GetString("WebSchedule_ALH_Properties"), SR.GetString("WebDayView_ALD_ShowButtons")));
                
                return items;	 	
            }
            #endregion

            #region WebScheduleInfoID Property
            [Editor(typeof(Infragistics.WebUI.WebSchedule.Design.WebScheduleInfoIDEditor), typeof(UITypeEditor))]
            public string WebScheduleInfoID
            {
                get { return ((WebScheduleViewBase)this.Component).WebScheduleInfoID; }
                set 
                {
                    // A pending ID overrides the incoming value once. For example, if the pending
                    // ID is "info1" and the editor supplies "info2", "info1" is written and the
                    // field becomes null, so a later set uses its own value.
                    if (this.webScheduleInfoID != null)
                    {
                        value = this.webScheduleInfoID;
                        this.webScheduleInfoID = null;
                    }
                
                    // Setting through the property descriptor goes through the component's
                    // registered property rather than a direct assignment.
                    TypeDescriptor.GetProperties(this.Component)["WebScheduleInfoID"].SetValue(
                        this.Component, value);
                }
            }
            #endregion       

            #region ShowButtons Property
            public bool ShowButtons
            {
                // The ShowButtons item maps onto the view's NavigationButtonsVisible property.
                get { return this.Day.NavigationButtonsVisible; }
                set { TypeDescriptor.GetProperties(this.Day)["NavigationButtonsVisible"].SetValue(
                    this.Day, value); }
            }
            #endregion

            #region ShowHeader Property
            public bool ShowHeader
            {
                // The ShowHeader item maps onto CaptionHeaderVisible, and CaptionText below maps
                // onto CaptionHeaderText.
                get { return this.Day.CaptionHeaderVisible; }
                set { TypeDescriptor.GetProperties(this.Day)["CaptionHeaderVisible"].SetValue(
                    this.Day, value); }
            }
            #endregion
      
            #region CaptionText Property
            public string CaptionText
            {
                get { return this.Day.CaptionHeaderText; }
                set { TypeDescriptor.GetProperties(this.Day)["CaptionHeaderText"].SetValue(
                    this.Day, value); }
            }
            #endregion

            #region VisibleDays Property
            public int VisibleDays
            {
                get { return this.Day.VisibleDays; }
                // The value is passed to the view's own VisibleDays descriptor unchanged, with no
                // range check here.
                set { TypeDescriptor.GetProperties(this.Day)["VisibleDays"].SetValue(
                    this.Day, value); }
            }
            #endregion       

            #region TimeSlotInterval Property
			public TimeSlotInterval TimeSlotInterval
			{
				// The enum value is read from and written to the view's property of the same name.
				get { return this.Day.TimeSlotInterval; }
				set { TypeDescriptor.GetProperties(this.Day)["TimeSlotInterval"].SetValue(
					this.Day, value); }
			}
			#endregion
		}
        #endregion

        #endregion       
    }
}
