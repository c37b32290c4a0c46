/*
 * Maps dbo.Weld_StockInit for LINQ to SQL: a starting decimal? amount and weight for a WeldId,
 * keyed by StockInitId.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.Weld_StockInit")]
    public class Weld_StockInit
    {
        [Column(IsPrimaryKey = true)]
        public string StockInitId { get; set; }

        [Column]
        public string WeldId { get; set; }

        [Column]
        public decimal? Amount { get; set; }

        [Column]
        public decimal? Weight { get; set; }
    }
}
