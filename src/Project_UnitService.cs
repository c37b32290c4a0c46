/*
 * Manages the links between projects and units held in Project_Unit. It adds and edits links,
 * deletes them one at a time or per project, and reads them by link ID, by project and unit, or
 * per project. Some queries join Base_Unit to split a project's units by the IsSubUnit flag, so a
 * link whose UnitId has no Base_Unit row is left out of those deletes and lists. Writes go through
 * the Funs.DB context and SubmitChanges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;

namespace BLL
{
    public class Project_UnitService
    {
        /// <summary>
        /// Static accessor for Funs.DB. The methods below declare their own local db or call
        /// Funs.DB directly instead of reading it.
        /// </summary>
        public static Model.SGGLDB db { get { return Funs.DB; } }

        /// <summary>
        /// 增加
        /// </summary>
        public static void AddProject_Unit(Model.Project_Unit unit)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Project_Unit newProject_Unit = new Model.Project_Unit();
            // A new ProjectUnitId is always generated, so any value on the argument is ignored.
            // OutTime and ProjectRange are not copied at insert.
            newProject_Unit.ProjectUnitId = SQLHelper.GetNewID(typeof(Model.Project_Unit));
            newProject_Unit.UnitId = unit.UnitId;
            newProject_Unit.ProjectId = unit.ProjectId;
            newProject_Unit.UnitType = unit.UnitType;
            newProject_Unit.WorkAreaId = unit.WorkAreaId;
            newProject_Unit.InTime = unit.InTime;
            newProject_Unit.Phone = unit.Phone;
            db.Project_Unit.InsertOnSubmit(newProject_Unit);
            db.SubmitChanges();
        }

        /// <summary>
        /// 编辑
        /// </summary>
        public static void UpdateProject_Unit(Model.Project_Unit unit)
        {
            Model.SGGLDB db = Funs.DB;
            // First throws if no link has this ProjectUnitId. UnitId, ProjectId and WorkAreaId
            // keep their stored values, and only the dates, range, type and phone change.
            Model.Project_Unit newProject_Unit = db.Project_Unit.First(e => e.ProjectUnitId == unit.ProjectUnitId);
            newProject_Unit.InTime = unit.InTime;
            newProject_Unit.OutTime = unit.OutTime;
            newProject_Unit.ProjectRange = unit.ProjectRange;
            newProject_Unit.UnitType = unit.UnitType;
            newProject_Unit.Phone = unit.Phone;
            db.SubmitChanges();
        }

        /// <summary>
        /// 删除项目关联
        /// </summary>
        public static void DeleteProject_UnitByProjectUnitId(string projectUnitId)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Project_Unit unit = db.Project_Unit.FirstOrDefault(x => x.ProjectUnitId == projectUnitId);
            // An unknown ID does nothing: no row is deleted and SubmitChanges is not called.
            if (unit != null)
            {
                db.Project_Unit.DeleteOnSubmit(unit);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据项目Id删除关联
        /// </summary>
        /// <param name="projectId">项目Id</param>
        /// <param name="isSubUnit">是否分包</param>
        public static void DeleteProject_UnitByProjectId(string projectId, Boolean isSubUnit)
        {
            // Only links to units whose Base_Unit.IsSubUnit equals isSubUnit are removed. With
            // isSubUnit true, the project's units flagged IsSubUnit go and its other units remain.
            var project_Unit = from x in Funs.DB.Project_Unit
                               join y in Funs.DB.Base_Unit on x.UnitId equals y.UnitId
                               where x.ProjectId == projectId && y.IsSubUnit == isSubUnit
                               select x;
            if (project_Unit.Count() > 0)
            {
                Funs.DB.Project_Unit.DeleteAllOnSubmit(project_Unit);
                Funs.DB.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据项目单位关Id获取项目单位关联信息
        /// </summary>
        /// <param name="projectUnitId">项目单位关联Id</param>
        /// <returns>项目单位关联信息</returns>
        public static Model.Project_Unit GetProject_UnitByProjectUnitId(string projectUnitId)
        {
            Model.Project_Unit project_Unit = Funs.DB.Project_Unit.FirstOrDefault(x => x.ProjectUnitId == projectUnitId);
            return project_Unit;
        }

        /// <summary>
        /// 根据项目Id、单位Id获取项目单位关联信息
        /// </summary>
        /// <param name="projectId">项目ID</param>
        /// <param name="unitId">单位ID</param>
        /// <returns>项目单位关联信息</returns>
        public static Model.Project_Unit GetProject_UnitByProjectIdUnitId(string projectId, string unitId)
        {
            // Returns null when the unit is not linked to the project. If several rows match, the
            // first one the database yields is returned.
            Model.Project_Unit project_Unit = Funs.DB.Project_Unit.FirstOrDefault(x => x.ProjectId == projectId && x.UnitId == unitId);
            return project_Unit;
        }

        /// <summary>
        /// 根据项目Id获取项目单位关联集合
        /// </summary>
        public static List<Model.Project_Unit> GetProjectUnitByProjectId(string projectId)
        {
            return (from x in Funs.DB.Project_Unit where x.ProjectId == projectId select x).ToList();
        }

        /// <summary>
        /// 获取项目单位集合
        /// </summary>
        /// <param name="projectId">项目Id</param>
        /// <param name="type">是否分包</param>
        /// <returns>项目单位集合</returns>
        public static List<Model.Project_Unit> GetProjectUnitList(string projectId, bool type)
        {
            // The inner join drops links without a Base_Unit row, and results are ordered by the
            // unit's UnitCode. A project with units coded 02 and 01 of the requested type lists 01
            // first.
            List<Model.Project_Unit> project_Unit = (from x in Funs.DB.Project_Unit
                                                     join y in Funs.DB.Base_Unit on x.UnitId equals y.UnitId
                                                     where x.ProjectId == projectId && y.IsSubUnit == type
                                                     orderby y.UnitCode
                                                     select x).ToList();
            return project_Unit;
        }
    }
}
