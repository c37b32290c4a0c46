/*
 * Exercises the project service against a live data context: creating, updating and deleting
 * projects with their linked rows, checking code uniqueness, and listing the projects a user may
 * see by kind, open state and unprinted inspection items. Each test makes fresh ids with NewId, so
 * rows written by other tests do not meet its asserts. AddProject is shared with the other test
 * classes. Most reads that check stored data come after a Web.BeginRequest call placed between
 * them and the writes.
 */
using System;
using System.Linq;
using Model;
using Xunit;

namespace BLL.Tests
{
    public class ProjectTests : WebTest
    {
        /// <summary>The user id that the services let see every project.</summary>
        public const string Admin = "AF17168B-87BD-466E-1111-F0A0A1158F9B";

        /// <summary>
        /// Method id put on the trusts that GetOnProjectListByRT counts; trusts with any other
        /// method id are counted by GetOnProjectListByNoRT instead.
        /// </summary>
        private const string RT = "20d2cbca-8b3d-434b-b1c1-181796986fa5";


        /// <summary>
        /// Stores a project whose names derive from the code (code "C1" gives name "Project C1",
        /// short name "P-C1" and product number "NC1") with a fixed start date, and returns the
        /// object it passed in. The soft value groups projects into one kind, and closed may be
        /// null for a project with no state.
        /// </summary>
        public static Base_Project AddProject(string soft, string code, bool? closed)
        {
            var project = new Base_Project { ProjectId = NewId(), ProjectCode = code, ProjectName = "Project " + code, ShortName = "P-" + code, ProjectSoft = soft, IsClosed = closed, StartDate = new DateTime(2024, 3, 1), EquipmentName = "Tank", ProductNum = "N" + code };
            Base_ProjectService.AddProject(project);
            return project;
        }

        /// <summary>
        /// Adds a membership row with a fresh role id; calling it twice for the same pair lets the
        /// listing tests check that a project still appears once.
        /// </summary>
        private static void Join(string projectId, string userId)
        {
            Project_UserService.AddProject_User(new Project_User { ProjectId = projectId, UserId = userId, RoleId = NewId(), IsPost = true });
        }

        [Fact]
        public void ProjectsAreAddedUpdatedAndDeletedWithTheirChildRows()
        {
            string soft = NewId();
            var project = AddProject(soft, "C1", false);
            string pid = project.ProjectId, roleId = NewId(), menuId = NewId();
            // Gives the project one row in each child table (member, setting, role power, button
            // power, unit and report server), so the asserts after the delete can check that
            // DeleteProject cleared each of them.
            Join(pid, NewId());
            Project_SysSetService.AddSet(new Project_Sys_Set { SetId = "1", ProjectId = pid, SetName = "auto code", IsAuto = true });
            Project_RolePowerService.SaveProject_RolePower(new Project_RolePower { ProjectId = pid, RoleId = roleId, MenuId = menuId });
            Project_RoleButtonPowerService.SaveProject_RoleButtonPower(new Project_RoleButtonPower { ProjectId = pid, RoleId = roleId, MenuId = menuId, ButtonToMenuId = NewId() });
            Project_UnitService.AddProject_Unit(new Project_Unit { ProjectUnitId = NewId(), ProjectId = pid, UnitId = NewId() });
            Funs.DB.Common_ReportServer.InsertOnSubmit(new Common_ReportServer { ReportServerId = NewId(), ProjectId = pid });
            Funs.DB.SubmitChanges();
            Web.BeginRequest();
            Assert.Equal("C1", Base_ProjectService.GetProjectCode(pid));
            // GetProjectName returns the short name, not ProjectName.
            Assert.Equal("P-C1", Base_ProjectService.GetProjectName(pid));

            // The update object sets no ShortName or StartDate, and the stored row then has both
            // null, so UpdateProject writes every field, nulls included; a caller must pass a full
            // project to keep the other values.
            Base_ProjectService.UpdateProject(new Base_Project { ProjectId = pid, ProjectCode = "C2", ProjectName = "Renamed", ProjectSoft = soft, IsClosed = true });
            Web.BeginRequest();
            var stored = Base_ProjectService.GetProjectByProjectId(pid);
            Assert.Equal("C2", stored.ProjectCode);
            Assert.Equal("Renamed", stored.ProjectName);
            Assert.True(stored.IsClosed);
            Assert.Null(stored.ShortName);
            Assert.Null(stored.StartDate);

            Base_ProjectService.DeleteProject(pid);
            // Deleting a project that is already gone does not throw.
            Base_ProjectService.DeleteProject(pid);
            Web.BeginRequest();
            Assert.Null(Base_ProjectService.GetProjectByProjectId(pid));
            // Lookups of a missing project give an empty string rather than null.
            Assert.Equal("", Base_ProjectService.GetProjectCode(pid));
            Assert.Equal("", Base_ProjectService.GetProjectName(pid));
            Assert.Empty(Project_UserService.GetProjectUserByProjectId(pid));
            Assert.Null(Project_SysSetService.GetSysSetBySetId("1", pid));
            Assert.Null(Project_RolePowerService.GetProject_RolePowerMenuIdByRoleId(roleId, pid));
            Assert.Empty(Project_RoleButtonPowerService.GetProject_RoleButtonPowerList(roleId, menuId, pid));
            Assert.Empty(Project_UnitService.GetProjectUnitByProjectId(pid));
            Assert.False(Funs.DB.Common_ReportServer.Any(x => x.ProjectId == pid));
        }

