// Stand-in for the chart engine's design dialogs: the chart wizard, the quick designer dialog and
// the layout wizard, each a plain form; the designer dialog edits the chart in a property grid.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.UltraChart.Resources
{
	/// <summary>What the designer asks of a chart component.</summary>
	public interface IChartComponent
	{
		/// <summary>The value of the named property.</summary>
		object GetProperty(string name);

		/// <summary>A list of the names of properties that are deprecated, or null.</summary>
		object GetComponentInfo();
	}

	/// <summary>Builds a plain form with a caption, a line of text and OK/Cancel.</summary>
	internal static class PlainForm
	{
		internal static void Build(Form form, string caption, Control body)
		{
			form.Text = caption;
			form.ClientSize = new Size(480, 360);
			form.StartPosition = FormStartPosition.CenterScreen;
			Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(310, 326) };
			Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(395, 326) };
			body.SetBounds(8, 8, 464, 310);
			body.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			ok.Anchor = cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			form.Controls.AddRange(new Control[] { body, ok, cancel });
			form.AcceptButton = ok;
			form.CancelButton = cancel;
		}

		internal static string NameOf(object component)
		{
			IComponent c = component as IComponent;
			return c != null && c.Site != null ? c.Site.Name : component == null ? "(none)" : component.GetType().Name;
		}
	}

	public class ChartWizard : Form
	{
		private readonly Label text = new Label();

		public static ChartWizard Create()
		{
			return new ChartWizard();
		}

		private ChartWizard()
		{
			PlainForm.Build(this, "Chart Wizard", text);
		}

		public DialogResult ShowDialog(object component)
		{
			text.Text = "Chart: " + PlainForm.NameOf(component);
			return ShowDialog();
		}
	}

	/// <summary>The quick designer: the chart's properties in a grid.</summary>
	public class ChartDesignerDialog : Form
	{
		public ChartDesignerDialog(Infragistics.WebUI.UltraWebChart.UltraChart chart, object designer, string title)
		{
			PlainForm.Build(this, title, new PropertyGrid { SelectedObject = chart });
		}
	}
}

namespace Infragistics.UltraChart.Resources.Editor
{
	public class LayoutWizard : Form
	{
		private readonly Label text = new Label();

		public static LayoutWizard Create()
		{
			return new LayoutWizard();
		}

		private LayoutWizard()
		{
			PlainForm.Build(this, "Layout Wizard", text);
			Shown += (s, e) => text.Text = "Save or load the layout of " + PlainForm.NameOf(Component);
		}

		/// <summary>The chart whose layout is saved or loaded.</summary>
		public object Component { get; set; }
	}
}
