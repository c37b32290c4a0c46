/*
 * Maps dbo.Weld_UnitStore for LINQ to SQL: a store keyed by UnitStoreId for a UnitId, with a code,
 * a name, a position and an IsUse flag.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.Weld_UnitStore")]
    public class Weld_UnitStore
    {
        [Column(IsPrimaryKey = true)]
        public string UnitStoreId { get; set; }

        [Column]
        public string UnitId { get; set; }

        [Column]
        public string UnitStoreCode { get; set; }

        [Column]
        public string UnitStoreName { get; set; }

        [Column]
        public string StorePosition { get; set; }

        /// <summary>
        /// A bool?, so a null value passes neither IsUse == true nor IsUse == false.
        /// </summary>
        [Column]
        public bool? IsUse { get; set; }
    }
}
