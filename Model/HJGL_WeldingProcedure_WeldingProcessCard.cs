/*
 * Maps one row of dbo.HJGL_WeldingProcedure_WeldingProcessCard, keyed by WeldingProcessCardId and
 * tied to a project through the ProjectId string. Almost every value is kept as text, including
 * temperatures, rates, currents and voltages, so nothing in the mapping treats them as numbers.
 * Per-layer data is held in six numbered groups of the same eight columns rather than in a child
 * table. The card ends with compile, examine and approval names and dates plus a State string.
 */
using System;
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_WeldingProcedure_WeldingProcessCard")]
    public class HJGL_WeldingProcedure_WeldingProcessCard
    {
        /// <summary>
        /// The key is not database-generated, so it must be assigned before InsertOnSubmit. No
        /// column is marked IsVersion, so an update checks every column's original value in its
        /// WHERE clause. A concurrent edit to any field of the card therefore makes SubmitChanges
        /// raise ChangeConflictException.
        /// </summary>
        [Column(IsPrimaryKey = true)]
        public string WeldingProcessCardId { get; set; }

        /// <summary>
        /// This is a plain string link with no mapped association, so selecting the cards of one
        /// project takes an explicit Where on this column.
        /// </summary>
        [Column]
        public string ProjectId { get; set; }

        [Column]
        public string JointImageId { get; set; }

        [Column]
        public string Major { get; set; }

        [Column]
        public string WeldingProcessCardCode { get; set; }

        /// <summary>
        /// The procedure is held by its code text rather than by a WeldingProcedureId. Matching a
        /// card to its procedure therefore compares codes, and nothing in this mapping updates
        /// cards when a procedure's code changes.
        /// </summary>
        [Column]
        public string WeldingProcedureCode { get; set; }

        [Column]
        public string WME_ID { get; set; }

        [Column]
        public string WeldingPosition { get; set; }

        [Column]
        public string BaseGrade { get; set; }

        [Column]
        public string BaseSpecifications { get; set; }

        [Column]
        public string BaseWeldThickness { get; set; }

        [Column]
        public string MaterialGrade1 { get; set; }

        [Column]
        public string MaterialSpecifications1 { get; set; }

        [Column]
        public string MaterialBakingSpecifications1 { get; set; }

        [Column]
        public string MaterialGrade2 { get; set; }

        [Column]
        public string MaterialSpecifications2 { get; set; }

        [Column]
        public string MaterialBakingSpecifications2 { get; set; }

        [Column]
        public string JointForm { get; set; }

        [Column]
        public string GrooveAngle { get; set; }

        [Column]
        public string GrooveProcessing { get; set; }

        [Column]
        public string BluntEdge { get; set; }

        [Column]
        public string GroupPairGap { get; set; }

        [Column]
        public string SurfaceCleaning { get; set; }

        /// <summary>
        /// These values are stored as strings, so ordering or range filters on them in a query
        /// compare text. For example, "100" sorts before "80" because '1' comes before '8'.
        /// </summary>
        [Column]
        public string HeatingTemperature { get; set; }

        [Column]
        public string HeatingRate { get; set; }

        [Column]
        public string HoldTime { get; set; }

        [Column]
        public string CoolRate { get; set; }

        [Column]
        public string PreheatTemperature { get; set; }

        [Column]
        public string InterlayerTemperature { get; set; }

        [Column]
        public string CurrentType { get; set; }

        [Column]
        public string Polarity1 { get; set; }

        [Column]
        public string Polarity2 { get; set; }

        [Column]
        public string TungstenType { get; set; }

        [Column]
        public string TungstenSpecifications { get; set; }

        [Column]
        public string GasPositiveType { get; set; }

        [Column]
        public string GasPositiveFlow { get; set; }

        [Column]
        public string GasBackType { get; set; }

        [Column]
        public string GasBackFlow { get; set; }

        /// <summary>
        /// Layer1 to Layer6 each head a group of Layer, WeldMethod, WeldGrade, WeldSpecifications,
        /// WeldCurrent, WeldVoltage, WeldSpeed and Remark with the same number. A seventh layer
        /// would need new columns and a new property group.
        /// </summary>
        [Column]
        public string Layer1 { get; set; }

        [Column]
        public string WeldMethod1 { get; set; }

        [Column]
        public string WeldGrade1 { get; set; }

        [Column]
        public string WeldSpecifications1 { get; set; }

        [Column]
        public string WeldCurrent1 { get; set; }

        [Column]
        public string WeldVoltage1 { get; set; }

        [Column]
        public string WeldSpeed1 { get; set; }

        [Column]
        public string Remark1 { get; set; }

        /// <summary>
        /// This group has the same shape as group 1. Because the groups are separate columns and
        /// not a collection, code that reads or writes them must name each numbered property.
        /// </summary>
        [Column]
        public string Layer2 { get; set; }

        [Column]
        public string WeldMethod2 { get; set; }

        [Column]
        public string WeldGrade2 { get; set; }

        [Column]
        public string WeldSpecifications2 { get; set; }

        [Column]
        public string WeldCurrent2 { get; set; }

        [Column]
        public string WeldVoltage2 { get; set; }

        [Column]
        public string WeldSpeed2 { get; set; }

        [Column]
        public string Remark2 { get; set; }

        [Column]
        public string Layer3 { get; set; }

        [Column]
        public string WeldMethod3 { get; set; }

        [Column]
        public string WeldGrade3 { get; set; }

        [Column]
        public string WeldSpecifications3 { get; set; }

        [Column]
        public string WeldCurrent3 { get; set; }

        [Column]
        public string WeldVoltage3 { get; set; }

        [Column]
        public string WeldSpeed3 { get; set; }

        [Column]
        public string Remark3 { get; set; }

        [Column]
        public string Layer4 { get; set; }

        [Column]
        public string WeldMethod4 { get; set; }

        [Column]
        public string WeldGrade4 { get; set; }

        [Column]
        public string WeldSpecifications4 { get; set; }

        [Column]
        public string WeldCurrent4 { get; set; }

        [Column]
        public string WeldVoltage4 { get; set; }

        [Column]
        public string WeldSpeed4 { get; set; }

        [Column]
        public string Remark4 { get; set; }

        [Column]
        public string Layer5 { get; set; }

        [Column]
        public string WeldMethod5 { get; set; }

        [Column]
        public string WeldGrade5 { get; set; }

        [Column]
        public string WeldSpecifications5 { get; set; }

        [Column]
        public string WeldCurrent5 { get; set; }

        [Column]
        public string WeldVoltage5 { get; set; }

        [Column]
        public string WeldSpeed5 { get; set; }

        [Column]
        public string Remark5 { get; set; }

        [Column]
        public string Layer6 { get; set; }

        [Column]
        public string WeldMethod6 { get; set; }

        [Column]
        public string WeldGrade6 { get; set; }

        [Column]
        public string WeldSpecifications6 { get; set; }

        [Column]
        public string WeldCurrent6 { get; set; }

        [Column]
        public string WeldVoltage6 { get; set; }

        [Column]
        public string WeldSpeed6 { get; set; }

        [Column]
        public string Remark6 { get; set; }

        /// <summary>
        /// Compile, examine and approval each pair a person-name string with a nullable date. A
        /// null date means no time was recorded, and nothing here enforces the order of the three
        /// steps.
        /// </summary>
        [Column]
        public string CompileMan { get; set; }

        [Column]
        public DateTime? CompileDate { get; set; }

        [Column]
        public string ExamineMan { get; set; }

        [Column]
        public DateTime? ExamineDate { get; set; }

        [Column]
        public string ApprovalMan { get; set; }

        [Column]
        public DateTime? ApprovalDate { get; set; }

        /// <summary>
        /// State is a plain string with no mapped constraint, so an equality filter on it must use
        /// the exact stored text.
        /// </summary>
        [Column]
        public string State { get; set; }
    }
}
