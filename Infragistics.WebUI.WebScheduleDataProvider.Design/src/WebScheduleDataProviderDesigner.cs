using System;
using System.Web.UI;
using System.Web.UI.Design;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.Data;
using Infragistics.WebUI.WebControls;
using Infragistics.WebUI.WebSchedule;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Text;
using System.Web;
using System.Web.UI.WebControls;
namespace Infragistics.WebUI.WebScheduleDataProvider.Design
{
    #region WebScheduleDataProviderDesigner
    /// <summary>
    /// WebScheduleDataProviderDesigner is dervied from SmartControlDesigner and is the 
    /// designer for the WebScheduleDataProvider Control
    /// </summary>
    public class WebScheduleDataProviderDesigner : Infragistics.WebUI.Design.SmartControlDesigner
    {
        #region Private Members / Subclasses
        private WebScheduleDataProviderBase webScheduleDataProviderBase;
        private WebScheduleDataProviderActionList actionList;
        private DesignerActionListCollection actionLists;
        private bool checkedWebConfig;
        #endregion Private Members / Subclasses
        #region Methods
        /// <summary>
        /// Create our customized WebScheduleDataProviderDesignerForm to be 
        /// used within the base clases CreateQuickeDesigner() method.
        /// </summary>
        /// <returns>instance of the WebScheduleDataProviderDesignerForm</returns>
        protected override SmartControlDesignerForm CreateQuickDesigner()
        {
            return new WebScheduleDataProviderDesignerForm(
                (SmartWebControl)this.Component,
                this,
                "WebScheduleDataProvider");
        }

        /// <summary>The smart tag: the provider's action list, kept so "MakeFormDirty" can hand it the new ID.</summary>
        public override DesignerActionListCollection ActionLists
        {
            get
            {
                if (this.actionLists == null)
                {
                    this.actionList = new WebScheduleDataProviderActionList(this.Component, new EventHandler(this.OnQuickDesignClick));
                    this.actionLists = new DesignerActionListCollection(new DesignerActionList[] { this.actionList });
                }
                return this.actionLists;
            }
        }

        /// <summary>
        /// when "MakeFormDirty" is passed as the sender, refresh the WebScheduleInfoID
        /// held by the action list; otherwise let the base class handle the change.
        /// </summary>
        /// <param name="sender">generaly null, unless we pass in "MakeFormDirty" as a sender</param>
        /// <param name="ce">can be null. we dont use this parameter</param>
        public override void OnComponentChanged(object sender, ComponentChangedEventArgs ce)
        {
            // "MakeFormDirty" is a marker that WebScheduleDataProviderIDEditor sends after it sets
            // WebScheduleInfoID itself. It only refreshes the ID cached in the action list, and
            // the base handling is skipped for it.
            if (sender != null && sender.Equals("MakeFormDirty"))
            {
                if (this.actionList != null)
                {
                    this.actionList.webScheduleInfoID = ((WebScheduleDataProviderBase)this.Component).WebScheduleInfoID;
                }
            }
            else
            {
                base.OnComponentChanged(sender, ce);
            }
        }

