/*
 * Maps dbo.Project_UserButtonPower rows, each tying a UserId to a MenuId and a ButtonToMenuId
 * within a ProjectId, keyed by ButtonPowerID.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.Project_UserButtonPower")]
    public class Project_UserButtonPower
    {
        [Column(IsPrimaryKey = true)]
        public string ButtonPowerID { get; set; }

        [Column]
        public string ProjectId { get; set; }

        [Column]
        public string UserId { get; set; }

        [Column]
        public string MenuId { get; set; }

        [Column]
        public string ButtonToMenuId { get; set; }
    }
}
