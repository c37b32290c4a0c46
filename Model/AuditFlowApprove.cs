/*
 * Maps dbo.AuditFlowApprove with LINQ to SQL, recording who handled a record, when, with what
 * opinion and whether they agreed. The target is named by the ToKey and MenuId pair, the same
 * shape AttachFile uses.
 */
using System;
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.AuditFlowApprove")]
    public class AuditFlowApprove
    {
        [Column(IsPrimaryKey = true)]
        public string AuditFlowApproveId { get; set; }

        [Column]
        public string ToKey { get; set; }

        [Column]
        public string MenuId { get; set; }

        [Column]
        public string HandleUser { get; set; }

        [Column]
        public DateTime? HandleDate { get; set; }

        [Column]
        public string MyOpinions { get; set; }

        [Column]
        public bool? IsAgree { get; set; }

        [Column]
        public int? HandleStep { get; set; }
    }
}
