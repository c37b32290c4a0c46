/*
 * Maps one row of dbo.HJGL_WeldingProcedure_WeldingProcedure for LINQ to SQL. Each [Column]
 * property is read from and written to the column of the same name, and WeldingProcedureId is the
 * identity key. Rows are reached through SGGLDB's table of this type, queued with InsertOnSubmit
 * and written by SubmitChanges.
 */
using System;
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_WeldingProcedure_WeldingProcedure")]
    public class HJGL_WeldingProcedure_WeldingProcedure
    {
        /// <summary>
        /// The key is not database-generated, so it must be set before inserting. Within one
        /// SGGLDB, rows with equal keys come back as the same object.
        /// </summary>
        [Column(IsPrimaryKey = true)]
        public string WeldingProcedureId { get; set; }

        [Column]
        public string WeldingProcedureCode { get; set; }

        [Column]
        public DateTime? CompileDate { get; set; }

        [Column]
        public string STE_ID1 { get; set; }

        [Column]
        public string STE_ID2 { get; set; }

        [Column]
        public string Specifications { get; set; }

        [Column]
        public string WeldingModel { get; set; }

        [Column]
        public string WeldingGrade { get; set; }

        [Column]
        public string WeldingSpecifications { get; set; }

        [Column]
        public string WeldingPosition { get; set; }

        [Column]
        public string WeldingMethodId { get; set; }

        /// <summary>
        /// These bounds are nullable decimals, and null is not 0 in a query: MinImpactDia == 0
        /// matches no row where the value is null.
        /// </summary>
        [Column]
        public decimal? MinImpactDia { get; set; }

        [Column]
        public decimal? MaxImpactDia { get; set; }

        [Column]
        public decimal? MinImpactThickness { get; set; }

        [Column]
        public decimal? MaxImpactThickness { get; set; }

        [Column]
        public decimal? NoMinImpactThickness { get; set; }

        [Column]
        public decimal? NoMaxImpactThickness { get; set; }

        /// <summary>
        /// This flag has three states, so a filter on IsHotTreatment == false leaves out rows where
        /// it is null.
        /// </summary>
        [Column]
        public bool? IsHotTreatment { get; set; }

        [Column]
        public string StandardId { get; set; }

        [Column]
        public string Remark { get; set; }

        [Column]
        public string JointType { get; set; }

        [Column]
        public string Motorization { get; set; }

        [Column]
        public string ProtectiveGas { get; set; }

        [Column]
        public string Stretching { get; set; }

        [Column]
        public string Bend { get; set; }

        [Column]
        public string ToAttack { get; set; }

        [Column]
        public string Others { get; set; }
    }
}
