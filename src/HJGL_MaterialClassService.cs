/*
 * Reads and writes rows of the HJGL_BS_MaterialClass table. It can fetch a row by Id, list rows
 * sorted by code, insert, update and delete rows, and check whether a code is already taken.
 * Callers can run IsExitMaterialClassCode before AddMaterialClass or UpdateMaterialClass, because
 * neither write method checks for duplicate codes itself.
 */
using System.Collections.Generic;
using System.Linq;
using Model;

namespace BLL
{
    /// <summary>
    /// 品种
    /// </summary>
    public static class HJGL_MaterialClassService
    {
        /// <summary>
        /// 根据Id获取
        /// </summary>
        /// <param name="materialClassId">Id</param>
        public static Model.HJGL_BS_MaterialClass GetMaterialClassById(string materialClassId)
        {
            // Returns null when no row has this Id.
            return Funs.DB.HJGL_BS_MaterialClass.FirstOrDefault(e => e.MaterialClassId == materialClassId);
        }

        #region 获取列表信息
        /// <summary>
        /// 获取列表信息
        /// </summary>
        public static List<Model.HJGL_BS_MaterialClass> GetMaterialClassList()
        {
            // Ordered by MaterialClassCode as a string, so for example "10" sorts before "9".
            return Funs.DB.HJGL_BS_MaterialClass.OrderBy(x => x.MaterialClassCode).ToList();
        }

        #endregion

        #region 添加
        /// <summary>
        /// 添加品种
        /// </summary>
        /// <param name="materialClass">品种</param>
        public static void AddMaterialClass(Model.HJGL_BS_MaterialClass materialClass)
        {

            Model.SGGLDB db = Funs.DB;
            Model.HJGL_BS_MaterialClass newMaterialClass = new Model.HJGL_BS_MaterialClass();
            // The Id is taken from the caller, not generated, so it must already be set to a value
            // no other row uses.
            newMaterialClass.MaterialClassId = materialClass.MaterialClassId;
            newMaterialClass.MaterialClassCode = materialClass.MaterialClassCode;
            newMaterialClass.MaterialClass = materialClass.MaterialClass;
            newMaterialClass.Remark = materialClass.Remark;
            db.HJGL_BS_MaterialClass.InsertOnSubmit(newMaterialClass);
            db.SubmitChanges();
        }
        #endregion

        #region 修改
        /// <summary>
        /// 修改品种信息
        /// </summary>
        /// <param name="materialClass">品种</param>
        public static void UpdateMaterialClass(Model.HJGL_BS_MaterialClass materialClass)
        {

            Model.SGGLDB db = Funs.DB;
            // Looks up the stored row by the caller's Id; when none exists, the method returns
            // without saving anything.
            Model.HJGL_BS_MaterialClass newMaterialClass = db.HJGL_BS_MaterialClass.FirstOrDefault(e => e.MaterialClassId == materialClass.MaterialClassId);
            if (newMaterialClass != null)
            {

                // Code, name and remark are all replaced, so a field left null on the input clears
                // the stored value.
                newMaterialClass.MaterialClassCode = materialClass.MaterialClassCode;
                newMaterialClass.MaterialClass = materialClass.MaterialClass;
                newMaterialClass.Remark = materialClass.Remark;
                db.SubmitChanges();
            }
        }
        #endregion

        #region 删除方法
        /// <summary>
        /// 根据Id删除信息
        /// </summary>
        /// <param name="materialClassId">品种</param>
        public static void DeleteMaterialClassById(string materialClassId)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_BS_MaterialClass materialClass = db.HJGL_BS_MaterialClass.FirstOrDefault(e => e.MaterialClassId == materialClassId);
            // A missing Id is silently ignored; otherwise the row is queued for deletion and
            // removed on SubmitChanges.
            if (materialClass != null)
            {
                db.HJGL_BS_MaterialClass.DeleteOnSubmit(materialClass);
                db.SubmitChanges();
            }
        }

        #endregion

        #region 判断编码是否存在
        /// <summary>
        /// 判断编码是否存在
        /// </summary>
        /// <param name="materialClassCode">编码</param>
        /// <param name="id">Id</param>
        public static bool IsExitMaterialClassCode(string materialClassCode, string id)
        {
            // The row with the given id is skipped, so a record being edited does not clash with
            // its own code. Example: if code "A1" belongs to row "7", then ("A1","7") gives false
            // and ("A1","8") gives true.
            var t = Funs.DB.HJGL_BS_MaterialClass.FirstOrDefault(x => x.MaterialClassCode == materialClassCode && x.MaterialClassId != id);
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
