/*
 * LINQ to SQL entity for dbo.HJGL_BS_TestStandard, keyed by the string TestStandardId, with code,
 * name and remark text.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_BS_TestStandard")]
    public class HJGL_BS_TestStandard
    {
        [Column(IsPrimaryKey = true)]
        public string TestStandardId { get; set; }

        [Column]
        public string TestStandardCode { get; set; }

        [Column]
        public string TestStandardName { get; set; }

        [Column]
        public string Remark { get; set; }
    }
}
