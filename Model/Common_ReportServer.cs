/*
 * Maps dbo.Common_ReportServer with LINQ to SQL, holding only a key and a ProjectId.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.Common_ReportServer")]
    public class Common_ReportServer
    {
        [Column(IsPrimaryKey = true)]
        public string ReportServerId { get; set; }

        [Column]
        public string ProjectId { get; set; }
    }
}
