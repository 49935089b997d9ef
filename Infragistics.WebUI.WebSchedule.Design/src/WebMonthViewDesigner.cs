/*
 * Gives the month view a design-time experience: a smart tag whose entries edit its schedule-info
 * link, caption, header and format settings, plus a quick-design form. The designer builds one
 * action list lazily and keeps it in a field, so that a later "MakeFormDirty" notification can
 * leave the component's current WebScheduleInfoID on that list. The next write through the list's
 * WebScheduleInfoID property then applies that remembered value instead of the one it was given.
 * Every other change notification goes to the base designer.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;

namespace Infragistics.WebUI.WebSchedule.Design
{
    using Infragistics.WebUI.Design;

    /// <summary>
    /// Summary description for WebMonthViewDesigner.
    /// </summary>
    public class WebMonthViewDesigner : SmartControlDesigner
    {
        /// <summary>
        /// Created on first access to ActionLists and returned unchanged on every later access.
        /// </summary>
        DesignerActionListCollection actionLists;

        /// <summary>
        /// The single list inside actionLists; it stays null until ActionLists is read, and until
        /// then OnComponentChanged has nowhere to store the ID.
        /// </summary>
        WebMonthViewActionList actionList;

        #region InnerClasses
        /// <summary>
        /// Smart-tag entries for the month view; each public property here backs one
        /// DesignerActionPropertyItem, matched by name, and forwards to a differently named
        /// property on the view.
        /// </summary>
        internal class WebMonthViewActionList : DesignerBaseDesignerActionList
        {
            /// <summary>
            /// Pending ID set by OnComponentChanged; while it is non-null, the next
            /// WebScheduleInfoID write uses it and then clears it, so it applies only once.
            /// </summary>
            internal string webScheduleInfoID;

            internal WebMonthViewActionList(IComponent component, EventHandler onQuickDesign)
                : base(component, onQuickDesign)
            {
            }

            /// <summary>
            /// Uses "as", so it yields null instead of throwing when the component is not a
            /// WebMonthView.
            /// </summary>
            WebMonthView Month
            {
                get
                {
                    return this.Component as WebMonthView;
                }
            }


            /// <summary>
            /// Keeps the base items first, then adds one header and six property entries, all filed
            /// under the same resource-loaded category text.
            /// </summary>
            public override DesignerActionItemCollection GetSortedActionItems()
            {
                DesignerActionItemCollection items = base.GetSortedActionItems();

                items.Add(new DesignerActionHeaderItem(SR.GetString("WebSchedule_ALH_Properties")));

                // The first argument must equal a public property name on this class, because the
                // smart tag finds the property by that name.
                items.Add(new DesignerActionPropertyItem("WebScheduleInfoID",
                                                         SR.GetString("WebSchedule_ALI_ScheduleInfoId"),
                                                         SR.GetString("WebSchedule_ALH_Properties"),
                                                         SR.GetString("WebSchedule_ALD_ScheduleInfoId")));

                items.Add(new DesignerActionPropertyItem("CaptionFormat",
                                                                 SR.GetString("DOSV_ALI_CaptionFormat"),
                                                                 SR.GetString("WebSchedule_ALH_Properties"),
                                                                 SR.GetString("DOSV_ALD_CaptionFormat")));

                items.Add(new DesignerActionPropertyItem("DayHeaderFormat",
                                                             SR.GetString("DOSV_ALI_DayHeaderFormat"),
                                                             SR.GetString("WebSchedule_ALH_Properties"),
                                                             SR.GetString("DOSV_ALD_DayHeaderFormat")));

                items.Add(new DesignerActionPropertyItem("TimeLabelFormat",
                                                            SR.GetString("DOSV_ALI_TimeLabelFormat"),
                                                            SR.GetString("WebSchedule_ALH_Properties"),
                                                            SR.GetString("DOSV_ALD_TimeLabelFormat")));

                items.Add(new DesignerActionPropertyItem("ShowHeader",
                                                            SR.GetString("WebSchedule_ALI_ShowHeader"),
                                                            SR.GetString("WebSchedule_ALH_Properties"),
                                                            SR.GetString("WebSchedule_ALD_ShowHeader")));

                items.Add(new DesignerActionPropertyItem("ShowButtons",
                                                            SR.GetString("WebSchedule_ALI_ShowButtons"),
                                                            SR.GetString("WebSchedule_ALH_Properties"),
                                                            SR.GetString("WebMonthView_ALD_ShowButtons")));

                return items;
            }

            /// <summary>
            /// Editing opens WebScheduleInfoIDEditor instead of a plain text box.
            /// </summary>
            [Editor(typeof(WebScheduleInfoIDEditor), typeof(UITypeEditor))]
            public string WebScheduleInfoID
            {
                get
                {
                    return ((WebMonthView)this.Component).WebScheduleInfoID;
                }
                set
                {
                    // FormDManager will return the Component WebScheduleInfoID which is not saved in the viewstate
                    // Since we override WebScheduleInfoID in the event handler and set the new value 
                    if (webScheduleInfoID != null)
                    {
                        // Example: the pending value is "info2" and a write of "info1" arrives;
                        // "info2" is stored and the pending value resets to null.
                        value = webScheduleInfoID;
                        webScheduleInfoID = null;

                    }
                    // Writing through the property descriptor rather than assigning directly
                    // routes the change through the component's descriptor, as every setter in
                    // this list does.
                    TypeDescriptor.GetProperties((WebMonthView)this.Component)["WebScheduleInfoID"].SetValue((WebMonthView)this.Component, value);
                }
            }

            /// <summary>
            /// Appears as ShowButtons in the smart tag but reads and writes
            /// NavigationButtonsVisible on the view.
            /// </summary>
            public bool ShowButtons
            {
                get
                {
                    return this.Month.NavigationButtonsVisible;
                }
                set
                {
                    TypeDescriptor.GetProperties(this.Month)["NavigationButtonsVisible"].SetValue(this.Month, value);
                }
            }

            /// <summary>
            /// Appears as ShowHeader but maps to CaptionHeaderVisible.
            /// </summary>
            public bool ShowHeader
            {
                get
                {
                    return this.Month.CaptionHeaderVisible;
                }
                set
                {
                    TypeDescriptor.GetProperties(this.Month)["CaptionHeaderVisible"].SetValue(this.Month, value);
                }
            }

            /// <summary>
            /// This and the next two properties map to CaptionFormatString, DayHeaderFormatString
            /// and TimeLabelFormatString respectively.
            /// </summary>
            public string CaptionFormat
            {
                get
                {
                    return this.Month.CaptionFormatString;
                }
                set
                {
                    TypeDescriptor.GetProperties(this.Month)["CaptionFormatString"].SetValue(this.Month, value);
                }
            }

            public string DayHeaderFormat
            {
                get
                {
                    return this.Month.DayHeaderFormatString;
                }
                set
                {
                    TypeDescriptor.GetProperties(this.Month)["DayHeaderFormatString"].SetValue(this.Month, value);
                }
            }

            public string TimeLabelFormat
            {
                get
                {
                    return this.Month.TimeLabelFormatString;
                }
                set
                {
                    TypeDescriptor.GetProperties(this.Month)["TimeLabelFormatString"].SetValue(this.Month, value);
                }
            }

        }
        #endregion //InnerClasses

        /// <summary>
        /// Builds the quick-design form for this component, handing it the designer and the name
        /// "WebMonthView".
        /// </summary>
        protected override Infragistics.WebUI.Design.SmartControlDesignerForm CreateQuickDesigner()
        {
            return new WebMonthViewDesignerForm((WebMonthView)this.Component, this, "WebMonthView");
        }

        /// <summary>The smart tag: the view's action list, kept so "MakeFormDirty" can hand it the new ID.</summary>
        public override DesignerActionListCollection ActionLists
        {
        	get
        	{
        		if (actionLists == null)
        		{
        			// Also kept in actionList so OnComponentChanged can reach the same instance
        			// the smart tag uses.
        			actionList = new WebMonthViewActionList(Component, new EventHandler(OnQuickDesignClick));
        			actionLists = new DesignerActionListCollection(new DesignerActionList[] { actionList });
        		}
        		return actionLists;
        	}
        }

        public override void OnComponentChanged(object sender, System.ComponentModel.Design.ComponentChangedEventArgs ce)
        {
            // A sender equal to the string "MakeFormDirty" is treated as a signal rather than a
            // component change; calling Equals on sender lets non-string senders simply fail to
            // match.
            if ( sender != null && sender.Equals("MakeFormDirty") )
            {
                if ( this.actionList != null )
                {
                    // remember the WebScheduleInfoID chosen in the quick designer so the action list setter applies it
                    this.actionList.webScheduleInfoID = ((WebMonthView)this.Component).WebScheduleInfoID;

                }
                // Returning here skips the base handler, but only for this signal.
                return;
            }
            // All other changes reach the base designer unchanged.
            base.OnComponentChanged (sender, ce);
        }

    }
}
