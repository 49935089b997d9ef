using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using UpgradeUtility_PlugIn2;

namespace AddInHost
{
	/// <summary>
	/// The user at the add-in's dialogs: in the upgrade dialog it picks the version (the first one
	/// when none is named) and presses Upgrade, or Cancel when told to, and Cancel when the dialog
	/// stays open after that; every other window it reports on the console and closes.
	/// </summary>
	public class Operator
	{
		private readonly string version;
		private readonly int delayTicks;
		private readonly Timer timer = new Timer();
		private readonly HashSet<Form> seen = new HashSet<Form>();
		private int ticks;
		private bool busy;

		public Operator(string version, int seconds)
		{
			this.version = version;
			delayTicks = seconds * 4;
			timer.Interval = 250;
			timer.Tick += OnTick;
		}

		/// <summary>Presses Cancel in the upgrade dialog instead of Upgrade.</summary>
		public bool Cancel { get; set; }

		/// <summary>The upgrade dialog as it stood when the operator acted on it.</summary>
		public VSUpgradeForm Dialog { get; private set; }

		/// <summary>Captions of the other windows, in the order they came.</summary>
		public List<string> Messages { get; } = new List<string>();

		public void Start() => timer.Start();

		public void Stop() => timer.Stop();

		private void OnTick(object sender, EventArgs e)
		{
			foreach (Form form in new List<Form>(GetForms()))
			{
				if (form is VSUpgradeForm dialog)
				{
					if (busy || ++ticks < delayTicks)
						continue;
					busy = true;
					string button = Dialog == dialog ? "btnCancel" : Act(Dialog = dialog);
					// Clicked from the message loop, not from this tick, so that the timer goes on
					// ticking while the click's message boxes are open.
					dialog.BeginInvoke((MethodInvoker)delegate
					{
						((Button)Find(dialog, button)).PerformClick();
						busy = false;
					});
				}
				else if (seen.Add(form) && form.Visible)
				{
					// Mono's message box is a form that keeps its text in this field.
					object text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form);
					Messages.Add(form.Text);
					Console.WriteLine("Message box: {0}: {1}", form.Text, text);
					form.Close();
				}
			}
		}

		private static IEnumerable<Form> GetForms()
		{
			foreach (Form form in Application.OpenForms)
				yield return form;
		}

		private string Act(VSUpgradeForm dialog)
		{
			Console.WriteLine("Upgrade dialog: {0}", dialog.Text);
			foreach (object project in dialog.ProjectList)
				Console.WriteLine("  project: {0}", project is VSLangProj80.VSProject2 p ? p.Project.UniqueName : ((EnvDTE.Project)project).UniqueName);
			foreach (string file in dialog.FilesToBeCheckedOut)
				Console.WriteLine("  file: {0}", file);
			ComboBox versions = (ComboBox)Find(dialog, "cmbVersions");
			for (int i = 0; i < versions.Items.Count; i++)
			{
				string text = versions.GetItemText(versions.Items[i]);
				Console.WriteLine("  version: {0}", text);
				if (version == null ? i == 0 : text == version)
					versions.SelectedIndex = i;
			}
			return Cancel ? "btnCancel" : "btnUpgrade";
		}

		private static Control Find(Control parent, string name)
		{
			return parent.Controls.Find(name, true)[0];
		}
	}
}
