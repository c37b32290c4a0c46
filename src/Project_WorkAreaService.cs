/*
 * Manages Project_WorkArea rows: lookups by id, code, name, installation or unit, a code check,
 * counts, ordered lists, and insert, update and delete. Reads go through Funs.DB; writes go
 * through the static db property, which evaluates Funs.DB on each access. Each tracking call and
 * its later SubmitChanges therefore depend on those accesses yielding the same context. The key is
 * generated on insert, and update and delete do nothing when the id is not found. The code check
 * scopes codes to a project and installation, so lookups across a whole project can meet more than
 * one row with one code.
 */
using System.Collections.Generic;
using System.Linq;

namespace BLL
{
    /// <summary>
    /// 作业区域管理
    /// </summary>
    public static class Project_WorkAreaService
    {
        /// <summary>
        /// 数据库上下文
        /// </summary>
        public static Model.SGGLDB db { get { return Funs.DB; } }

        /// <summary>
        /// 根据作业区域Id取得区域
        /// </summary>
        /// <param name="workAreaId"></param>
        /// <returns></returns>
        public static Model.Project_WorkArea getWorkAreaByWorkAreaId(string workAreaId)
        {
            // Returns null when no area has this id.
            return Funs.DB.Project_WorkArea.FirstOrDefault(e => e.WorkAreaId == workAreaId);

        }
        
        /// <summary>
        /// 验证作业区域编码是否已存在
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="workAreaCode"></param>
        /// <param name="workAreaId"></param>
        /// <param name="installationId"></param>
        /// <returns></returns>
        public static bool IsExistWorkAreaCode(string projectId, string workAreaCode, string workAreaId, string installationId)
        {
            // A clash needs the same project, installation and code on a row other than
            // workAreaId, so an area keeps its own code on edit and a code may recur under another
            // installation. Example: code A1 used in installation I1 is reported for a new area in
            // I1 but not for one in I2.
            Model.Project_WorkArea workArea = Funs.DB.Project_WorkArea.FirstOrDefault(x => x.ProjectId == projectId && x.WorkAreaCode == workAreaCode && x.InstallationId == installationId && x.WorkAreaId != workAreaId);
            if (workArea != null)
            {
                return true;
            }
            else
            {
                return false;
            }          
        }

        /// <summary>
        /// 增加作业区域
        /// </summary>
        /// <param name="workArea"></param>
        public static void AddWorkArea(Model.Project_WorkArea workArea)
        {
            // The key comes from SQLHelper.GetNewID, and any WorkAreaId on the argument is
            // ignored. A caller that needs the new key has to look the row up again, for instance
            // by code.
            string newKeyID = SQLHelper.GetNewID(typeof(Model.Project_WorkArea));

            Model.Project_WorkArea newWorkArea = new Model.Project_WorkArea();
            newWorkArea.WorkAreaId = newKeyID;
            newWorkArea.WorkAreaCode = workArea.WorkAreaCode;
            newWorkArea.UnitId = workArea.UnitId;
            newWorkArea.InstallationId = workArea.InstallationId;
            newWorkArea.ProjectId = workArea.ProjectId;
            newWorkArea.Def = workArea.Def;
            newWorkArea.WorkAreaName = workArea.WorkAreaName;
            newWorkArea.SupervisorUnitId = workArea.SupervisorUnitId;
            // Inserts through the static db property, which is the request's context (Funs.DB),
            // the one the lookups in this class read from.
            db.Project_WorkArea.InsertOnSubmit(newWorkArea);
            db.SubmitChanges();
        }

