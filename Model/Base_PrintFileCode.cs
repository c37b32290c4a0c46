/*
 * Maps dbo.Base_PrintFileCode with LINQ to SQL. For each project and file type it stores a
 * FileCode, a second FileCode2 and a FileId, all as strings.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.Base_PrintFileCode")]
    public class Base_PrintFileCode
    {
        [Column(IsPrimaryKey = true)]
        public string Id { get; set; }

        [Column]
        public string ProjectId { get; set; }

        [Column]
        public string FileType { get; set; }

        [Column]
        public string FileCode { get; set; }

        [Column]
        public string FileId { get; set; }

        [Column]
        public string FileCode2 { get; set; }
    }
}