        [Fact]
        public void CodeCheckIsWithinOneProjectKindAndSkipsTheProjectItself()
        {
            string soft = NewId(), code = NewId();
            var project = AddProject(soft, code, false);
            // The code check skips the project with the given id, counts only projects of the same
            // kind, and needs the code to match: the same code under another kind, or a new code,
            // gives false.
            Assert.False(Base_ProjectService.IsExistProjectCode(project.ProjectId, code, soft));
            Assert.True(Base_ProjectService.IsExistProjectCode(NewId(), code, soft));
            Assert.False(Base_ProjectService.IsExistProjectCode(NewId(), code, NewId()));
            Assert.False(Base_ProjectService.IsExistProjectCode(NewId(), NewId(), soft));
        }

        [Fact]
        public void AUserSeesTheProjectsHeJoinedOnceEachAndTheAdminSeesAll()
        {
            string soft = NewId(), user = NewId();
            // A is open and later joined twice, B is closed, C has no state and is never joined,
            // and D belongs to another kind.
            var a = AddProject(soft, "A", false);
            var b = AddProject(soft, "B", true);
            var c = AddProject(soft, "C", null);
            var other = AddProject(NewId(), "D", false);
            Join(a.ProjectId, user);
            Join(a.ProjectId, user);
            Join(b.ProjectId, user);
            Join(other.ProjectId, user);
            Web.BeginRequest();

            // The user gets B then A, each once, and not D from the other kind; the admin also
            // gets C, which no one joined. The asserted order is C, B, A, the reverse of both the
            // codes and the order the projects were added.
            Assert.Equal(new[] { b.ProjectId, a.ProjectId }, Base_ProjectService.GetProjectListByUserId(user, soft).Select(x => x.ProjectId));
            Assert.Equal(new[] { c.ProjectId, b.ProjectId, a.ProjectId }, Base_ProjectService.GetProjectListByUserId(Admin, soft).Select(x => x.ProjectId));
            // Each id in the string is followed by a comma, including the last.
            Assert.Equal(b.ProjectId + "," + a.ProjectId + ",", Base_ProjectService.GetStrProjectIds(user, soft));
            // A user with no memberships gets an empty list, not null.
            Assert.Empty(Base_ProjectService.GetProjectListByUserId(NewId(), soft));

            // Open means IsClosed false: the project with no state is neither open nor closed.
            Assert.Equal(new[] { a.ProjectId }, Base_ProjectService.GetOnProjectListByUserId(user, soft).Select(x => x.ProjectId));
            // The admin's open list holds only A as well, since B is closed and C has no state.
            Assert.Equal(new[] { a.ProjectId }, Base_ProjectService.GetOnProjectListByUserId(Admin, soft).Select(x => x.ProjectId));
            Assert.Equal(a.ProjectId + ",", Base_ProjectService.GetStrOnProjectIds(user, soft));
            // Without a kind the open list spans every kind, so D from the other kind appears.
            var open = Base_ProjectService.GetOnProjectListByUserId(user).Select(x => x.ProjectId).ToList();
            Assert.Contains(a.ProjectId, open);
            Assert.Contains(other.ProjectId, open);
            Assert.DoesNotContain(b.ProjectId, open);
            var item = Base_ProjectService.GetOnProjectListByUser(user, soft).Single();
            Assert.Equal(a.ProjectId, item.ProjectId);
            Assert.Equal("A", item.ProjectCode);
            Assert.Equal("Project A", item.ProjectName);

            // Lists open and closed projects alike, and item 1 is A, whose ProjectTextField puts
            // its code, equipment name and product number each in parentheses after a label.
            var ylrq = Base_ProjectService.GetYlrqProjectListByUserId(user, soft);
            Assert.Equal(new[] { b.ProjectId, a.ProjectId }, ylrq.Select(x => x.ProjectId));
            Assert.Equal("施工号:(A),设备名称:(Tank),产品编号:(NA)", ylrq[1].ProjectTextField);
        }

