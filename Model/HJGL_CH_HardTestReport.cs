/*
 * Maps dbo.HJGL_CH_HardTestReport header rows keyed by HardTestReportId.
 * HJGL_CH_HardTestReportItem and HJGL_CH_HardTestResult each carry a HardTestReportId of the same
 * name, with no association attribute, so loading a report's rows takes an explicit query on that
 * value.
 */
using System;
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_CH_HardTestReport")]
    public class HJGL_CH_HardTestReport
    {
        [Column(IsPrimaryKey = true)]
        public string HardTestReportId { get; set; }

        [Column]
        public string HardTestReportCode { get; set; }

        [Column]
        public string ProjectId { get; set; }

        [Column]
        public string ISO_ID { get; set; }

        [Column]
        public string TrustUnitId { get; set; }

        [Column]
        public DateTime? TestDate { get; set; }

        [Column]
        public string InstrumentType { get; set; }

        [Column]
        public string EquipmentId { get; set; }

        /// <summary>
        /// TestStandard, MaterialStandard and ExecStandard are free text rather than ids, so
        /// nothing here ties them to the base standard tables.
        /// </summary>
        [Column]
        public string TestStandard { get; set; }

        [Column]
        public string AuditMan { get; set; }

        [Column]
        public string TestMan { get; set; }

        /// <summary>
        /// Each print flag and its date are separate nullable columns that this class does not keep
        /// in step; setting one leaves the other unchanged.
        /// </summary>
        [Column]
        public bool? IsPrintTrust { get; set; }

        [Column]
        public bool? IsPrintReport { get; set; }

        [Column]
        public DateTime? PrintTrustDate { get; set; }

        [Column]
        public DateTime? PrintReportDate { get; set; }

        [Column]
        public string HotHardCode { get; set; }

        [Column]
        public string ContractUnit { get; set; }

        [Column]
        public string HotProessState { get; set; }

        [Column]
        public string SurfaceAppearance { get; set; }

        [Column]
        public string TestMethod { get; set; }

        [Column]
        public string MaterialStandard { get; set; }

        [Column]
        public string TestRate { get; set; }

        /// <summary>
        /// TestRate is text, while TestCount is int? and reads back as null when the column is
        /// NULL.
        /// </summary>
        [Column]
        public int? TestCount { get; set; }

        [Column]
        public string STE_ID { get; set; }

        [Column]
        public string TrustName { get; set; }

        [Column]
        public string ReportName { get; set; }

        [Column]
        public string ExecStandard { get; set; }

        [Column]
        public string FileType { get; set; }
    }
}
