/*
 * Maps rows of dbo.HJGL_WeldingProcedure_WeldRepairCard keyed by WeldRepairCardId, the single
 * column mapped on HJGL_View_WeldRepairCard. A card refers to a joint by JOT_ID and holds four
 * numbered material groups, five numbered repair steps and six numbered layer groups, all as flat
 * columns rather than child rows, then compile and examine stamps and a Flag. Except RepairNum and
 * the two dates, every value is a string.
 */
using System;
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_WeldingProcedure_WeldRepairCard")]
    public class HJGL_WeldingProcedure_WeldRepairCard
    {
        /// <summary>
        /// Not IsDbGenerated, so the key must be assigned before insert; the DataContext keeps one
        /// object per key value.
        /// </summary>
        [Column(IsPrimaryKey = true)]
        public string WeldRepairCardId { get; set; }

        /// <summary>
        /// LINQ to SQL by default checks every mapped column on update, so a change made to this
        /// row elsewhere after loading makes SubmitChanges raise ChangeConflictException.
        /// </summary>
        [Column]
        public string ProjectId { get; set; }

        [Column]
        public string WeldRepairCardCode { get; set; }

        /// <summary>
        /// Same column name as the key of HJGL_PW_JointInfo.
        /// </summary>
        [Column]
        public string JOT_ID { get; set; }

        /// <summary>
        /// Location, part and length are text; RepairLength is not a number here, so it can't be
        /// summed without parsing.
        /// </summary>
        [Column]
        public string CHT_RepairLocation { get; set; }

        [Column]
        public string RepairPart { get; set; }

        [Column]
        public string RepairLength { get; set; }

        [Column]
        public string WeldingProcedureCode { get; set; }

        /// <summary>
        /// The only integer column; null when the row has no RepairNum, which is distinct from
        /// zero.
        /// </summary>
        [Column]
        public int? RepairNum { get; set; }

        /// <summary>
        /// Material groups 1 to 4 repeat the same five fields, Grade, Specifications,
        /// BakingSpecifications, Time and Dosage, with the group number as suffix; a fifth group
        /// would need new columns, not a new row.
        /// </summary>
        [Column]
        public string Grade1 { get; set; }

        [Column]
        public string Specifications1 { get; set; }

        [Column]
        public string BakingSpecifications1 { get; set; }

        [Column]
        public string Time1 { get; set; }

        [Column]
        public string Dosage1 { get; set; }

        [Column]
        public string Grade2 { get; set; }

        [Column]
        public string Specifications2 { get; set; }

        [Column]
        public string BakingSpecifications2 { get; set; }

        [Column]
        public string Time2 { get; set; }

        [Column]
        public string Dosage2 { get; set; }

        [Column]
        public string Grade3 { get; set; }

        [Column]
        public string Specifications3 { get; set; }

        [Column]
        public string BakingSpecifications3 { get; set; }

        [Column]
        public string Time3 { get; set; }

        [Column]
        public string Dosage3 { get; set; }

        [Column]
        public string Grade4 { get; set; }

        [Column]
        public string Specifications4 { get; set; }

        [Column]
        public string BakingSpecifications4 { get; set; }

        [Column]
        public string Time4 { get; set; }

        [Column]
        public string Dosage4 { get; set; }

        /// <summary>
        /// Five repair steps as separate text columns; code that walks them must name each of
        /// RepairStep1 to RepairStep5.
        /// </summary>
        [Column]
        public string RepairStep1 { get; set; }

        [Column]
        public string RepairStep2 { get; set; }

        [Column]
        public string RepairStep3 { get; set; }

        [Column]
        public string RepairStep4 { get; set; }

        [Column]
        public string RepairStep5 { get; set; }

        /// <summary>
        /// Layer groups 1 to 6 repeat eleven fields each, from Layer to AfterTemp, suffixed with
        /// the group number; every field is a nullable string, so an unused group can stay null.
        /// </summary>
        [Column]
        public string Layer1 { get; set; }

        [Column]
        public string WeldMethod1 { get; set; }

        [Column]
        public string PowerPolarity1 { get; set; }

        [Column]
        public string WeldGrade1 { get; set; }

        /// <summary>
        /// Dia, temperatures, current, voltage and speed are strings, so no unit or range is
        /// checked here.
        /// </summary>
        [Column]
        public string Dia1 { get; set; }

        [Column]
        public string PreTemp1 { get; set; }

        [Column]
        public string LayerTemp1 { get; set; }

        [Column]
        public string Current1 { get; set; }

        [Column]
        public string Voltage1 { get; set; }

        [Column]
        public string Speed1 { get; set; }

        [Column]
        public string AfterTemp1 { get; set; }

        [Column]
        public string Layer2 { get; set; }

        [Column]
        public string WeldMethod2 { get; set; }

        [Column]
        public string PowerPolarity2 { get; set; }

        [Column]
        public string WeldGrade2 { get; set; }

        [Column]
        public string Dia2 { get; set; }

        [Column]
        public string PreTemp2 { get; set; }

        [Column]
        public string LayerTemp2 { get; set; }

        [Column]
        public string Current2 { get; set; }

        [Column]
        public string Voltage2 { get; set; }

        [Column]
        public string Speed2 { get; set; }

        [Column]
        public string AfterTemp2 { get; set; }

        [Column]
        public string Layer3 { get; set; }

        [Column]
        public string WeldMethod3 { get; set; }

        [Column]
        public string PowerPolarity3 { get; set; }

        [Column]
        public string WeldGrade3 { get; set; }

        [Column]
        public string Dia3 { get; set; }

        [Column]
        public string PreTemp3 { get; set; }

        [Column]
        public string LayerTemp3 { get; set; }

        [Column]
        public string Current3 { get; set; }

        [Column]
        public string Voltage3 { get; set; }

        [Column]
        public string Speed3 { get; set; }

        [Column]
        public string AfterTemp3 { get; set; }

        [Column]
        public string Layer4 { get; set; }

        [Column]
        public string WeldMethod4 { get; set; }

        [Column]
        public string PowerPolarity4 { get; set; }

        [Column]
        public string WeldGrade4 { get; set; }

        [Column]
        public string Dia4 { get; set; }

        [Column]
        public string PreTemp4 { get; set; }

        [Column]
        public string LayerTemp4 { get; set; }

        [Column]
        public string Current4 { get; set; }

        [Column]
        public string Voltage4 { get; set; }

        [Column]
        public string Speed4 { get; set; }

        [Column]
        public string AfterTemp4 { get; set; }

        [Column]
        public string Layer5 { get; set; }

        [Column]
        public string WeldMethod5 { get; set; }

        [Column]
        public string PowerPolarity5 { get; set; }

        [Column]
        public string WeldGrade5 { get; set; }

        [Column]
        public string Dia5 { get; set; }

        [Column]
        public string PreTemp5 { get; set; }

        [Column]
        public string LayerTemp5 { get; set; }

        [Column]
        public string Current5 { get; set; }

        [Column]
        public string Voltage5 { get; set; }

        [Column]
        public string Speed5 { get; set; }

        [Column]
        public string AfterTemp5 { get; set; }

        [Column]
        public string Layer6 { get; set; }

        [Column]
        public string WeldMethod6 { get; set; }

        [Column]
        public string PowerPolarity6 { get; set; }

        [Column]
        public string WeldGrade6 { get; set; }

        [Column]
        public string Dia6 { get; set; }

        [Column]
        public string PreTemp6 { get; set; }

        [Column]
        public string LayerTemp6 { get; set; }

        [Column]
        public string Current6 { get; set; }

        [Column]
        public string Voltage6 { get; set; }

        [Column]
        public string Speed6 { get; set; }

        [Column]
        public string AfterTemp6 { get; set; }

        /// <summary>
        /// Compile and examine each pair a person string with a DateTime? that reads null when
        /// unset.
        /// </summary>
        [Column]
        public string CompileMan { get; set; }

        [Column]
        public DateTime? CompileDate { get; set; }

        [Column]
        public string ExamineMan { get; set; }

        [Column]
        public DateTime? ExamineDate { get; set; }

        /// <summary>
        /// Free text; this class sets no allowed Flag values.
        /// </summary>
        [Column]
        public string Flag { get; set; }
    }
}
