/*
 * LINQ to SQL entity for dbo.HJGL_BS_Service, keyed by the string SER_ID. Code, name, abbreviation
 * and remark are nullable string columns.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_BS_Service")]
    public class HJGL_BS_Service
    {
        [Column(IsPrimaryKey = true)]
        public string SER_ID { get; set; }

        [Column]
        public string SER_Code { get; set; }

        [Column]
        public string SER_Name { get; set; }

        [Column]
        public string SER_Abbreviate { get; set; }

        [Column]
        public string SER_Remark { get; set; }
    }
}
