/*
 * LINQ to SQL entity for dbo.HJGL_BS_MaterialStandard. MaterialStandardId is the string key, and
 * code, name and remark are nullable strings.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_BS_MaterialStandard")]
    public class HJGL_BS_MaterialStandard
    {
        [Column(IsPrimaryKey = true)]
        public string MaterialStandardId { get; set; }

        [Column]
        public string MaterialStandardCode { get; set; }

        [Column]
        public string MaterialStandardName { get; set; }

        [Column]
        public string Remark { get; set; }
    }
}
