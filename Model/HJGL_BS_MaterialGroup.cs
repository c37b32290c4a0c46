/*
 * Maps dbo.HJGL_BS_MaterialGroup rows, keyed by the string MaterialGroupId. MaterialClassId shares
 * its name with the key of HJGL_BS_MaterialClass but is a plain string, so any join must be
 * written explicitly.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_BS_MaterialGroup")]
    public class HJGL_BS_MaterialGroup
    {
        [Column(IsPrimaryKey = true)]
        public string MaterialGroupId { get; set; }

        [Column]
        public string MaterialGroupCode { get; set; }

        [Column]
        public string MaterialGroup { get; set; }

        [Column]
        public string MaterialClassId { get; set; }

        [Column]
        public string Remark { get; set; }
    }
}
