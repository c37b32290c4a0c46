/*
 * Keeps the checklist of remake causes tied to a film rating in HJGL_BO_RemakeReason, using the
 * context from Funs.DB. Each record has its own RemakeId but is read and deleted through its
 * QualityRatingId, while updates locate it by RemakeId. The read and delete paths each handle only
 * the first record for a rating, so they behave as if a rating had at most one; nothing here
 * prevents a second.
 */
using System.Linq;

namespace BLL
{
    /// <summary>
    /// 返修原因检查（射线检测）
    /// </summary>
   public static class HJGL_RemakeReasonService
   {

       /// <summary>
       /// 根据片子评定Id查询返修检查原因
       /// </summary>
       /// <param name="qualityRatingId">片子评定Id</param>
       /// <returns>二次返修检测记录</returns>
       public static Model.HJGL_BO_RemakeReason GetRemakeReasonByQualityRatingId(string qualityRatingId)
       {
           // Searches by QualityRatingId, not by RemakeId, and returns null when the rating has no
           // cause record yet.
           return Funs.DB.HJGL_BO_RemakeReason.FirstOrDefault(e => e.QualityRatingId == qualityRatingId);
       }
       

       /// <summary>
       /// 增加二次返修检测记录
       /// </summary>
       /// <param name="remakeReason">二次返修检测记录</param>
       public static void AddRemakeReason(Model.HJGL_BO_RemakeReason remakeReason)
       {
           // The context is kept in a local so the insert is queued and submitted on one object.
           Model.SGGLDB db = Funs.DB;
           // A new entity is filled field by field instead of inserting the argument; RemakeId and
           // QualityRatingId both come from the caller, and QualityRatingId is what the lookup and
           // delete methods later search by.
           Model.HJGL_BO_RemakeReason newRemakeReason = new Model.HJGL_BO_RemakeReason();
           newRemakeReason.RemakeId = remakeReason.RemakeId;
           newRemakeReason.QualityRatingId = remakeReason.QualityRatingId;
           newRemakeReason.CheckMan = remakeReason.CheckMan;
           // The cause fields are copied as given, nulls included, in the same set that
           // UpdateRemakeReason overwrites.
           newRemakeReason.TypeNum_Error = remakeReason.TypeNum_Error;
           newRemakeReason.TypeNum_Defect = remakeReason.TypeNum_Defect;
           newRemakeReason.TypeNum_Position = remakeReason.TypeNum_Position;
           newRemakeReason.TypeNum_Displacement = remakeReason.TypeNum_Displacement;
           newRemakeReason.ImageQualityMeter_Error = remakeReason.ImageQualityMeter_Error;
           newRemakeReason.ImageQualityMeter_Defect = remakeReason.ImageQualityMeter_Defect;
           newRemakeReason.RayField_Tilt = remakeReason.RayField_Tilt;
           newRemakeReason.RayField_Whitehead = remakeReason.RayField_Whitehead;
           newRemakeReason.RayField_FocalLengthSmall = remakeReason.RayField_FocalLengthSmall;
           newRemakeReason.Blackness_TooHigh = remakeReason.Blackness_TooHigh;
           newRemakeReason.Blackness_TooLow = remakeReason.Blackness_TooLow;
           newRemakeReason.EllipticalOpening_TooMuch = remakeReason.EllipticalOpening_TooMuch;
           newRemakeReason.EllipticalOpening_TooSmall = remakeReason.EllipticalOpening_TooSmall;
           newRemakeReason.NegativeOffset = remakeReason.NegativeOffset;
           newRemakeReason.Ghosting = remakeReason.Ghosting;
           newRemakeReason.LocationIsNot = remakeReason.LocationIsNot;
           newRemakeReason.PseudoDefects_Obstacles = remakeReason.PseudoDefects_Obstacles;
           newRemakeReason.PseudoDefects_Mark = remakeReason.PseudoDefects_Mark;
           newRemakeReason.BackScattering = remakeReason.BackScattering ;
           newRemakeReason.FilmSensitizingScreen= remakeReason.FilmSensitizingScreen;
           newRemakeReason.WashPiece= remakeReason.WashPiece;
           db.HJGL_BO_RemakeReason.InsertOnSubmit(newRemakeReason);
           db.SubmitChanges();
       }
       /// <summary>
       /// 修改二次返修检测记录
       /// </summary>
       /// <param name="remakeReason">二次返修检测记录</param>
       public static void UpdateRemakeReason(Model.HJGL_BO_RemakeReason remakeReason)
       {
           Model.SGGLDB db = Funs.DB;
           // Unlike the read and delete methods, the record is found by RemakeId, so the argument
           // must carry the key of an existing row.
           Model.HJGL_BO_RemakeReason newRemakeReason = db.HJGL_BO_RemakeReason.FirstOrDefault(e => e.RemakeId == remakeReason.RemakeId);
           // When no row has that RemakeId the call does nothing and reports nothing.
           if (newRemakeReason != null)
           {
               // QualityRatingId is overwritten too, so an update can move the record to another
               // rating; after that it is found through the new id only.
               newRemakeReason.QualityRatingId = remakeReason.QualityRatingId;
               newRemakeReason.CheckMan = remakeReason.CheckMan;
               newRemakeReason.TypeNum_Error = remakeReason.TypeNum_Error;
               newRemakeReason.TypeNum_Defect = remakeReason.TypeNum_Defect;
               newRemakeReason.TypeNum_Position = remakeReason.TypeNum_Position;
               newRemakeReason.TypeNum_Displacement = remakeReason.TypeNum_Displacement;
               newRemakeReason.ImageQualityMeter_Error = remakeReason.ImageQualityMeter_Error;
               newRemakeReason.ImageQualityMeter_Defect = remakeReason.ImageQualityMeter_Defect;
               newRemakeReason.RayField_Tilt = remakeReason.RayField_Tilt;
               newRemakeReason.RayField_Whitehead = remakeReason.RayField_Whitehead;
               newRemakeReason.RayField_FocalLengthSmall = remakeReason.RayField_FocalLengthSmall;
               newRemakeReason.Blackness_TooHigh = remakeReason.Blackness_TooHigh;
               newRemakeReason.Blackness_TooLow = remakeReason.Blackness_TooLow;
               newRemakeReason.EllipticalOpening_TooMuch = remakeReason.EllipticalOpening_TooMuch;
               newRemakeReason.EllipticalOpening_TooSmall = remakeReason.EllipticalOpening_TooSmall;
               newRemakeReason.NegativeOffset = remakeReason.NegativeOffset;
               newRemakeReason.Ghosting = remakeReason.Ghosting;
               newRemakeReason.LocationIsNot = remakeReason.LocationIsNot;
               newRemakeReason.PseudoDefects_Obstacles = remakeReason.PseudoDefects_Obstacles;
               newRemakeReason.PseudoDefects_Mark = remakeReason.PseudoDefects_Mark;
               newRemakeReason.BackScattering = remakeReason.BackScattering;
               newRemakeReason.FilmSensitizingScreen = remakeReason.FilmSensitizingScreen;
               newRemakeReason.WashPiece = remakeReason.WashPiece;
               // Every cause field was replaced above, so fields the caller left null are saved as
               // null.
               db.SubmitChanges();
           }
       }


       /// <summary>
       /// 根据底片评定Id删除二次返修检测记录
       /// </summary>
       /// <param name="QualityRatingId">底片评定Id</param>
       public static void DeleteRemakeReasonByQualityRatingId(string QualityRatingId)
       {
           Model.SGGLDB db = Funs.DB;
           // Only the first record with this rating id is taken; if two existed, one call removes
           // one and a second call removes the next.
           Model.HJGL_BO_RemakeReason newRemakeReason = db.HJGL_BO_RemakeReason.FirstOrDefault(e => e.QualityRatingId == QualityRatingId);

           // A rating with no cause record leaves the table untouched.
           if (newRemakeReason != null)
           {
               db.HJGL_BO_RemakeReason.DeleteOnSubmit(newRemakeReason);
               db.SubmitChanges();
           }

       }
   }
}