        /// <summary>
        /// 根据作业区域Id修改作业区域信息
        /// </summary>
        /// <param name="workArea"></param>
        public static void updateWorkArea(Model.Project_WorkArea workArea)
        {
            // A missing id is skipped silently, so this method gives the caller no sign of whether
            // anything was saved.
            Model.Project_WorkArea newWorkArea = db.Project_WorkArea.FirstOrDefault(e => e.WorkAreaId== workArea.WorkAreaId);
            if (newWorkArea != null)
            {               
                newWorkArea.InstallationId = workArea.InstallationId;
                newWorkArea.WorkAreaCode = workArea.WorkAreaCode;
                newWorkArea.UnitId = workArea.UnitId;
                // Assigns the key the value it was found by, so the key does not change.
                newWorkArea.WorkAreaId = workArea.WorkAreaId;
                newWorkArea.ProjectId = workArea.ProjectId;
                newWorkArea.Def = workArea.Def;
                newWorkArea.WorkAreaName = workArea.WorkAreaName;
                newWorkArea.SupervisorUnitId = workArea.SupervisorUnitId;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据作业区域Id删除作业区域信息
        /// </summary>
        /// <param name="workAreaId"></param>
        public static void DeleteWorkArea(string workAreaId)
        {
            // Deleting an unknown id does nothing instead of throwing.
            Model.Project_WorkArea workArea = db.Project_WorkArea.FirstOrDefault(e => e.WorkAreaId == workAreaId);
            if (workArea != null)
            {
                db.Project_WorkArea.DeleteOnSubmit(workArea);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 查询作业区域
        /// </summary>
        /// <param name="WorkAreaId"></param>
        public static int GeWorkAreaCountByWorkAreaId(string WorkAreaId)
        {
            // ToList loads the matching rows into memory and counts them there; the result is zero
            // when the id is absent.
            List<Model.Project_WorkArea> workArea = Funs.DB.Project_WorkArea.Where(x => x.WorkAreaId == WorkAreaId).ToList();
            return workArea.Count();
        }

        /// <summary>
        /// 查询作业区域
        /// </summary>
        /// <param name="unitId"></param>
        public static int GetWorkAreaCountByUnitId(string unitId)
        {
            // Counts the unit's areas across all projects, since no project filter is applied.
            List<Model.Project_WorkArea> workArea = Funs.DB.Project_WorkArea.Where(x => x.UnitId == unitId).ToList();
            return workArea.Count();
        }

        /// <summary>
        /// 根据编号查询作业区域信息
        /// </summary>
        /// <param name="workAreaCode"></param>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public static Model.Project_WorkArea GetWorkAreaByWorkAreaCode(string workAreaCode, string projectId)
        {
            // This lookup ignores installation, while codes only need to differ within an
            // installation. With the same code in two installations of one project, it returns one
            // of them, and no ordering decides which.
            return Funs.DB.Project_WorkArea.FirstOrDefault(x => x.WorkAreaCode == workAreaCode && x.ProjectId == projectId);
        }

        /// <summary>
        /// 根据名称查询作业区域信息
        /// </summary>
        /// <param name="workAreaName"></param>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public static Model.Project_WorkArea GetWorkAreaByWorkAreaName(string workAreaName, string projectId)
        {
            return Funs.DB.Project_WorkArea.FirstOrDefault(x => x.WorkAreaName == workAreaName && x.ProjectId == projectId);
        }

         /// <summary>
         /// Returns a single area even though an installation can hold several; no ordering fixes
         /// which one comes back.
         /// </summary>
         public static Model.Project_WorkArea GetWorkAreaByInstallationId(string installationId)
        {
           return Funs.DB.Project_WorkArea.FirstOrDefault(x => x.InstallationId == installationId);
        }

        /// <summary>
        /// 根据项目及施工单位取得作业区域列表
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="unitId"></param>
        /// <returns></returns>
        public static List<Model.Project_WorkArea> GetWorkAreaListByUnit(string projectId, string unitId)
        {
            // Sorts by WorkAreaCode as text, so "10" comes before "2".
            List<Model.Project_WorkArea> getWorkAreaList = Funs.DB.Project_WorkArea.Where(x =>x.UnitId==unitId && x.ProjectId == projectId).OrderBy(x => x.WorkAreaCode).ToList();
            return getWorkAreaList;
        }

        /// <summary>
        /// 根据项目Id取得作业区域列表
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public static List<Model.Project_WorkArea> GetWorkAreaList(string projectId)
        {
            List<Model.Project_WorkArea> getWorkAreaList = Funs.DB.Project_WorkArea.Where(x => x.ProjectId == projectId).OrderBy(x => x.WorkAreaCode).ToList();
            return getWorkAreaList;
        }
        
        /// <summary>
        /// 取得作业区域列表
        /// </summary>
        /// <returns></returns>
        public static List<Model.Project_WorkArea> GetWorkAreaList()
        {
            // Applies no filter and returns the areas of every project, ordered by code.
            List<Model.Project_WorkArea> getWorkAreaList = (from x in Funs.DB.Project_WorkArea                                                                orderby x.WorkAreaCode select x).ToList();
            return getWorkAreaList;
        }

        /// <summary>
        /// 根据分项工程及施工单位取得作业区域列表
        /// </summary>
        /// <param name="installationId"></param>
        /// <param name="unitId"></param>
        /// <returns></returns>
        public static List<Model.Project_WorkArea> GetWorkAreaListByInstallationIdUnitId(string installationId, string unitId)
        {
            // Filters by installation and unit but not by project.
            List<Model.Project_WorkArea> getWorkAreaList = Funs.DB.Project_WorkArea.Where(x => x.InstallationId == installationId && x.UnitId == unitId).OrderBy(x => x.WorkAreaCode).ToList();
            return getWorkAreaList;
        }
    }
}
