// Stand-in for the chart engine's composite chart model: chart areas, layers drawing series in an
// area, series and legends listing layers. Each item shows its Key.
using System.Collections.Generic;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	public class CompositeChartAppearance
	{
		public List<ChartArea> ChartAreas { get; } = new List<ChartArea>();
		public List<ChartLayerAppearance> ChartLayers { get; } = new List<ChartLayerAppearance>();
		public List<ISeries> Series { get; } = new List<ISeries>();
		public List<CompositeLegend> Legends { get; } = new List<CompositeLegend>();
	}

	public class ChartArea
	{
		public string Key { get; set; }

		public override string ToString()
		{
			return Key;
		}
	}

	public class ChartLayerAppearance
	{
		public string Key { get; set; }
		public ChartType ChartType { get; set; }
		public ChartArea ChartArea { get; set; }
		public List<ISeries> Series { get; } = new List<ISeries>();

		public override string ToString()
		{
			return Key;
		}
	}

	public class CompositeLegend
	{
		public string Key { get; set; }
		public List<ChartLayerAppearance> ChartLayers { get; } = new List<ChartLayerAppearance>();

		public override string ToString()
		{
			return Key;
		}
	}
}

namespace Infragistics.UltraChart.Data.Series
{
	public interface ISeries
	{
		string Key { get; set; }
	}

	public class NumericSeries : ISeries
	{
		public string Key { get; set; }

		public override string ToString()
		{
			return Key;
		}
	}
}

namespace Infragistics.UltraChart.Shared.Styles
{
	public enum ChartType
	{
		ColumnChart,
		BarChart,
		LineChart,
		AreaChart,
		PieChart,
		[Infragistics.UltraChart.Resources.Editor.CompositeChartBrowsable]
		CompositeChart
	}
}

namespace Infragistics.UltraChart.Resources.Editor
{
	using System;

	/// <summary>Marks a chart type that a composite chart's layer does not offer.</summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class CompositeChartBrowsableAttribute : Attribute
	{
	}
}
