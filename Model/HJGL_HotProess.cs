/*
 * Maps rows of dbo.HJGL_HotProess for LINQ to SQL; the string key is not marked IsDbGenerated, so
 * a new object needs its HotProessId set before InsertOnSubmit.
 */
using System;
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_HotProess")]
    public class HJGL_HotProess
    {
        [Column(IsPrimaryKey = true)]
        public string HotProessId { get; set; }

        [Column]
        public string HotProessNo { get; set; }

        [Column]
        public DateTime? ProessDate { get; set; }

        [Column]
        public string ProjectId { get; set; }

        [Column]
        public string InstallationId { get; set; }

        [Column]
        public string UnitId { get; set; }

        [Column]
        public string Tabler { get; set; }

        [Column]
        public string Remark { get; set; }

        [Column]
        public string ProessMethod { get; set; }

        [Column]
        public string ProessEquipment { get; set; }

        [Column]
        public string NDTMethod { get; set; }

        /// <summary>
        /// Held as text like NDTMethod, so any numeric use of it needs parsing first.
        /// </summary>
        [Column]
        public string NDTRate { get; set; }

        [Column]
        public string Standards { get; set; }

        /// <summary>
        /// The three counts are int? and read back null for NULL columns, so summing them must
        /// decide how a null count is treated.
        /// </summary>
        [Column]
        public int? InspectionNum { get; set; }

        [Column]
        public int? CheckNum { get; set; }

        [Column]
        public int? TestWeldNum { get; set; }

        [Column]
        public string Sendee { get; set; }

        [Column]
        public string CheckUnitId { get; set; }

        /// <summary>
        /// HJGL_HotProessItem maps a column with this same name and type.
        /// </summary>
        [Column]
        public string HotProessTrustId { get; set; }
    }
}
