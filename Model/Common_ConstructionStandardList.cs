/*
 * Maps dbo.Common_ConstructionStandardList with LINQ to SQL, keyed by StandardId. Beside a
 * standard's code, grade, number, name and attachment, a row carries independent nullable
 * selection flags, IsSelected1 through IsSelected23 plus IsSelected90, and IsModel and Type
 * columns. Each flag maps to its own column, so adding a flag means adding both a column and a
 * property.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.Common_ConstructionStandardList")]
    public class Common_ConstructionStandardList
    {
        [Column(IsPrimaryKey = true)]
        public string StandardId { get; set; }

        /// <summary>
        /// Numeric and nullable, while StandardNo is kept as text.
        /// </summary>
        [Column]
        public int? StandardCode { get; set; }

        [Column]
        public string StandardGrade { get; set; }

        [Column]
        public string StandardNo { get; set; }

        [Column]
        public string StandardName { get; set; }

        [Column]
        public string AttachUrl { get; set; }

        /// <summary>
        /// Null, false and true are distinct for every IsSelected flag; code testing a flag must
        /// decide how null counts.
        /// </summary>
        [Column]
        public bool? IsSelected1 { get; set; }

        [Column]
        public bool? IsSelected2 { get; set; }

        [Column]
        public bool? IsSelected3 { get; set; }

        [Column]
        public bool? IsSelected4 { get; set; }

        [Column]
        public bool? IsSelected5 { get; set; }

        [Column]
        public bool? IsSelected6 { get; set; }

        [Column]
        public bool? IsSelected7 { get; set; }

        [Column]
        public bool? IsSelected8 { get; set; }

        [Column]
        public bool? IsSelected9 { get; set; }

        [Column]
        public bool? IsSelected10 { get; set; }

        [Column]
        public bool? IsSelected11 { get; set; }

        [Column]
        public bool? IsSelected12 { get; set; }

        [Column]
        public bool? IsSelected13 { get; set; }

        [Column]
        public bool? IsSelected14 { get; set; }

        [Column]
        public bool? IsSelected15 { get; set; }

        [Column]
        public bool? IsSelected16 { get; set; }

        [Column]
        public bool? IsSelected17 { get; set; }

        [Column]
        public bool? IsSelected18 { get; set; }

        [Column]
        public bool? IsSelected19 { get; set; }

        [Column]
        public bool? IsSelected20 { get; set; }

        [Column]
        public bool? IsSelected21 { get; set; }

        [Column]
        public bool? IsSelected22 { get; set; }

        [Column]
        public bool? IsSelected23 { get; set; }

        /// <summary>
        /// The numbering jumps from 23 to 90; no IsSelected24 to IsSelected89 columns exist in this
        /// mapping.
        /// </summary>
        [Column]
        public bool? IsSelected90 { get; set; }

        [Column]
        public bool? IsModel { get; set; }

        [Column]
        public string Type { get; set; }
    }
}
