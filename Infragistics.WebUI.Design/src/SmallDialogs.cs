/*
 * Small fixed dialogs for the designers, all built on one base that puts a content panel above a
 * bottom strip holding OK and an optional Cancel button. Each subclass adds its controls to the
 * protected content panel in its constructor. After ShowDialog returns, callers read the user's
 * choices through read-only properties. Those properties reflect the controls as they stand
 * whatever button was pressed, so callers check DialogResult first. Only the preferences form
 * saves anything itself, and only when it closes with OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Infragistics.WebUI.Design
{
	/// <summary>A plain dialog: a panel for its content above OK (and Cancel) buttons.</summary>
	public class SimpleDialogBase : Form
	{
		protected readonly Panel content = new Panel { Dock = DockStyle.Fill, Padding = new Padding(8) };

		protected SimpleDialogBase(string text, Size size, bool cancel)
		{
			this.Text = text;
			this.ClientSize = size;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MinimizeBox = this.MaximizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 40 };
			// With a Cancel button and a width of 440, OK sits at x 264 and Cancel at 352, each 80
			// wide, leaving 8 pixels between them and at the right edge; without Cancel, OK takes
			// Cancel's spot at width minus 88.
			Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Size = new Size(80, 24), Location = new Point(size.Width - (cancel ? 176 : 88), 8) };
			buttons.Controls.Add(ok);
			// Enter presses OK, and OK closes the dialog with DialogResult.OK.
			this.AcceptButton = ok;
			if (cancel)
			{
				Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Size = new Size(80, 24), Location = new Point(size.Width - 88, 8) };
				buttons.Controls.Add(cancelButton);
				this.CancelButton = cancelButton;
			}
			// The Fill panel is added before the bottom strip because docking lays out later-added
			// controls first, so the strip takes its 40 pixels and the content fills the rest.
			this.Controls.Add(content);
			this.Controls.Add(buttons);
		}
	}

	/// <summary>Picks a folder: a path box with the folder tree's browse button.</summary>
	public class FolderBrowserDialog : SimpleDialogBase
	{
		/// <summary>
		/// InitialDirectory and FilePath both use this box, so the chosen folder is whatever the
		/// box holds at close, whether typed or browsed.
		/// </summary>
		private readonly TextBox path = new TextBox { Location = new Point(8, 28), Width = 330 };

		public FolderBrowserDialog() : base("Select Presets Folder", new Size(440, 110), true)
		{
			Button browse = new Button { Text = "...", Location = new Point(344, 27), Size = new Size(30, 22) };
			browse.Click += (s, e) =>
			{
				// The full name is needed because this class hides the Windows Forms dialog of the
				// same name; the dialog opens at the typed path and replaces the box only on OK.
				using (System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog { SelectedPath = path.Text })
					if (dialog.ShowDialog(this) == DialogResult.OK)
						path.Text = dialog.SelectedPath;
			};
			content.Controls.AddRange(new Control[] { new Label { Text = "Folder:", Location = new Point(8, 8), AutoSize = true }, path, browse });
		}

		/// <summary>The folder shown when the dialog opens.</summary>
		public string InitialDirectory
		{
			get { return path.Text; }
			set { path.Text = value; }
		}

		/// <summary>The chosen folder.</summary>
		public string FilePath
		{
			get { return path.Text; }
		}
	}

	/// <summary>Whether to ask about the style sheet link when a preset is applied, and whether to copy it locally.</summary>
	public class CssPresetSettingsDialog : SimpleDialogBase
	{
		private readonly CheckBox showCss = new CheckBox { Text = "Ask about the style sheet link when applying a preset", Location = new Point(8, 8), Width = 400 };
		private readonly CheckBox copy = new CheckBox { Text = "Copy the style sheet and its images into the project", Location = new Point(8, 36), Width = 400 };

		/// <summary>
		/// The two flags seed the boxes; the properties return the box states even if the dialog
		/// was cancelled.
		/// </summary>
		public CssPresetSettingsDialog(bool showCssDialog, bool copyLocally) : base("Settings", new Size(430, 120), true)
		{
			showCss.Checked = showCssDialog;
			copy.Checked = copyLocally;
			content.Controls.AddRange(new Control[] { showCss, copy });
		}

		public bool ShowCssDialog
		{
			get { return showCss.Checked; }
		}

		public bool CopyLocally
		{
			get { return copy.Checked; }
		}
	}

	/// <summary>Tells the user to add the style sheet link by hand, showing its markup.</summary>
	public class CSSCannotAddLinkDialog : SimpleDialogBase
	{
		public CSSCannotAddLinkDialog(string linkMarkup) : base("Style Sheet Link", new Size(460, 150), false)
		{
			// Both controls dock to the top; the label is added after the text box, so it is laid
			// out first and sits above it.
			content.Controls.Add(new TextBox { Text = linkMarkup, ReadOnly = true, Dock = DockStyle.Top });
			content.Controls.Add(new Label { Text = "The control is inside a user control, so the style sheet link could not be added to the page. Add this link to the page's head:", Dock = DockStyle.Top, Height = 40 });
		}
	}

	/// <summary>Edits the control type's designer settings (default preset, wizard on drop).</summary>
	public class PreferencesForm : SimpleDialogBase
	{
		private readonly DesignerSettings settings;
		private readonly CheckBox useDefault = new CheckBox { Text = "Apply a default preset to new controls", Location = new Point(8, 8), Width = 400 };
		private readonly TextBox preset = new TextBox { Location = new Point(28, 34), Width = 370 };
		private readonly CheckBox wizard = new CheckBox { Text = "Open the designer when the control is dropped", Location = new Point(8, 64), Width = 400 };

		/// <summary>
		/// The control type's stored settings are loaded now and shown; nothing is written until
		/// the form closes with OK.
		/// </summary>
		public PreferencesForm(Type controlType) : base(controlType.Name + " Preferences", new Size(430, 140), true)
		{
			settings = new DesignerSettings(controlType);
			useDefault.Checked = settings.UseDefaultPreset;
			preset.Text = settings.DefaultPreset;
			wizard.Checked = settings.LaunchWizardOnDrop;
			content.Controls.AddRange(new Control[] { useDefault, preset, wizard });
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);
			// Cancel, Escape or the title bar's close button leave the stored settings unchanged.
			if (this.DialogResult != DialogResult.OK)
				return;
			settings.UseDefaultPreset = useDefault.Checked;
			settings.DefaultPreset = preset.Text;
			settings.LaunchWizardOnDrop = wizard.Checked;
			settings.Save();
		}
	}
}
