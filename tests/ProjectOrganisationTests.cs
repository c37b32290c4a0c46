/*
 * Tests the project organisation services for team groups, management people, print file codes,
 * installations, work areas and project welders. Each test adds rows, reads them back through the
 * services' lookups, lists and counts, and then updates and deletes them. OrganisationData inserts
 * prerequisite rows on its own short-lived SGGLDB context, while the services work through
 * Funs.DB. Many assertions pin which fields an update writes or keeps, whether deleting a missing
 * row throws, and how list methods order, filter and page, with Web.BeginRequest separating writes
 * from the reads that check them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;
using Xunit;

namespace BLL.Tests
{
    /// <summary>
    /// Rows that the tests of project organisation set up directly, each with a fresh key.
    /// </summary>
    internal static class OrganisationData
    {
        /// <summary>
        /// Opens its own context on Funs.ConnString, submits the rows and disposes it, so these
        /// writes do not go through Funs.DB. The class constraint is required by GetTable&lt;T&gt;.
        /// </summary>
        public static void Insert<T>(params T[] rows) where T : class
        {
            using (var db = new SGGLDB(Funs.ConnString))
            {
                db.GetTable<T>().InsertAllOnSubmit(rows);
                db.SubmitChanges();
            }
        }

        public static Base_Project Project()
        {
            // The code and name are derived from the same new id, so listing rows can be matched
            // back to this project by ProjectName.
            string id = SQLHelper.GetNewID();
            var project = new Base_Project { ProjectId = id, ProjectCode = "P" + id, ProjectName = "项目" + id };
            Insert(project);
            return project;
        }

        public static Base_Unit Unit(string code)
        {
            var unit = new Base_Unit { UnitId = SQLHelper.GetNewID(), UnitCode = code, UnitName = "单位" + code };
            Insert(unit);
            return unit;
        }

        /// <summary>
        /// Links a unit to a project with the given unit type, under a new key.
        /// </summary>
        public static void JoinUnit(string projectId, string unitId, string unitType)
        {
            Insert(new Project_Unit { ProjectUnitId = SQLHelper.GetNewID(), ProjectId = projectId, UnitId = unitId, UnitType = unitType });
        }
    }

    /// <summary>
    /// Each test creates its own projects, units or ids, so counts such as
    /// GetOrganizationCountByUnitId only see that test's rows.
    /// </summary>
    public class ProjectOrganisationTests : WebTest
    {
        [Fact]
        public void TeamGroupsArePagedCheckedListedByUnitAndCountedByWorkArea()
        {
            var project = OrganisationData.Project();
            var unit = OrganisationData.Unit("U" + NewId());
            string areaId = NewId();
            // The listing later shows this work area's code, not its id, in the Area column.
            OrganisationData.Insert(new Project_WorkArea { WorkAreaId = areaId, ProjectId = project.ProjectId, WorkAreaCode = "A-01" });
            string prefix = "T" + NewId();
            // Codes are added out of order (3, 1, 2) so that sorted results can be told apart from
            // insertion order.
            foreach (string n in new[] { "3", "1", "2" })
            {
                // All three groups carry the same preset id and all are stored, so AddTeamGroup
                // sets its own key.
                Base_TeamGroupService.AddTeamGroup(new Base_TeamGroup { TeamGroupId = "ignored", TeamGroupCode = prefix + n, TeamGroupName = "班组" + prefix + n, UnitId = unit.UnitId, ProjectId = project.ProjectId, Area = areaId, Remark = n });
            }

            // Filters by project, code prefix and unit, with start 1 and page size 1. The single
            // row returned has code prefix + "2", the second of the three.
            var page = Base_TeamGroupService.getListData(project.ProjectId, prefix, "", unit.UnitId, 1, 1).Cast<object>().ToList();
            Web.OtherRequest(() => Base_TeamGroupService.getListData(project.ProjectId, prefix + "9", "", "0", 0, 10));
            // The count is 3, the number of matches in this request's last listing, whatever the
            // arguments. The listing made inside Web.OtherRequest does not change it.
            Assert.Equal(3, Base_TeamGroupService.GetListCount(null, null, null, null));
            object row = Assert.Single(page);
            Func<string, object> field = name => row.GetType().GetProperty(name).GetValue(row);
            // Listing rows are anonymous objects, so their fields are read by reflection. UnitName
            // and ProjectName are joined in, and Area shows the work area code.
            Assert.Equal(new object[] { prefix + "2", unit.UnitName, project.ProjectName, "A-01" }, new[] { field("TeamGroupCode"), field("UnitName"), field("ProjectName"), field("Area") });
            // "0" means no filter on unit or project; the name filter is a substring test.
            Assert.Equal(2, Base_TeamGroupService.getListData("0", "", "班组" + prefix, "0", 1, 10).Cast<object>().Count());
            // A listing with no match returns a single empty string, and the count then reads 0.
            Assert.Equal(new object[] { "" }, Base_TeamGroupService.getListData(project.ProjectId, prefix + "9", "", "0", 0, 10).Cast<object>());
            Assert.Equal(0, Base_TeamGroupService.GetListCount(null, null, null, null));

            var byUnit = Base_TeamGroupService.GetTeamGroupByUnit(project.ProjectId, unit.UnitId);
            // By unit, the groups come back ordered by code: added 3, 1, 2 and listed 1, 2, 3.
            Assert.Equal(new[] { prefix + "1", prefix + "2", prefix + "3" }, byUnit.Select(x => x.TeamGroupCode));
            Assert.Empty(Base_TeamGroupService.GetTeamGroupByUnit(NewId(), unit.UnitId));
            Assert.Equal(3, Base_TeamGroupService.GetTeamGroupCountByworkAreaId(areaId));

            Assert.True(Base_TeamGroupService.IsExistTeamGroupCode(project.ProjectId, prefix + "1"));
            Assert.False(Base_TeamGroupService.IsExistTeamGroupCode(NewId(), prefix + "1"));
            // The code lookup is an exact match within the project, so the bare prefix matches
            // none of the codes that start with it.
            Assert.False(Base_TeamGroupService.IsExistTeamGroupCode(project.ProjectId, prefix));
        }

        [Fact]
        public void TeamGroupIsFoundByNameUpdatedAndDeleted()
        {
            var project = OrganisationData.Project();
            string name = "班组" + NewId();
            // The UnitId values here are plain strings with no unit rows behind them.
            Base_TeamGroupService.AddTeamGroup(new Base_TeamGroup { TeamGroupCode = "01", TeamGroupName = name, ProjectId = project.ProjectId, UnitId = "u1" });
            var team = Base_TeamGroupService.GetTeamGroupByTeamGroupName(project.ProjectId, name);
            Assert.Null(Base_TeamGroupService.GetTeamGroupByTeamGroupName(NewId(), name));

            Base_TeamGroupService.UpdateTeamGroup(new Base_TeamGroup { TeamGroupId = team.TeamGroupId, TeamGroupCode = "02", TeamGroupName = name, ProjectId = project.ProjectId, UnitId = "u2", Area = "a", Remark = "r" });
            Web.BeginRequest();
            var updated = Base_TeamGroupService.GetTeamGroupByTeamGroupId(team.TeamGroupId);
            Assert.Equal("02", updated.TeamGroupCode);

            Base_TeamGroupService.DeleteTeamGroup(team.TeamGroupId);
            Web.BeginRequest();
            Assert.Null(Base_TeamGroupService.GetTeamGroupByTeamGroupId(team.TeamGroupId));
            // Deleting an id that is already gone throws InvalidOperationException, unlike the
            // organisation, installation and work area deletes further down.
            Assert.Throws<InvalidOperationException>(() => Base_TeamGroupService.DeleteTeamGroup(team.TeamGroupId));
        }

        [Fact]
        public void ManagementPeopleAreKeptPerUnitAndDeletedByUnitAcrossProjects()
        {
            string projectId = NewId(), otherProjectId = NewId(), unitId = NewId();
            // The preset id is replaced by the service. The third person shares the unit but sits
            // in another project.
            Base_OrganizationService.AddOrganization(new Base_Organization { OrganizationId = "ignored", ProjectId = projectId, UnitId = unitId, PersonName = "张三", Post = "经理" });
            Base_OrganizationService.AddOrganization(new Base_Organization { ProjectId = projectId, UnitId = unitId, PersonName = "李四" });
            Base_OrganizationService.AddOrganization(new Base_Organization { ProjectId = otherProjectId, UnitId = unitId, PersonName = "王五" });

            var people = Base_OrganizationService.GetOrganizationsByUnitId(projectId, unitId);
            // The service's order is not asserted, so the names are sorted with that one person
            // first before comparing.
            Assert.Equal(new[] { "张三", "李四" }, people.Select(x => x.PersonName).OrderByDescending(x => x == "张三"));
            // Counting by unit spans projects and gives 3, while counting by project spans units
            // and gives 2.
            Assert.Equal(3, Base_OrganizationService.GetOrganizationCountByUnitId(unitId));
            Assert.Equal(2, Base_OrganizationService.GetOrganizationCountByProjectId(projectId));
            var zhang = people.Single(x => x.PersonName == "张三");
            Assert.NotEqual("ignored", zhang.OrganizationId);

            // Post is left out of the update and reads back null, so UpdateOrganization overwrites
            // it instead of keeping the stored value.
            Base_OrganizationService.UpdateOrganization(new Base_Organization { OrganizationId = zhang.OrganizationId, ProjectId = projectId, UnitId = unitId, PersonName = "张三", CellPhone = "139", Email = "z@x.cn" });
            Web.BeginRequest();
            var updated = Base_OrganizationService.GetOrganizationByOrganizationId(zhang.OrganizationId);
            Assert.Equal("139", updated.CellPhone);
            Assert.Null(updated.Post);

            // Deleting the same id twice does not throw.
            Base_OrganizationService.DeleteOrganization(zhang.OrganizationId);
            Base_OrganizationService.DeleteOrganization(zhang.OrganizationId);
            Web.BeginRequest();
            Assert.Null(Base_OrganizationService.GetOrganizationByOrganizationId(zhang.OrganizationId));
            Assert.Equal(2, Base_OrganizationService.GetOrganizationCountByUnitId(unitId));

            // Removes the unit's people in every project. The counts that follow are read without
            // calling Web.BeginRequest.
            Base_OrganizationService.DeleteOrganizationByUnitId(unitId);
            Assert.Equal(0, Base_OrganizationService.GetOrganizationCountByUnitId(unitId));
            Assert.Equal(0, Base_OrganizationService.GetOrganizationCountByProjectId(otherProjectId));
        }

        [Fact]
        public void PrintFileCodeIsAddedFoundUpdatedInPartAndDeleted()
        {
            string fileId = NewId();
            // FileId is the lookup key used below, and the preset Id is replaced by the service.
            Base_PrintFileCodeService.AddPrintFileCode(new Base_PrintFileCode { Id = "ignored", ProjectId = "p", FileType = "委托单", FileCode = "C-1", FileId = fileId, FileCode2 = "D-1" });
            var code = Base_PrintFileCodeService.GetPrintFileCodeByFileId(fileId);
            Assert.Equal("C-1", code.FileCode);
            Assert.NotEqual("ignored", code.Id);

            // Of the fields passed, FileType and FileCode change, while ProjectId, FileId and
            // FileCode2 keep their first values. The second call, for an id with no row, is
            // ignored without an exception.
            Base_PrintFileCodeService.UpdatePrintFileCode(new Base_PrintFileCode { Id = code.Id, ProjectId = "q", FileType = "报告", FileCode = "C-2", FileId = "other", FileCode2 = "D-2" });
            Base_PrintFileCodeService.UpdatePrintFileCode(new Base_PrintFileCode { Id = NewId(), FileCode = "C-3" });
            Web.BeginRequest();
            code = Base_PrintFileCodeService.GetPrintFileCodeByFileId(fileId);
            Assert.Equal(new[] { "报告", "C-2", "p", "D-1" }, new[] { code.FileType, code.FileCode, code.ProjectId, code.FileCode2 });

            Base_PrintFileCodeService.DeletePrintFileCode(code.Id);
            Web.BeginRequest();
            Assert.Null(Base_PrintFileCodeService.GetPrintFileCodeByFileId(fileId));
            // A second delete of the same id throws InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => Base_PrintFileCodeService.DeletePrintFileCode(code.Id));
        }

        [Fact]
        public void InstallationsAreCheckedListedUpdatedAndDeleted()
        {
            string projectId = NewId(), unitId = NewId();
            string id1 = NewId(), id2 = NewId(), name = "装置" + id1;
            // SortIndex 9 is supplied here but reads back null, so AddInstallation does not store
            // it, while UpdateInstallation below does.
            Project_InstallationService.AddInstallation(new Project_Installation { InstallationId = id1, ProjectId = projectId, InstallationCode = "I1", InstallationName = name, SortIndex = 9 });
            Project_InstallationService.AddInstallation(new Project_Installation { InstallationId = id2, ProjectId = projectId, InstallationCode = "I2" });

            // An installation clashes when another one in the same project has the name or the
            // code, and either match is enough. The first argument's id is left out of the check,
            // so id1 does not clash with itself but does clash over I2, and another project never
            // clashes.
            Assert.True(Project_InstallationService.IsExistInstallation(null, name, "new", projectId));
            Assert.True(Project_InstallationService.IsExistInstallation(null, "new", "I2", projectId));
            Assert.False(Project_InstallationService.IsExistInstallation(null, name, "I1", NewId()));
            Assert.False(Project_InstallationService.IsExistInstallation(id1, name, "I1", projectId));
            Assert.True(Project_InstallationService.IsExistInstallation(id1, name, "I2", projectId));
            Assert.Equal(id1, Project_InstallationService.GetInstallationByName(name).InstallationId);
            Assert.Null(Project_InstallationService.GetInstallationByInstallationId(id1).SortIndex);

            // Items carry the installation id as Value and its name as Text.
            var all = Project_InstallationService.GetInstallationList(projectId);
            Assert.Equal(2, all.Length);
            Assert.Equal(name, all.Single(x => x.Value == id1).Text);
            Assert.Contains(all, x => x.Value == id2);
            // Two work areas of the unit on the first installation give it once; the second has none.
            OrganisationData.Insert(
                new Project_WorkArea { WorkAreaId = NewId(), ProjectId = projectId, InstallationId = id1, UnitId = unitId },
                new Project_WorkArea { WorkAreaId = NewId(), ProjectId = projectId, InstallationId = id1, UnitId = unitId },
                new Project_WorkArea { WorkAreaId = NewId(), ProjectId = projectId, InstallationId = id2, UnitId = "other" });
            // Two of the unit's work areas point at the first installation, yet it is listed once.
            // The second installation has only another unit's area.
            var forUnit = Assert.Single(Project_InstallationService.GetInstallationList(projectId, unitId));
            Assert.Equal(id1, forUnit.Value);
            Assert.Equal(name, forUnit.Text);
            Assert.True(Project_InstallationService.IsExitProjectInstallation(projectId));

            // ProjectId is passed changed but stays the same, while the code, name, ACycle,
            // SortIndex and IsUsed are written.
            Project_InstallationService.UpdateInstallation(new Project_Installation { InstallationId = id2, ProjectId = "moved", InstallationCode = "I2b", InstallationName = "二期", ACycle = "A", SortIndex = 2, IsUsed = true });
            Web.BeginRequest();
            var updated = Project_InstallationService.GetInstallationByInstallationId(id2);
            Assert.Equal(new object[] { projectId, "I2b", "二期", "A", 2, true }, new object[] { updated.ProjectId, updated.InstallationCode, updated.InstallationName, updated.ACycle, updated.SortIndex, updated.IsUsed });

            // Deleting id2 twice does not throw. After id1 goes too, the project has no
            // installations left.
            Project_InstallationService.DeleteInstallation(id2);
            Project_InstallationService.DeleteInstallation(id2);
            Project_InstallationService.DeleteInstallation(id1);
            Web.BeginRequest();
            Assert.Null(Project_InstallationService.GetInstallationByInstallationId(id2));
            Assert.False(Project_InstallationService.IsExitProjectInstallation(projectId));
            Assert.Empty(Project_InstallationService.GetInstallationList(projectId));
        }

        [Fact]
        public void WorkAreasAreCheckedLookedUpListedUpdatedAndDeleted()
        {
            string projectId = NewId(), unitId = NewId();
            string inst1 = NewId(), inst2 = NewId(), name = "区域" + unitId;
            // The codes 2, 10 and 3 are strings, so sorted lists put 10 before 2 and come back as
            // 10, 2, 3. Every row shares the preset id and all are stored, so the service sets its
            // own key.
            foreach (string code in new[] { "2", "10", "3" })
            {
                Project_WorkAreaService.AddWorkArea(new Project_WorkArea { WorkAreaId = "ignored", ProjectId = projectId, InstallationId = inst1, UnitId = unitId, WorkAreaCode = code, WorkAreaName = code == "3" ? name : null });
            }
            Project_WorkAreaService.AddWorkArea(new Project_WorkArea { ProjectId = projectId, InstallationId = inst2, UnitId = "other", WorkAreaCode = "2" });

            var area = Project_WorkAreaService.GetWorkAreaByWorkAreaName(name, projectId);
            Assert.Equal("3", area.WorkAreaCode);
            Assert.Equal(area.WorkAreaId, Project_WorkAreaService.GetWorkAreaByWorkAreaCode("3", projectId).WorkAreaId);
            Assert.Null(Project_WorkAreaService.GetWorkAreaByWorkAreaCode("3", NewId()));
            // Looked up by installation, the one area of inst2 is found.
            Assert.Equal(inst2, Project_WorkAreaService.GetWorkAreaByInstallationId(inst2).InstallationId);

            // The code check is limited to project and installation and leaves out the id passed.
            // Code 3 clashes in inst1 for any other id, but not for the area itself, and not in
            // inst2.
            Assert.True(Project_WorkAreaService.IsExistWorkAreaCode(projectId, "3", NewId(), inst1));
            Assert.False(Project_WorkAreaService.IsExistWorkAreaCode(projectId, "3", area.WorkAreaId, inst1));
            Assert.False(Project_WorkAreaService.IsExistWorkAreaCode(projectId, "3", NewId(), inst2));

            Assert.Equal(new[] { "10", "2", "3" }, Project_WorkAreaService.GetWorkAreaListByUnit(projectId, unitId).Select(x => x.WorkAreaCode));
            // The whole project includes the area under inst2, so code 2 appears twice, still in
            // string order.
            Assert.Equal(new[] { "10", "2", "2", "3" }, Project_WorkAreaService.GetWorkAreaList(projectId).Select(x => x.WorkAreaCode));
            Assert.Equal(3, Project_WorkAreaService.GetWorkAreaListByInstallationIdUnitId(inst1, unitId).Count);
            Assert.Empty(Project_WorkAreaService.GetWorkAreaListByInstallationIdUnitId(inst2, unitId));
            Assert.Equal(3, Project_WorkAreaService.GetWorkAreaCountByUnitId(unitId));
            Assert.Equal(1, Project_WorkAreaService.GeWorkAreaCountByWorkAreaId(area.WorkAreaId));
            Assert.Contains(Project_WorkAreaService.GetWorkAreaList(), x => x.WorkAreaId == area.WorkAreaId);

            // WorkAreaName is left null and reads back null, so the update overwrites the stored
            // name. InstallationId, the code and SupervisorUnitId take the new values.
            Project_WorkAreaService.updateWorkArea(new Project_WorkArea { WorkAreaId = area.WorkAreaId, ProjectId = projectId, InstallationId = inst2, UnitId = unitId, WorkAreaCode = "4", SupervisorUnitId = "s" });
            Web.BeginRequest();
            var updated = Project_WorkAreaService.getWorkAreaByWorkAreaId(area.WorkAreaId);
            Assert.Equal(new[] { inst2, "4", "s", null }, new[] { updated.InstallationId, updated.WorkAreaCode, updated.SupervisorUnitId, updated.WorkAreaName });

            // A repeated delete does not throw, and the unit's count drops from 3 to 2.
            Project_WorkAreaService.DeleteWorkArea(area.WorkAreaId);
            Project_WorkAreaService.DeleteWorkArea(area.WorkAreaId);
            Web.BeginRequest();
            Assert.Null(Project_WorkAreaService.getWorkAreaByWorkAreaId(area.WorkAreaId));
            Assert.Equal(2, Project_WorkAreaService.GetWorkAreaCountByUnitId(unitId));
        }

        [Fact]
        public void ProjectWeldersAreAddedListedApprovedAndDeleted()
        {
            string projectId = NewId(), id = NewId();
            // Only the first welder is marked selected and given a selecting person.
            Project_WelderService.AddProjectWelder(new Project_Welder { ProjectWelderId = id, WED_ID = "w1", ProjectId = projectId, IsSelected = true, SelectedMan = "甲" });
            Project_WelderService.AddProjectWelder(new Project_Welder { ProjectWelderId = NewId(), WED_ID = "w2", ProjectId = projectId });
            Assert.Equal(new[] { "w1", "w2" }, Project_WelderService.GetProjectWelder(projectId).Select(x => x.WED_ID).OrderBy(x => x));

            // The update changes IsSelected, IsApprove and ApproveMan but keeps WED_ID and
            // ProjectId. SelectedMan, left out, becomes null, and the update for an unknown id is
            // ignored.
            Project_WelderService.UpdateProjectWelder(new Project_Welder { ProjectWelderId = id, WED_ID = "w9", ProjectId = "other", IsSelected = true, IsApprove = true, ApproveMan = "乙" });
            Project_WelderService.UpdateProjectWelder(new Project_Welder { ProjectWelderId = NewId(), IsApprove = true });
            // A separate context reads the row as stored in the database, not as an object Funs.DB
            // may already be tracking.
            using (var db = new SGGLDB(Funs.ConnString))
            {
                var stored = db.Project_Welder.Single(x => x.ProjectWelderId == id);
                Assert.Equal(new object[] { "w1", projectId, true, null, true, "乙" }, new object[] { stored.WED_ID, stored.ProjectId, stored.IsSelected, stored.SelectedMan, stored.IsApprove, stored.ApproveMan });
            }
            // The row is changed inside Web.OtherRequest, and after Web.BeginRequest the service's
            // lookup returns the new approver.
            Web.OtherRequest(() => { Funs.DB.Project_Welder.Single(x => x.ProjectWelderId == id).ApproveMan = "丙"; Funs.DB.SubmitChanges(); });
            Web.BeginRequest();
            Assert.Equal("丙", Project_WelderService.GetProjectWelderById(id).ApproveMan);

            // Deleting twice does not throw, and the second welder is all that remains for the
            // project.
            Project_WelderService.DeleteProjectWelderById(id);
            Project_WelderService.DeleteProjectWelderById(id);
            Assert.Null(Project_WelderService.GetProjectWelderById(id));
            Assert.Equal("w2", Assert.Single(Project_WelderService.GetProjectWelder(projectId)).WED_ID);
        }
    }
}
