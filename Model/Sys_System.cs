/*
 * Maps dbo.Sys_System for LINQ to SQL: a system keyed by SystemId, with a name, an order and two
 * flags.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.Sys_System")]
    public class Sys_System
    {
        [Column(IsPrimaryKey = true)]
        public string SystemId { get; set; }

        [Column]
        public string SystemName { get; set; }

        /// <summary>
        /// This property is named SorIndex, not SortIndex as on Sys_Menu and Sys_Role, and queries
        /// must use this name.
        /// </summary>
        [Column]
        public int? SorIndex { get; set; }

        [Column]
        public bool? IsMoreProject { get; set; }

        [Column]
        public bool? IsEnable { get; set; }
    }
}
