/*
 * Drives the usage-plan, return and project-plan services against the database through WebTest:
 * plans that book a welder into a day and time slot, returns recorded as Weld_RecycleMat and
 * Weld_RecycleMatTop, and project plans per item. Rows go in through a service, Web.BeginRequest
 * follows, and reads through the services check which fields adds and updates write, keep or
 * clear. The tests also show how IsCancel moves a plan in and out of the welder's current
 * bookings, when a slot counts as full, how return amounts sum per plan with nulls as zero, and
 * how deletes change those sums and counts.
 */
using System;
using System.Linq;
using Model;
using Xunit;

namespace BLL.Tests
{
    public class WeldPlanTests : WebTest
    {
        /// <summary>
        /// Books a plan for welderId as UsingManOne, with "second" as UsingManTwo and both
        /// InPutDate and OrderDate set to orderDate; each call gets a new WeldId. IsFinish and
        /// IsNeedConfirm are passed true, which AddUsingPlan does not store.
        /// </summary>
        private static Weld_UsingPlan AddPlan(string welderId, DateTime? orderDate, string orderTime, bool? isCancel)
        {
            var plan = new Weld_UsingPlan
            {
                UsingPlanId = NewId(), WeldId = NewId(), UsingManOne = welderId, UsingManTwo = "second", InPutDate = orderDate, OrderDate = orderDate, OrderTime = orderTime,
                IsCancel = isCancel, Amount = 2.5M, IsFinish = true, IsNeedConfirm = true
            };
            UsingPlanService.AddUsingPlan(plan);
            return plan;
        }

        [Fact]
        public void UsagePlansAreBookedCancelledAndFinished()
        {
            string welder = NewId(), slot = "T" + NewId();
            var day = new DateTime(2026, 4, 1);
            // Three bookings of the same welder, day and slot differ only in IsCancel: false, null
            // and true.
            var plan = AddPlan(welder, day, slot, false);
            var notCancelled = AddPlan(welder, day, slot, null);
            AddPlan(welder, day, slot, true);
            Web.BeginRequest();
            var stored = UsingPlanService.GetUsingPlanById(plan.UsingPlanId);
            Assert.Null(stored.IsFinish);
            Assert.Null(stored.IsNeedConfirm);
            // Only plans whose IsCancel is false are the welder's current ones; the second welder is not matched.
            Assert.Equal(new[] { plan.UsingPlanId }, UsingPlanService.GetWelderCurTimePlan(welder, day, slot).Select(x => x.UsingPlanId));
            // The same slot on the next day matches nothing.
            Assert.Empty(UsingPlanService.GetWelderCurTimePlan(welder, day.AddDays(1), slot));
            // GetUsingPlanByWelderId returns a list of all three plans, whatever their IsCancel.
            Assert.Equal(3, UsingPlanService.GetUsingPlanByWelderId(welder).Count);
            // Looking up "second", which was only ever UsingManTwo, finds nothing.
            Assert.Empty(UsingPlanService.GetUsingPlanByWelderId("second"));
            // GetUsingPlanByWeldId returns a count; each AddPlan call used a fresh WeldId, so it
            // is 1.
            Assert.Equal(1, UsingPlanService.GetUsingPlanByWeldId(plan.WeldId));

            UsingPlanService.UpdateIsSubmit(plan.UsingPlanId);
            UsingPlanService.UpdateIsFinish(plan.UsingPlanId, "finisher");
            UsingPlanService.UpdateIsNeedConfirm(plan.UsingPlanId, true);
            // UpdateIsCancel records the reason as CancelResult and stamps CancelDate with the
            // current time; the check allows five minutes either way.
            UsingPlanService.UpdateIsCancel(plan.UsingPlanId, "ill");
            Web.BeginRequest();
            stored = UsingPlanService.GetUsingPlanById(plan.UsingPlanId);
            Assert.True(stored.IsSubmit);
            Assert.True(stored.IsFinish);
            Assert.True(stored.IsNeedConfirm);
            Assert.Equal("ill", stored.CancelResult);
            Assert.True((DateTime.Now - stored.CancelDate.Value).Duration() < TimeSpan.FromMinutes(5));
            // Once cancelled, the plan drops out of the welder's current bookings, leaving none,
            // as the other two have IsCancel null and true.
            Assert.Empty(UsingPlanService.GetWelderCurTimePlan(welder, day, slot));

            // The full update leaves the finish and confirmation marks as they are.
            UsingPlanService.UpdateUsingPlanIsFinish(plan.UsingPlanId, false);
            // Passing IsCancel false makes the null-flagged plan a current booking.
            UsingPlanService.UpdateUsingPlan(new Weld_UsingPlan { UsingPlanId = notCancelled.UsingPlanId, UsingManOne = welder, OrderDate = day, OrderTime = slot, IsCancel = false, Amount = 4 });
            // Unlike the finish and confirmation marks, IsSubmit is written from the passed object
            // and comes back null.
            UsingPlanService.UpdateUsingPlan(new Weld_UsingPlan { UsingPlanId = plan.UsingPlanId, UsingManOne = welder, Amount = 1, IsCancel = true });
            Web.BeginRequest();
            stored = UsingPlanService.GetUsingPlanById(plan.UsingPlanId);
            Assert.False(stored.IsFinish);
            Assert.Equal("finisher", stored.FinishMan);
            Assert.True(stored.IsNeedConfirm);
            Assert.Null(stored.IsSubmit);
            Assert.Equal(new[] { notCancelled.UsingPlanId }, UsingPlanService.GetWelderCurTimePlan(welder, day, slot).Select(x => x.UsingPlanId));

            UsingPlanService.DeleteUsingPlanById(plan.UsingPlanId);
            Web.BeginRequest();
            // Deleting one of the welder's three plans leaves two.
            Assert.Equal(2, UsingPlanService.GetUsingPlanByWelderId(welder).Count);
        }

