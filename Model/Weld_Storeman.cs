/*
 * Maps dbo.Weld_Storeman for LINQ to SQL: a store person keyed by StoremanId, with store code and
 * name, a UserId, an identity card, a signature URL, MyFinger text and an IsFaceTrain flag.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.Weld_Storeman")]
    public class Weld_Storeman
    {
        [Column(IsPrimaryKey = true)]
        public string StoremanId { get; set; }

        [Column]
        public string StoreCode { get; set; }

        [Column]
        public string StoreName { get; set; }

        [Column]
        public string UserId { get; set; }

        [Column]
        public string IdentityCard { get; set; }

        [Column]
        public string SignatureUrl { get; set; }

        [Column]
        public string MyFinger { get; set; }

        [Column]
        public bool? IsFaceTrain { get; set; }
    }
}
