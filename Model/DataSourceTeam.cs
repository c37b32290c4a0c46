/*
 * A named series of DataSourcePoint items; the list stays null until assigned.
 */
using System.Collections.Generic;

namespace Model
{
    public class DataSourceTeam
    {
        public string DataPointName { get; set; }

        public List<DataSourcePoint> DataSourcePoints { get; set; }
    }
}
