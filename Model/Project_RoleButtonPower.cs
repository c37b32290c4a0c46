/*
 * Maps dbo.Project_RoleButtonPower rows, each tying a RoleId to a MenuId and a ButtonToMenuId
 * within a ProjectId, under its own ButtonPowerID key.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.Project_RoleButtonPower")]
    public class Project_RoleButtonPower
    {
        [Column(IsPrimaryKey = true)]
        public string ButtonPowerID { get; set; }

        [Column]
        public string ProjectId { get; set; }

        [Column]
        public string RoleId { get; set; }

        [Column]
        public string MenuId { get; set; }

        [Column]
        public string ButtonToMenuId { get; set; }
    }
}
