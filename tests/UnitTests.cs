/*
 * Tests the unit service and the project-unit links: adding, updating, checking and deleting
 * units, joining units to a project with a type and dates, filtering linked units by sub-unit flag
 * and type, and turning unit ids and type codes into names. Unit codes are fresh ids, some with a
 * letter in front, so the order by code is known.
 */
using System;
using System.Linq;
using Model;
using Xunit;

namespace BLL.Tests
{
    public class UnitTests : WebTest
    {
        /// <summary>
        /// Stores a unit named "Unit " plus the code, with IsMain false, and returns the object it
        /// passed in.
        /// </summary>
        private static Base_Unit AddUnit(string code, bool isSubUnit)
        {
            var unit = new Base_Unit { UnitId = NewId(), UnitCode = code, UnitName = "Unit " + code, IsSubUnit = isSubUnit, IsMain = false };
            Base_UnitService.AddUnit(unit);
            return unit;
        }

        [Fact]
        public void UnitsAreAddedReadUpdatedAndDeleted()
        {
            string code = NewId();
            var unit = AddUnit(code, true);
            Web.BeginRequest();
            Assert.Equal("Unit " + code, Base_UnitService.GetUnitNameByUnitId(unit.UnitId));

            // The update sets IsSubUnit false, yet the stored unit stays a sub unit, so updateUnit
            // does not write that field, while the name, address and IsMain do change.
            Base_UnitService.updateUnit(new Base_Unit { UnitId = unit.UnitId, UnitCode = code, UnitName = "Renamed", Address = "Road 1", IsMain = true, IsSubUnit = false });
            Web.BeginRequest();
            var stored = Base_UnitService.GetUnit(unit.UnitId);
            Assert.Equal("Renamed", stored.UnitName);
            Assert.Equal("Road 1", stored.Address);
            Assert.True(stored.IsMain);
            Assert.True(stored.IsSubUnit);
            // IsExitMain is true once any unit is main, which the update above makes certain.
            Assert.True(Base_UnitService.IsExitMain());
            Assert.Contains(Base_UnitService.GetAllUnitList(), x => x.UnitId == unit.UnitId);

            Base_UnitService.DeleteUnitByUnitId(unit.UnitId);
            // Deleting a unit that is already gone does not throw.
            Base_UnitService.DeleteUnitByUnitId(unit.UnitId);
            Web.BeginRequest();
            Assert.Null(Base_UnitService.GetUnit(unit.UnitId));
            // A missing unit's name reads as an empty string.
            Assert.Equal("", Base_UnitService.GetUnitNameByUnitId(unit.UnitId));
        }

        [Fact]
        public void CodeAndNameChecksIgnoreTheUnitsOwnRow()
        {
            string code = NewId();
            var unit = AddUnit(code, false);
            // Both checks skip the unit with the given id, so a unit does not clash with itself,
            // while any other id finds the clash.
            Assert.False(Base_UnitService.IsExistUnitCode(unit.UnitId, code));
            Assert.True(Base_UnitService.IsExistUnitCode(NewId(), code));
            Assert.False(Base_UnitService.IsExistUnitName(unit.UnitId, unit.UnitName));
            Assert.True(Base_UnitService.IsExistUnitName(NewId(), unit.UnitName));
            Assert.False(Base_UnitService.IsExistUnitCode(NewId(), NewId()));
        }

