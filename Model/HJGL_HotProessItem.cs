/*
 * Maps rows of dbo.HJGL_HotProessItem; HotProessId has the same name and type as the key of
 * HJGL_HotProess, and JOT_ID the key name of HJGL_PW_JointInfo.
 */
using System;
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_HotProessItem")]
    public class HJGL_HotProessItem
    {
        [Column(IsPrimaryKey = true)]
        public string HotProessItemId { get; set; }

        [Column]
        public string HotProessId { get; set; }

        [Column]
        public string JOT_ID { get; set; }

        [Column]
        public int? PointCount { get; set; }

        /// <summary>
        /// The required and actual values and times are all strings, not numbers or DateTime, so
        /// they compare only as text.
        /// </summary>
        [Column]
        public string RequiredT { get; set; }

        [Column]
        public string ActualT { get; set; }

        [Column]
        public string ProessTypes { get; set; }

        [Column]
        public string RequestTime { get; set; }

        [Column]
        public string ActualTime { get; set; }

        [Column]
        public string RecordChartNo { get; set; }

        [Column]
        public string HardnessReportNo { get; set; }

        [Column]
        public string HotProessTrustId { get; set; }

        [Column]
        public DateTime? HotProessDate { get; set; }

        /// <summary>
        /// Nullable; SQL Server sorts NULL first in an ascending ORDER BY, so rows without a
        /// SortIndex come before numbered ones.
        /// </summary>
        [Column]
        public int? SortIndex { get; set; }

        [Column]
        public string Remark { get; set; }
    }
}
