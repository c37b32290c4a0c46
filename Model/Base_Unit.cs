/*
 * Maps dbo.Base_Unit with LINQ to SQL, keyed by UnitId. Base_TeamGroup and Base_Organization each
 * refer to a unit through a UnitId string of their own. BaseUnitItem carries the same ten columns.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.Base_Unit")]
    public class Base_Unit
    {
        [Column(IsPrimaryKey = true)]
        public string UnitId { get; set; }

        [Column]
        public string UnitCode { get; set; }

        [Column]
        public string UnitName { get; set; }

        [Column]
        public string Corporate { get; set; }

        [Column]
        public string Address { get; set; }

        [Column]
        public string Telephone { get; set; }

        [Column]
        public string Fax { get; set; }

        [Column]
        public string ProjectRange { get; set; }

        [Column]
        public bool? IsSubUnit { get; set; }

        [Column]
        public bool? IsMain { get; set; }
    }
}
