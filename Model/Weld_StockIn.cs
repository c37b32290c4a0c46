/*
 * Maps dbo.Weld_StockIn for LINQ to SQL: one stock-in per StockInId for a WeldId. It has amounts
 * and weights, a material person and date, review fields, attachment, warranty and heart numbers,
 * supplier and unit store ids, a Flag and a confirm pair.
 */
using System;
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.Weld_StockIn")]
    public class Weld_StockIn
    {
        [Column(IsPrimaryKey = true)]
        public string StockInId { get; set; }

        [Column]
        public string WeldId { get; set; }

        /// <summary>
        /// All five quantity columns are decimal?, so a total made with + is null if any of them is
        /// null (3 + null is null) unless each value is read with GetValueOrDefault().
        /// </summary>
        [Column]
        public decimal? Amount { get; set; }

        [Column]
        public decimal? Weight { get; set; }

        [Column]
        public decimal? RecycleAmount { get; set; }

        [Column]
        public decimal? RecycleWeight { get; set; }

        [Column]
        public decimal? UsingAmount { get; set; }

        [Column]
        public int? Number { get; set; }

        [Column]
        public string Materialman { get; set; }

        [Column]
        public DateTime? InStockDate { get; set; }

        /// <summary>
        /// IsReview, ReviewMan, ReviewDate and ReviewResult are separate columns, and nothing in
        /// the mapping keeps them consistent.
        /// </summary>
        [Column]
        public bool? IsReview { get; set; }

        [Column]
        public string ReviewMan { get; set; }

        [Column]
        public DateTime? ReviewDate { get; set; }

        [Column]
        public string ReviewResult { get; set; }

        [Column]
        public string AttachUrl { get; set; }

        [Column]
        public string Warrantybook { get; set; }

        [Column]
        public string HeartNo { get; set; }

        /// <summary>
        /// SupplierId and UnitStoreId match the key names of Weld_Supplier and Weld_UnitStore, but
        /// no Association ties them.
        /// </summary>
        [Column]
        public string SupplierId { get; set; }

        [Column]
        public string UnitStoreId { get; set; }

        [Column]
        public string Flag { get; set; }

        [Column]
        public bool? IsSure { get; set; }

        [Column]
        public string SureMan { get; set; }
    }
}
