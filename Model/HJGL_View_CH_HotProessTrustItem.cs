/*
 * Maps rows of the dbo.HJGL_View_CH_HotProessTrustItem view, combining trust item ids with joint,
 * drawing and steel text; HotProessTrustItemId is the tracking key.
 */
using System;
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_View_CH_HotProessTrustItem")]
    public class HJGL_View_CH_HotProessTrustItem
    {
        [Column(IsPrimaryKey = true)]
        public string HotProessTrustItemId { get; set; }

        [Column]
        public string HotProessTrustId { get; set; }

        [Column]
        public string ProjectId { get; set; }

        [Column]
        public string JOT_ID { get; set; }

        [Column]
        public string ISO_IsoNo { get; set; }

        [Column]
        public string JOT_JointNo { get; set; }

        [Column]
        public string JOT_JointDesc { get; set; }

        [Column]
        public string STE_Code { get; set; }

        /// <summary>
        /// DateTime?, null when the view returns NULL, so date filters must allow for it.
        /// </summary>
        [Column]
        public DateTime? TrustDate { get; set; }

        [Column]
        public string HardTestResultId { get; set; }

        [Column]
        public string HardRepairMark { get; set; }
    }
}
