/*
 * Holds static user-account operations on the Sys_User rows. Logins set the forms-auth cookie, put
 * the user under the CurrUser session key and add or expire a UserInfo cookie. A single MD5 hash
 * helper serves password checks and default-password generation. The rest are lookups, duplicate
 * checks, lists filtered by unit, department, role or project, and insert, update and delete.
 * Every method reads Funs.DB when it is called, and the write methods keep that Model.SGGLDB in a
 * local so that loading and SubmitChanges use one instance. UserLogOn compares hashes, so a stored
 * password only matches if it was hashed with EncryptionPassword before AddUser or UpdatePassword.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace BLL
{
    public static class Sys_UserService
    {
        private static int count
        {
            get;
            set;
        }

        /// <summary>
        /// 登陆数据
        /// </summary>
        /// <param name="account">登录账户</param>
        /// <param name="password">登录密码</param>
        /// <param name="rememberMe">是否保存登录信息</param>
        /// <param name="page">Page</param>
        /// <returns>ture:登录成功;false登录信息不匹配</returns>
        public static bool UserLogOn(string account, string password, bool rememberMe, System.Web.UI.Page page)
        {
            bool res = false;

            // The first query only checks that the account exists. If it does not, the method
            // returns false at once and never hashes the password.
            var userQuery = Funs.DB.Sys_User.Where(y => y.Account == account);
            List<Model.Sys_User> users = null;
            if (userQuery.Count() > 0)
            {
                // The typed password is hashed and compared with the stored Password value. A row
                // also needs IsPost true, so an unposted account fails in the same way as a wrong
                // password and the caller cannot tell the two apart.
                users = Funs.DB.Sys_User.Where(y => y.Account == account && y.IsPost == true && y.Password == EncryptionPassword(password)).ToList();
                if (users.Any())
                {
                    // The second argument is false, so the forms-auth cookie is not persistent. It
                    // lasts only for the browser session whether or not rememberMe is set.
                    System.Web.Security.FormsAuthentication.SetAuthCookie(account, false);
                    // If several rows match, the first one returned is stored in the session under
                    // CurrUser.
                    Model.Sys_User user = users.First();
                    page.Session["CurrUser"] = user;
                    if (rememberMe)
                    {
                        // Remember-me writes only the account name into a separate UserInfo cookie
                        // that lasts one year. No password or hash goes into it.
                        System.Web.HttpCookie cooKie = new System.Web.HttpCookie("UserInfo");
                        cooKie["username"] = account;
                        cooKie.Expires = DateTime.Now.AddYears(1);
                        page.Response.Cookies.Add(cooKie);

                    }
                    else
                    {
                        // Reading the response cookie by name creates it if absent. Giving it
                        // yesterday's expiry makes the browser drop any UserInfo cookie it kept
                        // from an earlier remembered login.
                        page.Response.Cookies["UserInfo"].Expires = DateTime.Now.AddDays(-1);
                    }
                    res = true;
                }
            }

            return res;
        }

        /// <summary>
        /// AD登录获取用户信息
        /// </summary>
        /// <param name="account">登录账户</param>
        /// <param name="rememberMe">是否保存登录信息</param>
        /// <param name="page">Page</param>
        /// <returns>ture:登录成功;false登录信息不匹配</returns>
        public static bool ADUserLogOn(string account, bool rememberMe, System.Web.UI.Page page)
        {
            bool res = false;

            // No password is checked here. Any account with IsPost true gets the same auth cookie,
            // CurrUser session entry and UserInfo handling as a password login in UserLogOn, so
            // the caller must settle the user's identity before calling.
            Model.Sys_User user = Funs.DB.Sys_User.FirstOrDefault(x => x.Account == account && x.IsPost == true);
            if (user != null)
            {
                System.Web.Security.FormsAuthentication.SetAuthCookie(account, false);
                page.Session["CurrUser"] = user;
                if (rememberMe)
                {
                    System.Web.HttpCookie cooKie = new System.Web.HttpCookie("UserInfo");
                    cooKie["username"] = account;
                    cooKie.Expires = DateTime.Now.AddYears(1);
                    page.Response.Cookies.Add(cooKie);

                }
                else
                {
                    page.Response.Cookies["UserInfo"].Expires = DateTime.Now.AddDays(-1);
                }
                res = true;
            }
            return res;
        }

        /// <summary>
        /// 密码加密
        /// </summary>
        /// <param name="password"></param>
        /// <returns></returns>
        public static string EncryptionPassword(string password)
        {
            // HashPasswordForStoringInConfigFile returns the MD5 digest as a hex string. The same
            // input always gives the same string, which is why UserLogOn can match hashes with a
            // plain equality test.
            return System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(password, "MD5");
        }

        /// <summary>
        /// 获取加密后的密码
        /// </summary>
        /// <param name="unitId"></param>
        /// <param name="phone"></param>
        /// <returns></returns>
        public static string GetEncryptionPassword(string unitId, string phone)
        {
            // Builds the default password as unit code, a dot, then four digits, and returns its
            // hash. For example, unit code "U01" with phone "13800001234" gives "U01.1234". An
            // unknown unit or blank code gives ".1234".
            string pwd = string.Empty;
            var getUnit = BLL.Base_UnitService.GetUnit(unitId);
            if (getUnit != null && !string.IsNullOrEmpty(getUnit.UnitCode))
            {
                pwd = getUnit.UnitCode;
            }

            pwd +=".";
            // The length must be greater than four. A phone of exactly four digits, such as
            // "5678", therefore falls back to "1234" and does not use its own digits.
            if (!string.IsNullOrEmpty(phone) && phone.Length > 4)
            {
                pwd += phone.Substring(phone.Length - 4);
            }
            else
            {
                pwd += "1234";
            }
            return Sys_UserService.EncryptionPassword(pwd);
        }

        /// <summary>
        /// 根据用户Id获取用户对象
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public static Model.Sys_User GetUsersByUserId(string userId)
        {

            var user = Funs.DB.Sys_User.FirstOrDefault(e => e.UserId == userId);

            return user;
        }

        /// <summary>
        /// 判断用户账号是否重复
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="account"></param>
        /// <returns></returns>
        public static bool IsExistUserAccount(string userId, string account)
        {
            bool res = false;
            // When a userId is given, that user's own row is left out. An edit that keeps the same
            // account name is then not reported as a duplicate, while a null or empty id checks
            // against every user.
            if (!string.IsNullOrEmpty(userId))
            {
                Model.Sys_User testUser = Funs.DB.Sys_User.FirstOrDefault(x => x.Account == account && x.UserId != userId);
                if (testUser != null)
                {
                    res = true;
                }
            }
            else
            {
                Model.Sys_User testUser = Funs.DB.Sys_User.FirstOrDefault(x => x.Account == account);
                if (testUser != null)
                {
                    res = true;
                }
            }
            return res;
        }

        /// <summary>
        /// 判断该单位下同姓名的人员是否已存在
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="userName"></param>
        /// <param name="unitId"></param>
        /// <returns></returns>
        public static bool IsExistUserName(string userId, string userName, string unitId)
        {
            bool res = false;
            // Both unit and name must match. The row with the given userId is left out, so a user
            // being edited is not counted against itself.
            Model.Sys_User testUser = Funs.DB.Sys_User.FirstOrDefault(x => x.UserName == userName && x.UnitId == unitId && x.UserId != userId);
            if (testUser != null)
            {
                res = true;
            }
            return res;
        }

        /// <summary>
        /// 根据部门Id获取用户对象
        /// </summary>
        /// <param name="departId"></param>
        /// <returns></returns>
        public static List<Model.Sys_User> GetUsersByDep(string departId)
        {
            return (from x in Funs.DB.Sys_User where x.DepartId == departId select x).ToList();
        }

        /// <summary>
        /// 获取该单位下该职务人员
        /// </summary>
        /// <param name="roleId"></param>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public static List<Model.Sys_User> GetUsersByRoleId(string userName, string roleId, string projectId)
        {
            // Contains is a substring match on UserName. The projectId argument does not appear in
            // the filter.
            var userList = Funs.DB.Sys_User.Where(x => x.UserName.Contains(userName) && x.RoleId == roleId);
            return userList.ToList();
        }

        /// <summary>
        /// 获取该项目下人员
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public static List<Model.Sys_User> GetUsersByUserNameAndProjectId(string userName, string projectId)
        {
            // A user must partly match the name and have IsHeadMan false. They must also have a
            // Project_User row for the given project, checked as a subquery, so no join row can
            // produce duplicates.
            var userList = Funs.DB.Sys_User.Where(x => x.UserName.Contains(userName) && x.IsHeadMan == false && Funs.DB.Project_User.Any(y => y.UserId == x.UserId && y.ProjectId == projectId));
            return userList.ToList();
        }

        /// <summary>
        /// 获取该单位下该职务人员
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="roleId"></param>
        /// <returns></returns>
        public static List<Model.Sys_User> GetUsersByUserName(string userName, string roleId)
        {
            // Same filter as GetUsersByRoleId: a substring match on the name plus an exact RoleId.
            var userList = Funs.DB.Sys_User.Where(x => x.UserName.Contains(userName) && x.RoleId == roleId);
            return userList.ToList();
        }


        /// <summary>
        ///根据ID获取用户数量
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public static int GetUserCount(string userId)
        {
            // Loads the matching rows and counts them in memory. UserId is used as a unique key
            // elsewhere, so the result is normally 0 or 1.
            List<Model.Sys_User> users = (from x in Funs.DB.Sys_User where x.UserId == userId select x).ToList();
            return users.Count();
        }

        /// <summary>
        ///根据ID获取用户密码
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public static string GetPasswordByUserId(string userId)
        {

            var q = Funs.DB.Sys_User.FirstOrDefault(e => e.UserId == userId);

            // Returns the stored value as it is, which is the hash when the row was written
            // through EncryptionPassword. Returns null, not an empty string, when the id is
            // unknown.
            return q == null ? null : q.Password;
        }

        /// <summary>
        ///根据ID获取用户名
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public static string GetUserNameByUserId(string userId)
        {
            // An unknown id gives string.Empty. The user's UserName is returned as stored.
            string name = string.Empty;
            var user = Funs.DB.Sys_User.FirstOrDefault(e => e.UserId == userId);
            if (user != null)
            {
                name = user.UserName;
            }

            return name;
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="password"></param>
        public static void UpdatePassword(string userId, string password)
        {
            // The same context that loads the row is the one submitted, so the change to the
            // loaded entity is what gets written.
            Model.SGGLDB db = Funs.DB;
            Model.Sys_User user = db.Sys_User.FirstOrDefault(e => e.UserId == userId);
            if (user != null)
            {
                // The value is stored without hashing. Callers must pass EncryptionPassword's
                // output, or UserLogOn will never match it again.
                user.Password = password;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 添加用户信息
        /// </summary>
        /// <param name="user"></param>
        public static void AddUser(Model.Sys_User user)
        {
            Model.SGGLDB db = Funs.DB;
            // Copies the listed fields into a new entity and inserts that, not the caller's
            // object. The caller must supply UserId, and Password is stored exactly as given.
            Model.Sys_User newUser = new Model.Sys_User();
            newUser.UserId = user.UserId;
            newUser.Account = user.Account;
            newUser.UserCode = user.UserCode;
            newUser.Password = user.Password;
            newUser.UserName = user.UserName;
            newUser.UnitId = user.UnitId;
            newUser.RoleId = user.RoleId;
            newUser.IsPost = user.IsPost;
            newUser.DepartId = user.DepartId;
            newUser.IsHeadMan = user.IsHeadMan;
            newUser.Email = user.Email;
            newUser.EmailPassword = user.EmailPassword;
            newUser.AllowLoginSystem = user.AllowLoginSystem;
            newUser.Phone = user.Phone;
            newUser.SignatureUrl = user.SignatureUrl;
            db.Sys_User.InsertOnSubmit(newUser);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改用户信息
        /// </summary>
        /// <param name="user"></param>
        public static void UpdateUser(Model.Sys_User user)
        {
            Model.SGGLDB db = Funs.DB;
            // An unknown UserId does nothing and gives no error. Password is never touched here;
            // it changes only through UpdatePassword.
            Model.Sys_User newUser = db.Sys_User.FirstOrDefault(e => e.UserId == user.UserId);
            if (newUser != null)
            {
                newUser.Account = user.Account;
                newUser.UserCode = user.UserCode;
                newUser.UserName = user.UserName;
                newUser.UnitId = user.UnitId;
                newUser.RoleId = user.RoleId;
                newUser.IsPost = user.IsPost;
                newUser.DepartId = user.DepartId;
                newUser.IsHeadMan = user.IsHeadMan;
                newUser.Email = user.Email;
                // A null or empty EmailPassword keeps the stored one, so a form that leaves the
                // field blank does not wipe it.
                if(!string.IsNullOrEmpty(user.EmailPassword))
                {
                    newUser.EmailPassword = user.EmailPassword;
                }
                newUser.AllowLoginSystem = user.AllowLoginSystem;
                newUser.Phone = user.Phone;
                newUser.SignatureUrl = user.SignatureUrl;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 删除用户信息
        /// </summary>
        /// <param name="userId"></param>
        public static void DeleteUser(string userId)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Sys_User user = db.Sys_User.FirstOrDefault(e => e.UserId == userId);
            if (user != null)
            {
                // Button-power rows are deleted first, then power rows, then the user. Rows that
                // refer to the UserId are gone before the user row is.
                var q = db.Project_UserButtonPower.Where(x => x.UserId == userId);
                if (q.Count() > 0)
                {
                    db.Project_UserButtonPower.DeleteAllOnSubmit(q);
                    // Each SubmitChanges commits by itself. If the later user delete fails, the
                    // power rows already removed stay removed.
                    db.SubmitChanges();
                }
                var powers = db.Project_UserPower.Where(x => x.UserId == userId);
                if (powers.Count() > 0)
                {
                    db.Project_UserPower.DeleteAllOnSubmit(powers);
                    db.SubmitChanges();
                }
                db.Sys_User.DeleteOnSubmit(user);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 获取岗位总数
        /// </summary>
        /// <param name="role"></param>
        /// <returns></returns>
        public static int GetUserCountByRole(string role)
        {
            // Loads every user with the given RoleId and counts them in memory.
            List<Model.Sys_User> lis = (from x in Funs.DB.Sys_User where x.RoleId == role select x).ToList();
            return lis.Count();
        }
        /// <summary>
        /// 获取部门人员总数
        /// </summary>
        /// <param name="departId"></param>
        /// <returns></returns>
        public static int GetUserCountByDepartId(string departId)
        {
            // Counts users of the department in memory, with no IsPost filter, so unposted users
            // are included.
            List<Model.Sys_User> lis = (from x in Funs.DB.Sys_User where x.DepartId == departId select x).ToList();
            return lis.Count();
        }

        /// <summary>
        /// 获取单位人员
        /// </summary>
        /// <param name="unitId"></param>
        /// <returns></returns>
        public static List<Model.Sys_User> GetUsersByUnitId(string unitId)
        {
            List<Model.Sys_User> list = (from x in Funs.DB.Sys_User
                                         where x.UnitId == unitId
                                         select x).ToList();
            return list;
        }

        /// <summary>
        /// 获取项目下该单位的人员
        /// </summary>
        /// <param name="unitId"></param>
        /// <returns></returns>
        public static List<Model.Sys_User> GetIsPostUsersByUnitId(string unitId, string projectId)
        {
            // Joins Project_User, so a user with more than one Project_User row for the same
            // project appears once per row. Only users with IsPost true in the given unit are
            // kept, sorted by name.
            var list = (from x in Funs.DB.Sys_User
                        join y in Funs.DB.Project_User on x.UserId equals y.UserId
                        orderby x.UserName
                        where y.ProjectId == projectId && x.UnitId == unitId && x.IsPost == true
                        select x).ToList();
            return list;
        }

        /// <summary>
        /// 根据帐号获取用户对象
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        public static Model.Sys_User GetUserByAccount(string account)
        {
            // Only rows with IsHeadMan true are searched. An account that exists with IsHeadMan
            // false returns null.
            Model.Sys_User user = Funs.DB.Sys_User.FirstOrDefault(e => e.IsHeadMan==true && e.Account == account);

            return user;
        }

        /// <summary>
        /// 判断是否为管理员账号
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public static bool GetIsGLByUserId(string userId)
        {
            bool isGLAccount = false;
            var user = Funs.DB.Sys_User.FirstOrDefault(e => e.UserId == userId);
            if(user != null)
            {
                // True only when the user exists and their RoleId equals Const.GL. An unknown id
                // gives false.
                if(user.RoleId == Const.GL)
                {
                    isGLAccount = true;
                }
            }

            return isGLAccount;
        }

        /// <summary>
        /// 获取部门用户
        /// </summary>
        /// <param name="departId"></param>
        /// <returns></returns>
        public static System.Web.UI.WebControls.ListItem[] GetUserListByDepartId(string departId)
        {
            // Keeps posted users of the department whose role has IsAuditFlow true.
            var list = (from x in Funs.DB.Sys_User
                        join y in Funs.DB.Sys_Role on x.RoleId equals y.RoleId
                        orderby x.UserName
                        where x.IsPost == true && y.IsAuditFlow==true && x.DepartId == departId
                        select x).ToList();
            // The array has one slot per user, filled in the same order. Item text is the name, or
            // "" when it is null, and item value is the UserId.
            System.Web.UI.WebControls.ListItem[] listItem = new System.Web.UI.WebControls.ListItem[list.Count()];
            for (int i = 0; i < list.Count(); i++)
            {
                listItem[i] = new System.Web.UI.WebControls.ListItem(list[i].UserName ?? "", list[i].UserId.ToString());
            }

            return listItem;
        }


        /// <summary>
        /// 获取监理用户
        /// </summary>
        /// <returns></returns>
        public static System.Web.UI.WebControls.ListItem[] GetGlUserList()
        {
            // Lists posted users with RoleId Const.GL, ordered by name, as ListItem entries in the
            // same text and value form as GetUserListByDepartId.
            List<Model.Sys_User> list = (from x in Funs.DB.Sys_User
                                         where x.IsPost == true && x.RoleId == Const.GL
                                         orderby x.UserName
                                         select x).ToList();
            System.Web.UI.WebControls.ListItem[] listItem = new System.Web.UI.WebControls.ListItem[list.Count()];
            for (int i = 0; i < list.Count(); i++)
            {
                listItem[i] = new System.Web.UI.WebControls.ListItem(list[i].UserName ?? "", list[i].UserId.ToString());
            }

            return listItem;
        }

        /// <summary>
        /// 获取用户
        /// </summary>
        /// <returns></returns>
        public static List<Model.Sys_User> GetUserList()
        {
            // Returns every posted user sorted by name, with no project or unit filter.
            var list = (from x in Funs.DB.Sys_User
                        orderby x.UserName
                        where x.IsPost == true 
                        select x).ToList();
            return list;
        }

        /// <summary>
        /// 获取项目人员列表
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public static List<Model.Sys_User> GetUserListByProjectId(string projectId)
        {
            // This stays a query and is not loaded. It is used as a subquery in the Contains test
            // below.
            var pUserId = from x in Funs.DB.Project_User where x.ProjectId == projectId select x.UserId;
            // The user with id Const.GlyId is included whenever posted, even without a
            // Project_User row. Other posted users need membership in the project.
            var list = (from x in Funs.DB.Sys_User
                        orderby x.UserName
                        where x.IsPost == true && (x.UserId == Const.GlyId || pUserId.Contains(x.UserId))
                        select x).ToList();
            return list;
        }

        /// <summary>
        /// 获取项目部指定岗位人员列表
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public static List<Model.Sys_User> GetUserListByRoleId(string projectId,string roleId)
        {
            // A user matches if either their own RoleId or their project RoleId equals roleId.
            // There is no IsPost filter, and a user with several Project_User rows for the project
            // appears once per row.
            var list = (from x in Funs.DB.Sys_User
                        join y in Funs.DB.Project_User on x.UserId equals y.UserId
                        orderby x.UserName
                        where y.ProjectId==projectId && (x.RoleId==roleId || y.RoleId==roleId)
                        select x).ToList();
            return list;
        }
        /// <summary>
        /// 获取最大用户编码的用户
        /// </summary>
        /// <returns></returns>
        public static Model.Sys_User GetMaxUserByRoleId(string roleId)
        {
            // Only posted users of the role with a non-empty, non-null UserCode count. Returns
            // null when none qualify.
            Model.Sys_User user = (from x in Funs.DB.Sys_User
                          where x.IsPost==true && x.RoleId == roleId && x.UserCode !="" && x.UserCode!=null
                          orderby x.UserCode descending
                          select x).FirstOrDefault();

            return user;
        }

        /// <summary>
        /// 获取收发文接收人列表
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public static List<Model.Sys_User> GetRecipientList(string projectId)
        {
            // Leaves out both the account Const.Gly and the user id Const.GlyId. Everyone else
            // with a Project_User row for the project is listed, once per such row.
            var list = from x in Funs.DB.Sys_User
                       join y in Funs.DB.Project_User on x.UserId equals y.UserId
                       orderby x.UserName
                       where x.Account != Const.Gly && x.UserId != Const.GlyId && y.ProjectId == projectId
                       select x;
            return list.ToList();
        }

        /// <summary>
        /// 根据用户姓名获取用户对象
        /// </summary>
        /// <param name="userName"></param>
        /// <returns></returns>
        public static Model.Sys_User GetUsersByUserName(string userName)
        {
            // Matches the exact name with no ordering. When names repeat, which matching user
            // comes back is not fixed.
            Model.Sys_User user = Funs.DB.Sys_User.FirstOrDefault(e => e.UserName == userName);
            return user;
        }

        /// <summary>
        /// Returns whatever Funs.DB gives on each read and caches nothing.
        /// </summary>
        public static Model.SGGLDB db { get { return Funs.DB; } }

        /// <summary>
        /// Each read builds a new query over db.Sys_User ordered by UserCode. Nothing runs against
        /// the table until the query is enumerated.
        /// </summary>
        private static IQueryable<Model.Sys_User> qq { get { return from x in db.Sys_User orderby x.UserCode select x; } }
    }
}
