/*
 * Reads pre-weld report headers and records their audit. GetPreWeldReportMainByIsoId lists a
 * project's reports for one drawing whose AuditDate is still null. UpdatePreWeldReport writes
 * AuditDate and AuditMan onto a stored report, so once a non-null date is saved that report drops
 * out of the list.
 */
namespace BLL
{
    using System.Data.SqlClient;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using Model;
    using System.Data.OleDb;
    
    public static class HJGL_BO_PreWeldReportMainService
    {
        /// <summary>
        /// 根据施工记录主键查询记录
        /// </summary>
        /// <param name="preWeldReportId">施工记录主键</param>
        /// <returns>施工记录</returns>
        public static Model.HJGL_BO_PreWeldReportMain GetPreWeldReportMainById(string preWeldReportId) //HJGL_BO_PreWeldReportMain   PreWeldReportId
        {
            return Funs.DB.HJGL_BO_PreWeldReportMain.FirstOrDefault(e => e.PreWeldReportId == preWeldReportId);

        }
        /// <summary>
        /// 根据施工记录主键编辑
        /// </summary>
        /// <param name="preWeldReportId">施工记录</param>
        public static void UpdatePreWeldReport(Model.HJGL_BO_PreWeldReportMain preWeldReportId)
        {
            Model.SGGLDB db = Funs.DB;
            // The lookup and SubmitChanges use the same local context, which is the one tracking
            // the loaded entity. If no report has the id, nothing is written and no error is
            // raised.
            Model.HJGL_BO_PreWeldReportMain preWeldReport = db.HJGL_BO_PreWeldReportMain.FirstOrDefault(e => e.PreWeldReportId == preWeldReportId.PreWeldReportId);
            if (preWeldReport != null)
            {
                // Only the two audit fields are copied from the argument. Saving a null AuditDate
                // returns the report to the unaudited list.
                preWeldReport.AuditDate = preWeldReportId.AuditDate;
                preWeldReport.AuditMan = preWeldReportId.AuditMan;
                db.SubmitChanges();
            }
        }
        /// <summary>
        /// 根据ISO查询记录
        /// </summary>
        /// <param name="projectId">项目Id</param>
        /// <param name="isoId">ISO号</param>
        /// <returns>施工记录</returns>
        public static List<Model.HJGL_BO_PreWeldReportMain> GetPreWeldReportMainByIsoId(string projectId, string isoId)
        {
            Model.SGGLDB db = Funs.DB;
            // The inner join keeps only reports whose JOT_ID has a joint row. The drawing is
            // filtered through the joint's ISO_ID, and results are sorted by welder and then by
            // joint number.
            return ((from x in db.HJGL_BO_PreWeldReportMain
                      join y in db.HJGL_PW_JointInfo
                      on x.JOT_ID equals y.JOT_ID
                      where x.ProjectId == projectId && y.ISO_ID == isoId && x.AuditDate == null
                      orderby x.JOT_CellWelderID, y.JOT_JointNo
                      select x).ToList());

        }
    }
}
