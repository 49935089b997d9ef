using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.Design
{
	/// <summary>
	/// The Style editor's dialog: a property grid on the style being edited (changes apply at
	/// once), a Reset button restoring the style as it was when the dialog opened, OK and Cancel
	/// (the editor restores the snapshot on Cancel).
	/// </summary>
	public class StyleEditorForm : SimpleDialogBase
	{
		private readonly PropertyGrid grid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false };

		public StyleEditorForm(Style style, Style savedStyle, ITypeDescriptorContext context, IServiceProvider provider)
			: base((context != null && context.PropertyDescriptor != null ? context.PropertyDescriptor.DisplayName : "Style") + " Editor", new Size(420, 480), true)
		{
			this.FormBorderStyle = FormBorderStyle.Sizable;
			if (style != null && style.Site == null)
				style.Site = SiteSurrogate.Instance;
			grid.SelectedObject = style;
			Button reset = new Button { Text = "Reset", Size = new Size(80, 24), Dock = DockStyle.Bottom };
			reset.Click += (s, e) =>
			{
				if (style == null)
					return;
				style.Reset();
				style.CopyFrom(savedStyle);
				grid.Refresh();
			};
			content.Controls.Add(grid);
			content.Controls.Add(reset);
		}
	}
}
