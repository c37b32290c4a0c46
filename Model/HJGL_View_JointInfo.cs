using System.Data.Linq.Mapping;

namespace Model
{
    /// <summary>
    /// A joint with the code of its first steel.
    /// </summary>
    [Table(Name = "dbo.HJGL_View_JointInfo")]
    public class HJGL_View_JointInfo
    {
        [Column(IsPrimaryKey = true)]
        public string JOT_ID { get; set; }

        [Column]
        public string JOT_JointDesc { get; set; }

        [Column]
        public string STE_Name1 { get; set; }
    }
}
