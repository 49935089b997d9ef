/*
 * Design-surface support for an UltraWebTab: one clickable region per tab, in-place editing of the
 * selected tab's content template, and a smart-tag panel with a quick-design dialog.
 * GetDesignTimeHtml stores the selected tab in the shared selectedTab field.
 * GetEditableDesignerRegionContent and SetEditableDesignerRegionContent read and write that tab's
 * ContentTemplate through this field. OnClick turns a click on a numbered region into a new
 * SelectedTab and redraws.
 */
#region Using directives

using System;
using System.Data;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Design;
using System.Web.UI;
using System.Web.UI.Design;
using System.Windows.Forms.Design;
using System.Resources;

using Infragistics.WebUI.Design;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.UltraWebTab;

#endregion

namespace Infragistics.WebUI.UltraWebTab.Design 
{
    /// <summary>
    /// Designer for the UltraWebTab control.
    /// </summary>
    public class UltraTabDesigner : Infragistics.WebUI.Design.DesignerBase
    {
        DesignerActionListCollection actionLists;

        /// <summary>
        /// Adds a Properties header and three property items to the base list; each item names a
        /// property of this class that the panel reads and writes.
        /// </summary>
        internal class UltraWebTabActionList : DesignerBaseDesignerActionList
        {
            internal UltraWebTabActionList(IComponent component, EventHandler onQuickDesign)
                : base(component, onQuickDesign)
            {
            }

            public override DesignerActionItemCollection GetSortedActionItems()
            {
                DesignerActionItemCollection actionItems = base.GetSortedActionItems();
                
                // The header text is also each item's category, which groups the items below it.
                actionItems.Add(new DesignerActionHeaderItem(SR.GetString("WebTab_ALH_Properties")));

                actionItems.Add(new DesignerActionPropertyItem("TabOrientation", SR.GetString("WebTab_ALI_TabOrientation"), SR.GetString("WebTab_ALH_Properties"), SR.GetString("WebTab_ALD_TabOrientation")));
                actionItems.Add(new DesignerActionPropertyItem("DisplayMode", SR.GetString("WebTab_ALI_DisplayMode"), SR.GetString("WebTab_ALH_Properties"), SR.GetString("WebTab_ALD_DisplayMode")));
                actionItems.Add(new DesignerActionPropertyItem("AutoPostBack", SR.GetString("WebTab_ALI_AutoPostBack"), SR.GetString("WebTab_ALH_Properties"), SR.GetString("WebTab_ALD_AutoPostBack")));
                return actionItems;
            }

            protected override string[] FilterActionItemNames
            {
                get
                {
                    return base.FilterActionItemNames;
                }
            
            }

            public DisplayMode DisplayMode
            {
                get
                {
                    return ((UltraWebTab)this.Component).DisplayMode;
                }
                set
                {
                    // Setting through the property descriptor instead of the control raises
                    // component-change notifications, so the designer sees the edit.
                    TypeDescriptor.GetProperties((UltraWebTab)this.Component)["DisplayMode"].SetValue((UltraWebTab)this.Component, value);
                }

            }

            public TabOrientation TabOrientation
            {
                get
                {
                    return ((UltraWebTab)this.Component).TabOrientation;
                }
                set
                {
                    TypeDescriptor.GetProperties((UltraWebTab)this.Component)["TabOrientation"].SetValue((UltraWebTab)this.Component, value);
                }

            }
 
            public bool AutoPostBack
            {
                get
                {
                    return ((UltraWebTab)this.Component).AutoPostBack ;
                }
                set
                {
                    TypeDescriptor.GetProperties((UltraWebTab)this.Component)["AutoPostBack"].SetValue((UltraWebTab)this.Component, value);
                }

            }

        }

        /// <summary>
        /// Gets the UltraWebTab that is being designed.
        /// </summary>
        private UltraWebTab WebTab
        {
			get
			{
				return this.Component as UltraWebTab;
			}
        }


        /// <summary>
        /// Allows a designer to perform custom actions to the component when it is initialized. 
        /// Turns on template editing for the designer.
        /// </summary>
        public override void Initialize(IComponent component) 
        {        
            base.Initialize(component);

			SetViewFlags(ViewFlags.TemplateEditing, true);
            
        }

		/// <summary>
		/// Serializes the stored tab's ContentTemplate to markup, returning an empty string when
		/// there is no host, no stored tab or no template.
		/// </summary>
		public override string GetEditableDesignerRegionContent(EditableDesignerRegion region)
		{   
			IDesignerHost host = ((IDesignerHost)(Component.Site.GetService(typeof(IDesignerHost))));
			if (host != null)
			{
				if (selectedTab != null)
				{
					ITemplate template = selectedTab.ContentTemplate;
					if (template != null)
					{
						return ControlPersister.PersistTemplate(template, host);
					}
				}
			}
			return string.Empty;
			
		}

