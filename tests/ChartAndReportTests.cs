/*
 * Checks the report-template table and the chart helpers. PrintReport maps each template name to a
 * code string, and ReportPrintService must give the same pairs in the same order as list items.
 * GetDataSourceChart turns a DataTable into one series per column after the first, using the first
 * column's values as point labels. GetChartType maps a type name to SeriesChartType.
 */
using System;
using System.Data;
using System.Linq;
using System.Web.UI.DataVisualization.Charting;
using Xunit;

namespace BLL.Tests
{
    public class ChartAndReportTests : WebTest
    {
        [Fact]
        public void ReportTemplatesPairEachNameWithItsOwnCode()
        {
            var reports = Common_ReportPrintService.PrintReport();
            // There are 82 templates and their codes are all different. Each name starts with one
            // of three module names followed by an underscore.
            Assert.Equal(82, reports.Count);
            Assert.Equal(reports.Count, reports.Values.Distinct().Count());
            Assert.All(reports.Keys, x => Assert.Contains(x.Split('_')[0], new[] { "焊接系统", "焊材管理", "焊工管理" }));
            Assert.Equal("1", reports["焊接系统_管道焊接工作记录"]);
            Assert.Equal("500", reports["焊接系统_热处理委托单（新）"]);
            Assert.Equal("302", reports["焊工管理_特种设备焊接操作人员焊绩记录表"]);
            // Comparing joined "name=code" strings checks that the list items match the dictionary
            // in both content and order.
            Assert.Equal(reports.Select(x => x.Key + "=" + x.Value), ReportPrintService.PrintReport().Select(x => x.Text + "=" + x.Value));
        }

        [Fact]
        public void TableColumnsBecomeSeriesOfPointsOverTheFirstColumn()
        {
            var table = new DataTable();
            table.Columns.Add("Month");
            table.Columns.Add("Welded", typeof(int));
            table.Columns.Add("Passed", typeof(decimal));
            table.Rows.Add("2026-01", 10, 9.5m);
            // The second row leaves Passed empty: a DBNull cell becomes an empty PointValue, while
            // 9.5m prints as "9.5".
            table.Rows.Add("2026-02", 20, DBNull.Value);

            var chart = ChartControlService.GetDataSourceChart(table, "Pass rate", "Line", 640, 480, true);
            Assert.Equal(SeriesChartType.Line, chart.ChartType);
            Assert.Equal(new[] { "Welded", "Passed" }, chart.DataSourceTeams.Select(x => x.DataPointName));
            Assert.All(chart.DataSourceTeams, x => Assert.Equal(new[] { "2026-01", "2026-02" }, x.DataSourcePoints.Select(p => p.PointText)));
            Assert.Equal(new[] { "10", "20" }, chart.DataSourceTeams[0].DataSourcePoints.Select(p => p.PointValue));
            Assert.Equal(new[] { "9.5", "" }, chart.DataSourceTeams[1].DataSourcePoints.Select(p => p.PointValue));

            table.Columns.Remove("Welded");
            table.Columns.Remove("Passed");
            // With only the label column left there are no series, whatever size and type are
            // passed.
            Assert.Empty(ChartControlService.GetDataSourceChart(table, "", "Pie", 1, 1, false).DataSourceTeams);
        }

        [Fact]
        public void ChartTypeNamesChooseTheirTypeAndOthersGiveColumns()
        {
            foreach (SeriesChartType type in Enum.GetValues(typeof(SeriesChartType)))
            {
                // Every SeriesChartType name maps back to its own value, so names are matched
                // against the exact enum names.
                Assert.Equal(type, ChartControlService.GetChartType(type.ToString()));
            }
            // The match is case-sensitive: "pie" does not match Pie and falls back to Column, as
            // null does.
            Assert.Equal(SeriesChartType.Column, ChartControlService.GetChartType("pie"));
            Assert.Equal(SeriesChartType.Column, ChartControlService.GetChartType(null));
        }
    }
}
