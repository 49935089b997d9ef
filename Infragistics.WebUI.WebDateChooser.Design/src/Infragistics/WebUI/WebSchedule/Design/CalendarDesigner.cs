using System;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using Infragistics.WebUI.Design;
using System.Web;
using System.Text;

namespace	Infragistics.WebUI.WebSchedule.Design
{

	/// <summary>
	/// Design-time support for the WebCalendar control.
	/// </summary>
	public class CalendarDesigner : DesignerBase
	{
		WebCalendar Calendar 
		{

			get 
			{
				return Component as WebCalendar;
			}
		}
		
		public override void Initialize(IComponent component)
		{
			base.Initialize(component);
			// Template editing must be enabled for the footer region to be edited and stored as a
			// FooterTemplate.
			SetViewFlags (ViewFlags.TemplateEditing, true);
		}

		string footerText;

		public override string GetEditableDesignerRegionContent(EditableDesignerRegion region)
		{
			// The Calendar builds its footer text at design time instead
			// of using a template. In that case we don't want to show any
			// text but when the user edits it at design-time we'll
			// convert that into a footer template.
			//
			IDesignerHost host = (IDesignerHost)Component.Site.GetService(typeof(IDesignerHost));
			if (host != null)
			{
				// A footer template that already exists is shown as persisted markup instead of
				// the built-in footer text.
				ITemplate template = Calendar.Layout.FooterTemplate;
				if (template != null)
					return ControlPersister.PersistTemplate(template, host);
			}

			// We need to keep track of this in case
			// the user modifies it because it will have to be
			// removed if so.
			//
			footerText = Calendar.GetInternalFooterText();
			// Cached so a later edit can find this generated text inside the returned content and
			// strip it.
			return footerText;
		}

		/// <summary>
		/// Set around our own SetRegionContent call so the content change it raises is not handled
		/// as a user edit.
		/// </summary>
		private bool locked = false;

		public override void SetEditableDesignerRegionContent(EditableDesignerRegion region, string content)
		{
			// Ignore the change caused by our own
			// call to SetRegionContent.
			//
			if (locked)
			{
				locked = false;
				return;
			}

			ITemplate template = null;

			// The bad part about not using a template is
			// that our internal data structure (using a template)
			// will show the internal text when you go back
			// to design mode after modifying another property.
			// To fix this, we have to track what our current
			// footer text would be and if the user just removed
			// it, then we'll set the footerText with a null template
			// so it uses the internal text.
			//
			int footerTextPos = -1;
			// If the user only deleted or kept the generated footer text, what remains is empty or
			// "&nbsp;" and becomes null, so no template is created and the built-in text is used
			// again.
			if (content != null)
			{
				content = content.Trim();

				if (null != footerText)
					footerTextPos = content.IndexOf(footerText);

				// Example: footerText "Today" and content "Today <b>x</b>" leave "<b>x</b>" as the
				// template markup.
				if (footerTextPos >= 0)
					content = content.Remove(footerTextPos, footerText.Length).Trim();

				if (content.Length == 0 || content.Equals("&nbsp;"))
					content = null;
			}

			if (content != null)
			{
				IDesignerHost host = (IDesignerHost)Component.Site.GetService(typeof(IDesignerHost));
				if (host != null)
					template = ControlParser.ParseTemplate(host, content);
			}
			
			// Only refresh the region if the content is null
			// or contains footer text
			//
			if (content == null || footerTextPos >= 0)
			{
				// The region content should not be null.
				//
				if (content == null)
				{
					// track footer text
					//
					if (footerText == null)
						footerText = Calendar.GetInternalFooterText();

					content = footerText;

					// The region content must not be null, so a non-breaking space stands in when
					// there is no built-in text either.
					if (content == null)
						content = "&nbsp;";
				}

				if (content != null)
				{
					locked = true;
					base.SetRegionContent(region, content);
					locked = false;
				}
			}

			// The container changed the content and we
			// need to convert that to a template.
			//
			Calendar.Layout.FooterTemplate = template;
		}

		public override string GetDesignTimeHtml(DesignerRegionCollection regions)
		{
			// Region "0" is the footer; the false argument is the serverControlsOnly flag of
			// EditableDesignerRegion.
			EditableDesignerRegion footer = new EditableDesignerRegion(this, "0", false);
			regions.Add(footer);

			return base.GetDesignTimeHtml(regions);
		}

		#region "Quick Design Button Click"
		protected  override void OnQuickDesignClick(object o, EventArgs e)
		{
			WebDateChooserDesignerDialog dlg = null;
			try 
			{
				dlg = new WebDateChooserDesignerDialog(Component as System.Web.UI.Control, this, Component.GetType().Name);

				IUIService uiService = GetService(typeof(IUIService)) as IUIService ; 

				if (uiService != null)
					uiService.ShowDialog(dlg);
				else
					dlg.ShowDialog();
			}
			finally
			{
				if (dlg != null) 
					dlg.Dispose();

				dlg = null;
			}

			// Refreshes the design surface after the dialog may have changed the calendar.
			this.UpdateDesignTimeHtml();
		}

		#endregion 
   
