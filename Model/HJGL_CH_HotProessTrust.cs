/*
 * Maps dbo.HJGL_CH_HotProessTrust header rows keyed by HotProessTrustId.
 * HJGL_CH_HotProessTrustItem, HJGL_CH_HotProessResult and HJGL_CH_HardTestReportItem also carry
 * that name as a plain string.
 */
using System;
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_CH_HotProessTrust")]
    public class HJGL_CH_HotProessTrust
    {
        [Column(IsPrimaryKey = true)]
        public string HotProessTrustId { get; set; }

        [Column]
        public string ProjectId { get; set; }

        [Column]
        public string HotProessTrustCode { get; set; }

        [Column]
        public string ProjectName { get; set; }

        [Column]
        public string ConstructionNo { get; set; }

        [Column]
        public string TrustUnitId { get; set; }

        [Column]
        public string TrstManId { get; set; }

        [Column]
        public DateTime? CreateDate { get; set; }

        [Column]
        public string TrustType { get; set; }

        /// <summary>
        /// IsPrint is bool?, so a filter on IsPrint == false leaves out rows where it is NULL.
        /// </summary>
        [Column]
        public bool? IsPrint { get; set; }
    }
}
