/*
 * Maps dbo.Project_UserPower rows, each tying a UserId to a MenuId within a ProjectId and keyed by
 * UserPowerId.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.Project_UserPower")]
    public class Project_UserPower
    {
        [Column(IsPrimaryKey = true)]
        public string UserPowerId { get; set; }

        [Column]
        public string ProjectId { get; set; }

        [Column]
        public string UserId { get; set; }

        [Column]
        public string MenuId { get; set; }
    }
}
