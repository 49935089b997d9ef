/*
 * Exercises the chart designer's composite chart pane, a step tree that marks the current wizard
 * step, and the helper that fills a value list from an enum. The pane tests build a composite
 * chart in code, pass it to the pane with SetComponent, and then read the pane's private list
 * boxes and combo editor through reflection to see what was listed and selected. The step-tree
 * tests share one small tree built by Steps and check both the selected node and the pixels drawn
 * for it.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Baram.UI;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Design;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Resources.Editor;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.WebUI.UltraWebChart;
using Xunit;

namespace Pelvalio.Tests.UltraChartDesign
{
	/// <summary>The chart designer's composite chart pane, its step tree and its list helpers (Infragistics.UltraChart.Design).</summary>
	public class ChartDesignTests
	{
		/// <summary>
		/// Reads a private instance field by name through reflection and casts it to T. A wrong
		/// name makes GetField return null, so GetValue throws a NullReferenceException; a wrong T
		/// throws an InvalidCastException.
		/// </summary>
		private static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
		}

		/// <summary>
		/// Returns the selected indices of the named private list box as an int array, so they can
		/// be compared with expected arrays.
		/// </summary>
		private static int[] Selected(CompositeChartWizardPane pane, string list)
		{
			return Field<RoundBorderListBox>(pane, list).L.SelectedIndices.Cast<int>().ToArray();
		}

		/// <summary>
		/// Returns the named list box's items as their ToString texts; the asserts below compare
		/// these with the keys of the chart objects.
		/// </summary>
		private static string[] Items(CompositeChartWizardPane pane, string list)
		{
			return Field<RoundBorderListBox>(pane, list).L.Items.Cast<object>().Select(o => o.ToString()).ToArray();
		}

		[Fact]
		public void PaneFillsItsListsFromTheCompositeChart()
		{
			// The chart gets an ID and a web parent so the test can see SetComponent detach it
			// from that parent.
			UltraChart chart = new UltraChart { ID = "Chart1" };
			System.Web.UI.WebControls.Panel parent = new System.Web.UI.WebControls.Panel();
			parent.Controls.Add(chart);
			CompositeChartAppearance c = chart.CompositeChart;
			c.ChartAreas.Add(new ChartArea { Key = "Area1" });
			c.ChartAreas.Add(new ChartArea { Key = "Area2" });
			foreach (string key in new[] { "A", "B", "C" })
				c.Series.Add(new NumericSeries { Key = key });
			// Layer1 takes series B and C (indices 1 and 2), and Layer2 takes A, so each layer's
			// series are not simply the first entries of the series list.
			ChartLayerAppearance first = new ChartLayerAppearance { Key = "Layer1" }, second = new ChartLayerAppearance { Key = "Layer2" };
			first.Series.Add(c.Series[1]);
			first.Series.Add(c.Series[2]);
			second.Series.Add(c.Series[0]);
			c.ChartLayers.Add(first);
			c.ChartLayers.Add(second);
			// The legend holds only Layer2, which is index 1 of the full layer list.
			CompositeLegend legend = new CompositeLegend { Key = "Legend1" };
			legend.ChartLayers.Add(second);
			c.Legends.Add(legend);
			PictureBox picture = new PictureBox();

			using (CompositeChartWizardPane pane = new CompositeChartWizardPane())
			{
				// SetComponent takes the chart out of its web parent, puts the picture box into
				// the pane's chartPanel filling it, and switches the chart to the composite type,
				// as the next asserts check.
				pane.SetComponent(chart, picture);

				Assert.Null(chart.Parent);
				Assert.Empty(parent.Controls.Cast<object>());
				Assert.Same(Field<Panel>(pane, "chartPanel"), picture.Parent);
				Assert.Equal(DockStyle.Fill, picture.Dock);
				Assert.Equal(ChartType.CompositeChart, chart.ChartType);
				// The combo editor offers the area keys as data values, in the order the areas
				// were added.
				Assert.Equal(new[] { "Area1", "Area2" }, Field<UltraComboEditor>(pane, "chartLayerChartAreaEditor").Items.Cast<ValueListItem>().Select(i => i.DataValue.ToString()));
				Assert.Equal(new[] { "Area1", "Area2" }, Items(pane, "chartAreasListBox"));
				Assert.Equal(new[] { "Layer1", "Layer2" }, Items(pane, "chartLayersListBox"));
				Assert.Equal(new[] { "A", "B", "C" }, Items(pane, "seriesListBox"));
				Assert.Equal(new[] { "Legend1" }, Items(pane, "legendsListbox"));
				foreach (string list in new[] { "chartAreasListBox", "chartLayersListBox", "seriesListBox", "legendsListbox" })
					Assert.Equal(new[] { 0 }, Selected(pane, list));
				// The first layer's series, and the first legend's layers, are marked.
				Assert.Equal(new[] { 1, 2 }, Selected(pane, "chartLayerSeriesListBox"));
				Assert.Equal(new[] { "Layer1", "Layer2" }, Items(pane, "legendChartLayersListBox"));
				// Every layer is listed for the legend, but only Layer2, at index 1, is selected.
				Assert.Equal(new[] { 1 }, Selected(pane, "legendChartLayersListBox"));
			}
		}

		[Fact]
		public void PaneOnAnEmptyChartSelectsNothing()
		{
			// A chart with no areas, layers, series or legends: every list stays empty and nothing
			// is selected, not even index 0.
			UltraChart chart = new UltraChart();
			using (CompositeChartWizardPane pane = new CompositeChartWizardPane())
			{
				pane.SetComponent(chart, new PictureBox());

				Assert.Equal(ChartType.CompositeChart, chart.ChartType);
				foreach (string list in new[] { "chartAreasListBox", "chartLayersListBox", "seriesListBox", "legendsListbox", "chartLayerSeriesListBox", "legendChartLayersListBox" })
				{
					Assert.Empty(Items(pane, list));
					Assert.Empty(Selected(pane, list));
				}
			}
		}

		/// <summary>
		/// Builds Root &gt; Type, Composite (Areas, Layers, Finish), Finish in a 200 by 160
		/// control; "Finish" appears twice so that Select's choice between two matches can be
		/// checked.
		/// </summary>
		private static WhereAmI Steps()
		{
			TreeNode composite = new TreeNode("Composite", new[] { new TreeNode("Areas"), new TreeNode("Layers"), new TreeNode("Finish") });
			return new WhereAmI { Root = new TreeNode("Root", new[] { new TreeNode("Type"), composite, new TreeNode("Finish") }), Size = new Size(200, 160) };
		}

		[Fact]
		public void WhereAmISelectsAStepAndPaintsItsSquareInTheActiveColor()
		{
			using (WhereAmI steps = Steps())
			{
				steps.Select("Layers");

				Assert.Same(steps.Root.Nodes[1].Nodes[1], steps.SelectedNode);
				// Rows are 20 pixels apart, the first below the undrawn root; a child is indented 20.
				using (Bitmap bitmap = new Bitmap(200, 160))
				{
					steps.DrawToBitmap(bitmap, new Rectangle(0, 0, 200, 160));
					// The drawn rows are Type at 20, Composite at 40, Areas at 60 and Layers at
					// 80, and both children sit at x 21. The sample is taken 7 pixels into each
					// square, so Layers reads lime and Areas, the row above it, reads white.
					Assert.Equal(Color.Lime.ToArgb(), bitmap.GetPixel(1 + 20 + 7, 80 + 7).ToArgb());
					Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(1 + 20 + 7, 60 + 7).ToArgb());
				}
			}
		}

		[Fact]
		public void WhereAmISelectKeepsOrClearsTheSelection()
		{
			using (WhereAmI steps = Steps())
			{
				// Text is matched anywhere in the tree; of two matches the last one wins.
				steps.Select("Finish");
				// The nested Finish comes first in tree order and the top-level Finish later, so
				// the top-level one is selected.
				Assert.Same(steps.Root.Nodes[2], steps.SelectedNode);

				// Null and empty text leave the current selection as it is.
				steps.Select(null);
				steps.Select("");
				Assert.Same(steps.Root.Nodes[2], steps.SelectedNode);

				// Text that matches no node clears the selection.
				steps.Select("Legends");
				Assert.Null(steps.SelectedNode);
			}
		}

		private enum Shape
		{
			Square,
			/// <summary>
			/// This attribute is the marker that AddEnumValues leaves out.
			/// </summary>
			[CompositeChartBrowsable]
			Circle,
			Triangle
		}

		[Fact]
		public void AddEnumValuesSkipsTheMarkedFields()
		{
			ValueListItemsCollection items = new ValueListItemsCollection();

			Util.AddEnumValues(typeof(Shape), items);

			// Only the unmarked values are added, in declaration order, each as an item's
			// DataValue.
			Assert.Equal(new object[] { Shape.Square, Shape.Triangle }, items.Cast<ValueListItem>().Select(i => i.DataValue));
		}
	}
}
