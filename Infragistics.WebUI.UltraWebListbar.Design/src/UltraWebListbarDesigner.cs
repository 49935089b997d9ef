/*
 * Provides design-time support for the listbar control. A designer renders either the control's
 * own HTML or a placeholder, maps that HTML's marked areas to clickable and editable regions, and
 * reads and writes group text, item text and group templates through those regions. Clicking a
 * header region expands an explorer-style group or selects a listbar-style group, and the view is
 * then rendered again. A smart-tag action list and a modal quick-design dialog edit the groups;
 * while that dialog is open, the designer's IsDialogOpen flag makes the groups collection editor
 * step aside. Localized strings come from the SR loader and the two attributes built on it.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Globalization;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using System.Security.Permissions;
using Infragistics.WebUI.UltraWebListbar;
using System.Collections;
using System.Reflection;


namespace Infragistics.WebUI.UltraWebListbar.Design
{
//********************************  GroupsEditor *************************************
	public class GroupsEditor : System.ComponentModel.Design.CollectionEditor
	{
		/// <summary>
		/// Collection editor for the Groups property. It steps aside while the owning listbar's
		/// quick-design dialog is open.
		/// </summary>
		public GroupsEditor(Type type)
			: base(type)
		{
		}

		[ComVisible(false)]
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// Finds the owning listbar from the object whose property is being edited: an item, a
			// group or the listbar itself. If that listbar's designer reports its dialog as open,
			// the value is returned unchanged and no editor is shown.
			if (context != null && context.Instance != null && provider != null)
			{	
				UltraWebListbar wb = null;

				if (context.Instance is Item)
					wb = ((Item)context.Instance).Control;
				else if (context.Instance is Group)
					wb = ((Group)context.Instance).Control;
				else if (context.Instance is UltraWebListbar)
					wb = (UltraWebListbar)context.Instance;

				if (wb != null && wb.Site != null)
				{
					IDesignerHost host = wb.Site.GetService(typeof(IDesignerHost)) as IDesignerHost;
					if (host != null)
					{
						UltraWebListbarDesigner d = host.GetDesigner(wb) as UltraWebListbarDesigner;
						if (d != null && d.IsDialogOpen)
							return value;
					}
				}								
			}

			// When the editor is opened from the smart-tag panel, the context instance is the
			// action list rather than the control. A new context wrapping the listbar component is
			// built, so base editing works against the component and its site's services.
			if (context.Instance is UltraWebListbarDesigner.WebListBarActionList)
			{
				TypeDescriptorContext t = new TypeDescriptorContext(((DesignerActionList)context.Instance).Component);
				return base.EditValue(t, provider, value);
			}
			return base.EditValue(context, provider, value);
		}

		[ComVisible(false)]
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// Uses the same owner lookup as EditValue. Returning None while the dialog is open
			// removes the edit button from the property grid.
			if (context != null && context.Instance != null)
			{	
				UltraWebListbar wb = null;

				if (context.Instance is Item)
					wb = ((Item)context.Instance).Control;
				else if (context.Instance is Group)
					wb = ((Group)context.Instance).Control;
				else if (context.Instance is UltraWebListbar)
					wb = (UltraWebListbar)context.Instance;

				if (wb != null && wb.Site != null)
				{
					IDesignerHost host = wb.Site.GetService(typeof(IDesignerHost)) as IDesignerHost;
					if (host != null)
					{
						UltraWebListbarDesigner d = host.GetDesigner(wb) as UltraWebListbarDesigner;
						if (d != null && d.IsDialogOpen)
							return UITypeEditorEditStyle.None;
					}
				}								
			}			
			return base.GetEditStyle(context);
		}

		[ComVisible(false)]
		public override bool GetPaintValueSupported(ITypeDescriptorContext context)
		{
			// No small value preview is painted next to the property.
			return false;
		}
	}

//*************************************************************************

	internal sealed class SR 
	{
		
		/// <summary>
		/// Single shared instance, created lazily by GetLoader and reused by every GetString call.
		/// </summary>
		private static SR loader;

		// Fields
		private ResourceManager resources;

		// Methods
		private SR()
		{
			// Strings are read from this assembly under the base name kept in AssemblyRef.
			this.resources = new ResourceManager(AssemblyRef.BaseResourceName, base.GetType().Assembly);;
		}

		private static SR GetLoader()
		{
			// Double-checked locking. The unlocked test skips the lock once the loader exists. The
			// second test under the lock stops two threads that both saw null from each creating a
			// loader.
			if (SR.loader == null)
			{
				System.Type type1 = typeof(SR);
				System.Threading.Monitor.Enter(type1);
				try
				{
					if (SR.loader == null)
					{
						SR.loader = new SR();
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(type1);
				}
			}
			return SR.loader;
		}

		public static string GetString(string name)
		{
			return SR.GetString(null, name);
		}

		public static string GetString(string name, params object[] args)
		{
			return SR.GetString(null, name, args);
		}

		public static string GetString(System.Globalization.CultureInfo culture, string name)
		{
			return SR.GetString(culture, name, null);
		}

		/// <summary>
		/// Every overload ends here. A null culture lets ResourceManager use the current UI
		/// culture. The text goes through string.Format only when at least one argument is given,
		/// so a resource that contains braces comes back as stored when no arguments are passed.
		/// For example, "Group {0}" with the argument 3 yields "Group 3".
		/// </summary>
		public static string GetString(CultureInfo culture, string name, params object[] args)
		{
			SR loader = SR.GetLoader();
			if (loader == null)
			{
				return null;
			}
			string text = loader.resources.GetString(name, culture);
			if ((args != null) && (args.Length > 0))
			{
				text = string.Format(text, args);
			}
			return text;
		}
	}

//*************************************************************************

	[AttributeUsage(AttributeTargets.All, AllowMultiple=false, Inherited=true)]
	internal sealed class LocalizedCategoryAttribute : CategoryAttribute
	{
		
		public LocalizedCategoryAttribute(string category)
			: base(category)
		{
		}

		/// <summary>
		/// The string given to the constructor is treated as a resource key, and its localized text
		/// becomes the category shown.
		/// </summary>
		protected override string GetLocalizedString(string value)
		{
			return SR.GetString(value);
		}
	}
//*************************************************************************

	[AttributeUsage(AttributeTargets.All, AllowMultiple=false, Inherited=true)]
	internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		// Fields
		private bool loaded;

		// Methods
		public LocalizedDescriptionAttribute(string description)
			: base(description) 
		{
		}

		// Properties
		public override string Description
		{
			get
			{
				// The description passed in is a resource key. On the first read it is replaced by
				// the looked-up text, and the flag keeps later reads from looking it up again.
				if (!loaded)
				{
					loaded = true;
					DescriptionValue = SR.GetString(base.Description);
				}
				return base.Description;
			}
		}
	}

//************************************************************************
	public class UltraWebListbarDesigner : Infragistics.WebUI.Design.DesignerBase, IServiceProvider, IWindowsFormsEditorService
	{
		/// <summary>
		/// Set only while OnQuickDesignClick shows its modal dialog. GroupsEditor reads it through
		/// IsDialogOpen.
		/// </summary>
		private bool isDialogOpen = false;

		private const string _waterMark = "To add custom content, click here or simply drag in your custom content."  
			+ "\r\n\nTo add Items, use the Items collection available off of each Group.";

		private TemplateGroup _templateGroup;
		private int _templateCount;

		#region UltraListBar
		private System.ComponentModel.Design.DesignerActionListCollection _ActionLists;
		

		/// <summary>
		/// Placeholder markup for a listbar with no groups. GetDesignTimeHtml() fills the format
		/// slots in this order: top, left, position, width, height, site name and background image
		/// URL. The start-here cell carries region index 0, which matches the single QuickDesign
		/// region added when there are no groups. The caption is looked up once, when each designer
		/// is created.
		/// </summary>
		private string initDesignTimeListbarHtml = "<div style='top:{0}; left:{1}; position:{2};'><table ><tr><td>" 
			+"\r\n\t\t\t<div Style=\"padding-left:5px;overflow:auto; font-family:Tahoma;font-size:8pt;color:buttontext;\r\n\t\t\tbackground-color:buttonface;border: solid 1px;border-top-color:buttonhighlight;border-left-color:buttonhighlight;\r\n\t\t\tborder-bottom-color:buttonshadow;border-right-color:buttonshadow;width:{3}; height:{4}; cursor:hand;\">\r\n\t\t\t<nobr><div style=\"font-weight:bold; text-align:center;\">{5}</div></nobr></div></td></tr>\r\n\t\t\t<tr style=\"width:100%;height:100%;\" valign=bottom><td align='center' valign='bottom' "
			+DesignerRegion.DesignerRegionAttributeName
			+"='0' > <span style='padding:3px;border:2px outset;background-image:url({6});height:23px;width:100%;color:white;font-family:tahoma;font-size:8pt;font-weight:bold;' ><nobr>"
			+ SR.GetString("WebListBar_StartHere")
			+"</nobr></span></td></tr></table></div>";
		#endregion UltraListBar

		#region Implementation of IServiceProvider

		/// <summary>
		/// Hands out the designer itself as the editor service, so type editors invoked through
		/// this provider show their dialogs through ShowDialog below. Every other request goes to
		/// the designer's normal service lookup.
		/// </summary>
		object IServiceProvider.GetService(Type serviceType)
		{
			if (serviceType == typeof(IWindowsFormsEditorService))
			{
				return this;
			}
			return GetService(serviceType);
		}

		#endregion

		#region Implementation of IWindowsFormsEditorService

		/// <summary>
		/// Drop-down editing is not supported here; this member and CloseDropDown do nothing.
		/// </summary>
		public void DropDownControl(System.Windows.Forms.Control control)
		{

		}

		public void CloseDropDown()
		{

		}

		public DialogResult ShowDialog(Form dialog)
		{
			// Shows the dialog through the host's UI service when one exists, and falls back to a
			// plain modal ShowDialog otherwise.
			IUIService srv = GetService(typeof(IUIService)) as IUIService;
			if (srv == null)
			{
				return dialog.ShowDialog();
			}
			else
			{
				return srv.ShowDialog(dialog);
			}
		}

		#endregion

		public void RaiseComponentChanged()
		{
			// Raises a change notification for the whole component, with no member and empty old
			// and new values.
			RaiseComponentChanged(null, "", "");
		}

		public override void Initialize(IComponent component)
		{		
			base.Initialize(component);
			// Turns on template editing for this designer's view.
			SetViewFlags(ViewFlags.TemplateEditing, true);   	
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				base.Dispose(disposing);
			}		
		}

		#region Hide unbalanced view properties
		/// <summary>
		/// Hides properties that have no effect in the current view type; any other view type keeps
		/// every property. OnComponentChanged refreshes the type descriptor when ViewType changes,
		/// so this filter runs again for the new view.
		/// </summary>
		protected override void PostFilterProperties(System.Collections.IDictionary properties)
		{
			if (!(Component is UltraWebListbar))
				return;

			UltraWebListbar lb = Component as UltraWebListbar;
			if (lb == null)
				return;

			switch (lb.ViewType)
			{
				case ViewType.ExplorerBar:
					// Explorer bar view drops the three group button styles.
					if (properties.Contains("DefaultGroupButtonSelectedStyle"))
						properties.Remove("DefaultGroupButtonSelectedStyle");
					if (properties.Contains("DefaultGroupButtonHoverStyle"))
						properties.Remove("DefaultGroupButtonHoverStyle");
					if (properties.Contains("DefaultGroupButtonStyle"))
						properties.Remove("DefaultGroupButtonStyle");
					break;
				case ViewType.Listbar:
					// Listbar view drops the expand, spacing, moving, header-click and header
					// appearance settings. The action list likewise offers header-click and expand
					// effect only in explorer bar view.
					if (properties.Contains("GroupExpandEffect"))
						properties.Remove("GroupExpandEffect");
					if (properties.Contains("GroupSpacing"))
						properties.Remove("GroupSpacing");
					if (properties.Contains("AllowGroupMoving"))
						properties.Remove("AllowGroupMoving");
					if (properties.Contains("HeaderClickAction"))
						properties.Remove("HeaderClickAction");
					if (properties.Contains("DefaultGroupHeaderAppearance"))
						properties.Remove("DefaultGroupHeaderAppearance");
					break;
			}

			base.PostFilterProperties(properties);
		}
		#endregion

		#region Quick Design using standard wizard

		#region DesignerActionList

		public override System.ComponentModel.Design.DesignerActionListCollection ActionLists
		{
			get
			{
				// Built on first request and cached for later calls. The quick-design entry of the
				// list runs OnQuickDesignClick.
				if (_ActionLists == null)
				{
					_ActionLists = new System.ComponentModel.Design.DesignerActionListCollection(
						new DesignerActionList[] { new WebListBarActionList(this.Component, new EventHandler(this.OnQuickDesignClick), this) }
						);
				}

				return _ActionLists;
			}
		}

		internal class WebListBarActionList : Infragistics.WebUI.Design.DesignerBaseDesignerActionList
		{
			private UltraWebListbarDesigner _uwlDesigner;

			public WebListBarActionList(IComponent component, EventHandler onQuickDesign, UltraWebListbarDesigner designer) : base(component, onQuickDesign)
			{
				_uwlDesigner = designer;
			}

			/// <summary>
			/// After the base items, adds a properties header with Groups and ViewType.
			/// HeaderClickAction and GroupExpandEffect are listed only in explorer bar view,
			/// matching what PostFilterProperties hides in Listbar view.
			/// </summary>
			public override System.ComponentModel.Design.DesignerActionItemCollection GetSortedActionItems()
			{
				UltraWebListbar wb = (UltraWebListbar)this.Component;

				System.ComponentModel.Design.DesignerActionItemCollection items = base.GetSortedActionItems();							
	
				items.Add(new DesignerActionHeaderItem(SR.GetString("WebListBar_ALH_Properties")));
		
				items.Add(new DesignerActionPropertyItem("Groups", SR.GetString("WebListBar_ALI_Groups"), SR.GetString("WebListBar_ALH_Properties")));				
				
				items.Add(new DesignerActionPropertyItem("ViewType", SR.GetString("WebListBar_ALI_ViewType"), SR.GetString("WebListBar_ALH_Properties"), SR.GetString("WebListBar_ALD_ViewType"))); 		
	
				if (wb.ViewType == ViewType.ExplorerBar)
				{
					items.Add(new DesignerActionPropertyItem("HeaderClickAction", SR.GetString("WebListBar_ALI_HeaderClickAction"), SR.GetString("WebListBar_ALH_Properties"), SR.GetString("WebListBar_ALD_HeaderClickAction")));							
					items.Add(new DesignerActionPropertyItem("GroupExpandEffect", SR.GetString("WebListBar_ALI_GroupExpandEffect"), SR.GetString("WebListBar_ALH_Properties"), SR.GetString("WebListBar_ALD_GroupExpandEffect")));				
				}
				
				return items;
			}

			/// <summary>
			/// With this attribute, the smart-tag panel opens GroupsEditor with this action list as
			/// the context instance, which is the case that EditValue rewraps.
			/// </summary>
			[Editor(typeof(GroupsEditor), typeof( System.Drawing.Design.UITypeEditor ) )]
			[System.ComponentModel.NotifyParentProperty(true)]
			[System.Web.UI.PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]			
			public Groups Groups
			{
				get { return ((UltraWebListbar)Component).Groups; }
			}

			public Infragistics.WebUI.UltraWebListbar.ViewType ViewType
			{
				get
				{
					// Reads and writes through the component's property descriptor rather than the
					// control, so a change made here takes the same path as the property grid.
					// That path includes change notifications and the refresh in
					// OnComponentChanged.
					return (Infragistics.WebUI.UltraWebListbar.ViewType)System.ComponentModel.TypeDescriptor.GetProperties((UltraWebListbar)this.Component)["ViewType"].GetValue((UltraWebListbar)this.Component);
				}
				set
				{
					System.ComponentModel.TypeDescriptor.GetProperties((UltraWebListbar)this.Component)["ViewType"].SetValue((UltraWebListbar)this.Component, value);
				}
			}

			public Infragistics.WebUI.UltraWebListbar.HeaderClickAction HeaderClickAction
			{
				get
				{					
					// Reading goes straight to the control; only setting goes through the property
					// descriptor. GroupExpandEffect below works the same way.
					return ((UltraWebListbar)Component).HeaderClickAction;
				}
				set
				{
					System.ComponentModel.TypeDescriptor.GetProperties((UltraWebListbar)this.Component)["HeaderClickAction"].SetValue((UltraWebListbar)this.Component, value);
				}
			}

			public Infragistics.WebUI.UltraWebListbar.ExpandEffect GroupExpandEffect
			{
				get
				{					
					return ((UltraWebListbar)Component).GroupExpandEffect;
				}
				set
				{
					System.ComponentModel.TypeDescriptor.GetProperties((UltraWebListbar)this.Component)["GroupExpandEffect"].SetValue((UltraWebListbar)this.Component, value);
				}
			}
		}
		#endregion //DesignerActionList
		#region Events
		/// <summary>
		/// Rebuilds the design-time HTML when the component is a listbar.
		/// </summary>
		public void OnClick(object o, EventArgs e)
		{
			if (Component != null && Component is UltraWebListbar)
			{
				UpdateDesignTimeHtml();
			}
		}

		public override bool AllowResize
		{
			get { return true; }
		}

		protected override void OnQuickDesignClick(Object o, EventArgs e)
		{
			// Opens the quick-design dialog for the listbar as a modal form.
			WebListbarDesignerDialog DesignerDialog = null;

			try
			{
				//the the designer dialog
				DesignerDialog = new WebListbarDesignerDialog((UltraWebListbar)Component, this, "WebListbar");

				// set the designer Dialog to be open - it is a modal form
				isDialogOpen = true;
				
				//get the UI service that allows showing the designer dialog
				IUIService uiService = GetService(typeof(IUIService)) as IUIService;
					
				//show the dialoge			
				if ( uiService != null )
				{
					uiService.ShowDialog(DesignerDialog);				
				}
				else
				{
					DesignerDialog.ShowDialog();
				}
			}
			finally
			{      
				// Runs even if showing the dialog throws, so the dialog is always disposed and the
				// open flag is cleared. A flag left set would make GroupsEditor keep returning
				// values unedited.
				if (DesignerDialog != null) 
					DesignerDialog.Dispose();

				DesignerDialog = null;
				
				// the dialog is closed
				isDialogOpen = false;
			}
		}

		internal bool IsDialogOpen
		{
			get { return isDialogOpen; }
		}		
		#endregion Events

		#endregion Quick Design using standard wizard



		[Obsolete]
		protected override void OnControlResize()			
		{
			// Re-renders on each resize, so the width and height in the placeholder stay current.
			UpdateDesignTimeHtml();				
		}



		#region show groups in html

		/// <summary>
		/// this method gets called too often - always call base first!
		/// </summary>
		/// <param name="regions"></param>
		/// <returns></returns>
		public override string GetDesignTimeHtml(DesignerRegionCollection regions)
		{			
			
			string code = base.GetDesignTimeHtml(regions);

			// Each occurrence of "DesignerRegion", and after those each occurrence of
			// "EditableRegion", is replaced by the region attribute with a running index. IndexOf
			// always finds the first remaining marker, because every earlier one has already been
			// rewritten. For example, two DesignerRegion markers and three EditableRegion markers
			// get indexes 0 and 1, then 2, 3 and 4. The regions added below must therefore follow
			// the same order: headers first, then editable regions.
			string[] markers = { "DesignerRegion", "EditableRegion" };
			// replace all instances of those markers with indexes
			int i = 0;
			int pos = -1;
			foreach (string marker in markers)
			{
				while ((pos = code.IndexOf(marker)) != -1)
				{
					code = code.Remove(pos, marker.Length);
					code = code.Insert(pos, DesignerRegion.DesignerRegionAttributeName + "=" + i);
					i++;
				}

			}

			UltraWebListbar wb = Component as UltraWebListbar;
			if (wb != null)
			{
				#region show group templates in groups

				// Header regions come first. In Listbar view the selected group's header has no
				// marker, so its region is skipped to keep the indexes aligned.
				if (wb.Groups.Count > 0)
				{
					// create a region for the header
					foreach (Group group in wb.Groups)
					{						
						// don't draw group with the selected header in box view
						if (wb.ViewType != ViewType.Listbar || group != wb.Groups[wb.SelectedGroup])
						{													
							// Header regions are named by group ID; OnClick parses these names
							// back into a group index.
							regions.Add(new DesignerRegion(this, group.ID));
						}
					}

					// define the regions
					if (wb.ViewType == ViewType.ExplorerBar)
					{
						#region create expandable regions
						// draw text for each group in Explorer view as editable	 
						foreach (Group group in wb.Groups) 
						{							
							// In explorer bar view, each group gets an editable text region. It
							// then gets either one template region, when it has no items, or one
							// text region per item.
							EditableDesignerRegion etClientArea = new EditableDesignerRegion(this, "GroupText" + group.Index);												
							etClientArea.UserData = group;
							regions.Add(etClientArea);

							// groeow the item's template on demand when text is null and not items exist!
							// important incase items don't show designer region is missing!
							if (group.Items == null || group.Items.Count == 0)
							{
								// Template region whose content is read and written as the group's
								// template by the editable-region methods below.
								EditableDesignerRegion itemTemplate = new EditableDesignerRegion(this, "GroupTemplate" + group.Index, false);												
								itemTemplate.UserData = group;
								regions.Add(itemTemplate);
							}
							else
							{
								// create a region per item
								foreach(Item item in group.Items)
								{
									// Item regions are named by item ID, while group regions use
									// the group index.
									EditableDesignerRegion etItem = new EditableDesignerRegion(this, "ItemText" +  item.ID);												
									etItem.UserData = item;
									regions.Add(etItem);
								}
							}
							
						}
						#endregion create expandable regions
					}
					else
					{
						#region create region for group outside expandable area
						// draw text for the main group in normal view at the top as editable	-- 
						Group group = wb.Groups[wb.SelectedGroup];

						// create a region per item
						EditableDesignerRegion etEditable = new EditableDesignerRegion(this, "GroupText" + group.Index);												
						etEditable.UserData = group;
						regions.Add(etEditable);		
				
						// groeow the item's template on demand when text is null!
						// important incase items don't show designer region is missing!
						if (group.Items == null || group.Items.Count == 0)
						{
							EditableDesignerRegion itemTemplate = new EditableDesignerRegion(this, "GroupTemplate" + group.Index, false);												
							itemTemplate.UserData = group;
							regions.Add(itemTemplate);
						}

						// create a region per item
						foreach(Item item in group.Items)
						{
							EditableDesignerRegion etItem = new EditableDesignerRegion(this, "ItemText" +  item.ID);												
							etItem.UserData = item;
							regions.Add(etItem);
						}

						#endregion create region for group outside expandable area
					}
				}
				else
				{
					// No groups defined - show default content
					
					// create a region around the QuickDesign - this allows one to just switch back to QD at any time					
					DesignerRegion quickDesignRegion = new DesignerRegion(this, "QuickDesign");
					// This is the only region when there are no groups. Clicking it opens the
					// quick-design dialog from OnClick.
					quickDesignRegion.Description = "Click here to begin setting up your WebListbar, using the Infragistics QuickDesign tool.";
					regions.Add(quickDesignRegion);						
				}
				#endregion show group templates in groups
			}

			return code;
		}

		#endregion show groups in html

		#region event region handling
		#region initial setup
		public override void InitializeNewComponent(IDictionary defaultValues)
		{
			base.InitializeNewComponent(defaultValues);
		}


		#endregion initial setup
		#region event methods
				
		protected override void OnClick(DesignerRegionMouseEventArgs e) 
		{
			if (e.Region == null)
				return;
			
			UltraWebListbar wb = Component as UltraWebListbar;

			// A QuickDesign click opens the dialog and then re-renders at the end of this method.
			if(e.Region.Name == "QuickDesign")
			{
				OnQuickDesignClick(null,null);
			}
			else if (wb.ViewType == ViewType.ExplorerBar)
			{
				#region toggle expanded

				if (wb == null || e.Region.Name.Length < 6)
					return;

				// the tag assigned above is the index to be used!
				string tag = e.Region.Name.Substring(6);
				int idx = -1;
				
				if (tag != null && tag.Length > 0)
				{
					try
					{
						idx = System.Convert.ToInt32(tag);
					}
					catch (Exception) {}
				}

				// Indexes outside the groups collection are ignored.
				if (idx < 0 || idx > wb.Groups.Count - 1)
					return;

				Group g = wb.Groups[idx];
				if (g != null)
				{					
					// store the expanded setting
					g.Expanded = !g.Expanded;
				}	 				
				#endregion toggle expanded
			}
			else 
			{
				#region toggle selected

				if (wb == null || e.Region.Name.Length < 6)
					return;

				// the tag assigned above is the index to be used!
				string tag = e.Region.Name.Substring(6);
				int idx = -1;
				
				if (tag != null && tag.Length > 0)
				{
					try
					{
						idx = System.Convert.ToInt32(tag);
					}
					catch (Exception) {}
				}

				// In Listbar view, a parsed index selects that group. Clicking the group that is
				// already selected does nothing.
				if (idx < 0 || idx == wb.SelectedGroup)
					return;

				wb.SelectedGroup = idx;			
				#endregion toggle selected
			}

			// Re-renders so the new expanded state or selection shows.
			UpdateDesignTimeHtml();			
		}

		public override string GetDesignTimeHtml()
		{
			// Catches a component whose type has the same full name as UltraWebListbar but is not
			// that type, and renders an error instead of casting.
			if (!(Component is UltraWebListbar) && Component.GetType().FullName == typeof(UltraWebListbar).FullName)
				return GetErrorDesignTimeHtml(new Infragistics.WebUI.Design.DesignerTypeMismatchException());

			if (Component == null)
				return base.GetDesignTimeHtml();

			string name = Component.Site.Name;
			UltraWebListbar wb = (UltraWebListbar)Component;

			// the control renders itself once groups exist
			if (wb.Groups.Count > 0)
				return ((Infragistics.WebUI.Design.IProvideDesignTimeHtml)wb).GetDesignTimeHtml();

			// Each position value is looked up by the enum key first and by the plain style name
			// second. A value that is still null formats as empty text in the placeholder.
			string top = wb.Attributes.CssStyle[HtmlTextWriterStyle.Top];
			string left = wb.Attributes.CssStyle[HtmlTextWriterStyle.Left];
			string position = wb.Attributes.CssStyle[HtmlTextWriterStyle.Position];
			if (top == null)
				top = wb.Attributes.CssStyle["top"];
			if (left == null)
				left = wb.Attributes.CssStyle["left"];
			if (position == null)
				position = wb.Attributes.CssStyle["position"];

			// The background image is served from an embedded resource through a web resource URL.
			string backgroundUrl = WebListbar.Page.ClientScript.GetWebResourceUrl(typeof(UltraWebListbarDesigner), "Infragistics.WebUI.UltraWebListbar.Design.Office2003BlueBG.png");

			return string.Format(initDesignTimeListbarHtml, top, left, position, wb.Width.ToString(), wb.Height.ToString(), name, backgroundUrl);
		}

		#endregion event methods
		#endregion event region handling
		
		#region Text 
		public override void OnComponentChanged(object sender, System.ComponentModel.Design.ComponentChangedEventArgs ce)
		{			
			// Refreshing makes the designer query the properties again, so PostFilterProperties
			// runs for the new view type.
			if (ce != null && ce.Member != null && ce.Member.Name == "ViewType" && ce.OldValue != ce.NewValue) 
			{
				System.ComponentModel.TypeDescriptor.Refresh( this.Component );
			}

            base.OnComponentChanged(sender, ce);            
        }

		/// <summary>
		/// Returns the content shown in an editable region, based on the group or item stored in
		/// its UserData. The region names must match those built in GetDesignTimeHtml:
		/// GroupTemplate or GroupText plus the group index, and ItemText plus the item ID.
		/// </summary>
		public override string GetEditableDesignerRegionContent(EditableDesignerRegion region)
		{			
			//  try casting the region tag to a Group object
			Group group = null;
			try { group = region.UserData as Group; }
			catch (Exception) { group = null;  }

			//  try casting the region tag to an Item object
			Item item = null;
			try { item = region.UserData as Item; }
			catch (Exception) { item = null; }

			// if the region tag is a Group object
			if (group != null)
			{				
				if (region.Name == ("GroupTemplate" + group.Index))
				{
					IDesignerHost host = (IDesignerHost)Component.Site.GetService(typeof(IDesignerHost));					
					if(host != null)
					{
						ITemplate template = group.Template;
						if(template != null)
						{
							// The group's template is turned back into markup through the designer
							// host.
							return ControlPersister.PersistTemplate(template, host);
						}
					}

				}
				else if (region.Name == ("GroupText" + group.Index))
				{					
					return group.Text;
				}
			}
			//if the region tag is an Item object 
			else if (item != null) 
			{
				if (region.Name == ("ItemText" + item.ID))
				{
					return item.Text;	
				}
			}

			// A region that matches nothing, a missing host or a null template shows as empty.
			return string.Empty;
		}


		/// <summary>
		/// Writes edited region content back to the group or item, using the same name matching as
		/// GetEditableDesignerRegionContent.
		/// </summary>
		public override void SetEditableDesignerRegionContent(EditableDesignerRegion region, string content)
		{			
			//  try casting the region tag to a Group object
			Group group = null;
			try { group = region.UserData as Group; }
			catch (Exception) { group = null;  }

			//  try casting the region tag to an Item object
			Item item = null;
			try { item = region.UserData as Item; }
			catch (Exception) { item = null; }

			if (group != null)
			{
				if (region.Name == ("GroupTemplate" + group.Index))
				{
					// Empty content clears the group's template.
					if (content == null || content.Length == 0)
					{
						group.Template = null;
						return;
					}					
					IDesignerHost host = (IDesignerHost)Component.Site.GetService(typeof(IDesignerHost));
					if(host != null)
					{
						// If parsing yields no template, nothing is changed.
						ITemplate template = ControlParser.ParseTemplate(host, content);						
						if(template != null)
						{
							// setting the template will unset the text since the template will be generated!
							group.Template = template;
							return;
						}
					}
				}
				else if (region.Name == ("GroupText" + group.Index))
				{
					// forbidd server controls in text!
					if (content.ToLower().Contains("runat=\"server\""))
                        System.Windows.Forms.MessageBox.Show("Server controls are not supported in the text of a group. Please Remove.", "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                      
												
					// The runat="server" check runs on lower-cased content, so any casing is
					// caught. The warning does not stop the text from being stored.
					group.Text = content;
					return;
				}
			}
			else if (item != null) 
			{
				if (region.Name == ("ItemText" + item.ID))
				{
					// forbidd server controls in text!
					if (content.ToLower().Contains("runat=\"server\""))
						System.Windows.Forms.MessageBox.Show("Server controls are not supported in the text of an item. Please Remove.", "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					
					item.Text = content;										
				}
			}						

		}

		
		/// <summary>
		/// Builds a template caption. For example, a group with Text "Inbox" gives "\"Inbox\" -
		/// Group Template", and a group with empty text at index 2 gives "Group [2] - Template".
		/// </summary>
		private string GetTemplateNameForGroup(Group group)
		{
			if (group == null)
				return string.Empty;

			if (group.Text != null && group.Text.Length > 0)
				return "\"" + group.Text + "\" - Group Template";
			else
				return "Group [" +  group.Index + "] - Template";
		}


		private UltraWebListbar WebListbar
		{
			get { return Component as UltraWebListbar; }
		}


		#endregion Text 

	}

	#region code for group template editing 
	/// <summary>
	/// Template editing verb that also carries the group it applies to; the group field is left for
	/// the caller to set.
	/// </summary>
	internal class GroupTemplateEditingVerb : TemplateEditingVerb 
	{
		public Group group;

		public GroupTemplateEditingVerb(string text, int index, TemplatedControlDesigner designer) : base(text, index, designer)
		{
		}
	}

	#endregion code for group template editing 

	/// <summary>
	/// Type descriptor context that exposes a component as its Instance. The container and every
	/// service lookup go through the component's site, so the component must be sited.
	/// </summary>
	public class TypeDescriptorContext
		: System.ComponentModel.ITypeDescriptorContext
	{

		private System.ComponentModel.IComponent component;

		public TypeDescriptorContext(System.ComponentModel.IComponent component)
		{
			this.component = component;
		}

		public void OnComponentChanged()
		{
			System.ComponentModel.Design.IComponentChangeService changeService =
				(this.GetService(typeof(System.ComponentModel.Design.IComponentChangeService))
					as System.ComponentModel.Design.IComponentChangeService);
			// The change notification names no member and no old or new value.
			if (changeService != null) changeService.OnComponentChanged(
				 this.component, null, null, null);
		}

		public bool OnComponentChanging()
		{
			System.ComponentModel.Design.IComponentChangeService changeService =
				(this.GetService(typeof(System.ComponentModel.Design.IComponentChangeService))
					as System.ComponentModel.Design.IComponentChangeService);
			if (changeService != null)
				changeService.OnComponentChanging(this.component, null);
			// Returns true whether or not a change service was found.
			return true;
		}

		public System.ComponentModel.IContainer Container
		{
			get { return this.component.Site.Container; }
		}

		public object Instance
		{
			get { return this.component; }
		}

		public System.ComponentModel.PropertyDescriptor
			PropertyDescriptor
		{
			// No property descriptor is tied to this context.
			get { return null; }
		}

		#region IServiceProvider Members

		public object GetService(Type serviceType)
		{
			return this.component.Site.GetService(serviceType);
		}

		#endregion
	}
}
