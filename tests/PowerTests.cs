/*
 * Exercises the permission services against a real database. Small helpers insert menus, buttons
 * and role grants straight through Funs.DB, and the tests then assert which menus and buttons the
 * Sys_, Project_ and CommonService calls grant or refuse. Account-level grants come from the
 * user's role, while project-level ones come from the user's project role and his personal project
 * grants. The tests check how these sources combine, how deletes are limited by menu module and
 * project, and how ExtractionPower copies role grants into a project. Later tests cover system
 * lists, Base64 helpers, project users and project settings, with Web.BeginRequest called between
 * writes and the reads that check them.
 */
using System;
using System.Linq;
using Model;
using Xunit;

namespace BLL.Tests
{
    /// <summary>
    /// Keys made by NewId keep each test's rows apart from the others'. Several assertions, such as
    /// IsExistMenu(NewId()) being false, depend on such a key matching no stored row.
    /// </summary>
    public class PowerTests : WebTest
    {
        /// <summary>The user whom the services grant everything, added once.</summary>
        private static void EnsureAdmin()
        {
            // Looks the user up by id first, so tests calling this in any order insert the row
            // only once. The account gets a fresh-id suffix so it does not clash with other
            // accounts.
            if (Sys_UserService.GetUsersByUserId(ProjectTests.Admin) == null)
            {
                Sys_UserService.AddUser(new Sys_User { UserId = ProjectTests.Admin, Account = "admin-" + NewId(), UserName = "Admin", IsPost = true });
            }
        }

        /// <summary>
        /// Inserts and submits at once, so service calls made afterwards find the menu. Menus
        /// sharing a module are what module-scoped deletes and GetMenu work on, and SortIndex is
        /// the order GetMenu returns them in.
        /// </summary>
        private static Sys_Menu AddMenu(string module, int sortIndex)
        {
            var menu = new Sys_Menu { MenuId = NewId(), MenuModule = module, SortIndex = sortIndex };
            Funs.DB.Sys_Menu.InsertOnSubmit(menu);
            Funs.DB.SubmitChanges();
            return menu;
        }

        /// <summary>
        /// The button name given here is the string that the permission checks later compare
        /// against.
        /// </summary>
        private static ButtonToMenu AddButton(string menuId, string name)
        {
            var button = new ButtonToMenu { ButtonToMenuId = NewId(), MenuId = menuId, ButtonName = name };
            Funs.DB.ButtonToMenu.InsertOnSubmit(button);
            Funs.DB.SubmitChanges();
            return button;
        }

        /// <summary>
        /// Adds an account-level menu grant for a role. GetMenu without a project and
        /// ExtractionPower both read these rows.
        /// </summary>
        private static void AddRolePower(string roleId, string menuId)
        {
            Funs.DB.Sys_RolePower.InsertOnSubmit(new Sys_RolePower { RolePowerId = NewId(), RoleId = roleId, MenuId = menuId });
            Funs.DB.SubmitChanges();
        }

