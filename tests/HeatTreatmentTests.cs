/*
 * Drives the heat-treatment, hardness-test, card and joint-import services against the database.
 * Helpers insert a project, plus joints that each get their own steel and drawing rows, and add
 * trusts and trust items through the service. Each test then adds, reads, updates and deletes
 * through the services, and checks both the rows and the fields they write back onto the joint.
 * The tests also show that several adds replace the id the caller gives, that updates copy only
 * some fields, and that deletes clear dates or results on the joints concerned. Reading a joint
 * through Joint starts a new request first, so it sees what the services saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;
using Xunit;

namespace BLL.Tests
{
    public class HeatTreatmentTests : WebTest
    {
        /// <summary>
        /// Builds a new project whose id, code and name all come from one NewId, so no two tests
        /// share a project.
        /// </summary>
        private static Base_Project AddProject()
        {
            string id = NewId();
            return Insert(new Base_Project { ProjectId = id, ProjectCode = "P" + id, ProjectName = "Project " + id });
        }

        /// <summary>
        /// Each joint gets its own steel and drawing rows. The fixed description "Φ89×5" lets the
        /// view tests check that it is copied through.
        /// </summary>
        private static HJGL_PW_JointInfo AddJoint(string projectId, string jointNo)
        {
            var steel = Insert(new HJGL_BS_Steel { STE_ID = NewId(), STE_Code = "S" + NewId() });
            var iso = Insert(new HJGL_PW_IsoInfo { ISO_ID = NewId(), ProjectId = projectId, ISO_IsoNo = "ISO-" + NewId() });
            return Insert(new HJGL_PW_JointInfo { JOT_ID = NewId(), ProjectId = projectId, ISO_ID = iso.ISO_ID, JOT_JointNo = jointNo, STE_ID = steel.STE_ID, JOT_JointDesc = "Φ89×5" });
        }

        /// <summary>
        /// Starts a new request before reading, so the joint reflects the write-backs the services
        /// saved since the last read.
        /// </summary>
        private static HJGL_PW_JointInfo Joint(string jotId)
        {
            Web.BeginRequest();
            return Funs.DB.HJGL_PW_JointInfo.Single(x => x.JOT_ID == jotId);
        }

        private static HJGL_CH_HotProessTrust AddTrust(string projectId, string code)
        {
            // The CreateDate given is far in the past, and the first test shows that the service
            // stores today instead. TrustType "1" is what later updates are checked against.
            var trust = new HJGL_CH_HotProessTrust { HotProessTrustId = NewId(), ProjectId = projectId, HotProessTrustCode = code, TrustType = "1", CreateDate = new DateTime(2000, 1, 1) };
            HJGL_CH_HotProessTrustService.AddCH_HotProessTrust(trust);
            return trust;
        }

        private static void AddTrustItem(string trustId, string jotId, string types, string repairMark = null)
        {
            // ProessTypes holds type codes joined by '|'. TrustDate is today, and HardRepairMark
            // is optional and null by default.
            HJGL_CH_HotProessTrustService.AddCH_HotProessTrustItem(new HJGL_CH_HotProessTrustItem { HotProessTrustId = trustId, JOT_ID = jotId, ProessTypes = types, TrustDate = DateTime.Today, HardRepairMark = repairMark });
        }

        [Fact]
        public void HeatTreatmentTrustsAreAddedCheckedUpdatedAndDeleted()
        {
            var project = AddProject();
            string code = "HT-" + NewId();
            var trust = AddTrust(project.ProjectId, code);
            Web.BeginRequest();
            var stored = HJGL_CH_HotProessTrustService.GetCH_HotProessTrustByID(trust.HotProessTrustId);
            Assert.Equal(code, stored.HotProessTrustCode);
            // The add sets CreateDate to today and ignores the value it was given.
            Assert.Equal(DateTime.Today, stored.CreateDate.Value.Date);

            // A code counts as taken only when another trust in the same project has it. The
            // trust's own id gives false, any other id gives true, and another project gives
            // false.
            Assert.False(HJGL_CH_HotProessTrustService.IsExistTrustCode(code, trust.HotProessTrustId, project.ProjectId));
            Assert.True(HJGL_CH_HotProessTrustService.IsExistTrustCode(code, NewId(), project.ProjectId));
            Assert.False(HJGL_CH_HotProessTrustService.IsExistTrustCode(code, NewId(), NewId()));

            // The update is given only a code and a type. Afterwards the code has changed, but
            // TrustType is still "1" and ProjectId is kept, so the update copies only some fields.
            HJGL_CH_HotProessTrustService.UpdateCH_HotProessTrust(new HJGL_CH_HotProessTrust { HotProessTrustId = trust.HotProessTrustId, HotProessTrustCode = code + "b", TrustType = "2" });
            Web.BeginRequest();
            stored = HJGL_CH_HotProessTrustService.GetCH_HotProessTrustByID(trust.HotProessTrustId);
            Assert.Equal(code + "b", stored.HotProessTrustCode);
            Assert.Equal("1", stored.TrustType);
            Assert.Equal(project.ProjectId, stored.ProjectId);

            HJGL_CH_HotProessTrustService.DeleteCH_HotProessTrustByCH_HotProessTrustID(trust.HotProessTrustId);
            // Deleting an id that is already gone does nothing and does not throw.
            HJGL_CH_HotProessTrustService.DeleteCH_HotProessTrustByCH_HotProessTrustID(trust.HotProessTrustId);
            Web.BeginRequest();
            Assert.Null(HJGL_CH_HotProessTrustService.GetCH_HotProessTrustByID(trust.HotProessTrustId));
        }

        [Fact]
        public void TrustItemsSkipRepeatsAndShowInTheViewsOfTheirProject()
        {
            var project = AddProject();
            var joint = AddJoint(project.ProjectId, "12");
            var trust = AddTrust(project.ProjectId, "HT-" + NewId());
            AddTrustItem(trust.HotProessTrustId, joint.JOT_ID, "1|2", "R1");
            // This item repeats the first one's joint and types and is skipped, so the first item,
            // with its repair mark, stays. The next item, "2|1", has the same codes in another
            // order and is still added, because the type string is compared as written.
            AddTrustItem(trust.HotProessTrustId, joint.JOT_ID, "1|2");
            AddTrustItem(trust.HotProessTrustId, joint.JOT_ID, "2|1");
            Web.BeginRequest();

            var items = HJGL_CH_HotProessTrustService.GetCH_HotProessTrustItemByHotProessTrustID(trust.HotProessTrustId);
            Assert.Equal(new[] { "1|2", "2|1" }, items.Select(x => x.ProessTypes).OrderBy(x => x));
            // After the skip, the joint has two items.
            Assert.Equal(2, HJGL_CH_HotProessTrustService.GetCH_HotProessTrustItemByJOT_ID(joint.JOT_ID).Count);
            Assert.Equal(joint.JOT_ID, HJGL_CH_HotProessTrustService.GetCH_HotProessTrustItemByHotProessTrustIdAndJotId(trust.HotProessTrustId, joint.JOT_ID).JOT_ID);

            // The view joins the items with their joint, drawing and steel, and is limited to the
            // given project.
            var view = HJGL_CH_HotProessTrustService.GetHotProessTrustItem(project.ProjectId, trust.HotProessTrustId);
            Assert.Equal(2, view.Count);
            var marked = view.Single(x => x.HardRepairMark == "R1");
            // The joint number shown is the stored number with the repair mark appended: "12" plus
            // "R1" gives "12R1".
            Assert.Equal("12R1", marked.JOT_JointNo);
            Assert.StartsWith("ISO-", marked.ISO_IsoNo);
            Assert.StartsWith("S", marked.STE_Code);
            // Another project id gives an empty list, not null.
            Assert.Empty(HJGL_CH_HotProessTrustService.GetHotProessTrustItem(NewId(), trust.HotProessTrustId));
            Assert.Equal(2, HJGL_CH_HotProessTrustService.GetView_CH_HotProessTrustItemByCH_HotProessTrustID(trust.HotProessTrustId).Count);
            Assert.Equal(trust.HotProessTrustId, HJGL_CH_HotProessTrustService.GetView_CH_HotProessTrustItemByJotID(joint.JOT_ID, project.ProjectId).HotProessTrustId);
            // Looking up by joint is also limited to the project, so another project gives null.
            Assert.Null(HJGL_CH_HotProessTrustService.GetView_CH_HotProessTrustItemByJotID(joint.JOT_ID, NewId()));
        }

        [Fact]
        public void ItemsToAddAreBuiltFromTheSelectedJoints()
        {
            var project = AddProject();
            var joint = AddJoint(project.ProjectId, "7");
            // The argument lists entries separated by '|'. Each entry is a joint id, optionally
            // followed by comma-separated extras. For "id,R5,R2", the second part becomes
            // HardTestResultId and the third is appended to the joint number, giving "7R2". The
            // unknown id in the middle matches no joint and is skipped, so two rows come back, in
            // the order given.
            var rows = HJGL_CH_HotProessTrustService.GetHotProessTrustAddItem(joint.JOT_ID + ",R5,R2|" + NewId() + "|" + joint.JOT_ID);
            Assert.Equal(2, rows.Count);
            Assert.Equal("7R2", rows[0].JOT_JointNo);
            Assert.Equal("R5", rows[0].HardTestResultId);
            Assert.Equal("Φ89×5", rows[0].JOT_JointDesc);
            Assert.StartsWith("S", rows[0].STE_Code);
            Assert.Equal("7", rows[1].JOT_JointNo);
            Assert.Null(rows[1].HardTestResultId);
            // Each row gets its own new item id, even when two rows are for the same joint.
            Assert.NotEqual(rows[0].HotProessTrustItemId, rows[1].HotProessTrustItemId);
            // An empty string gives an empty list.
            Assert.Empty(HJGL_CH_HotProessTrustService.GetHotProessTrustAddItem(""));
        }

        [Fact]
        public void DeletingTrustItemsClearsTheJointsTrustDateAndKeepsTheTrust()
        {
            var project = AddProject();
            var joint = AddJoint(project.ProjectId, "3");
            var other = AddJoint(project.ProjectId, "4");
            var trust = AddTrust(project.ProjectId, "HT-" + NewId());
            AddTrustItem(trust.HotProessTrustId, joint.JOT_ID, "1");
            AddTrustItem(trust.HotProessTrustId, other.JOT_ID, "4");
            // The trust date is written onto both joints so that the delete has something to
            // clear.
            HJGL_PW_JointInfoService.WriteBackHotProessTrustDate(joint.JOT_ID, DateTime.Today);
            HJGL_PW_JointInfoService.WriteBackHotProessTrustDate(other.JOT_ID, DateTime.Today);
            Assert.Equal(DateTime.Today, Joint(joint.JOT_ID).HotProessTrustDate);

            // Deleting by trust id removes all of that trust's items and sets HotProessTrustDate
            // to null on each of their joints. The trust row itself stays.
            HJGL_CH_HotProessTrustService.DeleteCH_HotProessTrustItemByCH_HotProessTrustID(trust.HotProessTrustId);
            Assert.Null(Joint(joint.JOT_ID).HotProessTrustDate);
            Assert.Null(Joint(other.JOT_ID).HotProessTrustDate);
            Assert.Empty(HJGL_CH_HotProessTrustService.GetCH_HotProessTrustItemByHotProessTrustID(trust.HotProessTrustId));
            Assert.NotNull(HJGL_CH_HotProessTrustService.GetCH_HotProessTrustByID(trust.HotProessTrustId));
        }

        [Fact]
        public void TrustFlagStepsUpToTwentyTwoAndDownToZero()
        {
            var joint = AddJoint(AddProject().ProjectId, "5");
            var up = new List<string>();
            // JOT_TrustFlag moves along the fixed sequence 00, 01, 02, 11, 12, 21, 22. Passing "1"
            // steps forward one place. The joint starts with no flag, and the first step gives 01.
            // At 22 a further step leaves it at 22, so the seventh call repeats it.
            for (int i = 0; i < 7; i++)
            {
                HJGL_CH_HotProessTrustService.UpdateJOT_TrustFlag(joint.JOT_ID, "1");
                up.Add(Joint(joint.JOT_ID).JOT_TrustFlag);
            }
            Assert.Equal(new[] { "01", "02", "11", "12", "21", "22", "22" }, up);
            var down = new List<string>();
            // Passing "0" steps back along the same sequence, so 22 goes to 21, then 12, 11, 02,
            // 01 and 00. At 00 it stays at 00.
            for (int i = 0; i < 7; i++)
            {
                HJGL_CH_HotProessTrustService.UpdateJOT_TrustFlag(joint.JOT_ID, "0");
                down.Add(Joint(joint.JOT_ID).JOT_TrustFlag);
            }
            Assert.Equal(new[] { "21", "12", "11", "02", "01", "00", "00" }, down);
        }

        [Fact]
        public void NeedProessTypesLeaveOutDoneTypesOrComeFromTheTrustItem()
        {
            // With no trust, item or joint given, the types come from the first string. Codes 1, 2
            // and 4, minus the done code 2, leave values 1 and 4 in their original order, each
            // shown by its name.
            var items = HJGL_CH_HotProessTrustService.GetNeedProessTypes("1|2|4", new List<string> { "2" }, null, null, null);
            Assert.Equal(new[] { "预热", "消应力热处理" }, items.Select(x => x.Text));
            Assert.Equal(new[] { "1", "4" }, items.Select(x => x.Value));
            // No type string and no trust item give null, not an empty list, so callers must check
            // for null.
            Assert.Null(HJGL_CH_HotProessTrustService.GetNeedProessTypes(null, new List<string>(), "", null, null));

            var project = AddProject();
            var joint = AddJoint(project.ProjectId, "6");
            var trust = AddTrust(project.ProjectId, "HT-" + NewId());
            AddTrustItem(trust.HotProessTrustId, joint.JOT_ID, "3|5");
            string itemId = HJGL_CH_HotProessTrustService.GetCH_HotProessTrustItemByJOT_ID(joint.JOT_ID).Single().HotProessTrustItemId;
            // With a trust, joint and item id, the types come from that item's "3|5", and the "1"
            // string is not used. Code 3 is in the done list but is still returned, so in this
            // case the done list does not apply.
            var fromItem = HJGL_CH_HotProessTrustService.GetNeedProessTypes("1", new List<string> { "3" }, trust.HotProessTrustId, joint.JOT_ID, itemId);
            Assert.Equal(new[] { "后热", "稳定化处理" }, fromItem.Select(x => x.Text));
            // The weld variant returns the same item types, checked here by value.
            Assert.Equal(new[] { "3", "5" }, HJGL_CH_HotProessTrustService.GetWeldNeedProessTypes("1", new List<string>(), trust.HotProessTrustId, joint.JOT_ID, itemId).Select(x => x.Value));
            // An item id that matches nothing gives null.
            Assert.Null(HJGL_CH_HotProessTrustService.GetWeldNeedProessTypes("1", new List<string>(), trust.HotProessTrustId, joint.JOT_ID, NewId()));
            // Turning code 4 into its name and back gives "4", so the two lookups are inverses.
            Assert.Equal("4", HJGL_CH_HotProessTrustService.GetProessTypesId(HJGL_CH_HotProessTrustService.GetProessTypesName("4")));
        }

        [Fact]
        public void HeatTreatmentResultsNeedATrustItemAndTheirDeleteClearsTheJoint()
        {
            var project = AddProject();
            var joint = AddJoint(project.ProjectId, "8");
            var trust = AddTrust(project.ProjectId, "HT-" + NewId());
            var result = new HJGL_CH_HotProessResult { HotProessResultId = "mine", HotProessTrustId = trust.HotProessTrustId, JOT_ID = joint.JOT_ID, ProessTypes = "4", IsOK = true, ResultDate = DateTime.Today, Remark = "r" };
            // No trust item exists yet for this joint, so the add does nothing and the read below
            // finds no result.
            HJGL_CH_HotProessResultService.AddHotProessResult(result);
            Assert.Null(HJGL_CH_HotProessResultService.GetHotProessResultByHotTrustIDAndJotID(trust.HotProessTrustId, joint.JOT_ID));

            AddTrustItem(trust.HotProessTrustId, joint.JOT_ID, "4");
            // Once the trust item exists, the add stores a row under a new id rather than "mine".
            // It keeps IsOK, but ResultDate and Remark read back null, so only some fields are
            // stored.
            HJGL_CH_HotProessResultService.AddHotProessResult(result);
            Web.BeginRequest();
            var stored = HJGL_CH_HotProessResultService.GetHotProessResultByHotTrustIDAndJotID(trust.HotProessTrustId, joint.JOT_ID);
            Assert.NotEqual("mine", stored.HotProessResultId);
            Assert.True(stored.IsOK);
            Assert.Null(stored.ResultDate);
            Assert.Null(stored.Remark);

            // The update takes IsOK from the object it is given, turning the result into a
            // failure.
            HJGL_CH_HotProessResultService.UpdateHotProessResult(new HJGL_CH_HotProessResult { HotProessResultId = stored.HotProessResultId, HotProessTrustId = trust.HotProessTrustId, JOT_ID = joint.JOT_ID, IsOK = false, Remark = "again" });
            Web.BeginRequest();
            stored = HJGL_CH_HotProessResultService.GetHotProessResultByID(stored.HotProessResultId);
            Assert.False(stored.IsOK);

            HJGL_PW_JointInfoService.WriteBackHotProessResultOKAndDate(joint.JOT_ID, true);
            Assert.True(Joint(joint.JOT_ID).HotProessResultOK);
            // Deleting the trust's results removes the result row and clears HotProessResultOK and
            // HotResultDate on the joint.
            HJGL_CH_HotProessResultService.DeleteHotProessResultsyHotProessTrustId(trust.HotProessTrustId);
            var cleared = Joint(joint.JOT_ID);
            Assert.Null(cleared.HotProessResultOK);
            Assert.Null(cleared.HotResultDate);
            Assert.Null(HJGL_CH_HotProessResultService.GetHotProessResultByID(stored.HotProessResultId));

            // The same object can be added again after the delete, because the trust item still
            // exists. It is stored under a new id once more.
            HJGL_CH_HotProessResultService.AddHotProessResult(result);
            string again = HJGL_CH_HotProessResultService.GetHotProessResultByHotTrustIDAndJotID(trust.HotProessTrustId, joint.JOT_ID).HotProessResultId;
            HJGL_CH_HotProessResultService.DeleteHotProessResultByHotProessResultID(again);
            Web.BeginRequest();
            Assert.Null(HJGL_CH_HotProessResultService.GetHotProessResultByID(again));
        }

        [Fact]
        public void HardTestReportCodesCountPerDayAndContinuePerDrawing()
        {
            var project = AddProject();
            // a day no other test uses: the numbering is not kept apart by project
            var day = new DateTime(2200, 1, 1).AddDays(Math.Abs(Guid.NewGuid().GetHashCode()) % 200000);
            // A code is "C", the day as yyyyMMdd, a dash and a running number. Nothing exists yet
            // on this day, so the number is 1.
            string first = "C" + day.ToString("yyyyMMdd") + "-1";
            string isoA = NewId(), isoB = NewId(), isoC = NewId();
            Assert.Equal(first, HJGL_CH_HardTestReportService.GetHardTestReportCodeByISO_ID(isoA, day));

            Action<string, string, string> addReport = (iso, code, hotHardCode) => HJGL_CH_HardTestReportService.AddCH_HardTestReport(new HJGL_CH_HardTestReport { HardTestReportId = NewId(), ProjectId = project.ProjectId, ISO_ID = iso, HardTestReportCode = code, HotHardCode = hotHardCode, TestDate = day.AddHours(1) });
            addReport(isoA, first, "1");
            // A drawing that already has a report that day continues it: the next code is its code
            // plus "续表" and a count, and each further report for the drawing raises the count by
            // one.
            Assert.Equal(first + "续表1", HJGL_CH_HardTestReportService.GetHardTestReportCodeByISO_ID(isoA, day));
            // A different drawing takes the day's next running number, 2.
            Assert.Equal("C" + day.ToString("yyyyMMdd") + "-2", HJGL_CH_HardTestReportService.GetHardTestReportCodeByISO_ID(isoB, day));
            addReport(isoA, first + "续表1", "2");
            Assert.Equal(first + "续表2", HJGL_CH_HardTestReportService.GetHardTestReportCodeByISO_ID(isoA, day));
            // The day's highest number counts, not the latest test time.
            HJGL_CH_HardTestReportService.AddCH_HardTestReport(new HJGL_CH_HardTestReport { HardTestReportId = NewId(), ProjectId = project.ProjectId, ISO_ID = NewId(), HardTestReportCode = "C" + day.ToString("yyyyMMdd") + "-10", TestDate = day });
            // Number 9 is added after number 10 and has a later test time. The next number is
            // still 11, so running numbers are compared as numbers: as text, "-9" would sort after
            // "-10".
            addReport(NewId(), "C" + day.ToString("yyyyMMdd") + "-9", "1");
            Assert.Equal("C" + day.ToString("yyyyMMdd") + "-11", HJGL_CH_HardTestReportService.GetHardTestReportCodeByISO_ID(isoB, day));
            // The next day starts its numbering again at 1.
            Assert.Equal("C" + day.AddDays(1).ToString("yyyyMMdd") + "-1", HJGL_CH_HardTestReportService.GetHardTestReportCodeByISO_ID(isoC, day.AddDays(1)));
        }

        [Fact]
        public void HardTestReportsAndItemsAreKeptAndTheirDeletesClearTheJoint()
        {
            var project = AddProject();
            var joint = AddJoint(project.ProjectId, "9");
            var trust = AddTrust(project.ProjectId, "HT-" + NewId());
            string reportId = NewId();
            HJGL_CH_HardTestReportService.AddCH_HardTestReport(new HJGL_CH_HardTestReport { HardTestReportId = reportId, ProjectId = project.ProjectId, HardTestReportCode = "H-1", TestDate = DateTime.Today, TestCount = 2 });
            // After this update the code is still "H-1", ExecStandard is "GB" and TestCount, which
            // was not passed, is null. So the update overwrites some fields with the values given
            // and never touches the code.
            HJGL_CH_HardTestReportService.UpdateCH_HardTestReport(new HJGL_CH_HardTestReport { HardTestReportId = reportId, HardTestReportCode = "H-2", ExecStandard = "GB" });
            Web.BeginRequest();
            var report = HJGL_CH_HardTestReportService.GetCH_HardTestReportByID(reportId);
            Assert.Equal("H-1", report.HardTestReportCode);
            Assert.Equal("GB", report.ExecStandard);
            Assert.Null(report.TestCount);

            string itemId = NewId(), secondId = NewId();
            HJGL_CH_HardTestReportService.AddCH_HardTestReportItem(new HJGL_CH_HardTestReportItem { HardTestReportItemId = itemId, HardTestReportId = reportId, JOT_ID = joint.JOT_ID, HotProessTrustId = trust.HotProessTrustId, TestPart = "焊缝", NewFlag = "x" });
            HJGL_CH_HardTestReportService.AddCH_HardTestReportItem(new HJGL_CH_HardTestReportItem { HardTestReportItemId = secondId, HardTestReportId = reportId, JOT_ID = joint.JOT_ID });
            // The item update copies HardNessValue and NewFlag, but keeps the stored JOT_ID and
            // TestPart.
            HJGL_CH_HardTestReportService.UpdateCH_HardTestReportItem(new HJGL_CH_HardTestReportItem { HardTestReportItemId = itemId, HardTestReportId = reportId, JOT_ID = NewId(), HardNessValue = "180", NewFlag = "2" });
            Web.BeginRequest();
            var item = HJGL_CH_HardTestReportService.GetCH_HardTestReportItemByID(itemId);
            Assert.Equal("180", item.HardNessValue);
            Assert.Equal("2", item.NewFlag);
            Assert.Equal(joint.JOT_ID, item.JOT_ID);
            Assert.Equal("焊缝", item.TestPart);
            Assert.Equal(project.ProjectId, HJGL_CH_HardTestReportService.GetViewHardTestReportItemByID(itemId).ProjectId);
            Assert.Equal(2, HJGL_CH_HardTestReportService.GetView_CH_HardTestReportItemByCH_HardTestReportID(reportId).Count);
            Assert.Equal(reportId, HJGL_CH_HardTestReportService.GetView_CH_HardTestReportItemByJotID(joint.JOT_ID, project.ProjectId).HardTestReportId);
            Assert.Null(HJGL_CH_HardTestReportService.GetView_CH_HardTestReportItemByJotID(joint.JOT_ID, NewId()));
            Assert.Equal(itemId, HJGL_CH_HardTestReportService.GetHardTestReportItemByJotIDAndHotProessTrustId(joint.JOT_ID, trust.HotProessTrustId).HardTestReportItemId);
            Assert.Equal(2, HJGL_CH_HardTestReportService.GetCH_HardTestReportItemByJOT_ID(joint.JOT_ID).Count);
            // This lookup is passed the report id and returns both items of that report. The
            // lookup after it also takes the report id first.
            Assert.Equal(2, HJGL_CH_HardTestReportService.GetCH_HardTestReportItemByHotProessTrustID(reportId).Count);
            Assert.NotNull(HJGL_CH_HardTestReportService.GetCH_HardTestReportItemByJOT_IDAndJotId(reportId, joint.JOT_ID));

            HJGL_PW_JointInfoService.WriteBackHardTrustDate(joint.JOT_ID, DateTime.Today);
            // Deleting by trust and joint removes only the item that carries this trust, and
            // clears the joint's HardTrustDate. The second item has no trust and stays.
            HJGL_CH_HardTestReportService.DeleteCH_HardTestReportItemByHotProessTrustId(trust.HotProessTrustId, joint.JOT_ID);
            Assert.Null(Joint(joint.JOT_ID).HardTrustDate);
            Assert.Null(HJGL_CH_HardTestReportService.GetCH_HardTestReportItemByID(itemId));
            Assert.NotNull(HJGL_CH_HardTestReportService.GetCH_HardTestReportItemByID(secondId));

            HJGL_PW_JointInfoService.WriteBackHardTrustDate(joint.JOT_ID, DateTime.Today);
            // Deleting a single item by id leaves the joint's HardTrustDate unchanged.
            HJGL_CH_HardTestReportService.DeleteCH_HardTestReportItem(secondId);
            Assert.Equal(DateTime.Today, Joint(joint.JOT_ID).HardTrustDate);
            HJGL_CH_HardTestReportService.AddCH_HardTestReportItem(new HJGL_CH_HardTestReportItem { HardTestReportItemId = secondId, HardTestReportId = reportId, JOT_ID = joint.JOT_ID });
            // Deleting by report id removes all of the report's items and clears HardTrustDate on
            // their joint.
            HJGL_CH_HardTestReportService.DeleteCH_HardTestReportItemByCH_HardTestReportID(reportId);
            Assert.Null(Joint(joint.JOT_ID).HardTrustDate);
            Assert.Empty(HJGL_CH_HardTestReportService.GetCH_HardTestReportItemByHotProessTrustID(reportId));

            HJGL_CH_HardTestReportService.DeleteCH_HardTestReportByCH_HardTestReportID(reportId);
            Web.BeginRequest();
            Assert.Null(HJGL_CH_HardTestReportService.GetCH_HardTestReportByID(reportId));
        }

        [Fact]
        public void HardTestResultsAreKeptAndTheReportDeleteLeavesRowsWithData()
        {
            var project = AddProject();
            var tested = AddJoint(project.ProjectId, "10");
            var empty = AddJoint(project.ProjectId, "11");
            string reportId = NewId();
            // The add replaces the "mine" id with its own. The second result has no data at all.
            HJGL_CH_HardTestResultService.AddHardTestResult(new HJGL_CH_HardTestResult { HardTestResultId = "mine", HardTestReportId = reportId, JOT_ID = tested.JOT_ID, Remark = "first" });
            HJGL_CH_HardTestResultService.AddHardTestResult(new HJGL_CH_HardTestResult { HardTestReportId = reportId, JOT_ID = empty.JOT_ID });
            Web.BeginRequest();
            var result = HJGL_CH_HardTestResultService.GetHardTestResultByHardTestReportIdAndJotID(reportId, tested.JOT_ID);
            Assert.NotEqual("mine", result.HardTestResultId);

            // The update keeps the stored report id even though another is passed. It sets IsOK
            // and the date, and clears Remark, which it was not given.
            HJGL_CH_HardTestResultService.UpdateHardTestResult(new HJGL_CH_HardTestResult { HardTestResultId = result.HardTestResultId, HardTestReportId = NewId(), JOT_ID = tested.JOT_ID, IsOK = false, ResultDate = DateTime.Today });
            Web.BeginRequest();
            result = HJGL_CH_HardTestResultService.GetHardTestResultByID(result.HardTestResultId);
            Assert.Equal(reportId, result.HardTestReportId);
            Assert.False(result.IsOK);
            Assert.Null(result.Remark);

            HJGL_PW_JointInfoService.WriteBackHardTestResultOKAndDate(tested.JOT_ID, false);
            HJGL_PW_JointInfoService.WriteBackHardTestResultOKAndDate(empty.JOT_ID, true);
            Assert.NotNull(Joint(tested.JOT_ID).HardResultDate);
            // Deleting by report id clears HardTestResultOK and HardResultDate on both joints. The
            // row holding a result stays, while the row with no data is removed.
            HJGL_CH_HardTestResultService.DeleteHardTestResultsyHardTestReportId(reportId);
            Assert.Null(Joint(tested.JOT_ID).HardTestResultOK);
            Assert.Null(Joint(empty.JOT_ID).HardResultDate);
            Assert.NotNull(HJGL_CH_HardTestResultService.GetHardTestResultByID(result.HardTestResultId));
            Assert.Null(HJGL_CH_HardTestResultService.GetHardTestResultByHardTestReportIdAndJotID(reportId, empty.JOT_ID));

            // Deleting by id removes the row itself.
            HJGL_CH_HardTestResultService.DeleteHardTestResultByHardTestResultID(result.HardTestResultId);
            Web.BeginRequest();
            Assert.Null(HJGL_CH_HardTestResultService.GetHardTestResultByID(result.HardTestResultId));
        }

        [Fact]
        public void HeatTreatmentRecordsAreAddedCountedAndDeleted()
        {
            var project = AddProject();
            string unitId = NewId(), installationId = NewId(), no = "R-" + NewId();
            var hotProess = new HJGL_HotProess { HotProessId = NewId(), HotProessNo = no, ProjectId = project.ProjectId, UnitId = unitId, InstallationId = installationId, InspectionNum = 3 };
            HJGL_HotProessManageEditService.AddHotProess(hotProess);
            // The same rule as trust codes: a number counts as taken only when another record in
            // the same project uses it.
            Assert.False(HJGL_HotProessManageEditService.IsExistHotProessNO(no, hotProess.HotProessId, project.ProjectId));
            Assert.True(HJGL_HotProessManageEditService.IsExistHotProessNO(no, NewId(), project.ProjectId));
            Assert.False(HJGL_HotProessManageEditService.IsExistHotProessNO(no, NewId(), NewId()));
            // These return counts, not rows: one record for the unit and one for the installation.
            Assert.Equal(1, HJGL_HotProessManageEditService.GetHotProessByUnitId(unitId));
            Assert.Equal(1, HJGL_HotProessManageEditService.GetHotProessByInstallationId(installationId));

            hotProess.Remark = "changed";
            hotProess.HotProessTrustId = NewId();
            // The tracked object is passed back with its remark and trust id changed, and both are
            // then read back.
            HJGL_HotProessManageEditService.UpdateHotProess(hotProess);
            Web.BeginRequest();
            Assert.Equal("changed", HJGL_HotProessManageEditService.GetHotProessByID(hotProess.HotProessId).Remark);
            Assert.Equal(hotProess.HotProessId, HJGL_HotProessManageEditService.GetHotProessByHotProessTrustId(hotProess.HotProessTrustId).HotProessId);

            HJGL_HotProessManageEditService.DeleteHotProessByHotProessID(hotProess.HotProessId);
            Web.BeginRequest();
            Assert.Null(HJGL_HotProessManageEditService.GetHotProessByID(hotProess.HotProessId));
            // After the delete, the unit's count drops to 0.
            Assert.Equal(0, HJGL_HotProessManageEditService.GetHotProessByUnitId(unitId));
        }

        [Fact]
        public void HeatTreatmentItemsNeedATrustItemAndMarkTheJoint()
        {
            var project = AddProject();
            string jointNo = "J" + NewId();
            var joint = AddJoint(project.ProjectId, jointNo);
            var trust = AddTrust(project.ProjectId, "HT-" + NewId());
            string hotProessId = NewId();
            Func<string, HJGL_HotProessItem> item = id => new HJGL_HotProessItem { HotProessItemId = id, HotProessId = hotProessId, HotProessTrustId = trust.HotProessTrustId, JOT_ID = joint.JOT_ID, ProessTypes = "4", SortIndex = 3 };
            // There is no trust item yet for this joint and type, so the add is skipped and
            // nothing is listed.
            HJGL_HotProessManageEditService.AddHotProessItem(item(NewId()), "no", "");
            Assert.Empty(HJGL_HotProessManageEditService.GetViewHotProessItemListByID(hotProessId));
            // With no items stored, the next sort index is 1.
            Assert.Equal(1, HJGL_HotProessManageEditService.GetSortIndex(trust.HotProessTrustId, joint.JOT_ID, "4"));

            AddTrustItem(trust.HotProessTrustId, joint.JOT_ID, "4");
            string itemId = NewId();
            HJGL_HotProessManageEditService.AddHotProessItem(item(itemId), "no", "");
            var unnumbered = item(null);
            unnumbered.SortIndex = null;
            // An item with no id and no SortIndex is still added, as the count of two below shows.
            HJGL_HotProessManageEditService.AddHotProessItem(unnumbered, "no", "");
            // Adding items marks the joint's IS_Proess as "1".
            Assert.Equal("1", Joint(joint.JOT_ID).IS_Proess);
            Assert.Equal(2, HJGL_HotProessManageEditService.GetViewHotProessItemListByID(hotProessId).Count);
            Assert.Equal(hotProessId, HJGL_HotProessManageEditService.GetViewHotProessItemByJOT_ID(joint.JOT_ID).HotProessId);
            Assert.Equal("4", HJGL_HotProessManageEditService.GetHotProessItemByHotProessItemId(itemId).ProessTypes);
            // The next sort index is one more than the highest one stored for this trust, joint
            // and type: 3 + 1 = 4. Type "1" has no items, so it starts at 1.
            Assert.Equal(4, HJGL_HotProessManageEditService.GetSortIndex(trust.HotProessTrustId, joint.JOT_ID, "4"));
            Assert.Equal(1, HJGL_HotProessManageEditService.GetSortIndex(trust.HotProessTrustId, joint.JOT_ID, "1"));
            // This count takes the joint number, not the joint id, and counts the items for that
            // joint.
            Assert.Equal(2, HJGL_HotProessManageEditService.GetHotProessByJotId(jointNo));

            HJGL_HotProessManageEditService.DeleteHotProessItemByHotProessItemId(itemId);
            Web.BeginRequest();
            Assert.Null(HJGL_HotProessManageEditService.GetHotProessItemByHotProessItemId(itemId));
            // Deleting by trust removes the remaining item but leaves IS_Proess at "1".
            HJGL_HotProessManageEditService.DeleteHotProessItemByHotProessTrustId(trust.HotProessTrustId);
            Assert.Equal("1", Joint(joint.JOT_ID).IS_Proess);
            Assert.Empty(HJGL_HotProessManageEditService.GetViewHotProessItemListByID(hotProessId));

            HJGL_HotProessManageEditService.AddHotProessItem(item(NewId()), "no", "");
            // Deleting by record id removes the item and resets IS_Proess to "0", and no items are
            // left for the joint number.
            HJGL_HotProessManageEditService.DeleteHotProessItemByHotProessId(hotProessId);
            Assert.Equal("0", Joint(joint.JOT_ID).IS_Proess);
            Assert.Equal(0, HJGL_HotProessManageEditService.GetHotProessByJotId(jointNo));
        }

        [Fact]
        public void HeatTreatmentCardsAreListedUpdatedAndDeleted()
        {
            string id = NewId(), before = NewId();
            HJGL_HotProcessCardService.AddHotProcessCard(new HJGL_Base_HotProcessCard { HpcId = id, Shejiwj = "D-" + id, Guandaocz = "P91", Bwwendu = "760" });
            // This card's Shejiwj is a prefix of the first card's, and the list puts this card
            // first, as an ascending sort on Shejiwj would.
            HJGL_HotProcessCardService.AddHotProcessCard(new HJGL_Base_HotProcessCard { HpcId = before, Shejiwj = "D-" + id.Substring(0, 8) });
            Web.BeginRequest();
            Assert.Equal("P91", HJGL_HotProcessCardService.GetHotProcessCardById(id).Guandaocz);
            var ids = HJGL_HotProcessCardService.GetHotProcessCardList().Select(x => x.HpcId).Where(x => x == id || x == before);
            Assert.Equal(new[] { before, id }, ids);

            // The update writes every field from the object it is given, so Guandaocz, which is
            // not passed, reads back null.
            HJGL_HotProcessCardService.UpdateHotProcessCard(new HJGL_Base_HotProcessCard { HpcId = id, Shejiwj = "D-" + id, Bwshijian = "2h" });
            Web.BeginRequest();
            var card = HJGL_HotProcessCardService.GetHotProcessCardById(id);
            Assert.Equal("2h", card.Bwshijian);
            Assert.Null(card.Guandaocz);

            HJGL_HotProcessCardService.DeleteHotProcessCardById(id);
            // A second delete of the same id does not throw.
            HJGL_HotProcessCardService.DeleteHotProcessCardById(id);
            Web.BeginRequest();
            Assert.Null(HJGL_HotProcessCardService.GetHotProcessCardById(id));
        }

        [Fact]
        public void JointsSentFromOutsideAreAddedOrUpdatedWhileStillFree()
        {
            var project = AddProject();
            string isoNo = "ISO-" + NewId();
            // The drawing carries heat-treatment types, a rate and a level, and the import copies
            // these onto its joints.
            var iso = Insert(new HJGL_PW_IsoInfo { ISO_ID = NewId(), ProjectId = project.ProjectId, ISO_IsoNo = isoNo, IsHot = "1", IsHotType = "1|4", Joty_C_Rate = "R20", Joty_C_Level = "II" });
            var steel = Insert(new HJGL_BS_Steel { STE_ID = NewId(), STE_Code = "S" + NewId() });
            var jointType = Insert(new HJGL_BS_JointType { JOTY_ID = NewId(), JOTY_Name = "T" + NewId(), JOTY_Group = "2", ProjectSoft = "2" });
            var installation = Insert(new Project_Installation { InstallationId = NewId(), ProjectId = project.ProjectId, InstallationName = "I" + NewId() });
            // The diameter is random so that the SchTab row matched by it belongs to this test.
            // That row's inch size, 24, becomes JOT_Size.
            decimal dia = 500 + Math.Abs(Guid.NewGuid().GetHashCode()) % 100000 / 100m;
            Insert(new HJGL_BS_SchTab { BST_ID = NewId(), BST_Dia = dia, BST_Inch = 24 });
            // The drawing number is padded with spaces. Names for the first steel, the weld type
            // and the weld method are "none", which matches nothing.
            Func<string, decimal?, JointInfoItem> item = (no, d) => new JointInfoItem
            {
                ProjectCode = project.ProjectCode, ISO_IsoNo = " " + isoNo + " ", JOT_JointNo = no, InstallationName = installation.InstallationName,
                STE_Name1 = "none", STE_Name2 = steel.STE_Code, JOTY_Name = jointType.JOTY_Name, JST_Name = "none", WME_Name = "none",
                JOT_JointAttribute = "x", Dia = d, Sch = "10"
            };
            // The joint number " 1 " is stored trimmed as "1". Although STE_Name1 matches nothing,
            // both STE_ID and STE_ID2 end up as the steel named in STE_Name2, and WME_ID stays
            // null.
            APIJointInfoService.SaveJointInfo(item(" 1 ", dia));
            Web.BeginRequest();
            var joint = Funs.DB.HJGL_PW_JointInfo.Single(x => x.ISO_ID == iso.ISO_ID && x.JOT_JointNo == "1");
            Assert.Equal(steel.STE_ID, joint.STE_ID);
            Assert.Equal(steel.STE_ID, joint.STE_ID2);
            Assert.Equal(jointType.JOTY_ID, joint.JOTY_ID);
            Assert.Equal("R20", joint.NDTR_ID);
            Assert.Equal("II", joint.JOT_QualifiedLevel);
            Assert.Equal(installation.InstallationId, joint.InstallationId);
            Assert.Equal("1", joint.IS_Proess);
            Assert.Equal("1|4", joint.ProessTypes);
            // The attribute "x" is stored as "活动".
            Assert.Equal("活动", joint.JOT_JointAttribute);
            Assert.True(joint.IsSpecial);
            Assert.Equal(24m, joint.JOT_Size);
            // The description is "Φ", the diameter, "×" and the Sch value.
            Assert.Equal("Φ" + dia + "×10", joint.JOT_JointDesc);
            Assert.Null(joint.WME_ID);

            APIJointInfoService.SaveBatchJointInfo(new List<JointInfoItem> { item("1", 100), item("2", null) });
            // Saving joint "1" again updates the existing row instead of adding one: the diameter
            // becomes 100 and IsSpecial turns false.
            Assert.False(Joint(joint.JOT_ID).IsSpecial);
            Assert.Equal(100m, Joint(joint.JOT_ID).JOT_Dia);
            // A joint saved with no diameter gets no description.
            Assert.Null(Funs.DB.HJGL_PW_JointInfo.Single(x => x.ISO_ID == iso.ISO_ID && x.JOT_JointNo == "2").JOT_JointDesc);

            var trust = AddTrust(project.ProjectId, "HT-" + NewId());
            AddTrustItem(trust.HotProessTrustId, joint.JOT_ID, "1");
            // Once the joint has a trust item, the import no longer changes it, so the diameter of
            // 200 is ignored and stays 100.
            APIJointInfoService.SaveJointInfo(item("1", 200));
            Assert.Equal(100m, Joint(joint.JOT_ID).JOT_Dia);

            var other = item("3", 100);
            other.ProjectCode = NewId();
            // An unknown project code adds nothing, so the drawing still has only joints 1 and 2.
            APIJointInfoService.SaveJointInfo(other);
            Web.BeginRequest();
            Assert.Equal(2, Funs.DB.HJGL_PW_JointInfo.Count(x => x.ISO_ID == iso.ISO_ID));
        }

        [Fact]
        public void JointsInAClosedBatchAreNotChangedFromOutside()
        {
            var project = AddProject();
            var joint = AddJoint(project.ProjectId, "1");
            string isoNo = Funs.DB.HJGL_PW_IsoInfo.Single(x => x.ISO_ID == joint.ISO_ID).ISO_IsoNo;
            // A closed batch that holds the joint blocks changes from the import.
            var batch = Insert(new HJGL_BO_Batch { BatchId = NewId(), ProjectId = project.ProjectId, BatchIsClosed = true });
            Insert(new HJGL_BO_BatchDetail { BatchDetailId = NewId(), BatchId = batch.BatchId, JOT_ID = joint.JOT_ID });
            var item = new JointInfoItem { ProjectCode = project.ProjectCode, ISO_IsoNo = isoNo, JOT_JointNo = "1", InstallationName = "", STE_Name1 = "", JOTY_Name = "", JST_Name = "", WME_Name = "", Dia = 50 };
            APIJointInfoService.SaveJointInfo(item);
            // The diameter stays null while the batch is closed.
            Assert.Null(Joint(joint.JOT_ID).JOT_Dia);
            batch = Funs.DB.HJGL_BO_Batch.Single(x => x.BatchId == batch.BatchId);
            batch.BatchIsClosed = false;
            // Once the batch is reopened, the same item updates the diameter.
            Funs.DB.SubmitChanges();
            APIJointInfoService.SaveJointInfo(item);
            Assert.Equal(50m, Joint(joint.JOT_ID).JOT_Dia);
        }
    }
}
