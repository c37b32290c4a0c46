/*
 * Reads and inserts repair notices in HJGL_BO_RepairNotice through the context from Funs.DB,
 * looked up either by their key or by trust item, ISO_ID, JOT_ID and defect nature together.
 */
using System.Linq;

namespace BLL
{
    /// <summary>
    /// 返修通知单
    /// </summary>
   public static class HJGL_BO_RepairNoticeService
   {
       /// <summary>
       /// 根据主键获取返修通知单
       /// </summary>
       /// <param name="repairNoticeId">返修通知单</param>
       /// <returns>返修通知单</returns>
       public static Model.HJGL_BO_RepairNotice GetRepairNoticeById(string repairNoticeId)
       {
           // Returns null when no notice has this key.
           return Funs.DB.HJGL_BO_RepairNotice.FirstOrDefault(e => e.RepairNoticeId == repairNoticeId);
       }

       /// <summary>
       /// 增加返修通知单
       /// </summary>
       /// <param name="repairNotice">返修通知单</param>
       public static void AddRepairNotice(Model.HJGL_BO_RepairNotice repairNotice)
       {
           Model.SGGLDB db = Funs.DB;
           // A new entity receives the copied fields, so the caller's object stays unattached;
           // RepairNoticeId comes from the caller and must be set before the call.
           Model.HJGL_BO_RepairNotice newRepairNotice = new Model.HJGL_BO_RepairNotice();
           newRepairNotice.RepairNoticeId = repairNotice.RepairNoticeId;
           newRepairNotice.CH_TrustItemID = repairNotice.CH_TrustItemID;
           newRepairNotice.ISO_ID = repairNotice.ISO_ID;
           newRepairNotice.JOT_ID = repairNotice.JOT_ID;
           newRepairNotice.FilmNum = repairNotice.FilmNum;
           newRepairNotice.RepairTag = repairNotice.RepairTag;
           newRepairNotice.States = repairNotice.States;
           newRepairNotice.FeedbackMan = repairNotice.FeedbackMan;
           newRepairNotice.FeedbackDate = repairNotice.FeedbackDate;
           newRepairNotice.DefectNature = repairNotice.DefectNature;
           // Fields not copied above keep the new entity's defaults.
           db.HJGL_BO_RepairNotice.InsertOnSubmit(newRepairNotice);
           db.SubmitChanges();
       }

       /// <summary>
       /// 获取片子检测计划中检测单下的片子积累表下对应的返修单信息
       /// </summary>
       /// <param name="trustItemID">检测单ID</param>
       /// <param name="iso_id">焊口ID</param>
       /// <param name="jot_id">焊缝ID</param>
       /// <param name="defectNature">缺陷性质</param>
       /// <returns></returns>
       public static Model.HJGL_BO_RepairNotice GetRepairNotice( string trustItemID,string iso_id, string jot_id, string defectNature)
       {
           // All four values must match; with no ordering, which of several matching notices comes
           // back is not fixed here, and null is returned when none match.
           return Funs.DB.HJGL_BO_RepairNotice.FirstOrDefault(e => e.CH_TrustItemID == trustItemID && e.ISO_ID == iso_id && e.JOT_ID == jot_id &&  e.DefectNature == defectNature);
       }
   }
}
