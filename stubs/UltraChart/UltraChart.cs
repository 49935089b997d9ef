// Stand-in for the chart engine's web control: it keeps the properties the chart designer reads and
// renders itself as a plain box naming its chart type; no chart is drawn.
using System;
using System.Drawing;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.WebUI.UltraWebChart
{
	[System.ComponentModel.Designer("Infragistics.UltraChart.Design.UltraWebChartDesigner, Pelvalio.UltraChart.v6.3.Design")]
	public class UltraChart : WebControl, IChartComponent
	{
		private readonly CompositeChartAppearance compositeChart = new CompositeChartAppearance();

		public UltraChart() : base(HtmlTextWriterTag.Div)
		{
			Width = new Unit(400);
			Height = new Unit(300);
			ChartType = ChartType.ColumnChart;
			ChartImagesPath = "ChartImages";
			CrossHairColor = Color.Red;
		}

		public ChartType ChartType { get; set; }

		/// <summary>Folder of the chart's images, relative to the page.</summary>
		public string ChartImagesPath { get; set; }

		public Color CrossHairColor { get; set; }
		public bool EnableCrossHair { get; set; }
		public bool EnableScrollBar { get; set; }

		/// <summary>The areas, layers, series and legends of a chart whose ChartType is CompositeChart.</summary>
		public CompositeChartAppearance CompositeChart
		{
			get { return compositeChart; }
		}

		/// <summary>The chart's markup as the page would render it.</summary>
		public string GetDesignTimeHtml()
		{
			StringWriter writer = new StringWriter();
			RenderControl(new HtmlTextWriter(writer));
			return writer.ToString();
		}

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			base.AddAttributesToRender(writer);
			writer.AddStyleAttribute(HtmlTextWriterStyle.BorderStyle, "solid");
			writer.AddStyleAttribute(HtmlTextWriterStyle.BorderWidth, "1px");
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			writer.WriteEncodedText(ChartType.ToString());
		}

		/// <summary>The value of the chart's public property of that name.</summary>
		public object GetProperty(string name)
		{
			return GetType().GetProperty(name).GetValue(this, null);
		}

		/// <summary>Names of deprecated properties: the stand-in has none.</summary>
		public object GetComponentInfo()
		{
			return null;
		}
	}
}
