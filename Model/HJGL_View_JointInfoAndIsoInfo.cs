using System.Data.Linq.Mapping;

namespace Model
{
    /// <summary>
    /// A joint with the number of its drawing.
    /// </summary>
    [Table(Name = "dbo.HJGL_View_JointInfoAndIsoInfo")]
    public class HJGL_View_JointInfoAndIsoInfo
    {
        [Column(IsPrimaryKey = true)]
        public string JOT_ID { get; set; }

        [Column]
        public string JOT_JointNo { get; set; }

        [Column]
        public string ISO_IsoNo { get; set; }
    }
}
