/*
 * Sets up a design-time pane for editing a composite chart. SetComponent takes the chart and a
 * picture box and docks the picture box in the pane's chart panel. It switches the chart to the
 * composite type and fills the pane's list boxes and combo editor from the chart's composite
 * collections of chart areas, chart layers, series and legends. It then selects the first entry of
 * each main list and marks which series belong to the selected layer and which layers belong to
 * the selected legend. Dispose releases the designer component container.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Baram.UI;
using Infragistics.Win;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Shared;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Design
{  
	[ToolboxItem(false)]
	public partial class CompositeChartWizardPane : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
        /// <summary>
        /// Controls that make up the pane. SetComponent fills and selects items in the chart area,
        /// chart layer, series and legend lists and in the chart area combo editor. The other
        /// controls are not used by the code here.
        /// </summary>
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel1;
        private Infragistics.Win.Misc.UltraButton removeChartAreaButton;
        private Infragistics.Win.Misc.UltraButton addChartAreaButton;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl9;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl10;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl chartAreasTabControl;
        private Infragistics.Shared.UltraPropPagePropertyGrid chartAreaPEPropertyGrid;
        private RoundBorderListBox chartLayersListBox;
        private System.Windows.Forms.GroupBox groupBox2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel7;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
		/// <summary>
		/// Field initialized with its own PictureBox. Inside SetComponent a parameter of the same
		/// name hides it, so the picture box docked there is the one the caller passes in.
		/// </summary>
		PictureBox chartPictureBox = new PictureBox();
        private Infragistics.Win.Misc.UltraLabel compositeChartAxesTabLabel;
        private System.Windows.Forms.GroupBox groupBox3;
        private RoundBorderListBox axesListBox;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel chartPanel;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl2;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage3;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl6;
        private Infragistics.Win.Misc.UltraLabel ultraLabel8;
        private Infragistics.Win.Misc.UltraLabel ultraLabel9;
        private Infragistics.Win.Misc.UltraButton addAxisButton;
        private Infragistics.Win.Misc.UltraButton removeAxisButton;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor axisOrientationEditor;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor axisExtentEditor;
        private System.Windows.Forms.Panel panel3;
        private Infragistics.Win.Misc.UltraButton removeChartLayerButton;
        private Infragistics.Win.Misc.UltraButton addChartLayerButton;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl7;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl8;
        private Infragistics.Shared.UltraPropPagePropertyGrid axisItemLabelsPropertyGrid;
        private Infragistics.Shared.UltraPropPagePropertyGrid axisSeriesLabelsPropertyGrid;
        private Infragistics.WebUI.UltraWebChart.UltraChart ultraChart1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel10;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor axisDataTypeEditor;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor axisSetLabelAxisTypeEditor;
        private Infragistics.Win.Misc.UltraLabel axisSetLabelAxisTypeLabel;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage4;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl11;
        private Infragistics.Win.Misc.UltraLabel ultraLabel14;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor chartLayerChartTypeEditor;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl12;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl13;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl14;
        private Infragistics.Win.Misc.UltraLabel ultraLabel11;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor chartLayerChartAreaEditor;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor chartLayerAxisXEditor;
        private Infragistics.Win.Misc.UltraLabel chartLayerAxisXLabel;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor chartLayerAxisYEditor;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor chartLayerAxisY2Editor;
        private Infragistics.Win.Misc.UltraLabel chartLayerAxisInformationLabel;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid1;
        private RadioButton radioButton1;
        private GroupBox groupBox4;
        private Panel panel4;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl4;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage5;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl15;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CompositeChartWizardPane_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CompositeChartWizardPane_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CompositeChartWizardPane_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CompositeChartWizardPane_Toolbars_Dock_Area_Bottom;
        private Infragistics.Win.Misc.UltraButton removeSeriesButton;
        private Infragistics.Win.Misc.UltraButton addSeriesButton;
        private RoundBorderListBox seriesListBox;
        private GroupBox groupBox5;
        private Panel panel5;
        private Infragistics.Win.Misc.UltraButton removeLegendButton;
        private Infragistics.Win.Misc.UltraButton addLegendButton;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl5;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage6;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl16;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl17;
        private Infragistics.Win.Misc.UltraLabel ultraLabel15;
        private RoundBorderListBox legendsListbox;
        private RoundBorderListBox legendChartLayersListBox;
        private BoundsEditor chartAreaBoundsEditor;
        private BoundsEditor legendBoundsEditor;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl18;
        private Infragistics.Shared.UltraPropPagePropertyGrid legendPEPropertyGrid;
        private RoundBorderListBox chartLayerSeriesListBox;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl19;
        private Panel panel6;
        private RoundBorderListBox seriesPEsListBox;
        private Panel panel7;
        private Infragistics.Win.Misc.UltraButton seriesRemovePEButton;
        private Infragistics.Win.Misc.UltraButton seriesAddPEButton;
        private Splitter splitter1;
        private Infragistics.Shared.UltraPropPagePropertyGrid seriesPEPropertyGrid;
        private Infragistics.Shared.UltraPropPagePropertyGrid chartLayerChartTypeAppearancePropertyGrid;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl chartLayerTabControl;
        private Infragistics.Win.Misc.UltraLabel chartLayerAxisY2Label;
        private Infragistics.Win.Misc.UltraLabel chartLayerAxisYLabel;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor seriesLabelEditor;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor axisSmartTicksEditor;
        private RoundBorderListBox chartAreasListBox;
        internal Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
        private EventHandler updateHandler;
        private bool noUpdateChart;
        private EventHandler selectionHandler;

        /// <summary>
        /// Builds the pane's controls. The lists stay empty until SetComponent is called with a
        /// chart.
        /// </summary>
        public CompositeChartWizardPane()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Binds the pane to a chart and fills every list from the chart's CompositeChart
        /// collections. Call it after construction and before the user works with the lists,
        /// because until then the list boxes have no items and ultraChart1 is not set to this
        /// chart.
        /// </summary>
        internal void SetComponent( Infragistics.WebUI.UltraWebChart.UltraChart chart, PictureBox chartPictureBox )
        {
            this.ultraChart1 = chart;
            // Detaches the chart from whatever control currently hosts it, so the chart does not
            // appear inside the pane. When Parent is null there is nothing to remove and this step
            // is skipped.
            if (this.ultraChart1.Parent != null)
            {                
                this.ultraChart1.Parent.Controls.Remove(this.ultraChart1);
            }

            // The picture box, not the chart control, is what the pane displays. Dock Fill makes
            // it track the chart panel's size.
            this.chartPanel.Controls.Add(chartPictureBox);
            chartPictureBox.Dock = DockStyle.Fill;

            // Sets the chart type before any CompositeChart collection is read, so the pane always
            // edits the chart in composite mode even if it used a different type before.
            this.ultraChart1.ChartType = ChartType.CompositeChart;
            // The chart area combo editor and the layer-series list box take the full sets of
            // chart areas and series. These are the choices offered when editing a chart layer,
            // not the current layer's members.
            Util.PopulateItems(this.chartLayerChartAreaEditor.Items, this.ultraChart1.CompositeChart.ChartAreas);
            Util.PopulateItems(this.chartLayerSeriesListBox.L.Items, this.ultraChart1.CompositeChart.Series);
            Util.PopulateItems(this.chartAreasListBox.L.Items, this.ultraChart1.CompositeChart.ChartAreas);
            // Setting SelectedIndex to 0 on an empty ListBox throws ArgumentOutOfRangeException.
            // This check, like the matching ones for the layer, series and legend lists, leaves
            // the list with no selection when the chart has none of that item.
            if (this.chartAreasListBox.L.Items.Count > 0)
            {
                this.chartAreasListBox.L.SelectedIndex = 0;
            }
                        
            // Selecting the first layer here is what the membership loop below reads through
            // SelectedItem.
            Util.PopulateItems(this.chartLayersListBox.L.Items, this.ultraChart1.CompositeChart.ChartLayers);
            if (this.chartLayersListBox.L.Items.Count > 0)
            {
                this.chartLayersListBox.L.SelectedIndex = 0;   
            }

            Util.PopulateItems(this.seriesListBox.L.Items, this.ultraChart1.CompositeChart.Series);
            if (this.seriesListBox.L.Items.Count > 0)
            {
                this.seriesListBox.L.SelectedIndex = 0;
            }

            // update the layerSeries selection
            ChartLayerAppearance cla = this.chartLayersListBox.L.SelectedItem as ChartLayerAppearance;
            // cla is null when there are no layers or the selected item is not a
            // ChartLayerAppearance. In that case the layer-series list keeps no explicit
            // selection.
            if (cla != null)
            {
                // Mirrors layer membership into the multi-item list, one SetSelected call per
                // item, so selection marks membership. For example, with items A, B and C and a
                // layer whose Series contains only B, the calls set false, true and false. An item
                // that is not an ISeries is always left unselected.
                for (int i = 0; i < this.chartLayerSeriesListBox.L.Items.Count; i++)
                {
                    ISeries rscSeries = chartLayerSeriesListBox.L.Items[i] as ISeries;
                    bool selected = rscSeries != null && cla.Series.Contains(rscSeries);
                    chartLayerSeriesListBox.L.SetSelected(i, selected);
                }
            }
            
            // Legends are listed and the first one selected. The legend's layer list below is then
            // filled with all chart layers, not only the legend's own.
            Util.PopulateItems(this.legendsListbox.L.Items, this.ultraChart1.CompositeChart.Legends);
            if (this.legendsListbox.L.Items.Count > 0)
            {
                this.legendsListbox.L.SelectedIndex = 0;
            }

            Util.PopulateItems(this.legendChartLayersListBox.L.Items, this.ultraChart1.CompositeChart.ChartLayers);

            // update the chartLayer selection
            CompositeLegend legend = this.legendsListbox.L.SelectedItem as CompositeLegend;
            // legend is null when the chart has no legends or the selected item is not a
            // CompositeLegend. In that case no layer in the legend's layer list is marked.
            if (legend != null)
            {
                // Same pattern as the layer-series loop: a layer is selected only if it is a
                // ChartLayerAppearance contained in the legend's ChartLayers. For layers L1 and L2
                // where the legend holds L2, the calls set false and then true.
                for (int i = 0; i < this.legendChartLayersListBox.L.Items.Count; i++)
                {
                    ChartLayerAppearance rscLayer = legendChartLayersListBox.L.Items[i] as ChartLayerAppearance;
                    bool selected = rscLayer != null && legend.ChartLayers.Contains(rscLayer);
                    legendChartLayersListBox.L.SetSelected(i, selected);
                }
            }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only the container is disposed here, and only when disposing is true. When called
            // with false, components is not touched, and base.Dispose runs in both cases.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
	}
}
