/*
 * Maps dbo.HJGL_BS_MaterialCompare rows. STE_ID, WME_ID, WMT_ID1 and WMT_ID2 are plain strings
 * named after the keys of HJGL_BS_Steel, HJGL_BS_WeldMethod and HJGL_BS_WeldMaterial, and no
 * association attributes link them.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_BS_MaterialCompare")]
    public class HJGL_BS_MaterialCompare
    {
        [Column(IsPrimaryKey = true)]
        public string MaterialCompareId { get; set; }

        [Column]
        public string STE_ID { get; set; }

        [Column]
        public string WME_ID { get; set; }

        [Column]
        public string WMT_ID1 { get; set; }

        [Column]
        public string WMT_ID2 { get; set; }

        [Column]
        public string Remark { get; set; }
    }
}
