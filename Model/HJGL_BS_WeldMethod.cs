/*
 * LINQ to SQL entity for dbo.HJGL_BS_WeldMethod, keyed by the string WME_ID, with code, name and
 * remark text.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_BS_WeldMethod")]
    public class HJGL_BS_WeldMethod
    {
        [Column(IsPrimaryKey = true)]
        public string WME_ID { get; set; }

        [Column]
        public string WME_Code { get; set; }

        [Column]
        public string WME_Name { get; set; }

        [Column]
        public string WME_Remark { get; set; }
    }
}