        [Fact]
        public void ATimeSlotIsFullAtFourBookingsCancelledOnesIncluded()
        {
            string slot = "T" + NewId();
            var day = new DateTime(2026, 4, 2);
            // Trace: on the day, one cancelled and two active bookings make 3 and the next day's
            // booking does not count, so the slot is not full; the fourth booking makes 4 and it
            // is.
            AddPlan(NewId(), day, slot, true);
            AddPlan(NewId(), day, slot, false);
            AddPlan(NewId(), day, slot, false);
            AddPlan(NewId(), day.AddDays(1), slot, false);
            Web.BeginRequest();
            Assert.False(UsingPlanService.IsFullOrderTime(day, slot));
            AddPlan(NewId(), day, slot, false);
            Web.BeginRequest();
            Assert.True(UsingPlanService.IsFullOrderTime(day, slot));
            // Another slot on the same day is not full.
            Assert.False(UsingPlanService.IsFullOrderTime(day, "T" + NewId()));
        }

        [Fact]
        public void ReturnedFillerIsConfirmedSummedAndDeleted()
        {
            string planId = NewId(), projectId = NewId(), welder = NewId(), weldId = NewId(), usingMatId = NewId();
            // first has a WeldId and UsingMatId to be found by; the second return has no amount,
            // and the third belongs to another welder.
            var first = new Weld_RecycleMat { RecycleMatId = NewId(), ProjectId = projectId, WeldId = weldId, UsingPlanId = planId, UsingMatId = usingMatId, RecycleAmount = 2.5M, RecycleMan = welder, IsWelderConfirm = true };
            RecycleMatService.AddRecycleMat(first);
            RecycleMatService.AddRecycleMat(new Weld_RecycleMat { RecycleMatId = NewId(), ProjectId = projectId, UsingPlanId = planId, RecycleMan = welder });
            RecycleMatService.AddRecycleMat(new Weld_RecycleMat { RecycleMatId = NewId(), ProjectId = projectId, UsingPlanId = planId, RecycleAmount = 1.0M, RecycleMan = NewId() });
            Web.BeginRequest();
            Assert.Equal(first.RecycleMatId, RecycleMatService.GetRecycleMatByUsingMatId(usingMatId).RecycleMatId);
            Assert.Equal(first.RecycleMatId, RecycleMatService.GetRecycleMatByWeldId(weldId).RecycleMatId);
            // Null amounts count as 0 and a plan without returns sums to 0.
            Assert.Equal(3.5M, RecycleMatService.GetRecycleMatSum(planId));
            Assert.Equal(0M, RecycleMatService.GetRecycleMatSum(NewId()));

            RecycleMatService.StoreManConfirm(first.RecycleMatId, true);
            // StoreManConfirm and WelderConfirm set separate flags, here true and false.
            RecycleMatService.WelderConfirm(first.RecycleMatId, false);
            Web.BeginRequest();
            var stored = RecycleMatService.GetRecycleMatById(first.RecycleMatId);
            Assert.True(stored.IsStoreManConfirm);
            Assert.False(stored.IsWelderConfirm);
            // The update passes no UsingMatId and no store-man confirmation, and both come back
            // null; the amount 4 raises the plan's sum to 4 + 0 + 1.0 = 5.
            RecycleMatService.UpdateRecycleMat(new Weld_RecycleMat { RecycleMatId = first.RecycleMatId, ProjectId = projectId, UsingPlanId = planId, RecycleAmount = 4, RecycleMan = welder, StockMan = "keeper" });
            Web.BeginRequest();
            stored = RecycleMatService.GetRecycleMatById(first.RecycleMatId);
            Assert.Null(stored.UsingMatId);
            Assert.Null(stored.IsStoreManConfirm);
            Assert.Equal(5M, RecycleMatService.GetRecycleMatSum(planId));

            // Deleting by project, welder and plan removes one of the welder's two returns.
            RecycleMatService.DeleteRecycleMat(projectId, welder, planId);
            Web.BeginRequest();
            // Rows are read straight from Funs.DB to see which of the three survived.
            var left = Funs.DB.Weld_RecycleMat.Where(x => x.UsingPlanId == planId).ToList();
            Assert.Equal(2, left.Count);
            // Of the welder's two returns one is gone; the other welder's return is untouched.
            Assert.Single(left, x => x.RecycleMan == welder);
            // Whichever survivor comes first is deleted by id, and the other one stays.
            RecycleMatService.DeleteRecycleMatById(left[0].RecycleMatId);
            Web.BeginRequest();
            Assert.Null(RecycleMatService.GetRecycleMatById(left[0].RecycleMatId));
            Assert.NotNull(RecycleMatService.GetRecycleMatById(left[1].RecycleMatId));
        }

