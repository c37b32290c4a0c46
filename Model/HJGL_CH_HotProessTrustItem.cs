/*
 * Maps dbo.HJGL_CH_HotProessTrustItem rows. Each puts one JOT_ID under a HotProessTrustId, with
 * process types, a trust date and a nullable IsComplete flag.
 */
using System;
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_CH_HotProessTrustItem")]
    public class HJGL_CH_HotProessTrustItem
    {
        [Column(IsPrimaryKey = true)]
        public string HotProessTrustItemId { get; set; }

        [Column]
        public string HotProessTrustId { get; set; }

        [Column]
        public string JOT_ID { get; set; }

        [Column]
        public string ProessTypes { get; set; }

        [Column]
        public DateTime? TrustDate { get; set; }

        [Column]
        public bool? IsComplete { get; set; }

        [Column]
        public string Remark { get; set; }

        /// <summary>
        /// TrustItemID and HardTestResultId are plain strings with no association attributes.
        /// HardTestResultId shares its name with the key of HJGL_CH_HardTestResult.
        /// </summary>
        [Column]
        public string TrustItemID { get; set; }

        [Column]
        public string HardTestResultId { get; set; }

        [Column]
        public string HardRepairMark { get; set; }
    }
}
