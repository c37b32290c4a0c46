using System.Data.Linq.Mapping;

namespace Model
{
    /// <summary>
    /// Welding consumable (base data); JOT_WeldMat and JOT_WeldSilk of a joint hold its WMT_ID.
    /// </summary>
    [Table(Name = "dbo.HJGL_BS_WeldMaterial")]
    public class HJGL_BS_WeldMaterial
    {
        [Column(IsPrimaryKey = true)]
        public string WMT_ID { get; set; }

        [Column]
        public string WMT_MatCode { get; set; }
    }
}
