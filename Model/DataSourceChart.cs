/*
 * Describes a chart to draw: title, size, a SeriesChartType and a list of DataSourceTeam series
 * holding DataSourcePoint values. It has no table mapping.
 */
using System.Collections.Generic;
using System.Web.UI.DataVisualization.Charting;

namespace Model
{
    public class DataSourceChart
    {
        public string Title { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        public bool IsNotEnable3D { get; set; }

        public SeriesChartType ChartType { get; set; }

        public List<DataSourceTeam> DataSourceTeams { get; set; }
    }
}
