/*
 * Maps dbo.Sys_Menu for LINQ to SQL: a menu keyed by MenuId, with its module and a nullable sort
 * index.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.Sys_Menu")]
    public class Sys_Menu
    {
        [Column(IsPrimaryKey = true)]
        public string MenuId { get; set; }

        [Column]
        public string MenuModule { get; set; }

        [Column]
        public int? SortIndex { get; set; }
    }
}
