/*
 * Exercises the user service and the app log-on service against the database inside a simulated
 * web request. The AddUser helper stores a user with a hashed password and random unit, role and
 * department ids, so each test works on rows of its own. Between writes and reads the tests call
 * Web.BeginRequest, which gives Funs.DB a new context, so reads come back from the database rather
 * than from objects the writing context already tracks. The log-on tests run the call inside a
 * page's Load, then inspect the session and the response cookies.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using BLL.API;
using Model;
using Xunit;

namespace BLL.Tests
{
    public class UserTests : WebTest
    {
        /// <summary>
        /// A fixed role id. A user added with it and IsHeadMan true is the one GetIsGLByUserId
        /// reports and GetGlUserList lists; a user with another role is not.
        /// </summary>
        private const string GlRole = "04CF8B48-5CA3-47C3-A907-15B4985C3700";


        /// <summary>
        /// Account, code and name are built from one fresh id, so "name-" plus the id is a unique
        /// name that later lookups and partial-name searches can match. The plain password goes
        /// through EncryptionPassword before it is stored. Email, email password and phone are
        /// filled so that updates can be seen to keep or clear them.
        /// </summary>
        public static Sys_User AddUser(string unitId, string roleId, string departId, bool? isPost, string password, bool? isHeadMan = null)
        {
            string id = NewId();
            var user = new Sys_User { UserId = id, Account = "acc-" + id, UserCode = "U" + id, UserName = "name-" + id, Password = Sys_UserService.EncryptionPassword(password), UnitId = unitId, RoleId = roleId, DepartId = departId, IsPost = isPost, IsHeadMan = isHeadMan, Email = "a@sggl.test", EmailPassword = "mail-1", Phone = "13800001234" };
            Sys_UserService.AddUser(user);
            return user;
        }

        /// <summary>
        /// Reference hash for the assertions: MD5 of the UTF-8 bytes, with each of the 16 bytes
        /// written as two upper-case hex digits, giving 32 characters. EncryptionPassword must
        /// produce exactly this text.
        /// </summary>
        private static string Md5(string text)
        {
            using (var md5 = MD5.Create())
            {
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("X2")));
            }
        }

        [Fact]
        public void UsersAreAddedUpdatedAndDeletedWithTheirProjectPowers()
        {
            // Both users get the same project power and a button power each, so deleting one can
            // be shown to leave the other's rows in place.
            var user = AddUser(NewId(), NewId(), NewId(), true, "pw-1");
            var other = AddUser(NewId(), NewId(), NewId(), true, "pw-1");
            string projectId = NewId(), menuId = NewId();
            foreach (var u in new[] { user, other })
            {
                Project_UserPowerService.SaveProject_UserPower(new Project_UserPower { UserId = u.UserId, ProjectId = projectId, MenuId = menuId });
                Project_UserButtonPowerService.SaveProject_UserButtonPower(new Project_UserButtonPower { UserId = u.UserId, ProjectId = projectId, MenuId = menuId, ButtonToMenuId = NewId() });
            }
            // A new request before reading, so the values come from the database and not from the
            // context that did the writes.
            Web.BeginRequest();
            Assert.Equal(user.UserName, Sys_UserService.GetUserNameByUserId(user.UserId));
            Assert.Equal(Md5("pw-1"), Sys_UserService.GetPasswordByUserId(user.UserId));
            Assert.Equal(1, Sys_UserService.GetUserCount(user.UserId));

            string unitId = NewId();
            // The update object has no Phone and an empty EmailPassword. The assertions below
            // expect Phone to come back null but the earlier "mail-1" to survive, so an empty
            // email password leaves the stored one alone.
            Sys_UserService.UpdateUser(new Sys_User { UserId = user.UserId, Account = user.Account, UserName = "Renamed", UnitId = unitId, IsPost = false, IsHeadMan = true, Email = "b@sggl.test", EmailPassword = "" });
            Sys_UserService.UpdatePassword(user.UserId, Sys_UserService.EncryptionPassword("pw-2"));
            Web.BeginRequest();
            var stored = Sys_UserService.GetUsersByUserId(user.UserId);
            Assert.Equal("Renamed", stored.UserName);
            Assert.Equal(unitId, stored.UnitId);
            Assert.False(stored.IsPost);
            Assert.Equal(user.UserId, Sys_UserService.GetUserByAccount(user.Account).UserId);
            Assert.Null(stored.Phone);
            Assert.Equal("b@sggl.test", stored.Email);
            Assert.Equal("mail-1", stored.EmailPassword);
            Assert.Equal(Md5("pw-2"), stored.Password);
            // A non-empty email password, by contrast, replaces the stored one.
            Sys_UserService.UpdateUser(new Sys_User { UserId = user.UserId, Account = user.Account, EmailPassword = "mail-2" });
            Web.BeginRequest();
            Assert.Equal("mail-2", Sys_UserService.GetUsersByUserId(user.UserId).EmailPassword);

            // Deleting twice checks that deleting a user who is already gone does not throw.
            Sys_UserService.DeleteUser(user.UserId);
            Sys_UserService.DeleteUser(user.UserId);
            Web.BeginRequest();
            Assert.Null(Sys_UserService.GetUsersByUserId(user.UserId));
            // For an unknown id the name lookup gives an empty string, not null.
            Assert.Equal("", Sys_UserService.GetUserNameByUserId(user.UserId));
            // The deleted user's project menu powers and button powers are gone, while the other
            // user's power for the same project and menu remains.
            Assert.Null(Project_UserPowerService.GetProject_UserPowerMenuIdByUserId(user.UserId, projectId));
            Assert.Empty(Project_UserButtonPowerService.GetProject_UserButtonPowerList(user.UserId, menuId, projectId));
            Assert.Equal(new[] { menuId }, Project_UserPowerService.GetProject_UserPowerMenuIdByUserId(other.UserId, projectId));
        }

        [Fact]
        public void PasswordsAreHashedWithMd5AndTheDefaultOneComesFromUnitCodeAndPhone()
        {
            string code = NewId();
            var unit = new Base_Unit { UnitId = NewId(), UnitCode = code, UnitName = code };
            Base_UnitService.AddUnit(unit);
            // The default password is the unit code, a dot and the phone's last four digits: phone
            // 13900005678 gives code + ".5678". A four-digit phone such as 5678 falls back to
            // ".1234". An unknown unit with no phone gives ".1234" with nothing before the dot.
            Assert.Equal(Md5(code + ".5678"), Sys_UserService.GetEncryptionPassword(unit.UnitId, "13900005678"));
            Assert.Equal(Md5(code + ".1234"), Sys_UserService.GetEncryptionPassword(unit.UnitId, "5678"));
            Assert.Equal(Md5(".1234"), Sys_UserService.GetEncryptionPassword(NewId(), null));
        }

        [Fact]
        public void AccountAndNameChecksSkipTheUserItself()
        {
            string unitId = NewId();
            var user = AddUser(unitId, NewId(), NewId(), true, "pw");
            // An account check counts a clash with any other user. A null or foreign id still
            // finds the account, passing the owner's own id does not, and an unused account is not
            // found.
            Assert.True(Sys_UserService.IsExistUserAccount(null, user.Account));
            Assert.True(Sys_UserService.IsExistUserAccount(NewId(), user.Account));
            Assert.False(Sys_UserService.IsExistUserAccount(user.UserId, user.Account));
            Assert.False(Sys_UserService.IsExistUserAccount("", NewId()));
            // Name checks are scoped to the unit, so the same name in another unit is not a clash.
            Assert.True(Sys_UserService.IsExistUserName(NewId(), user.UserName, unitId));
            Assert.False(Sys_UserService.IsExistUserName(user.UserId, user.UserName, unitId));
            Assert.False(Sys_UserService.IsExistUserName(NewId(), user.UserName, NewId()));
        }

        [Fact]
        public void UsersAreListedByDepartmentRoleUnitAndProject()
        {
            string unitId = NewId(), departId = NewId(), projectId = NewId(), roleName = NewId();
            // AddRole does not return the new id, so the role is looked up by its fresh, unique
            // name.
            Sys_RoleService.AddRole(roleName, "", "1", true, false);
            string roleId = Funs.DB.Sys_Role.Single(x => x.RoleName == roleName).RoleId;
            // Users a and b share unit, role and department and differ only in IsPost. User c is
            // elsewhere entirely and has IsHeadMan false.
            var a = AddUser(unitId, roleId, departId, true, "pw");
            var b = AddUser(unitId, roleId, departId, false, "pw");
            var c = AddUser(NewId(), NewId(), NewId(), true, "pw", false);
            // In the project, a has an unrelated role, b has none, and c has the shared role; this
            // lets the role and project queries below be told apart.
            Project_UserService.AddProject_User(new Project_User { ProjectId = projectId, UserId = a.UserId, RoleId = NewId() });
            Project_UserService.AddProject_User(new Project_User { ProjectId = projectId, UserId = b.UserId });
            Project_UserService.AddProject_User(new Project_User { ProjectId = projectId, UserId = c.UserId, RoleId = roleId });
            Web.BeginRequest();

            // Both department members come back whatever their IsPost. Both sides are sorted so
            // the comparison ignores order.
            Assert.Equal(new[] { a.UserId, b.UserId }.OrderBy(x => x), Sys_UserService.GetUsersByDep(departId).Select(x => x.UserId).OrderBy(x => x));
            Assert.Equal(2, Sys_UserService.GetUserCountByDepartId(departId));
            Assert.Equal(2, Sys_UserService.GetUserCountByRole(roleId));
            // "name-" is five characters, so Substring(8) drops it and the first three characters
            // of the id, leaving a fragment of a's name. Searching by that fragment, role and
            // project finds only a.
            Assert.Equal(new[] { a.UserId }, Sys_UserService.GetUsersByRoleId(a.UserName.Substring(8), roleId, projectId).Select(x => x.UserId));
            Assert.Equal(2, Sys_UserService.GetUsersByUnitId(unitId).Count);
            // Only a is returned: b is in the unit but has IsPost false.
            Assert.Equal(new[] { a.UserId }, Sys_UserService.GetIsPostUsersByUnitId(unitId, projectId).Select(x => x.UserId));
            // Rows for ProjectTests.Admin are filtered out before comparing. Of the three members,
            // b is the one not listed.
            Assert.Equal(new[] { a.UserId, c.UserId }.OrderBy(x => x), Sys_UserService.GetUserListByProjectId(projectId).Select(x => x.UserId).Where(x => x != ProjectTests.Admin).OrderBy(x => x));
            Assert.Equal(3, Sys_UserService.GetUserListByRoleId(projectId, roleId).Count);
            Assert.Equal(3, Sys_UserService.GetRecipientList(projectId).Count);
            // The department list holds name items and leaves out b, whose IsPost is false.
            Assert.Equal(new[] { a.UserName }, Sys_UserService.GetUserListByDepartId(departId).Select(x => x.Text));
            Assert.Contains(Sys_UserService.GetUserList(), x => x.UserId == c.UserId);
            Assert.DoesNotContain(Sys_UserService.GetUserList(), x => x.UserId == b.UserId);
            // Of a and b, who both hold the role, a is the one returned.
            Assert.Equal(a.UserId, Sys_UserService.GetMaxUserByRoleId(roleId).UserId);
            Assert.Equal(2, Project_UserService.GetUserByProjectIdUnitId(projectId, unitId).Count);

            // A user with the fixed role and IsHeadMan true.
            var gl = AddUser(unitId, GlRole, departId, true, "pw", true);
            Assert.True(Sys_UserService.GetIsGLByUserId(gl.UserId));
            Assert.False(Sys_UserService.GetIsGLByUserId(a.UserId));
            Assert.Contains(Sys_UserService.GetGlUserList(), x => x.Value == gl.UserId);
            Assert.Equal(gl.UserId, Sys_UserService.GetUserByAccount(gl.Account).UserId);
            // User c, added with IsHeadMan false, is not found by account, while gl is.
            Assert.Null(Sys_UserService.GetUserByAccount(c.Account));
            // The name search is limited to the project: c is found in his own project and not in
            // a fresh one.
            Assert.Equal(new[] { c.UserId }, Sys_UserService.GetUsersByUserNameAndProjectId(c.UserName, projectId).Select(x => x.UserId));
            Assert.Empty(Sys_UserService.GetUsersByUserNameAndProjectId(c.UserName, NewId()));
        }

        /// <summary>A log-on page: the call runs in its Load, as a page of the site makes it.</summary>
        private class LogOnPage : Page
        {
            /// <summary>
            /// The log-on call to make. It receives the page itself because the log-on services
            /// take the page as an argument.
            /// </summary>
            private readonly Func<Page, bool> logOn;

            /// <summary>
            /// Set in OnLoad to what the log-on call returned.
            /// </summary>
            public bool Result;

            public LogOnPage(Func<Page, bool> logOn)
            {
                this.logOn = logOn;
            }

            /// <summary>
            /// base.OnLoad runs first, so the page's own Load handling is done before the call.
            /// </summary>
            protected override void OnLoad(EventArgs e)
            {
                base.OnLoad(e);
                Result = logOn(this);
            }
        }

        /// <summary>
        /// ProcessRequest drives the page through its life cycle on the current context. That fires
        /// OnLoad and so the log-on call, and the result is read back afterwards.
        /// </summary>
        private static bool LogOn(Func<Page, bool> logOn)
        {
            var page = new LogOnPage(logOn);
            page.ProcessRequest(HttpContext.Current);
            return page.Result;
        }

        /// <summary>
        /// The user the log-on put in the session, or null if none was stored.
        /// </summary>
        private static Sys_User CurrUser()
        {
            return (Sys_User)HttpContext.Current.Session[SessionName.CurrUser];
        }

        [Fact]
        public void LogOnPutsTheUserInTheSessionAndSetsTheAuthCookie()
        {
            var user = AddUser(NewId(), NewId(), NewId(), true, "pw-1");
            var off = AddUser(NewId(), NewId(), NewId(), null, "pw-1");
            // Four failures: a wrong password, a user whose IsPost is null, an unknown account,
            // and the directory log-on for that same user. None may leave a user in the session or
            // a forms cookie in the response.
            Assert.False(LogOn(p => Sys_UserService.UserLogOn(user.Account, "wrong", true, p)));
            Assert.False(LogOn(p => Sys_UserService.UserLogOn(off.Account, "pw-1", true, p)));
            Assert.False(LogOn(p => Sys_UserService.UserLogOn(NewId(), "pw-1", true, p)));
            Assert.False(LogOn(p => Sys_UserService.ADUserLogOn(off.Account, true, p)));
            Assert.Null(CurrUser());
            Assert.DoesNotContain(FormsAuthentication.FormsCookieName, HttpContext.Current.Response.Cookies.AllKeys);

            // With the remember flag true, a successful log-on stores the user in the session,
            // issues a forms ticket named by the account, and writes a UserInfo cookie that holds
            // the account and lasts about a year.
            Assert.True(LogOn(p => Sys_UserService.UserLogOn(user.Account, "pw-1", true, p)));
            Assert.Equal(user.UserId, CurrUser().UserId);
            var cookies = HttpContext.Current.Response.Cookies;
            Assert.Equal(user.Account, FormsAuthentication.Decrypt(cookies[FormsAuthentication.FormsCookieName].Value).Name);
            Assert.Equal(user.Account, cookies["UserInfo"]["username"]);
            Assert.True(cookies["UserInfo"].Expires > DateTime.Now.AddMonths(11));

            // A fresh request, so the cookies checked next are only those of this log-on.
            Web.BeginRequest();
            // With the flag false the forms ticket is still issued, but the UserInfo cookie gets a
            // past expiry, which makes the browser drop it.
            Assert.True(LogOn(p => Sys_UserService.ADUserLogOn(user.Account, false, p)));
            Assert.Equal(user.UserId, CurrUser().UserId);
            cookies = HttpContext.Current.Response.Cookies;
            Assert.Equal(user.Account, FormsAuthentication.Decrypt(cookies[FormsAuthentication.FormsCookieName].Value).Name);
            Assert.True(cookies["UserInfo"].Expires < DateTime.Now);
        }

        [Fact]
        public void TheAppLogsOnAUserByPasswordAndAWelderByTheEndOfHisIdentityCard()
        {
            var user = AddUser(NewId(), NewId(), NewId(), true, "pw-1");
            var off = AddUser(NewId(), NewId(), NewId(), false, "pw-1");
            var welder = new HJGL_BS_Welder { WED_ID = NewId(), WED_Code = NewId(), WED_Name = "Welder", IdentityCard = "11010119900101123X" };
            Funs.DB.HJGL_BS_Welder.InsertOnSubmit(welder);
            Funs.DB.SubmitChanges();

            // The app login returns code 1 and a UserItem of type "user" for a correct password.
            var ok = APILoginServices.login(user.Account, "pw-1");
            Assert.Equal(1, ok.code);
            var item = (UserItem)ok.data;
            Assert.Equal(new[] { user.UserId, user.UserName, user.UserCode, "user" }, new[] { item.ID, item.Name, item.Code, item.Type });

            // A wrong password gives code 0, a fixed message and no data.
            var wrong = APILoginServices.login(user.Account, "pw-2");
            Assert.Equal(0, wrong.code);
            Assert.Equal("密码错误", wrong.message);
            Assert.Null(wrong.data);

            // A welder logs on with his welder code and the last six characters of his identity
            // card: for 11010119900101123X that is 01123X. The returned item carries the card and
            // type "welder".
            var w = (UserItem)APILoginServices.login(welder.WED_Code, "01123X").data;
            Assert.Equal(new[] { welder.WED_ID, "Welder", welder.WED_Code, welder.IdentityCard, "welder" }, new[] { w.ID, w.Name, w.Code, w.IdentityCard, w.Type });
            // Four characters are not enough, and they give a distinct message.
            Assert.Equal("身份证后6未错误", APILoginServices.login(welder.WED_Code, "123X").message);
            // A user with IsPost false is treated as not existing at all.
            Assert.Equal("账号或焊工号不存在", APILoginServices.login(off.Account, "pw-1").message);

            // A welder logs on while his validity limit lasts, not after it.
            var valid = new HJGL_BS_Welder { WED_ID = NewId(), WED_Code = NewId(), IdentityCard = "110101199001014321", LimitDate = DateTime.Now.AddDays(30) };
            var lapsed = new HJGL_BS_Welder { WED_ID = NewId(), WED_Code = NewId(), IdentityCard = "110101199001014321", LimitDate = DateTime.Now.AddDays(-1) };
            Funs.DB.HJGL_BS_Welder.InsertAllOnSubmit(new[] { valid, lapsed });
            Funs.DB.SubmitChanges();
            // For card 110101199001014321 the last six characters are 014321. The welder whose
            // limit is 30 days ahead logs on; the one whose limit passed yesterday gets the
            // not-found message.
            Assert.Equal(valid.WED_ID, ((UserItem)APILoginServices.login(valid.WED_Code, "014321").data).ID);
            Assert.Equal("账号或焊工号不存在", APILoginServices.login(lapsed.WED_Code, "014321").message);
        }
    }
}
