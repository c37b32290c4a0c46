/*
 * Maps dbo.HJGL_CH_HotProessResult rows. Each holds a result for a JOT_ID under a
 * HotProessTrustId, with ProessTypes, a curve number and nullable IsOK, ResultDate and
 * IsNeedHardTest.
 */
using System;
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_CH_HotProessResult")]
    public class HJGL_CH_HotProessResult
    {
        [Column(IsPrimaryKey = true)]
        public string HotProessResultId { get; set; }

        [Column]
        public string HotProessTrustId { get; set; }

        [Column]
        public string ProessTypes { get; set; }

        [Column]
        public string JOT_ID { get; set; }

        [Column]
        public string HotProessCurveNo { get; set; }

        [Column]
        public bool? IsOK { get; set; }

        [Column]
        public DateTime? ResultDate { get; set; }

        /// <summary>
        /// IsNeedHardTest is bool?, so filters on == true and on == false both skip NULL rows.
        /// </summary>
        [Column]
        public bool? IsNeedHardTest { get; set; }

        [Column]
        public string Remark { get; set; }
    }
}