        [Fact]
        public void ReturnedStubsAreConfirmedSummedAndCountedPerStoreman()
        {
            string planId = NewId(), keeper = NewId(), usingMatId = NewId();
            // top carries a UsingMatId, a StockMan and IsWelderConfirm true; the add does not
            // store the flag.
            var top = new Weld_RecycleMatTop { RecycleMatTopId = NewId(), UsingPlanId = planId, UsingMatId = usingMatId, RecycleAmount = 3, StockMan = keeper, Moneys = 1.25M, IsWelderConfirm = true };
            RecycleMatTopService.AddRecycleMatTop(top);
            RecycleMatTopService.AddRecycleMatTop(new Weld_RecycleMatTop { RecycleMatTopId = NewId(), UsingPlanId = planId, StockMan = keeper });
            RecycleMatTopService.AddRecycleMatTop(new Weld_RecycleMatTop { RecycleMatTopId = NewId(), UsingPlanId = planId, RecycleAmount = 4 });
            Web.BeginRequest();
            Assert.Null(RecycleMatTopService.GetRecycleMatTopById(top.RecycleMatTopId).IsWelderConfirm);
            Assert.Equal(top.RecycleMatTopId, RecycleMatTopService.GetRecycleMatTopByUsingMatId(usingMatId).RecycleMatTopId);
            // 3 + 0 for the null amount + 4 = 7; a plan with no returns sums to 0.
            Assert.Equal(7, RecycleMatTopService.GetRecycleMatTopSum(planId));
            Assert.Equal(0, RecycleMatTopService.GetRecycleMatTopSum(NewId()));
            // GetRecycleMatTopByStockMan counts the returns recorded for keeper, here 2.
            Assert.Equal(2, RecycleMatTopService.GetRecycleMatTopByStockMan(keeper));

            RecycleMatTopService.WelderConfirm(top.RecycleMatTopId, true);
            RecycleMatTopService.StoreManConfirm(top.RecycleMatTopId, true);
            // The update passes a new amount and IsWelderConfirm false, but no UsingMatId or
            // StockMan: UsingMatId and both confirm flags keep their values, keeper's count falls
            // to 1, and the sum becomes 5 + 0 + 4 = 9.
            RecycleMatTopService.UpdateRecycleMatTop(new Weld_RecycleMatTop { RecycleMatTopId = top.RecycleMatTopId, UsingPlanId = planId, RecycleAmount = 5, IsWelderConfirm = false });
            Web.BeginRequest();
            var stored = RecycleMatTopService.GetRecycleMatTopById(top.RecycleMatTopId);
            Assert.Equal(usingMatId, stored.UsingMatId);
            Assert.True(stored.IsWelderConfirm);
            Assert.True(stored.IsStoreManConfirm);
            Assert.Equal(9, RecycleMatTopService.GetRecycleMatTopSum(planId));
            Assert.Equal(1, RecycleMatTopService.GetRecycleMatTopByStockMan(keeper));

            RecycleMatTopService.DeleteRecycleMatTopById(top.RecycleMatTopId);
            Web.BeginRequest();
            Assert.Null(RecycleMatTopService.GetRecycleMatTopById(top.RecycleMatTopId));
            // Without top the sum is 0 + 4 = 4.
            Assert.Equal(4, RecycleMatTopService.GetRecycleMatTopSum(planId));
        }

