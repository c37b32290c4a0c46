/*
 * Finds, updates and deletes weld inspection request items in the HJGL_CH_TrustItem table of
 * Funs.DB. Unlike the package service, every method here tolerates a missing row: lookups return
 * null, and updates or deletes by id do nothing.
 */
namespace BLL
{
    using Model;
    using System.Linq;
    using System.Web;

    public class HJGL_CH_TrustItemService
    {
        /// <summary>
        /// Returns null when no item has this id.
        /// </summary>
        public static Model.HJGL_CH_TrustItem GetTrustItemByID(string trustItemId)
        {
            Model.SGGLDB db = Funs.DB;
            return db.HJGL_CH_TrustItem.FirstOrDefault(e => e.CH_TrustItemID == trustItemId);
        }

        public static void UpdateTrustItem(Model.HJGL_CH_TrustItem trustItem)
        {
            Model.SGGLDB db = Funs.DB;
            // Only the shooting, feedback, print and unable-to-check fields are copied, so keys
            // such as BatchDetailId stay as stored; a null in the caller's object clears the
            // stored value.
            Model.HJGL_CH_TrustItem uTrustItem = db.HJGL_CH_TrustItem.FirstOrDefault(e => e.CH_TrustItemID == trustItem.CH_TrustItemID);
            if (uTrustItem != null)
            {
                uTrustItem.ShootMan = trustItem.ShootMan;
                uTrustItem.ShootDate = trustItem.ShootDate;
                uTrustItem.EquipmentId = trustItem.EquipmentId;
                uTrustItem.States = trustItem.States;
                uTrustItem.FeedbackMan = trustItem.FeedbackMan;
                uTrustItem.FeedbackDate = trustItem.FeedbackDate;
                uTrustItem.ReportNoticeDate = trustItem.ReportNoticeDate;
                uTrustItem.Record_Printer = trustItem.Record_Printer;
                uTrustItem.Record_PrintDate = trustItem.Record_PrintDate;
                uTrustItem.UnableCheck = trustItem.UnableCheck;
                uTrustItem.UnableCheckReason = trustItem.UnableCheckReason;
                db.SubmitChanges();
            }
        }

        public static void DeleteTrustItemByBatchDetailId(string batchDetailId)
        {
            Model.SGGLDB db = Funs.DB;
            // Removes every item whose BatchDetailId matches in one submit; when none match, the
            // query is empty and nothing is deleted.
            var trustItem = from x in db.HJGL_CH_TrustItem
                            where x.BatchDetailId == batchDetailId
                            select x;
            if (trustItem != null)
            {
                db.HJGL_CH_TrustItem.DeleteAllOnSubmit(trustItem);
                db.SubmitChanges();

            }
        }

        public static void DeleteTrustItemById(string trustItemID)
        {
            Model.SGGLDB db = Funs.DB;
            // An unknown id leaves the table unchanged without an error.
            Model.HJGL_CH_TrustItem trustItem = db.HJGL_CH_TrustItem.FirstOrDefault(e => e.CH_TrustItemID == trustItemID);
            if (trustItem != null)
            {
                db.HJGL_CH_TrustItem.DeleteOnSubmit(trustItem);
                db.SubmitChanges();

            }
        }
    }
}
