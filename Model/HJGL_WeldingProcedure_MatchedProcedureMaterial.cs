/*
 * Maps rows of dbo.HJGL_WeldingProcedure_MatchedProcedureMaterial keyed by
 * MatchedProcedureMaterialId, which is also the only column mapped on
 * HJGL_View_MatchedProcedureMaterial.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_WeldingProcedure_MatchedProcedureMaterial")]
    public class HJGL_WeldingProcedure_MatchedProcedureMaterial
    {
        [Column(IsPrimaryKey = true)]
        public string MatchedProcedureMaterialId { get; set; }

        [Column]
        public string ProjectId { get; set; }

        /// <summary>
        /// Two steel ids are kept, STE_ID1 and STE_ID2, as separate columns.
        /// </summary>
        [Column]
        public string STE_ID1 { get; set; }

        [Column]
        public string STE_ID2 { get; set; }

        [Column]
        public string Specifications { get; set; }

        [Column]
        public string WeldingProcedureId { get; set; }

        [Column]
        public string Remark { get; set; }

        [Column]
        public string WeldingMethodId { get; set; }

        /// <summary>
        /// Thickness and Dia are decimal?, so a range test must handle null rows.
        /// </summary>
        [Column]
        public decimal? Thickness { get; set; }

        [Column]
        public decimal? Dia { get; set; }

        /// <summary>
        /// bool?: a NULL column reads back null, which differs from false.
        /// </summary>
        [Column]
        public bool? IsHotTreatment { get; set; }

        [Column]
        public string WeldingPosition { get; set; }

        [Column]
        public string WeldingProcessCardId { get; set; }

        [Column]
        public string Flag { get; set; }
    }
}
