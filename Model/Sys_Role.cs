/*
 * Maps dbo.Sys_Role for LINQ to SQL: a role keyed by RoleId, with a name, a type, Def, a sort
 * index and three flags.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.Sys_Role")]
    public class Sys_Role
    {
        [Column(IsPrimaryKey = true)]
        public string RoleId { get; set; }

        [Column]
        public string RoleName { get; set; }

        [Column]
        public string RoleType { get; set; }

        [Column]
        public string Def { get; set; }

        [Column]
        public int? SortIndex { get; set; }

        /// <summary>
        /// The flags are bool?, so null is a third state: IsAuditFlow == false is false when the
        /// value is null.
        /// </summary>
        [Column]
        public bool? IsAuditFlow { get; set; }

        [Column]
        public bool? IsAPPLeaderRole { get; set; }

        [Column]
        public bool? IsHeadRole { get; set; }
    }
}
