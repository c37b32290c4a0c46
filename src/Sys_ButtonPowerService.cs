/*
 * Maintains role button permissions. It removes a role's permissions for one menu module, inserts
 * new permission rows under freshly generated IDs, and checks whether a menu or button-to-menu
 * entry exists. Each write method submits its changes before returning.
 */
using Model;
using System.Linq;

namespace BLL
{
    public class Sys_ButtonPowerService
    {
        /// <summary>
        /// 删除按钮权限
        /// </summary>
        /// <param name="roleId"></param>
        /// <param name="systemValue"></param>
        public static void DeleteButtonPower(string roleId, string systemValue)
        {
            // Joining to Sys_Menu limits deletion to the role's permissions whose menu belongs to
            // the given module, so the same role's rows for other modules stay.
            var btns = from x in Funs.DB.Sys_ButtonPower
                       join y in Funs.DB.Sys_Menu on x.MenuId equals y.MenuId
                       where x.RoleId == roleId && y.MenuModule == systemValue
                       select x;
            if (btns.Count() > 0)
            {
                Funs.DB.Sys_ButtonPower.DeleteAllOnSubmit(btns);
            }
            Funs.DB.SubmitChanges();
        }

        public static void SaveButtonPower(Sys_ButtonPower btn)
        {
            SGGLDB db = Funs.DB;
            // Only RoleId, MenuId and ButtonToMenuId are copied from the argument, and any
            // ButtonPowerID it carries is replaced by a newly generated one.
            string btnId = SQLHelper.GetNewID(typeof(Sys_ButtonPower));
            Sys_ButtonPower newbtn = new Sys_ButtonPower();
            newbtn.ButtonPowerID = btnId;
            newbtn.RoleId = btn.RoleId;
            newbtn.MenuId = btn.MenuId;
            newbtn.ButtonToMenuId = btn.ButtonToMenuId;
            db.Sys_ButtonPower.InsertOnSubmit(newbtn);
            db.SubmitChanges();
        }

        public static bool IsExistMenu(string menuId)
        {
            // Returns true when at least one Sys_Menu row has this MenuId, and false otherwise.
            Sys_Menu menu = Funs.DB.Sys_Menu.FirstOrDefault(e => e.MenuId == menuId);
            if (menu != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 判断功能是否存在
        /// </summary>
        /// <param name="buttonToMenuId"></param>
        /// <returns></returns>
        public static bool isExistButtonToMenu(string buttonToMenuId)
        {
            return CommonService.isExistButtonToMenu(buttonToMenuId);
        }
    }
}
