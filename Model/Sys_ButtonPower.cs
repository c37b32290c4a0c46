/*
 * Maps dbo.Sys_ButtonPower for LINQ to SQL; each row, keyed by ButtonPowerID, links a RoleId and a
 * MenuId to a ButtonToMenuId.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.Sys_ButtonPower")]
    public class Sys_ButtonPower
    {
        [Column(IsPrimaryKey = true)]
        public string ButtonPowerID { get; set; }

        [Column]
        public string RoleId { get; set; }

        [Column]
        public string MenuId { get; set; }

        [Column]
        public string ButtonToMenuId { get; set; }
    }
}
