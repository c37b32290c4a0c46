/*
 * Exercises the approval-flow services against the database that WebTest provides. Flow steps are
 * stored per module, read back in step order, walked forward from the first step and queried for
 * their end step. Approvals are recorded per key and read back with the handler's name and date.
 * Each test builds its module, key or user from NewId, so rows left by other tests cannot change
 * the counts it checks. Web.BeginRequest sits between each change and the reads that check it.
 */
using System;
using System.Linq;
using Model;
using Xunit;

namespace BLL.Tests
{
    public class AuditFlowTests : WebTest
    {
        /// <summary>
        /// Adds one step for each number given to a fresh module and returns that module's id.
        /// Steps may be given in any order. Only the highest number is flagged as the end, so
        /// AddSteps(3, 1, 4, 2) flags step 4. Each step's role is "r" plus its number, so tests can
        /// tell steps apart by RoleId.
        /// </summary>
        private static string AddSteps(params int[] steps)
        {
            string module = NewId();
            foreach (int step in steps)
            {
                AudiFlowService.AddAuditFlow(new AudiFlow { AudiFlowId = "ignored", FlowModule = module, AudiFlowStep = step, AuditFlowName = "第" + step + "步", RoleId = "r" + step, IsFlowEnd = step == steps.Max() });
            }
            return module;
        }

        [Fact]
        public void FlowStepsAreWalkedFromFirstToEnd()
        {
            // The steps are added out of order to show that reads sort by step number, not by the
            // order rows were added.
            string module = AddSteps(3, 1, 4, 2);
            var flows = AudiFlowService.GetAudiFlowsByFlowModule(module);
            Assert.Equal(new int?[] { 1, 2, 3, 4 }, flows.Select(x => x.AudiFlowStep));
            Assert.Equal("r1", AudiFlowService.GetFristAuditFlowStep(module).RoleId);
            // GetNextAuditFlowStep returns every later step, not just the next one: after step 2
            // it gives 3 and 4. After the last step it gives null rather than an empty list, so
            // callers must check for null.
            Assert.Equal(new int?[] { 3, 4 }, AudiFlowService.GetNextAuditFlowStep(module, 2).Select(x => x.AudiFlowStep));
            Assert.Null(AudiFlowService.GetNextAuditFlowStep(module, 4));
            Assert.Equal("第2步", AudiFlowService.GetAuditFlow(module, 2).AuditFlowName);
            // A step number the module does not have gives null.
            Assert.Null(AudiFlowService.GetAuditFlow(module, 5));
            var end = AudiFlowService.GetEndAuditFlowStep(module);
            Assert.Equal(4, end.AudiFlowStep);
            Assert.Equal(end.AudiFlowId, Assert.Single(AudiFlowService.GetEndAuditFlowStepList(module)).AudiFlowId);
            // Gives the number of the step before the end step: the end is 4, so the result is 3.
            Assert.Equal(3, AudiFlowService.GetPreStepOfEndStep(module));
            Assert.Equal("r4", AudiFlowService.GetAudiFlowsByFlowModuleAndAudiFlowId(module, end.AudiFlowId).RoleId);
            // The lookup by id also matches the module, so the right id under another module gives
            // null.
            Assert.Null(AudiFlowService.GetAudiFlowsByFlowModuleAndAudiFlowId(NewId(), end.AudiFlowId));

            // Whether an end step exists, leaving out the step being edited.
            Assert.True(AudiFlowService.IsAuditFlowEnd(module, null));
            // flows[0] is step 1, so step 4 still counts as an end and the result is true. Passing
            // step 4's own id leaves no other end step, so the result is false.
            Assert.True(AudiFlowService.IsAuditFlowEnd(module, flows[0].AudiFlowId));
            Assert.False(AudiFlowService.IsAuditFlowEnd(module, end.AudiFlowId));
        }

        [Fact]
        public void AModuleWithoutStepsOrEndStepGivesNothing()
        {
            // A module with no steps at all gives null for its first step.
            Assert.Null(AudiFlowService.GetFristAuditFlowStep(NewId()));

            string module = NewId();
            // A lone step not flagged as the end. Every end-step query below then gives null or
            // false, so callers must handle a flow that has no end.
            AudiFlowService.AddAuditFlow(new AudiFlow { FlowModule = module, AudiFlowStep = 1, IsFlowEnd = false });
            Assert.Null(AudiFlowService.GetEndAuditFlowStep(module));
            Assert.Null(AudiFlowService.GetPreStepOfEndStep(module));
            Assert.False(AudiFlowService.IsAuditFlowEnd(module, null));
        }

