/*
 * Tests the welding API services for usage plans and welder qualifications, using rows written
 * straight through Funs.DB or through APIWeldServices.addUsingPlan. The plan-list test links
 * projects to a user in two ways, seeds plans in three states plus the lookup rows whose names the
 * items carry, and then checks filters, paging, order and the resolved names. The qualification
 * test checks which material types a welder passes for, by expiry and by the steel-structure flag.
 * The booking test checks that a third plan for one welder, slot and day flags all three for
 * confirmation, and that an existing id makes the call edit a plan rather than add one.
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
    public class APIWeldServicesTests : WebTest
    {
        /// <summary>
        /// Casts the response data to the plan item list and keeps the ids in their returned order,
        /// so assertions compare order as well as membership.
        /// </summary>
        private static List<string> Ids(ResponeData result)
        {
            return ((List<UsingPlanItem>)result.data).Select(x => x.UsingPlanId).ToList();
        }

        [Fact]
        public void UsagePlanListShowsThePlansOfTheUsersProjectsByState()
        {
            string userId = NewId(), byUser = NewId(), byWelder = NewId(), foreign = NewId();
            string mark = NewId();
            // Rows are queued with InsertOnSubmit and written together by the single SubmitChanges
            // below.
            var db = Funs.DB;
            // userId reaches byUser through Project_User and byWelder through Project_Welder,
            // while foreign has no link; only byUser gets a Base_Project row, which supplies the
            // project name checked later.
            db.Project_User.InsertOnSubmit(new Project_User { ProjectUserId = NewId(), ProjectId = byUser, UserId = userId });
            db.Project_Welder.InsertOnSubmit(new Project_Welder { ProjectWelderId = NewId(), ProjectId = byWelder, WED_ID = userId });
            db.Base_Project.InsertOnSubmit(new Base_Project { ProjectId = byUser, ProjectCode = "P" + mark, ProjectName = "Project " + mark });
            var rod = new Weld_WeldInfo { WeldId = NewId(), WeldCode = "R" + mark, WeldName = "rod " + mark, WeldSpec = "3.2" };
            var wire = new Weld_WeldInfo { WeldId = NewId(), WeldCode = "W" + mark, WeldName = "wire " + mark, WeldSpec = "1.2" };
            db.Weld_WeldInfo.InsertAllOnSubmit(new[] { rod, wire });
            var welder = new HJGL_BS_Welder { WED_ID = NewId(), WED_Name = "welder " + mark };
            db.HJGL_BS_Welder.InsertOnSubmit(welder);
            var unit = new Base_Unit { UnitId = NewId(), UnitName = "unit " + mark };
            db.Base_Unit.InsertOnSubmit(unit);
            var user = new Sys_User { UserId = NewId(), UserName = "user " + mark };
            db.Sys_User.InsertOnSubmit(user);
            var team = new Base_TeamGroup { TeamGroupId = NewId(), TeamGroupName = "team " + mark };
            db.Base_TeamGroup.InsertOnSubmit(team);
            // open carries a welder, unit, input user and team so that the list and the single
            // lookup can both be checked for their display names.
            var open = new Weld_UsingPlan
            {
                UsingPlanId = NewId(), ProjectId = byUser, WeldId = rod.WeldId, OrderDate = new DateTime(2026, 5, 1), IsCancel = false, UsingManOne = welder.WED_ID,
                UsingUnit = unit.UnitId, InPutMan = user.UserId, TeamGroupId = team.TeamGroupId
            };
            // done is given both IsNeedConfirm and a Weld_UsingMat row, so the test does not tell
            // which of the two puts it in state 1.
            var done = new Weld_UsingPlan { UsingPlanId = NewId(), ProjectId = byWelder, WeldId = wire.WeldId, OrderDate = new DateTime(2026, 5, 2), IsCancel = false, IsNeedConfirm = true };
            var cancelled = new Weld_UsingPlan { UsingPlanId = NewId(), ProjectId = byUser, WeldId = rod.WeldId, OrderDate = new DateTime(2026, 5, 3), IsCancel = true };
            var elsewhere = new Weld_UsingPlan { UsingPlanId = NewId(), ProjectId = foreign, WeldId = rod.WeldId, OrderDate = new DateTime(2026, 5, 1), IsCancel = false };
            // Plans are inserted as cancelled, done, open, but the full list is expected as open,
            // done, cancelled, which matches ascending OrderDate rather than insert order.
            db.Weld_UsingPlan.InsertAllOnSubmit(new[] { cancelled, done, open, elsewhere });
            db.Weld_UsingMat.InsertOnSubmit(new Weld_UsingMat { UsingMatId = NewId(), ProjectId = byWelder, UsingPlanId = done.UsingPlanId });
            db.SubmitChanges();

            // elsewhere is never listed because foreign is not linked to the user.
            Assert.Equal(new[] { open.UsingPlanId, done.UsingPlanId, cancelled.UsingPlanId }, Ids(APIWeldServices.usingPlanList(null, null, userId, null, 0, 10)));
            // On this data the state filter maps 0 to open, 1 to done and 2 to cancelled.
            Assert.Equal(new[] { open.UsingPlanId }, Ids(APIWeldServices.usingPlanList(null, null, userId, "0", 0, 10)));
            Assert.Equal(new[] { done.UsingPlanId }, Ids(APIWeldServices.usingPlanList(null, null, userId, "1", 0, 10)));
            Assert.Equal(new[] { cancelled.UsingPlanId }, Ids(APIWeldServices.usingPlanList(null, null, userId, "2", 0, 10)));
            // The name filter keeps both rod plans of linked projects; elsewhere also uses rod but
            // stays out because of its project.
            Assert.Equal(new[] { open.UsingPlanId, cancelled.UsingPlanId }, Ids(APIWeldServices.usingPlanList("rod " + mark, null, userId, null, 0, 10)));
            // Setting the second filter to 1 keeps only done, the one plan with IsNeedConfirm
            // true.
            Assert.Equal(new[] { done.UsingPlanId }, Ids(APIWeldServices.usingPlanList(null, "1", userId, null, 0, 10)));
            // Paging with 1 and 2 over the three ordered plans skips a first page of two and
            // returns the third, cancelled; this fits 0 and 10 returning all three.
            Assert.Equal(new[] { cancelled.UsingPlanId }, Ids(APIWeldServices.usingPlanList(null, null, userId, null, 1, 2)));
            // An unlinked user gets an empty list rather than null, so Ids does not throw.
            Assert.Empty(Ids(APIWeldServices.usingPlanList(null, null, NewId(), null, 0, 10)));

            // Single fails unless state 0 yields exactly one plan.
            var item = ((List<UsingPlanItem>)APIWeldServices.usingPlanList(null, null, userId, "0", 0, 10).data).Single();
            Assert.Equal("Project " + mark, item.ProjectName);
            Assert.Equal("3.2", item.WeldSpec);
            Assert.Equal(welder.WED_Name, item.UsingManOneName);
            Assert.Equal(unit.UnitName, item.UsingUnitName);
            Assert.Equal(user.UserName, item.InPutManName);
            Assert.Equal(team.TeamGroupName, item.TeamGroupName);

            // getUsingPlanById returns one item rather than a list, and it carries the same
            // resolved names.
            var one = (UsingPlanItem)APIWeldServices.getUsingPlanById(open.UsingPlanId).data;
            Assert.Equal("rod " + mark, one.WeldName);
            Assert.Equal(welder.WED_Name, one.UsingManOneName);
            Assert.Equal(team.TeamGroupName, one.TeamGroupName);
        }

        [Fact]
        public void WelderIsPassedWhenHisValidQualificationsCoverEachMaterialType()
        {
            string welder = NewId(), lapsed = NewId();
            var db = Funs.DB;
            // Expiry dates are set relative to DateTime.Now so the outcome does not depend on the
            // run date: CS,SS is valid for a year, AL for a day with IsSteelStru set, CU has
            // already expired, and lapsed's only entry has expired.
            db.HJGL_BS_WelderQualifiedProject.InsertAllOnSubmit(new[]
            {
                new HJGL_BS_WelderQualifiedProject { WelderQualifiedProjectId = NewId(), WED_ID = welder, MaterialType = "CS,SS", LimitDate = DateTime.Now.AddYears(1) },
                new HJGL_BS_WelderQualifiedProject { WelderQualifiedProjectId = NewId(), WED_ID = welder, MaterialType = "AL", LimitDate = DateTime.Now.AddDays(1), IsSteelStru = true },
                new HJGL_BS_WelderQualifiedProject { WelderQualifiedProjectId = NewId(), WED_ID = welder, MaterialType = "CU", LimitDate = DateTime.Now.AddDays(-1) },
                new HJGL_BS_WelderQualifiedProject { WelderQualifiedProjectId = NewId(), WED_ID = lapsed, MaterialType = "CS", LimitDate = DateTime.Now.AddYears(-1) }
            });
            db.SubmitChanges();
            // CS is covered by the first entry's comma list, and CS,AL fails without the flag
            // because AL comes only from the steel-structure entry.
            Assert.True((bool)APIWeldServices.welderQueIsPass(welder, "CS", false).data);
            Assert.False((bool)APIWeldServices.welderQueIsPass(welder, "CS,AL", false).data);
            // With the flag set, CS,AL passes, so the flag admits the steel-structure entry while
            // ordinary entries still count.
            Assert.True((bool)APIWeldServices.welderQueIsPass(welder, "CS,AL", true).data);
            // Even with the flag set, an expired qualification does not pass, and a welder whose
            // only entry has lapsed, or who has none, fails.
            Assert.False((bool)APIWeldServices.welderQueIsPass(welder, "CU", true).data);
            Assert.False((bool)APIWeldServices.welderQueIsPass(lapsed, "CS", false).data);
            Assert.False((bool)APIWeldServices.welderQueIsPass(NewId(), "CS", false).data);
        }

        [Fact]
        public void AddingAPlanAsksForConfirmationWhenAWelderBooksASlotThreeTimes()
        {
            string welder = NewId(), slot = "T" + NewId();
            var day = new DateTime(2026, 5, 4, 8, 0, 0);
            // Each call builds a fresh item with the same welder, slot and day but its own WeldId,
            // so only the shared slot links the plans.
            Func<UsingPlanItem> plan = () => new UsingPlanItem { UsingManOne = welder, OrderTime = slot, OrderDate = day, WeldId = NewId(), Amount = 1, IsCancel = false };
            APIWeldServices.addUsingPlan(plan());
            APIWeldServices.addUsingPlan(plan());
            // Two bookings in the slot leave IsNeedConfirm unset on both.
            var booked = Funs.DB.Weld_UsingPlan.Where(x => x.UsingManOne == welder).ToList();
            Assert.Equal(2, booked.Count);
            Assert.All(booked, x => Assert.Null(x.IsNeedConfirm));

            // The third booking is expected to set IsNeedConfirm true on all three plans,
            // including the two saved earlier.
            APIWeldServices.addUsingPlan(plan());
            Web.BeginRequest();
            booked = Funs.DB.Weld_UsingPlan.Where(x => x.UsingManOne == welder).ToList();
            Assert.Equal(3, booked.Count);
            Assert.All(booked, x => Assert.True(x.IsNeedConfirm));

            // With an id the plan is changed in place; the other welder's slot holds one plan.
            var edit = plan();
            edit.UsingPlanId = booked[0].UsingPlanId;
            edit.UsingManOne = NewId();
            edit.Amount = 7;
            APIWeldServices.addUsingPlan(edit);
            Web.BeginRequest();
            var changed = UsingPlanService.GetUsingPlanById(edit.UsingPlanId);
            // 7M makes the comparison a decimal one; the moved plan's flag is expected to be null,
            // and the first welder is left with two plans.
            Assert.Equal(7M, changed.Amount);
            Assert.Null(changed.IsNeedConfirm);
            Assert.Equal(2, Funs.DB.Weld_UsingPlan.Count(x => x.UsingManOne == welder));
        }
    }
}
