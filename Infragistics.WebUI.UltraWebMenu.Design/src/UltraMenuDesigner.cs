/*
 * Provides design-time support for the web menu control. Two editing commands, item structure and
 * item bindings, reach the user both as smart-tag actions and as designer verbs, and both open the
 * same designer dialog at a different starting page. When the control is rendered on the design
 * surface, a menu that has items but no styles gets default styles created once, and the change is
 * reported so it is persisted. Data binding replaces the menu's items only when a data source is
 * set or the menu has no items, and it records when binding leaves the menu empty. A helper reads
 * an install directory from the registry.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.Design;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Design;
using System.Resources;

using UltraWebNavigator = Infragistics.WebUI.UltraWebNavigator;
using Infragistics.WebUI.Design;

namespace Infragistics.WebUI.UltraWebMenu.Design
{
	#region UltraMenuDesigner class
	// designer class
	public class UltraMenuDesigner : HierarchicalDataBoundControlDesignerBase 
	{

		#region Constants
		/// <summary>
		/// Composite format string: {0} and {1} fill the CSS width and height of the outer div, and
		/// {2} fills the bold first cell of a single horizontal row of three cells.
		/// </summary>
		private const string initDesignTimeMenuHTML =
			"<div Style=\"padding-left:8px; padding-right:8px;\r\n" +
			"\t\toverflow:hidden; font-family:Tahoma;font-size:11px;color:buttontext;\r\n" + 
			"\t\tbackground-color:buttonface;border: solid 1px;\r\n" +
			"\t\tborder-top-color:buttonhighlight;border-left-color:buttonhighlight;\r\n" +
			"\t\tborder-bottom-color:buttonshadow;border-right-color:buttonshadow; \r\n" +
			"\t\twidth:{0}; height:{1}; cursor:auto;\"><nobr>\r\n" +
			"\t\t<span>\r\n" + 
			"\t\t<table width=\"100%\"border=1 style=\"font-family:Tahoma;font-size:11px;\"> \r\n" +
			"\t\t<tr> \r\n" +
			"\t\t<td style=\"font-weight:bold;\" align=\"center\">{2}</td>\r\n" +
			"\t\t<td align=\"center\">MenuItem2</td>\r\n" +
			"\t\t<td align=\"center\">MenuItem3</td>\r\n" +
			"\t\t</tr></table></span>\r\n" +
			"\t\t</nobr>\r\n\t\t</div>";

		/// <summary>
		/// Vertical counterpart of the string above: {0} and {1} are again width and height, but
		/// {2} becomes a bold caption above a one-column table of three rows.
		/// </summary>
		private const string initDesignTimeVerticalMenuHTML =
			"<div Style=\"padding-left:8px; padding-right:8px;\r\n" +
			"\t\toverflow:auto; font-family:Tahoma;font-size:8pt;color:buttontext;\r\n" + 
			"\t\tbackground-color:buttonface;border: solid 1px;\r\n" +
			"\t\tborder-top-color:buttonhighlight;border-left-color:buttonhighlight;\r\n" +
			"\t\tborder-bottom-color:buttonshadow;border-right-color:buttonshadow; \r\n" +
			"\t\twidth:{0}; height:{1}; cursor:default;\"><nobr>\r\n" +
			"\t\t<div style=\"padding-bottom:4px; font-weight:bold; text-align:center;\">{2}</div>\r\n" +
			"\t\t<span  ><table width=\"100%\"border=1> \r\n" +
			"\t\t<tr> <td align=\"center\">New MenuItem1</td></tr>\r\n" +
			"\t\t<tr><td align=\"center\">MenuItem2</td></tr>\r\n" +
			"\t\t<tr><td align=\"center\">MenuItem3</td></tr>\r\n" +
			"\t\t</table></span>\r\n" +
			"\t\t</nobr>\r\n\t\t</div>";

		#endregion	//Constants		

		#region WebMenuDesignerActionList class

		/// <summary>
		/// Smart-tag list that holds two handlers supplied by the designer; the panel invokes its
		/// public methods by name, so those names must match the strings passed in
		/// GetSortedActionItems.
		/// </summary>
		[ToolboxItem(false)]
		public class WebMenuDesignerActionList : DesignerActionList
		{
			public WebMenuDesignerActionList(IComponent component, EventHandler onEditItemStructure, EventHandler onEditItemBindings)
				: base(component)
			{
				this.OnEditItemStructure = onEditItemStructure;
				this.OnEditItemBindings = onEditItemBindings;
			}

			private EventHandler OnEditItemStructure
			{
				get { return this._OnEditItemStructure; }
				set { this._OnEditItemStructure = value; }
			}

			private EventHandler _OnEditItemStructure;

			private EventHandler OnEditItemBindings
			{
				get { return this._OnEditItemBindings; }
				set { this._OnEditItemBindings = value; }
			}

			private EventHandler _OnEditItemBindings;

			/// <summary>
			/// A missing handler makes this a no-op instead of a null dereference.
			/// </summary>
			public void EditItemStructure()
			{
				if (this.OnEditItemStructure != null)
					this.OnEditItemStructure(this, EventArgs.Empty);
			}

			public void EditItemBindings()
			{
				if (this.OnEditItemBindings != null)
					this.OnEditItemBindings(this, EventArgs.Empty);
			}

			/// <summary>
			/// Builds a header followed by two method items in the same category. The last
			/// argument, false, keeps these items out of the designer verbs, because Verbs adds its
			/// own entries for the same commands.
			/// </summary>
			public override DesignerActionItemCollection GetSortedActionItems()
			{
				DesignerActionItemCollection items = new DesignerActionItemCollection();
				string category = SR.GetString("WebMenuActionListBase_Actions_CategoryName");

				items.Add(new DesignerActionHeaderItem(category));

				items.Add(new DesignerActionMethodItem(this, "EditItemStructure", SR.GetString("EditItemStructure"), category, SR.GetString("EditItemStructure_Description"), false));
				items.Add(new DesignerActionMethodItem(this, "EditItemBindings", SR.GetString("EditItemBindings"), category, SR.GetString("EditItemBindings_Description"), false));

				return items;
			}
		}
		#endregion //WebMenuDesignerActionList class

		#region Fields

		/// <summary>
		/// Limits default-style creation to at most once per designer instance, so styles the user
		/// deletes later are not recreated on the next render.
		/// </summary>
		private bool bMenuStylesCreatedOnce = false;
		/// <summary>
		/// Set on the first read of Verbs so the two verbs are not appended again to the base
		/// collection.
		/// </summary>
		private bool verbsAdded;
		#endregion // Fields

		#region Properties
		/// <summary>
		/// Built on first access and cached. The base lists come first, then the menu list, which
		/// is wired to the same handlers that the verbs use.
		/// </summary>
		public override DesignerActionListCollection ActionLists
		{
			get
			{
				if (_ActionLists == null)
				{

					_ActionLists = new DesignerActionListCollection();
					_ActionLists.AddRange(base.ActionLists);
					_ActionLists.Add(new WebMenuDesignerActionList(this.Component, new EventHandler(this.OnEditItemStructure), new EventHandler(this.OnEditItemBindings)));
				}

				return _ActionLists;
			}
		}

		private DesignerActionListCollection _ActionLists;
		#endregion //Properties
		
		#region AllowResize
		public override bool AllowResize
		{
			get { return true; }
		}
		#endregion //AllowResize

		#region Verbs

		public override DesignerVerbCollection Verbs
		{
			get 
			{
				// The base caches its collection, so the two verbs are added on the first read only.
				DesignerVerbCollection verbs = base.Verbs;
				if (this.verbsAdded)
					return verbs;
				this.verbsAdded = true;

				verbs.Add(new DesignerVerb(SR.GetString("EditItemStructure"), new EventHandler(OnEditItemStructure)));

				verbs.Add(new DesignerVerb(SR.GetString("EditItemBindings"), new EventHandler(OnEditItemBindings)));

				return verbs;
			}
		}
		#endregion

		#region ShowQuickDesigner

		/// <summary>
		/// A null key lets the dialog open at its default page.
		/// </summary>
		protected override void OnQuickDesignClick (object o, EventArgs e)
		{
			ShowQuickDesigner(null);
		}
		protected void OnEditItemBindings(object o, EventArgs e)
		{			
			ShowQuickDesigner("Item Bindings");
		}

		protected void OnEditItemStructure(object o, EventArgs e)
		{			
			ShowQuickDesigner("Menu Item Structure");
		}

		/// <summary>
		/// The key chooses the page the dialog opens on. When the host offers IUIService, the
		/// dialog is shown through it so the IDE acts as owner; otherwise it is shown as a
		/// standalone modal form. The finally block disposes the dialog even if showing it throws.
		/// The cast throws if the component is not an UltraWebMenu.
		/// </summary>
		protected void ShowQuickDesigner(string initialNodeKey)
		{
			WebMenuDesignerDialog dialog = null;
			try
			{
				dialog = new WebMenuDesignerDialog((UltraWebNavigator.UltraWebMenu)this.Component, this);
				dialog.InitialNodeKey = initialNodeKey;

				IUIService svc = this.GetService(typeof(IUIService)) as IUIService;
				if (svc != null)
					svc.ShowDialog(dialog);
				else
					dialog.ShowDialog();
			}
			finally
			{
				if (dialog != null)
					dialog.Dispose();

				dialog = null;
			}
		}

		#endregion //ShowQuickDesigner

		#region OnComponentChanged

		/// <summary>
		/// Called when [component changed].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.ComponentModel.Design.ComponentChangedEventArgs"/> instance containing the event data.</param>
		public override void OnComponentChanged(object sender, ComponentChangedEventArgs e)
		{
			base.OnComponentChanged(sender, e);
		}//end OnComponentChanged

		#endregion //OnComponentChanged

		#region LoadStyleTemplate
		private void LoadStyleTemplate(string stylesFilename, bool bOverride)
		{
			this.UpdateDesignTimeHtml();
		}// end LoadStyleTemplate
		#endregion LoadStyleTemplate

		#region GetInstallRoot		
		
		/// <summary>
		/// Reads the default value of a key under HKEY_CLASSES_ROOT. If the key is absent it is
		/// created and reopened, but a newly created key has no default value, so the result is
		/// then null. Null is also returned if the reopen fails.
		/// </summary>
		public string GetInstallRoot()
		{
			RegistryKey installRegistryKey = Registry.ClassesRoot.OpenSubKey(@"Infragistics.Web.UltraWebNavigator\Version1\InstallDir");

			if ( null == installRegistryKey)
			{
				Registry.ClassesRoot.CreateSubKey(@"Infragistics.Web.UltraWebNavigator\Version1\InstallDir");
				installRegistryKey = Registry.ClassesRoot.OpenSubKey(@"Infragistics.Web.UltraWebNavigator\Version1\InstallDir");

				if (null == installRegistryKey)
					return null;
			}
			return (string)installRegistryKey.GetValue(null);
		}//end GetInstallRoot
		#endregion //GetInstallRoot

		#region GetDesignTimeHtml
		// add design time styles
		public override string GetDesignTimeHtml()
		{
			Infragistics.WebUI.UltraWebNavigator.UltraWebMenu dtMenu = (Infragistics.WebUI.UltraWebNavigator.UltraWebMenu)this.Component;
			string name = this.Component.Site.Name;

			// Example: on the first render of a menu with 3 items and 0 styles, default styles are
			// created, the flag is set, the designer is marked dirty and three change
			// notifications name the class properties so they are serialized. With 0 items nothing
			// happens yet, and the seeding waits for a later render that has items.
			if (dtMenu.Items.Count > 0 && dtMenu.Styles.Count == 0 && ! bMenuStylesCreatedOnce)
			{
				dtMenu.InitializeDefaultStyles();
				bMenuStylesCreatedOnce = true;
				this.IsDirty = true;
				RaiseComponentChanged(null, "", "DefaultIslandClass");
				RaiseComponentChanged(null, "", "HoverClass");
				RaiseComponentChanged(null, "", "SeparatorClass");
			}

			return base.GetDesignTimeHtml();

		}//end GetDesignTimeHtml
		#endregion //end GetDesignTimeHtml

		/// <summary>
		/// Example: a menu with 5 hand-entered items and no data source keeps them unchanged. With
		/// a DataSourceID or a DataSource set, the items are cleared first so bound results do not
		/// add to the old ones.
		/// </summary>
		protected override void DataBind (BaseDataBoundControl dataBoundControl)
		{
			UltraWebNavigator.UltraWebMenu webMenu =  (UltraWebNavigator.UltraWebMenu)dataBoundControl;

			if ((string.IsNullOrEmpty(webMenu.DataSourceID) == false) ||
				(webMenu.DataSource != null) || (webMenu.Items.Count == 0))
			{
				webMenu.Items.Clear();
				base.DataBind(webMenu);
			}

			// Notes that binding left the menu with no items.
			if (webMenu.Items.Count == 0)
				this.emptyDataBinding = true;
		}

		protected override IHierarchicalEnumerable GetSampleDataSource()
		{
			return base.GetSampleDataSource ();
		}

		/// <summary>
		/// Returning true asks the ASP.NET designer base to build design-time markup from a
		/// temporary copy of the control instead of from the component itself.
		/// </summary>
		protected override bool UsePreviewControl
		{
			get
			{
				return true;
			}
		}

		internal string oldDataSource;
		internal string oldDataMember;
		/// <summary>
		/// Set by DataBind when the menu has no items after binding.
		/// </summary>
		private bool emptyDataBinding; 
    
	}//end UltraMenuDesigner
	#endregion UltraWebMenuDesigner class
}//end namespace Infragistics.WebUI.UltraWebMenu.Design
