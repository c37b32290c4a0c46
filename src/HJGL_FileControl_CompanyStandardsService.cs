/*
 * Creates, reads, edits and deletes company standard records through the LINQ to SQL context
 * returned by Funs.DB, and each write method submits its own change. Add and Update copy the
 * caller's fields onto an entity owned by that context instead of attaching the caller's object.
 * Update and Delete first look the record up by CompanyStandardsId and do nothing when it is
 * absent. Delete also removes the uploaded file named by AttachUrl and the attachment entries
 * stored under the record's id.
 */
using Model;
using System.Linq;

namespace BLL
{
    /// <summary>
    /// 企业标准接口
    /// </summary>
    public static class HJGL_FileControl_CompanyStandardsService
    {
        /// <summary>
        /// 根据企业标准ID获得企业标准信息
        /// </summary>
        /// <param name="CompanyStandardsId">企业标准ID</param>
        /// <returns>企业标准信息模型</returns>
        public static Model.HJGL_FileControl_CompanyStandards GetCompanyStandardsById(string CompanyStandardsId)
        {
            // Returns null when no row has this id, so callers must check the result before using
            // it.
            return Funs.DB.HJGL_FileControl_CompanyStandards.FirstOrDefault(e => e.CompanyStandardsId == CompanyStandardsId);
        }

        #region 增加CompanyStandards,更新CompanyStandards,删除CompanyStandardsById
        /// <summary>
        /// 增加CompanyStandards信息
        /// </summary>
        /// <param name="CompanyStandards">CompanyStandards实体类</param>
        public static void AddCompanyStandards(Model.HJGL_FileControl_CompanyStandards CompanyStandards)
        {
            // Keeping the context in a local makes the insert and the SubmitChanges below run on
            // one instance.
            Model.SGGLDB db = Funs.DB;

            // The id is taken from the caller rather than generated here, so it must be filled in
            // before this call.
            Model.HJGL_FileControl_CompanyStandards newCompanyStandards = new Model.HJGL_FileControl_CompanyStandards();
            newCompanyStandards.CompanyStandardsId = CompanyStandards.CompanyStandardsId;
            newCompanyStandards.CompanyStandardsCode = CompanyStandards.CompanyStandardsCode;
            newCompanyStandards.CompanyStandardsName = CompanyStandards.CompanyStandardsName;
            newCompanyStandards.Summary = CompanyStandards.Summary;
            newCompanyStandards.CompileDate = CompanyStandards.CompileDate;
            newCompanyStandards.AttachUrl = CompanyStandards.AttachUrl;
            newCompanyStandards.CompileMan = CompanyStandards.CompileMan;
            newCompanyStandards.CompileDate = CompanyStandards.CompileDate;
            newCompanyStandards.Remarks = CompanyStandards.Remarks;
            // InsertOnSubmit only queues the row; it reaches the database at SubmitChanges, which
            // throws if the database rejects it.
            db.HJGL_FileControl_CompanyStandards.InsertOnSubmit(newCompanyStandards);
            db.SubmitChanges();
        }

        /// <summary>
        /// 更新CompanyStandards信息
        /// </summary>
        /// <param name="CompanyStandards">CompanyStandards实体类</param>
        public static void UpdateCompanyStandards(Model.HJGL_FileControl_CompanyStandards CompanyStandards)
        {
            Model.SGGLDB db = Funs.DB;
            // The row is loaded through db so that the property changes below are tracked and
            // written by db.SubmitChanges.
            Model.HJGL_FileControl_CompanyStandards newCompanyStandards = db.HJGL_FileControl_CompanyStandards.FirstOrDefault(e => e.CompanyStandardsId == CompanyStandards.CompanyStandardsId);
            // An unknown id is ignored silently: no row is created and no error is raised.
            if (newCompanyStandards != null)
            {
                newCompanyStandards.CompanyStandardsCode = CompanyStandards.CompanyStandardsCode;
                newCompanyStandards.CompanyStandardsName = CompanyStandards.CompanyStandardsName;
                newCompanyStandards.Summary = CompanyStandards.Summary;
                newCompanyStandards.CompileDate = CompanyStandards.CompileDate;
                newCompanyStandards.AttachUrl = CompanyStandards.AttachUrl;
                newCompanyStandards.CompileMan = CompanyStandards.CompileMan;
                newCompanyStandards.CompileDate = CompanyStandards.CompileDate;
                newCompanyStandards.Remarks = CompanyStandards.Remarks;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据CompanyStandards主键删除CompanyStandards信息
        /// </summary>
        /// <param name="CompanyStandardsId">CompanyStandards主键</param>
        public static void DeleteCompanyStandardsById(string CompanyStandardsId)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_FileControl_CompanyStandards newCompanyStandards = db.HJGL_FileControl_CompanyStandards.FirstOrDefault(e => e.CompanyStandardsId == CompanyStandardsId);
            if (newCompanyStandards != null)
            {
                // An empty or null AttachUrl names no stored file, so the file delete is skipped
                // for it.
                if (!string.IsNullOrEmpty(newCompanyStandards.AttachUrl))
                {
                    UploadFileService.DeleteFile(Funs.RootPath, newCompanyStandards.AttachUrl);
                }
                // Attachment entries are looked up by the record id together with this module's
                // menu id constant.
                AttachFileService.DeleteAttachFile(Funs.RootPath, CompanyStandardsId, Const.HJGLServer_CompanyStandardsMenuId);
                
                db.HJGL_FileControl_CompanyStandards.DeleteOnSubmit(newCompanyStandards);
                db.SubmitChanges();
            }
        }
        #endregion
    }
}