        [Fact]
        public void FlowStepIsUpdatedAndDeleted()
        {
            string module = AddSteps(1, 2);
            var first = AudiFlowService.GetFristAuditFlowStep(module);
            // The update writes step number, name, next step and end flag onto the row with this
            // id. RoleId is not set here and reads back null, so the update copies fields as given
            // rather than merging them.
            AudiFlowService.UpdateAuditFlow(new AudiFlow { AudiFlowId = first.AudiFlowId, FlowModule = module, AudiFlowStep = 3, AuditFlowName = "复核", NextAuditFlow = "n", IsFlowEnd = true });
            // An id that matches no row: the update adds nothing and does not throw, and the
            // module still has only two steps.
            AudiFlowService.UpdateAuditFlow(new AudiFlow { AudiFlowId = NewId(), FlowModule = module, AudiFlowStep = 0 });
            Web.BeginRequest();
            var flows = AudiFlowService.GetAudiFlowsByFlowModule(module);
            Assert.Equal(new int?[] { 2, 3 }, flows.Select(x => x.AudiFlowStep));
            Assert.Equal(new[] { "复核", "n", null }, new[] { flows[1].AuditFlowName, flows[1].NextAuditFlow, flows[1].RoleId });
            // Both rows are now ends: step 2 was added as the end, and the update set IsFlowEnd on
            // the former step 1.
            Assert.Equal(2, AudiFlowService.GetEndAuditFlowStepList(module).Count);

            AudiFlowService.DeleteAuditFlow(first.AudiFlowId);
            Web.BeginRequest();
            Assert.Equal(new int?[] { 2 }, AudiFlowService.GetAudiFlowsByFlowModule(module).Select(x => x.AudiFlowStep));
            // Deleting an id that is already gone throws InvalidOperationException, so callers
            // must check that the row exists first.
            Assert.Throws<InvalidOperationException>(() => AudiFlowService.DeleteAuditFlow(first.AudiFlowId));
        }

        [Fact]
        public void ApprovalsAreRecordedAndReadBackWithHandlerAndDate()
        {
            string key = NewId(), userId = NewId();
            // The handler has to exist as a user so that GetUserName can turn HandleUser into a
            // name.
            OrganisationData.Insert(new Sys_User { UserId = userId, Account = userId, UserName = "审核人" });
            var date = new DateTime(2024, 3, 5, 14, 30, 0);
            // The first approval is handled, with a date, an agreement and an opinion. The second,
            // added next, has neither date nor IsAgree and stands for the pending step.
            AuditFlowApproveService.AddAuditFlowApprove(new AuditFlowApprove { AuditFlowApproveId = "ignored", ToKey = key, MenuId = "m", HandleUser = userId, HandleDate = date, IsAgree = true, MyOpinions = "同意", HandleStep = 1 });
            AuditFlowApproveService.AddAuditFlowApprove(new AuditFlowApprove { ToKey = key, MenuId = "m", HandleUser = userId, HandleStep = 2 });

            var approves = AuditFlowApproveService.GetAuditFlowApprove(key);
            Assert.Equal(2, approves.Count);
            // The service gives each approval its own id, so the "ignored" id passed in is not
            // stored.
            Assert.DoesNotContain(approves, x => x.AuditFlowApproveId == "ignored");
            Assert.True(AuditFlowApproveService.IsExitsAuditFlowApproveByToKey(key));
            // Returns the approval not yet handled, here step 2.
            var pending = AuditFlowApproveService.GetAuditFlowApproveByToKey(key);
            Assert.Equal(2, pending.HandleStep);

            Assert.Equal("审核人", AuditFlowApproveService.GetUserName(key, 1));
            // The issue date is the stored DateTime turned into text by ToString(), so its format
            // follows the current culture.
            Assert.Equal(date.ToString(), AuditFlowApproveService.GetIssueDate(key, 1));
            // A pending step gives empty text.
            Assert.Equal("", AuditFlowApproveService.GetUserName(key, 2));
            Assert.Equal("", AuditFlowApproveService.GetIssueDate(key, 2));

            // The update sets a date and a refusal. MenuId is not passed and reads back null
            // below, so the update overwrites that field too.
            AuditFlowApproveService.UpdateAuditFlowApprove(new AuditFlowApprove { AuditFlowApproveId = pending.AuditFlowApproveId, ToKey = key, HandleUser = userId, HandleDate = date.AddDays(1), IsAgree = false, HandleStep = 2 });
            Web.BeginRequest();
            // Once step 2 is handled, no pending approval is left for the key.
            Assert.Null(AuditFlowApproveService.GetAuditFlowApproveByToKey(key));
            Assert.Equal(date.AddDays(1).ToString(), AuditFlowApproveService.GetIssueDate(key, 2));
            Assert.Null(AuditFlowApproveService.GetAuditFlowApprove(key).Single(x => x.HandleStep == 2).MenuId);

            AuditFlowApproveService.DeleteAuditFlowApprove(key);
            Web.BeginRequest();
            Assert.False(AuditFlowApproveService.IsExitsAuditFlowApproveByToKey(key));
            Assert.Empty(AuditFlowApproveService.GetAuditFlowApprove(key));
            // A second delete for the key, which now has no rows, must not throw.
            AuditFlowApproveService.DeleteAuditFlowApprove(key);
        }
    }
}
