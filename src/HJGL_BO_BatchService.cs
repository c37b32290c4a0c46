/*
 * Manages HJGL_BO_Batch rows through the Funs.DB context. AddBatch inserts a batch with its
 * identifying and classification fields and its start date. Close status, ask dates, print flags
 * and report feedback are filled later by separate update methods, and each of them touches only
 * its own columns. Every write fetches the stored row by BatchId, assigns the chosen fields and
 * calls SubmitChanges; only UpdateBatchIsClosed skips a missing row, while the others expect it to
 * exist.
 */
using Model;
using System.Linq;

namespace BLL
{
    /// <summary>
    /// Every method is static and goes through Funs.DB; the class holds no state of its own.
    /// </summary>
    public class HJGL_BO_BatchService
    {
        /// <summary>
        /// 根据流程Id获取流程信息
        /// </summary>
        /// <param name="batchId"></param>
        /// <returns></returns>
        public static Model.HJGL_BO_Batch GetBatchById(string batchId)
        {
            // Returns null when no batch has this id.
            return Funs.DB.HJGL_BO_Batch.FirstOrDefault(e => e.BatchId == batchId);
        }

        /// <summary>
        /// 修改批信息是否关闭信息
        /// </summary>
        /// <param name="batch"></param>
        public static void UpdateBatchIsClosed(Model.HJGL_BO_Batch batch)
        {
            // Copies only BatchIsClosed and BatchCloseDate, so closing or reopening a batch leaves
            // its other columns as stored; a missing batch is skipped.
            Model.HJGL_BO_Batch newBatch = Funs.DB.HJGL_BO_Batch.FirstOrDefault(e => e.BatchId == batch.BatchId);
            if (newBatch != null)
            {
                newBatch.BatchIsClosed = batch.BatchIsClosed;
                newBatch.BatchCloseDate = batch.BatchCloseDate;
                Funs.DB.SubmitChanges();
            }
        }

        /// <summary>
        /// 添加批信息
        /// </summary>
        /// <param name="batch"></param>
        public static void AddBatch(Model.HJGL_BO_Batch batch)
        {
            Model.SGGLDB db = Funs.DB;
            // Columns not copied here, such as BatchIsClosed, AskCompleteDate or ReportFeedback,
            // start at the entity's defaults and are set later by the update methods below.
            Model.HJGL_BO_Batch newBatch = new Model.HJGL_BO_Batch();
            newBatch.BatchId = batch.BatchId;
            newBatch.BatchCode = batch.BatchCode;
            newBatch.BatchCondition = batch.BatchCondition;
            newBatch.ProjectId = batch.ProjectId;
            newBatch.InstallationId = batch.InstallationId;
            newBatch.NDTR_ID = batch.NDTR_ID;
            newBatch.JOTY_ID = batch.JOTY_ID;
            newBatch.ISC_ID = batch.ISC_ID;
            newBatch.STE_ID = batch.STE_ID;
            newBatch.ExecStandardId = batch.ExecStandardId;
            newBatch.IsSpecial = batch.IsSpecial;
            newBatch.WED_ID = batch.WED_ID;
            newBatch.ISO_ID = batch.ISO_ID;
            newBatch.SER_ID = batch.SER_ID;
            newBatch.TestPackage = batch.TestPackage;
            newBatch.BatchStartDate = batch.BatchStartDate; //开始时间
            db.HJGL_BO_Batch.InsertOnSubmit(newBatch);
            db.SubmitChanges();
        }


        /// <summary>
        /// 根据流程Id修改批信息
        /// </summary>
        /// <param name="batch"></param>
        public static void UpdateBatch(Model.HJGL_BO_Batch batch)
        {
            Model.SGGLDB db = Funs.DB;
            // Writes only the two ask dates and the two print flags; the batch must already exist,
            // since newBatch is used without a null check.
            Model.HJGL_BO_Batch newBatch = db.HJGL_BO_Batch.FirstOrDefault(e => e.BatchId == batch.BatchId);
            newBatch.AskCompleteDate = batch.AskCompleteDate;
            newBatch.SubmitAskDate = batch.SubmitAskDate;
            newBatch.IsPrint = batch.IsPrint;
            newBatch.IsPrintRTTestingResult = batch.IsPrintRTTestingResult; 
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改批探伤信息反馈状态
        /// </summary>
        /// <param name="batch"></param>
        public static void UpdateBatchReportFeedback(Model.HJGL_BO_Batch batch)
        {
            Model.SGGLDB db = Funs.DB;
            // Only ReportFeedback changes; as in UpdateBatch, the batch must already exist.
            Model.HJGL_BO_Batch newBatch = db.HJGL_BO_Batch.FirstOrDefault(e => e.BatchId == batch.BatchId);
            newBatch.ReportFeedback = batch.ReportFeedback;
            db.SubmitChanges();
        }

        /// <summary>
        /// 根据流程Id删除批信息
        /// </summary>
        /// <param name="batchId"></param>
        public static void DeleteBatch(string batchId)
        {
            Model.SGGLDB db = Funs.DB;
            // The batch must exist; this method does not touch the HJGL_BO_BatchDetail rows that
            // carry its BatchId.
            Model.HJGL_BO_Batch batch = db.HJGL_BO_Batch.FirstOrDefault(e => e.BatchId == batchId);
            db.HJGL_BO_Batch.DeleteOnSubmit(batch);
            db.SubmitChanges();
        }
    }
}
