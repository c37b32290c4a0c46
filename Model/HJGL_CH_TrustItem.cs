/*
 * Maps dbo.HJGL_CH_TrustItem rows. Each links a CH_TrustID to a BatchDetailId, with shoot,
 * feedback, report notice and record print details and an unable-to-check flag.
 */
using System;
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_CH_TrustItem")]
    public class HJGL_CH_TrustItem
    {
        [Column(IsPrimaryKey = true)]
        public string CH_TrustItemID { get; set; }

        [Column]
        public string CH_TrustID { get; set; }

        [Column]
        public string BatchDetailId { get; set; }

        [Column]
        public string ShootMan { get; set; }

        [Column]
        public DateTime? ShootDate { get; set; }

        [Column]
        public string EquipmentId { get; set; }

        /// <summary>
        /// States is free text, so nothing in this class limits it to a fixed set of values.
        /// </summary>
        [Column]
        public string States { get; set; }

        [Column]
        public string FeedbackMan { get; set; }

        [Column]
        public DateTime? FeedbackDate { get; set; }

        [Column]
        public DateTime? ReportNoticeDate { get; set; }

        [Column]
        public string Record_Printer { get; set; }

        [Column]
        public DateTime? Record_PrintDate { get; set; }

        /// <summary>
        /// UnableCheck and UnableCheckReason are independent columns, so a reason can be stored
        /// while the flag is null or false.
        /// </summary>
        [Column]
        public bool? UnableCheck { get; set; }

        [Column]
        public string UnableCheckReason { get; set; }
    }
}