        [Fact]
        public void ButtonPowersOfARoleAreSavedAndDeletedPerModule()
        {
            string roleId = NewId();
            var a = AddMenu(NewId(), 1);
            var b = AddMenu(NewId(), 1);
            var save = AddButton(a.MenuId, "保存");
            var delete = AddButton(b.MenuId, "删除");
            // The same role, menu and button are saved twice, once with a preset id and once
            // without. The count asserted next expects two rows, so SaveButtonPower adds a row
            // each time rather than merging duplicates.
            Sys_ButtonPowerService.SaveButtonPower(new Sys_ButtonPower { ButtonPowerID = "ignored", RoleId = roleId, MenuId = a.MenuId, ButtonToMenuId = save.ButtonToMenuId });
            Sys_ButtonPowerService.SaveButtonPower(new Sys_ButtonPower { RoleId = roleId, MenuId = a.MenuId, ButtonToMenuId = save.ButtonToMenuId });
            Sys_ButtonPowerService.SaveButtonPower(new Sys_ButtonPower { RoleId = roleId, MenuId = b.MenuId, ButtonToMenuId = delete.ButtonToMenuId });
            Assert.Equal(2, Funs.DB.Sys_ButtonPower.Count(x => x.RoleId == roleId && x.MenuId == a.MenuId));
            Assert.True(Sys_ButtonPowerService.IsExistMenu(a.MenuId));
            Assert.False(Sys_ButtonPowerService.IsExistMenu(NewId()));
            Assert.True(CommonService.IsExistMenu(a.MenuId));
            Assert.True(Sys_ButtonPowerService.isExistButtonToMenu(save.ButtonToMenuId));
            Assert.False(Sys_ButtonPowerService.isExistButtonToMenu(NewId()));

            // The second argument is the user's account role, which is how the button grants saved
            // for roleId reach this user.
            var user = UserTests.AddUser(NewId(), roleId, NewId(), true, "pw");
            // With no project the check uses the account role's grants. Save was granted on menu a
            // and delete only on menu b, so asking for delete on menu a is refused.
            Assert.True(CommonService.GetAllButtonPowerList(null, user.UserId, a.MenuId, "保存"));
            Assert.False(CommonService.GetAllButtonPowerList(null, user.UserId, a.MenuId, "删除"));
            EnsureAdmin();
            // The admin id is granted every button, even one not attached to menu a, while an
            // unknown user id is refused.
            Assert.True(CommonService.GetAllButtonPowerList(null, ProjectTests.Admin, a.MenuId, "删除"));
            Assert.False(CommonService.GetAllButtonPowerList(null, NewId(), a.MenuId, "保存"));

            // Deletes only the role's button grants on menus in a's module. Menu b sits in another
            // module, so its delete button stays granted.
            Sys_ButtonPowerService.DeleteButtonPower(roleId, a.MenuModule);
            Web.BeginRequest();
            Assert.False(CommonService.GetAllButtonPowerList(null, user.UserId, a.MenuId, "保存"));
            Assert.True(CommonService.GetAllButtonPowerList(null, user.UserId, b.MenuId, "删除"));
        }

        [Fact]
        public void AUsersButtonsInAProjectComeFromHisOwnPowersThenHisProjectRole()
        {
            // The second project is added with true as the third argument, and the checks on it
            // below expect an outcome that ignores grants. The button name tested there is allowed
            // even for an unknown user, while save is refused even for the admin.
            var project = ProjectTests.AddProject(NewId(), "B1", false);
            var closed = ProjectTests.AddProject(NewId(), "B2", true);
            string pid = project.ProjectId, accountRole = NewId(), projectRole = NewId();
            var menu = AddMenu(NewId(), 1);
            var save = AddButton(menu.MenuId, "保存");
            var delete = AddButton(menu.MenuId, "删除");
            var print = AddButton(menu.MenuId, "打印");
            // The user gets print through his account role, save through a personal project grant,
            // and delete through the project role set on his project membership.
            var user = UserTests.AddUser(NewId(), accountRole, NewId(), true, "pw");
            Sys_ButtonPowerService.SaveButtonPower(new Sys_ButtonPower { RoleId = accountRole, MenuId = menu.MenuId, ButtonToMenuId = print.ButtonToMenuId });
            Project_UserService.AddProject_User(new Project_User { ProjectId = pid, UserId = user.UserId, RoleId = projectRole });
            Project_UserButtonPowerService.SaveProject_UserButtonPower(new Project_UserButtonPower { ProjectId = pid, UserId = user.UserId, MenuId = menu.MenuId, ButtonToMenuId = save.ButtonToMenuId });
            Project_RoleButtonPowerService.SaveProject_RoleButtonPower(new Project_RoleButtonPower { ProjectId = pid, RoleId = projectRole, MenuId = menu.MenuId, ButtonToMenuId = delete.ButtonToMenuId });
            Web.BeginRequest();

            Assert.Equal(new[] { "保存" }, Project_UserButtonPowerService.GetProject_UserButtonPowerList(user.UserId, menu.MenuId, pid));
            Assert.Equal(new[] { "删除" }, Project_RoleButtonPowerService.GetProject_RoleButtonPowerList(projectRole, menu.MenuId, pid));
            // Inside the project both the personal grant and the project role's grant count, but
            // the account role's print button does not. With a null project it is the other way
            // round.
            Assert.True(CommonService.GetAllButtonPowerList1(pid, user.UserId, menu.MenuId, "保存"));
            Assert.True(CommonService.GetAllButtonPowerList1(pid, user.UserId, menu.MenuId, "删除"));
            Assert.False(CommonService.GetAllButtonPowerList1(pid, user.UserId, menu.MenuId, "打印"));
            Assert.True(CommonService.GetAllButtonPowerList1(null, user.UserId, menu.MenuId, "打印"));
            Assert.False(CommonService.GetAllButtonPowerList1(null, user.UserId, menu.MenuId, "保存"));
            Assert.True(CommonService.GetAllButtonPowerList1(closed.ProjectId, NewId(), menu.MenuId, "选择"));
            EnsureAdmin();
            Assert.True(CommonService.GetAllButtonPowerList1(pid, ProjectTests.Admin, menu.MenuId, "保存"));
            Assert.False(CommonService.GetAllButtonPowerList1(closed.ProjectId, ProjectTests.Admin, menu.MenuId, "保存"));

            // A module id that matches no menu removes nothing, so both grants still hold when
            // read before any further Web.BeginRequest call.
            Project_UserButtonPowerService.DeleteProject_UserButtonPower(user.UserId, NewId(), pid);
            Project_RoleButtonPowerService.DeleteProject_RoleButtonPower(projectRole, NewId(), pid);
            Assert.True(CommonService.GetAllButtonPowerList1(pid, user.UserId, menu.MenuId, "保存"));
            Assert.True(CommonService.GetAllButtonPowerList1(pid, user.UserId, menu.MenuId, "删除"));
            // With the menu's own module, the personal and project-role button grants in this
            // project are removed, and after Web.BeginRequest both buttons are refused.
            Project_UserButtonPowerService.DeleteProject_UserButtonPower(user.UserId, menu.MenuModule, pid);
            Project_RoleButtonPowerService.DeleteProject_RoleButtonPower(projectRole, menu.MenuModule, pid);
            Web.BeginRequest();
            Assert.False(CommonService.GetAllButtonPowerList1(pid, user.UserId, menu.MenuId, "保存"));
            Assert.False(CommonService.GetAllButtonPowerList1(pid, user.UserId, menu.MenuId, "删除"));
        }

