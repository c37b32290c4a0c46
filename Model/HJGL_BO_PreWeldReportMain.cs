/*
 * Maps dbo.HJGL_BO_PreWeldReportMain with LINQ to SQL, linking a project and a JOT_ID to a
 * JOT_CellWelderID, with an audit person and a nullable audit date.
 */
using System;
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_BO_PreWeldReportMain")]
    public class HJGL_BO_PreWeldReportMain
    {
        [Column(IsPrimaryKey = true)]
        public string PreWeldReportId { get; set; }

        [Column]
        public string ProjectId { get; set; }

        [Column]
        public string JOT_ID { get; set; }

        [Column]
        public string JOT_CellWelderID { get; set; }

        [Column]
        public string AuditMan { get; set; }

        [Column]
        public DateTime? AuditDate { get; set; }
    }
}
