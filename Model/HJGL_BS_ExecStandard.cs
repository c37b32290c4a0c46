/*
 * LINQ to SQL entity for dbo.HJGL_BS_ExecStandard. Each property maps to the column of the same
 * name, and the string ExecStandardId is the row key.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_BS_ExecStandard")]
    public class HJGL_BS_ExecStandard
    {
        [Column(IsPrimaryKey = true)]
        public string ExecStandardId { get; set; }

        [Column]
        public string ExecStandardName { get; set; }

        [Column]
        public string Def { get; set; }
    }
}
