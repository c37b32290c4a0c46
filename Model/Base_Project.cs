/*
 * Maps dbo.Base_Project with LINQ to SQL, one row per project keyed by ProjectId. No Column
 * attribute sets a name, so each property maps to the column of the same name. StartDate, EndDate,
 * IsClosed and PowerIsExtracted are nullable, so a missing value stays null instead of defaulting.
 * The API carrier BaseProjectItem shares most of these columns but lacks the last four here and
 * adds IsRed.
 */
using System;
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.Base_Project")]
    public class Base_Project
    {
        /// <summary>
        /// Not marked as database-generated, so the caller must assign the id before the row is
        /// inserted.
        /// </summary>
        [Column(IsPrimaryKey = true)]
        public string ProjectId { get; set; }

        [Column]
        public string ProjectCode { get; set; }

        [Column]
        public string ProjectName { get; set; }

        [Column]
        public string ShortName { get; set; }

        [Column]
        public DateTime? StartDate { get; set; }

        [Column]
        public DateTime? EndDate { get; set; }

        [Column]
        public string ProjectPrincipal { get; set; }

        [Column]
        public string TechnicalPrincipal { get; set; }

        [Column]
        public string SecurePrincipal { get; set; }

        [Column]
        public string ProjectManager { get; set; }

        [Column]
        public string Remark { get; set; }

        [Column]
        public bool? IsClosed { get; set; }

        [Column]
        public string TestEngineeringCode { get; set; }

        [Column]
        public string CreateManId { get; set; }

        [Column]
        public string ProjectSoft { get; set; }

        [Column]
        public string CheckUnitId { get; set; }

        [Column]
        public string WatchUnit { get; set; }

        [Column]
        public string SubUnit { get; set; }

        [Column]
        public string TestStandardId { get; set; }

        [Column]
        public bool? PowerIsExtracted { get; set; }

        [Column]
        public string EquipmentName { get; set; }

        [Column]
        public string TagNum { get; set; }

        [Column]
        public string ProductNum { get; set; }

        [Column]
        public string BodyMaterial { get; set; }
    }
}
