/*
 * Reads and writes HJGL_BS_Steel rows, which hold steel grade records. It can fetch a grade by Id
 * or by code, filter grades by type or group, list only grades in use, and insert, update and
 * delete grades. It also checks whether a code is taken. New grades get a generated key, and code
 * uniqueness depends on callers running IsExitSteelCode first.
 */
using System.Collections.Generic;
using System.Linq;
using Model;

namespace BLL
{
    /// <summary>
    /// 材质
    /// </summary>
    public static class HJGL_MaterialService
    {
        /// <summary>
        /// 根据Id获取
        /// </summary>
        /// <param name="steId">Id</param>
        public static Model.HJGL_BS_Steel GetSteelBySteID(string steId)
        {
            // Returns null when no grade has this STE_ID.
            return Funs.DB.HJGL_BS_Steel.FirstOrDefault(e => e.STE_ID == steId);
        }

        /// <summary>
        /// 根据类别获取
        /// </summary>
        /// <param name="type">类别</param>
        public static List<Model.HJGL_BS_Steel> GetSteelByMaterialType(string type)
        {
            // Exact string match on MaterialType; the result is unsorted and includes grades whose
            // IsUse is not true.
            var steel = Funs.DB.HJGL_BS_Steel.Where(x => x.MaterialType == type).ToList();
            return steel;
        }
        /// <summary>
        /// 根据组别获取
        /// </summary>
        /// <param name="groups">组别</param>
        public static List<Model.HJGL_BS_Steel> GetSteelByMaterialGroup(string groups)
        {
            // Matches the MaterialGroup text stored on the steel row exactly. It does not look up
            // the group table.
            var steel = Funs.DB.HJGL_BS_Steel.Where(x => x.MaterialGroup == groups).ToList();
            return steel;
        }
        #region 添加
        /// <summary>
        /// 添加材质
        /// </summary>
        /// <param name="steel">材质牌号</param>
        public static void AddSteel(Model.HJGL_BS_Steel steel)
        {

            Model.SGGLDB db = Funs.DB;
            Model.HJGL_BS_Steel newSteel = new Model.HJGL_BS_Steel();
            // The key is always generated here, so any STE_ID set on the input is ignored.
            string newKeyID = SQLHelper.GetNewID(typeof(Model.HJGL_BS_Steel));
            newSteel.STE_ID = newKeyID;
            newSteel.STE_Code = steel.STE_Code;
            newSteel.STE_Name = steel.STE_Name;
            newSteel.STE_SteelType = steel.STE_SteelType;
            newSteel.STE_Remark = steel.STE_Remark;
            newSteel.MaterialType = steel.MaterialType;
            newSteel.MaterialGroup = steel.MaterialGroup;
            newSteel.HardQuaStandard = steel.HardQuaStandard;
            newSteel.IsUse = steel.IsUse;
            db.HJGL_BS_Steel.InsertOnSubmit(newSteel);
            db.SubmitChanges();
        }
        #endregion

        #region 修改
        /// <summary>
        /// 修改材质信息
        /// </summary>
        /// <param name="steel">材质牌号</param>
        public static void UpdateSteel(Model.HJGL_BS_Steel steel)
        {

            Model.SGGLDB db = Funs.DB;
            // Looks up by STE_ID and replaces every other field, including IsUse; when no row
            // matches, nothing is saved.
            Model.HJGL_BS_Steel newSteel = db.HJGL_BS_Steel.FirstOrDefault(e => e.STE_ID == steel.STE_ID);
            if (newSteel != null)
            {
                newSteel.STE_Code = steel.STE_Code;
                newSteel.STE_Name = steel.STE_Name;
                newSteel.STE_SteelType = steel.STE_SteelType;
                newSteel.STE_Remark = steel.STE_Remark;
                newSteel.MaterialType = steel.MaterialType;
                newSteel.MaterialGroup = steel.MaterialGroup;
                newSteel.HardQuaStandard = steel.HardQuaStandard;
                newSteel.IsUse = steel.IsUse;
                db.SubmitChanges();
            }
        }
        #endregion

        #region 删除方法
        /// <summary>
        /// Deletes a grade by Id and does nothing if it is missing. Rows in HJGL_BS_MaterialCompare
        /// that use this STE_ID are not touched here, but GetMaterialCompareCountByste can count
        /// them first.
        /// </summary>
        public static void DeleteSteel(string ste_Id)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_BS_Steel steel = db.HJGL_BS_Steel.FirstOrDefault(e => e.STE_ID == ste_Id);
            if (steel != null)
            {
                db.HJGL_BS_Steel.DeleteOnSubmit(steel);
                db.SubmitChanges();
            }
        }

        #endregion

        #region 判断编码是否存在
        /// <summary>
        /// 判断编码是否存在
        /// </summary>
        /// <param name="ste_code">编码</param>
        /// <param name="id">Id</param>
        public static bool IsExitSteelCode(string ste_code, string id)
        {
            // Skips the row with the given id, so an edited grade does not clash with its own
            // code. For a new grade, pass an id that no row has.
            var t = Funs.DB.HJGL_BS_Steel.FirstOrDefault(x => x.STE_Code == ste_code && x.STE_ID != id);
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

        /// <summary>
        /// 根据编码获取材料信息
        /// </summary>
        /// <param name="steelCode">编码</param>
        public static Model.HJGL_BS_Steel GetSteelBySteelCode(string steelCode)
        {
            // Returns the first grade with this code, or null; the result depends on codes being
            // unique.
            return Funs.DB.HJGL_BS_Steel.FirstOrDefault(x => x.STE_Code == steelCode);
        }

        /// <summary>
        /// 获取材料数据
        /// </summary>
        public static List<Model.HJGL_BS_Steel> GetSteelList()
        {
            // Only grades with IsUse equal to true are included, sorted by STE_Code.
            List<Model.HJGL_BS_Steel> steelList = Funs.DB.HJGL_BS_Steel.Where(x => x.IsUse == true).OrderBy(x => x.STE_Code).ToList();
            return steelList;
        }
    }
}
