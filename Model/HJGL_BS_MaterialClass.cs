/*
 * Maps dbo.HJGL_BS_MaterialClass rows through LINQ to SQL, keyed by the string MaterialClassId.
 * HJGL_BS_MaterialGroup also carries that name, but no association attribute links the two.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_BS_MaterialClass")]
    public class HJGL_BS_MaterialClass
    {
        [Column(IsPrimaryKey = true)]
        public string MaterialClassId { get; set; }

        [Column]
        public string MaterialClassCode { get; set; }

        [Column]
        public string MaterialClass { get; set; }

        [Column]
        public string Remark { get; set; }
    }
}
