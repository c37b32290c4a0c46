/*
 * Handles foreign standard records with a get-by-id, an insert, an update and a delete, all
 * through the LINQ to SQL context from Funs.DB. Writes are applied to entities the context owns,
 * and each one is committed by its own SubmitChanges. The update and delete paths first find the
 * row by ForeignStandardsId and do nothing if it is absent. The delete path also removes the
 * uploaded file named by AttachUrl and the attachment entries under the record's id before
 * deleting the row.
 */
using Model;
using System.Linq;

namespace BLL
{
    /// <summary>
    /// 国外规范标准接口
    /// </summary>
    public static class HJGL_FileControl_ForeignStandardsService
    {
        /// <summary>
        /// 根据国外规范标准ID获得国外规范标准信息
        /// </summary>
        /// <param name="ForeignStandardsId">国外规范标准ID</param>
        /// <returns>国外规范标准信息模型</returns>
        public static Model.HJGL_FileControl_ForeignStandards GetForeignStandardsById(string ForeignStandardsId)
        {
            // Returns null if no row carries this id.
            return Funs.DB.HJGL_FileControl_ForeignStandards.FirstOrDefault(e => e.ForeignStandardsId == ForeignStandardsId);
        }

        #region 增加ForeignStandards,更新ForeignStandards,删除ForeignStandardsById
        /// <summary>
        /// 增加ForeignStandards信息
        /// </summary>
        /// <param name="ForeignStandards">ForeignStandards实体类</param>
        public static void AddForeignStandards(Model.HJGL_FileControl_ForeignStandards ForeignStandards)
        {
            // The insert is queued and submitted on this one held instance.
            Model.SGGLDB db = Funs.DB;

            Model.HJGL_FileControl_ForeignStandards newForeignStandards = new Model.HJGL_FileControl_ForeignStandards();
            // ForeignStandardsId is copied from the caller, who is responsible for providing a
            // key.
            newForeignStandards.ForeignStandardsId = ForeignStandards.ForeignStandardsId;
            newForeignStandards.ForeignStandardsCode = ForeignStandards.ForeignStandardsCode;
            newForeignStandards.ForeignStandardsName = ForeignStandards.ForeignStandardsName;
            newForeignStandards.Summary = ForeignStandards.Summary;
            newForeignStandards.CompileDate = ForeignStandards.CompileDate;
            newForeignStandards.AttachUrl = ForeignStandards.AttachUrl;
            newForeignStandards.CompileMan = ForeignStandards.CompileMan;
            newForeignStandards.CompileDate = ForeignStandards.CompileDate;
            newForeignStandards.Remarks = ForeignStandards.Remarks;
            // Nothing is written until SubmitChanges, where a database rejection is raised as an
            // exception.
            db.HJGL_FileControl_ForeignStandards.InsertOnSubmit(newForeignStandards);
            db.SubmitChanges();
        }

        /// <summary>
        /// 更新ForeignStandards信息
        /// </summary>
        /// <param name="ForeignStandards">ForeignStandards实体类</param>
        public static void UpdateForeignStandards(Model.HJGL_FileControl_ForeignStandards ForeignStandards)
        {
            Model.SGGLDB db = Funs.DB;
            // Fetching through db means db tracks this row and persists the assignments below.
            Model.HJGL_FileControl_ForeignStandards newForeignStandards = db.HJGL_FileControl_ForeignStandards.FirstOrDefault(e => e.ForeignStandardsId == ForeignStandards.ForeignStandardsId);
            // Unknown ids leave the table untouched without any error.
            if (newForeignStandards != null)
            {
                newForeignStandards.ForeignStandardsCode = ForeignStandards.ForeignStandardsCode;
                newForeignStandards.ForeignStandardsName = ForeignStandards.ForeignStandardsName;
                newForeignStandards.Summary = ForeignStandards.Summary;
                newForeignStandards.CompileDate = ForeignStandards.CompileDate;
                newForeignStandards.AttachUrl = ForeignStandards.AttachUrl;
                newForeignStandards.CompileMan = ForeignStandards.CompileMan;
                newForeignStandards.CompileDate = ForeignStandards.CompileDate;
                newForeignStandards.Remarks = ForeignStandards.Remarks;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据ForeignStandards主键删除ForeignStandards信息
        /// </summary>
        /// <param name="ForeignStandardsId">ForeignStandards主键</param>
        public static void DeleteForeignStandardsById(string ForeignStandardsId)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_FileControl_ForeignStandards newForeignStandards = db.HJGL_FileControl_ForeignStandards.FirstOrDefault(e => e.ForeignStandardsId == ForeignStandardsId);
            if (newForeignStandards != null)
            {
                // A null or empty AttachUrl points to no file, so no file delete is attempted.
                if (!string.IsNullOrEmpty(newForeignStandards.AttachUrl))
                {
                    UploadFileService.DeleteFile(Funs.RootPath, newForeignStandards.AttachUrl);
                }
                // Attachment entries are selected by the record id plus the foreign standards menu
                // id constant.
                AttachFileService.DeleteAttachFile(Funs.RootPath, ForeignStandardsId, Const.HJGLServer_ForeignStandardsMenuId);

                db.HJGL_FileControl_ForeignStandards.DeleteOnSubmit(newForeignStandards);
                db.SubmitChanges();
            }
        }
        #endregion
    }
}
