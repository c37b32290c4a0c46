/*
 * Maps dbo.HJGL_BO_RepairNotice with LINQ to SQL. It names the same CH_TrustItemID, ISO_ID,
 * JOT_ID, FilmNum and RepairTag as HJGL_BO_QualityRating. It adds a States string, a feedback
 * person, a nullable feedback date and DefectNature.
 */
using System;
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_BO_RepairNotice")]
    public class HJGL_BO_RepairNotice
    {
        [Column(IsPrimaryKey = true)]
        public string RepairNoticeId { get; set; }

        [Column]
        public string CH_TrustItemID { get; set; }

        [Column]
        public string ISO_ID { get; set; }

        [Column]
        public string JOT_ID { get; set; }

        [Column]
        public string FilmNum { get; set; }

        [Column]
        public string RepairTag { get; set; }

        [Column]
        public string States { get; set; }

        [Column]
        public string FeedbackMan { get; set; }

        [Column]
        public DateTime? FeedbackDate { get; set; }

        [Column]
        public string DefectNature { get; set; }
    }
}
