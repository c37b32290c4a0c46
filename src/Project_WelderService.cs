/*
 * Reads and writes Project_Welder rows, each tying a WED_ID to a project with selection and
 * approval fields. Lookups go by row Id or by project, and the add, update and delete methods each
 * submit their change at once through the shared context.
 */
using System.Collections.Generic;
using System.Linq;
using Model;

namespace BLL
{
    public static class Project_WelderService
    {
        /// <summary>
        /// The context of the current request (Funs.DB): the calls of one request share it and the
        /// entities it has already tracked.
        /// </summary>
        public static Model.SGGLDB db { get { return Funs.DB; } }

        /// <summary>
        /// 根据ID获取项目焊工
        /// </summary>
        /// <returns></returns>
        public static Model.Project_Welder GetProjectWelderById(string projectWelderId)
        {
            // Returns null when no row has this Id.
            return db.Project_Welder.FirstOrDefault(e => e.ProjectWelderId == projectWelderId);
        }

        /// <summary>
        /// 获取项目焊工
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public static List<Model.Project_Welder> GetProjectWelder(string projectId)
        {
            // Returns an empty list, not null, when the project has no rows.
            return (from x in db.Project_Welder where x.ProjectId == projectId select x).ToList();
        }

        /// <summary>
        /// 添加项目焊工
        /// </summary>
        /// <param name="projectWelder"></param>
        public static void AddProjectWelder(Model.Project_Welder projectWelder)
        {
            // The caller supplies ProjectWelderId; unlike the other services here, no new key is
            // generated, so the Id must be set and not yet in use before this call.
            Model.Project_Welder newProjectWelder = new Model.Project_Welder
            {
                ProjectWelderId = projectWelder.ProjectWelderId,
                WED_ID = projectWelder.WED_ID,
                ProjectId = projectWelder.ProjectId,
                IsSelected = projectWelder.IsSelected,
                SelectedMan = projectWelder.SelectedMan,
                IsApprove = projectWelder.IsApprove,
                ApproveMan = projectWelder.ApproveMan
            };
            db.Project_Welder.InsertOnSubmit(newProjectWelder);
            db.SubmitChanges();
        }

        /// <summary>
        /// 更新项目焊工
        /// </summary>
        /// <param name="projectWelder"></param>
        public static void UpdateProjectWelder(Model.Project_Welder projectWelder)
        {
            // Only the selection and approval fields change; the stored WED_ID and ProjectId stay
            // as they were, and an unknown Id leaves the database untouched.
            Model.Project_Welder newProjectWelder = db.Project_Welder.FirstOrDefault(e => e.ProjectWelderId == projectWelder.ProjectWelderId);
            if (newProjectWelder != null)
            {
                newProjectWelder.IsSelected = projectWelder.IsSelected;
                newProjectWelder.SelectedMan = projectWelder.SelectedMan;
                newProjectWelder.IsApprove = projectWelder.IsApprove;
                newProjectWelder.ApproveMan = projectWelder.ApproveMan;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 删除项目焊工
        /// </summary>
        /// <param name="projectWelderId"></param>
        public static void DeleteProjectWelderById(string projectWelderId)
        {
            // Deleting an Id that does not exist does nothing and submits nothing.
            Model.Project_Welder projectWelder = db.Project_Welder.FirstOrDefault(e => e.ProjectWelderId == projectWelderId);
            if (projectWelder != null)
            {
                db.Project_Welder.DeleteOnSubmit(projectWelder);
                db.SubmitChanges();
            }
        }
    }
}
