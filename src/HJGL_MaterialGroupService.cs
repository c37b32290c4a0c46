/*
 * Reads and writes rows of the HJGL_BS_MaterialGroup table, where each group belongs to a material
 * class through MaterialClassId. It can fetch a group by Id, list the groups of one class sorted
 * by code, insert, update and delete groups, and check whether a group code is taken. The code
 * check is a separate call, and callers can run it before a write.
 */
using System.Collections.Generic;
using System.Linq;
using Model;

namespace BLL
{
    /// <summary>
    /// 组别
    /// </summary>
    public static class HJGL_MaterialGroupService
    {
        /// <summary>
        /// 根据Id获取
        /// </summary>
        /// <param name="materialGroupId">Id</param>
        public static Model.HJGL_BS_MaterialGroup GetMaterialGroupById(string materialGroupId)
        {
            // Returns null when no group has this Id.
            return Funs.DB.HJGL_BS_MaterialGroup.FirstOrDefault(e => e.MaterialGroupId == materialGroupId);
        }

        #region 获取列表信息
        /// <summary>
        /// 获取列表信息
        /// </summary>
        public static List<Model.HJGL_BS_MaterialGroup> GetMaterialGroupByMaterialClassId(string materialClassId)
        {
            // Only groups whose MaterialClassId equals the argument are returned, sorted by
            // MaterialGroupCode; an unknown class gives an empty list.
            return Funs.DB.HJGL_BS_MaterialGroup.Where(x => x.MaterialClassId == materialClassId).OrderBy(x => x.MaterialGroupCode).ToList();
        }

        #endregion

        #region 添加
        /// <summary>
        /// 添加组别
        /// </summary>
        /// <param name="materialGroup">组别</param>
        public static void AddMaterialGroup(Model.HJGL_BS_MaterialGroup materialGroup)
        {

            Model.SGGLDB db = Funs.DB;
            Model.HJGL_BS_MaterialGroup newMaterialGroup = new Model.HJGL_BS_MaterialGroup();
            // The Id comes from the caller and must be new; the class link is copied as given and
            // is not checked here.
            newMaterialGroup.MaterialGroupId = materialGroup.MaterialGroupId;
            newMaterialGroup.MaterialGroupCode = materialGroup.MaterialGroupCode;
            newMaterialGroup.MaterialGroup = materialGroup.MaterialGroup;
            newMaterialGroup.MaterialClassId = materialGroup.MaterialClassId;
            newMaterialGroup.Remark = materialGroup.Remark;
            db.HJGL_BS_MaterialGroup.InsertOnSubmit(newMaterialGroup);
            db.SubmitChanges();
        }
        #endregion

        #region 修改
        /// <summary>
        /// 修改组别信息
        /// </summary>
        /// <param name="materialGroup">组别</param>
        public static void UpdateMaterialGroup(Model.HJGL_BS_MaterialGroup materialGroup)
        {

            Model.SGGLDB db = Funs.DB;
            // When no group matches the caller's Id, the method returns without saving.
            Model.HJGL_BS_MaterialGroup newMaterialGroup = db.HJGL_BS_MaterialGroup.FirstOrDefault(e => e.MaterialGroupId == materialGroup.MaterialGroupId);
            if (newMaterialGroup != null)
            {
                newMaterialGroup.MaterialGroupCode = materialGroup.MaterialGroupCode;
                newMaterialGroup.MaterialGroup = materialGroup.MaterialGroup;
                // Changing MaterialClassId moves the group to another class, so it then appears
                // under that class in GetMaterialGroupByMaterialClassId.
                newMaterialGroup.MaterialClassId = materialGroup.MaterialClassId;
                newMaterialGroup.Remark = materialGroup.Remark;
                db.SubmitChanges();
            }
        }
        #endregion

        #region 删除方法
        /// <summary>
        /// 根据Id删除信息
        /// </summary>
        /// <param name="materialGroupId">组别</param>
        public static void DeleteMaterialGroupById(string materialGroupId)
        {
            Model.SGGLDB db = Funs.DB;
            // A missing Id is ignored. The delete runs without first looking at any related
            // records.
            Model.HJGL_BS_MaterialGroup materialGroup = db.HJGL_BS_MaterialGroup.FirstOrDefault(e => e.MaterialGroupId == materialGroupId);
            if (materialGroup != null)
            {
                db.HJGL_BS_MaterialGroup.DeleteOnSubmit(materialGroup);
                db.SubmitChanges();
            }
        }

        #endregion

        #region 判断编码是否存在
        /// <summary>
        /// 判断编码是否存在
        /// </summary>
        /// <param name="materialGroupCode">编码</param>
        /// <param name="id">Id</param>
        public static bool IsExitMaterialGroupCode(string materialGroupCode, string id)
        {
            // The code is checked across all groups, not just those in one class. Passing the
            // edited group's own Id excludes it, so saving an unchanged code gives false.
            var t = Funs.DB.HJGL_BS_MaterialGroup.FirstOrDefault(x => x.MaterialGroupCode == materialGroupCode && x.MaterialGroupId != id);
            if (t != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

    }
}
