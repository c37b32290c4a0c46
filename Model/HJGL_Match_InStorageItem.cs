/*
 * Maps rows of dbo.HJGL_Match_InStorageItem, linking an InStorageId and a MaterialId with a
 * decimal InCount that reads back null for NULL.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_Match_InStorageItem")]
    public class HJGL_Match_InStorageItem
    {
        [Column(IsPrimaryKey = true)]
        public string InStorageItemId { get; set; }

        [Column]
        public string InStorageId { get; set; }

        [Column]
        public string MaterialId { get; set; }

        [Column]
        public decimal? InCount { get; set; }
    }
}
