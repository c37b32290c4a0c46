/*
 * Stores and reads project-scoped menu grants for users, one Project_UserPower row per user, menu
 * and project. Saving inserts one row. Deleting removes a user's rows in one project whose menu
 * belongs to a given module. Reading returns the granted menu Ids. Each call works on the context
 * from Funs.DB, and each write is committed at once through SubmitChanges.
 */
using System.Linq;
using System;
using Model;

namespace BLL
{
    /// <summary>
    /// 项目级的用户权限服务类
    /// </summary>
    public static class Project_UserPowerService
    {
        /// <summary>
        /// 保存项目级的用户权限信息
        /// </summary>
        /// <param name="power"></param>
        public static void SaveProject_UserPower(Model.Project_UserPower power)
        {
            SGGLDB db = Funs.DB;
            // Only UserId, MenuId and ProjectId are copied from the argument; any UserPowerId it
            // carries is replaced by a fresh key from SQLHelper.GetNewID.
            var newId = SQLHelper.GetNewID(typeof(Model.Project_UserPower));
            var newData = new Model.Project_UserPower
            {
                UserPowerId = newId,
                UserId = power.UserId,
                MenuId = power.MenuId,
                ProjectId = power.ProjectId
            };

            db.Project_UserPower.InsertOnSubmit(newData);
            db.SubmitChanges();
        }

        /// <summary>
        /// 删除项目级的用户的菜单权限
        /// </summary>
        /// <param name="UserId">用户Id</param>
        public static void DeleteUserPower(string UserId, string systemValue, string projectId)
        {
            SGGLDB db = Funs.DB;
            // The join to Sys_Menu limits the delete to menus whose MenuModule equals systemValue;
            // the user's rows for menus of other modules in the same project stay.
            var powerMenu = (from x in db.Project_UserPower
                             join y in db.Sys_Menu on x.MenuId equals y.MenuId
                             where x.UserId == UserId && y.MenuModule == systemValue && x.ProjectId == projectId
                             select x);
            if (powerMenu.Count() > 0)
            {
                db.Project_UserPower.DeleteAllOnSubmit(powerMenu);
            }
            db.SubmitChanges();
        }

        /// <summary>
        /// 根据用户Id返回项目级的用户对应的菜单Id
        /// </summary>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public static string[] GetProject_UserPowerMenuIdByUserId(string UserId, string projectId)
        {
            // Returns null, not an empty array, when the user has no grant in the project, so
            // callers must check for null before using the result.
            var list = from e in Funs.DB.Project_UserPower where e.UserId == UserId && e.ProjectId == projectId select e;
            string[] roleMenuId = new string[list.Count()];
            if (list.Count() > 0)
            {
                int i = 0;
                foreach (var item in list)
                {
                    roleMenuId[i] = item.MenuId;
                    i++;
                }
                return roleMenuId;
            }
            else
            {
                return null;
            }
        }
    }
}
