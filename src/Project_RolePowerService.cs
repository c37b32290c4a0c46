/*
 * Stores which menus a role may open inside a project. SaveProject_RolePower inserts one
 * role-menu-project row under a generated key, DeleteRolePower clears a role's rows for the menus
 * of one module, and GetProject_RolePowerMenuIdByRoleId returns the menu IDs a role holds in a
 * project.
 */
using System;
using System.Linq;
using Model;

namespace BLL
{
    /// <summary>
    /// LigerUI权限功能服务帮助类
    /// </summary>
    public static class Project_RolePowerService
    {
        /// <summary>
        /// 添加权限菜单
        /// </summary>
        /// <param name="power">权限菜单对象</param>
        public static void SaveProject_RolePower(Model.Project_RolePower power)
        {
            Model.SGGLDB db = Funs.DB;
            // Only RoleId, MenuId and ProjectId are taken from the argument, and RolePowerId comes
            // from SQLHelper.GetNewID.
            var newPower = new Model.Project_RolePower
            {
                RolePowerId = SQLHelper.GetNewID(typeof(Model.Project_RolePower)),
                RoleId = power.RoleId,
                MenuId = power.MenuId,
                ProjectId = power.ProjectId
            };
            db.Project_RolePower.InsertOnSubmit(newPower);
            db.SubmitChanges();
        }

        /// <summary>
        /// 根据角色Id删除权限菜单
        /// </summary>
        /// <param name="roleId">角色标识</param>
        /// <param name="systemValue">系统提示值</param>
        /// <param name="projectId">项目</param>
        public static void DeleteRolePower(string roleId, string systemValue, string projectId)
        {
            // Joining on MenuId limits removal to menus whose MenuModule equals systemValue, so
            // permissions under other modules survive.
            var query = from x in Funs.DB.Project_RolePower
                        join y in Funs.DB.Sys_Menu on x.MenuId equals y.MenuId
                        where x.RoleId == roleId && y.MenuModule == systemValue && x.ProjectId == projectId
                        select x;
            if (query.Count() > 0)
            {
                Funs.DB.Project_RolePower.DeleteAllOnSubmit(query);
            }
            Funs.DB.SubmitChanges();
        }

        /// <summary>
        /// 根据角色标识获取菜单地址集合
        /// </summary>
        public static string[] GetProject_RolePowerMenuIdByRoleId(string roleId, string projectId)
        {
            var box = Funs.DB.Project_RolePower.Where(e => e.RoleId == roleId && e.ProjectId == projectId);
            string[] rmBox = new string[box.Count()];
            // With no matching rows the caller gets null rather than an empty array. Otherwise
            // each MenuId fills one slot, so two rows give a two-element array.
            if (box.Count() > 0)
            {
                int n = 0;
                foreach (var item in box)
                {
                    rmBox[n] = item.MenuId;
                    n++;
                }
                return rmBox;
            }
            else
            {
                return null;
            }
        }

    }
}
