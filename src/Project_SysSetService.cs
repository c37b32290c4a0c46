/*
 * Reads and writes per-project system settings keyed by the pair SetId and ProjectId. AddSet
 * inserts a row with the caller's keys, and UpdateSet changes an existing one.
 */
using System.Linq;
using Model;

namespace BLL
{
    /// <summary>
    /// LigerUI系统设置服务类
    /// </summary>
    public static class Project_SysSetService
    {
        /// <summary>
        /// 是否自动生成项目编号
        /// </summary>
        /// <returns>是/否</returns>
        public static bool? IsAuto(string setId,string projectId)
        {
            var varSet = Funs.DB.Project_Sys_Set.Where(x => x.SetId == setId && x.ProjectId== projectId);
            // First throws InvalidOperationException when no setting matches, unlike
            // GetSysSetBySetId, which returns null.
            return varSet.First().IsAuto;
        }

        /// <summary>
        /// 根据系统设置ID获取系统设置信息
        /// </summary>
        /// <param name="setId">系统设置ID</param>
        /// <returns>系统设置信息</returns>
        public static Model.Project_Sys_Set GetSysSetBySetId(string setId,string projectId)
        {
            return Funs.DB.Project_Sys_Set.Where(x => x.SetId == setId && x.ProjectId== projectId).FirstOrDefault();
        }

        /// <summary>
        /// 添加系统设置
        /// </summary>
        /// <param name="set">系统设置实体</param>
        public static void AddSet(Model.Project_Sys_Set set)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Project_Sys_Set newSet = new Model.Project_Sys_Set();
            // No key is generated here: SetId and ProjectId come from the argument, so the caller
            // supplies the identifying pair.
            newSet.SetId = set.SetId;
            newSet.ProjectId = set.ProjectId;
            newSet.SetName = set.SetName;
            newSet.IsAuto = set.IsAuto;
            newSet.SetValue = set.SetValue;
            db.Project_Sys_Set.InsertOnSubmit(newSet);
            db.SubmitChanges();
        }

        /// <summary>
        /// 更新系统设置
        /// </summary>
        /// <param name="set">系统设置实体</param>
        public static void UpdateSet(Model.Project_Sys_Set set)
        {
            Model.SGGLDB db = Funs.DB;
            // First throws when the pair has no row. Only IsAuto and SetValue are overwritten, so
            // SetName keeps its stored value.
            var newSet = db.Project_Sys_Set.First(e => e.SetId == set.SetId && e.ProjectId == set.ProjectId);
            newSet.IsAuto = set.IsAuto;
            newSet.SetValue = set.SetValue;           
            db.SubmitChanges();
        }
    }
}
