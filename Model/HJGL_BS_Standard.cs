/*
 * LINQ to SQL entity for dbo.HJGL_BS_Standard: a string StandardId key with StandardCode and
 * Remark text.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_BS_Standard")]
    public class HJGL_BS_Standard
    {
        [Column(IsPrimaryKey = true)]
        public string StandardId { get; set; }

        [Column]
        public string StandardCode { get; set; }

        [Column]
        public string Remark { get; set; }
    }
}
