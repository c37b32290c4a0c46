/*
 * Maps dbo.HJGL_BO_BatchDetail with LINQ to SQL: a row under a HJGL_BO_Batch, joined by BatchId
 * and naming a JOT_ID and ISO_ID. It records point type and date, confirmation date, check
 * address, a nullable IsVI flag with its VICheckDate, the checker and feedback. ToRepairId is a
 * plain string with no declared association, so following it is up to the caller.
 */
using System;
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_BO_BatchDetail")]
    public class HJGL_BO_BatchDetail
    {
        [Column(IsPrimaryKey = true)]
        public string BatchDetailId { get; set; }

        [Column]
        public string BatchId { get; set; }

        [Column]
        public string ISO_ID { get; set; }

        [Column]
        public string JOT_ID { get; set; }

        [Column]
        public string NDT { get; set; }

        [Column]
        public string PointType { get; set; }

        [Column]
        public DateTime? PointDate { get; set; }

        [Column]
        public DateTime? ConfirmDate { get; set; }

        [Column]
        public string CheckAddress { get; set; }

        [Column]
        public bool? IsVI { get; set; }

        [Column]
        public DateTime? VICheckDate { get; set; }

        [Column]
        public string Checker { get; set; }

        [Column]
        public string ReportFeedback { get; set; }

        [Column]
        public string ToRepairId { get; set; }

        [Column]
        public string Remark { get; set; }
    }
}
