/*
 * Maps dbo.HJGL_BS_IsoClass rows to objects through LINQ to SQL. ISC_ID is the string key, and the
 * four other columns are nullable strings.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_BS_IsoClass")]
    public class HJGL_BS_IsoClass
    {
        [Column(IsPrimaryKey = true)]
        public string ISC_ID { get; set; }

        [Column]
        public string ISC_IsoCode { get; set; }

        [Column]
        public string ISC_IsoClass { get; set; }

        [Column]
        public string ISC_IsoName { get; set; }

        [Column]
        public string ISC_Remark { get; set; }
    }
}
