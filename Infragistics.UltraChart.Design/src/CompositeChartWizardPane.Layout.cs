/*
 * Builds the composite chart wizard pane's controls in code: a preview panel docked on top, and a
 * five-page tab control filling the rest. Each page pairs a list group, with Add and Remove
 * buttons, with a tab control for the selected entry. Small static helpers make the pages, tab
 * controls, label and editor rows, and button strips, and InitializeComponent calls them while
 * layout is suspended.
 */
using System.Drawing;
using System.Windows.Forms;
using Baram.UI;
using Infragistics.Shared;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;

namespace Infragistics.UltraChart.Design
{
	public partial class CompositeChartWizardPane
	{
		/// <summary>
		/// The pane's layout: the chart preview above five tabs (chart areas, axes, chart layers,
		/// series, legends), each a list with Add/Remove buttons beside the selected entry's tabs.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.SuspendLayout();

			this.chartPanel = new Panel { Dock = DockStyle.Top, Height = 180, BorderStyle = BorderStyle.FixedSingle };
			this.ultraTabControl1 = new UltraTabControl { Dock = DockStyle.Fill };

			// Chart areas: the area's bounds and appearance.
			this.chartAreasListBox = new RoundBorderListBox();
			this.addChartAreaButton = new UltraButton();
			this.removeChartAreaButton = new UltraButton();
			this.chartAreaBoundsEditor = new BoundsEditor { Dock = DockStyle.Fill };
			this.chartAreaPEPropertyGrid = new UltraPropPagePropertyGrid { Dock = DockStyle.Fill };
			this.chartAreasTabControl = Tabs(
				this.ultraTabPageControl9 = Page("Bounds", this.chartAreaBoundsEditor),
				this.ultraTabPageControl10 = Page("Appearance", this.chartAreaPEPropertyGrid));
			this.ultraTabPageControl1 = ListPage("Chart Areas", this.groupBox1 = new GroupBox(), this.chartAreasListBox, this.panel1 = new Panel(),
				this.addChartAreaButton, this.removeChartAreaButton, this.chartAreasTabControl);

			// Axes: orientation, extent, data type, label axis type, smart ticks and the labels.
			this.axesListBox = new RoundBorderListBox();
			this.addAxisButton = new UltraButton();
			this.removeAxisButton = new UltraButton();
			this.axisOrientationEditor = new UltraComboEditor();
			this.axisExtentEditor = new UltraNumericEditor();
			this.axisDataTypeEditor = new UltraComboEditor();
			this.axisSetLabelAxisTypeEditor = new UltraComboEditor();
			this.axisSmartTicksEditor = new UltraCheckEditor { Text = "Smart ticks" };
			this.axisItemLabelsPropertyGrid = new UltraPropPagePropertyGrid { Dock = DockStyle.Fill };
			this.axisSeriesLabelsPropertyGrid = new UltraPropPagePropertyGrid { Dock = DockStyle.Fill };
			this.ultraTabPageControl6 = Page("General");
			Fields(this.ultraTabPageControl6,
				this.ultraLabel8 = new UltraLabel { Text = "Orientation" }, this.axisOrientationEditor,
				this.ultraLabel9 = new UltraLabel { Text = "Extent" }, this.axisExtentEditor,
				this.ultraLabel10 = new UltraLabel { Text = "Data type" }, this.axisDataTypeEditor,
				this.axisSetLabelAxisTypeLabel = new UltraLabel { Text = "Set label axis type" }, this.axisSetLabelAxisTypeEditor,
				null, this.axisSmartTicksEditor);
			this.ultraTabControl2 = Tabs(this.ultraTabPageControl6,
				this.ultraTabPageControl7 = Page("Item Labels", this.axisItemLabelsPropertyGrid),
				this.ultraTabPageControl8 = Page("Series Labels", this.axisSeriesLabelsPropertyGrid));
			this.ultraTabPageControl2 = ListPage("Axes", this.groupBox3 = new GroupBox(), this.axesListBox, this.panel2 = new Panel(),
				this.addAxisButton, this.removeAxisButton, this.ultraTabControl2);

