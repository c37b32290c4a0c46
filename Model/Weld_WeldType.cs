/*
 * Maps dbo.Weld_WeldType for LINQ to SQL: a type keyed by WeldTypeId with a name, a unit and a
 * remark; Weld_WeldInfo and Weld_Specifications carry a WeldTypeId column.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.Weld_WeldType")]
    public class Weld_WeldType
    {
        [Column(IsPrimaryKey = true)]
        public string WeldTypeId { get; set; }

        [Column]
        public string WeldTypeName { get; set; }

        [Column]
        public string WeldUnit { get; set; }

        [Column]
        public string Remark { get; set; }
    }
}
