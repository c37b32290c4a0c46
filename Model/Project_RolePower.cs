/*
 * Maps dbo.Project_RolePower rows, each tying a RoleId to a MenuId within a ProjectId and keyed by
 * RolePowerId.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.Project_RolePower")]
    public class Project_RolePower
    {
        [Column(IsPrimaryKey = true)]
        public string RolePowerId { get; set; }

        [Column]
        public string ProjectId { get; set; }

        [Column]
        public string RoleId { get; set; }

        [Column]
        public string MenuId { get; set; }
    }
}