			// Chart layers: type, area and axes, the layer's series (several at once) and appearance.
			this.chartLayersListBox = new RoundBorderListBox();
			this.addChartLayerButton = new UltraButton();
			this.removeChartLayerButton = new UltraButton();
			this.chartLayerChartTypeEditor = new UltraComboEditor();
			this.chartLayerChartAreaEditor = new UltraComboEditor();
			this.chartLayerAxisXEditor = new UltraComboEditor();
			this.chartLayerAxisYEditor = new UltraComboEditor();
			this.chartLayerAxisY2Editor = new UltraComboEditor();
			this.chartLayerSeriesListBox = new RoundBorderListBox { Dock = DockStyle.Fill };
			this.chartLayerSeriesListBox.L.SelectionMode = SelectionMode.MultiSimple;
			this.chartLayerChartTypeAppearancePropertyGrid = new UltraPropPagePropertyGrid { Dock = DockStyle.Fill };
			this.ultraTabPageControl11 = Page("General");
			Fields(this.ultraTabPageControl11,
				this.ultraLabel14 = new UltraLabel { Text = "Chart type" }, this.chartLayerChartTypeEditor,
				this.ultraLabel11 = new UltraLabel { Text = "Chart area" }, this.chartLayerChartAreaEditor,
				this.chartLayerAxisInformationLabel = new UltraLabel { Text = "Axes" }, null,
				this.chartLayerAxisXLabel = new UltraLabel { Text = "X axis" }, this.chartLayerAxisXEditor,
				this.chartLayerAxisYLabel = new UltraLabel { Text = "Y axis" }, this.chartLayerAxisYEditor,
				this.chartLayerAxisY2Label = new UltraLabel { Text = "Y2 axis" }, this.chartLayerAxisY2Editor);
			this.ultraTabPageControl12 = Page("Series", this.chartLayerSeriesListBox,
				this.ultraLabel1 = new UltraLabel { Text = "Series drawn by the layer:", Dock = DockStyle.Top });
			this.chartLayerTabControl = Tabs(this.ultraTabPageControl11, this.ultraTabPageControl12,
				this.ultraTabPageControl13 = Page("Appearance", this.chartLayerChartTypeAppearancePropertyGrid));
			this.ultraTabPageControl3 = ListPage("Chart Layers", this.groupBox2 = new GroupBox(), this.chartLayersListBox, this.panel3 = new Panel(),
				this.addChartLayerButton, this.removeChartLayerButton, this.chartLayerTabControl);

			// Series: the label, and the series' paint elements beside their properties.
			this.seriesListBox = new RoundBorderListBox();
			this.addSeriesButton = new UltraButton();
			this.removeSeriesButton = new UltraButton();
			this.seriesLabelEditor = new UltraTextEditor();
			this.seriesPEsListBox = new RoundBorderListBox { Dock = DockStyle.Fill };
			this.seriesAddPEButton = new UltraButton();
			this.seriesRemovePEButton = new UltraButton();
			this.seriesPEPropertyGrid = new UltraPropPagePropertyGrid { Dock = DockStyle.Fill };
			this.ultraTabPageControl15 = Page("General");
			Fields(this.ultraTabPageControl15, this.ultraLabel2 = new UltraLabel { Text = "Label" }, this.seriesLabelEditor);
			this.panel7 = Buttons(new Panel(), this.seriesAddPEButton, this.seriesRemovePEButton);
			this.panel6 = new Panel { Dock = DockStyle.Left, Width = 140 };
			this.panel6.Controls.AddRange(new Control[] { this.seriesPEsListBox, this.panel7 });
			this.splitter1 = new Splitter { Dock = DockStyle.Left };
			this.ultraTabPageControl19 = Page("Appearance", this.seriesPEPropertyGrid, this.splitter1, this.panel6);
			this.ultraTabControl4 = Tabs(this.ultraTabPageControl15, this.ultraTabPageControl19);
			this.ultraTabPageControl4 = ListPage("Series", this.groupBox4 = new GroupBox(), this.seriesListBox, this.panel4 = new Panel(),
				this.addSeriesButton, this.removeSeriesButton, this.ultraTabControl4);

