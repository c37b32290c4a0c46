/*
 * Manages design standard records in HJGL_BS_Standard, each holding only a code and a remark
 * besides its StandardId key. New rows get a key from SQLHelper.GetNewID. Update and delete locate
 * the stored row by StandardId and skip silently when it is absent. Every write is committed by
 * its own SubmitChanges. IsExitStandardCode checks that a code is not already used by another row;
 * the list is ordered by StandardCode.
 */
using System.Collections.Generic;
using System.Linq;
using Model;

namespace BLL
{
    /// <summary>
    /// 设计规范标准
    /// </summary>
    public static class HJGL_StandardService
    {
        /// <summary>
        /// 根据ID获取设计规范标准
        /// </summary>
        /// <param name="standardId"></param>
        /// <returns></returns>
        public static Model.HJGL_BS_Standard GetStandardById(string standardId)
        {
            // Returns null when nothing matches.
            return Funs.DB.HJGL_BS_Standard.FirstOrDefault(e => e.StandardId == standardId);
        }

        /// <summary>
        /// 获取标准规范
        /// </summary>
        /// <returns></returns>
        public static List<Model.HJGL_BS_Standard> GetStandardList()
        {
            // Loads every standard at once, ordered by code.
            return Funs.DB.HJGL_BS_Standard.OrderBy(x => x.StandardCode).ToList();
        }

        /// <summary>
        /// 添加设计规范标准
        /// </summary>
        /// <param name="standard"></param>
        public static void AddStandard(Model.HJGL_BS_Standard standard)
        {
            Model.SGGLDB db = Funs.DB;
            // The key comes from SQLHelper.GetNewID, not from the argument, so only StandardCode
            // and Remark are taken from the caller.
            Model.HJGL_BS_Standard newStandard = new HJGL_BS_Standard
            {
                StandardId=SQLHelper.GetNewID(typeof(Model.HJGL_BS_Standard)),
                StandardCode=standard.StandardCode,
                Remark=standard.Remark
            };
            db.HJGL_BS_Standard.InsertOnSubmit(newStandard);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改设计规范标准
        /// </summary>
        /// <param name="standard"></param>
        public static void UpdateStandard(Model.HJGL_BS_Standard standard)
        {
            Model.SGGLDB db = Funs.DB;
            // If the id is unknown, nothing is written and no error is raised, so the caller
            // cannot tell that the update missed.
            Model.HJGL_BS_Standard newStandred = db.HJGL_BS_Standard.FirstOrDefault(e => e.StandardId == standard.StandardId);
            if (newStandred != null)
            {
                newStandred.StandardCode = standard.StandardCode;
                newStandred.Remark = standard.Remark;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 删除设计规范标准
        /// </summary>
        /// <param name="standardId"></param>
        public static void DeleteStandardById(string standardId)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_BS_Standard standard = db.HJGL_BS_Standard.FirstOrDefault(e => e.StandardId == standardId);
            if (standard != null)
            {
                db.HJGL_BS_Standard.DeleteOnSubmit(standard);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 是否存在标准规范代码
        /// </summary>
        /// <param name="standardCode"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool IsExitStandardCode(string standardCode, string id)
        {
            // A true result means some other row already holds this code. Excluding the given id
            // lets a record be saved again with its own unchanged code.
            HJGL_BS_Standard standard = Funs.DB.HJGL_BS_Standard.FirstOrDefault(x => x.StandardCode == standardCode && x.StandardId != id);
            if (standard != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

    }
}
