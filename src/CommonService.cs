/*
 * Builds system dropdown items, checks whether menus and button links exist, decides whether a
 * user may use a named button on a menu, assembles the menus a user sees in a module, copies role
 * grants into a project, and converts strings to and from Base64. The user-based methods look the
 * user up with Sys_UserService.GetUsersByUserId, and a user whose UserId equals Const.GlyId skips
 * role filtering. GetAllButtonPowerList1 tries its grant tiers in a fixed order and stops at the
 * first that allows the button: account role outside a project, or project user then project role
 * inside one. ExtractionPower fills Project_RolePower and Project_RoleButtonPower, the tables that
 * GetMenu and GetAllButtonPowerList1 read for project-scoped checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Text;
using Model;
using System.Web.UI.WebControls;

namespace BLL
{
    public class CommonService
    {
        /// <summary>
        /// Returns enabled systems flagged IsMoreProject, ordered by SorIndex, as list items whose
        /// text is SystemName (an empty string when null) and whose value is SystemId. No matching
        /// rows gives an empty array.
        /// </summary>
        public static ListItem[] GetIsMoreProjectSystemList()
        {
            List<Model.Sys_System> systems = (from x in Funs.DB.Sys_System where x.IsMoreProject == true && x.IsEnable == true orderby x.SorIndex select x).ToList();
            ListItem[] systemitems = new ListItem[systems.Count()];
            for (int i = 0; i < systems.Count(); i++)
            {
                systemitems[i] = new ListItem(systems[i].SystemName ?? "", systems[i].SystemId);
            }

            return systemitems;
        }

        /// <summary>
        /// Lists enabled systems ordered by SorIndex. For any systemId other than "1", the list
        /// narrows to that system plus the one whose id is the next number up.
        /// </summary>
        public static ListItem[] GetHeadAndProjectSystemList(string systemId)
        {
            List<Model.Sys_System> systems = (from x in Funs.DB.Sys_System where x.IsEnable == true orderby x.SorIndex select x).ToList();
            if (systemId != "1")
            {
                // Pairs systemId with the id one higher, as computed from Funs.GetNewInt. If "3"
                // reads as 3, the kept ids are "3" and "4". The ids are compared as strings.
                string projectSystemId = (Funs.GetNewInt(systemId) + 1).ToString();
                // A systemId that matches no enabled row leaves the list empty.
                systems = systems.Where(x => x.SystemId == systemId || x.SystemId == projectSystemId).OrderBy(x => x.SorIndex).ToList();
            }
            ListItem[] systemitems = new ListItem[systems.Count()];
            for (int i = 0; i < systems.Count(); i++)
            {
                systemitems[i] = new ListItem(systems[i].SystemName ?? "", systems[i].SystemId);
            }

            return systemitems;
        }

        /// <summary>
        /// True when at least one Sys_Menu row has exactly this MenuId, false otherwise.
        /// </summary>
        public static bool IsExistMenu(string menuId)
        {
            var zj = Funs.DB.Sys_Menu.FirstOrDefault(e => e.MenuId == menuId);
            if (zj != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// True when at least one ButtonToMenu row has exactly this ButtonToMenuId, false
        /// otherwise.
        /// </summary>
        public static bool isExistButtonToMenu(string buttonToMenuId)
        {
            var zj = Funs.DB.ButtonToMenu.FirstOrDefault(e => e.ButtonToMenuId == buttonToMenuId);
            if (zj != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 判断当前用户是否拥有指定的按钮权限，无需项目ID
        /// </summary>
        public static bool GetAllButtonPowerList(string projectId, string userId, string menuId, string buttonName)
        {
            // Grants the button in two cases: the user's UserId equals Const.GlyId, or the user's
            // account RoleId has a Sys_ButtonPower row for this menu that joins to a ButtonToMenu
            // entry with the same MenuId and ButtonName.
            SGGLDB db = Funs.DB;
            bool hasPower = false;
            // An unknown userId leaves hasPower false, so the method denies instead of throwing.
            Sys_User user = Sys_UserService.GetUsersByUserId(userId);
            if (user != null)
            {
                if (user.UserId == Const.GlyId)
                {
                    hasPower = true;
                }

                #region 账号角色有权限
                if (!string.IsNullOrEmpty(user.RoleId) && !hasPower)
                {
                    // Both tables are filtered on menuId, so a button name shared by several menus
                    // grants only the menu asked about. Because matching is by ButtonName,
                    // renaming a button in ButtonToMenu changes which calls pass.
                    var results = from x in db.ButtonToMenu
                                  join y in db.Sys_ButtonPower
                                  on x.ButtonToMenuId equals y.ButtonToMenuId
                                  where y.RoleId == user.RoleId && y.MenuId == menuId && x.ButtonName == buttonName && x.MenuId == menuId
                                  select x;
                    if (results.Count() > 0)
                    {
                        hasPower = true;
                    }
                }
                #endregion
            }
            return hasPower;
        }

        /// <summary>
        /// 判断当前用户是否拥有指定的按钮权限，需项目ID
        /// </summary>
        public static bool GetAllButtonPowerList1(string projectId, string userId, string menuId, string buttonName)
        {
            SGGLDB db = Funs.DB;
            bool hasPower = false;
            // The button named "选择" is allowed for everyone before any user or project lookup, so
            // it stays available even on a closed project.
            if (buttonName == "选择")
            {
                return true;
            }

            var pro = BLL.Base_ProjectService.GetProjectByProjectId(projectId);
            // A project marked IsClosed denies every other button, even for the Const.GlyId user,
            // because this return comes before the user check. An unknown projectId gives a null
            // project and does not block.
            if (pro != null && pro.IsClosed == true)
            {
                return false;
            }

            Sys_User user = Sys_UserService.GetUsersByUserId(userId);
            if (user != null)
            {
                if (user.UserId == Const.GlyId)
                {
                    hasPower = true;
                }

                #region 账号角色有权限
                // The account-role tier applies only when no projectId is given. Inside a project,
                // the account role is ignored and only project-level grants count.
                if (string.IsNullOrEmpty(projectId) && !string.IsNullOrEmpty(user.RoleId) && !hasPower)
                {
                    var results = from x in db.ButtonToMenu
                                  join y in db.Sys_ButtonPower
                                  on x.ButtonToMenuId equals y.ButtonToMenuId
                                  where y.RoleId == user.RoleId && y.MenuId == menuId && x.ButtonName == buttonName && x.MenuId == menuId
                                  select x;
                    if (results.Count() > 0)
                    {
                        hasPower = true;
                    }
                }
                #endregion

                #region 项目用户有权限
                // Inside a project, the user's own Project_UserButtonPower grant is tried first.
                // After that comes the grant of the role returned by
                // Project_UserService.GetProjectRoleIdByUserId. Both must carry the same projectId
                // and menuId.
                if (!string.IsNullOrEmpty(projectId) && !hasPower)
                {
                    var results = from x in db.ButtonToMenu
                                  join y in db.Project_UserButtonPower
                                  on x.ButtonToMenuId equals y.ButtonToMenuId
                                  where y.UserId == userId && y.MenuId == menuId && y.ProjectId == projectId && x.ButtonName == buttonName && x.MenuId == menuId
                                  select x;
                    if (results.Count() > 0)
                    {
                        hasPower = true;
                    }

                    if (!hasPower)
                    {
                        // With no project role id, this tier is skipped and the result stays
                        // false.
                        string projectRoleId = Project_UserService.GetProjectRoleIdByUserId(projectId, userId);
                        if (!string.IsNullOrEmpty(projectRoleId))
                        {
                            var results2 = from x in db.ButtonToMenu
                                           join y in db.Project_RoleButtonPower
                                           on x.ButtonToMenuId equals y.ButtonToMenuId
                                           where y.RoleId == projectRoleId && y.MenuId == menuId && y.ProjectId == projectId && x.ButtonName == buttonName && x.MenuId == menuId
                                           select x;
                            if (results2.Count() > 0)
                            {
                                hasPower = true;
                            }
                        }
                    }
                }
                #endregion
            }

            return hasPower;
        }

        /// <summary>
        /// 获取菜单                                
        /// </summary>                
        public static List<Model.Sys_Menu> GetMenu(string projectId, string userId, string menuModule)
        {
            // Starts empty, so an unknown user, or a project user with no grants, gets no menus.
            List<Model.Sys_Menu> bMenus = new List<Model.Sys_Menu>();

            Sys_User user = Sys_UserService.GetUsersByUserId(userId);
            if (user != null)
            {
                // The Const.GlyId user sees every menu of the module, whatever the project or
                // role.
                if (user.UserId == Const.GlyId)
                {
                    var menus = from x in Funs.DB.Sys_Menu
                                where x.MenuModule == menuModule
                                orderby x.SortIndex
                                select x;
                    bMenus = menus.ToList();
                }
                else
                {
                    #region 账号角色菜单
                    // Without a project, menus come from the account role's Sys_RolePower rows.
                    if (string.IsNullOrEmpty(projectId))
                    {
                        var menus = from x in Funs.DB.Sys_Menu
                                    join y in Funs.DB.Sys_RolePower
                                    on x.MenuId equals y.MenuId
                                    where x.MenuModule == menuModule && y.RoleId == user.RoleId
                                    orderby x.SortIndex
                                    select x;
                        bMenus = menus.ToList();
                    }
                    #endregion

                    else
                    {
                        // Project role menus need a Project_User row for this project and user.
                        // Without one, only the per-user grants below can contribute.
                        Project_User projectUser = Project_UserService.GetProject_UserByProjectIdUserId(projectId, userId);

                        #region 项目角色菜单
                        if (projectUser != null)
                        {
                            var projectMenus = from x in Funs.DB.Sys_Menu
                                               join y in Funs.DB.Project_RolePower
                                               on x.MenuId equals y.MenuId
                                               where x.MenuModule == menuModule && y.RoleId == projectUser.RoleId && y.ProjectId == projectId
                                               orderby x.SortIndex
                                               select x;
                            if (projectMenus.Count() > 0)
                            {
                                bMenus.AddRange(projectMenus);
                            }
                        }
                        #endregion

                        #region 项目用户菜单
                        // Per-user grants are added even when role grants were found, so the
                        // result is the union of both sources.
                        var projectUserMenus = from x in Funs.DB.Sys_Menu
                                               join y in Funs.DB.Project_UserPower
                                               on x.MenuId equals y.MenuId
                                               where x.MenuModule == menuModule && y.UserId == user.UserId && y.ProjectId == projectId
                                               orderby x.SortIndex
                                               select x;
                        if (projectUserMenus.Count() > 0)
                        {
                            bMenus.AddRange(projectUserMenus);
                        }
                        #endregion
                    }
                }
            }
            // Distinct collapses menus that both queries returned and that compare equal under the
            // entity type's equality. The final sort by SortIndex then restores a single order
            // across the merged lists. For example, role menus with SortIndex 1 and 3 plus user
            // menus with 2 and 3 come out as 1, 2, 3 when the two SortIndex-3 entries compare
            // equal.
            bMenus = bMenus.Distinct().OrderBy(x => x.SortIndex).ToList();

            return bMenus;
        }

        /// <summary>
        /// 获取菜单（账号角色菜单）                            
        /// </summary>                
        public static List<Model.Sys_Menu> GetMenuByRoleRower(string userId, string menuModule)
        {
            // Follows GetMenu's no-project path. The Const.GlyId user gets all menus of the
            // module, anyone else only the menus their account role grants, and an unknown user
            // gets an empty list.
            List<Model.Sys_Menu> bMenus = new List<Model.Sys_Menu>();

            Sys_User user = Sys_UserService.GetUsersByUserId(userId);
            if (user != null)
            {
                if (user.UserId == Const.GlyId)
                {
                    var menus = from x in Funs.DB.Sys_Menu
                                where x.MenuModule == menuModule
                                orderby x.SortIndex
                                select x;
                    bMenus = menus.ToList();
                }
                else
                {
                    #region 账号角色菜单
                    var menus = from x in Funs.DB.Sys_Menu
                                join y in Funs.DB.Sys_RolePower
                                on x.MenuId equals y.MenuId
                                where x.MenuModule == menuModule && y.RoleId == user.RoleId
                                orderby x.SortIndex
                                select x;
                    bMenus = menus.ToList();
                    #endregion
                }
            }
            // Distinct drops entries that compare equal, such as repeats the join can yield when a
            // role holds more than one Sys_RolePower row for a menu. The sort keeps SortIndex
            // order.
            bMenus = bMenus.Distinct().OrderBy(x => x.SortIndex).ToList();

            return bMenus;
        }

        /// <summary>
        /// 提取项目成员管理员母版权限
        /// </summary>
        public static void ExtractionPower(string projectId)
        {
            // Takes every account-role menu grant whose menu has MenuModule "3" or "5" and copies
            // it into Project_RolePower for projectId, keeping the same RoleId and MenuId.
            var menu = from x in Funs.DB.Sys_RolePower
                       join y in Funs.DB.Sys_Menu
                       on x.MenuId equals y.MenuId
                       where y.MenuModule == "3" || y.MenuModule == "5"
                       select x;
            if (menu.Count() > 0)
            {
                foreach (var roleItem in menu)
                {
                    // A project row with the same project, role and menu is skipped, so calling
                    // this again for a project adds only the grants still missing.
                    Project_RolePower roleMenu = Funs.DB.Project_RolePower.FirstOrDefault(x => x.ProjectId == projectId && x.RoleId == roleItem.RoleId && x.MenuId == roleItem.MenuId);
                    if (roleMenu == null)
                    {
                        Project_RolePowerService.SaveProject_RolePower(new Project_RolePower { RoleId = roleItem.RoleId, ProjectId = projectId, MenuId = roleItem.MenuId });
                    }
                }
            }

            // Button grants for the same modules are copied the same way. The match also includes
            // ButtonToMenuId, so each button on a menu gets its own project row.
            var buttonMenu = from x in Funs.DB.Sys_ButtonPower
                             join y in Funs.DB.Sys_Menu
                             on x.MenuId equals y.MenuId
                             where y.MenuModule == "3" || y.MenuModule == "5"
                             select x;
            if (buttonMenu.Count() > 0)
            {
                foreach (var buttonItem in buttonMenu)
                {
                    Project_RoleButtonPower roleMenuButton = Funs.DB.Project_RoleButtonPower.FirstOrDefault(x => x.ProjectId == projectId && x.RoleId == buttonItem.RoleId && x.MenuId == buttonItem.MenuId && x.ButtonToMenuId == buttonItem.ButtonToMenuId);
                    if (roleMenuButton == null)
                    {
                        Project_RoleButtonPowerService.SaveProject_RoleButtonPower(new Project_RoleButtonPower { RoleId = buttonItem.RoleId, ProjectId = projectId, MenuId = buttonItem.MenuId, ButtonToMenuId = buttonItem.ButtonToMenuId });
                    }
                }
            }
        }

        /// <summary>
        /// Base64加密
        /// </summary>
        public static string Base64Code(string Message)
        {
            // Encodes the string's bytes under Encoding.Default, the same encoding Base64Decode
            // uses. A round trip returns the input only when both run with the same default
            // encoding. For example, "ab" becomes "YWI=" under any ASCII-compatible encoding, and
            // a null Message makes GetBytes throw.
            byte[] bytes = Encoding.Default.GetBytes(Message);
            return Convert.ToBase64String(bytes);
        }

        /// <summary>
        /// Base64解密
        /// </summary>
        public static string Base64Decode(string message)
        {
            // Throws FormatException when message is not valid Base64. The decoded bytes are read
            // back as text with Encoding.Default.
            byte[] outputb = Convert.FromBase64String(message);
            return Encoding.Default.GetString(outputb);
        }
    }
}
