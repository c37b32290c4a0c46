/*
 * Maps dbo.AudiFlow with LINQ to SQL. A row holds a step number, module, role, a NextAuditFlow
 * string and a nullable IsFlowEnd flag, and nothing in the class enforces step order.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.AudiFlow")]
    public class AudiFlow
    {
        [Column(IsPrimaryKey = true)]
        public string AudiFlowId { get; set; }

        [Column]
        public string FlowModule { get; set; }

        [Column]
        public int? AudiFlowStep { get; set; }

        [Column]
        public string AuditFlowName { get; set; }

        [Column]
        public string RoleId { get; set; }

        [Column]
        public string NextAuditFlow { get; set; }

        [Column]
        public bool? IsFlowEnd { get; set; }
    }
}
