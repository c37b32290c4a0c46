/*
 * Manages project membership rows (Project_User) and answers questions about them: a paged,
 * searchable member list for a grid, adding and deleting by key or by project and unit, and
 * lookups of a member's role, a unit's members and a user's projects. The paged list works in two
 * calls. getListData filters and pages the view and stores the total in the thread-static count,
 * and GetListCount then returns that total. Each add or delete calls SubmitChanges right away, so
 * it is committed on its own.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using Model;
using System.Collections;

namespace BLL
{

    public class Project_UserService
    {
        /// <summary>
        /// The context of the current request (Funs.DB), so calls of one request share it and its
        /// change tracking.
        /// </summary>
        public static Model.SGGLDB db { get { return Funs.DB; } }
        /// <summary>
        /// Base query of the member list view, ordered by UserCode, which gives the rows a fixed
        /// order for the Skip/Take paging in getListData.
        /// </summary>
        public static IQueryable<Model.View_Common_Project_UserList> qq { get { return db.View_Common_Project_UserList.OrderBy(x => x.UserCode); } }
        /// <summary>
        /// The total from the last getListData call of the calling thread.
        /// </summary>
        [ThreadStatic]
        public static int count;
        /// <summary>
        /// 查询数据
        /// </summary>
        /// <returns></returns>
        public static System.Collections.IEnumerable getListData(string projectId, string searchItem, string searchValue, int startRowIndex, int maximumRows)
        {
            var data = qq;

            data = data.Where(e => e.ProjectId == projectId);

            // The search value is applied only when searchItem is "UserName", as a substring
            // match; any other searchItem leaves the list filtered by project alone.
            if (!String.IsNullOrEmpty(searchValue))
            {
                if (searchItem == "UserName")
                {
                    data = data.Where(e => e.UserName.Contains(searchValue));
                }
            }

            // The total is taken before paging, so it counts all matching rows and not just one
            // page; it is kept for GetListCount.
            count = data.Count();
            if (count == 0)
            {
                // With no match, a one-element array holding an empty string is returned instead
                // of an empty sequence.
                return new object[] { "" };
            }

            // Paging by row offset: startRowIndex 20 with maximumRows 10 yields the 21st to 30th
            // matching rows in UserCode order.
            var q = data.Skip(startRowIndex).Take(maximumRows);

            return from x in q
                   select new
                   {
                       x.ProjectUserId,
                       x.UnitType,
                       x.UnitName,
                       x.UserName,
                       x.UserCode,
                       x.Account,
                       x.RoleName
                   };
        }

        /// <summary>
        /// 记录总数
        /// </summary>
        /// <returns></returns>
        public static int GetListCount(string projectId, string searchItem, string searchValue)
        {
            // The arguments are not used; the result is the count set by the last getListData on
            // this thread, so this must run after getListData with the same filter.
            return count;
        }

        /// <summary>
        /// 根据主键删除项目级的用户信息
        /// </summary>
        /// <param name="projectUerId">项目级的用户Id</param>
        public static void DeleteProject_UserByProjectUserId(string projectUerId)
        {
            SGGLDB db = Funs.DB;
            Model.Project_User project_User = db.Project_User.FirstOrDefault(x => x.ProjectUserId == projectUerId);

            // A missing key is not an error: nothing is deleted and no submit is made.
            if (project_User != null)
            {
                db.Project_User.DeleteOnSubmit(project_User);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据项目编号和用户编号获取对象实体
        /// </summary>
        /// <param name="projectId">项目编号</param>
        /// <param name="userId">用户编号</param>
        /// <returns></returns>
        public static Model.Project_User GetProject_UserByProjectIdUserId(string projectId, string userId)
        {
            // Returns null when the user is not a member of the project.
            Model.Project_User project_User = Funs.DB.Project_User.FirstOrDefault(x => x.ProjectId == projectId && x.UserId == userId);
            return project_User;
        }


        /// <summary>
        /// 根据项目编号和单位删除项目人员
        /// </summary>
        /// <param name="projectId">项目编号</param>
        /// <param name="unitId">单位编号</param>
        public static void DeleteProject_UserByProjectId(string projectId, string unitId)
        {
            SGGLDB db = Funs.DB;
            // The unit is read from Sys_User, so this removes the project rows of every user who
            // belongs to unitId, whatever their role in the project.
            var projectUsers = from x in db.Project_User
                               join y in db.Sys_User on x.UserId equals y.UserId
                               where x.ProjectId == projectId && y.UnitId == unitId
                               select x;
            if (projectUsers.Count() > 0)
            {
                db.Project_User.DeleteAllOnSubmit(projectUsers);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 添加项目级人员
        /// </summary>
        /// <param name="user"></param>
        public static void AddProject_User(Model.Project_User user)
        {
            SGGLDB db = Funs.DB;
            Model.Project_User newUser = new Model.Project_User();
            // The key comes from SQLHelper.GetNewID; of the argument, only UserId, ProjectId,
            // RoleId and IsPost are copied.
            newUser.ProjectUserId = SQLHelper.GetNewID(typeof(Model.Project_User));
            newUser.UserId = user.UserId;
            newUser.ProjectId = user.ProjectId;

            newUser.RoleId = user.RoleId;
            newUser.IsPost = user.IsPost;

            db.Project_User.InsertOnSubmit(newUser);
            db.SubmitChanges();
        }

        /// <summary>
        /// 根据项目ID、用户ID取得角色ID
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public static string GetProjectRoleIdByUserId(string projectId, string userId)
        {
            // Stays an empty string when the user has no row in the project.
            string RoleId = string.Empty;
            var project_User = Funs.DB.Project_User.FirstOrDefault(e => e.UserId == userId && e.ProjectId == projectId);
            if (project_User != null)
            {
                RoleId = project_User.RoleId;
            }

            return RoleId;
        }

        /// <summary>
        /// 根据项目ID、用户ID取得角色名称
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public static string GetProjectRoleNameByUserId(string projectId, string userId)
        {
            string RoleName = string.Empty;
            var project_User = Funs.DB.Project_User.FirstOrDefault(e => e.UserId == userId && e.ProjectId == projectId);
            if (project_User != null)
            {
                // The role name is looked up through Sys_RoleService by the member's RoleId; if
                // either the member row or the role is missing, the result is an empty string.
                Model.Sys_Role role = Sys_RoleService.GetRole(project_User.RoleId);
                if (role != null)
                {
                    RoleName = role.RoleName;
                }
            }

            return RoleName;
        }

        /// <summary>
        /// 根据项目和单位获取人员集合
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="unitId"></param>
        /// <returns></returns>
        public static List<Model.Sys_User> GetUserByProjectIdUnitId(string projectId, string unitId)
        {
            // Users are joined to their Project_User rows, so a user with more than one row in the
            // project appears once per row.
            var users = from x in Funs.DB.Sys_User
                        join y in Funs.DB.Project_User on x.UserId equals y.UserId
                        where y.ProjectId == projectId && x.UnitId == unitId
                        select x;
            return users.ToList();
        }

        /// <summary>
        /// 根据项目取得项目人员
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public static List<Model.Project_User> GetProjectUserByProjectId(string projectId)
        {
            return Funs.DB.Project_User.Where(x => x.ProjectId == projectId).ToList();
        }

        /// <summary>
        /// 获取项目集合
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public static string GetStrProjectIds(string userId)
        {
            var projects = Funs.DB.Project_User.Where(x => x.UserId == userId).Select(x => x.ProjectId);
            string strProjects = string.Empty;
            if (projects.Count() > 0)
            {
                // Distinct removes repeated project Ids, and each Id is followed by a comma, so
                // projects A and B give "A,B," and no membership gives an empty string.
                foreach (var project in projects.Distinct())
                {
                     strProjects += project + ",";
                }
            }
            return strProjects;
        }
    }
}
