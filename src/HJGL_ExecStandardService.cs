/*
 * Maintains execution standard rows in HJGL_BS_ExecStandard through Funs.DB, looked up by
 * ExecStandardId. Adding inserts a copy of the caller's fields. Editing changes only
 * ExecStandardName and Def on the row found by ID, and deleting removes that row. Both edit and
 * delete do nothing when the ID is not found. The list method returns all standards sorted by
 * name.
 */
using System.Collections.Generic;
using System.Linq;

namespace BLL
{

    /// <summary>
    /// 执行标准信息服务类
    /// </summary>
    public static class HJGL_ExecStandardService
    {           

        /// <summary>
        /// 根据执行标准ID查询执行标准信息
        /// </summary>
        /// <param name="execStandardId">执行标准ID</param>
        /// <returns>执行标准信息</returns>
        public static Model.HJGL_BS_ExecStandard GetExecStandardById(string execStandardId)
        {
            return Funs.DB.HJGL_BS_ExecStandard.FirstOrDefault(e => e.ExecStandardId == execStandardId);
        }
        
        /// <summary>
        /// 添加执行标准信息
        /// </summary>
        /// <param name="execStandard">执行标准信息实体</param>
        public static void AddExecStandard(Model.HJGL_BS_ExecStandard execStandard)
        {
            Model.SGGLDB db = Funs.DB;
            // The key is the caller's ExecStandardId. No ID is generated here and no name check is
            // made before inserting.
            Model.HJGL_BS_ExecStandard newExecStandard = new Model.HJGL_BS_ExecStandard
            {
                ExecStandardId = execStandard.ExecStandardId,
                ExecStandardName = execStandard.ExecStandardName,
                Def = execStandard.Def,
            };

            db.HJGL_BS_ExecStandard.InsertOnSubmit(newExecStandard);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改执行标准信息
        /// </summary>
        /// <param name="execStandard">执行标准信息实体</param>
        public static void UpdateExecStandard(Model.HJGL_BS_ExecStandard execStandard)
        {
            Model.SGGLDB db = Funs.DB;
            // Returns null for an unknown ID. In that case nothing is written and no error is
            // raised.
            var newExecStandard = db.HJGL_BS_ExecStandard.FirstOrDefault(e => e.ExecStandardId == execStandard.ExecStandardId);
            if (newExecStandard != null)
            {
                newExecStandard.ExecStandardName = execStandard.ExecStandardName;
                newExecStandard.Def = execStandard.Def;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 删除执行标准信息
        /// </summary>
        /// <param name="execStandardId">执行标准ID</param>
        public static void DeleteExecStandardById(string execStandardId)
        {
            Model.SGGLDB db = Funs.DB;
            // The row is loaded through the same db context that runs DeleteOnSubmit, because LINQ
            // to SQL can only delete an entity that context is tracking.
            var delExecStandard = db.HJGL_BS_ExecStandard.FirstOrDefault(e => e.ExecStandardId == execStandardId);
            if (delExecStandard != null)
            {
                db.HJGL_BS_ExecStandard.DeleteOnSubmit(delExecStandard);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 获取执行标准列表
        /// </summary>
        /// <returns>按名称排序的执行标准列表</returns>
        public static List<Model.HJGL_BS_ExecStandard> GetExecStandardNameList()
        {
            // Returns all standards ordered by ExecStandardName, or an empty list when the table
            // is empty.
            return Funs.DB.HJGL_BS_ExecStandard.OrderBy(x => x.ExecStandardName).ToList();
        }
    }
}
