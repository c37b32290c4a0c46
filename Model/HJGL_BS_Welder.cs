/*
 * Maps dbo.HJGL_BS_Welder rows, keyed by the string WED_ID, through LINQ to SQL. A row holds text
 * fields about the person, decimal and integer tallies, thickness and size bounds, and dates.
 * Every numeric, date and flag column uses a nullable type, so a NULL in the table reads back as
 * null, not as zero or false.
 */
using System;
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_BS_Welder")]
    public class HJGL_BS_Welder
    {
        [Column(IsPrimaryKey = true)]
        public string WED_ID { get; set; }

        [Column]
        public string WED_Code { get; set; }

        [Column]
        public string WED_Name { get; set; }

        [Column]
        public string WED_Unit { get; set; }

        [Column]
        public string EDU_ID { get; set; }

        [Column]
        public string Education { get; set; }

        [Column]
        public string SE_EquipmentID { get; set; }

        [Column]
        public string NP_NondestructivePersonID { get; set; }

        [Column]
        public string WED_UserType { get; set; }

        [Column]
        public string WED_Sex { get; set; }

        [Column]
        public DateTime? WED_Birthday { get; set; }

        [Column]
        public string WED_WorkCode { get; set; }

        [Column]
        public string WED_Class { get; set; }

        /// <summary>
        /// Totals and extended totals come in decimal and int pairs. A null means the column is
        /// NULL, which code should keep apart from a count of 0.
        /// </summary>
        [Column]
        public decimal? WED_TotalDin { get; set; }

        [Column]
        public int? WED_TotalJoint { get; set; }

        [Column]
        public decimal? WED_ExtendDin { get; set; }

        [Column]
        public int? WED_ExtendJoint { get; set; }

        [Column]
        public int? WED_RepairJoint { get; set; }

        [Column]
        public bool? WED_IfOnGuard { get; set; }

        [Column]
        public string WED_Remark { get; set; }

        [Column]
        public int? WED_TotalFilm { get; set; }

        /// <summary>
        /// Any pass ratio built from these fields must check both for null and the total for zero.
        /// With WED_TotalFilm 0 and WED_PassFilm 0, an integer division throws
        /// DivideByZeroException.
        /// </summary>
        [Column]
        public int? WED_PassFilm { get; set; }

        [Column]
        public int? WED_ExtendTotalFilm { get; set; }

        [Column]
        public int? WED_ExtendPassFilm { get; set; }

        [Column]
        public string ProjectId { get; set; }

        /// <summary>
        /// Min and max bounds are separate nullable columns, and nothing in this class keeps
        /// ThicknessMin at or below ThicknessMax, or SizesMin at or below SizesMax.
        /// </summary>
        [Column]
        public decimal? ThicknessMax { get; set; }

        [Column]
        public decimal? ThicknessMin { get; set; }

        [Column]
        public decimal? SizesMax { get; set; }

        [Column]
        public decimal? SizesMin { get; set; }

        [Column]
        public DateTime? RecordDate { get; set; }

        [Column]
        public DateTime? LimitDate { get; set; }

        [Column]
        public string MyFinger { get; set; }

        [Column]
        public string SignatureUrl { get; set; }

        [Column]
        public string AttachUrl { get; set; }

        [Column]
        public string IdentityCard { get; set; }

        [Column]
        public string WED_States { get; set; }

        [Column]
        public bool? IsOAM { get; set; }

        [Column]
        public bool? IsFaceTrain { get; set; }

        [Column]
        public decimal? MaxHanTiao { get; set; }

        [Column]
        public decimal? MaxWeldingWire { get; set; }
    }
}
