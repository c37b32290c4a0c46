/*
 * Provides lookup, insert, update and delete for domestic standard records using the LINQ to SQL
 * context from Funs.DB. Inserts copy the caller's fields, including the caller-chosen
 * DomesticStandardsId, onto a new entity, and updates copy the same fields except the key onto the
 * stored row. Updates and deletes silently skip an id that matches no row. A delete first clears
 * the record's uploaded file and its attachment entries, then removes the row.
 */
using Model;
using System.Linq;

namespace BLL
{
    /// <summary>
    /// 国内规范标准接口
    /// </summary>
    public static class HJGL_FileControl_DomesticStandardsService
    {
        /// <summary>
        /// 根据国内规范标准ID获得国内规范标准信息
        /// </summary>
        /// <param name="DomesticStandardsId">国内规范标准ID</param>
        /// <returns>国内规范标准信息模型</returns>
        public static Model.HJGL_FileControl_DomesticStandards GetDomesticStandardsById(string DomesticStandardsId)
        {
            // Yields null for an id with no matching row.
            return Funs.DB.HJGL_FileControl_DomesticStandards.FirstOrDefault(e => e.DomesticStandardsId == DomesticStandardsId);
        }

        #region 增加DomesticStandards,更新DomesticStandards,删除DomesticStandardsById
        /// <summary>
        /// 增加DomesticStandards信息
        /// </summary>
        /// <param name="DomesticStandards">DomesticStandards实体类</param>
        public static void AddDomesticStandards(Model.HJGL_FileControl_DomesticStandards DomesticStandards)
        {
            // A local context keeps the queued insert and its submit on the same instance.
            Model.SGGLDB db = Funs.DB;

            Model.HJGL_FileControl_DomesticStandards newDomesticStandards = new Model.HJGL_FileControl_DomesticStandards();
            // No key is generated here; the caller must supply DomesticStandardsId.
            newDomesticStandards.DomesticStandardsId = DomesticStandards.DomesticStandardsId;
            newDomesticStandards.DomesticStandardsCode = DomesticStandards.DomesticStandardsCode;
            newDomesticStandards.DomesticStandardsName = DomesticStandards.DomesticStandardsName;
            newDomesticStandards.Summary = DomesticStandards.Summary;
            newDomesticStandards.CompileDate = DomesticStandards.CompileDate;
            newDomesticStandards.AttachUrl = DomesticStandards.AttachUrl;
            newDomesticStandards.CompileMan = DomesticStandards.CompileMan;
            newDomesticStandards.CompileDate = DomesticStandards.CompileDate;
            newDomesticStandards.Remarks = DomesticStandards.Remarks;
            // The insert only takes effect at SubmitChanges, which throws if the database refuses
            // the row.
            db.HJGL_FileControl_DomesticStandards.InsertOnSubmit(newDomesticStandards);
            db.SubmitChanges();
        }

        /// <summary>
        /// 更新DomesticStandards信息
        /// </summary>
        /// <param name="DomesticStandards">DomesticStandards实体类</param>
        public static void UpdateDomesticStandards(Model.HJGL_FileControl_DomesticStandards DomesticStandards)
        {
            Model.SGGLDB db = Funs.DB;
            // Loading through db lets the change tracker see the assignments below when
            // db.SubmitChanges runs.
            Model.HJGL_FileControl_DomesticStandards newDomesticStandards = db.HJGL_FileControl_DomesticStandards.FirstOrDefault(e => e.DomesticStandardsId == DomesticStandards.DomesticStandardsId);
            // When no row has this id, nothing is changed and no error is raised.
            if (newDomesticStandards != null)
            {
                // The key is not copied, so an update can never move a record to another id.
                newDomesticStandards.DomesticStandardsCode = DomesticStandards.DomesticStandardsCode;
                newDomesticStandards.DomesticStandardsName = DomesticStandards.DomesticStandardsName;
                newDomesticStandards.Summary = DomesticStandards.Summary;
                newDomesticStandards.CompileDate = DomesticStandards.CompileDate;
                newDomesticStandards.AttachUrl = DomesticStandards.AttachUrl;
                newDomesticStandards.CompileMan = DomesticStandards.CompileMan;
                newDomesticStandards.CompileDate = DomesticStandards.CompileDate;
                newDomesticStandards.Remarks = DomesticStandards.Remarks;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据DomesticStandards主键删除DomesticStandards信息
        /// </summary>
        /// <param name="DomesticStandardsId">DomesticStandards主键</param>
        public static void DeleteDomesticStandardsById(string DomesticStandardsId)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_FileControl_DomesticStandards newDomesticStandards = db.HJGL_FileControl_DomesticStandards.FirstOrDefault(e => e.DomesticStandardsId == DomesticStandardsId);
            if (newDomesticStandards != null)
            {
                // Skips the file delete when AttachUrl is null or empty, as such a value names no
                // file.
                if (!string.IsNullOrEmpty(newDomesticStandards.AttachUrl))
                {
                    UploadFileService.DeleteFile(Funs.RootPath, newDomesticStandards.AttachUrl);
                }
                // Attachment entries are matched by the record id together with the domestic
                // standards menu id constant.
                AttachFileService.DeleteAttachFile(Funs.RootPath, DomesticStandardsId, Const.HJGLServer_DomesticStandardsMenuId);

                db.HJGL_FileControl_DomesticStandards.DeleteOnSubmit(newDomesticStandards);
                db.SubmitChanges();
            }
        }
        #endregion
    }
}
