/*
 * Tests the role, department and log services: adding, reading, paging, name checks and deletes
 * for roles and departments, and writing, filtering, paging and per-user deleting of log rows.
 * Paged list calls return anonymous objects, so Prop reads their fields by reflection. AddUser and
 * AddProject come from the other test classes. Each test works on fresh ids from NewId and reads
 * back after Web.BeginRequest.
 */
using System;
using System.Collections;
using System.Linq;
using Model;
using Xunit;

namespace BLL.Tests
{
    public class SystemTests : WebTest
    {
        /// <summary>A property of a row that a service projected into an anonymous type.</summary>
        public static object Prop(object row, string name)
        {
            // GetProperty returns null for a wrong name, so the GetValue call then throws a
            // NullReferenceException.
            return row.GetType().GetProperty(name).GetValue(row, null);
        }

        private static Sys_Role AddRole(string name, bool? isAuditFlow, bool? isAppLeader)
        {
            // AddRole returns nothing, so the new role is read back by its name, which callers
            // make unique with NewId; Single throws if no role or more than one role has that
            // name. Every role made here has type "2".
            Sys_RoleService.AddRole(name, "def " + name, "2", isAuditFlow, isAppLeader);
            return Funs.DB.Sys_Role.Single(x => x.RoleName == name);
        }

        [Fact]
        public void RolesAreAddedUpdatedPagedAndDeleted()
        {
            string name = NewId();
            var role = AddRole(name, true, true);
            Web.BeginRequest();
            var stored = Sys_RoleService.GetRole(role.RoleId);
            // IsHeadRole is not passed to AddRole, yet it reads back as false.
            Assert.Equal(new object[] { name, "def " + name, "2", true, true, false }, new object[] { stored.RoleName, stored.Def, stored.RoleType, stored.IsAuditFlow, stored.IsAPPLeaderRole, stored.IsHeadRole });
            Assert.Contains(Sys_RoleService.GetRoleList(), x => x.RoleId == role.RoleId);
            Assert.Contains(Sys_RoleService.GetAllRoleList(), x => x.Value == role.RoleId && x.Text == name);

            // Page 0 with a size of 100000 fetches every role, so its count can be matched against
            // getListCount and the table.
            var page = Sys_RoleService.getListData(0, 100000).Cast<object>().ToList();
            Assert.Equal(Funs.DB.Sys_Role.Count(), Sys_RoleService.getListCount());
            Assert.Equal(Sys_RoleService.getListCount(), page.Count);
            // The list shows IsAPPLeaderRole as text: a true flag shows as this text, and the null
            // flag set by the update below shows as the other.
            Assert.Equal("是", Prop(page.Single(x => (string)Prop(x, "RoleId") == role.RoleId), "IsAPPLeaderRole"));
            Assert.Single(Sys_RoleService.getListData(0, 1).Cast<object>());

            // UpdateRole changes the name, description and both flags but keeps the role type "2".
            Sys_RoleService.UpdateRole(role.RoleId, "R-" + name, "new def", false, null);
            Web.BeginRequest();
            stored = Sys_RoleService.GetRole(role.RoleId);
            Assert.Equal(new object[] { "R-" + name, "new def", "2", false, null }, new object[] { stored.RoleName, stored.Def, stored.RoleType, stored.IsAuditFlow, stored.IsAPPLeaderRole });
            var row = Sys_RoleService.getListData(0, 100000).Cast<object>().Single(x => (string)Prop(x, "RoleId") == role.RoleId);
            Assert.Equal("否", Prop(row, "IsAPPLeaderRole"));

            Sys_RoleService.DeleteRole(role.RoleId);
            Web.BeginRequest();
            Assert.Null(Sys_RoleService.GetRole(role.RoleId));
            // Deleting or updating a role that no longer exists throws InvalidOperationException,
            // unlike the project delete.
            Assert.Throws<InvalidOperationException>(() => Sys_RoleService.DeleteRole(role.RoleId));
            Assert.Throws<InvalidOperationException>(() => Sys_RoleService.UpdateRole(role.RoleId, name, "", null, null));
        }

        [Fact]
        public void RoleNameAndMembershipChecks()
        {
            string name = NewId();
            var role = AddRole(name, null, null);
            var user = UserTests.AddUser(NewId(), role.RoleId, NewId(), true, "pw");
            Assert.True(Sys_RoleService.IsExistRoleName(NewId(), name));
            // The name check skips the role with the given id.
            Assert.False(Sys_RoleService.IsExistRoleName(role.RoleId, name));
            Assert.True(Sys_RoleService.IsExistUserByRole(role.RoleId, user.UserId));
            Assert.False(Sys_RoleService.IsExistUserByRole(role.RoleId, NewId()));
            Assert.False(Sys_RoleService.IsExistUserByRole(NewId(), user.UserId));
            // The user id gly counts as a member of any role, even one that does not exist.
            Assert.True(Sys_RoleService.IsExistUserByRole(NewId(), "gly"));
        }

