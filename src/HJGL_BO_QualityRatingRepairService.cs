/*
 * Stores quality ratings for repair items in HJGL_BO_QualityRatingRepair, each row holding defect
 * fields, measurements, sign-off data and a pass result. Rows are addressed either by their own
 * QualityRatingRepairId or by the CH_RepairItemId of the repair item they belong to, and one
 * repair item can own several rows. The list getter and the delete by repair item handle all of
 * them, while GetQualityRatingRepairByRepairItemId returns just one. Add and update copy the same
 * set of columns from a caller-built entity, and each write ends with SubmitChanges.
 */
using System.Linq;
using System.Collections.Generic;
using Model;

namespace BLL
{
    /// <summary>
    /// 返修单质量评级
    /// </summary>
    public static class HJGL_BO_QualityRatingRepairService
    {
        /// <summary>
        /// 根据质量评级Id获取信息
        /// </summary>
        /// <param name="qualityRatingId"></param>
        /// <returns></returns>
        public static Model.HJGL_BO_QualityRatingRepair GetQualityRatingRepairById(string qualityRatingId)
        {
            // Matches the row's own key; returns null when absent.
            return Funs.DB.HJGL_BO_QualityRatingRepair.FirstOrDefault(e => e.QualityRatingRepairId == qualityRatingId);
        }

        /// <summary>
        /// 根据返修明细Id获取信息
        /// </summary>
        /// <param name="repairItemId"></param>
        /// <returns></returns>
        public static Model.HJGL_BO_QualityRatingRepair GetQualityRatingRepairByRepairItemId(string repairItemId)
        {
            // A repair item can have several ratings; this returns only one of them with no
            // defined order, and null when there are none. GetQualityRatingRepairByTrustDetailId
            // returns them all.
            return Funs.DB.HJGL_BO_QualityRatingRepair.FirstOrDefault(e => e.CH_RepairItemId == repairItemId);
        }

        /// <summary>
        /// 添加质量评级
        /// </summary>
        /// <param name="qualityRating"></param>
        public static void AddQualityRatingRepair(Model.HJGL_BO_QualityRatingRepair qualityRating)
        {
            // Builds a new entity from the argument's fields; QualityRatingRepairId is copied, not
            // generated, so the caller supplies a unique key. The column list must stay in step
            // with UpadteQualityRatingRepair so that an added field is written on both paths.
            Model.HJGL_BO_QualityRatingRepair newQualityRatingRepair = new Model.HJGL_BO_QualityRatingRepair();
            newQualityRatingRepair.QualityRatingRepairId = qualityRating.QualityRatingRepairId;
            newQualityRatingRepair.CH_RepairItemId = qualityRating.CH_RepairItemId;
            newQualityRatingRepair.ISO_ID = qualityRating.ISO_ID;
            newQualityRatingRepair.Remake = qualityRating.Remake;
            newQualityRatingRepair.RemakeResult = qualityRating.RemakeResult;
            newQualityRatingRepair.JOT_ID = qualityRating.JOT_ID;
            newQualityRatingRepair.FilmNum = qualityRating.FilmNum;
            newQualityRatingRepair.RepairTag = qualityRating.RepairTag;
            newQualityRatingRepair.Cack = qualityRating.Cack;
            newQualityRatingRepair.NotFusion = qualityRating.NotFusion;
            newQualityRatingRepair.NotPenetration = qualityRating.NotPenetration;
            newQualityRatingRepair.StripDefects = qualityRating.StripDefects;
            newQualityRatingRepair.CircularDefects = qualityRating.CircularDefects;
            newQualityRatingRepair.DeepHoleDefects = qualityRating.DeepHoleDefects;
            newQualityRatingRepair.RootsConcave = qualityRating.RootsConcave;
            newQualityRatingRepair.RootsBiteEdge = qualityRating.RootsBiteEdge;
            newQualityRatingRepair.PseudoDefects = qualityRating.PseudoDefects;
            newQualityRatingRepair.DefectLength = qualityRating.DefectLength;
            newQualityRatingRepair.DefectResult = qualityRating.DefectResult;
            newQualityRatingRepair.SignMan = qualityRating.SignMan;
            newQualityRatingRepair.SignDate = qualityRating.SignDate;
            newQualityRatingRepair.Remark = qualityRating.Remark;
            newQualityRatingRepair.DetectLength = qualityRating.DetectLength;
            newQualityRatingRepair.PeakAmplitude = qualityRating.PeakAmplitude;
            newQualityRatingRepair.DefectLocation = qualityRating.DefectLocation;
            newQualityRatingRepair.DepthDefect = qualityRating.DepthDefect;
            newQualityRatingRepair.IndicatingLength = qualityRating.IndicatingLength;
            newQualityRatingRepair.DefectHeight = qualityRating.DefectHeight;
            newQualityRatingRepair.DefectsHighSide = qualityRating.DefectsHighSide;
            newQualityRatingRepair.DefectSize = qualityRating.DefectSize;
            newQualityRatingRepair.DefectNature = qualityRating.DefectNature;
            newQualityRatingRepair.IsPass = qualityRating.IsPass;
            newQualityRatingRepair.DefectRation = qualityRating.DefectRation;
            // Insert and submit happen in one call, so each rating is saved as soon as it is
            // added.
            Funs.DB.HJGL_BO_QualityRatingRepair.InsertOnSubmit(newQualityRatingRepair);
            Funs.DB.SubmitChanges();
        }

