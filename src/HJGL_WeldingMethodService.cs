/*
 * Keeps the welding method records in HJGL_BS_WeldMethod, keyed by WME_ID and identified by
 * WME_Code. New rows get a key from SQLHelper.GetNewID and copy in the code, name and remark.
 * Update and delete load the row by WME_ID first and skip the write when it is missing, and each
 * change is committed with SubmitChanges. IsExitWMECode is the only duplicate check in this set
 * that treats a null id as "no record to exclude", so it can be called before an add as well as
 * before an edit.
 */
using System.Collections.Generic;
using System.Linq;
using Model;

namespace BLL
{
    /// <summary>
    /// 焊接方法
    /// </summary>
    public static class HJGL_WeldingMethodService
    {
        /// <summary>
        /// 根据ID获取焊接方法
        /// </summary>
        /// <param name="wme_id"></param>
        /// <returns></returns>
        public static Model.HJGL_BS_WeldMethod GetWeldMethodByWMEID(string wme_id)
        {
            // Null when no method has this id.
            return Funs.DB.HJGL_BS_WeldMethod.FirstOrDefault(e => e.WME_ID == wme_id);
        }

        /// <summary>
        /// 添加焊接方法
        /// </summary>
        /// <param name="weldMethod"></param>
        public static void AddWeldMethod(Model.HJGL_BS_WeldMethod weldMethod)
        {
            Model.SGGLDB db = Funs.DB;
            // The key is generated here, and any WME_ID set on the argument is not used.
            string newKeyID = SQLHelper.GetNewID(typeof(Model.HJGL_BS_WeldMethod));
            Model.HJGL_BS_WeldMethod newWeldMethod = new Model.HJGL_BS_WeldMethod();
            newWeldMethod.WME_ID = newKeyID;
            newWeldMethod.WME_Code = weldMethod.WME_Code;
            newWeldMethod.WME_Name = weldMethod.WME_Name;
            newWeldMethod.WME_Remark = weldMethod.WME_Remark;
            db.HJGL_BS_WeldMethod.InsertOnSubmit(newWeldMethod);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改焊接方法
        /// </summary>
        /// <param name="weldMethod"></param>
        public static void UpdateWeldMethod(Model.HJGL_BS_WeldMethod weldMethod)
        {
            Model.SGGLDB db = Funs.DB;
            // Edits change only the code, name and remark on the loaded row. An unknown id leads
            // to no write and no error.
            Model.HJGL_BS_WeldMethod newWeldMethod = db.HJGL_BS_WeldMethod.FirstOrDefault(e => e.WME_ID == weldMethod.WME_ID);
            if (newWeldMethod != null)
            {
                newWeldMethod.WME_Code = weldMethod.WME_Code;
                newWeldMethod.WME_Name = weldMethod.WME_Name;
                newWeldMethod.WME_Remark = weldMethod.WME_Remark;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 删除焊接方法
        /// </summary>
        /// <param name="wme_id"></param>
        public static void DeleteWeldMethod(string wme_id)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_BS_WeldMethod weldMethod = db.HJGL_BS_WeldMethod.FirstOrDefault(e => e.WME_ID == wme_id);
            if (weldMethod != null)
            {
                db.HJGL_BS_WeldMethod.DeleteOnSubmit(weldMethod);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 判断焊接方法代码是否存在
        /// </summary>
        /// <param name="wme_code"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool IsExitWMECode(string wme_code, string id)
        {
            // With id null, every row with this code counts, so adding code "GTAW" when one exists
            // gives true. With an id, that row is skipped, so re-saving a method with its own code
            // gives false.
            Model.HJGL_BS_WeldMethod weldMethod = Funs.DB.HJGL_BS_WeldMethod.FirstOrDefault(x => x.WME_Code == wme_code && (id == null || x.WME_ID != id));
            if (weldMethod != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 获取所有焊接方法
        /// </summary>
        /// <returns></returns>
        public static List<Model.HJGL_BS_WeldMethod> GetWeldMethodNameList()
        {
            // Returns every method, ordered by WME_Code.
            var list = Funs.DB.HJGL_BS_WeldMethod.OrderBy(x => x.WME_Code).ToList();
            return list;
        }

        /// <summary>
        /// 通过焊接方法code获取焊接方法
        /// </summary>
        /// <param name="wmeCode"></param>
        /// <returns></returns>
        public static Model.HJGL_BS_WeldMethod GetMethodByMethodCode(string wmeCode)
        {
            // Null for an unknown code. When codes repeat, this unordered query does not fix which
            // row is returned.
            return Funs.DB.HJGL_BS_WeldMethod.FirstOrDefault(x => x.WME_Code == wmeCode);
        }
    }
}
