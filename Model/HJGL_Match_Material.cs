/*
 * Maps rows of dbo.HJGL_Match_Material keyed by MaterialId, a column name also carried by the
 * storage, in-storage item and pipe-material classes; every other column is text.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_Match_Material")]
    public class HJGL_Match_Material
    {
        [Column(IsPrimaryKey = true)]
        public string MaterialId { get; set; }

        [Column]
        public string Code { get; set; }

        [Column]
        public string Name { get; set; }

        [Column]
        public string Standard { get; set; }

        [Column]
        public string ProjectId { get; set; }

        [Column]
        public string UNIT { get; set; }

        [Column]
        public string SteelName { get; set; }
    }
}
