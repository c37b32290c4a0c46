/*
 * Maps dbo.HJGL_BO_Batch with LINQ to SQL, one batch keyed by BatchId, with a BatchCode, project
 * and installation. It names related records through plain string id columns (NDTR_ID, JOTY_ID,
 * ISC_ID, STE_ID, WED_ID, ISO_ID, SER_ID) with no declared associations, and HJGL_BO_BatchDetail
 * rows refer back through BatchId. BatchIsClosed and BatchCloseDate hold the closed state, both
 * nullable.
 */
using System;
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_BO_Batch")]
    public class HJGL_BO_Batch
    {
        [Column(IsPrimaryKey = true)]
        public string BatchId { get; set; }

        [Column]
        public string BatchCode { get; set; }

        [Column]
        public string BatchCondition { get; set; }

        [Column]
        public string ProjectId { get; set; }

        [Column]
        public string InstallationId { get; set; }

        [Column]
        public string NDTR_ID { get; set; }

        [Column]
        public string JOTY_ID { get; set; }

        [Column]
        public string ISC_ID { get; set; }

        [Column]
        public string STE_ID { get; set; }

        [Column]
        public string ExecStandardId { get; set; }

        [Column]
        public bool? IsSpecial { get; set; }

        [Column]
        public string WED_ID { get; set; }

        [Column]
        public string ISO_ID { get; set; }

        [Column]
        public string SER_ID { get; set; }

        [Column]
        public string TestPackage { get; set; }

        /// <summary>
        /// Every date here is nullable, so an unfilled start, close, ask or submit date reads as
        /// null.
        /// </summary>
        [Column]
        public DateTime? BatchStartDate { get; set; }

        [Column]
        public bool? BatchIsClosed { get; set; }

        [Column]
        public DateTime? BatchCloseDate { get; set; }

        [Column]
        public DateTime? AskCompleteDate { get; set; }

        [Column]
        public DateTime? SubmitAskDate { get; set; }

        [Column]
        public bool? IsPrint { get; set; }

        [Column]
        public bool? IsPrintRTTestingResult { get; set; }

        [Column]
        public string ReportFeedback { get; set; }
    }
}
