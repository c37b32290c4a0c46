/*
 * Maps dbo.Base_TeamGroup with LINQ to SQL. A team group is tied to a project and a unit through
 * ProjectId and UnitId, and BaseTeamgroupItem mirrors these seven columns.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.Base_TeamGroup")]
    public class Base_TeamGroup
    {
        [Column(IsPrimaryKey = true)]
        public string TeamGroupId { get; set; }

        [Column]
        public string ProjectId { get; set; }

        [Column]
        public string UnitId { get; set; }

        [Column]
        public string TeamGroupCode { get; set; }

        [Column]
        public string TeamGroupName { get; set; }

        [Column]
        public string Area { get; set; }

        [Column]
        public string Remark { get; set; }
    }
}
