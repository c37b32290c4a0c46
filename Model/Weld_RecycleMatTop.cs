/*
 * Maps dbo.Weld_RecycleMatTop for LINQ to SQL. It is keyed by RecycleMatTopId and carries the same
 * project, position, weld, plan and material ids as Weld_RecycleMat, plus Moneys, but has no
 * Warrantybook or Number.
 */
using System;
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.Weld_RecycleMatTop")]
    public class Weld_RecycleMatTop
    {
        [Column(IsPrimaryKey = true)]
        public string RecycleMatTopId { get; set; }

        [Column]
        public string ProjectId { get; set; }

        [Column]
        public string UsePosition { get; set; }

        [Column]
        public string WeldId { get; set; }

        [Column]
        public string UsingPlanId { get; set; }

        [Column]
        public string UsingMatId { get; set; }

        /// <summary>
        /// An int?, unlike the decimal? RecycleAmount on Weld_RecycleMat, so fractional amounts are
        /// not kept.
        /// </summary>
        [Column]
        public int? RecycleAmount { get; set; }

        [Column]
        public string RecycleMan { get; set; }

        [Column]
        public DateTime? RecycleDate { get; set; }

        [Column]
        public string StockMan { get; set; }

        [Column]
        public decimal? Moneys { get; set; }

        [Column]
        public bool? IsWelderConfirm { get; set; }

        [Column]
        public bool? IsStoreManConfirm { get; set; }
    }
}
