/*
 * Tests the base-data API services against rows seeded through OrganisationData, the
 * Project_Welder and Base_TeamGroup services, and direct inserts. Each test builds its rows from
 * fresh ids, reads lists back through APIUnitInfoService or APIBaseServices, and casts the
 * returned data to the item list type. It then checks which rows are listed, their order, and
 * derived fields such as the print mark and the consumable unit. Codes built from fresh ids let a
 * test pick its own rows out of lists that span a whole table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BLL.API;
using Model;
using Model.APIItem;
using Xunit;

namespace BLL.Tests
{
    public class APIBaseTests : WebTest
    {
        [Fact]
        public void UnitsOfOneTypeAreListedByProjectCode()
        {
            // Three units are joined to one project with type lists "1", "2" and "2,1", so a unit
            // whose comma-separated list includes the requested type must match, not only one with
            // an exact value.
            var project = OrganisationData.Project();
            var builder = OrganisationData.Unit("B" + project.ProjectId);
            var installer = OrganisationData.Unit("A" + project.ProjectId);
            var both = OrganisationData.Unit("C" + project.ProjectId);
            OrganisationData.JoinUnit(project.ProjectId, builder.UnitId, "1");
            OrganisationData.JoinUnit(project.ProjectId, installer.UnitId, "2");
            OrganisationData.JoinUnit(project.ProjectId, both.UnitId, "2,1");

            var units = APIUnitInfoService.getUnitByProjectIdUnitType(project.ProjectCode, "1");
            // Units are created in the order B, A, C, yet builder (B) is expected before both (C),
            // so the expected order follows the prefixes rather than creation or join order;
            // installer's list "2" has no "1".
            Assert.Equal(new[] { builder.UnitId, both.UnitId }, units.Select(x => x.UnitId));
            // An unmatched type gives an empty list while an unknown project code gives null, so
            // callers must handle both results.
            Assert.Empty(APIUnitInfoService.getUnitByProjectIdUnitType(project.ProjectCode, "3"));
            Assert.Null(APIUnitInfoService.getUnitByProjectIdUnitType("no " + project.ProjectCode, "1"));
        }

        [Fact]
        public void ProjectsOfAUserOrWelderAreListedAndMarkedWhenPrintsAreDue()
        {
            var asUser = OrganisationData.Project();
            var asWelder = OrganisationData.Project();
            var other = OrganisationData.Project();
            string userId = NewId();
            // The user is tied to asUser through Project_User and to asWelder by being stored as
            // the welder id in Project_Welder; other is left unlinked.
            OrganisationData.Insert(new Project_User { ProjectUserId = NewId(), ProjectId = asUser.ProjectId, UserId = userId });
            Project_WelderService.AddProjectWelder(new Project_Welder { ProjectWelderId = NewId(), ProjectId = asWelder.ProjectId, WED_ID = userId });

            // With no trust type the call returns code 1 and lists both linked projects with IsRed
            // null; both sides are sorted before comparing because the test fixes no order.
            var response = APIBaseServices.baseProjectList(userId, null);
            Assert.Equal(1, response.code);
            var projects = (List<BaseProjectItem>)response.data;
            Assert.Equal(new[] { asUser.ProjectCode, asWelder.ProjectCode }.OrderBy(x => x), projects.Select(x => x.ProjectCode).OrderBy(x => x));
            Assert.All(projects, x => Assert.Null(x.IsRed));
            // A user with no links gets an empty list, not null, even when a trust type is given.
            Assert.Empty((List<BaseProjectItem>)APIBaseServices.baseProjectList(NewId(), "1").data);

            // A heat treatment trust not printed, hardness report without a print date or NDT
            // trust without a print date marks its own project for its trust type.
            foreach (var project in new[] { asUser, other })
            {
                // other gets the same unfinished records, so a mark on asWelder would show records
                // from another project being counted; asWelder has none of its own and must stay
                // null.
                OrganisationData.Insert(new HJGL_CH_HotProessTrust { HotProessTrustId = NewId(), ProjectId = project.ProjectId, IsPrint = false });
                OrganisationData.Insert(new HJGL_CH_HardTestReport { HardTestReportId = NewId(), ProjectId = project.ProjectId });
                OrganisationData.Insert(new HJGL_CH_Trust { CH_TrustID = NewId(), ProjectId = project.ProjectId });
            }
            foreach (string trustType in new[] { "1", "2", "3" })
            {
                // ToDictionary throws on a repeated project id and the indexer throws on a missing
                // one, so each pass also checks that both linked projects appear exactly once.
                var marked = ((List<BaseProjectItem>)APIBaseServices.baseProjectList(userId, trustType).data).ToDictionary(x => x.ProjectId, x => x.IsRed);
                Assert.True(marked[asUser.ProjectId]);
                Assert.Null(marked[asWelder.ProjectId]);
            }
        }

        [Fact]
        public void ConsumablesAreListedWithTheUnitOfTheirType()
        {
            // Both weld codes share a prefix built from the new type id, so the StartsWith filter
            // below keeps only the two consumables inserted here.
            string typeId = NewId(), code = "W" + typeId;
            OrganisationData.Insert(new Weld_WeldType { WeldTypeId = typeId, WeldTypeName = "焊丝", WeldUnit = "kg" });
            OrganisationData.Insert(
                new Weld_WeldInfo { WeldId = NewId(), WeldCode = code + "1", WeldName = "ER50-6", WeldTypeId = typeId },
                new Weld_WeldInfo { WeldId = NewId(), WeldCode = code + "2", WeldName = "J422" });

            var items = ((List<WeldInfoItem>)APIBaseServices.weldInfoList().data).Where(x => x.WeldCode.StartsWith(code)).ToList();
            Assert.Equal(new[] { code + "1", code + "2" }, items.Select(x => x.WeldCode));
            // The first consumable takes kg from its type; the second has no WeldTypeId yet is
            // still listed, only with a null unit.
            Assert.Equal("kg", items[0].WeldUnit);
            Assert.Null(items[1].WeldUnit);
        }

        [Fact]
        public void UnitsTeamGroupsAndUsePositionsOfAProjectAreListed()
        {
            var project = OrganisationData.Project();
            var second = OrganisationData.Unit("2" + project.ProjectId);
            var first = OrganisationData.Unit("1" + project.ProjectId);
            // This third unit is created but never joined to the project, and must stay out of the
            // list.
            OrganisationData.Unit("0" + project.ProjectId);
            OrganisationData.JoinUnit(project.ProjectId, second.UnitId, "1");
            OrganisationData.JoinUnit(project.ProjectId, first.UnitId, "2");
            var units = (List<BaseUnitItem>)APIBaseServices.baseUnitList(project.ProjectId).data;
            // second was joined first, yet first is expected first; the order matches the 1 and 2
            // prefixes, not the join order.
            Assert.Equal(new[] { first.UnitCode, second.UnitCode }, units.Select(x => x.UnitCode));

            // Groups are added 02 then 01 for first and 03 for second; asking for first alone
            // expects 一班 (01) before 二班 (02) and no group of second.
            Base_TeamGroupService.AddTeamGroup(new Base_TeamGroup { ProjectId = project.ProjectId, UnitId = first.UnitId, TeamGroupCode = "02", TeamGroupName = "二班" });
            Base_TeamGroupService.AddTeamGroup(new Base_TeamGroup { ProjectId = project.ProjectId, UnitId = first.UnitId, TeamGroupCode = "01", TeamGroupName = "一班" });
            Base_TeamGroupService.AddTeamGroup(new Base_TeamGroup { ProjectId = project.ProjectId, UnitId = second.UnitId, TeamGroupCode = "03" });
            var teams = (List<BaseTeamgroupItem>)APIBaseServices.baseTeamGroupList(project.ProjectId, first.UnitId).data;
            Assert.Equal(new[] { "一班", "二班" }, teams.Select(x => x.TeamGroupName));

            // Two plans share a position and one belongs to another project, so the list must hold
            // each position once, B区 then 管廊, without C区.
            OrganisationData.Insert(
                new Weld_UsingPlan { UsingPlanId = NewId(), ProjectId = project.ProjectId, UsePosition = "管廊" },
                new Weld_UsingPlan { UsingPlanId = NewId(), ProjectId = project.ProjectId, UsePosition = "管廊" },
                new Weld_UsingPlan { UsingPlanId = NewId(), ProjectId = project.ProjectId, UsePosition = "B区" },
                new Weld_UsingPlan { UsingPlanId = NewId(), ProjectId = NewId(), UsePosition = "C区" });
            var positions = (List<UsepositionItem>)APIBaseServices.usePositionList(project.ProjectId).data;
            Assert.Equal(new[] { "B区", "管廊" }, positions.Select(x => x.UsePosition));
        }

        [Fact]
        public void WeldersOfAProjectAndSteelsAreListed()
        {
            // No project row is inserted here; the welders are tied to projectId only through
            // Project_Welder.
            string projectId = NewId(), code = "H" + projectId;
            string welder1 = NewId(), welder2 = NewId();
            OrganisationData.Insert(
                new HJGL_BS_Welder { WED_ID = welder2, WED_Code = code + "2" },
                new HJGL_BS_Welder { WED_ID = welder1, WED_Code = code + "1" },
                new HJGL_BS_Welder { WED_ID = NewId(), WED_Code = code + "0" });
            // welder2 is joined before welder1 and the code-0 welder is never joined; the expected
            // result is welder1 then welder2, the order of their code suffixes.
            Project_WelderService.AddProjectWelder(new Project_Welder { ProjectWelderId = NewId(), ProjectId = projectId, WED_ID = welder2 });
            Project_WelderService.AddProjectWelder(new Project_Welder { ProjectWelderId = NewId(), ProjectId = projectId, WED_ID = welder1 });
            var welders = (List<WelderItem>)APIBaseServices.bsWelderList(projectId).data;
            Assert.Equal(new[] { welder1, welder2 }, welders.Select(x => x.WED_ID));

            string steelId = NewId();
            OrganisationData.Insert(new HJGL_BS_Steel { STE_ID = steelId, STE_Code = "S" + steelId });
            // bsSteelList is not scoped to this test, so the check only asks that exactly one
            // listed steel carries the new id.
            Assert.Single((List<BSteelItem>)APIBaseServices.bsSteelList().data, x => x.STE_ID == steelId);
        }
    }
}