        [Fact]
        public void DepartmentsAreAddedCheckedListedAndDeleted()
        {
            string name = NewId(), code = NewId();
            // AddDepart sets its own DepartId, so the depart is found again by its unique name.
            Base_DepartService.AddDepart(new Base_Depart { DepartId = "ignored", DepartCode = code, DepartName = name, DepartHead = "Head" });
            var depart = Base_DepartService.GetDepartByName(name);
            Assert.NotEqual("ignored", depart.DepartId);
            Assert.Equal(code, Base_DepartService.GetDepart(depart.DepartId).DepartCode);
            // A depart clashes when either its code or its name matches another depart; passing
            // that depart's own id excludes it, while a different id does not.
            Assert.True(Base_DepartService.IsExistDepart(null, code, NewId()));
            Assert.True(Base_DepartService.IsExistDepart(null, NewId(), name));
            Assert.False(Base_DepartService.IsExistDepart(null, NewId(), NewId()));
            Assert.False(Base_DepartService.IsExistDepart(depart.DepartId, code, name));
            Assert.True(Base_DepartService.IsExistDepart(NewId(), code, NewId()));

            // The update object has no DepartHead and the stored head becomes null, so every field
            // is written.
            Base_DepartService.UpdateDepart(new Base_Depart { DepartId = depart.DepartId, DepartCode = code, DepartName = "D-" + name, Remark = "r" });
            Web.BeginRequest();
            var stored = Base_DepartService.GetDepart(depart.DepartId);
            Assert.Equal("D-" + name, stored.DepartName);
            Assert.Null(stored.DepartHead);
            Assert.Equal("r", stored.Remark);
            // The renamed depart is still found by its old name, which is part of the new one, so
            // the lookup does not need the whole name to match.
            Assert.Equal(new[] { depart.DepartId }, Base_DepartService.GetDepartByDepartName(name).Select(x => x.DepartId));
            var items = Base_DepartService.GetDepartList();
            Assert.Contains(items, x => x.Value == depart.DepartId && x.Text == "D-" + name);
            // The drop-down items keep the same order as GetDeparts.
            Assert.Equal(Base_DepartService.GetDeparts().Select(x => x.DepartId), items.Select(x => x.Value));

            Base_DepartService.DeleteDepart(depart.DepartId);
            Web.BeginRequest();
            Assert.Null(Base_DepartService.GetDepart(depart.DepartId));
            Assert.Throws<InvalidOperationException>(() => Base_DepartService.DeleteDepart(depart.DepartId));
        }

        [Fact]
        public void TheLogIsAddedCountedListedAndDeletedPerUser()
        {
            var user = UserTests.AddUser(NewId(), NewId(), NewId(), true, "pw");
            var project = ProjectTests.AddProject(NewId(), "L1", false);
            string systemId = NewId(), other = NewId();
            // A system row gives the log list a name to show; the log written with a new system id
            // has none.
            Funs.DB.Sys_System.InsertOnSubmit(new Sys_System { SystemId = systemId, SystemName = "Welding", IsEnable = true });
            Funs.DB.SubmitChanges();
            Sys_LogService.AddLog(systemId, project.ProjectId, user.UserId, "first");
            Sys_LogService.AddLog(systemId, project.ProjectId, user.UserId, "second");
            // A log under another system and project, and one for another user, let the filters
            // and the per-user count be checked.
            Sys_LogService.AddLog(NewId(), NewId(), user.UserId, "third");
            Sys_LogService.AddLog(systemId, project.ProjectId, other, "other's");
            Web.BeginRequest();
            Assert.Equal(3, Sys_LogService.GetLogCountByUserId(user.UserId));

            // Times are passed as text, one hour either side of now, so the logs just written fall
            // within range.
            string from = DateTime.Now.AddHours(-1).ToString("yyyy-MM-dd HH:mm:ss"), to = DateTime.Now.AddHours(1).ToString("yyyy-MM-dd HH:mm:ss");
            var rows = Sys_LogService.getListData(systemId, project.ProjectId, user.UserId, from, to, 0, 10).Cast<object>().ToList();
            // getListCount with null arguments reports the size of the last getListData result in
            // this request: the call inside OtherRequest leaves it at 2, and the later queries set
            // it to 3 and then 0.
            Web.OtherRequest(() => Sys_LogService.getListData(NewId(), null, null, null, null, 0, 10));
            Assert.Equal(2, Sys_LogService.getListCount(null, null, null, null, null));
            // Rows come newest first and carry names joined from the user, project and system
            // tables.
            Assert.Equal(new[] { "second", "first" }, rows.Select(x => Prop(x, "OperationLog")));
            Assert.Equal(user.UserName, Prop(rows[0], "UserName"));
            Assert.Equal("Project L1", Prop(rows[0], "ProjectName"));
            Assert.Equal("Welding", Prop(rows[0], "SystemName"));
            Assert.NotNull(Prop(rows[0], "HostName"));
            // System id "0" with an empty project and empty dates acts as no filter: the user's
            // three logs give one row at page 1 with size 1.
            Assert.Single(Sys_LogService.getListData("0", "", user.UserId, "", "", 1, 1).Cast<object>());
            Assert.Equal(3, Sys_LogService.getListCount(null, null, null, null, null));
            // The third log names a system that does not exist, so its SystemName is null.
            Assert.Null(Prop(Sys_LogService.getListData("0", "0", user.UserId, null, null, 0, 10).Cast<object>().Single(x => (string)Prop(x, "OperationLog") == "third"), "SystemName"));
            // A start date of tomorrow leaves no rows; the result is then a single empty string,
            // not an empty list.
            var none = Sys_LogService.getListData(systemId, project.ProjectId, user.UserId, DateTime.Now.AddDays(1).ToString("yyyy-MM-dd"), "", 0, 10);
            Assert.Equal(new object[] { "" }, none.Cast<object>());
            Assert.Equal(0, Sys_LogService.getListCount(null, null, null, null, null));

            Sys_LogService.DeleteLogByUserId(user.UserId);
            // A second delete for the same user does not throw.
            Sys_LogService.DeleteLogByUserId(user.UserId);
            Web.BeginRequest();
            Assert.Equal(0, Sys_LogService.GetLogCountByUserId(user.UserId));
            // Only that user's logs are removed; the other user's log stays.
            Assert.Equal(1, Sys_LogService.GetLogCountByUserId(other));
        }
    }
}
