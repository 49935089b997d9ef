using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Infragistics.WebUI.WebSchedule.Design
{
	/// <summary>
	/// Drop-down editor of a date chooser's <c>Value</c> (a DateTime, or null for no date): a month
	/// calendar opened on the value, or today, and a button that clears the value. A click on a day
	/// returns that day; closing the drop-down otherwise keeps the value.
	/// </summary>
	public class DateValueEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IWindowsFormsEditorService service = provider == null ? null : provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
			if (service == null)
				return value;
			object result = value;
			MonthCalendar calendar = new MonthCalendar { MaxSelectionCount = 1, Dock = DockStyle.Top };
			if (value is DateTime)
				calendar.SetDate((DateTime)value);
			calendar.DateSelected += delegate (object sender, DateRangeEventArgs e)
			{
				result = e.Start.Date;
				service.CloseDropDown();
			};
			Button clear = new Button { Text = SR.GetString("DateValueEditor_Clear"), Dock = DockStyle.Bottom };
			clear.Click += delegate
			{
				result = null;
				service.CloseDropDown();
			};
			using (Panel panel = new Panel())
			{
				panel.Controls.Add(calendar);
				panel.Controls.Add(clear);
				panel.Size = new System.Drawing.Size(calendar.Size.Width, calendar.Size.Height + clear.Height);
				service.DropDownControl(panel);
			}
			return result;
		}
	}
}