			// Legends: the layers a legend lists (several at once), its bounds and appearance.
			this.legendsListbox = new RoundBorderListBox();
			this.addLegendButton = new UltraButton();
			this.removeLegendButton = new UltraButton();
			this.legendChartLayersListBox = new RoundBorderListBox { Dock = DockStyle.Fill };
			this.legendChartLayersListBox.L.SelectionMode = SelectionMode.MultiSimple;
			this.legendBoundsEditor = new BoundsEditor { Dock = DockStyle.Fill };
			this.legendPEPropertyGrid = new UltraPropPagePropertyGrid { Dock = DockStyle.Fill };
			this.ultraTabControl5 = Tabs(
				this.ultraTabPageControl16 = Page("Chart Layers", this.legendChartLayersListBox,
					this.ultraLabel15 = new UltraLabel { Text = "Layers the legend lists:", Dock = DockStyle.Top }),
				this.ultraTabPageControl17 = Page("Bounds", this.legendBoundsEditor),
				this.ultraTabPageControl18 = Page("Appearance", this.legendPEPropertyGrid));
			this.ultraTabPageControl5 = ListPage("Legends", this.groupBox5 = new GroupBox(), this.legendsListbox, this.panel5 = new Panel(),
				this.addLegendButton, this.removeLegendButton, this.ultraTabControl5);

			foreach (UltraTabPageControl page in new[] { this.ultraTabPageControl1, this.ultraTabPageControl2, this.ultraTabPageControl3, this.ultraTabPageControl4, this.ultraTabPageControl5 })
				this.ultraTabControl1.Tabs.Add(new UltraTab { Text = page.Text, TabPage = page });

			this.Controls.Add(this.ultraTabControl1);
			this.Controls.Add(this.chartPanel);
			this.Name = "CompositeChartWizardPane";
			this.Size = new Size(720, 540);
			this.ResumeLayout(false);
		}

		/// <summary>A tab page holding the controls, docked in the order given (the first fills).</summary>
		private static UltraTabPageControl Page(string text, params Control[] controls)
		{
			UltraTabPageControl page = new UltraTabPageControl { Text = text, Padding = new Padding(4) };
			// WinForms docks the last control added first, so the first control passed is docked
			// last and fills the space the others leave.
			page.Controls.AddRange(controls);
			return page;
		}

		private static UltraTabControl Tabs(params UltraTabPageControl[] pages)
		{
			UltraTabControl tabs = new UltraTabControl { Dock = DockStyle.Fill };
			foreach (UltraTabPageControl page in pages)
				tabs.Tabs.Add(new UltraTab { Text = page.Text, TabPage = page });
			return tabs;
		}

		/// <summary>Label and editor pairs, one row each; a null label leaves its place empty.</summary>
		private static void Fields(Control page, params Control[] pairs)
		{
			for (int i = 0; i < pairs.Length; i += 2)
			{
				// Rows are 30 pixels apart, starting at 12. For example, the third pair (i = 4)
				// sits at top 72, with its label 3 pixels lower so it lines up with the 22-pixel
				// editor.
				int top = 12 + i / 2 * 30;
				if (pairs[i] != null)
					pairs[i].SetBounds(12, top + 3, 120, 20);
				if (pairs[i + 1] != null)
					pairs[i + 1].SetBounds(140, top, 200, 22);
				// Null entries are skipped, so a label with a null editor stands alone as a
				// heading on its row.
				foreach (Control c in new[] { pairs[i], pairs[i + 1] })
					if (c != null)
						page.Controls.Add(c);
			}
		}

		/// <summary>A strip of Add and Remove buttons along the bottom.</summary>
		private static Panel Buttons(Panel panel, UltraButton add, UltraButton remove)
		{
			panel.Dock = DockStyle.Bottom;
			panel.Height = 30;
			add.Text = "Add";
			remove.Text = "Remove";
			add.SetBounds(2, 4, 64, 23);
			remove.SetBounds(70, 4, 64, 23);
			panel.Controls.AddRange(new Control[] { add, remove });
			return panel;
		}

		/// <summary>
		/// A page of the pane: the group box on the left holds the list above the Add/Remove
		/// buttons, and the selected entry's tabs fill the rest.
		/// </summary>
		private static UltraTabPageControl ListPage(string text, GroupBox group, RoundBorderListBox list, Panel buttons,
			UltraButton add, UltraButton remove, UltraTabControl details)
		{
			group.Text = text;
			group.Dock = DockStyle.Left;
			group.Width = 170;
			list.Dock = DockStyle.Fill;
			group.Controls.AddRange(new Control[] { list, Buttons(buttons, add, remove) });
			// The details go first so they fill whatever the splitter and the left-docked group
			// leave.
			return Page(text, details, new Splitter { Dock = DockStyle.Left }, group);
		}
	}
}
