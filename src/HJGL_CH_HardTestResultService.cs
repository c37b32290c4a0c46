/*
 * Static data-access helpers for hardness test result rows, each working through the LINQ to SQL
 * context obtained from Funs.DB. Lookups return the first row that matches a result id, or a
 * report id and joint id together. Add and update copy fields from a caller-built entity and
 * commit at once. Deleting by report also writes a null result back to each affected joint, but
 * removes only rows that hold no result data.
 */
using System.Linq;
using System.Data.SqlClient;
using Model;

namespace BLL
{
    /// <summary>
    /// 硬度测试结果管理
    /// </summary>
    public class HJGL_CH_HardTestResultService
    {
        /// <summary>
        /// 根据硬度测试结果Id获取硬度测试结果信息
        /// </summary>
        /// <param name="HardTestResultId">硬度测试结果Id</param>
        public static Model.HJGL_CH_HardTestResult GetHardTestResultByID(string HardTestResultId)
        {
            Model.SGGLDB db = Funs.DB;
            // FirstOrDefault gives null when no row has this id, so callers must check the result
            // before use.
            return db.HJGL_CH_HardTestResult.FirstOrDefault(e => e.HardTestResultId == HardTestResultId);
        }

        /// <summary>
        /// 根据硬度测试报告Id和焊口Id获取硬度测试结果信息
        /// </summary>
        public static Model.HJGL_CH_HardTestResult GetHardTestResultByHardTestReportIdAndJotID(string hardTestReportId, string jot_id)
        {
            Model.SGGLDB db = Funs.DB;
            // Both the report id and the joint id must match, so the same joint under another
            // report is not returned.
            return db.HJGL_CH_HardTestResult.FirstOrDefault(e => e.HardTestReportId == hardTestReportId && e.JOT_ID == jot_id);
        }

        /// <summary>
        /// 添加硬度测试结果信息
        /// </summary>
        /// <param name="hotProess">硬度测试结果实体</param>
        public static void AddHardTestResult(Model.HJGL_CH_HardTestResult hotProess)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_CH_HardTestResult newHardTestResult = new Model.HJGL_CH_HardTestResult();

            // The key is always newly generated, so any HardTestResultId already set on the
            // argument is ignored.
            newHardTestResult.HardTestResultId = SQLHelper.GetNewID(typeof(Model.HJGL_CH_HardTestResult));
            newHardTestResult.HardTestReportId = hotProess.HardTestReportId;
            newHardTestResult.JOT_ID = hotProess.JOT_ID;
            newHardTestResult.IsOK = hotProess.IsOK;
            newHardTestResult.ResultDate = hotProess.ResultDate;
            newHardTestResult.CannotCheck = hotProess.CannotCheck;
            newHardTestResult.Remark = hotProess.Remark;
            db.HJGL_CH_HardTestResult.InsertOnSubmit(newHardTestResult);
            // The insert is committed here, so the row exists as soon as the method returns.
            db.SubmitChanges();

        }
        /// <summary>
        /// 修改硬度测试结果信息
        /// </summary>
        /// <param name="hotProess">硬度测试结果实体</param>
        public static void UpdateHardTestResult(Model.HJGL_CH_HardTestResult hotProess)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_CH_HardTestResult newHardTestResult = db.HJGL_CH_HardTestResult.FirstOrDefault(e => e.HardTestResultId == hotProess.HardTestResultId);
            // An unknown id makes the update do nothing and raise no error.
            if (newHardTestResult != null)
            {
                // HardTestReportId is not copied, so an update never moves a result to a different
                // report.
                newHardTestResult.JOT_ID = hotProess.JOT_ID;
                newHardTestResult.IsOK = hotProess.IsOK;
                newHardTestResult.ResultDate = hotProess.ResultDate;
                newHardTestResult.CannotCheck = hotProess.CannotCheck;
                
                newHardTestResult.Remark = hotProess.Remark;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据硬度测试结果Id删除一个硬度测试结果信息
        /// </summary>
        /// <param name="hotProessResultId">硬度测试结果Id</param>
        public static void DeleteHardTestResultByHardTestResultID(string hotProessResultId)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_CH_HardTestResult hardTestResult = db.HJGL_CH_HardTestResult.FirstOrDefault(e => e.HardTestResultId == hotProessResultId);
            if (hardTestResult != null)
            {
                db.HJGL_CH_HardTestResult.DeleteOnSubmit(hardTestResult);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据硬度测试报告Id删除硬度测试报告检测项目
        /// </summary>
        public static void DeleteHardTestResultsyHardTestReportId(string HardTestReportId)
        {
            Model.SGGLDB db = Funs.DB;
            var q = from x in db.HJGL_CH_HardTestResult where x.HardTestReportId == HardTestReportId select x;
            if (q != null)
            {
                foreach (var item in q)
                {
                    // This write-back runs for every row under the report, including rows that are
                    // kept because they hold data.
                    HJGL_PW_JointInfoService.WriteBackHardTestResultOKAndDate(item.JOT_ID, null);
                    // A row is deleted only when IsOK, CannotCheck and ResultDate are null and
                    // Remark is null or empty. For example, a row with only a remark set stays in
                    // the table.
                    if (item.IsOK == null && item.CannotCheck == null && string.IsNullOrEmpty(item.Remark) && item.ResultDate == null)
                    {
                        db.HJGL_CH_HardTestResult.DeleteOnSubmit(item);
                        // Each matching row is committed on its own as the loop reaches it, not in
                        // one batch.
                        db.SubmitChanges();
                    }
                }
            }
        }
    }
}
