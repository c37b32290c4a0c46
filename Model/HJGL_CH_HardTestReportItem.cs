/*
 * Maps dbo.HJGL_CH_HardTestReportItem rows. Each holds a test part and a HardNessValue string for
 * one JOT_ID under a HardTestReportId, with an optional HotProessTrustId.
 */
using System;
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_CH_HardTestReportItem")]
    public class HJGL_CH_HardTestReportItem
    {
        [Column(IsPrimaryKey = true)]
        public string HardTestReportItemId { get; set; }

        [Column]
        public string HardTestReportId { get; set; }

        [Column]
        public string JOT_ID { get; set; }

        [Column]
        public string TestPart { get; set; }

        [Column]
        public string HardNessValue { get; set; }

        [Column]
        public string Remark { get; set; }

        /// <summary>
        /// SortIndex is nullable, and in SQL Server an ascending ORDER BY puts NULL indexes before
        /// all numbered ones.
        /// </summary>
        [Column]
        public int? SortIndex { get; set; }

        [Column]
        public string HotProessTrustId { get; set; }

        [Column]
        public string Flag { get; set; }

        [Column]
        public string NewFlag { get; set; }

        [Column]
        public bool? IsShow { get; set; }

        [Column]
        public DateTime? CheckDate { get; set; }
    }
}
