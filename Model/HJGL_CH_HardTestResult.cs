/*
 * Maps dbo.HJGL_CH_HardTestResult rows. Each records, for one JOT_ID within a HardTestReportId, a
 * three-state IsOK, a result date and a CannotCheck flag.
 */
using System;
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_CH_HardTestResult")]
    public class HJGL_CH_HardTestResult
    {
        [Column(IsPrimaryKey = true)]
        public string HardTestResultId { get; set; }

        [Column]
        public string HardTestReportId { get; set; }

        [Column]
        public string JOT_ID { get; set; }

        [Column]
        public bool? IsOK { get; set; }

        [Column]
        public DateTime? ResultDate { get; set; }

        [Column]
        public bool? CannotCheck { get; set; }

        [Column]
        public string Remark { get; set; }
    }
}
