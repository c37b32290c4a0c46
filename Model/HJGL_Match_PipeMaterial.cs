/*
 * Maps rows of dbo.HJGL_Match_PipeMaterial, pairing a MaterialId with an ISO_ID under one project.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_Match_PipeMaterial")]
    public class HJGL_Match_PipeMaterial
    {
        [Column(IsPrimaryKey = true)]
        public string PipeMaterialId { get; set; }

        [Column]
        public string ProjectId { get; set; }

        [Column]
        public string MaterialId { get; set; }

        [Column]
        public string ISO_ID { get; set; }

        /// <summary>
        /// Both amounts are decimal? and read back null, not zero, for NULL columns.
        /// </summary>
        [Column]
        public decimal? NeedCount { get; set; }

        [Column]
        public decimal? UsedCount { get; set; }
    }
}
