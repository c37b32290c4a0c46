/*
 * Stand-in for System.Web.DataVisualization (ASP.NET chart controls, which Mono does not have):
 * the chart types that the business layer chooses between.
 */
namespace System.Web.UI.DataVisualization.Charting
{
    public enum SeriesChartType
    {
        Column,
        Line,
        StackedArea,
        Spline,
        SplineArea,
        StepLine,
        Stock,
        Radar,
        Pie
    }
}
