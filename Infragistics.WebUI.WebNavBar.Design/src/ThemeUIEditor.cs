/*
 * Shows a drop-down list of NavBarTheme names in the property grid and turns the picked entry back
 * into a NavBarTheme value. EditValue fills and shows the list through the editor service, which
 * waits until ListBox_Click closes the drop-down; the list's selection is then read and parsed.
 * ListBox_MouseMove sets a tooltip to the entry under the pointer, so names too wide for the list
 * can still be read.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Security.Permissions;
using System.Windows.Forms.Design;

using System.ComponentModel.Design;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.WebNavBar;

namespace Infragistics.WebUI.WebNavBar.Design
{
	#region ThemeUIEditor

	public class ThemeUIEditor : UITypeEditor
	{		         	
		ListBox			themeNames;
		ToolTip			themeToolTip;
		
		IWindowsFormsEditorService		edSvc;

		ITypeDescriptorContext context;

		public ThemeUIEditor()
		{
			themeNames = new System.Windows.Forms.ListBox();
			themeNames.BorderStyle = System.Windows.Forms.BorderStyle.None;
			themeToolTip = new ToolTip();
		}

		
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// Without a property descriptor the property grid offers no editor button.
			if( context == null || context.PropertyDescriptor == null )
				return UITypeEditorEditStyle.None;

			return UITypeEditorEditStyle.DropDown;
		}

		/// This method handles the interaction with the drop-down editor
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object currentValue)
		{
			this.context = context;
			// Get an instance of the IWindowsFormsEditorService. This service is used for showing a drop-down control from the UITypeEditor.
			this.edSvc = provider.GetService( typeof(IWindowsFormsEditorService) ) as IWindowsFormsEditorService;

			// Outside a host that offers the drop-down service, the value is left unchanged.
			if( this.edSvc == null)
				return currentValue;
							
			//add the items to the UI component
			themeNames.Items.Clear();
			string[] themes = System.Enum.GetNames(typeof(NavBarTheme));
			int i;
			
			int underscoreIndex;
			// Names are added last to first, so the list shows them in reverse enum order.
			for (i=themes.Length-1; i >= 0 ; i--)
			{
				underscoreIndex = themes[i].IndexOf('_');
				// Everything from the first underscore onward is dropped for display; for example
				// a name "A_Embedded" is shown as "A (Embedded)".
				if (underscoreIndex >= 0)
					themes[i] = themes[i].Substring(0, underscoreIndex) + " (Embedded)";
				themeNames.Items.Add(themes[i]);									
			}										
			

			// Tall enough to show every entry without scrolling.
			themeNames.Height = themeNames.ItemHeight * 	themeNames.Items.Count;
			themeNames.Click += new EventHandler(this.ListBox_Click);
			themeNames.MouseMove += new MouseEventHandler(this.ListBox_MouseMove);
			// Blocks until CloseDropDown is called, here from ListBox_Click.
			this.edSvc.DropDownControl(themeNames);
			
			object selectedItem = themeNames.SelectedItem;
			string itemText = selectedItem != null ? selectedItem.ToString() : null;
			
			if (itemText != null && itemText.Length > 0)
			{
				// Reverses the display form, so "A (Embedded)" becomes "A_Embedded"; this only
				// matches the enum name when the part after the underscore was "Embedded".
				itemText = itemText.Replace(" (Embedded)", "_Embedded");

				try 
				{
					// Parsing ignores case; on a FormatException the old value is kept.
					currentValue = (NavBarTheme)Enum.Parse(typeof(NavBarTheme), itemText, true);
				} 
				catch (FormatException)
				{
				}

			}
			return currentValue;
		}
				
		// ListBox Event Handling, used to close the drop down when a 
		//theme is selected and track the mouse over the listbox for
		//tooltip display
		private void ListBox_Click(object sender, EventArgs e)
		{
			if (edSvc != null)
			{
				themeToolTip.SetToolTip(this.themeNames, string.Empty);
				edSvc.CloseDropDown();
			}
		}

		private void ListBox_MouseMove(object sender, MouseEventArgs e)
		{
			int index = themeNames.IndexFromPoint(new Point(e.X, e.Y));
			// IndexFromPoint returns a negative value when the pointer is below the last entry, so
			// the tooltip is left alone there.
			if (index >=0 )
				themeToolTip.SetToolTip(themeNames, themeNames.Items[index].ToString());
		}
	}

	#endregion ThemeUIEditor
}
