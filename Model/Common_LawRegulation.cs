/*
 * Maps dbo.Common_LawRegulation with LINQ to SQL, keyed by LawRegulationId. It keeps four separate
 * nullable dates for approval, effect, revision and implementation. It also has the same IsModel
 * and Type pair as Common_ConstructionStandardList.
 */
using System;
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.Common_LawRegulation")]
    public class Common_LawRegulation
    {
        [Column(IsPrimaryKey = true)]
        public string LawRegulationId { get; set; }

        /// <summary>
        /// Numeric and nullable, unlike the string key.
        /// </summary>
        [Column]
        public int? LawRegulationCode { get; set; }

        [Column]
        public string LawRegulationName { get; set; }

        [Column]
        public DateTime? ApproveDate { get; set; }

        [Column]
        public DateTime? AffectiveDate { get; set; }

        [Column]
        public DateTime? RevisionDate { get; set; }

        [Column]
        public DateTime? ImplementationDate { get; set; }

        [Column]
        public string AttentionItem { get; set; }

        [Column]
        public string AttachUrl { get; set; }

        [Column]
        public bool? IsModel { get; set; }

        [Column]
        public string LawRegulationGrade { get; set; }

        [Column]
        public string Type { get; set; }
    }
}
