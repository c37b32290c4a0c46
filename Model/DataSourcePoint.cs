/*
 * One chart point; PointValue is a string, so consumers must parse it.
 */
namespace Model
{
    public class DataSourcePoint
    {
        public string PointText { get; set; }

        public string PointValue { get; set; }
    }
}
