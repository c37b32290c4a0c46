/*
 * Reads and writes HJGL_BO_BatchDetail rows, the per-joint entries of a batch, through the LINQ to
 * SQL context returned by Funs.DB. Lookups go by BatchDetailId, JOT_ID or BatchId, and two list
 * queries narrow a batch to fixed joints: one joins HJGL_PW_JointInfo and one reads the
 * HJGL_View_BatchDetail view. Updates and deletes first fetch the row, change or remove it only
 * when found, then call SubmitChanges, so a missing id leads to no change and no error. Inserts
 * build a fresh entity from the caller's fields and submit it at once.
 */
using Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace BLL
{
    /// <summary>
    /// 焊缝批量录入
    /// </summary>
    public class HJGL_BO_BatchDetailService
    {
        /// <summary>
        /// 根据流程Id获取流程信息
        /// </summary>
        /// <param name="batchDetailId"></param>
        /// <returns></returns>
        public static Model.HJGL_BO_BatchDetail GetBatchDetailById(string batchDetailId)
        {
            // Returns null when no row has this id.
            return Funs.DB.HJGL_BO_BatchDetail.FirstOrDefault(e => e.BatchDetailId == batchDetailId);
        }

        /// <summary>
        /// 根据JOT_ID获取流程信息
        /// </summary>
        /// <param name="jotId"></param>
        /// <returns></returns>
        public static Model.HJGL_BO_BatchDetail GetBatchDetailByJotId(string jotId)
        {
            // If several details share the JOT_ID, only one is returned and no ordering decides
            // which; null when none match.
            return Funs.DB.HJGL_BO_BatchDetail.FirstOrDefault(e => e.JOT_ID == jotId);
        }

        /// <summary>
        /// 根据批流水Id获取流程信息
        /// </summary>
        /// <param name="batchId"></param>
        /// <returns></returns>
        public static List<Model.HJGL_BO_BatchDetail> GetBatchDetailByBatchId(string batchId)
        {
            return Funs.DB.HJGL_BO_BatchDetail.Where(e => e.BatchId == batchId).ToList();
        }

        /// <summary>
        ///  根据批流水Id获取固定管口流程信息
        /// </summary>
        /// <param name="batchId"></param>
        /// <returns></returns>
        public static List<Model.HJGL_BO_BatchDetail> GetGBatchDetailByBatchId(string batchId)
        {
            // Inner join on JOT_ID: a detail with no matching joint row is dropped, and a JOT_ID
            // with several joint rows would repeat the detail. The filter keeps joints whose
            // number contains the letter G anywhere, e.g. "G3" or "12G" pass while "12" does not.
            var table = from x in Funs.DB.HJGL_BO_BatchDetail
                        join y in Funs.DB.HJGL_PW_JointInfo on x.JOT_ID equals y.JOT_ID
                        where y.JOT_JointNo.Contains("G") && x.BatchId == batchId
                        select x;
            // The query runs against the database only here, when ToList enumerates it.
            return table.ToList();
        }
      

        /// <summary>
        /// 根据批流水Id获取流程信息
        /// </summary>
        /// <param name="batchId"></param>
        /// <returns></returns>
        public static List<Model.HJGL_View_BatchDetail> GetViewBatchDetailByBatchId(string batchId)
        {
            // Returns view rows, not HJGL_BO_BatchDetail entities, so these results cannot be
            // passed to the update or delete methods of this class.
            return Funs.DB.HJGL_View_BatchDetail.Where(e => e.BatchId == batchId).ToList();
        }

        /// <summary>
         /// 根据批流水Id获取流程信息
         /// </summary>
         /// <param name="batchId"></param>
         /// <returns></returns>
        public static List<Model.HJGL_View_BatchDetail> GetViewBatchDetailByBatchIdAndJointAttribute(string batchId)
        {
            // Selects fixed joints by the joint attribute value "固定" in the view, unlike
            // GetGBatchDetailByBatchId, which tests for a G in the joint number; the two need not
            // return the same joints.
            return Funs.DB.HJGL_View_BatchDetail.Where(e => e.BatchId == batchId&&e.JOT_JointAttribute =="固定").ToList();
        }


        /// <summary>
        /// 根据JOT_ID修改流程信息
        /// </summary>
        /// <param name="batchDetail"></param>
        public static void UpdateBatchDetail(Model.HJGL_BO_BatchDetail batchDetail)
        {
            // Looks the row up by BatchDetailId, not by JOT_ID, and copies every other column from
            // the argument, so a caller must pass a fully filled entity or fields it left unset
            // overwrite the stored values.
            Model.HJGL_BO_BatchDetail newBatchDetail = Funs.DB.HJGL_BO_BatchDetail.FirstOrDefault(e => e.BatchDetailId == batchDetail.BatchDetailId);
            // When no row matches, nothing is written and no error is raised.
            if (newBatchDetail != null)
            {
                newBatchDetail.BatchId = batchDetail.BatchId;
                newBatchDetail.ISO_ID = batchDetail.ISO_ID;
                newBatchDetail.JOT_ID = batchDetail.JOT_ID;
                newBatchDetail.NDT = batchDetail.NDT;
                newBatchDetail.PointType = batchDetail.PointType;
                newBatchDetail.PointDate = batchDetail.PointDate;

                newBatchDetail.ConfirmDate = batchDetail.ConfirmDate;
                newBatchDetail.CheckAddress = batchDetail.CheckAddress;
                newBatchDetail.IsVI = batchDetail.IsVI;
                newBatchDetail.VICheckDate = batchDetail.VICheckDate;
                newBatchDetail.Checker = batchDetail.Checker;
                newBatchDetail.ReportFeedback = batchDetail.ReportFeedback;
                newBatchDetail.ToRepairId = batchDetail.ToRepairId;
                newBatchDetail.Remark = batchDetail.Remark;
                // All the assignments above are persisted together by this one SubmitChanges.
                Funs.DB.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据JOT_ID修改流程信息
        /// </summary>
        /// <param name="batchDetail"></param>
        public static void UpdatePartBatchDetail(Model.HJGL_BO_BatchDetail batchDetail)
        {
            // Changes only NDT, PointType and PointDate, leaving columns such as ConfirmDate or
            // ReportFeedback as stored; the row is found by BatchDetailId and a missing one is
            // ignored.
            Model.HJGL_BO_BatchDetail newBatchDetail = Funs.DB.HJGL_BO_BatchDetail.FirstOrDefault(e => e.BatchDetailId == batchDetail.BatchDetailId);
            if (newBatchDetail != null)
            {
                newBatchDetail.NDT = batchDetail.NDT;
                newBatchDetail.PointType = batchDetail.PointType;
                newBatchDetail.PointDate = batchDetail.PointDate;
                Funs.DB.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据JOT_ID删除流程信息
        /// </summary>
        /// <param name="jotId"></param>
        public static void DeleteBatchDetail(string jotId)
        {
            // Keeping Funs.DB in a local makes the lookup, DeleteOnSubmit and SubmitChanges use
            // one context object.
            Model.SGGLDB db = Funs.DB;
            // Only the first row with this JOT_ID is removed; other details sharing it remain.
            Model.HJGL_BO_BatchDetail batchDetail = db.HJGL_BO_BatchDetail.FirstOrDefault(e => e.JOT_ID == jotId);
            if (batchDetail != null)
            {
                db.HJGL_BO_BatchDetail.DeleteOnSubmit(batchDetail);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 添加批详细信息
        /// </summary>
        /// <param name="batchDetail"></param>
        public static void AddBatchDetail(Model.HJGL_BO_BatchDetail batchDetail)
        {
            // Inserts a new entity filled from the argument instead of the argument itself;
            // BatchDetailId is copied, not generated, so the caller must supply a unique key.
            Model.HJGL_BO_BatchDetail newBatchDetail = new Model.HJGL_BO_BatchDetail();
            newBatchDetail.BatchDetailId = batchDetail.BatchDetailId;
            newBatchDetail.BatchId = batchDetail.BatchId;
            newBatchDetail.ISO_ID = batchDetail.ISO_ID;
            newBatchDetail.JOT_ID = batchDetail.JOT_ID;
            newBatchDetail.NDT = batchDetail.NDT;
            newBatchDetail.PointType = batchDetail.PointType;
            newBatchDetail.PointDate = batchDetail.PointDate;
            newBatchDetail.ConfirmDate = batchDetail.ConfirmDate;
            newBatchDetail.CheckAddress = batchDetail.CheckAddress; 
            newBatchDetail.IsVI = batchDetail.IsVI;
            newBatchDetail.Checker = batchDetail.Checker;
            newBatchDetail.Remark = batchDetail.Remark;
            newBatchDetail.ToRepairId = batchDetail.ToRepairId;
            newBatchDetail.VICheckDate = batchDetail.VICheckDate;
            newBatchDetail.ReportFeedback = batchDetail.ReportFeedback;
            Funs.DB.HJGL_BO_BatchDetail.InsertOnSubmit(newBatchDetail);
            Funs.DB.SubmitChanges();
        }

        /// <summary>
        /// 根据JOT_ID删除
        /// </summary>
        /// <param name="batchDetailId"></param>
        public static void DeleteBatchDetailById(string batchDetailId)
        {
            Model.SGGLDB db = Funs.DB;
            // Deletes at most one row, matched by its BatchDetailId key; an unknown id is ignored.
            Model.HJGL_BO_BatchDetail batchDetail = db.HJGL_BO_BatchDetail.FirstOrDefault(e => e.BatchDetailId == batchDetailId);
            if (batchDetail != null)
            {
                db.HJGL_BO_BatchDetail.DeleteOnSubmit(batchDetail);
                db.SubmitChanges();
            }
        }
    }
}
