/*
 * Maps dbo.Weld_RecycleMat for LINQ to SQL. Each RecycleMatId row carries project, use position,
 * weld, using plan and using material ids, an amount, ReturnMatTop, two people, a date, a warranty
 * book, a number and two confirm flags.
 */
using System;
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.Weld_RecycleMat")]
    public class Weld_RecycleMat
    {
        [Column(IsPrimaryKey = true)]
        public string RecycleMatId { get; set; }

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
        /// This is decimal? here but int? on Weld_RecycleMatTop, so copying between them needs a
        /// conversion, and 2.5 cannot go there unchanged.
        /// </summary>
        [Column]
        public decimal? RecycleAmount { get; set; }

        [Column]
        public string ReturnMatTop { get; set; }

        [Column]
        public string RecycleMan { get; set; }

        [Column]
        public DateTime? RecycleDate { get; set; }

        [Column]
        public string StockMan { get; set; }

        [Column]
        public string Warrantybook { get; set; }

        [Column]
        public int? Number { get; set; }

        /// <summary>
        /// The two confirm flags are separate bool? values, and each can be true, false or null on
        /// its own.
        /// </summary>
        [Column]
        public bool? IsWelderConfirm { get; set; }

        [Column]
        public bool? IsStoreManConfirm { get; set; }
    }
}
