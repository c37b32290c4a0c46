/*
 * Maps dbo.Weld_ProjectPlan for LINQ to SQL: a decimal? planned amount for a ProjectId and a
 * WeldId, with a requirement and a remark. The key is ProjectPlanId, so the mapping does not stop
 * duplicate project and weld pairs.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.Weld_ProjectPlan")]
    public class Weld_ProjectPlan
    {
        [Column(IsPrimaryKey = true)]
        public string ProjectPlanId { get; set; }

        [Column]
        public string ProjectId { get; set; }

        [Column]
        public string WeldId { get; set; }

        [Column]
        public decimal? PlanAmount { get; set; }

        [Column]
        public string WeldRequire { get; set; }

        [Column]
        public string Remark { get; set; }
    }
}
