/*
 * Maps rows of dbo.HJGL_WeldingProcedure_JointImage; JointImageId is the key that
 * HJGL_WeldingProcedure_JointImageItem rows carry under the same name.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_WeldingProcedure_JointImage")]
    public class HJGL_WeldingProcedure_JointImage
    {
        [Column(IsPrimaryKey = true)]
        public string JointImageId { get; set; }

        [Column]
        public string JointImageName { get; set; }

        [Column]
        public string Remark { get; set; }
    }
}
