/*
 * Maps rows of the dbo.HJGL_View_CH_HardTestReportItem view, where HardTestReportItemId is the key
 * LINQ to SQL uses to track loaded rows.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_View_CH_HardTestReportItem")]
    public class HJGL_View_CH_HardTestReportItem
    {
        [Column(IsPrimaryKey = true)]
        public string HardTestReportItemId { get; set; }

        [Column]
        public string HardTestReportId { get; set; }

        [Column]
        public string JOT_ID { get; set; }

        [Column]
        public string ProjectId { get; set; }
    }
}