        [Fact]
        public void ProjectPlansStayInTheirProject()
        {
            string projectId = NewId(), weldId = NewId();
            var plan = new Weld_ProjectPlan { ProjectPlanId = NewId(), ProjectId = projectId, WeldId = weldId, PlanAmount = 12.5M, WeldRequire = "dry", Remark = "r" };
            ProjectPlanService.AddProjectPlan(plan);
            ProjectPlanService.AddProjectPlan(new Weld_ProjectPlan { ProjectPlanId = NewId(), ProjectId = NewId(), WeldId = weldId });
            Web.BeginRequest();
            // The lookup needs both project and item; the same item in an unknown project gives
            // null.
            Assert.Equal(plan.ProjectPlanId, ProjectPlanService.GetProjectPlanByWeldId(projectId, weldId).ProjectPlanId);
            Assert.Null(ProjectPlanService.GetProjectPlanByWeldId(NewId(), weldId));
            // Counts the item's plans across projects: one here and one in another project.
            Assert.Equal(2, ProjectPlanService.GetProjectPlanNumByWeldId(weldId));

            string otherWeld = NewId();
            // The update passes another project and item: ProjectId stays, WeldId moves to
            // otherWeld so the item's count drops to 1, and WeldRequire, not passed, is cleared.
            ProjectPlanService.UpdateProjectPlan(new Weld_ProjectPlan { ProjectPlanId = plan.ProjectPlanId, ProjectId = NewId(), WeldId = otherWeld, PlanAmount = 3 });
            Web.BeginRequest();
            var stored = Funs.DB.Weld_ProjectPlan.Single(x => x.ProjectPlanId == plan.ProjectPlanId);
            Assert.Equal(projectId, stored.ProjectId);
            Assert.Null(stored.WeldRequire);
            Assert.Equal(1, ProjectPlanService.GetProjectPlanNumByWeldId(weldId));
            // The change made and submitted inside Web.OtherRequest must show through
            // GetProjectPlanById after BeginRequest.
            Web.OtherRequest(() => { Funs.DB.Weld_ProjectPlan.Single(x => x.ProjectPlanId == plan.ProjectPlanId).Remark = "seen"; Funs.DB.SubmitChanges(); });
            Web.BeginRequest();
            Assert.Equal("seen", ProjectPlanService.GetProjectPlanById(plan.ProjectPlanId).Remark);

            ProjectPlanService.DeleteProjectPlanById(plan.ProjectPlanId);
            Web.BeginRequest();
            Assert.Null(ProjectPlanService.GetProjectPlanById(plan.ProjectPlanId));
        }
    }
}