        [Fact]
        public void AUsersMenusComeFromHisRoleOrInAProjectFromHisProjectRoleAndOwnPowers()
        {
            // m1, m2 and m3 share one module with SortIndex 3, 1 and 2. A fourth menu lives in
            // another module, so the module filter can be seen at work.
            string module = NewId(), pid = NewId(), accountRole = NewId(), projectRole = NewId();
            var m1 = AddMenu(module, 3);
            var m2 = AddMenu(module, 1);
            var m3 = AddMenu(module, 2);
            var elsewhere = AddMenu(NewId(), 0);
            var user = UserTests.AddUser(NewId(), accountRole, NewId(), true, "pw");
            AddRolePower(accountRole, m1.MenuId);
            AddRolePower(accountRole, elsewhere.MenuId);
            // In this project the role holds m1 and m2 and the user personally holds m2 and m3.
            // His grant of m1 in a different project must not show up here.
            Project_UserService.AddProject_User(new Project_User { ProjectId = pid, UserId = user.UserId, RoleId = projectRole });
            Project_RolePowerService.SaveProject_RolePower(new Project_RolePower { ProjectId = pid, RoleId = projectRole, MenuId = m1.MenuId });
            Project_RolePowerService.SaveProject_RolePower(new Project_RolePower { ProjectId = pid, RoleId = projectRole, MenuId = m2.MenuId });
            Project_UserPowerService.SaveProject_UserPower(new Project_UserPower { ProjectId = pid, UserId = user.UserId, MenuId = m2.MenuId });
            Project_UserPowerService.SaveProject_UserPower(new Project_UserPower { ProjectId = pid, UserId = user.UserId, MenuId = m3.MenuId });
            Project_UserPowerService.SaveProject_UserPower(new Project_UserPower { ProjectId = NewId(), UserId = user.UserId, MenuId = m1.MenuId });
            Web.BeginRequest();

            // Without a project only the account role counts. It holds m1 and the menu from the
            // other module, and the module filter leaves m1.
            Assert.Equal(new[] { m1.MenuId }, CommonService.GetMenu(null, user.UserId, module).Select(x => x.MenuId));
            Assert.Equal(new[] { m1.MenuId }, CommonService.GetMenuByRoleRower(user.UserId, module).Select(x => x.MenuId));
            // In the project the role's {m1, m2} and the user's {m2, m3} are merged with m2 kept
            // once. They are then ordered by SortIndex: m2 (1), m3 (2), m1 (3).
            Assert.Equal(new[] { m2.MenuId, m3.MenuId, m1.MenuId }, CommonService.GetMenu(pid, user.UserId, module).Select(x => x.MenuId));
            Assert.Empty(CommonService.GetMenu(pid, NewId(), module));
            // The id lists come back in no asserted order, so both sides are sorted before
            // comparing.
            Assert.Equal(new[] { m2.MenuId, m3.MenuId }.OrderBy(x => x), Project_UserPowerService.GetProject_UserPowerMenuIdByUserId(user.UserId, pid).OrderBy(x => x));
            Assert.Equal(new[] { m1.MenuId, m2.MenuId }.OrderBy(x => x), Project_RolePowerService.GetProject_RolePowerMenuIdByRoleId(projectRole, pid).OrderBy(x => x));
            EnsureAdmin();
            // The admin sees every menu of the module, in SortIndex order, without holding any
            // grant.
            Assert.Equal(new[] { m2.MenuId, m3.MenuId, m1.MenuId }, CommonService.GetMenu(null, ProjectTests.Admin, module).Select(x => x.MenuId));

            // Module ids that match no menu delete nothing, so all three menus remain.
            Project_UserPowerService.DeleteUserPower(user.UserId, NewId(), pid);
            Project_RolePowerService.DeleteRolePower(projectRole, NewId(), pid);
            Assert.Equal(3, CommonService.GetMenu(pid, user.UserId, module).Count);
            Project_UserPowerService.DeleteUserPower(user.UserId, module, pid);
            Web.BeginRequest();
            // Once the user's project grants are gone, the getter returns null rather than an
            // empty list. The menus left are the project role's m2 and m1, still in SortIndex
            // order.
            Assert.Null(Project_UserPowerService.GetProject_UserPowerMenuIdByUserId(user.UserId, pid));
            Assert.Equal(new[] { m2.MenuId, m1.MenuId }, CommonService.GetMenu(pid, user.UserId, module).Select(x => x.MenuId));
            Project_RolePowerService.DeleteRolePower(projectRole, module, pid);
            Web.BeginRequest();
            Assert.Null(Project_RolePowerService.GetProject_RolePowerMenuIdByRoleId(projectRole, pid));
            // With both project grants removed nothing is shown, even though the account role
            // still holds m1, so inside a project the account role is not consulted.
            Assert.Empty(CommonService.GetMenu(pid, user.UserId, module));
        }

