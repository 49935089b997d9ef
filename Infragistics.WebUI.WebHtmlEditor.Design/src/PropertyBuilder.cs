using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.WebUI.WebHtmlEditor.Design
{
	/// <summary>
	/// The property builder of the <see cref="WebHtmlEditor"/>: a modal dialog listing the editor and
	/// its parts (the tab strip among them) in a tree, the selected one edited in a property grid.
	/// Values change as they are edited; each change is reported to the designer of the editor.
	/// </summary>
	public class PropertyBuilder : ComponentEditor
	{
		/// <summary>
		/// Shows the dialog for <paramref name="component"/> and returns true when a value was changed.
		/// </summary>
		public override bool EditComponent(ITypeDescriptorContext context, object component)
		{
			System.Web.UI.Control control = component as System.Web.UI.Control;
			bool changed = false;
			using (Form form = new Form())
			{
				UltraObjectPropertiesPage page = new UltraObjectPropertiesPage(control);
				page.Dock = DockStyle.Fill;
				page.StateDirtied += delegate { changed = true; };

				Button ok = new Button();
				ok.Text = "OK";
				ok.DialogResult = DialogResult.OK;
				ok.Anchor = AnchorStyles.Top | AnchorStyles.Right;
				Panel buttons = new Panel();
				buttons.Dock = DockStyle.Bottom;
				buttons.Height = ok.Height + 16;
				ok.Location = new Point(buttons.Width - ok.Width - 8, 8);
				buttons.Controls.Add(ok);

				form.Text = (control == null || string.IsNullOrEmpty(control.ID) ? "WebHtmlEditor" : control.ID) + " Properties";
				form.ClientSize = new Size(640, 480);
				form.StartPosition = FormStartPosition.CenterScreen;
				form.MinimizeBox = false;
				form.MaximizeBox = false;
				form.ShowInTaskbar = false;
				form.AcceptButton = ok;
				form.CancelButton = ok;
				form.Controls.Add(page);
				form.Controls.Add(buttons);
				form.ShowDialog();
			}
			return changed;
		}
	}
}
