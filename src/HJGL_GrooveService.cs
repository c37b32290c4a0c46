/*
 * Handles groove type rows in HJGL_BS_SlopeType, each carrying an ID, a JST_Code, a name and a
 * remark. Unlike the other base-data services here, adding builds its own key with
 * SQLHelper.GetNewID, so the caller's JST_ID is ignored on insert. IsExitJSTCode tests a code
 * against all other rows. Rows can be fetched either by ID or by code, and the list is sorted by
 * JST_Code.
 */
using System.Collections.Generic;
using System.Linq;

namespace BLL
{
    /// <summary>
    /// 坡口种类信息服务类
    /// </summary>
    public static class HJGL_GrooveService
    {
        /// <summary>
        /// 根据坡口种类信息ID查询坡口种类信息
        /// </summary>
        /// <param name="jst_id">坡口种类信息ID</param>
        /// <returns>坡口种类信息</returns>
        public static Model.HJGL_BS_SlopeType GetSlopeTypeByJSTID(string jst_id)
        {
            return Funs.DB.HJGL_BS_SlopeType.FirstOrDefault(e => e.JST_ID == jst_id);
        }

        /// <summary>
        /// 添加坡口种类信息
        /// </summary>
        /// <param name="slopeType">坡口种类信息实体</param>
        public static void AddSlopeType(Model.HJGL_BS_SlopeType slopeType)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_BS_SlopeType newslopeType = new Model.HJGL_BS_SlopeType
            {
                JST_ID = SQLHelper.GetNewID(typeof(Model.HJGL_BS_SlopeType)),
                JST_Code = slopeType.JST_Code,
                JST_Name = slopeType.JST_Name,
                JST_Remark = slopeType.JST_Remark,
            };
            db.HJGL_BS_SlopeType.InsertOnSubmit(newslopeType);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改坡口种类信息
        /// </summary>
        /// <param name="slopeType">坡口种类信息实体</param>
        public static void UpdateSlopeType(Model.HJGL_BS_SlopeType slopeType)
        {
            Model.SGGLDB db = Funs.DB;
            // Only a row that exists gets its JST_Code, JST_Name and JST_Remark changed. An
            // unknown JST_ID leaves the table untouched.
            var newslopeType = db.HJGL_BS_SlopeType.FirstOrDefault(e => e.JST_ID == slopeType.JST_ID);
            if (newslopeType != null)
            {
                newslopeType.JST_Code = slopeType.JST_Code;
                newslopeType.JST_Name = slopeType.JST_Name;
                newslopeType.JST_Remark = slopeType.JST_Remark;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 删除坡口种类信息
        /// </summary>
        /// <param name="jst_id">坡口种类信息ID</param>
        public static void DeleteSlopeType(string jst_id)
        {
            Model.SGGLDB db = Funs.DB;
            var delslopeType = db.HJGL_BS_SlopeType.FirstOrDefault(e => e.JST_ID == jst_id);
            if (delslopeType != null)
            {
                db.HJGL_BS_SlopeType.DeleteOnSubmit(delslopeType);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 即验证焊接工艺卡坡口种类是否存在
        /// </summary>
        /// <param name="jst_code">坡口种类编号</param>
        /// <param name="id">排除的坡口种类ID</param>
        /// <returns>存在返回true</returns>
        public static bool IsExitJSTCode(string jst_code, string id)
        {
            // Excluding id lets an edit keep its own code. With code V1 stored under ID s1, (V1,
            // s1) returns false and (V1, s2) returns true.
            Model.HJGL_BS_SlopeType result = Funs.DB.HJGL_BS_SlopeType.FirstOrDefault(x => x.JST_Code == jst_code && x.JST_ID != id);
            if (result != null)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// 根据坡口编号获取坡口信息
        /// </summary>
        /// <param name="slopeTypeCode">坡口编号</param>
        /// <returns>坡口种类信息</returns>
        public static Model.HJGL_BS_SlopeType GetSlopeTypeBySlopeTypeCode(string slopeTypeCode)
        {
            // If several rows share the code, whichever row the query returns first is used.
            // Returns null when none match.
            return Funs.DB.HJGL_BS_SlopeType.FirstOrDefault(x => x.JST_Code == slopeTypeCode);
        }


        /// <summary>
        /// 获取焊接工艺卡坡口种类列表
        /// </summary>
        /// <returns>按编号排序的坡口种类列表</returns>
        public static List<Model.HJGL_BS_SlopeType> GetSlopeTypeNameList()
        {
            // Loads every groove type in one query, ordered by JST_Code.
            return Funs.DB.HJGL_BS_SlopeType.OrderBy(x => x.JST_Code).ToList();
        }
    }
}
