/*
 * Maps dbo.HJGL_BO_WeldReportMain with LINQ to SQL, a report header keyed by DReportID with
 * project, installation, BSU_ID, weld date, daily report number and tabler. Since JOT_WeldDate is
 * non-nullable, a NULL in that column makes loading the row fail, and a new instance holds
 * DateTime.MinValue until set.
 */
using System;
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_BO_WeldReportMain")]
    public class HJGL_BO_WeldReportMain
    {
        [Column(IsPrimaryKey = true)]
        public string DReportID { get; set; }

        [Column]
        public string ProjectId { get; set; }

        [Column]
        public string InstallationId { get; set; }

        [Column]
        public string BSU_ID { get; set; }

        // Not nullable: HJGL_PW_JointInfoService.GetReportDateByDReportID returns it as a DateTime.
        [Column]
        public DateTime JOT_WeldDate { get; set; }

        [Column]
        public string JOT_DailyReportNo { get; set; }

        [Column]
        public string CHT_Tabler { get; set; }

        [Column]
        public DateTime? CHT_TableDate { get; set; }

        [Column]
        public string JOT_Remark { get; set; }
    }
}
