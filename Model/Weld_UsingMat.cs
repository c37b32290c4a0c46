/*
 * Maps dbo.Weld_UsingMat for LINQ to SQL; each UsingMatId row pairs a ProjectId with a
 * UsingPlanId.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.Weld_UsingMat")]
    public class Weld_UsingMat
    {
        [Column(IsPrimaryKey = true)]
        public string UsingMatId { get; set; }

        [Column]
        public string ProjectId { get; set; }

        [Column]
        public string UsingPlanId { get; set; }
    }
}
