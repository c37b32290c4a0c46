/*
 * Maps dbo.Weld_Supplier for LINQ to SQL: a supplier keyed by SupplierId, with a code, a name, a
 * contact person and a phone. Weld_StockIn carries a SupplierId column.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.Weld_Supplier")]
    public class Weld_Supplier
    {
        [Column(IsPrimaryKey = true)]
        public string SupplierId { get; set; }

        [Column]
        public string SupplierCode { get; set; }

        [Column]
        public string SupplierName { get; set; }

        [Column]
        public string ContactMan { get; set; }

        [Column]
        public string ContactPhone { get; set; }
    }
}
