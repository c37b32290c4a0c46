/*
 * Maps dbo.HJGL_CH_RepairItemRecord rows. Each ties a JOT_ID within an ISO_ID and ProjectId to
 * film, defect, batch and NDT_ID data, and to sign, receive, weld and confirm steps.
 */
using System;
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_CH_RepairItemRecord")]
    public class HJGL_CH_RepairItemRecord
    {
        [Column(IsPrimaryKey = true)]
        public string RepairItemRecordId { get; set; }

        [Column]
        public string ProjectId { get; set; }

        [Column]
        public string ISO_ID { get; set; }

        [Column]
        public string JOT_ID { get; set; }

        [Column]
        public string FilmNum { get; set; }

        [Column]
        public string DefectNature { get; set; }

        [Column]
        public string TrustItemID { get; set; }

        [Column]
        public string BatchId { get; set; }

        [Column]
        public string RepairMark { get; set; }

        [Column]
        public DateTime? FeedbackDate { get; set; }

        [Column]
        public string NDT_ID { get; set; }

        /// <summary>
        /// Each step pairs a person string with a nullable date in separate columns. Nothing here
        /// requires the date to be set when the person is, or the reverse.
        /// </summary>
        [Column]
        public string SignMan { get; set; }

        [Column]
        public DateTime? SignDate { get; set; }

        [Column]
        public string ReceiveMan { get; set; }

        [Column]
        public DateTime? ReceiveDate { get; set; }

        /// <summary>
        /// IsWeld is bool?, and the welder fields are text, not typed links to HJGL_BS_Welder.
        /// </summary>
        [Column]
        public bool? IsWeld { get; set; }

        [Column]
        public string JOT_CellWelder { get; set; }

        [Column]
        public string JOT_FloorWelder { get; set; }

        [Column]
        public DateTime? WeldDate { get; set; }

        [Column]
        public string ConstructionPerson { get; set; }

        [Column]
        public DateTime? ConfirmDate { get; set; }

        [Column]
        public string TrustRemark { get; set; }
    }
}
