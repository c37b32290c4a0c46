/*
 * Stores and retrieves film rating records in the HJGL_BO_QualityRating table through the LINQ to
 * SQL style context returned by Funs.DB. Lookups go either by the record key or by CH_TrustItemID,
 * which groups several ratings under one trust item. Each write method reads the context once into
 * a local and runs its query, change and SubmitChanges on that same object, so the entity it edits
 * or removes is tracked by the context that saves it. A missing record is never an error: update
 * and delete simply do nothing when the key is not found.
 */
using System.Collections.Generic;
using System.Linq;

namespace BLL
{
    /// <summary>
    /// 片子评定数据记录
    /// </summary>
   public static class HJGL_BO_QualityRatingService
   {
       /// <summary>
       /// 根据主键获取片子评定数据记录
       /// </summary>
       /// <param name="qualityRatingId">主键</param>
       /// <returns>片子评定数据记录</returns>
       public static Model.HJGL_BO_QualityRating GetQualityRatingById(string qualityRatingId)
       {
           // Returns null when no row has this key, so callers must check before reading fields.
           return Funs.DB.HJGL_BO_QualityRating.FirstOrDefault(e => e.QualityRatingId == qualityRatingId);
       }

       /// <summary>
       /// 增加片子评定数据记录
       /// </summary>
       /// <param name="qualityRating">片子评定数据记录</param>
       public static void AddQualityRating(Model.HJGL_BO_QualityRating qualityRating)
       {
           // Holding the context in db makes InsertOnSubmit and SubmitChanges act on one object,
           // and a queued entity is saved only when that same context submits.
           Model.SGGLDB db = Funs.DB;
           // A fresh entity is filled and inserted instead of the argument, so the caller's object
           // is never attached and later edits to it are not saved. The key comes from the caller
           // and is not generated here, so it must be set and unique before the call.
           Model.HJGL_BO_QualityRating newQualityRating = new Model.HJGL_BO_QualityRating();
           newQualityRating.QualityRatingId = qualityRating.QualityRatingId;
           newQualityRating.CH_TrustItemID = qualityRating.CH_TrustItemID;
           newQualityRating.ISO_ID = qualityRating.ISO_ID;
           newQualityRating.Remake = qualityRating.Remake;
           newQualityRating.RemakeResult = qualityRating.RemakeResult;
           newQualityRating.JOT_ID = qualityRating.JOT_ID;
           newQualityRating.FilmNum = qualityRating.FilmNum;
           newQualityRating.RepairTag = qualityRating.RepairTag;
           newQualityRating.RMaterial = qualityRating.RMaterial;
           newQualityRating.Cack = qualityRating.Cack;
           newQualityRating.NotFusion = qualityRating.NotFusion;
           newQualityRating.NotPenetration = qualityRating.NotPenetration;
           newQualityRating.StripDefects = qualityRating.StripDefects;
           newQualityRating.CircularDefects = qualityRating.CircularDefects;
           newQualityRating.DeepHoleDefects = qualityRating.DeepHoleDefects;
           newQualityRating.RootsConcave = qualityRating.RootsConcave;
           newQualityRating.RootsBiteEdge = qualityRating.RootsBiteEdge;
           newQualityRating.PseudoDefects = qualityRating.PseudoDefects;
           newQualityRating.DefectLength = qualityRating.DefectLength;
           newQualityRating.DefectResult = qualityRating.DefectResult;
           newQualityRating.SignMan = qualityRating.SignMan;
           newQualityRating.SignDate = qualityRating.SignDate;
           newQualityRating.Remark = qualityRating.Remark;
           newQualityRating.DetectLength = qualityRating.DetectLength;
           newQualityRating.PeakAmplitude = qualityRating.PeakAmplitude;
           newQualityRating.DefectLocation = qualityRating.DefectLocation;
           newQualityRating.DepthDefect = qualityRating.DepthDefect;
           newQualityRating.IndicatingLength = qualityRating.IndicatingLength;
           newQualityRating.DefectHeight = qualityRating.DefectHeight;
           newQualityRating.DefectsHighSide = qualityRating.DefectsHighSide;
           newQualityRating.DefectSize = qualityRating.DefectSize;
           newQualityRating.DefectNature = qualityRating.DefectNature;
           newQualityRating.DefectRation = qualityRating.DefectRation;
           newQualityRating.IsPass = qualityRating.IsPass;
           // Every listed field is copied as given, nulls included; a field not listed keeps the
           // default of a new entity.
           db.HJGL_BO_QualityRating.InsertOnSubmit(newQualityRating);
           db.SubmitChanges();
       }
       /// <summary>
       /// 修改片子评定数据记录
       /// </summary>
       /// <param name="qualityRating">片子评定数据记录</param>
       public static void UpadteQualityRating(Model.HJGL_BO_QualityRating qualityRating)
       {
           Model.SGGLDB db = Funs.DB;
           // The stored row is found by the argument's key and edited in place so the context
           // tracks the change; QualityRatingId itself is never reassigned.
           Model.HJGL_BO_QualityRating newQualityRating = db.HJGL_BO_QualityRating.FirstOrDefault(e => e.QualityRatingId == qualityRating.QualityRatingId);
           // An unknown key makes the whole call a silent no-op: nothing is inserted and no error
           // is raised.
           if (newQualityRating != null)
           {
               // Each field is overwritten with the argument's value, nulls included, so a caller
               // who wants to keep a stored value must pass it back; this is the same field set
               // Add copies, minus the key.
               newQualityRating.CH_TrustItemID = qualityRating.CH_TrustItemID;
               newQualityRating.ISO_ID = qualityRating.ISO_ID;
               newQualityRating.RMaterial = qualityRating.RMaterial;
               newQualityRating.Remake = qualityRating.Remake ;
               newQualityRating.RemakeResult = qualityRating.RemakeResult;
               newQualityRating.JOT_ID = qualityRating.JOT_ID;
               newQualityRating.FilmNum = qualityRating.FilmNum;
               newQualityRating.RepairTag = qualityRating.RepairTag;
               newQualityRating.Cack = qualityRating.Cack;
               newQualityRating.NotFusion = qualityRating.NotFusion;
               newQualityRating.NotPenetration = qualityRating.NotPenetration;
               newQualityRating.StripDefects = qualityRating.StripDefects;
               newQualityRating.CircularDefects = qualityRating.CircularDefects;
               newQualityRating.DeepHoleDefects = qualityRating.DeepHoleDefects;
               newQualityRating.RootsConcave = qualityRating.RootsConcave;
               newQualityRating.RootsBiteEdge = qualityRating.RootsBiteEdge;
               newQualityRating.PseudoDefects = qualityRating.PseudoDefects;
               newQualityRating.DefectLength = qualityRating.DefectLength;
               newQualityRating.DefectResult = qualityRating.DefectResult;
               newQualityRating.SignMan = qualityRating.SignMan;
               newQualityRating.SignDate = qualityRating.SignDate;
               newQualityRating.Remark = qualityRating.Remark;
               newQualityRating.DetectLength = qualityRating.DetectLength;
               newQualityRating.PeakAmplitude = qualityRating.PeakAmplitude;
               newQualityRating.DefectLocation = qualityRating.DefectLocation;
               newQualityRating.DepthDefect = qualityRating.DepthDefect;
               newQualityRating.IndicatingLength = qualityRating.IndicatingLength;
               newQualityRating.DefectHeight = qualityRating.DefectHeight;
               newQualityRating.DefectsHighSide = qualityRating.DefectsHighSide;
               newQualityRating.DefectSize = qualityRating.DefectSize;
               newQualityRating.DefectNature = qualityRating.DefectNature;
               newQualityRating.DefectRation = qualityRating.DefectRation;
               newQualityRating.IsPass = qualityRating.IsPass;
               db.SubmitChanges();
           }
       }
       /// <summary>
       /// 删除片子评定数据记录
       /// </summary>
       /// <param name="qualityRatingId">片子评定数据记录</param>
       public static void DeleteQualityRating(string qualityRatingId)
       {
           Model.SGGLDB db = Funs.DB;
           // Queried on this same context because DeleteOnSubmit only accepts an entity that the
           // context is tracking.
           Model.HJGL_BO_QualityRating newQualityRating = db.HJGL_BO_QualityRating.FirstOrDefault(e => e.QualityRatingId == qualityRatingId);

           if (newQualityRating != null)
           {
               db.HJGL_BO_QualityRating.DeleteOnSubmit(newQualityRating);
               db.SubmitChanges();
           }

       }
       /// <summary>
       /// 根据检测单Id删除片子评定单信息
       /// </summary>
       /// <param name="trustItemID"></param>
       public static void DeleteQualityRatingByTrustDetailId(string trustItemID)
       {
           Model.SGGLDB db = Funs.DB;
           // All ratings under the trust item are loaded and removed in one SubmitChanges; for
           // example three rows with that CH_TrustItemID become three deletes, and an unknown id
           // gives an empty list that deletes nothing.
           var qualityRating = db.HJGL_BO_QualityRating.Where(x => x.CH_TrustItemID == trustItemID).ToList();
           if (qualityRating != null)
           {
               db.HJGL_BO_QualityRating.DeleteAllOnSubmit(qualityRating);
               db.SubmitChanges();
           }
       }
       /// <summary>
       /// 根据检测单Id获取片子评定单信息
       /// </summary>
       /// <param name="trustItemID"></param>
       public static List<Model.HJGL_BO_QualityRating> GetQualityRatingByTrustDetailId(string trustItemID)
       {
           // ToList runs the query at once and returns an empty list, not null, when no rating has
           // this trust item id.
           return Funs.DB.HJGL_BO_QualityRating.Where(x => x.CH_TrustItemID == trustItemID).ToList();
       }
   }
}