        [Fact]
        public void ExtractionCopiesTheTemplatePowersOfModulesThreeAndFiveOnce()
        {
            string roleId = NewId(), pid = NewId();
            // Menus go into modules "3" and "5" plus one fresh module, and all three are granted
            // to the role. Only the save button on the module-5 menu gets a button grant.
            var three = AddMenu("3", 1);
            var five = AddMenu("5", 1);
            var other = AddMenu(NewId(), 1);
            var button = AddButton(five.MenuId, "保存");
            AddRolePower(roleId, three.MenuId);
            AddRolePower(roleId, five.MenuId);
            AddRolePower(roleId, other.MenuId);
            Sys_ButtonPowerService.SaveButtonPower(new Sys_ButtonPower { RoleId = roleId, MenuId = five.MenuId, ButtonToMenuId = button.ButtonToMenuId });

            // The second call must not copy again, since duplicate rows would make the lists
            // compared below longer than expected.
            CommonService.ExtractionPower(pid);
            CommonService.ExtractionPower(pid);
            Web.BeginRequest();
            // Only the menus from modules "3" and "5" become project-role grants for the same role
            // id. The menu in the fresh module is not copied, and the button grant follows its
            // menu.
            Assert.Equal(new[] { three.MenuId, five.MenuId }.OrderBy(x => x), Project_RolePowerService.GetProject_RolePowerMenuIdByRoleId(roleId, pid).OrderBy(x => x));
            Assert.Equal(new[] { "保存" }, Project_RoleButtonPowerService.GetProject_RoleButtonPowerList(roleId, five.MenuId, pid));
        }

