/*
 * Maps dbo.Project_User rows, each giving a UserId one RoleId within a ProjectId, with a nullable
 * IsPost flag.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.Project_User")]
    public class Project_User
    {
        [Column(IsPrimaryKey = true)]
        public string ProjectUserId { get; set; }

        [Column]
        public string ProjectId { get; set; }

        [Column]
        public string UserId { get; set; }

        [Column]
        public string RoleId { get; set; }

        [Column]
        public bool? IsPost { get; set; }
    }
}
