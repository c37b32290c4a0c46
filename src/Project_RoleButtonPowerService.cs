/*
 * Reads, clears and adds role button permissions, each scoped by role, menu and project.
 * GetProject_RoleButtonPowerList maps each stored permission row to its button name through
 * ButtonToMenu. DeleteProject_RoleButtonPower removes a role's rows for the menus of one module in
 * a project. SaveProject_RoleButtonPower inserts one row under a freshly generated key, and writes
 * go through SubmitChanges on the Funs.DB context.
 */
using System;
using System.Linq;
using System.Web;
using Model;

namespace BLL
{
    /// <summary>
    /// LigerUI权限按钮服务类
    /// </summary>
    public class Project_RoleButtonPowerService
    {
        /// <summary>
        /// 根据角色获取角色按钮集合
        /// </summary>
        /// <param name="roleId">角色</param>
        /// <param name="menuId">菜单</param>
        /// <param name="projectId">项目</param>
        /// <returns>角色按钮集合</returns>
        public static string[] GetProject_RoleButtonPowerList(string roleId, string menuId, string projectId)
        {
            Model.SGGLDB db = Funs.DB;
            var box = db.Project_RoleButtonPower.Where(x => x.RoleId == roleId && x.MenuId == menuId && x.ProjectId == projectId);
            if (box != null)
            {
                // The query runs once for Count and again in the foreach, so the array is sized by
                // the first run and filled in the order the second run yields rows.
                string[] btnBox = new string[box.Count()];
                int i = 0;
                foreach (var item in box)
                {
                    // Each permission row needs its own lookup to turn ButtonToMenuId into a
                    // button name.
                    ButtonToMenu btn = db.ButtonToMenu.FirstOrDefault(e => e.ButtonToMenuId == item.ButtonToMenuId);
                    btnBox[i] = btn.ButtonName;
                    i++;
                }
                return btnBox;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 根据角色删除权限菜单
        /// </summary>
        /// <param name="roleId">角色</param>
        /// <param name="systemValue">系统提示值</param>
        /// <param name="projectId">项目</param>
        public static void DeleteProject_RoleButtonPower(string roleId, string systemValue, string projectId)
        {
            // The join to Sys_Menu limits deletion to rows whose menu belongs to module
            // systemValue, so the role's rows under other modules stay.
            var query = from x in Funs.DB.Project_RoleButtonPower
                        join y in Funs.DB.Sys_Menu on x.MenuId equals y.MenuId
                        where x.RoleId == roleId && y.MenuModule == systemValue && x.ProjectId == projectId
                        select x;
            if (query.Count() > 0)
            {
                Funs.DB.Project_RoleButtonPower.DeleteAllOnSubmit(query);
            }
            // This is called whether or not any rows were queued.
            Funs.DB.SubmitChanges();
        }


        /// <summary>
        /// 添加权限菜单
        /// </summary>
        /// <param name="btn">菜单实体</param>
        public static void SaveProject_RoleButtonPower(Model.Project_RoleButtonPower btn)
        {
            Model.SGGLDB db = Funs.DB;
            var newBtn = new Model.Project_RoleButtonPower();
            // The key is always generated here, so any ButtonPowerID on the passed entity is
            // ignored.
            string newKeyID = SQLHelper.GetNewID(typeof(Model.Project_RoleButtonPower));
            newBtn.ButtonPowerID = newKeyID;
            newBtn.RoleId = btn.RoleId;
            newBtn.MenuId = btn.MenuId;
            newBtn.ButtonToMenuId = btn.ButtonToMenuId;
            newBtn.ProjectId = btn.ProjectId;
            db.Project_RoleButtonPower.InsertOnSubmit(newBtn);
            db.SubmitChanges();
        }
    }
}
