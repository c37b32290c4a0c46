/*
 * Maps the view dbo.View_HotProessItem for LINQ to SQL; each row, keyed by HotProessItemId, pairs
 * a HotProessId with a JOT_ID.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.View_HotProessItem")]
    public class View_HotProessItem
    {
        [Column(IsPrimaryKey = true)]
        public string HotProessItemId { get; set; }

        [Column]
        public string HotProessId { get; set; }

        [Column]
        public string JOT_ID { get; set; }
    }
}
