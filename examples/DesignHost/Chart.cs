using System.Drawing;
using System.Windows.Forms;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Design;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.WebUI.UltraWebChart;

namespace DesignHost
{
	/// <summary>The chart designer's panes (Infragistics.UltraChart.Design) on a composite chart the host makes.</summary>
	public static class Chart
	{
		/// <summary>
		/// A chart sited as "UltraChart1" inside a web panel: two areas, a column layer drawing
		/// series A and B, a line layer drawing C, and a legend listing the column layer.
		/// </summary>
		public static UltraChart Composite(Host host)
		{
			UltraChart chart = host.Add(new UltraChart { ID = "UltraChart1" }, "UltraChart1");
			new System.Web.UI.WebControls.Panel().Controls.Add(chart);
			CompositeChartAppearance c = chart.CompositeChart;
			ChartArea area1 = new ChartArea { Key = "Area 1" }, area2 = new ChartArea { Key = "Area 2" };
			c.ChartAreas.AddRange(new[] { area1, area2 });
			foreach (string key in new[] { "Series A", "Series B", "Series C" })
				c.Series.Add(new NumericSeries { Key = key });
			ChartLayerAppearance columns = new ChartLayerAppearance { Key = "Column layer", ChartArea = area1 };
			columns.Series.AddRange(new[] { c.Series[0], c.Series[1] });
			ChartLayerAppearance lines = new ChartLayerAppearance { Key = "Line layer", ChartArea = area2 };
			lines.Series.Add(c.Series[2]);
			c.ChartLayers.AddRange(new[] { columns, lines });
			CompositeLegend legend = new CompositeLegend { Key = "Legend 1" };
			legend.ChartLayers.Add(columns);
			c.Legends.Add(legend);
			return chart;
		}

		/// <summary>The composite chart pane bound to the chart, with an empty preview picture.</summary>
		public static Form Pane(Host host)
		{
			UltraChart chart = Composite(host);
			CompositeChartWizardPane pane = new CompositeChartWizardPane();
			pane.SetComponent(chart, new PictureBox { BackColor = Color.White });
			host.Write("chart: " + chart.ChartType + ", parent " + (chart.Parent == null ? "none" : chart.Parent.GetType().Name));
			Form form = Program.Window("Composite Chart", pane);
			form.ClientSize = new Size(720, 540);
			return form;
		}

		/// <summary>The wizard's step tree with the chart layers step selected.</summary>
		public static Form Steps(Host host)
		{
			TreeNode composite = new TreeNode("Composite", new[] { new TreeNode("Chart areas"), new TreeNode("Axes"),
				new TreeNode("Chart layers"), new TreeNode("Series"), new TreeNode("Legends") });
			WhereAmI steps = new WhereAmI { Root = new TreeNode("Root", new[] { new TreeNode("Chart type"), composite, new TreeNode("Finish") }) };
			steps.Select("Chart layers");
			host.Write("selected: " + (steps.SelectedNode == null ? "none" : steps.SelectedNode.Text));
			Form form = Program.Window("Where am I", steps);
			form.ClientSize = new Size(240, 200);
			return form;
		}
	}
}
