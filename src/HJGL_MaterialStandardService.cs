/*
 * Reads and writes rows of the HJGL_BS_MaterialStandard table. It can fetch a standard by Id,
 * insert it with a caller-supplied Id, update its code, name and remark, delete it, and check
 * whether a code is taken. It can also list all standards sorted by code. Callers run the code
 * check separately before writing.
 */
using System.Collections.Generic;
using System.Linq;
using Model;

namespace BLL
{
    /// <summary>
    /// 标准
    /// </summary>
    public static class HJGL_MaterialStandardService
    {
        /// <summary>
        /// 根据Id获取
        /// </summary>
        /// <param name="materialStandardId">Id</param>
        public static Model.HJGL_BS_MaterialStandard GetMaterialStandardById(string materialStandardId)
        {
            // Returns null when no standard has this Id.
            return Funs.DB.HJGL_BS_MaterialStandard.FirstOrDefault(e => e.MaterialStandardId == materialStandardId);
        }

        #region 添加
        /// <summary>
        /// 添加标准
        /// </summary>
        /// <param name="materialStandard">标准</param>
        public static void AddMaterialStandard(Model.HJGL_BS_MaterialStandard materialStandard)
        {

            Model.SGGLDB db = Funs.DB;
            Model.HJGL_BS_MaterialStandard newMaterialStandard = new Model.HJGL_BS_MaterialStandard();
            // The Id is copied from the caller, so it must be unique and set before calling;
            // nothing here checks for duplicates.
            newMaterialStandard.MaterialStandardId = materialStandard.MaterialStandardId;
            newMaterialStandard.MaterialStandardCode = materialStandard.MaterialStandardCode;
            newMaterialStandard.MaterialStandardName = materialStandard.MaterialStandardName;
            newMaterialStandard.Remark = materialStandard.Remark;
            db.HJGL_BS_MaterialStandard.InsertOnSubmit(newMaterialStandard);
            db.SubmitChanges();
        }
        #endregion

        #region 修改
        /// <summary>
        /// 修改标准信息
        /// </summary>
        /// <param name="materialStandard">标准</param>
        public static void UpdateMaterialStandard(Model.HJGL_BS_MaterialStandard materialStandard)
        {

            Model.SGGLDB db = Funs.DB;
            // Overwrites code, name and remark on the stored row; when no row matches, the method
            // returns without saving.
            Model.HJGL_BS_MaterialStandard newMaterialStandard = db.HJGL_BS_MaterialStandard.FirstOrDefault(e => e.MaterialStandardId == materialStandard.MaterialStandardId);
            if (newMaterialStandard != null)
            {
                newMaterialStandard.MaterialStandardCode = materialStandard.MaterialStandardCode;
                newMaterialStandard.MaterialStandardName = materialStandard.MaterialStandardName;
                newMaterialStandard.Remark = materialStandard.Remark;
                db.SubmitChanges();
            }
        }
        #endregion

        #region 删除方法
        /// <summary>
        /// 根据Id删除信息
        /// </summary>
        /// <param name="materialStandardId">标准</param>
        public static void DeleteMaterialStandardById(string materialStandardId)
        {
            Model.SGGLDB db = Funs.DB;
            // A missing Id is a silent no-op; otherwise the row is removed when SubmitChanges
            // runs.
            Model.HJGL_BS_MaterialStandard materialStandard = db.HJGL_BS_MaterialStandard.FirstOrDefault(e => e.MaterialStandardId == materialStandardId);
            if (materialStandard != null)
            {
                db.HJGL_BS_MaterialStandard.DeleteOnSubmit(materialStandard);
                db.SubmitChanges();
            }
        }

        #endregion

        #region 判断编码是否存在
        /// <summary>
        /// 判断编码是否存在
        /// </summary>
        /// <param name="materialStandardCode">编码</param>
        /// <param name="id">Id</param>
        public static bool IsExitMaterialStandardCode(string materialStandardCode, string id)
        {
            // Excludes the row with the given id. Example: if code "GB1" is on row "3", then
            // ("GB1","3") gives false and ("GB1","4") gives true.
            var t = Funs.DB.HJGL_BS_MaterialStandard.FirstOrDefault(x => x.MaterialStandardCode == materialStandardCode && x.MaterialStandardId != id);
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

        #region 获取列表信息
        /// <summary>
        /// 获取列表信息
        /// </summary>
        public static List<Model.HJGL_BS_MaterialStandard> GetMaterialStandardList()
        {
            // Loads every standard sorted by code as a string; an empty table gives an empty list.
            return Funs.DB.HJGL_BS_MaterialStandard.OrderBy(x => x.MaterialStandardCode).ToList();
        }

        #endregion

    }
}
