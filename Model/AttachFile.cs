/*
 * LINQ to SQL mapping of dbo.AttachFile, tying an attachment URL to an owning record by the
 * ToKeyId and MenuId pair.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.AttachFile")]
    public class AttachFile
    {
        [Column(IsPrimaryKey = true)]
        public string AttachFileId { get; set; }

        [Column]
        public string ToKeyId { get; set; }

        [Column]
        public string MenuId { get; set; }

        [Column]
        public string AttachUrl { get; set; }
    }
}
