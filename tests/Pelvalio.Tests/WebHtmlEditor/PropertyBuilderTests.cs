/*
 * Drives the editor's property builder, whose EditComponent shows a modal dialog. A WinForms timer
 * started before the call ticks on the message loop that the dialog pumps. It then reads the
 * title, the tree root and the property grid's object after selecting the TabStrip node, and
 * clicks the accept button to close the dialog. Find walks the control tree depth first.
 */
using System.Windows.Forms;
using Infragistics.WebUI.WebHtmlEditor.Design;
using Xunit;
using Editor = Infragistics.WebUI.WebHtmlEditor.WebHtmlEditor;

namespace Pelvalio.Tests.WebHtmlEditor
{
	/// <summary>The editor's property builder: the dialog its designer's Quick Design opens.</summary>
	public class PropertyBuilderTests
	{
		[Fact]
		public void The_dialog_lists_the_editor_and_its_tab_strip_and_edits_the_selected_one()
		{
			Editor editor = new Editor { ID = "Editor1" };
			string title = null, root = null;
			object edited = null;
			Timer timer = new Timer { Interval = 200 };
			timer.Tick += (s, e) =>
			{
				// Ticks that arrive before the dialog is open do nothing. The timer is stopped at
				// 236 so the handler runs only once.
				if (Application.OpenForms.Count == 0)
					return;
				timer.Stop();
				Form form = Application.OpenForms[0];
				title = form.Text;
				TreeView tree = Find<TreeView>(form);
				root = tree.Nodes[0].Text;
				foreach (TreeNode node in tree.Nodes[0].Nodes)
					if (node.Text == "TabStrip")
						tree.SelectedNode = node;
				edited = Find<PropertyGrid>(form).SelectedObject;
				form.AcceptButton.PerformClick();
			};
			timer.Start();

			bool changed = new PropertyBuilder().EditComponent(editor);
			Assert.Equal("Editor1 Properties", title);
			Assert.Equal("Editor1", root);
			Assert.Same(editor.TabStrip, edited);
			// Accepting without editing anything makes EditComponent return false.
			Assert.False(changed);
		}

		private static T Find<T>(Control parent) where T : Control
		{
			foreach (Control child in parent.Controls)
			{
				T found = child as T ?? Find<T>(child);
				if (found != null)
					return found;
			}
			return null;
		}
	}
}