        [Fact]
        public void ProjectUnitsJoinUnitsToAProject()
        {
            // The project id is only a fresh id; no project row is made for these links.
            string projectId = NewId();
            // Codes start with B, A and C, so the list ordered by code puts main before sub.
            var sub = AddUnit("B" + NewId(), true);
            var main = AddUnit("A" + NewId(), false);
            var notLinked = AddUnit("C" + NewId(), true);
            // AddProject_Unit sets its own ProjectUnitId and keeps InTime, but stores OutTime and
            // ProjectRange as null; UpdateProject_Unit writes them later.
            Project_UnitService.AddProject_Unit(new Project_Unit { ProjectUnitId = "ignored", ProjectId = projectId, UnitId = sub.UnitId, UnitType = "4", InTime = new DateTime(2026, 1, 5), OutTime = DateTime.Today, ProjectRange = "pipes" });
            // Main has type "1,3", so a search for type "3" matches one entry of that comma list.
            Project_UnitService.AddProject_Unit(new Project_Unit { ProjectId = projectId, UnitId = main.UnitId, UnitType = "1,3" });
            Web.BeginRequest();

            var link = Project_UnitService.GetProject_UnitByProjectIdUnitId(projectId, sub.UnitId);
            Assert.NotEqual("ignored", link.ProjectUnitId);
            Assert.Equal(new DateTime(2026, 1, 5), link.InTime);
            Assert.Null(link.OutTime);
            Assert.Null(link.ProjectRange);

            // GetSubUnits takes only linked units marked as sub units; notLinked is a sub unit too
            // but has no link.
            Assert.Equal(new[] { sub.UnitId }, Base_UnitService.GetSubUnits(projectId).Select(x => x.UnitId));
            Assert.Equal(new[] { main.UnitId, sub.UnitId }, Base_UnitService.GetUnitCodeByProjectIdList(projectId).Select(x => x.UnitId));
            Assert.Equal(new[] { main.UnitId }, Base_UnitService.GetUnitsByProjectUnitType(projectId, "3").Select(x => x.UnitId));
            Assert.Single(Base_UnitService.GetUnitListByUnitId(projectId, sub.UnitId));
            // The unit list shows code and name joined by a dash and leaves out the unit with no
            // project link.
            Assert.Single(Base_UnitService.GetUnitList(), x => x.Value == sub.UnitId && x.Text == sub.UnitCode + "-" + sub.UnitName);
            Assert.DoesNotContain(Base_UnitService.GetUnitList(), x => x.Value == notLinked.UnitId);
            // The true flag asks for sub units only.
            Assert.Equal(new[] { sub.UnitId }, Project_UnitService.GetProjectUnitList(projectId, true).Select(x => x.UnitId));
            Assert.Equal(2, Project_UnitService.GetProjectUnitByProjectId(projectId).Count);

            link.OutTime = new DateTime(2026, 6, 1);
            link.ProjectRange = "pipes";
            Project_UnitService.UpdateProject_Unit(link);
            Web.BeginRequest();
            Assert.Equal("pipes", Project_UnitService.GetProject_UnitByProjectUnitId(link.ProjectUnitId).ProjectRange);

            // Deleting with the flag true removes only the sub-unit links, leaving main.
            Project_UnitService.DeleteProject_UnitByProjectId(projectId, true);
            Web.BeginRequest();
            Assert.Equal(new[] { main.UnitId }, Project_UnitService.GetProjectUnitByProjectId(projectId).Select(x => x.UnitId));
            Project_UnitService.DeleteProject_UnitByProjectUnitId(Project_UnitService.GetProjectUnitByProjectId(projectId).Single().ProjectUnitId);
            Web.BeginRequest();
            Assert.Empty(Project_UnitService.GetProjectUnitByProjectId(projectId));

            Assert.Contains(Base_UnitService.GetSubUnitList(), x => x.UnitId == sub.UnitId);
            // Another request renames the unit; after a new request the list must show the new
            // name, so the list read just before does not outlast its request.
            Web.OtherRequest(() => { Funs.DB.Base_Unit.Single(x => x.UnitId == sub.UnitId).UnitName = "renamed"; Funs.DB.SubmitChanges(); });
            Web.BeginRequest();
            Assert.Equal("renamed", Base_UnitService.GetSubUnitList().Single(x => x.UnitId == sub.UnitId).UnitName);
        }

        [Fact]
        public void UnitIdsAndTypeCodesBecomeNames()
        {
            var first = AddUnit(NewId(), false);
            var second = AddUnit(NewId(), true);
            // Ids are split on '|', an id with no unit is skipped, and the names are joined with
            // commas.
            Assert.Equal(first.UnitName + "," + second.UnitName, ConvertObject.ConvertUnitNameById(first.UnitId + "|missing|" + second.UnitId));
            Assert.Equal("", ConvertObject.ConvertUnitNameById(null));
            // Type codes 4 and 1 each give a name, in input order, joined by a comma, and 9 gives
            // none.
            Assert.Equal("施工,业主", Base_UnitService.ConvertUnitTypeStr("4,9,1"));
            Assert.Equal("", Base_UnitService.ConvertUnitTypeStr(null));
        }
    }
}
