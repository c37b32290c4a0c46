/*
 * Maps dbo.HJGL_BS_SlopeType rows through LINQ to SQL, keyed by the string JST_ID, with code, name
 * and remark text.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_BS_SlopeType")]
    public class HJGL_BS_SlopeType
    {
        [Column(IsPrimaryKey = true)]
        public string JST_ID { get; set; }

        [Column]
        public string JST_Code { get; set; }

        [Column]
        public string JST_Name { get; set; }

        [Column]
        public string JST_Remark { get; set; }
    }
}
