/*
 * Builds the smart-tag panel for a WebNavBar in the designer, adding a header and editors for
 * GridID, Position and Theme after the items from the base list. Each of those three properties on
 * the list reads and writes the bar through a PropertyDescriptor cached in the constructor, which
 * is how the designer edits it in the property grid. AssemblyRef holds the resource base name that
 * SR loads strings from.
 */
using System;
using System.Reflection;
using System.Web.UI.Design;

using System.ComponentModel;
using System.ComponentModel.Design;

using System.Windows.Forms;
using System.Drawing.Design;

using Infragistics.WebUI.Shared;
using Infragistics.WebUI.Design;

namespace Infragistics.WebUI.WebNavBar.Design
{
    #region WebNavBarActionList

    internal class WebNavBarActionList : DesignerBaseDesignerActionList
    {
        
        PropertyDescriptor propGridID;
        PropertyDescriptor propPosition;
		PropertyDescriptor propTheme;

        WebNavBar navbar;

		public WebNavBarActionList(IComponent component, EventHandler onQuickDesignClick) : base(component,onQuickDesignClick)
		{
			// The descriptors are only cached for a WebNavBar; for any other component they stay
			// null.
			if (component != null)
			{
				if (component is WebNavBar)
				{
                    navbar = (WebNavBar)component;
					
                    propGridID = TypeDescriptor.GetProperties(navbar)["GridID"];
                    propPosition = TypeDescriptor.GetProperties(navbar)["Position"];
					propTheme = TypeDescriptor.GetProperties (navbar)["Theme"];
				}
			}
		}

		public override DesignerActionItemCollection GetSortedActionItems() 
		{
			DesignerActionItemCollection actionItems = base.GetSortedActionItems();

			// WebNavBar Properties header
			actionItems.Add(new DesignerActionHeaderItem(SR.GetString("SmartTag_WebNavBarProperties")));

            // GridID property
            actionItems.Add(new DesignerActionPropertyItem("GridID", 
                SR.GetString("SmartTag_GridID"),
                "Properties",
                SR.GetString("SmartTag_ToolTip_GridID")));

            // Position property
            actionItems.Add(new DesignerActionPropertyItem("Position", 
                SR.GetString("SmartTag_Position"), 
                "Properties", 
                SR.GetString("SmartTag_ToolTip_Position")));

			// Theme property
			actionItems.Add(new DesignerActionPropertyItem("Theme", 
				SR.GetString("SmartTag_Theme"), 
				"Properties", 
				SR.GetString("SmartTag_ToolTip_Theme")));

			return actionItems;
		}

		public NavBarTheme Theme
		{
			get 
			{
				// Reads through the descriptor cached in the constructor, so it assumes the
				// component was a WebNavBar.
				return (NavBarTheme) propTheme.GetValue(navbar);
			}
			set 
			{
				// Goes through the descriptor rather than assigning to the control, so the change
				// is made the same way as an edit in the property grid.
				propTheme.SetValue (this.navbar, value);
			}
		}

		public NavBarPosition Position
		{
			get 
			{
				return (NavBarPosition) propPosition.GetValue(navbar);
			}
			set 
			{
				propPosition.SetValue (this.navbar, value);
			}
		}

        public string GridID
        {
            get
            {
                return (string)propGridID.GetValue(navbar);
            }
            set
            {
                propGridID.SetValue(this.navbar, value);
            }
        }
    }

    #endregion WebNavBarActionList


	internal class AssemblyRef
	{
		/// <summary>
		/// SR passes this name with this assembly to ResourceManager, so it must match the embedded
		/// resource name.
		/// </summary>
		public const string BaseResourceName = "Infragistics.WebUI.WebNavBar.Design.Strings";

	}
}
