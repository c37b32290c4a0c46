/*
 * Maps dbo.Sys_RolePower for LINQ to SQL; each row, keyed by RolePowerId, pairs one RoleId with
 * one MenuId.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.Sys_RolePower")]
    public class Sys_RolePower
    {
        [Column(IsPrimaryKey = true)]
        public string RolePowerId { get; set; }

        [Column]
        public string RoleId { get; set; }

        [Column]
        public string MenuId { get; set; }
    }
}
