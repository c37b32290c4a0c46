/*
 * Turns a DataTable into a chart data model. The first column supplies the category labels, and
 * every other column becomes one series with one point per row. Width, height, title and the 3D
 * flag are copied from the arguments. GetChartType maps a chart type name to SeriesChartType,
 * falling back to Column.
 */
using System.Collections.Generic;
using System.Data;
using Model;

namespace BLL
{
    public static class ChartControlService
    {
        /// <summary>
        /// 获取数据源
        /// </summary>
        /// <param name="dt"> 数据表 第一行为*</param>
        /// <param name="title">图表名称</param>
        /// <param name="type">图表类型Column</param>
        /// <param name="width">宽度</param>
        /// <param name="height">高度</param>
        /// <returns></returns>
        public static Model.DataSourceChart GetDataSourceChart(DataTable dt, string title, string type, int width, int height,bool isNotEnable3D)
        {
            Model.DataSourceChart DataSourceListChart = new Model.DataSourceChart();
            DataSourceListChart.Width = width;
            DataSourceListChart.Height = height;
            DataSourceListChart.Title = title;
            DataSourceListChart.IsNotEnable3D = isNotEnable3D;
            DataSourceListChart.ChartType = GetChartType(type);

            List<Model.DataSourceTeam> teams = new List<Model.DataSourceTeam>();
            // Starts at column 1 because column 0 holds the labels. A table with columns Month,
            // Plan and Done and 3 rows gives 2 series of 3 points each. A table with one column
            // gives an empty series list.
            for (int i = 1; i < dt.Columns.Count; i++)
            {
                Model.DataSourceTeam team = new Model.DataSourceTeam();
                team.DataPointName = dt.Columns[i].ToString();

                List<Model.DataSourcePoint> point = new List<Model.DataSourcePoint>();
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    Model.DataSourcePoint PointModel = new Model.DataSourcePoint();
                    // Label and value are both stored as strings. A DBNull cell becomes "".
                    PointModel.PointText = dt.Rows[j][0].ToString();
                    PointModel.PointValue = dt.Rows[j][i].ToString();
                    point.Add(PointModel);
                }
                team.DataSourcePoints = point;
                teams.Add(team);
            }
            DataSourceListChart.DataSourceTeams = teams;

            return DataSourceListChart;
        }

        /// <summary>
        /// 图像类型
        /// </summary>
        /// <param name="chartType">图表类型Column</param>
        /// <returns></returns>
        public static System.Web.UI.DataVisualization.Charting.SeriesChartType GetChartType(string chartType)
        {
            // Column is the default, so null, unknown or differently cased names such as "line"
            // all give Column.
            System.Web.UI.DataVisualization.Charting.SeriesChartType type = System.Web.UI.DataVisualization.Charting.SeriesChartType.Column;
            // This branch assigns the same value as the default and lists Column among the
            // accepted names.
            if (chartType == "Column")
            {
                type = System.Web.UI.DataVisualization.Charting.SeriesChartType.Column;
            }
            else if (chartType == "Line")
            {
                type = System.Web.UI.DataVisualization.Charting.SeriesChartType.Line;
            }
            else if (chartType == "StackedArea")
            {
                type = System.Web.UI.DataVisualization.Charting.SeriesChartType.StackedArea;
            }
            else if (chartType == "Spline")
            {
                type = System.Web.UI.DataVisualization.Charting.SeriesChartType.Spline;
            }
            else if (chartType == "SplineArea")
            {
                type = System.Web.UI.DataVisualization.Charting.SeriesChartType.SplineArea;
            }
            else if (chartType == "StepLine")
            {
                type = System.Web.UI.DataVisualization.Charting.SeriesChartType.StepLine;
            }
            else if (chartType == "Stock")
            {
                type = System.Web.UI.DataVisualization.Charting.SeriesChartType.Stock;
            }
            else if (chartType == "Radar")
            {
                type = System.Web.UI.DataVisualization.Charting.SeriesChartType.Radar;
            }
            else if (chartType == "Pie")
            {
                type = System.Web.UI.DataVisualization.Charting.SeriesChartType.Pie;
            }
            return type;
        }
    }
}