        [Fact]
        public void SystemsAreListedEnabledAndPairedWithTheirProjectSystem()
        {
            // The random numbers give ids that are nine-digit numeric strings. Next excludes its
            // upper bound, so n + 2 is at most 900000001 and still nine digits.
            int n = new Random().Next(100000000, 900000000);
            string head = n.ToString(), project = (n + 1).ToString(), off = (n + 2).ToString();
            Funs.DB.Sys_System.InsertAllOnSubmit(new[]
            {
                new Sys_System { SystemId = head, SystemName = "Head", SorIndex = 2, IsEnable = true, IsMoreProject = false },
                new Sys_System { SystemId = project, SystemName = "Project", SorIndex = 1, IsEnable = true, IsMoreProject = true },
                new Sys_System { SystemId = off, SystemName = "Off", SorIndex = 0, IsEnable = false, IsMoreProject = true },
            });
            Funs.DB.SubmitChanges();
            // For the head id the list holds the project system and then the head, in SorIndex
            // order 1 then 2. The disabled system is absent.
            Assert.Equal(new[] { project, head }, CommonService.GetHeadAndProjectSystemList(head).Select(x => x.Value));
            // With "1" as the argument, the list still includes the enabled head system and leaves
            // out the disabled one.
            var all = CommonService.GetHeadAndProjectSystemList("1").Select(x => x.Value).ToList();
            Assert.Contains(head, all);
            Assert.DoesNotContain(off, all);
            // Only enabled systems flagged IsMoreProject are listed. The head lacks the flag and
            // the third system is disabled.
            var more = CommonService.GetIsMoreProjectSystemList().Select(x => x.Value).ToList();
            Assert.Contains(project, more);
            Assert.DoesNotContain(head, more);
            Assert.DoesNotContain(off, more);
        }

        [Fact]
        public void Base64RoundTripsText()
        {
            // A fixed input with its expected encoding pins the exact output. Chinese text with a
            // space must survive a round trip, and input that is not Base64 raises
            // FormatException.
            Assert.Equal("YWQtUGFzczE=", CommonService.Base64Code("ad-Pass1"));
            Assert.Equal("焊接 pw", CommonService.Base64Decode(CommonService.Base64Code("焊接 pw")));
            Assert.Throws<FormatException>(() => CommonService.Base64Decode("not base64!"));
        }

