/*
 * Maps dbo.Weld_UsingPlan for LINQ to SQL: one plan per UsingPlanId for a WeldId, project and use
 * position. It holds team group, STE id and name, amount and unit, two people, dates, and cancel,
 * submit, finish and confirm flags. Weld_UsingMat, Weld_RecycleMat and Weld_RecycleMatTop have
 * UsingPlanId columns, but no Association links them.
 */
using System;
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.Weld_UsingPlan")]
    public class Weld_UsingPlan
    {
        [Column(IsPrimaryKey = true)]
        public string UsingPlanId { get; set; }

        [Column]
        public string WeldId { get; set; }

        [Column]
        public string ProjectId { get; set; }

        [Column]
        public string UsePosition { get; set; }

        [Column]
        public string TeamGroupId { get; set; }

        [Column]
        public string STE_ID { get; set; }

        [Column]
        public string STE_Name { get; set; }

        [Column]
        public decimal? Amount { get; set; }

        [Column]
        public string UsingUnit { get; set; }

        [Column]
        public string UsingManOne { get; set; }

        [Column]
        public string UsingManTwo { get; set; }

        [Column]
        public DateTime? InPutDate { get; set; }

        /// <summary>
        /// OrderDate is a DateTime?, while OrderTime is a separate string, so the order moment is
        /// split across two columns.
        /// </summary>
        [Column]
        public DateTime? OrderDate { get; set; }

        [Column]
        public string OrderTime { get; set; }

        [Column]
        public DateTime? CancelDate { get; set; }

        /// <summary>
        /// The flags are bool?: !IsCancel does not compile, and IsCancel == false is false for
        /// null, so null rows match neither a true filter nor a false filter.
        /// </summary>
        [Column]
        public bool? IsCancel { get; set; }

        [Column]
        public string CancelResult { get; set; }

        [Column]
        public bool? IsSubmit { get; set; }

        [Column]
        public string InPutMan { get; set; }

        [Column]
        public bool? IsSteelStru { get; set; }

        [Column]
        public bool? IsFinish { get; set; }

        [Column]
        public string FinishMan { get; set; }

        [Column]
        public bool? IsNeedConfirm { get; set; }
    }
}
