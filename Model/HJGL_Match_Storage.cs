/*
 * Maps rows of dbo.HJGL_Match_Storage, holding for a project and MaterialId an InCount and an
 * OutCount as separate decimal? columns, each null when NULL.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_Match_Storage")]
    public class HJGL_Match_Storage
    {
        [Column(IsPrimaryKey = true)]
        public string StorageId { get; set; }

        [Column]
        public string ProjectId { get; set; }

        [Column]
        public string MaterialId { get; set; }

        [Column]
        public decimal? InCount { get; set; }

        [Column]
        public decimal? OutCount { get; set; }
    }
}
