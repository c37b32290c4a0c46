/*
 * Reads and writes rows of the HJGL_WeldingProcedure_JointImage table. It can fetch one row by Id,
 * insert a row, update its name and remark, delete a row along with its attached files, and list
 * every row sorted by name. Each write method reads Funs.DB into one local first, so the lookup,
 * the change and SubmitChanges all go through that same context object.
 */
using System.Collections.Generic;
using System.Linq;
using Model;

namespace BLL
{
    /// <summary>
    /// 接头简图
    /// </summary>
    public static class HJGL_JointImageService
    {
        /// <summary>
        /// 根据Id获取
        /// </summary>
        /// <param name="jointImageId">Id</param>
        public static Model.HJGL_WeldingProcedure_JointImage GetJointImageById(string jointImageId)
        {
            // Returns null when no row has this Id, so callers must check before using the result.
            return Funs.DB.HJGL_WeldingProcedure_JointImage.FirstOrDefault(e => e.JointImageId == jointImageId);
        }

        #region 添加
        /// <summary>
        /// 添加接头简图
        /// </summary>
        /// <param name="jointImage">接头简图</param>
        public static void AddJointImage(Model.HJGL_WeldingProcedure_JointImage jointImage)
        {

            // Holds one context reference so InsertOnSubmit and SubmitChanges act on the same
            // object; the new row is only queued until SubmitChanges runs.
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_WeldingProcedure_JointImage newJointImage = new Model.HJGL_WeldingProcedure_JointImage();
            // The Id is copied from the caller rather than generated here, so the caller must
            // supply a new, unused JointImageId before calling.
            newJointImage.JointImageId = jointImage.JointImageId;
            newJointImage.JointImageName = jointImage.JointImageName;
            newJointImage.Remark = jointImage.Remark;
            db.HJGL_WeldingProcedure_JointImage.InsertOnSubmit(newJointImage);
            db.SubmitChanges();
        }
        #endregion

        #region 修改
        /// <summary>
        /// 修改接头简图信息
        /// </summary>
        /// <param name="jointImage">接头简图</param>
        public static void UpdateJointImage(Model.HJGL_WeldingProcedure_JointImage jointImage)
        {

            Model.SGGLDB db = Funs.DB;
            // Only the name and remark are overwritten on the stored row; the Id is used just to
            // find it. If no row matches, nothing is changed and no error is raised.
            Model.HJGL_WeldingProcedure_JointImage newJointImage = db.HJGL_WeldingProcedure_JointImage.FirstOrDefault(e => e.JointImageId == jointImage.JointImageId);
            if (newJointImage != null)
            {
                newJointImage.JointImageName = jointImage.JointImageName;
                newJointImage.Remark = jointImage.Remark;
                db.SubmitChanges();
            }
        }
        #endregion

        #region 删除方法
        /// <summary>
        /// 根据Id删除信息
        /// </summary>
        /// <param name="jointImageId">接头简图</param>
        public static void DeleteJointImageById(string jointImageId)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_WeldingProcedure_JointImage JointImage = db.HJGL_WeldingProcedure_JointImage.FirstOrDefault(e => e.JointImageId == jointImageId);
            if (JointImage != null)
            {
                // Attached files are removed before the row is queued for deletion, keyed by the
                // image Id and the joint image menu Id; if this call throws, the row is never
                // deleted.
                AttachFileService.DeleteAttachFile(Funs.RootPath, jointImageId, Const.HJGL_JointImageMenuId);

                db.HJGL_WeldingProcedure_JointImage.DeleteOnSubmit(JointImage);
                db.SubmitChanges();
            }
        }

        #endregion

        #region 获取列表信息
        /// <summary>
        /// 获取列表信息
        /// </summary>
        public static List<Model.HJGL_WeldingProcedure_JointImage> GetJointImageList()
        {
            // Sorts by JointImageName ascending and loads every row into memory; an empty table
            // gives an empty list.
            return Funs.DB.HJGL_WeldingProcedure_JointImage.OrderBy(x => x.JointImageName).ToList();
        }

        #endregion

    }
}