        /// <summary>
        /// 修改质量评级
        /// </summary>
        /// <param name="qualityRating"></param>
        public static void UpadteQualityRatingRepair(Model.HJGL_BO_QualityRatingRepair qualityRating)
        {
            Model.SGGLDB db = Funs.DB;
            // Found by QualityRatingRepairId. Every other column, including CH_RepairItemId and
            // JOT_ID, is replaced from the argument, so a partly filled argument overwrites stored
            // values with whatever it holds. A missing row is skipped without error.
            Model.HJGL_BO_QualityRatingRepair newQualityRatingRepair = db.HJGL_BO_QualityRatingRepair.FirstOrDefault(e => e.QualityRatingRepairId == qualityRating.QualityRatingRepairId);
            if (newQualityRatingRepair != null)
            {
                newQualityRatingRepair.CH_RepairItemId = qualityRating.CH_RepairItemId;
                newQualityRatingRepair.ISO_ID = qualityRating.ISO_ID;
                newQualityRatingRepair.Remake = qualityRating.Remake;
                newQualityRatingRepair.RemakeResult = qualityRating.RemakeResult;
                newQualityRatingRepair.JOT_ID = qualityRating.JOT_ID;
                newQualityRatingRepair.FilmNum = qualityRating.FilmNum;
                newQualityRatingRepair.RepairTag = qualityRating.RepairTag;
                newQualityRatingRepair.Cack = qualityRating.Cack;
                newQualityRatingRepair.NotFusion = qualityRating.NotFusion;
                newQualityRatingRepair.NotPenetration = qualityRating.NotPenetration;
                newQualityRatingRepair.StripDefects = qualityRating.StripDefects;
                newQualityRatingRepair.CircularDefects = qualityRating.CircularDefects;
                newQualityRatingRepair.DeepHoleDefects = qualityRating.DeepHoleDefects;
                newQualityRatingRepair.RootsConcave = qualityRating.RootsConcave;
                newQualityRatingRepair.RootsBiteEdge = qualityRating.RootsBiteEdge;
                newQualityRatingRepair.PseudoDefects = qualityRating.PseudoDefects;
                newQualityRatingRepair.DefectLength = qualityRating.DefectLength;
                newQualityRatingRepair.DefectResult = qualityRating.DefectResult;
                newQualityRatingRepair.SignMan = qualityRating.SignMan;
                newQualityRatingRepair.SignDate = qualityRating.SignDate;
                newQualityRatingRepair.Remark = qualityRating.Remark;
                newQualityRatingRepair.DetectLength = qualityRating.DetectLength;
                newQualityRatingRepair.PeakAmplitude = qualityRating.PeakAmplitude;
                newQualityRatingRepair.DefectLocation = qualityRating.DefectLocation;
                newQualityRatingRepair.DepthDefect = qualityRating.DepthDefect;
                newQualityRatingRepair.IndicatingLength = qualityRating.IndicatingLength;
                newQualityRatingRepair.DefectHeight = qualityRating.DefectHeight;
                newQualityRatingRepair.DefectsHighSide = qualityRating.DefectsHighSide;
                newQualityRatingRepair.DefectSize = qualityRating.DefectSize;
                newQualityRatingRepair.DefectNature = qualityRating.DefectNature;
                newQualityRatingRepair.DefectRation = qualityRating.DefectRation;
                newQualityRatingRepair.IsPass = qualityRating.IsPass;
                // One submit persists all replaced columns together.
                db.SubmitChanges();
            }
        }        

        /// <summary>
        /// 根据返修明细Id 删除码头对应返修报告信息
        /// </summary>
        /// <param name="cH_RepairItemId"></param>
        public static void DeleteQualityRatingRepairByTrustDetailId(string cH_RepairItemId)
        {
            // Collects every rating of the repair item. ToList returns an empty list, never null,
            // when there are none, so in that case the delete below queues nothing and
            // SubmitChanges has no rows to change.
            var oldQuality = Funs.DB.HJGL_BO_QualityRatingRepair.Where(x => x.CH_RepairItemId == cH_RepairItemId).ToList();
            if (oldQuality != null)
            {
                // DeleteAllOnSubmit queues all collected rows, so one SubmitChanges removes the
                // whole set at once.
                Funs.DB.HJGL_BO_QualityRatingRepair.DeleteAllOnSubmit(oldQuality);
                Funs.DB.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据返修质量评级Id 删除码头对应返修报告信息
        /// </summary>
        /// <param name="qualityRatingRepairId"></param>
        public static void DeleteQualityRatingRepairByQualityRatingRepairId(string qualityRatingRepairId)
        {
            // At most one row matches the key; an unknown id deletes nothing and raises no error.
            var oldQuality = Funs.DB.HJGL_BO_QualityRatingRepair.Where(x => x.QualityRatingRepairId == qualityRatingRepairId).FirstOrDefault();
            if (oldQuality != null)
            {
                Funs.DB.HJGL_BO_QualityRatingRepair.DeleteOnSubmit(oldQuality);
                Funs.DB.SubmitChanges();
            }
        }

        /// <summary>
        ///  根据检测单Id获取质量评级
        /// </summary>
        /// <param name="cH_RepairItemId"></param>
        /// <returns></returns>
        public static List<Model.HJGL_BO_QualityRatingRepair> GetQualityRatingRepairByTrustDetailId(string cH_RepairItemId)
        {
            // Returns every rating of the repair item, or an empty list when there are none;
            // DeleteQualityRatingRepairByTrustDetailId removes exactly this set.
            return Funs.DB.HJGL_BO_QualityRatingRepair.Where(x => x.CH_RepairItemId == cH_RepairItemId).ToList();
        }
    }
}