        /// <summary>
        /// generate the simple visual representation of this control based 
        /// of if its SQL or an OLE data source.
        /// </summary>
        /// <returns>string containing all the tags</returns>
        public override String GetDesignTimeHtml()
        {
     
            if (this.webScheduleDataProviderBase == null)
            {
                this.webScheduleDataProviderBase = (WebScheduleDataProviderBase)this.Component;
            }

            // do this work around once
            if (!this.checkedWebConfig)
            {
                WebConfig webConfig = new WebConfig(Component.Site, Component, "web.config");
                webConfig.EnsureSharedInWebConfig();
                this.checkedWebConfig = true;
            }

            String componentType = base.Component.GetType().Name;


            // Any component type name containing "Sql" gets the SQL icon; every other type gets
            // the OLE DB icon.
            bool isSql = (componentType.IndexOf("Sql") >= 0);

            StringBuilder oResult = new StringBuilder();
            String sImageSrc = string.Empty;

            String sBackImageSrc = string.Empty;
            String sBackRightSrc = string.Empty;

            // The placeholders are {0} the inline style, {1} the icon, {2} the middle background,
            // {3} the right edge, and {4} the site name shown as the label.
            String sTemplate = "<table cellpadding='0' cellspacing='0' style='{0}'>" +
                "<tr><td width='46'><img src='{1}' width='46' height='44'></td>" +
                "<td background='{2}'><div style='margin-left: 5px; margin-right: 5px; vertical-align: middle; line-height: 39px; font-family: Verdana, Arial, Helvetica, sans-serif; font-size: 10px; color: #000000;'>{4}</div></td>" +
                "<td><img src='{3}' width='3' ></td></tr></table>";
            // A 10px margin always comes first, and it is followed by the control's own CSS style
            // entries written as key:value; pairs.
            StringBuilder cssString = new StringBuilder("margin:10px;");
            CssStyleCollection css = this.webScheduleDataProviderBase.Attributes.CssStyle;
            if (css != null && css.Count > 0)
            {
                foreach (string key in css.Keys)
                {
                    cssString.Append(key).Append(':').Append(css[key]).Append(';');
                }
            }
            // Each image URL is resolved through the page's ClientScript against this designer
            // type, so the images must be embedded as web resources in this assembly.
            sImageSrc = this.webScheduleDataProviderBase.Page.ClientScript.GetWebResourceUrl(
                typeof(Infragistics.WebUI.WebScheduleDataProvider.Design.WebScheduleDataProviderDesigner),
                isSql ? AssemblyRef.ResImageSQL : AssemblyRef.ResImage);

            sBackImageSrc = this.webScheduleDataProviderBase.Page.ClientScript.GetWebResourceUrl(
                typeof(Infragistics.WebUI.WebScheduleDataProvider.Design.WebScheduleDataProviderDesigner),
                AssemblyRef.ResBackImage);

            sBackRightSrc = this.webScheduleDataProviderBase.Page.ClientScript.GetWebResourceUrl(
                typeof(Infragistics.WebUI.WebScheduleDataProvider.Design.WebScheduleDataProviderDesigner),
                AssemblyRef.ResBackRightImage);

            return string.Format(sTemplate, cssString.ToString(),
                sImageSrc, sBackImageSrc, sBackRightSrc, this.Component.Site.Name);
        }
        #endregion Methods
        #region Nested type: WebScheduleDataProviderActionList
        /// <summary>
        /// DesignerActionList to be set to WebScheduleDataProvider from our designer
        /// </summary>
        internal class WebScheduleDataProviderActionList : Infragistics.WebUI.Design.DesignerBaseDesignerActionList
        {
            /// <summary>
            /// Holds a control ID pushed in by OnComponentChanged. The next WebScheduleInfoID set
            /// uses this value instead of the incoming one, and then clears it.
            /// </summary>
            internal string webScheduleInfoID;

            internal WebScheduleDataProviderActionList(IComponent component, EventHandler onQuickDesign)
                : base(component, onQuickDesign)
            {
            }

            /// <summary>
            /// override GetSortedActionItems() so we can remove "LoadPreset" and add our "WebScheduleInfoID" DataProvider
            /// </summary>
            /// <returns></returns>
            public override DesignerActionItemCollection GetSortedActionItems()
            {
                DesignerActionItemCollection items = base.GetSortedActionItems();
                int cnt = items.Count;
                // The loop walks backwards so that RemoveAt does not shift items that are still to
                // be checked.
                while (cnt-- > 0)
                {
                    if (items[cnt] is DesignerActionPropertyItem
                        && ((DesignerActionPropertyItem)items[cnt]).MemberName.Equals("LoadPreset"))
                    {
                        items.RemoveAt(cnt);
                    }
                }

                items.Add(new DesignerActionHeaderItem("Properties"));
                items.Add(new DesignerActionPropertyItem("WebScheduleInfoID", "WebScheduleInfoID", "Properties", "WebScheduleInfoID."));
                return items;
            }

            /// <summary>
            /// Gets the WebScheduleInfoID Property of WebScheduleDataProviderBase
            /// Sets the WebScheduleInfoID Property of WebScheduleDataProviderBase
            /// </summary>
            [Editor(typeof(Infragistics.WebUI.WebScheduleDataProvider.Design.WebScheduleDataProviderIDEditor),
            typeof(UITypeEditor))]
            public string WebScheduleInfoID
            {
                get { return ((WebScheduleDataProviderBase)this.Component).WebScheduleInfoID; }
                set
                {
                    // The grid may call the setter with a stale value after the ID editor has
                    // already set the property. The cached ID takes priority for exactly one set.
                    if (webScheduleInfoID != null)
                    {
                        value = webScheduleInfoID;
                        webScheduleInfoID = null;
                    }
                    // The property is set through TypeDescriptor rather than directly, so the
                    // designer sees the change and records it for undo and serialization.
                    TypeDescriptor.GetProperties((WebScheduleDataProviderBase)this.Component)["WebScheduleInfoID"]
                           .SetValue((WebScheduleDataProviderBase)this.Component, value);
                }
            }
        }
        #endregion Nested type: WebScheduleDataProviderActionList
    }
    #endregion WebScheduleDataProviderDesigner
}
