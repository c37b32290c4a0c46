using System.Data.Linq.Mapping;

namespace Model
{
    /// <summary>
    /// A batch detail row with the attribute of its joint.
    /// </summary>
    [Table(Name = "dbo.HJGL_View_BatchDetail")]
    public class HJGL_View_BatchDetail
    {
        [Column(IsPrimaryKey = true)]
        public string BatchDetailId { get; set; }

        [Column]
        public string BatchId { get; set; }

        [Column]
        public string JOT_JointAttribute { get; set; }
    }
}