		protected override void OnClick(DesignerRegionMouseEventArgs e)
		{
			// The index stays -1 when the region has no name or the name is not a number, which
			// sends the click to the base class.
			int index = -1;

			if (e.Region != null
				&& e.Region.Name != null
				&& e.Region.Name.Length > 0)
			{
				try
				{
					// Region names are the counters written by GetDesignTimeHtml; for example,
					// region "2" selects tab index 2.
					index = Convert.ToInt32(e.Region.Name.Substring(0));
				}
				catch (System.FormatException)
				{
					// ignore
				}
			}

			if (index >= 0 && this.WebTab.Tabs.GetTab(index) != null)
			{
				this.UpdateDesignTimeHtml();
				this.WebTab.SelectedTab = index;

				Style.UpdateDesigner(this.WebTab, "SelectedTabIndex");
				Style.UpdateDesigner(this.WebTab, "SelectedTab");

				// Clearing selectedTab stops template reads and writes from reaching the previous
				// tab until GetDesignTimeHtml stores the new one.
				this.selectedTab = null;
				this.UpdateDesignTimeHtml();
			}
			else
			{
				base.OnClick(e);
			}
		}


		public override void SetEditableDesignerRegionContent(EditableDesignerRegion region, string content)
		{
			if (selectedTab == null)
				return;

			// Empty content is checked before the host, so clearing a template needs no host.
			if (content == null || content.Length == 0)
			{
				selectedTab.ContentTemplate = null;
				return;
			}

			IDesignerHost host = ((IDesignerHost)(Component.Site.GetService(typeof(IDesignerHost))));
			if (host == null)
			{
				return;
			}

			// set the contentTemplate of existing tab
			selectedTab.ContentTemplate = ControlParser.ParseTemplate(host, content);
			
		}



		/// <summary>
		/// Overridden. Creates a clickable region for each tab and, when the selected tab shows its own content,
		/// an editable region for that tab's content template.
		/// </summary>
		/// <param name="regions">A collection that allows the designer to control the areas of the control as it moves from design to runtime</param>
		public override string GetDesignTimeHtml(DesignerRegionCollection regions)
		{
			// Create editable regions for Tabs.
			// 
			int i = 0;
			// Only Tab items get a region, numbered by the counter i. For example, three items
			// where the second is not a Tab give regions "0" and "1".
			foreach (TabItem item in this.WebTab.Tabs)
			{
				if (item is Tab)
				{
					regions.Add(new DesignerRegion(this, (i++).ToString()));
				}
			}

			// editable region for selected Tab
			//
			selectedTab = WebTab.Tabs.GetTab(WebTab.SelectedTab);
			
			// We don't want to display the content of the View within the tab if
			// the use has defined a targetUrl
			if (null != selectedTab)
			{
				// Such a tab gets no editable region, and with selectedTab null both template
				// methods do nothing.
				if (selectedTab.TargetUrl.Length > 2 ||	selectedTab.UserControlUrl.Length > 4)
					selectedTab = null;
			}

			if (selectedTab != null)
			{
				// The editable region takes the next unused number after the tab regions; for
				// example, "2" after two tabs.
				regions.Add(new EditableDesignerRegion(this, i.ToString(), false));
			}
			
			return base.GetDesignTimeHtml(regions);
		}


		/// <summary>
		/// This is the tab whose template is edited. GetDesignTimeHtml sets it, OnClick clears it,
		/// and the template get and set methods use it.
		/// </summary>
		Tab selectedTab;


		/// <summary>
		/// The dialog runs inside one designer transaction named QuickDesign, so its edits are
		/// grouped. The transaction is committed in finally, even when showing the dialog throws.
		/// </summary>
		protected override void OnQuickDesignClick(object o, System.EventArgs e)
		{
			WebTabDesignerDialog dlg = null;
			DesignerTransaction transaction = null;
			try
			{
				// The dialog is disposed in the finally block even if showing it throws an exception.
				IDesignerHost idh = this.GetService(typeof(IDesignerHost)) as IDesignerHost;
				if (idh != null)
				{
					transaction = idh.CreateTransaction("QuickDesign");
				}
				dlg = new WebTabDesignerDialog(this.Component as UltraWebTab, this, "WebTab");
				IUIService uiService = this.GetService(typeof(IUIService)) as IUIService;
				// The host's IUIService is preferred for showing the dialog; without it, the
				// dialog shows itself modally.
				if (uiService != null)
				{
					uiService.ShowDialog(dlg);
				}
				else
				{
					dlg.ShowDialog();
				}
			}
			finally
			{
				if (transaction != null)
				{
					transaction.Commit();
				}
				if (dlg != null)
				{
					dlg.Dispose();
				}
				dlg = null;
			} // finally
		}

		public override DesignerActionListCollection ActionLists 
		{
			get
			{
				if (actionLists == null)
				{
					// OnQuickDesignClick is handed to the list as its quick-design handler.
					actionLists = new DesignerActionListCollection(new DesignerActionList[] {new UltraWebTabActionList(Component, new EventHandler(OnQuickDesignClick))});
				}
				return actionLists;
			}
		}

	}
}
