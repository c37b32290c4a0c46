/*
 * Reads, counts, adds, updates and deletes Weld_ProjectPlan rows, which tie a project to a weld id
 * with an amount, requirement and remark. Every member reaches the database through the db
 * property, and each write calls SubmitChanges at once.
 */
using System.Data.SqlClient;
using System;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using Model;

namespace BLL
{
    /// <summary>
    /// All members use the request's context from Funs.DB, so changes tracked by one call stay
    /// visible to later calls of the same request.
    /// </summary>
    public static class ProjectPlanService
    {
        /// <summary>
        /// Each method reads db more than once, for example to insert and then submit. The change
        /// is saved only when Funs.DB returns the same context on repeated reads.
        /// </summary>
        public static SGGLDB db { get { return Funs.DB; } }

        /// <summary>
        /// 根据项目计划项Id查询项目计划项
        /// </summary>
        /// <param name="projectPlanId"></param>
        /// <returns></returns>
        public static Model.Weld_ProjectPlan GetProjectPlanById(string projectPlanId)
        {
            return db.Weld_ProjectPlan.FirstOrDefault(e => e.ProjectPlanId == projectPlanId);
        }

        /// <summary>
        /// 根据焊口类型Id查询项目计划项
        /// </summary>
        /// <param name="weldId"></param>
        /// <returns></returns>
        public static Model.Weld_ProjectPlan GetProjectPlanByWeldId(string projectId, string weldId)
        {
            // If a project holds several plans for one weld id, one of them is returned with no
            // ordering applied.
            return db.Weld_ProjectPlan.FirstOrDefault(e => e.ProjectId == projectId && e.WeldId == weldId);
        }

        /// <summary>
        /// 根据焊口类型Id查询项目计划项数量
        /// </summary>
        /// <param name="weldId"></param>
        /// <returns></returns>
        public static int GetProjectPlanNumByWeldId(string weldId)
        {
            // No project filter is applied, so the count spans every project that uses this weld
            // id.
            return db.Weld_ProjectPlan.Where(x => x.WeldId == weldId).Count();
        }

        /// <summary>
        /// 添加项目计划项
        /// </summary>
        /// <param name="projectPlan"></param>
        public static void AddProjectPlan(Model.Weld_ProjectPlan projectPlan)
        {
            // Inserts a fresh entity carrying only these six fields, so the caller's object is
            // never attached to the context. ProjectPlanId must already be set, since nothing here
            // generates it.
            Model.Weld_ProjectPlan newProjectPlan = new Model.Weld_ProjectPlan
            {
                ProjectPlanId = projectPlan.ProjectPlanId,
                ProjectId = projectPlan.ProjectId,
                WeldId = projectPlan.WeldId,
                PlanAmount = projectPlan.PlanAmount,
                WeldRequire = projectPlan.WeldRequire,
                Remark = projectPlan.Remark,
            };

            db.Weld_ProjectPlan.InsertOnSubmit(newProjectPlan);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改项目计划项
        /// </summary>
        /// <param name="projectPlan"></param>
        public static void UpdateProjectPlan(Model.Weld_ProjectPlan projectPlan)
        {
            // ProjectId is not copied, so an update cannot move a plan to another project. An
            // unknown id makes the call a no-op.
            Model.Weld_ProjectPlan newProjectPlan = db.Weld_ProjectPlan.FirstOrDefault(e => e.ProjectPlanId == projectPlan.ProjectPlanId);
            if (newProjectPlan != null)
            {
                newProjectPlan.WeldId = projectPlan.WeldId;
                newProjectPlan.PlanAmount = projectPlan.PlanAmount;
                newProjectPlan.WeldRequire = projectPlan.WeldRequire;
                newProjectPlan.Remark = projectPlan.Remark;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据项目计划项Id删除项目计划项
        /// </summary>
        /// <param name="projectPlanId"></param>
        public static void DeleteProjectPlanById(string projectPlanId)
        {
            Model.Weld_ProjectPlan projectPlan = db.Weld_ProjectPlan.FirstOrDefault(e => e.ProjectPlanId == projectPlanId);
            // A missing id makes the delete a silent no-op.
            if (projectPlan != null)
            {
                db.Weld_ProjectPlan.DeleteOnSubmit(projectPlan);
                db.SubmitChanges();
            }
        }
    }
}
