/*
 * Maps dbo.ButtonToMenu with LINQ to SQL, listing button names against a MenuId, one name per row.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.ButtonToMenu")]
    public class ButtonToMenu
    {
        [Column(IsPrimaryKey = true)]
        public string ButtonToMenuId { get; set; }

        [Column]
        public string MenuId { get; set; }

        [Column]
        public string ButtonName { get; set; }
    }
}
