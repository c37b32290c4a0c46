/*
 * Per-user counterpart of role button permissions. It reads a user's button names for one menu in
 * a project, clears a user's rows for one menu module, and inserts single rows under generated
 * keys, all through the Funs.DB context.
 */
using System;
using System.Linq;
using System.Web;
using Model;

namespace BLL
{
    /// <summary>
    /// 用户按钮权限服务类
    /// </summary>
    public class Project_UserButtonPowerService
    {

        /// <summary>
        /// 根据用户Id获取用户按钮权限集合
        /// </summary>
        /// <param name="UserId">用户Id</param>
        /// <param name="menuId">菜单Id</param>
        /// <returns>用户按钮集合</returns>
        public static string[] GetProject_UserButtonPowerList(string UserId, string menuId, string projectId)
        {
            Model.SGGLDB db = Funs.DB;
            var box = db.Project_UserButtonPower.Where(x => x.UserId == UserId && x.MenuId == menuId && x.ProjectId == projectId);
            if (box != null)
            {
                // The filter query runs once for Count and again in the foreach, so the array
                // length and its contents come from separate executions.
                string[] btnBox = new string[box.Count()];
                int i = 0;
                foreach (var item in box)
                {
                    ButtonToMenu btn = db.ButtonToMenu.FirstOrDefault(e => e.ButtonToMenuId == item.ButtonToMenuId);
                    // A permission whose ButtonToMenuId has no ButtonToMenu row leaves null in its
                    // slot instead of throwing, so callers may get null entries.
                    btnBox[i] = btn == null ? null : btn.ButtonName;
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
        /// 根据用户Id删除权限菜单
        /// </summary>
        /// <param name="UserId">用户Id</param>
        /// <param name="systemValue">系统标识</param>
        public static void DeleteProject_UserButtonPower(string UserId, string systemValue, string projectId)
        {
            // The Sys_Menu join limits deletion to menus of module systemValue, so the same user's
            // permissions in other modules are untouched.
            var query = from x in Funs.DB.Project_UserButtonPower
                        join y in Funs.DB.Sys_Menu on x.MenuId equals y.MenuId
                        where x.UserId == UserId && y.MenuModule == systemValue && x.ProjectId == projectId
                        select x;
            if (query.Count() > 0)
            {
                Funs.DB.Project_UserButtonPower.DeleteAllOnSubmit(query);
            }
            // SubmitChanges runs even when nothing was queued.
            Funs.DB.SubmitChanges();
        }


        /// <summary>
        /// 添加权限菜单
        /// </summary>
        /// <param name="btn">权限菜单实体</param>
        public static void SaveProject_UserButtonPower(Model.Project_UserButtonPower btn)
        {
            Model.SGGLDB db = Funs.DB;
            var newBtn = new Model.Project_UserButtonPower();
            // The key comes from SQLHelper.GetNewID. The argument supplies only the user, menu,
            // button link and project.
            string newKeyID = SQLHelper.GetNewID(typeof(Model.Project_UserButtonPower));
            newBtn.ButtonPowerID = newKeyID;
            newBtn.UserId = btn.UserId;
            newBtn.MenuId = btn.MenuId;
            newBtn.ButtonToMenuId = btn.ButtonToMenuId;
            newBtn.ProjectId = btn.ProjectId;
            db.Project_UserButtonPower.InsertOnSubmit(newBtn);
            db.SubmitChanges();
        }
    }
}
