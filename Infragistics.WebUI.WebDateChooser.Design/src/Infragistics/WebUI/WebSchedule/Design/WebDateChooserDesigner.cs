/*
 * Provides design-time support for the date chooser control, with a drop-down that can be opened
 * and closed in the designer and an editable text box. The show and hide verbs, the "DropButton"
 * click region and OnClick all read and write one flag, DropDownVisible, through IsDroppedDown.
 * The "EditBox" region passes text through Get/SetEditableDesignerRegionContent, which turns typed
 * text into the Value property. The smart-tag list and the quick design dialog edit the control's
 * properties. Rendering calls DataBind first and turns any exception into placeholder error HTML.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.Web.UI.Design;
using Infragistics.WebUI.Design;

namespace Infragistics.WebUI.WebSchedule.Design
{
	/// <summary>
	/// Design-time support for the WebDateChooser control.
	/// </summary>
	public class WebDateChooserDesigner : DesignerBase
	{
		/// <summary>
		/// The constructor's empty collection is replaced by base.Verbs on the first read that has
		/// a component.
		/// </summary>
		DesignerVerbCollection	verbs;
		DesignerVerb showDropdown;
		DesignerVerb hideDropdown;

		public WebDateChooserDesigner() : base()
		{
			verbs = new DesignerVerbCollection();
		}

		/// <summary>
		/// Makes sure the two verbs are added only once; without it, every read of Verbs would
		/// append them again.
		/// </summary>
		bool bFirstTime = true;

		public override DesignerVerbCollection Verbs
		{
			get
			{
				if(bFirstTime && Component != null) 
				{ 
					verbs = base.Verbs;

					showDropdown = new DesignerVerb(SR.GetString("DesignerVerb_ShowDropdown"), new EventHandler(OnShowDropDownClick));
					hideDropdown = new DesignerVerb(SR.GetString("DesignerVerb_HideDropdown"), new EventHandler(OnHideDropDownClick));
					verbs.Add(showDropdown);
					verbs.Add(hideDropdown);
					bFirstTime = false;
				}

				// Visibility is recomputed on each read, so only one verb is offered at a time:
				// when the drop-down is open only Hide shows, and when it is closed only Show
				// shows.
				hideDropdown.Visible =	IsDroppedDown;
				showDropdown.Visible = !IsDroppedDown;

				return verbs ;
			}
		}

		// Return false if there is a dropdown visible and the strings need editing.
		public override bool AllowResize 
		{
			// Resizing is blocked while the drop-down is shown.
			get 
			{ 
				return !IsDroppedDown;
			}
		}

		/// <summary>
		/// Components that don't implement ICanDropDown read as closed and ignore writes.
		/// </summary>
		private bool IsDroppedDown 
		{
			get
			{
				if(Component is ICanDropDown) 
				{
					return ((ICanDropDown)(Component)).DropDownVisible;
				}
				return false;
			}
			set
			{
				if(Component is ICanDropDown)
				{
					((ICanDropDown)(Component)).DropDownVisible = value;
				}
			}
		
		}
		#region "Quick Design Button Click"
		/// <summary>
		/// The transaction groups every change made in the dialog into one undo unit.
		/// </summary>
		protected  override void OnQuickDesignClick(object o, EventArgs e)
		{
			WebDateChooserDesignerDialog dlg = null;			
			DesignerTransaction transaction = null;
			try 
			{
				IDesignerHost designerHost = GetService(typeof(IDesignerHost)) as IDesignerHost;

				if (designerHost != null)
					transaction = designerHost.CreateTransaction("QuickDesign");

				dlg = new WebDateChooserDesignerDialog(Component as System.Web.UI.Control, this, Component.GetType().Name);
				
				IUIService uiService = GetService(typeof(IUIService)) as IUIService ; 

				if (uiService != null)
					uiService.ShowDialog(dlg);
				else
					dlg.ShowDialog();
			}
			finally
			{
				// Runs in finally, so the transaction is committed even if showing the dialog
				// throws; the dialog is disposed afterwards.
				if (transaction != null)
					transaction.Commit();

				if (dlg != null) 
					dlg.Dispose();

				dlg = null;
			}
		}

		#endregion 
		public void OnAddEventsClick(object o, EventArgs e)
		{
			WebDateChooser dc = (WebDateChooser)Component;
		}

		public void OnShowDropDownClick(object o, EventArgs e)
		{
			// Flags the designer as dirty and re-renders so the new drop-down state appears at
			// once.
			IsDroppedDown = true;
			IsDirty = true;
			this.UpdateDesignTimeHtml();
		}
		public void OnHideDropDownClick(object o, EventArgs e)
		{
			IsDroppedDown = false;
			IsDirty = true;
			this.UpdateDesignTimeHtml();
		}

		#region "SmartTag" 
		DesignerActionListCollection _ActionLists;
		public override DesignerActionListCollection ActionLists
		{
			get
			{
				if (null == _ActionLists)
				{
					_ActionLists = new DesignerActionListCollection(new DesignerActionList[] { 
						new WebDateChooserActionList(Component,
						new EventHandler(OnQuickDesignClick))});
				}
				return _ActionLists;
			}

		}

		protected override void OnClick(DesignerRegionMouseEventArgs e)
		{
			// Only a click on the region named "DropButton" toggles the drop-down; clicks on any
			// other region, or with no region, go to the base handler.
			if (e.Region != null && e.Region.Name != null && e.Region.Name.Length > 0 && e.Region.Name == "DropButton")
			{
				// Toggle the dropdown
				IsDroppedDown = !IsDroppedDown;
				this.UpdateDesignTimeHtml();
			}
			else
				base.OnClick(e);
		}

		/// <summary>
		/// The region names must match what the other members expect: "DropButton" is the name
		/// OnClick tests for, and the "EditBox" content goes through the editable-region methods
		/// below.
		/// </summary>
		public override string GetDesignTimeHtml(DesignerRegionCollection regions)
		{
			// Make the text box editable.
			regions.Add(new EditableDesignerRegion(this, "EditBox"));

			// Make the drop button clickable so the dropdown can be toggled.
			regions.Add(new DesignerRegion(this, "DropButton"));

			return base.GetDesignTimeHtml(regions);
		}
		#endregion // SmartTag

		#region WebDateChooserActionList
		internal class WebDateChooserActionList : Infragistics.WebUI.Design.DesignerBaseDesignerActionList
		{

			#region CTor
			public WebDateChooserActionList(System.ComponentModel.IComponent component, System.EventHandler onQuickDesign)
				:
				base(component, onQuickDesign)
			{
			}
			#endregion // CTor


			#region GetSortedActionItems
			public override DesignerActionItemCollection GetSortedActionItems()
			{ 	
				DesignerActionItemCollection returnValue = base.GetSortedActionItems();

				returnValue.Add(new DesignerActionHeaderItem( SR.GetString("WebDateChooser_ALH_Properties") ) );
				returnValue.Add(new DesignerActionPropertyItem("Value", SR.GetString("WebDateChooser_ALI_Value"), SR.GetString("WebDateChooser_ALH_Properties"), SR.GetString("WebDateChooser_ALD_Value")));
				returnValue.Add(new DesignerActionPropertyItem("Format", SR.GetString("WebDateChooser_ALI_Format"), SR.GetString("WebDateChooser_ALH_Properties"), SR.GetString("WebDateChooser_ALD_Format")));
				returnValue.Add(new DesignerActionPropertyItem("Editable", SR.GetString("WebDateChooser_ALI_Editable"), SR.GetString("WebDateChooser_ALH_Properties"), SR.GetString("WebDateChooser_ALD_Editable")));
			
				return returnValue;
			}
			#endregion //GetSortedActionItems
			#region "Editable Properties"

			protected override string[] FilterActionItemNames
			{
				get
				{
					return base.FilterActionItemNames;
				}
			}

			/// <summary>
			/// Typed as object with a date editor so the smart tag can show and set a null value.
			/// </summary>
			[Editor(typeof(DateValueEditor), typeof(UITypeEditor))]
			public object Value
			{
				get
				{
					// Reading and writing through the property descriptor, not the property
					// itself, lets the designer see the change as a normal property edit, so it is
					// recorded and persisted.
					return TypeDescriptor.GetProperties(((WebDateChooser)(Component))) ["Value"].GetValue(((WebDateChooser)(Component)));
				}
				set
				{
					TypeDescriptor.GetProperties(((WebDateChooser)(Component))) ["Value"].SetValue(((WebDateChooser)(Component)), value);
				}
			}

			public DateFormat Format
			{
				get
				{
					return (DateFormat)TypeDescriptor.GetProperties(((WebDateChooser)(Component))) ["Format"].GetValue(((WebDateChooser)(Component)));
				}
				set
				{
					TypeDescriptor.GetProperties(((WebDateChooser)(Component))) ["Format"].SetValue(((WebDateChooser)(Component)), value);
				}
			}

	
			public bool Editable
			{
				get
				{
					return (bool)TypeDescriptor.GetProperties(((WebDateChooser)(Component))) ["Editable"].GetValue(((WebDateChooser)(Component)));
				}
				set
				{
					TypeDescriptor.GetProperties(((WebDateChooser)(Component))) ["Editable"].SetValue(((WebDateChooser)(Component)), value);
				}
			}


			#endregion
		}
		#endregion

		protected override string GetErrorDesignTimeHtml(System.Exception e)
		{

			// Builds the message text, then the inner exception's message on a new line with a
			// yellow highlight, and wraps it all in a placeholder.
			string s = SR.GetString("DesignTimeErrorMessage") + e.Message;
			if (e.InnerException != null)
				s += "<br><span style='background:yellow'>" + e.InnerException.Message + "</span>";
			return base.CreatePlaceHolderDesignTimeHtml(s);
		}

        public override string GetEditableDesignerRegionContent(EditableDesignerRegion region)
        {
            WebDateChooser wdc = Component as WebDateChooser;

            if( wdc != null )
                return wdc.Text;

            return string.Empty;
        }

        public override void SetEditableDesignerRegionContent(EditableDesignerRegion region, string content)
        {
            WebDateChooser wdc = Component as WebDateChooser;

            if( wdc != null )
            {
                try
                {
                    // Text that can't be parsed, such as "abc", or null content throws here, and
                    // the catch clears Value to null.
                    DateTime value = DateTime.Parse(content);
                    TypeDescriptor.GetProperties(wdc)["Value"].SetValue(wdc, value);
                }
                catch
                {
                    TypeDescriptor.GetProperties(wdc)["Value"].SetValue(wdc, null);
                }
    
                // Writes the control's own Text back into the region, so the box shows the stored
                // value in the control's format rather than the raw typed text.
                base.SetRegionContent(region, wdc.Text);
            }
        }

		public override string GetDesignTimeHtml()
		{
			string designTimeHTML = null;

			if (Component == null)
			{
				return base.GetDesignTimeHtml();
			}

			// Catches a component whose type has the same full name as WebDateChooser but isn't
			// this type, such as one loaded from a different assembly, and reports a type mismatch
			// instead of failing on the cast below.
			if ( !(Component is WebDateChooser) && (Component.GetType().FullName == typeof(WebDateChooser).FullName))
			{
				return base.GetErrorDesignTimeHtml(new DesignerTypeMismatchException());
			}

			try
			{													
				WebDateChooser ctrl = (WebDateChooser)Component;
                // Binds data before rendering so the HTML reflects the bound values; an exception
                // from binding or rendering becomes error HTML instead of propagating.
                ctrl.DataBind();
	
				designTimeHTML = base.GetDesignTimeHtml();
			}
			catch (System.Exception ex)
			{
				designTimeHTML = GetErrorDesignTimeHtml(ex);
			}

			return designTimeHTML;
		}

		public override void Initialize(IComponent component) 
		{
			base.Initialize(component);
		}

	}
}
