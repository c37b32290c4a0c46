/*
 * Reads and writes construction-stage records (Project_Installation) through the shared Funs.DB
 * context. It covers a duplicate check, lookups, insert, update and delete, and builds dropdown
 * ListItem arrays. Each write method loads or creates an entity in that context and calls
 * SubmitChanges straight away. The add and update methods do no name or code uniqueness check of
 * their own; IsExistInstallation supplies that test within one project.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using Model;

namespace BLL
{
    /// <summary>
    /// 施工阶段
    /// </summary>
    public class Project_InstallationService
    {
        /// <summary>
        /// 根据名称或编号判断施工阶段是否存在
        /// </summary>
        /// <param name="installationId">施工阶段ID</param>
        /// <param name="installationName">施工阶段名称</param>
        /// <param name="installationCode">施工阶段编号</param>
        /// <param name="projectId">项目ID</param>
        /// <returns>是否存在</returns>
        public static bool IsExistInstallation(string installationId, string installationName, string installationCode, string projectId)
        {
            bool isExist = false;
            // A null id means a record that has not been saved yet. Any row in the same project
            // that matches either the name or the code is a duplicate; for example, name "B" with
            // code "01" clashes with an existing row "A"/"01".
            if (installationId == null)
            {
                var item = Funs.DB.Project_Installation.FirstOrDefault(x => (x.InstallationName == installationName || x.InstallationCode == installationCode) && x.ProjectId == projectId);
                if (item != null)
                {
                    isExist = true;
                }
            }
            else
            {
                // When editing, the record's own row is excluded, so saving it with its current
                // name and code does not count as a clash.
                var item = Funs.DB.Project_Installation.FirstOrDefault(x => (x.InstallationName == installationName || x.InstallationCode == installationCode) && x.ProjectId == projectId && x.InstallationId != installationId);
                if (item != null)
                {
                    isExist = true;
                }
            }
            return isExist;
        }

        /// <summary>
        /// 根据名称取得对象
        /// </summary>
        /// <param name="InstallationName">施工阶段名称</param>
        /// <returns>施工阶段</returns>
        public static Model.Project_Installation GetInstallationByName(string InstallationName)
        {
            // Not limited to a project, so if two projects share a name, whichever row the
            // database returns first wins; returns null when there is no match.
            return Funs.DB.Project_Installation.Where(x => x.InstallationName == InstallationName).FirstOrDefault();
        }

        /// <summary>
        /// 根据Id取得对象
        /// </summary>
        /// <param name="InstallationId">施工阶段ID</param>
        /// <returns>施工阶段</returns>
        public static Model.Project_Installation GetInstallationByInstallationId(string InstallationId)
        {
            // The id is compared in its string form against the given string; returns null when no
            // row matches.
            return Funs.DB.Project_Installation.FirstOrDefault(e => e.InstallationId.ToString() == InstallationId);
        }

        /// <summary>
        /// 添加施工阶段信息
        /// </summary>
        public static void AddInstallation(Model.Project_Installation installation)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Project_Installation newInstallation = new Model.Project_Installation();
            // The caller supplies the key; unlike AddNoticeSign, no new id is generated here.
            newInstallation.InstallationId = installation.InstallationId;
            newInstallation.ProjectId = installation.ProjectId;
            newInstallation.InstallationCode = installation.InstallationCode;
            newInstallation.InstallationName = installation.InstallationName;
            newInstallation.StartDate = installation.StartDate;
            newInstallation.EndDate = installation.EndDate;
            newInstallation.Weights = installation.Weights;
            newInstallation.WeightsMoney = installation.WeightsMoney;
            // ACycle, BCycle, CCycle and SortIndex are not copied on insert; only
            // UpdateInstallation sets them.
            newInstallation.Def = installation.Def;
            newInstallation.IsUsed = installation.IsUsed;
            db.Project_Installation.InsertOnSubmit(newInstallation);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改施工阶段信息
        /// </summary>
        public static void UpdateInstallation(Model.Project_Installation installation)
        {
            Model.SGGLDB db = Funs.DB;
            // First throws InvalidOperationException if no row has this id. ProjectId is not
            // copied, so an update cannot move a stage to another project.
            Model.Project_Installation newInstallation = db.Project_Installation.First(e => e.InstallationId == installation.InstallationId);
            newInstallation.InstallationCode = installation.InstallationCode;
            newInstallation.InstallationName = installation.InstallationName;
            newInstallation.ACycle = installation.ACycle;
            newInstallation.BCycle = installation.BCycle;
            newInstallation.CCycle = installation.CCycle;
            newInstallation.StartDate = installation.StartDate;
            newInstallation.EndDate = installation.EndDate;
            newInstallation.Weights = installation.Weights;
            newInstallation.WeightsMoney = installation.WeightsMoney;
            newInstallation.IsUsed = installation.IsUsed;
            newInstallation.Def = installation.Def;
            newInstallation.SortIndex = installation.SortIndex;
            db.SubmitChanges();
        }

        /// <summary>
        /// 根据施工阶段Id删除施工阶段信息
        /// </summary>    
        /// <param name="InstallationId">施工阶段ID</param>
        public static void DeleteInstallation(string InstallationId)
        {
            var db = Funs.DB;
            // When no row matches, nothing is deleted and no error is raised.
            var item = db.Project_Installation.FirstOrDefault(e => e.InstallationId.ToString() == InstallationId);
            if (item != null)
            {
                db.Project_Installation.DeleteOnSubmit(item);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据工程项目Id获取施工阶段列表(下拉框)
        /// </summary>    
        /// <param name="projectId">项目ID</param>
        public static ListItem[] GetInstallationList(string projectId)
        {
            var installation = (from x in Funs.DB.Project_Installation
                          where x.ProjectId == projectId
                          select x).ToList();
            // The array has one slot per stage, with the name as the text and the id string as the
            // value. There is no OrderBy, so the order is whatever the database returns.
            ListItem[] item = new ListItem[installation.Count()];
            for (int i = 0; i < installation.Count(); i++)
            {
                item[i] = new ListItem(installation[i].InstallationName, installation[i].InstallationId.ToString());
            }
            return item;
        }

        /// <summary>
        /// 根据工程项目Id和单位Id获取施工阶段列表(下拉框)
        /// </summary>    
        /// <param name="projectId">项目ID</param>
        /// <param name="unitId">单位ID</param>
        public static ListItem[] GetInstallationList(string projectId,string unitId)
        {
            // The join gives one row per matching work area. Distinct collapses these, so a stage
            // with three work areas of this unit yields a single item. The result is sorted by id.
            var installation = (from x in Funs.DB.Project_Installation
                                join y in Funs.DB.Project_WorkArea on x.InstallationId equals y.InstallationId
                                where x.ProjectId == projectId
                                && y.UnitId==unitId
                                select x).Distinct().OrderBy(x => x.InstallationId).ToList();
            ListItem[] item = new ListItem[installation.Count()];
            for (int i = 0; i < installation.Count(); i++)
            {
                // A null name becomes empty display text instead of being passed on as null.
                item[i] = new ListItem(installation[i].InstallationName ?? "", installation[i].InstallationId.ToString());
            }
            return item;
        }

        /// <summary>
        /// 根据工程项目Id判断是否包含施工阶段信息
        /// </summary>    
        /// <param name="projectId">项目ID</param>
        public static bool IsExitProjectInstallation(string projectId)
        {
            var list = from x in Funs.DB.Project_Installation
                       where x.ProjectId == projectId
                       select x;
            // Count is run by the database as a COUNT over the project's stages, so true means at
            // least one stage exists.
            if (list.Count() > 0)
            {
                return true;
            }
            return false;
        }
    }
}