        [Fact]
        public void ProjectsByStateAreAllClosedOrOpen()
        {
            string soft = NewId(), user = NewId();
            var a = AddProject(soft, "A", false);
            var b = AddProject(soft, "B", true);
            var c = AddProject(soft, "C", null);
            Join(a.ProjectId, user);
            Join(b.ProjectId, user);
            Join(c.ProjectId, user);
            // The text "null" returns every state; "True" gives closed projects and "False" open
            // ones, so C with no state only shows under "null".
            Assert.Equal(new[] { c.ProjectId, b.ProjectId, a.ProjectId }, Base_ProjectService.GetProjectListByUserIdAndState(user, "null", soft).Select(x => x.ProjectId));
            Assert.Equal(new[] { b.ProjectId }, Base_ProjectService.GetProjectListByUserIdAndState(user, "True", soft).Select(x => x.ProjectId));
            Assert.Equal(new[] { a.ProjectId }, Base_ProjectService.GetProjectListByUserIdAndState(user, "False", soft).Select(x => x.ProjectId));
            Assert.Equal(new[] { b.ProjectId }, Base_ProjectService.GetProjectListByUserIdAndState(Admin, "True", soft).Select(x => x.ProjectId));
            // A real null state is not the text "null": for the admin it returns just the open
            // project A.
            Assert.Equal(new[] { a.ProjectId }, Base_ProjectService.GetProjectListByUserIdAndState(Admin, null, soft).Select(x => x.ProjectId));
        }

        [Fact]
        public void OpenProjectsCountTheirUnprintedTrustItemsOfRadiographyAndOfTheOtherMethods()
        {
            string soft = NewId(), user = NewId(), testStandard = NewId();
            var project = AddProject(soft, "A", false);
            // The user joins twice, yet each count query must still return a single project row.
            Join(project.ProjectId, user);
            Join(project.ProjectId, user);
            var db = Funs.DB;
            string rt = NewId(), ut = NewId();
            db.HJGL_CH_Trust.InsertOnSubmit(new HJGL_CH_Trust { CH_TrustID = rt, ProjectId = project.ProjectId, CH_NDTMethod = RT });
            db.HJGL_CH_Trust.InsertOnSubmit(new HJGL_CH_Trust { CH_TrustID = ut, ProjectId = project.ProjectId, CH_NDTMethod = NewId() });
            // The RT trust gets two unprinted items and one printed item; the trust of the other
            // method gets one unprinted item.
            db.HJGL_CH_TrustItem.InsertOnSubmit(new HJGL_CH_TrustItem { CH_TrustItemID = NewId(), CH_TrustID = rt });
            db.HJGL_CH_TrustItem.InsertOnSubmit(new HJGL_CH_TrustItem { CH_TrustItemID = NewId(), CH_TrustID = rt });
            db.HJGL_CH_TrustItem.InsertOnSubmit(new HJGL_CH_TrustItem { CH_TrustItemID = NewId(), CH_TrustID = rt, Record_PrintDate = DateTime.Now });
            db.HJGL_CH_TrustItem.InsertOnSubmit(new HJGL_CH_TrustItem { CH_TrustItemID = NewId(), CH_TrustID = ut });
            db.SubmitChanges();

            // isExists counts only items with no Record_PrintDate: 2 for the RT trust (three
            // items, one printed) and 1 for the other method.
            Assert.Equal(2, Base_ProjectService.GetOnProjectListByRT(user, soft).Single().isExists);
            Assert.Equal(1, Base_ProjectService.GetOnProjectListByNoRT(user, soft).Single().isExists);
            Assert.Equal(2, Base_ProjectService.GetOnProjectListByRT(Admin, soft).Single().isExists);

            // Sets TestStandardId on the project so the lookup by test standard can find it.
            Base_ProjectService.UpdateProject(new Base_Project { ProjectId = project.ProjectId, ProjectCode = "A", ProjectSoft = soft, IsClosed = false, TestStandardId = testStandard });
            Assert.Equal(project.ProjectId, Base_ProjectService.GetProjectByTestStandardId(testStandard).Single().ProjectId);
        }
    }
}
