/*
 * Provides design-time support for WebCalendarView: a smart-tag action list and an editable footer
 * region on the design surface. The action list reads the calendar's properties directly but
 * writes them through TypeDescriptor, so the designer host sees each change. A component-change
 * notification whose sender is the string "MakeFormDirty" stores the calendar's current
 * schedule-info ID in the action list, and the next WebScheduleInfoID set applies that stored
 * value. The footer region shows either the persisted FooterTemplate or the calendar's generated
 * footer text. Edits are parsed back into FooterTemplate with that generated text stripped out.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.Design;
using System.ComponentModel.Design;
using Infragistics.WebUI.WebSchedule;
using Infragistics.WebUI.Design;

namespace Infragistics.WebUI.WebSchedule.Design
{
    /// <summary>
    /// Class inherited from SmartControlDesigner interface. Allows to make controls much smarter 
    /// than the other designers, allowing for richer and more efficient design time experience.
    /// </summary>
	public class WebCalendarViewDesigner : Infragistics.WebUI.Design.SmartControlDesigner
	{
        #region WebCalendarViewActionList Class

        /// <summary>
        /// Smart-tag list whose public property names are the member names given to
        /// DesignerActionPropertyItem in GetSortedActionItems, so renaming one means renaming both.
        /// </summary>
        internal class WebCalendarViewActionList : DesignerBaseDesignerActionList
        {
            /// <summary>
            /// One-shot override for the WebScheduleInfoID setter, filled by the designer's
            /// OnComponentChanged and cleared after one use.
            /// </summary>
            internal string webScheduleInfoID;

            internal WebCalendarViewActionList(IComponent component, EventHandler onQuickDesign) : base(component, onQuickDesign)
            { }

            #region Properties

            private WebCalendarView Calendar
            {
                get { return this.Component as WebCalendarView; }
            }

            [Editor(typeof(WebScheduleInfoIDEditor), typeof(System.Drawing.Design.UITypeEditor))]
            public string WebScheduleInfoID
            {
                get
                {
                    return ((WebCalendarView)Component).WebScheduleInfoID;
                }
                set
                {
                    // A pending value from the designer wins over the value the editor passed in.
                    // It is consumed here, so only the next set is affected.
                    if (webScheduleInfoID != null)
                    {
                        value = webScheduleInfoID;
                        webScheduleInfoID = null;
                    }
                    // Setting through the property descriptor rather than the CLR property lets
                    // the designer host see the change.
                    TypeDescriptor.GetProperties(((WebCalendarView)Component))["WebScheduleInfoID"].SetValue(((WebCalendarView)Component), value);
                }
            }

            public bool ShowButtons
            {
                get
                {
                    return this.Calendar.NavigationButtonsVisible;
                }

                set
                {
                    // Same pattern as WebScheduleInfoID: the action item's name differs from the
                    // calendar property it edits, and the descriptor lookup uses the calendar's
                    // name.
                    TypeDescriptor.GetProperties(this.Calendar)["NavigationButtonsVisible"].SetValue(this.Calendar, value);
                }
            }

            public bool ShowFooter
            {
                get
                {
                    return this.Calendar.FooterVisible;
                }

                set
                {
                    TypeDescriptor.GetProperties(this.Calendar)["FooterVisible"].SetValue(this.Calendar, value);
                }
            }

            public bool ShowTitle
            {
                get
                {
                    return this.Calendar.CaptionHeaderVisible;
                }

                set
                {
                    TypeDescriptor.GetProperties(this.Calendar)["CaptionHeaderVisible"].SetValue(this.Calendar, value);
                }
            }

            public bool ChangeMonth
            {
                get
                {
                    return this.Calendar.ChangeMonthToDateClicked;
                }
                set
                {
                    TypeDescriptor.GetProperties(this.Calendar)["ChangeMonthToDateClicked"].SetValue(this.Calendar, value);
                }
            }

            public bool ShowYearDropDown
            {
                get
                {
                    return this.Calendar.YearDropDownVisible;
                }
                set
                {
                    TypeDescriptor.GetProperties(this.Calendar)["YearDropDownVisible"].SetValue(this.Calendar, value);
                }
            }

            public bool ShowMonthDropDown
            {
                get
                {
                    return this.Calendar.MonthDropDownVisible;
                }
                set
                {
                    TypeDescriptor.GetProperties(this.Calendar)["MonthDropDownVisible"].SetValue(this.Calendar, value);
                }
            }

            #endregion //Properties

            /// <summary>
            /// Keeps the base items first, then adds a header and seven property items, all filed
            /// under the same category string as the header.
            /// </summary>
            public override DesignerActionItemCollection GetSortedActionItems()
            {
                DesignerActionItemCollection items = base.GetSortedActionItems();
                
                items.Add(new DesignerActionHeaderItem(SR.GetString("WebSchedule_ALH_Properties")));
                items.Add(new DesignerActionPropertyItem("WebScheduleInfoID", SR.GetString("WebSchedule_ALI_ScheduleInfoId"), SR.GetString("WebSchedule_ALH_Properties"), SR.GetString("WebSchedule_ALD_ScheduleInfoId")));
                items.Add(new DesignerActionPropertyItem("ChangeMonth", SR.GetString("WebCalendarView_ALI_ChangeMonth"), SR.GetString("WebSchedule_ALH_Properties"), SR.GetString("WebCalendarView_ALI_ChangeMonth")));
                items.Add(new DesignerActionPropertyItem("ShowTitle", SR.GetString("WebCalendarView_ALI_ShowTitle"), SR.GetString("WebSchedule_ALH_Properties"), SR.GetString("WebCalendarView_ALI_ShowTitle")));
                items.Add(new DesignerActionPropertyItem("ShowFooter", SR.GetString("WebCalendarView_ALI_ShowFooter"), SR.GetString("WebSchedule_ALH_Properties"), SR.GetString("WebCalendarView_ALI_ShowFooter")));
                items.Add(new DesignerActionPropertyItem("ShowButtons", SR.GetString("WebSchedule_ALI_ShowButtons"), SR.GetString("WebSchedule_ALH_Properties"), SR.GetString("WebMonthView_ALD_ShowButtons")));
                items.Add(new DesignerActionPropertyItem("ShowYearDropDown", SR.GetString("WebCalendarView_ALI_YearDropDown"), SR.GetString("WebSchedule_ALH_Properties"), SR.GetString("WebCalendarView_ALI_YearDropDown")));
                items.Add(new DesignerActionPropertyItem("ShowMonthDropDown", SR.GetString("WebCalendarView_ALI_MonthDropDown"), SR.GetString("WebSchedule_ALH_Properties"), SR.GetString("WebCalendarView_ALI_MonthDropDown")));
                return items;
            }

        }

        #endregion //WebCalendarViewActionList Class

        /// <summary>
        /// Generated footer text last read from the calendar; used to find and strip that text from
        /// edited region content.
        /// </summary>
        private string footerText;
		/// <summary>
		/// Set while this designer pushes content into the region itself, so a nested
		/// SetEditableDesignerRegionContent call is ignored.
		/// </summary>
		private bool locked;

        
        /// <summary>
        /// Built once on first access to ActionLists, so actionList below is the same instance the
        /// smart tag uses.
        /// </summary>
        private DesignerActionListCollection actionLists;
        private WebCalendarViewActionList actionList;

        protected override SmartControlDesignerForm CreateQuickDesigner()
        {
            return new WebCalendarViewDesignerForm(this.Component as WebCalendarView, this, "WebCalendarView");  
        }

        /// <summary>The smart tag: the view's action list, kept so "MakeFormDirty" can hand it the new ID.</summary>
        public override DesignerActionListCollection ActionLists
        {
        	// Lazy creation keeps a single action list, which OnComponentChanged relies on when it
        	// writes the pending ID.
        	get
        	{
        		if (actionLists == null)
        		{
        			actionList = new WebCalendarViewActionList(Component, new EventHandler(OnQuickDesignClick));
        			actionLists = new DesignerActionListCollection(new DesignerActionList[] { actionList });
        		}
        		return actionLists;
        	}
        }

        /// <summary>
        /// The "MakeFormDirty" sender is a string, not a component. That call only primes the
        /// action list with the calendar's current ID and skips the base handling. Every other
        /// change goes to the base.
        /// </summary>
        public override void OnComponentChanged(object sender, System.ComponentModel.Design.ComponentChangedEventArgs ce)
        {
            if (sender != null && sender.Equals("MakeFormDirty"))
            {
                if (this.actionList != null)
                {
                    this.actionList.webScheduleInfoID = ((WebCalendarView)this.Component).WebScheduleInfoID;
                }
                return;
            }            
            
            base.OnComponentChanged(sender, ce);
        }

        public WebCalendarViewDesigner() : base()
        {
        }

        /// <summary>
        /// Template editing must be turned on for the footer's editable region to be offered.
        /// </summary>
        public override void Initialize(System.ComponentModel.IComponent component)
        {
            base.Initialize(component);
            base.SetViewFlags(ViewFlags.TemplateEditing, true);
        }

        private WebCalendarView Calendar
        {
            get
            {
                return this.Component as WebCalendarView;
            }
        }

        /// <summary>
        /// With a host and an existing FooterTemplate, returns that template as markup. Otherwise
        /// it returns the calendar's generated footer text and caches it in footerText for the
        /// later strip step.
        /// </summary>
        public override string GetEditableDesignerRegionContent(EditableDesignerRegion region)
        {
            IDesignerHost host = (IDesignerHost)this.Component.Site.GetService(typeof(IDesignerHost));
            if (host != null)
            {
                ITemplate template = this.Calendar.FooterTemplate;
                if (template != null)
                {
                    return ControlPersister.PersistTemplate(template, host);
                }
            }
            
            this.footerText = this.Calendar.GetInternalFooterText();
            return this.footerText;
        }

        /// <summary>
        /// Turns edited region markup back into FooterTemplate. A null template clears the footer.
        /// The region may be rewritten so generated text never ends up inside the template.
        /// </summary>
        public override void SetEditableDesignerRegionContent(EditableDesignerRegion region, string content)
        {
            // Re-entry from base.SetRegionContent below: reset the flag and leave the template
            // untouched.
            if (this.locked)
            {
                this.locked = false;
                return;
            }

            ITemplate template = null;
            int indexOfFooterText = -1;
            
            if (content != null)
            {
                // Example: footerText "Footer" and content " Footer <b>x</b> " trim to "Footer
                // <b>x</b>". The match at index 0 is removed, leaving "<b>x</b>".
                content = content.Trim();

                if (this.footerText != null)
                {
                    indexOfFooterText = content.IndexOf(this.footerText);
                }
                
                if (indexOfFooterText >= 0)
                {
                    content = content.Remove(indexOfFooterText, this.footerText.Length).Trim();
                }

                // If an empty body was returned from the designer clear the footer template in the control
                if (content.Length == 0 || content.Equals("&nbsp;"))
                {
                    content = null;
                }
            }

            if (content != null)
            {
                IDesignerHost host = (IDesignerHost)this.Component.Site.GetService(typeof(IDesignerHost));
                if (host != null)
                {
                    // If no host is found, template stays null and the assignment at the end
                    // clears the footer even though content was given.
                    template = ControlParser.ParseTemplate(host, content);
                }
            }

            // The region is rewritten when nothing user-written is left or generated text had to
            // be removed. In the second case it gets the stripped markup so the generated text is
            // not shown twice.
            if (content == null || indexOfFooterText >= 0)
            {
                if (content == null)
                {
                    if (this.footerText == null)
                    {
                        // footerText can be null here when the region content came from a
                        // persisted template.
                        this.footerText = this.Calendar.GetInternalFooterText();
                    }

                    content = this.footerText;
                    
                    if (content == null)
                    {
                        // The region needs some content to stay editable. If there is no generated
                        // footer text, "&nbsp;" is shown, and on the next edit that text alone is
                        // treated as empty.
                        content = "&nbsp;";
                    }
                }

                if (content != null)
                {
                    // Guards against the nested call described at the start of this method.
                    this.locked = true;
                    base.SetRegionContent(region, content);
                    this.locked = false;
                }
            }

            // Runs on every path except the re-entry guard, so clearing the region also clears
            // FooterTemplate.
            this.Calendar.FooterTemplate = template;
        }

        /// <summary>
        /// Registers the single editable region named "0" before base rendering builds the
        /// design-time HTML. The false argument means the region is not limited to server controls.
        /// </summary>
        public override string GetDesignTimeHtml(DesignerRegionCollection regions)
        {
            EditableDesignerRegion region = new EditableDesignerRegion(this, "0", false);
            regions.Add(region);
            return base.GetDesignTimeHtml(regions);
        }
	}
}