        [Fact]
        public void ProjectUsersAreAddedListedPagedAndDeleted()
        {
            string pid = NewId(), unitId = NewId(), roleName = NewId();
            // AddRole assigns the role id itself, so the role is found again by its fresh name.
            Sys_RoleService.AddRole(roleName, "", "1", null, null);
            string roleId = Funs.DB.Sys_Role.Single(x => x.RoleName == roleName).RoleId;
            // a and b share a unit and c does not, which the unit-scoped delete below relies on. a
            // is also added to a second project.
            var a = UserTests.AddUser(unitId, NewId(), NewId(), true, "pw");
            var b = UserTests.AddUser(unitId, NewId(), NewId(), true, "pw");
            var c = UserTests.AddUser(NewId(), NewId(), NewId(), true, "pw");
            Project_UserService.AddProject_User(new Project_User { ProjectUserId = "ignored", ProjectId = pid, UserId = a.UserId, RoleId = roleId, IsPost = true });
            Project_UserService.AddProject_User(new Project_User { ProjectId = pid, UserId = b.UserId });
            Project_UserService.AddProject_User(new Project_User { ProjectId = pid, UserId = c.UserId });
            Project_UserService.AddProject_User(new Project_User { ProjectId = NewId(), UserId = a.UserId });
            Web.BeginRequest();

            var pa = Project_UserService.GetProject_UserByProjectIdUserId(pid, a.UserId);
            // The service gives the membership its own id instead of the preset one.
            Assert.NotEqual("ignored", pa.ProjectUserId);
            Assert.True(pa.IsPost);
            Assert.Equal(roleId, Project_UserService.GetProjectRoleIdByUserId(pid, a.UserId));
            Assert.Equal(roleName, Project_UserService.GetProjectRoleNameByUserId(pid, a.UserId));
            // A member without a project role gets an empty role name, not null.
            Assert.Equal("", Project_UserService.GetProjectRoleNameByUserId(pid, b.UserId));
            Assert.Equal(3, Project_UserService.GetProjectUserByProjectId(pid).Count);
            // The project ids come back as one string with a comma after each id, so the empty
            // entry is dropped when splitting. a belongs to two projects.
            Assert.Equal(2, Project_UserService.GetStrProjectIds(a.UserId).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Length);
            Assert.Contains(pid + ",", Project_UserService.GetStrProjectIds(a.UserId));

            // The filtered listing returns one row. The listing run inside Web.OtherRequest uses
            // another project and must not affect the count read next.
            var rows = Project_UserService.getListData(pid, "UserName", a.UserName, 0, 10).Cast<object>().ToList();
            Web.OtherRequest(() => Project_UserService.getListData(NewId(), null, null, 0, 10));
            // GetListCount reports 1 here and 3 later with the same null arguments, so its value
            // comes from the listing last made in this request, not from its own arguments.
            Assert.Equal(1, Project_UserService.GetListCount(pid, null, null));
            // Rows are anonymous objects read by property name through SystemTests.Prop, and
            // RoleName is joined in from the role.
            Assert.Equal(pa.ProjectUserId, SystemTests.Prop(rows.Single(), "ProjectUserId"));
            Assert.Equal(roleName, SystemTests.Prop(rows.Single(), "RoleName"));
            // Here three rows match and the count read afterwards is 3. Start 1 with size 2 yields
            // two rows, which fits the start being a number of rows skipped (3 − 1 = 2).
            Assert.Equal(2, Project_UserService.getListData(pid, "Account", a.UserName, 1, 2).Cast<object>().Count());
            Assert.Equal(3, Project_UserService.GetListCount(pid, null, null));
            // A project with no members yields a single empty string instead of an empty list.
            Assert.Equal(new object[] { "" }, Project_UserService.getListData(NewId(), null, null, 0, 10).Cast<object>());

            // Removes the project's members from unitId, which are a and b, and leaves c. a's
            // membership in the other project stays.
            Project_UserService.DeleteProject_UserByProjectId(pid, unitId);
            Web.BeginRequest();
            Assert.Equal(new[] { c.UserId }, Project_UserService.GetProjectUserByProjectId(pid).Select(x => x.UserId));
            Project_UserService.DeleteProject_UserByProjectUserId(Project_UserService.GetProject_UserByProjectIdUserId(pid, c.UserId).ProjectUserId);
            Web.BeginRequest();
            Assert.Empty(Project_UserService.GetProjectUserByProjectId(pid));
            Assert.Single(Project_UserService.GetStrProjectIds(a.UserId).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
        }

        [Fact]
        public void ProjectSettingsAreAddedReadAndUpdated()
        {
            string pid = NewId();
            // SetId is a fixed value, kept apart from other tests' settings by the fresh project
            // id. The second setting leaves IsAuto unset.
            Project_SysSetService.AddSet(new Project_Sys_Set { SetId = "1", ProjectId = pid, SetName = "auto code", IsAuto = true, SetValue = "A" });
            Project_SysSetService.AddSet(new Project_Sys_Set { SetId = "2", ProjectId = pid, SetName = "none" });
            Assert.True(Project_SysSetService.IsAuto("1", pid));
            // IsAuto returns the nullable flag as stored, so an unset flag reads as null. A
            // project without the setting throws InvalidOperationException.
            Assert.Null(Project_SysSetService.IsAuto("2", pid));
            Assert.Throws<InvalidOperationException>(() => Project_SysSetService.IsAuto("1", NewId()));

            // SetName is passed changed, but the read-back keeps the old name. So UpdateSet does
            // not write SetName, while IsAuto and SetValue do change.
            Project_SysSetService.UpdateSet(new Project_Sys_Set { SetId = "1", ProjectId = pid, SetName = "renamed", IsAuto = false, SetValue = "B" });
            Web.BeginRequest();
            var set = Project_SysSetService.GetSysSetBySetId("1", pid);
            Assert.Equal(new object[] { "auto code", false, "B" }, new object[] { set.SetName, set.IsAuto, set.SetValue });
            // Updating a setting that does not exist throws rather than adding it.
            Assert.Throws<InvalidOperationException>(() => Project_SysSetService.UpdateSet(new Project_Sys_Set { SetId = "1", ProjectId = NewId() }));
        }
    }
}
