/*
 * Maps dbo.HJGL_BO_QualityRatingRepair with LINQ to SQL. Its columns repeat HJGL_BO_QualityRating
 * one for one, with three differences: the key is QualityRatingRepairId, the item link is
 * CH_RepairItemId instead of CH_TrustItemID, and there is no RMaterial column. Every defect and
 * measurement field from Cack through DefectRation is a string, so numeric checks must parse the
 * text. IsPass is a nullable bool, where null is apart from false.
 */
using System;
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_BO_QualityRatingRepair")]
    public class HJGL_BO_QualityRatingRepair
    {
        [Column(IsPrimaryKey = true)]
        public string QualityRatingRepairId { get; set; }

        /// <summary>
        /// Differs from the rating table's CH_TrustItemID in both name and the letter case of its
        /// suffix, so a query written against one type does not compile against the other.
        /// </summary>
        [Column]
        public string CH_RepairItemId { get; set; }

        [Column]
        public string ISO_ID { get; set; }

        [Column]
        public string JOT_ID { get; set; }

        [Column]
        public string FilmNum { get; set; }

        [Column]
        public string RepairTag { get; set; }

        [Column]
        public string Remake { get; set; }

        [Column]
        public string RemakeResult { get; set; }

        [Column]
        public string Cack { get; set; }

        [Column]
        public string NotFusion { get; set; }

        [Column]
        public string NotPenetration { get; set; }

        [Column]
        public string StripDefects { get; set; }

        [Column]
        public string CircularDefects { get; set; }

        [Column]
        public string DeepHoleDefects { get; set; }

        [Column]
        public string RootsConcave { get; set; }

        [Column]
        public string RootsBiteEdge { get; set; }

        [Column]
        public string PseudoDefects { get; set; }

        [Column]
        public string DefectLength { get; set; }

        [Column]
        public string DefectResult { get; set; }

        [Column]
        public string SignMan { get; set; }

        /// <summary>
        /// Nullable, so a row without a sign date carries null rather than a default date.
        /// </summary>
        [Column]
        public DateTime? SignDate { get; set; }

        [Column]
        public string Remark { get; set; }

        [Column]
        public string DetectLength { get; set; }

        [Column]
        public string PeakAmplitude { get; set; }

        [Column]
        public string DefectLocation { get; set; }

        [Column]
        public string DepthDefect { get; set; }

        [Column]
        public string IndicatingLength { get; set; }

        [Column]
        public string DefectHeight { get; set; }

        [Column]
        public string DefectsHighSide { get; set; }

        [Column]
        public string DefectSize { get; set; }

        [Column]
        public string DefectNature { get; set; }

        [Column]
        public string DefectRation { get; set; }

        [Column]
        public bool? IsPass { get; set; }
    }
}
