/*
 * Integration tests that fix how the weld daily report, pre-weld report, test package and drawing
 * services behave, through what they store and return. Each test makes its own rows under fresh
 * ids from NewId, writes them with service add methods or Insert, then calls the service under
 * test and asserts on the result. Most tests call Web.BeginRequest between the writes and the
 * reads that check them. The AddReport and AddJoint helpers give reports and joints fresh ids
 * before storing them, and several tests use them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;
using Xunit;

namespace BLL.Tests
{
    public class WeldReportTests : WebTest
    {
        /// <summary>
        /// Stores a report with only project, weld date and a daily report number made unique by a
        /// fresh id, and returns the same object so callers can read DReportID.
        /// </summary>
        private static HJGL_BO_WeldReportMain AddReport(string projectId, DateTime day)
        {
            var report = new HJGL_BO_WeldReportMain { DReportID = NewId(), ProjectId = projectId, JOT_WeldDate = day, JOT_DailyReportNo = "DR-" + NewId() };
            HJGL_WeldReportService.AddWeldReport(report);
            return report;
        }

        private static HJGL_PW_JointInfo AddJoint(HJGL_PW_JointInfo joint)
        {
            // Any JOT_ID the caller set is replaced, so callers must read the id back from the
            // returned object.
            joint.JOT_ID = NewId();
            HJGL_PW_JointInfoService.AddJointInfo(joint);
            return joint;
        }

        [Fact]
        public void ReportsAreAddedCheckedUpdatedAndDeleted()
        {
            // Both reports below share the team, but only the first has the installation, so the
            // unit count starts at 2 and the installation count at 1.
            string projectId = NewId(), team = NewId(), installation = NewId();
            var report = new HJGL_BO_WeldReportMain
            {
                DReportID = NewId(), ProjectId = projectId, InstallationId = installation, BSU_ID = team, JOT_WeldDate = new DateTime(2026, 8, 3),
                JOT_DailyReportNo = "DR-" + NewId(), CHT_Tabler = "u1", CHT_TableDate = new DateTime(2026, 8, 4), JOT_Remark = "r",
            };
            HJGL_WeldReportService.AddWeldReport(report);
            HJGL_WeldReportService.AddWeldReport(new HJGL_BO_WeldReportMain { DReportID = NewId(), ProjectId = projectId, BSU_ID = team, JOT_WeldDate = DateTime.Today });
            Web.BeginRequest();
            var stored = HJGL_WeldReportService.GetWeldReportByDReportID(report.DReportID);
            Assert.Equal(new DateTime(2026, 8, 3), stored.JOT_WeldDate);
            // The duplicate check skips the row whose id is passed: same number with its own id
            // gives false, with another id in the same project gives true, and in another project
            // gives false.
            Assert.False(HJGL_WeldReportService.IsExistDailyReportNO(report.JOT_DailyReportNo, report.DReportID, projectId));
            Assert.True(HJGL_WeldReportService.IsExistDailyReportNO(report.JOT_DailyReportNo, NewId(), projectId));
            Assert.False(HJGL_WeldReportService.IsExistDailyReportNO(report.JOT_DailyReportNo, NewId(), NewId()));
            // GetWeldReportByUnitId returns a count, not a report: both reports carry team, giving
            // 2.
            Assert.Equal(2, HJGL_WeldReportService.GetWeldReportByUnitId(team));
            Assert.Equal(1, HJGL_WeldReportService.GetWeldReportByInstallationId(installation));

            // The update object has new project, installation, unit, date and number but no
            // tabler; the assertions below show which of these the update copies onto the stored
            // row.
            HJGL_WeldReportService.UpdateWeldReport(new HJGL_BO_WeldReportMain
            {
                DReportID = report.DReportID, ProjectId = NewId(), InstallationId = NewId(), BSU_ID = NewId(), JOT_WeldDate = new DateTime(2026, 8, 5), JOT_DailyReportNo = "DR2",
            });
            Web.BeginRequest();
            stored = HJGL_WeldReportService.GetWeldReportByDReportID(report.DReportID);
            // Project and installation keep their first values, while date is replaced and tabler
            // becomes null because the update object had none.
            Assert.Equal(projectId, stored.ProjectId);
            Assert.Equal(installation, stored.InstallationId);
            Assert.Equal(new DateTime(2026, 8, 5), stored.JOT_WeldDate);
            Assert.Null(stored.CHT_Tabler);
            // The count drops from 2 to 1 because the update replaced the first report's BSU_ID.
            Assert.Equal(1, HJGL_WeldReportService.GetWeldReportByUnitId(team));
            // Updating an id with no stored report throws InvalidOperationException, while
            // deleting a missing report below does not.
            Assert.Throws<InvalidOperationException>(() => HJGL_WeldReportService.UpdateWeldReport(new HJGL_BO_WeldReportMain { DReportID = NewId() }));

            HJGL_WeldReportService.DeleteWeldReportByDReportID(report.DReportID);
            // The second delete finds no row and must return quietly; the test fails if it throws.
            HJGL_WeldReportService.DeleteWeldReportByDReportID(report.DReportID);
            Web.BeginRequest();
            Assert.Null(HJGL_WeldReportService.GetWeldReportByDReportID(report.DReportID));
            Assert.Equal(0, HJGL_WeldReportService.GetWeldReportByInstallationId(installation));
        }

        [Fact]
        public void ReportOfAWelderOnADayIsFound()
        {
            string projectId = NewId(), welder = NewId();
            var day = new DateTime(2026, 8, 10);
            var report = AddReport(projectId, day);
            // The welder is cell welder on the first day's joint and only floor welder on the next
            // day's joint.
            AddJoint(new HJGL_PW_JointInfo { ProjectId = projectId, JOT_JointNo = "1", DReportID = report.DReportID, JOT_CellWelder = welder });
            AddJoint(new HJGL_PW_JointInfo { ProjectId = projectId, JOT_JointNo = "2", JOT_CellWelder = NewId(), JOT_FloorWelder = welder, DReportID = AddReport(projectId, day.AddDays(1)).DReportID });
            Assert.Equal(report.DReportID, HJGL_WeldReportService.GetDailyReportByWelder(welder, day));
            // The next day gives "" although the welder worked there as floor welder, so only the
            // cell welder column is matched; no match yields "" rather than null.
            Assert.Equal("", HJGL_WeldReportService.GetDailyReportByWelder(welder, day.AddDays(1)));
            Assert.Equal("", HJGL_WeldReportService.GetDailyReportByWelder(NewId(), day));
        }

        [Fact]
        public void ReportItemsCarryTheCodesOfWeldersMethodsAndConsumables()
        {
            string projectId = NewId();
            var iso = new HJGL_PW_IsoInfo { ISO_ID = NewId(), ProjectId = projectId, ISO_IsoNo = "ISO-" + NewId() };
            HJGL_PW_IsoInfoService.AddIsoInfo(iso);
            var cell = Insert(new HJGL_BS_Welder { WED_ID = NewId(), WED_Code = "W-" + NewId() });
            var floor = Insert(new HJGL_BS_Welder { WED_ID = NewId(), WED_Code = "W-" + NewId() });
            var method = Insert(new HJGL_BS_WeldMethod { WME_ID = NewId(), WME_Name = "GTAW" });
            var rod = Insert(new HJGL_BS_WeldMaterial { WMT_ID = NewId(), WMT_MatCode = "E4315" });
            var wire = Insert(new HJGL_BS_WeldMaterial { WMT_ID = NewId(), WMT_MatCode = "ER50-6" });
            // The joint type's group "2" feeds the position computed for newly added items further
            // down.
            var fillet = Insert(new HJGL_BS_JointType { JOTY_ID = NewId(), JOTY_Group = "2" });
            var report = AddReport(projectId, new DateTime(2026, 8, 12));
            var joint = AddJoint(new HJGL_PW_JointInfo
            {
                ProjectId = projectId, ISO_ID = iso.ISO_ID, JOT_JointNo = "J1", DReportID = report.DReportID, JOT_CellWelder = cell.WED_ID, JOT_FloorWelder = floor.WED_ID,
                WLO_Code = "F", JOT_JointAttribute = "固定", JOT_Location = "2G", JOT_Size = 88.9m, JOT_DoneDin = 3.5m, JOT_Dia = 5.49m, JOT_Sch = "S40",
                WME_ID = method.WME_ID, JOT_WeldMat = rod.WMT_ID, JOT_WeldSilk = wire.WMT_ID, JOTY_ID = fillet.JOTY_ID,
            });
            // This joint is on no report, points at a drawing id with no row and a rod id with no
            // material, so it is absent from the report items and has no material code when added.
            var bare = AddJoint(new HJGL_PW_JointInfo { ProjectId = projectId, ISO_ID = NewId(), JOT_JointNo = "J2", WLO_Code = "S", JOT_JointAttribute = "转动", JOT_Size = 60.3m, JOT_WeldMat = NewId() });

            // Single holds because only the first joint carries this DReportID.
            var item = HJGL_WeldReportService.GetWeldReportItem(report.DReportID).Single();
            Assert.Equal(joint.JOT_ID, item.JOT_ID);
            Assert.Equal(iso.ISO_IsoNo, item.ISO_IsoNo);
            // Ids on the joint are turned into codes and names: welder id to WED_Code, WLO_Code
            // "F" to "现场安装", method id to WME_Name, rod and wire ids to WMT_MatCode.
            Assert.Equal(cell.WED_Code, item.JOT_CellWelderCode);
            Assert.Equal("现场安装", item.WLO_CodeName);
            Assert.Equal("2G", item.JOT_Location);
            Assert.Equal(3.5m, item.JOT_DoneDin);
            Assert.Equal("GTAW", item.WME_Name);
            Assert.Equal("E4315", item.WeldMatCode);
            Assert.Equal("ER50-6", item.WeldSilkCode);
            // An unknown report gives an empty list, not null.
            Assert.Empty(HJGL_WeldReportService.GetWeldReportItem(NewId()));

            // Items for a new report come from "joint|cell welder|floor welder" entries; the position
            // follows the attribute and the joint type's group.
            var added = HJGL_WeldReportService.GetWeldReportAddItem(joint.JOT_ID + "|" + floor.WED_ID + "|" + NewId() + "#" + NewId() + "|x|y#" + bare.JOT_ID + "|" + cell.WED_ID + "|" + cell.WED_ID);
            Assert.Equal(new[] { joint.JOT_ID, bare.JOT_ID }, added.Select(x => x.JOT_ID));
            Assert.Equal(floor.WED_Code, added[0].JOT_CellWelderCode);
            // Cell welder id and code come from the entry's second field, not from the joint's
            // stored cell welder; the unknown third field leaves the floor welder id null.
            Assert.Equal(floor.WED_ID, added[0].JOT_CellWelderID);
            Assert.Null(added[0].JOT_FloorWelderID);
            // The stored location "2G" is not used: attribute 固定 with joint type group "2" gives
            // "5F", while bare's 转动 with no joint type gives "1G".
            Assert.Equal("5F", added[0].JOT_Location);
            // For a new item JOT_DoneDin takes the joint's JOT_Size, 88.9, not its stored 3.5.
            Assert.Equal(88.9m, added[0].JOT_DoneDin);
            Assert.Equal("预制", added[1].WLO_CodeName);
            Assert.Equal("1G", added[1].JOT_Location);
            Assert.Null(added[1].WeldMatCode);
            Assert.Empty(HJGL_WeldReportService.GetWeldReportAddItem(""));
        }

        [Fact]
        public void JointsToReportAreCompleteUnreportedAndNotPreWelded()
        {
            string projectId = NewId();
            var iso = new HJGL_PW_IsoInfo { ISO_ID = NewId(), ProjectId = projectId, ISO_IsoNo = "ISO-" + NewId(), ISC_ID = "c", SER_ID = "s", STE_ID = "t", ISO_Executive = "e" };
            HJGL_PW_IsoInfoService.AddIsoInfo(iso);
            var installation = Insert(new Project_Installation { InstallationId = NewId(), ProjectId = projectId, InstallationName = "Unit 1" });
            var steel = Insert(new HJGL_BS_Steel { STE_ID = NewId(), STE_Code = "20#" });
            var rod = Insert(new HJGL_BS_WeldMaterial { WMT_ID = NewId(), WMT_MatCode = "J427" });
            var report = AddReport(projectId, DateTime.Today);
            // Builds butt-weld joints on one drawing with the same installation, steel and rod,
            // varying only joint number, report id and NDT rate id.
            Func<string, string, string, HJGL_PW_JointInfo> add = (no, dreport, ndtr) => AddJoint(new HJGL_PW_JointInfo
            {
                ProjectId = projectId, ISO_ID = iso.ISO_ID, JOT_JointNo = no, DReportID = dreport, InstallationId = installation.InstallationId, JOTY_ID = "BW",
                NDTR_ID = ndtr, IsSpecial = false, STE_ID = steel.STE_ID, JOT_WeldMat = rod.WMT_ID,
            });
            var free = add("1", null, "r");
            var onThis = add("2", report.DReportID, "r");
            add("3", NewId(), "r");
            // Joint 4 has no NDTR_ID and joint 3 sits on another report; both must be left out.
            add("4", null, null);
            var preWelded = add("5", null, "r");
            Insert(new HJGL_BO_PreWeldReportMain { PreWeldReportId = NewId(), ProjectId = projectId, JOT_ID = preWelded.JOT_ID });

            // Expected result is joint 1 (on no report) and joint 2 (on this report); joint 5 is
            // left out because a pre-weld report names it.
            var items = HJGL_WeldReportService.GetWeldReportItemFind(projectId, report.DReportID, iso.ISO_ID);
            // Result order is not asserted, so both sides are sorted before comparing.
            Assert.Equal(new[] { free.JOT_ID, onThis.JOT_ID }.OrderBy(x => x), items.Select(x => x.JOT_ID).OrderBy(x => x));
            var item = items.Single(x => x.JOT_ID == free.JOT_ID);
            Assert.Equal("Unit 1", item.InstallationName);
            Assert.Equal("20#", item.STE_Code);
            // JOT_WeldMat in the item holds the rod's material code, not its id.
            Assert.Equal("J427", item.JOT_WeldMat);
            // For a report none of the joints are on, only the free joint 1 remains.
            Assert.Single(HJGL_WeldReportService.GetWeldReportItemFind(projectId, NewId(), iso.ISO_ID));

            // The update object carries only class and service; the same query then returns
            // nothing, so the listing depends on drawing fields this object leaves without values.
            HJGL_PW_IsoInfoService.UpdateExportIso(new HJGL_PW_IsoInfo { ISO_ID = iso.ISO_ID, ISC_ID = "c", SER_ID = "s" });
            Web.BeginRequest();
            Assert.Empty(HJGL_WeldReportService.GetWeldReportItemFind(projectId, report.DReportID, iso.ISO_ID));
        }

        [Fact]
        public void PreWeldReportsAreListedUntilAudited()
        {
            string projectId = NewId(), isoId = NewId();
            // Makes a joint on the drawing and a pre-weld report for it with the given cell welder
            // id, returning the report id.
            Func<string, string, string> add = (no, welder) =>
            {
                var joint = AddJoint(new HJGL_PW_JointInfo { ProjectId = projectId, ISO_ID = isoId, JOT_JointNo = no });
                return Insert(new HJGL_BO_PreWeldReportMain { PreWeldReportId = NewId(), ProjectId = projectId, JOT_ID = joint.JOT_ID, JOT_CellWelderID = welder }).PreWeldReportId;
            };
            // Reports are created in the order b2, a3, b1, audited, so the listing order below is
            // not insertion order.
            string b2 = add("2", "B"), a3 = add("3", "A"), b1 = add("1", "B"), audited = add("4", "A");
            // This report names a joint id with no row, so it never appears in the drawing's list.
            Insert(new HJGL_BO_PreWeldReportMain { PreWeldReportId = NewId(), ProjectId = projectId, JOT_ID = NewId() });
            // The update sets audit man and date; the assertions show it leaves ProjectId as it
            // was, so "x" is not stored.
            HJGL_BO_PreWeldReportMainService.UpdatePreWeldReport(new HJGL_BO_PreWeldReportMain { PreWeldReportId = audited, AuditMan = "boss", AuditDate = new DateTime(2026, 9, 1), ProjectId = "x" });
            // Updating an unknown pre-weld report id is expected to return without throwing.
            HJGL_BO_PreWeldReportMainService.UpdatePreWeldReport(new HJGL_BO_PreWeldReportMain { PreWeldReportId = NewId(), AuditMan = "none" });
            Web.BeginRequest();

            // Unaudited reports sort by cell welder and then joint number: A/3, B/1, B/2; the
            // audited one is left out.
            Assert.Equal(new[] { a3, b1, b2 }, HJGL_BO_PreWeldReportMainService.GetPreWeldReportMainByIsoId(projectId, isoId).Select(x => x.PreWeldReportId));
            Assert.Empty(HJGL_BO_PreWeldReportMainService.GetPreWeldReportMainByIsoId(NewId(), isoId));
            var stored = HJGL_BO_PreWeldReportMainService.GetPreWeldReportMainById(audited);
            Assert.Equal("boss", stored.AuditMan);
            Assert.Equal(new DateTime(2026, 9, 1), stored.AuditDate);
            Assert.Equal(projectId, stored.ProjectId);

            // Updating with no audit fields clears them, so the audited report is listed again and
            // the count reaches 4.
            HJGL_BO_PreWeldReportMainService.UpdatePreWeldReport(new HJGL_BO_PreWeldReportMain { PreWeldReportId = audited });
            Web.BeginRequest();
            Assert.Equal(4, HJGL_BO_PreWeldReportMainService.GetPreWeldReportMainByIsoId(projectId, isoId).Count);
        }

        [Fact]
        public void APackageListsJointsLackingHeatOrHardnessResultsAndEachDrawingsShareSentForInspection()
        {
            string projectId = NewId(), no = "TP-" + NewId();
            var package = new HJGL_TP_TestPackage { PTP_ID = NewId(), ProjectId = projectId, PTP_TestPackageNo = no };
            HJGL_TestPackageManageEditService.AddTP_TestPackage(package);
            // Drawing B is inserted before A, so the per-drawing output order below cannot come
            // from insertion.
            var b = Insert(new HJGL_PW_IsoInfo { ISO_ID = NewId(), ProjectId = projectId, ISO_IsoNo = "B", PressureTestPackageNo = no });
            var a = Insert(new HJGL_PW_IsoInfo { ISO_ID = NewId(), ProjectId = projectId, ISO_IsoNo = "A", PressureTestPackageNo = no });
            var c = Insert(new HJGL_PW_IsoInfo { ISO_ID = NewId(), ProjectId = NewId(), ISO_IsoNo = "C", PressureTestPackageNo = no });
            DateTime day = new DateTime(2026, 6, 1);
            // A: 4 lacks heat treatment, 2 lacks hardness, 3 has both, 1 needs neither; 3 of 4 sent for inspection.
            // B: 5 failed heat treatment, none sent. C is another project's drawing under the same number.
            Insert(new HJGL_PW_JointInfo { JOT_ID = NewId(), ProjectId = projectId, ISO_ID = a.ISO_ID, PressureTestPackageNo = no, JOT_JointNo = "4", IS_Proess = "1", RT_TrustDate = day });
            Insert(new HJGL_PW_JointInfo { JOT_ID = NewId(), ProjectId = projectId, ISO_ID = a.ISO_ID, PressureTestPackageNo = no, JOT_JointNo = "2", IS_Proess = "1", HotProessResultOK = true, HardTrustDate = day, HardTestResultOK = false, PT_TrustDate = day });
            Insert(new HJGL_PW_JointInfo { JOT_ID = NewId(), ProjectId = projectId, ISO_ID = a.ISO_ID, PressureTestPackageNo = no, JOT_JointNo = "3", IS_Proess = "1", HotProessResultOK = true, HardTrustDate = day, HardTestResultOK = true });
            Insert(new HJGL_PW_JointInfo { JOT_ID = NewId(), ProjectId = projectId, ISO_ID = a.ISO_ID, PressureTestPackageNo = no, JOT_JointNo = "1", IS_Proess = "0", PAUT_TrustDate = day });
            Insert(new HJGL_PW_JointInfo { JOT_ID = NewId(), ProjectId = projectId, ISO_ID = b.ISO_ID, PressureTestPackageNo = no, JOT_JointNo = "5", IS_Proess = "1", HotProessResultOK = false });
            // Joint 6 has no IS_Proess value, so it is not checked for results but still counts in
            // B's share.
            Insert(new HJGL_PW_JointInfo { JOT_ID = NewId(), ProjectId = projectId, ISO_ID = b.ISO_ID, PressureTestPackageNo = no, JOT_JointNo = "6" });
            // This joint has IS_Proess "1" and no results but belongs to another project, so
            // neither method counts it.
            Insert(new HJGL_PW_JointInfo { JOT_ID = NewId(), ProjectId = c.ProjectId, ISO_ID = c.ISO_ID, PressureTestPackageNo = no, JOT_JointNo = "9", IS_Proess = "1" });
            Web.BeginRequest();

            // Of the joints with IS_Proess "1" in the package's project, 4 lacks a heat result, 2
            // failed hardness, 5 failed heat and 3 passed both, giving "2,4,5" in ascending order
            // although 4 was inserted first.
            Assert.Equal("2,4,5", HJGL_TestPackageManageEditService.IsExistNoHotHardItem(package.PTP_ID));
            // A has 4 joints, of which 4 (RT), 2 (PT) and 1 (PAUT) have a trust date, while 3 has
            // only a hardness trust date, which does not count: 3/4 = 75%. B has 0 of 2, giving
            // 0%; C is another project's and is left out.
            Assert.Equal("A:75%,B:0%", HJGL_TestPackageManageEditService.InspectionIsoRate(package.PTP_ID));
            // An unknown package gives "" from both methods rather than null or an error.
            Assert.Equal("", HJGL_TestPackageManageEditService.IsExistNoHotHardItem(NewId()));
            Assert.Equal("", HJGL_TestPackageManageEditService.InspectionIsoRate(NewId()));
        }

        [Fact]
        public void TestPackagesAreAddedCheckedUpdatedAndDeleted()
        {
            string projectId = NewId(), no = "TP-" + NewId();
            var package = new HJGL_TP_TestPackage { PTP_ID = NewId(), ProjectId = projectId, PTP_TestPackageNo = no, PTP_TestPackageName = "loop 1", PTP_TestService = "water", MarkClearly = "yes" };
            HJGL_TestPackageManageEditService.AddTP_TestPackage(package);
            Web.BeginRequest();
            Assert.Equal("loop 1", HJGL_TestPackageManageEditService.GetTP_TestPackageByID(package.PTP_ID).PTP_TestPackageName);
            Assert.Equal(package.PTP_ID, HJGL_TestPackageManageEditService.GetTestPackageByTestPackageNo(no).PTP_ID);
            // The number check follows the daily report rule: it skips the package's own id and is
            // scoped to the project.
            Assert.False(HJGL_TestPackageManageEditService.IsExistTestPackageCode(no, package.PTP_ID, projectId));
            Assert.True(HJGL_TestPackageManageEditService.IsExistTestPackageCode(no, NewId(), projectId));
            Assert.False(HJGL_TestPackageManageEditService.IsExistTestPackageCode(no, NewId(), NewId()));
            // A package with no drawings gives "" for the inspection rate.
            Assert.Equal("", HJGL_TestPackageManageEditService.InspectionIsoRate(package.PTP_ID));

            // Only id, project and a new number are sent; the name reads back null afterwards, so
            // fields missing from the update object are cleared.
            HJGL_TestPackageManageEditService.UpdateTP_TestPackage(new HJGL_TP_TestPackage { PTP_ID = package.PTP_ID, ProjectId = projectId, PTP_TestPackageNo = no + "b" });
            Web.BeginRequest();
            var stored = HJGL_TestPackageManageEditService.GetTP_TestPackageByID(package.PTP_ID);
            Assert.Equal(no + "b", stored.PTP_TestPackageNo);
            Assert.Null(stored.PTP_TestPackageName);
            Assert.Throws<InvalidOperationException>(() => HJGL_TestPackageManageEditService.UpdateTP_TestPackage(new HJGL_TP_TestPackage { PTP_ID = NewId() }));

            HJGL_TestPackageManageEditService.DeleteTP_TestPackageByTP_TestPackageID(package.PTP_ID);
            Web.BeginRequest();
            Assert.Null(HJGL_TestPackageManageEditService.GetTP_TestPackageByID(package.PTP_ID));
            // Unlike weld report deletion, deleting a missing package throws
            // InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => HJGL_TestPackageManageEditService.DeleteTP_TestPackageByTP_TestPackageID(package.PTP_ID));
        }

        [Fact]
        public void DrawingsSentFromOutsideAreNamedInsertedAndUpdated()
        {
            string code = "P-" + NewId();
            var project = Insert(new Base_Project { ProjectId = NewId(), ProjectCode = code, ProjectName = "sent" });
            string tag = NewId();
            var isoClass = Insert(new HJGL_BS_IsoClass { ISC_ID = NewId(), ISC_IsoName = "class " + tag });
            var exec = Insert(new HJGL_BS_ExecStandard { ExecStandardId = NewId(), ExecStandardName = "GB " + tag });
            var steel = Insert(new HJGL_BS_Steel { STE_ID = NewId(), STE_Code = "S-" + tag });
            var service = Insert(new HJGL_BS_Service { SER_ID = NewId(), SER_Name = "steam " + tag });
            var standard = Insert(new HJGL_BS_MaterialStandard { MaterialStandardId = NewId(), MaterialStandardCode = "MS-" + tag });
            var rate = Insert(new HJGL_BS_NDTRate { NDTR_ID = NewId(), NDTR_Code = "20%", NDTR_Name = "twenty" });
            // The control rule is keyed by drawing class and executive standard and supplies the
            // rate and level values copied onto the drawing.
            Insert(new HJGL_BS_WeldControl { WeldControlId = NewId(), ISC_ID = isoClass.ISC_ID, ExecStandardId = exec.ExecStandardId, Joty_Rate = rate.NDTR_ID, Joty_Level = "II", Joty_C_Rate = "c", Joty_D_Level = "" });
            // Project code and drawing number are padded with spaces and the pipe line class has a
            // trailing space, to check they are trimmed before matching and storing.
            var item = new IsoInfoItem
            {
                ProjectCode = " " + code + " ", UnitId = "u", ISO_IsoNo = " L-1 ", IDName = isoClass.ISC_IsoName, ISO_Executive = exec.ExecStandardName, STECode = steel.STE_Code,
                SERName = service.SER_Name, PipeLineClass = "GC2 ", MaterialStandardCode = standard.MaterialStandardCode, ISO_DesignPress = "1.0", Dia = 159m, Sch = "S40", HotType = "2",
            };
            APIIsoInfoServicecs.SaveIsoInfo(item);
            var stored = HJGL_PW_IsoInfoService.GetIsoInfoByIsoNo("L-1", project.ProjectId);
            // Names and codes are resolved to ids: class name, executive standard name, steel
            // code, service name and material standard code, with "GC2 " stored as "GC2".
            Assert.Equal(new[] { isoClass.ISC_ID, exec.ExecStandardId, steel.STE_ID, service.SER_ID, standard.MaterialStandardId, "GC2" },
                new[] { stored.ISC_ID, stored.ISO_Executive, stored.STE_ID, stored.SER_ID, stored.MaterialStandardId, stored.PipeLineClass });
            // From the rule: TestCategoryNum takes the rate's code "20%", Joty_B_Rate the rate id,
            // Joty_B_Level "II", Joty_C_Rate "c"; C level has no value and the rule's empty D
            // level is stored as null.
            Assert.Equal(new[] { "20%", rate.NDTR_ID, "II", "c", null, null }, new[] { stored.TestCategoryNum, stored.Joty_B_Rate, stored.Joty_B_Level, stored.Joty_C_Rate, stored.Joty_C_Level, stored.Joty_D_Level });
            // HotType "2" sets IsHot to "1" and is kept as IsHotType.
            Assert.Equal("1", stored.IsHot);
            Assert.Equal("2", stored.IsHotType);

            // The same number again updates the drawing; unknown names and classes become null, no rule gives "/".
            var second = new IsoInfoItem
            {
                ProjectCode = code, ISO_IsoNo = "L-1", IDName = "none", ISO_Executive = "none", STECode = "none", SERName = "none", PipeLineClass = "XX", MaterialStandardCode = "none",
            };
            // Empty names and a "/" class check that empty input gives null ids while "/" is kept
            // as the pipe line class.
            var third = new IsoInfoItem { ProjectCode = code, ISO_IsoNo = "L-2", IDName = "", ISO_Executive = "", STECode = "", SERName = "", PipeLineClass = "/", MaterialStandardCode = "" };
            APIIsoInfoServicecs.SaveBatchIsoInfo(new List<IsoInfoItem> { second, third });
            // A project code with no project must not throw.
            APIIsoInfoServicecs.SaveIsoInfo(new IsoInfoItem { ProjectCode = NewId(), ISO_IsoNo = "L-1" });
            Web.BeginRequest();
            var updated = HJGL_PW_IsoInfoService.GetIsoInfoByIsoNo("L-1", project.ProjectId);
            // Saving the same number again keeps the drawing's ISO_ID instead of adding a row.
            Assert.Equal(stored.ISO_ID, updated.ISO_ID);
            // With no HotType in the second item, IsHot becomes "0" and IsHotType null; no
            // matching rule clears Joty_B_Rate and sets TestCategoryNum to "/".
            Assert.Equal(new string[] { null, null, null, null, null, null, "/", "0", null }, new[] { updated.ISC_ID, updated.ISO_Executive, updated.STE_ID, updated.SER_ID, updated.PipeLineClass, updated.Joty_B_Rate, updated.TestCategoryNum, updated.IsHot, updated.IsHotType });
            Assert.Equal("/", HJGL_PW_IsoInfoService.GetIsoInfoByIsoNo("L-2", project.ProjectId).PipeLineClass);
        }

        [Fact]
        public void WeldingHandoverRowsOfADrawing()
        {
            string code = "P-" + NewId();
            var project = Insert(new Base_Project { ProjectId = NewId(), ProjectCode = code });
            var iso = new HJGL_PW_IsoInfo { ISO_ID = NewId(), ProjectId = project.ProjectId, ISO_IsoNo = "ISO-" + NewId() };
            HJGL_PW_IsoInfoService.AddIsoInfo(iso);
            var welder = Insert(new HJGL_BS_Welder { WED_ID = NewId(), WED_Code = "W-" + NewId() });
            var report = AddReport(project.ProjectId, new DateTime(2026, 10, 1));
            var rt = Insert(new HJGL_BS_NDTType { NDT_ID = NewId(), SysType = "射线检测", NDT_Code = "RT" });
            // Joint 2 is added first, has IS_Proess "1" and no report, so its row has no welding
            // date.
            var j2 = AddJoint(new HJGL_PW_JointInfo { ProjectId = project.ProjectId, ISO_ID = iso.ISO_ID, JOT_JointNo = "2", JOT_Dia = 4.5m, IS_Proess = "1" });
            var j1 = AddJoint(new HJGL_PW_JointInfo { ProjectId = project.ProjectId, ISO_ID = iso.ISO_ID, JOT_JointNo = "1", DReportID = report.DReportID, JOT_CellWelder = welder.WED_ID });
            // Writes check state "2" with the RT type onto joint 1, which the handover row then
            // shows as type, state and result.
            HJGL_PW_JointInfoService.JointCheckStateWriteBack(j1.JOT_ID, rt.NDT_ID, "2");

            var rows = APIWeldingSynServic.getWeldingSynList(code, iso.ISO_IsoNo);
            // Rows are ordered by joint number, not by insertion.
            Assert.Equal(new[] { "1", "2" }, rows.Select(x => x.JOT_JointNo));
            // The welding date comes from the weld date of the report joint 1 is on.
            Assert.Equal(new DateTime(2026, 10, 1), rows[0].WeldingDate);
            Assert.Equal(welder.WED_Code, rows[0].CellWelder);
            // The check type is the NDT type's code, and state "2" reads back as "检测合格" with
            // result "合格".
            Assert.Equal(new[] { "RT", "检测合格", "合格" }, new[] { rows[0].CheckType, rows[0].CheckStates, rows[0].CheckResult });
            Assert.Equal(iso.ISO_IsoNo, rows[1].ISO_IsoNo);
            // IsHot in the row reflects the joint's IS_Proess "1".
            Assert.Equal("1", rows[1].IsHot);
            Assert.Null(rows[1].WeldingDate);
            // An unknown drawing number gives null rather than an empty list.
            Assert.Null(APIWeldingSynServic.getWeldingSynList(code, "none"));
        }
    }
}
