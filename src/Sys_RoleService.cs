/*
 * Reads and writes Sys_Role rows through the LINQ to SQL context from Funs.DB, and answers
 * membership questions by querying Sys_User. Paging takes two calls: getListData stores the row
 * total in the count of the calling thread, then getListCount returns it, so the count is only
 * current after getListData runs on that thread. Add, update and delete each change one row and submit at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
namespace BLL
{
    public static class Sys_RoleService
    {
        /// <summary>
        /// The context of the current request (Funs.DB) and the query built on it, used by
        /// getListData; the other methods fetch Funs.DB themselves.
        /// </summary>
        public static Model.SGGLDB db { get { return Funs.DB; } }
        private static IQueryable<Model.Sys_Role> qq { get { return from x in db.Sys_Role orderby x.SortIndex select x; } }
        [ThreadStatic]
        static int count;
        public static System.Collections.IEnumerable getListData(int startRowIndex, int maximumRows)
        {
            var q = qq;
            count = q.Count();
            if (count == 0)
            {
                // With no roles, a single empty-string item is returned instead of an empty
                // sequence, and count stays 0.
                return new object[] { "" };
            }
            // Paging runs after the SortIndex ordering, so start 20 with size 10 gives the 21st to
            // 30th roles; IsAPPLeaderRole true shows 是, false or null shows 否.
            return q.Skip(startRowIndex).Take(maximumRows).Select(x => new { x.RoleId, x.RoleName, x.Def, IsAPPLeaderRole = x.IsAPPLeaderRole == true ? "是" : "否" });
        }
        public static int getListCount()
        {
            return count;
        }
        public static Model.Sys_Role GetRole(string roleId)
        {
            return Funs.DB.Sys_Role.FirstOrDefault(x => x.RoleId == roleId);
        }

        public static void AddRole(string roleName, string def, string roleType, bool? isAuditFlow, bool? isAPPLeaderRole)
        {
            Model.SGGLDB db = Funs.DB;

            string RoleId = SQLHelper.GetNewID(typeof(Model.Sys_Role));

            Model.Sys_Role role = new Model.Sys_Role();
            role.RoleId = RoleId;
            role.RoleName = roleName;
            role.RoleType = roleType;
            role.Def = def;
            role.IsAuditFlow = isAuditFlow;
            role.IsAPPLeaderRole = isAPPLeaderRole;
            // IsHeadRole is always false here and in UpdateRole; RoleType is set only when adding.
            role.IsHeadRole = false;
            db.Sys_Role.InsertOnSubmit(role);
            db.SubmitChanges();
        }

        public static void UpdateRole(string roleId, string roleName, string def, bool? isAuditFlow, bool? isAPPLeaderRole)
        {
            Model.SGGLDB db = Funs.DB;
            // First throws InvalidOperationException when no role has this id, so callers must
            // pass an existing id; DeleteRole does the same.
            Model.Sys_Role role = db.Sys_Role.First(e => e.RoleId == roleId);
            role.RoleName = roleName;
            role.Def = def;
            role.IsAuditFlow = isAuditFlow;
            role.IsAPPLeaderRole = isAPPLeaderRole;
            role.IsHeadRole = false;
            db.SubmitChanges();
        }

        public static void DeleteRole(string roleId)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Sys_Role role = db.Sys_Role.First(e => e.RoleId == roleId);
            db.Sys_Role.DeleteOnSubmit(role);
            db.SubmitChanges();
        }

        public static bool IsExistRoleName(string roleId, string roleName)
        {
            // The role's own id is left out of the search, so keeping a role's current name is not
            // a clash.
            bool isExist = false;
            var q = (from x in Funs.DB.Sys_Role
                     where x.RoleName == roleName && x.RoleId != roleId
                     select x).FirstOrDefault();
            if (q != null)
            {
                isExist = true;
            }
            return isExist;
        }

        public static bool IsExistUserByRole(string roleId, string userId)
        {
            bool isExist = false;
            // The "gly" user passes for every role without a query.
            if (userId == Const.Gly)
            {
                isExist = true;
            }
            else
            {
                var users = from x in Funs.DB.Sys_User
                            where x.RoleId == roleId
                            select x;
                // Otherwise the result is true only when a Sys_User row has both this RoleId and
                // this UserId.
                if (users.Count() > 0)
                {
                    if (users.Where(z => z.UserId == userId) != null)
                    {
                        if (users.Where(z => z.UserId == userId).Count() > 0)
                        {
                            isExist = true;
                        }
                    }

                }
            }
            return isExist;
        }

        /// <summary>
        /// 获取角色列表
        /// </summary>
        public static List<Model.Sys_Role> GetRoleList()
        {
            List<Model.Sys_Role> list = (from x in Funs.DB.Sys_Role
                                         orderby x.RoleName
                                         select x).ToList();
            return list;
        }

        public static ListItem[] GetAllRoleList()
        {
            List<Model.Sys_Role> list = (from x in Funs.DB.Sys_Role
                                         orderby x.RoleName
                                         select x).ToList();
            ListItem[] itemList = new ListItem[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                // A null RoleName shows as empty text, and RoleId becomes the item value.
                itemList[i] = new ListItem(list[i].RoleName ?? "", list[i].RoleId.ToString());
            }
            return itemList;
        }
    }
}