		#region "SmartTag"
		DesignerActionListCollection _ActionLists;
		public override DesignerActionListCollection ActionLists
		{
			get
			{
				if (null == _ActionLists)
				{
					// Built once and cached; the quick-design handler is passed so the smart tag
					// can open the same dialog.
					_ActionLists = new DesignerActionListCollection(new DesignerActionList[] { 
						new WebCalendarActionList(Component,
						new EventHandler(OnQuickDesignClick))});
				}
				return _ActionLists;
			}

		}

		#endregion SmartTag

		#region CalendarActionList
		
		internal class WebCalendarActionList : Infragistics.WebUI.Design.DesignerBaseDesignerActionList
		{

			#region CTor
			internal WebCalendarActionList(System.ComponentModel.IComponent component, System.EventHandler onQuickDesign)
				:
				base(component, onQuickDesign)
			{
			}
			#endregion // CTor

			#region Calendar

			WebCalendar Calendar
			{

				get 
				{
					return this.Component as WebCalendar;
				}
			}
			#endregion // Calendar

			#region GetSortedActionItems
			public override DesignerActionItemCollection GetSortedActionItems()
			{ 	
				DesignerActionItemCollection returnValue = base.GetSortedActionItems();

				// All items are grouped under one header whose text is also used as their
				// category.
				returnValue.Add(new DesignerActionHeaderItem( SR.GetString("WebDateChooser_ALH_Properties") ) );
				returnValue.Add(new DesignerActionPropertyItem("AllowNull", SR.GetString("WebCalendar_ALI_AllowNull"), SR.GetString("WebDateChooser_ALH_Properties"), SR.GetString("WebCalendar_ALD_AllowNull")));
				returnValue.Add(new DesignerActionPropertyItem("ChangeMonth", SR.GetString("WebCalendar_ALI_ChangeMonth"), SR.GetString("WebDateChooser_ALH_Properties"), SR.GetString("WebCalendar_ALD_ChangeMonth")));
				returnValue.Add(new DesignerActionPropertyItem("ShowTitle", SR.GetString("WebCalendar_ALI_ShowTitle"), SR.GetString("WebDateChooser_ALH_Properties"), SR.GetString("WebCalendar_ALD_ShowTitle")));
				returnValue.Add(new DesignerActionPropertyItem("ShowFooter", SR.GetString("WebCalendar_ALI_ShowFooter"), SR.GetString("WebDateChooser_ALH_Properties"), SR.GetString("WebCalendar_ALD_ShowFooter")));
				returnValue.Add(new DesignerActionPropertyItem("ShowButtons", SR.GetString("WebCalendar_ALI_ShowButtons"), SR.GetString("WebDateChooser_ALH_Properties"), SR.GetString("WebCalendar_ALD_ShowButtons")));
				returnValue.Add(new DesignerActionPropertyItem("ShowYearDropDown", SR.GetString("WebCalendar_ALI_ShowYearDropDown"), SR.GetString("WebDateChooser_ALH_Properties"), SR.GetString("WebCalendar_ALD_ShowYearDropDown")));
				returnValue.Add(new DesignerActionPropertyItem("ShowMonthDropDown", SR.GetString("WebCalendar_ALI_ShowMonthDropDown"), SR.GetString("WebDateChooser_ALH_Properties"), SR.GetString("WebCalendar_ALD_ShowMonthDropDown")));
				return returnValue;
			}
			#endregion //GetSortedActionItems
			#region "Editable Properties"

			public bool AllowNull
			{
				get
				{
					return this.Calendar.Layout.AllowNull;
				}
				set
				{
					this.Calendar.Layout.AllowNull = value;
					// Notifies the designer host so the change to the Layout sub-object is
					// persisted and can be undone.
					OnComponentChanged();
				}
			}

			/// <summary>
			/// Shown as "ShowButtons" but maps to the next/previous month buttons.
			/// </summary>
			public bool ShowButtons
			{
				get
				{
					return this.Calendar.Layout.ShowNextPrevMonth;
				}
				set
				{
					this.Calendar.Layout.ShowNextPrevMonth = value;
					OnComponentChanged();
				}
			}

			public bool ShowFooter
			{
				get
				{
					return this.Calendar.Layout.ShowFooter;
				}
				set
				{
					this.Calendar.Layout.ShowFooter = value;
					OnComponentChanged();
				}
			}

			public bool ShowTitle
			{
				get
				{
					return this.Calendar.Layout.ShowTitle;
				}
				set
				{
					this.Calendar.Layout.ShowTitle = value;
					OnComponentChanged();
				}
			}

			public bool ChangeMonth
			{
				get
				{
					return this.Calendar.Layout.ChangeMonthToDateClicked;
				}
				set
				{
					this.Calendar.Layout.ChangeMonthToDateClicked = value;
					OnComponentChanged();
				}
			}

			public bool ShowYearDropDown
			{
				get
				{
					return this.Calendar.Layout.ShowYearDropDown;
				}
				set
				{
					this.Calendar.Layout.ShowYearDropDown = value;
					OnComponentChanged();
				}
			}

			public bool ShowMonthDropDown
			{
				get
				{
					return this.Calendar.Layout.ShowMonthDropDown;
				}
				set
				{
					this.Calendar.Layout.ShowMonthDropDown = value;
					OnComponentChanged();
				}
			}
			#endregion
		}
		#endregion
	}
}
