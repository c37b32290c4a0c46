/*
 * Maintains domestic law and regulation records through the LINQ to SQL context from Funs.DB, with
 * one SubmitChanges per write. Lookups and the update and delete paths all locate a row by
 * DomesticLawsRegulationsId. Add and Update move the caller's values field by field onto a
 * context-owned entity. Deleting a record also clears its uploaded file and the attachment entries
 * filed under its id and this module's menu id, and those removals happen before the row itself is
 * deleted.
 */
using Model;
using System.Linq;

namespace BLL
{
    /// <summary>
    /// 国内法律法规接口
    /// </summary>
    public static class HJGL_FileControl_DomesticLawsRegulationsService
    {
        /// <summary>
        /// 根据国内法律法规ID获得国内法律法规信息
        /// </summary>
        /// <param name="domesticLawsRegulationsId">国内法律法规ID</param>
        /// <returns>国内法律法规信息模型</returns>
        public static Model.HJGL_FileControl_DomesticLawsRegulations GetDomesticLawsRegulationsById(string domesticLawsRegulationsId)
        {
            // FirstOrDefault yields null when the id matches nothing.
            return Funs.DB.HJGL_FileControl_DomesticLawsRegulations.FirstOrDefault(e => e.DomesticLawsRegulationsId == domesticLawsRegulationsId);
        }

        #region 增加DomesticLawsRegulations,更新DomesticLawsRegulations,删除DomesticLawsRegulationsById
        /// <summary>
        /// 增加DomesticLawsRegulations信息
        /// </summary>
        /// <param name="domesticLawsRegulations">DomesticLawsRegulations实体类</param>
        public static void AddDomesticLawsRegulations(Model.HJGL_FileControl_DomesticLawsRegulations domesticLawsRegulations)
        {
            // One context instance has to both queue the new row and submit it, so it is held in a
            // local.
            Model.SGGLDB db = Funs.DB;

            // A fresh entity is filled rather than inserting the caller's object, so the caller's
            // instance stays unattached to this context.
            Model.HJGL_FileControl_DomesticLawsRegulations newDomesticLawsRegulations = new Model.HJGL_FileControl_DomesticLawsRegulations();
            // The key comes from the caller; this method does not generate one.
            newDomesticLawsRegulations.DomesticLawsRegulationsId = domesticLawsRegulations.DomesticLawsRegulationsId;
            newDomesticLawsRegulations.DomesticLawsRegulationsCode = domesticLawsRegulations.DomesticLawsRegulationsCode;
            newDomesticLawsRegulations.DomesticLawsRegulationsName = domesticLawsRegulations.DomesticLawsRegulationsName;
            newDomesticLawsRegulations.Summary = domesticLawsRegulations.Summary;
            newDomesticLawsRegulations.CompileDate = domesticLawsRegulations.CompileDate;
            newDomesticLawsRegulations.AttachUrl = domesticLawsRegulations.AttachUrl;
            newDomesticLawsRegulations.CompileMan = domesticLawsRegulations.CompileMan;
            newDomesticLawsRegulations.CompileDate = domesticLawsRegulations.CompileDate;
            newDomesticLawsRegulations.Remarks = domesticLawsRegulations.Remarks;
            // The row is only queued here and is written when SubmitChanges runs; a database
            // rejection surfaces as an exception there.
            db.HJGL_FileControl_DomesticLawsRegulations.InsertOnSubmit(newDomesticLawsRegulations);
            db.SubmitChanges();
        }

        /// <summary>
        /// 更新DomesticLawsRegulations信息
        /// </summary>
        /// <param name="domesticLawsRegulations">DomesticLawsRegulations实体类</param>
        public static void UpdateDomesticLawsRegulations(Model.HJGL_FileControl_DomesticLawsRegulations domesticLawsRegulations)
        {
            Model.SGGLDB db = Funs.DB;
            // The query and the later SubmitChanges share db, which is what lets the edits below
            // be detected and saved.
            Model.HJGL_FileControl_DomesticLawsRegulations newDomesticLawsRegulations = db.HJGL_FileControl_DomesticLawsRegulations.FirstOrDefault(e => e.DomesticLawsRegulationsId == domesticLawsRegulations.DomesticLawsRegulationsId);
            // A missing row makes the whole update a no-op with no error.
            if (newDomesticLawsRegulations != null)
            {
                // Every field except the key is overwritten, so values the caller leaves unset
                // replace what is stored.
                newDomesticLawsRegulations.DomesticLawsRegulationsCode = domesticLawsRegulations.DomesticLawsRegulationsCode;
                newDomesticLawsRegulations.DomesticLawsRegulationsName = domesticLawsRegulations.DomesticLawsRegulationsName;
                newDomesticLawsRegulations.Summary = domesticLawsRegulations.Summary;
                newDomesticLawsRegulations.CompileDate = domesticLawsRegulations.CompileDate;
                newDomesticLawsRegulations.AttachUrl = domesticLawsRegulations.AttachUrl;
                newDomesticLawsRegulations.CompileMan = domesticLawsRegulations.CompileMan;
                newDomesticLawsRegulations.CompileDate = domesticLawsRegulations.CompileDate;
                newDomesticLawsRegulations.Remarks = domesticLawsRegulations.Remarks;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据DomesticLawsRegulations主键删除DomesticLawsRegulations信息
        /// </summary>
        /// <param name="domesticLawsRegulationsId">DomesticLawsRegulations主键</param>
        public static void DeleteDomesticLawsRegulationsById(string domesticLawsRegulationsId)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_FileControl_DomesticLawsRegulations newDomesticLawsRegulations = db.HJGL_FileControl_DomesticLawsRegulations.FirstOrDefault(e => e.DomesticLawsRegulationsId == domesticLawsRegulationsId);
            if (newDomesticLawsRegulations != null)
            {
                // The uploaded file is removed only when AttachUrl holds a path; null or empty
                // skips it.
                if (!string.IsNullOrEmpty(newDomesticLawsRegulations.AttachUrl))
                {
                    UploadFileService.DeleteFile(Funs.RootPath, newDomesticLawsRegulations.AttachUrl);
                }
                // Attachment entries are found by the record id paired with the domestic laws and
                // regulations menu id constant.
                AttachFileService.DeleteAttachFile(Funs.RootPath, domesticLawsRegulationsId, Const.HJGLServer_DomesticLawsRegulationsMenuId);

                db.HJGL_FileControl_DomesticLawsRegulations.DeleteOnSubmit(newDomesticLawsRegulations);
                db.SubmitChanges();
            }
        }
        #endregion
    }
}
