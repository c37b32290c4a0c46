/*
 * Manages the welding parameter rows in HJGL_WeldingProcedure_JointImageItem. Each row is tied to
 * a joint image by JointImageId and holds a Code, a WME_ID, and current, voltage and speed values.
 * Items are read one at a time by ID, or as a parent's full set ordered by Code descending. They
 * can be deleted one at a time or all at once for one parent. Update never changes JointImageId,
 * so an item stays attached to the image it was added under.
 */
using System.Collections.Generic;
using System.Linq;

namespace BLL
{
    /// <summary>
    /// 焊接工艺卡图像需要的焊接方法信息服务类
    /// </summary>
    public static class HJGL_JointImageItemService
    {

        /// <summary>
        /// 根据工艺图片附件项ID查询工艺图片附件项
        /// </summary>
        /// <param name="jointImageItemId">工艺图片附件项ID</param>
        /// <returns>工艺图片附件项</returns>
        public static Model.HJGL_WeldingProcedure_JointImageItem GetJointImageItemById(string jointImageItemId)
        {
            return Funs.DB.HJGL_WeldingProcedure_JointImageItem.FirstOrDefault(e => e.JointImageItemId == jointImageItemId);
        }        

        /// <summary>
        /// 根据工艺图片ID查询工艺图片附件项列表
        /// </summary>
        /// <param name="jointImageId">工艺图片ID</param>
        /// <returns>工艺图片附件项列表</returns>
        public static List<Model.HJGL_WeldingProcedure_JointImageItem> GetJointImageItemListByJointImageId(string jointImageId)
        {
            // Sorted by Code from highest to lowest, so the first element has the largest Code. An
            // unknown jointImageId gives an empty list, not null.
            return Funs.DB.HJGL_WeldingProcedure_JointImageItem.Where(x => x.JointImageId == jointImageId).OrderByDescending(x=>x.Code).ToList();
        }

        /// <summary>
        /// 添加工艺图片附件项
        /// </summary>
        /// <param name="jointImageItem">工艺图片附件项实体</param>
        public static void AddJointImageItem(Model.HJGL_WeldingProcedure_JointImageItem jointImageItem)
        {
            Model.SGGLDB db = Funs.DB;
            // JointImageItemId and JointImageId are both taken from the caller. The parent link is
            // set only here and never changed afterwards.
            Model.HJGL_WeldingProcedure_JointImageItem newJointImageItem = new Model.HJGL_WeldingProcedure_JointImageItem
            {
                JointImageItemId = jointImageItem.JointImageItemId,
                JointImageId = jointImageItem.JointImageId,
                Code = jointImageItem.Code,
                WME_ID = jointImageItem.WME_ID,
                WeldCurrent = jointImageItem.WeldCurrent,
                WeldVoltage = jointImageItem.WeldVoltage,
                WeldSpeed = jointImageItem.WeldSpeed                
            };

            db.HJGL_WeldingProcedure_JointImageItem.InsertOnSubmit(newJointImageItem);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改工艺图片附件项
        /// </summary>
        /// <param name="jointImageItem">工艺图片附件项实体</param>
        public static void UpdateJointImageItem(Model.HJGL_WeldingProcedure_JointImageItem jointImageItem)
        {
            Model.SGGLDB db = Funs.DB;
            // Returns null when the ID is unknown, and then no change is submitted.
            var newJointImageItem = db.HJGL_WeldingProcedure_JointImageItem.FirstOrDefault(e => e.JointImageItemId == jointImageItem.JointImageItemId);
            if (newJointImageItem != null)
            {
                newJointImageItem.Code = jointImageItem.Code;
                newJointImageItem.WME_ID = jointImageItem.WME_ID;
                newJointImageItem.WeldCurrent = jointImageItem.WeldCurrent;
                newJointImageItem.WeldVoltage = jointImageItem.WeldVoltage;
                newJointImageItem.WeldSpeed = jointImageItem.WeldSpeed;               
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 删除工艺图片附件项
        /// </summary>
        /// <param name="jointImageItemId">工艺图片附件项ID</param>
        public static void DeleteJointImageItemById(string jointImageItemId)
        {
            Model.SGGLDB db = Funs.DB;
            // Loaded through the same context that deletes, because DeleteOnSubmit only accepts an
            // entity that context is tracking.
            var delJointImageItem = db.HJGL_WeldingProcedure_JointImageItem.FirstOrDefault(e => e.JointImageItemId == jointImageItemId);
            if (delJointImageItem != null)
            {
                db.HJGL_WeldingProcedure_JointImageItem.DeleteOnSubmit(delJointImageItem);
                db.SubmitChanges();
            }
        }
        /// <summary>
        /// 根据工艺图片ID删除工艺图片附件项
        /// </summary>
        /// <param name="jointImageId">工艺图片ID</param>
        public static void DeleteJointImageItemByJointImageId(string jointImageId)
        {
            Model.SGGLDB db = Funs.DB;
            // When no item matches, ToList yields an empty list rather than null. In that case
            // DeleteAllOnSubmit queues nothing and SubmitChanges writes no rows.
            var q = db.HJGL_WeldingProcedure_JointImageItem.Where(x => x.JointImageId == jointImageId).ToList();
            if (q != null)
            {
                // All of this image's items are removed by one SubmitChanges, which LINQ to SQL
                // wraps in a single transaction, so either all of them are deleted or none are.
                db.HJGL_WeldingProcedure_JointImageItem.DeleteAllOnSubmit(q); 
                db.SubmitChanges();
            }
            
        }
    }
}
