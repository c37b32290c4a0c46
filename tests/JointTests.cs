/*
 * Drives the drawing and weld-joint services against stored data: each test adds rows under keys
 * from NewId, which the tests treat as unique, calls the writing methods, then reads back and
 * asserts the stored values. The helpers add a minimal drawing, joint or NDT type and return it so
 * its keys can feed later calls. Reads of written rows mostly follow a Web.BeginRequest() call.
 * Joints are often added without a stored drawing, because the joint methods address rows by
 * JOT_ID or by the keys passed. The checks cover counts, updates that overwrite or keep fields,
 * inspection write-backs, and derived values such as a welder's daily DN.
 */
using System;
using System.Linq;
using Model;
using Xunit;

namespace BLL.Tests
{
    public class JointTests : WebTest
    {
        /// <summary>
        /// Adds a drawing with only the keys other tests need: a random number prefixed "ISO-" and
        /// its own BAW_ID, so lookups by number or BAW_ID find this row. It sets no unit, series,
        /// steel or ISC key, so it adds nothing to those counts.
        /// </summary>
        private static HJGL_PW_IsoInfo AddIso(string projectId)
        {
            var iso = new HJGL_PW_IsoInfo { ISO_ID = NewId(), ProjectId = projectId, ISO_IsoNo = "ISO-" + NewId(), BAW_ID = NewId() };
            HJGL_PW_IsoInfoService.AddIsoInfo(iso);
            return iso;
        }

        /// <summary>
        /// Adds a bare joint. ISO_ID need not name a stored drawing, and several tests pass a
        /// random one.
        /// </summary>
        private static HJGL_PW_JointInfo AddJoint(string projectId, string isoId, string jointNo)
        {
            var joint = new HJGL_PW_JointInfo { JOT_ID = NewId(), ProjectId = projectId, ISO_ID = isoId, JOT_JointNo = jointNo };
            HJGL_PW_JointInfoService.AddJointInfo(joint);
            return joint;
        }

        /// <summary>
        /// Inserts an NDT type row and returns its key, which the write-back methods take to pick
        /// the per-method fields. UT and PAUT rows share a SysType yet land in separate fields, so
        /// that field alone does not decide the target.
        /// </summary>
        private static string AddNdtType(string sysType, string code, string name)
        {
            return Insert(new HJGL_BS_NDTType { NDT_ID = NewId(), SysType = sysType, NDT_Code = code, NDT_Name = name }).NDT_ID;
        }

        [Fact]
        public void DrawingsAreAddedCheckedUpdatedAndCounted()
        {
            // Every key is fresh, so the counts below see only rows added in this test.
            string projectId = NewId(), unit = NewId(), ser = NewId(), ste = NewId(), isc = NewId();
            var iso = new HJGL_PW_IsoInfo
            {
                ISO_ID = NewId(), ProjectId = projectId, ISO_IsoNo = "ISO-" + NewId(), BSU_ID = unit, SER_ID = ser, BAW_ID = NewId(), STE_ID = ste,
                ISC_ID = isc, ISO_Dia = 114.3m, ISO_CreateDate = new DateTime(2026, 3, 1),
            };
            HJGL_PW_IsoInfoService.AddIsoInfo(iso);
            Web.BeginRequest();
            var stored = HJGL_PW_IsoInfoService.GetIsoInfoByIsoInfoId(iso.ISO_ID);
            Assert.Equal(114.3m, stored.ISO_Dia);
            Assert.Equal(iso.ISO_ID, HJGL_PW_IsoInfoService.GetIsoInfoByIsoNo(iso.ISO_IsoNo, projectId).ISO_ID);

            // The third argument is the row being edited. Excluding the drawing's own id gives
            // false, while any other id or null gives true. A different project gives false.
            Assert.False(HJGL_PW_IsoInfoService.IsExistIsoInfoCode(iso.ISO_IsoNo, projectId, iso.ISO_ID));
            Assert.True(HJGL_PW_IsoInfoService.IsExistIsoInfoCode(iso.ISO_IsoNo, projectId, NewId()));
            Assert.True(HJGL_PW_IsoInfoService.IsExistIsoInfoCode(iso.ISO_IsoNo, projectId, null));
            Assert.False(HJGL_PW_IsoInfoService.IsExistIsoInfoCode(iso.ISO_IsoNo, NewId(), NewId()));

            AddIso(projectId);
            var other = new HJGL_PW_IsoInfo { ISO_ID = NewId(), ProjectId = projectId, ISO_IsoNo = "ISO-" + NewId(), BSU_ID = unit, SER_ID = ser, STE_ID = NewId(), ISC_ID = isc };
            HJGL_PW_IsoInfoService.AddIsoInfo(other);
            // Worked counts: iso and other share unit, series and ISC, giving 2 each, and the
            // AddIso drawing has none of these keys. BAW_ID and steel count 1 because other has no
            // BAW_ID and a different STE_ID.
            Assert.Equal(2, HJGL_PW_IsoInfoService.GetIsoInfoByUnitId(unit));
            Assert.Equal(2, HJGL_PW_IsoInfoService.GetIsoInfoBySerID(ser));
            Assert.Equal(1, HJGL_PW_IsoInfoService.GetIsoInfoByBawId(iso.BAW_ID));
            Assert.Equal(1, HJGL_PW_IsoInfoService.GetIsoInfoBySteId(ste));
            Assert.Equal(2, HJGL_PW_IsoInfoService.GetIsoInfoByISCID(isc));

            // A full update overwrites every field but the project; the export update only its eight.
            HJGL_PW_IsoInfoService.UpdateIsoInfo(new HJGL_PW_IsoInfo { ISO_ID = iso.ISO_ID, ProjectId = NewId(), ISO_IsoNo = iso.ISO_IsoNo + "b", BSU_ID = unit });
            // Order matters here. The export update comes after the full update, so its 60.3
            // diameter and "ser2" series survive. BSU_ID is not in its object yet stays unit, so
            // the export update leaves that column alone.
            HJGL_PW_IsoInfoService.UpdateExportIso(new HJGL_PW_IsoInfo { ISO_ID = iso.ISO_ID, ISO_Dia = 60.3m, SER_ID = "ser2" });
            // Updating a key with no stored drawing returns without an exception.
            HJGL_PW_IsoInfoService.UpdateIsoInfo(new HJGL_PW_IsoInfo { ISO_ID = NewId(), ISO_IsoNo = "none" });
            Web.BeginRequest();
            stored = HJGL_PW_IsoInfoService.GetIsoInfoByIsoInfoId(iso.ISO_ID);
            Assert.Equal(projectId, stored.ProjectId);
            Assert.Equal(iso.ISO_IsoNo + "b", stored.ISO_IsoNo);
            // The create date was cleared by the full update, which did not carry it. STE_ID was
            // in neither update object and reads null.
            Assert.Null(stored.ISO_CreateDate);
            Assert.Equal(60.3m, stored.ISO_Dia);
            Assert.Equal("ser2", stored.SER_ID);
            Assert.Null(stored.STE_ID);
            Assert.Equal(unit, stored.BSU_ID);
        }

        [Fact]
        public void DeletingADrawingDeletesItsJointsOnly()
        {
            // Four joints: two on the drawing to be deleted, one on a kept drawing, and one whose
            // ISO_ID names no stored drawing.
            string projectId = NewId();
            var iso = AddIso(projectId);
            var keep = AddIso(projectId);
            var j1 = AddJoint(projectId, iso.ISO_ID, "1");
            var j2 = AddJoint(projectId, iso.ISO_ID, "2");
            var j3 = AddJoint(projectId, keep.ISO_ID, "1");
            var orphan = AddJoint(projectId, NewId(), "1");

            HJGL_PW_IsoInfoService.DeleteIsoInfo(iso.ISO_ID);
            // Deleting a drawing id that was never stored does not throw, and the orphan joint
            // pointing at it survives, while j1 and j2 go with their drawing.
            HJGL_PW_IsoInfoService.DeleteIsoInfo(orphan.ISO_ID);
            Web.BeginRequest();
            Assert.Null(HJGL_PW_IsoInfoService.GetIsoInfoByIsoInfoId(iso.ISO_ID));
            Assert.Null(HJGL_PW_JointInfoService.GetJointInfoByJotID(j1.JOT_ID));
            Assert.Null(HJGL_PW_JointInfoService.GetJointInfoByJotID(j2.JOT_ID));
            Assert.NotNull(HJGL_PW_IsoInfoService.GetIsoInfoByIsoInfoId(keep.ISO_ID));
            Assert.NotNull(HJGL_PW_JointInfoService.GetJointInfoByJotID(j3.JOT_ID));
            Assert.NotNull(HJGL_PW_JointInfoService.GetJointInfoByJotID(orphan.JOT_ID));
        }

        [Fact]
        public void JointsAreAddedUpdatedAndDeleted()
        {
            string projectId = NewId();
            var iso = AddIso(projectId);
            var joint = new HJGL_PW_JointInfo
            {
                JOT_ID = NewId(), ProjectId = projectId, ISO_ID = iso.ISO_ID, JOT_JointNo = "J1", JOT_JointStatus = "102", JOT_Size = 48.3m,
                JOT_Dia = 3.68m, JOT_Electricity = "120A", JOT_Voltage = "24V", IsSpecial = true, JOT_Remark = "r", PressureTestPackageNo = "TP1",
            };
            HJGL_PW_JointInfoService.AddJointInfo(joint);
            Web.BeginRequest();
            var stored = HJGL_PW_JointInfoService.GetJointInfoByJotID(joint.JOT_ID);
            // AddJointInfo stores status "100" although "102" was passed.
            Assert.Equal("100", stored.JOT_JointStatus);

            // PointType is written by its own method. The full update below does not carry it, and
            // it survives.
            HJGL_PW_JointInfoService.WriteBackPointType(joint.JOT_ID, "点口");
            // This update names a new project and status "104", and the assertions show both are
            // ignored while the number and size are taken. Remark and IsSpecial, absent here, are
            // cleared. Electricity, also absent, stays "120A", so the update writes some omitted
            // fields and not others.
            HJGL_PW_JointInfoService.UpdateJointInfo(new HJGL_PW_JointInfo { JOT_ID = joint.JOT_ID, ProjectId = NewId(), ISO_ID = iso.ISO_ID, JOT_JointNo = "J1A", JOT_JointStatus = "104", JOT_Size = 60.3m });
            Web.BeginRequest();
            stored = HJGL_PW_JointInfoService.GetJointInfoByJotID(joint.JOT_ID);
            Assert.Equal("J1A", stored.JOT_JointNo);
            Assert.Equal(60.3m, stored.JOT_Size);
            Assert.Equal(projectId, stored.ProjectId);
            Assert.Equal("100", stored.JOT_JointStatus);
            Assert.Equal("120A", stored.JOT_Electricity);
            Assert.Equal("点口", stored.PointType);
            Assert.Null(stored.JOT_Remark);
            Assert.Null(stored.IsSpecial);

            HJGL_PW_JointInfoService.UpdateExportJoint(new HJGL_PW_JointInfo { JOT_ID = joint.JOT_ID, STE_ID = "steel", JOT_JointNo = "ignored" });
            // The daily-report update runs after the export update, so "J1B" is the number read
            // back whatever the export update does with its "ignored" value.
            HJGL_PW_JointInfoService.UpdateJointInfoByDReport(new HJGL_PW_JointInfo { JOT_ID = joint.JOT_ID, JOT_JointNo = "J1B", JOT_JointStatus = "101" });
            HJGL_PW_JointInfoService.UpdateHotProessRemark(new HJGL_PW_JointInfo { JOT_ID = joint.JOT_ID, HotProessRemark = "hot" });
            Web.BeginRequest();
            stored = HJGL_PW_JointInfoService.GetJointInfoByJotID(joint.JOT_ID);
            Assert.Equal("J1B", stored.JOT_JointNo);
            Assert.Equal("steel", stored.STE_ID);
            // Unlike the full update, the daily-report update does write the status: "100" becomes
            // "101".
            Assert.Equal("101", stored.JOT_JointStatus);
            Assert.Equal("hot", stored.HotProessRemark);

            // The batch add makes its own key and keeps the status it is given.
            string given = NewId();
            HJGL_PW_JointInfoService.AddJointInfoFatch(new HJGL_PW_JointInfo { JOT_ID = given, ProjectId = projectId, ISO_ID = iso.ISO_ID, JOT_JointNo = "J2", JOT_JointStatus = "102" });
            Web.BeginRequest();
            // The joint is found by number, drawing and project because its stored key differs
            // from the one given.
            var batch = HJGL_PW_JointInfoService.GetJointInfoByJointNoAndIsoId("J2", iso.ISO_ID, projectId);
            Assert.NotEqual(given, batch.JOT_ID);
            Assert.Equal("102", batch.JOT_JointStatus);

            // Deleting one joint leaves the batch-added joint on the same drawing in place.
            HJGL_PW_JointInfoService.DeleteJointInfo(joint.JOT_ID);
            Web.BeginRequest();
            Assert.Null(HJGL_PW_JointInfoService.GetJointInfoByJotID(joint.JOT_ID));
            Assert.NotNull(HJGL_PW_JointInfoService.GetJointInfoByJotID(batch.JOT_ID));
        }

        [Fact]
        public void JointNumberCheckAndLookups()
        {
            string projectId = NewId();
            var iso = AddIso(projectId);
            var j1 = AddJoint(projectId, iso.ISO_ID, "J1");
            var j2 = AddJoint(projectId, iso.ISO_ID, "J2");

            // Arguments are project, number, drawing and the id to exclude. Null or another
            // joint's id finds J1, and excluding J1 itself does not. A different drawing or
            // project gives false.
            Assert.True(HJGL_PW_JointInfoService.IsExistJointInfoCode(projectId, "J1", iso.ISO_ID, null));
            Assert.True(HJGL_PW_JointInfoService.IsExistJointInfoCode(projectId, "J1", iso.ISO_ID, j2.JOT_ID));
            Assert.False(HJGL_PW_JointInfoService.IsExistJointInfoCode(projectId, "J1", iso.ISO_ID, j1.JOT_ID));
            Assert.False(HJGL_PW_JointInfoService.IsExistJointInfoCode(projectId, "J1", NewId(), null));
            Assert.False(HJGL_PW_JointInfoService.IsExistJointInfoCode(NewId(), "J1", iso.ISO_ID, null));

            // Finds a joint through its drawing's number and BAW_ID within the project. A BAW_ID
            // that matches no drawing gives null.
            Assert.Equal(j2.JOT_ID, HJGL_PW_JointInfoService.GetJointInfoByJointNoAndIsoNoAndBAW_ID(projectId, iso.BAW_ID, iso.ISO_IsoNo, "J2").JOT_ID);
            Assert.Null(HJGL_PW_JointInfoService.GetJointInfoByJointNoAndIsoNoAndBAW_ID(projectId, NewId(), iso.ISO_IsoNo, "J2"));
            // Returns the joint number as a string, not the joint, for a given drawing and number.
            Assert.Equal("J1", HJGL_PW_JointInfoService.GetJointInfoByJOTNO(iso.ISO_ID, "J1"));
            // Ids go in and numbers come out, in input order. The empty entry after the trailing
            // comma adds nothing to the result.
            Assert.Equal("J2,J1", HJGL_PW_JointInfoService.ConvertJointCodeString(j2.JOT_ID + "," + j1.JOT_ID + ","));

            // Joints on a daily report.
            Assert.True(HJGL_PW_JointInfoService.IsExistDReport(iso.ISO_ID));
            // GetDeReportByJotID takes the drawing id here and returns null while no joint of it
            // is on a report.
            Assert.Null(HJGL_PW_JointInfoService.GetDeReportByJotID(iso.ISO_ID));
            var report = new HJGL_BO_WeldReportMain { DReportID = NewId(), ProjectId = projectId, JOT_WeldDate = new DateTime(2026, 4, 2), JOT_DailyReportNo = NewId() };
            HJGL_WeldReportService.AddWeldReport(report);
            foreach (var j in new[] { j1, j2 })
            {
                // The joint's own number is passed because this update also writes JOT_JointNo, as
                // the previous test shows with "J1B".
                HJGL_PW_JointInfoService.UpdateJointInfoByDReport(new HJGL_PW_JointInfo { JOT_ID = j.JOT_ID, JOT_JointNo = j.JOT_JointNo, DReportID = report.DReportID });
            }
            Web.BeginRequest();
            // Once both joints carry the report, IsExistDReport turns false and the report id
            // comes back for the drawing.
            Assert.False(HJGL_PW_JointInfoService.IsExistDReport(iso.ISO_ID));
            Assert.Equal(report.DReportID, HJGL_PW_JointInfoService.GetDeReportByJotID(iso.ISO_ID));
            // The numbers are sorted before comparing, since the returned order is not asserted.
            Assert.Equal(new[] { "J1", "J2" }, HJGL_PW_JointInfoService.GetJointInfosByDReportID(report.DReportID).Select(x => x.JOT_JointNo).OrderBy(x => x));
            Assert.Equal(new DateTime(2026, 4, 2), HJGL_PW_JointInfoService.GetReportDateByDReportID(report.DReportID));
            // A report id with no stored report yields default(DateTime), not null or an
            // exception.
            Assert.Equal(default(DateTime), HJGL_PW_JointInfoService.GetReportDateByDReportID(NewId()));
        }

        [Fact]
        public void JointsAreCountedByWhatTheyReference()
        {
            // isoId names no stored drawing, because counting needs only the joint rows.
            string projectId = NewId(), isoId = NewId();
            string steel = NewId(), welder = NewId(), com = NewId(), mat = NewId(), type = NewId(), method = NewId(), groove = NewId();
            // Joint "1" also fills STE_ID2, the floor welder and the groove, and joint "2" fills
            // Component2 and WeldSilk. So each primary reference counts 2 and each secondary one
            // counts 1.
            foreach (string no in new[] { "1", "2" })
            {
                HJGL_PW_JointInfoService.AddJointInfo(new HJGL_PW_JointInfo
                {
                    JOT_ID = NewId(), ProjectId = projectId, ISO_ID = isoId, JOT_JointNo = no, STE_ID = steel, STE_ID2 = no == "1" ? steel : null,
                    JOT_CellWelder = welder, JOT_FloorWelder = no == "1" ? welder : null, JOT_Component1 = com, JOT_Component2 = no == "2" ? com : null,
                    JOT_WeldMat = mat, JOT_WeldSilk = no == "2" ? mat : null, JOTY_ID = type, WME_ID = method, JST_ID = no == "1" ? groove : null,
                });
            }
            Assert.Equal(2, HJGL_PW_JointInfoService.GetJointInfoBySTEID(steel));
            Assert.Equal(1, HJGL_PW_JointInfoService.GetJointInfoBySTEID2(steel));
            Assert.Equal(2, HJGL_PW_JointInfoService.GetJointInfoByCellWelder(welder));
            // The same welder key sits in both welder columns of joint "1", yet the floor count is
            // 1: each method counts its own column.
            Assert.Equal(1, HJGL_PW_JointInfoService.GetJointInfoByFloorWelder(welder));
            Assert.Equal(2, HJGL_PW_JointInfoService.GetJointInfoByCom1(com));
            Assert.Equal(1, HJGL_PW_JointInfoService.GetJointInfoByCom2(com));
            Assert.Equal(2, HJGL_PW_JointInfoService.GetJointInfoByWeldMat(mat));
            Assert.Equal(1, HJGL_PW_JointInfoService.GetJointInfoByWeldSilk(mat));
            Assert.Equal(2, HJGL_PW_JointInfoService.GetJointInfoByJOTYID(type));
            Assert.Equal(2, HJGL_PW_JointInfoService.GetJointInfoByWMEID(method));
            Assert.Equal(1, HJGL_PW_JointInfoService.GetJointInfoByJSTID(groove));
        }

        [Fact]
        public void TrustAndStateGoToTheFieldsOfTheNdtMethod()
        {
            string projectId = NewId();
            // The joint needs no stored drawing, because the write-backs address it by JOT_ID.
            var joint = AddJoint(projectId, NewId(), "J1");
            string rt = AddNdtType("射线检测", "RT", "射线"), pt = AddNdtType("渗透检测", "PT", "渗透"), mt = AddNdtType("磁粉检测", "MT", "磁粉");
            string ut = AddNdtType("超声波检测", "UT", "超声"), paut = AddNdtType("超声波检测", "PAUT", "相控阵超声检测");
            var date = new DateTime(2026, 5, 6);
            // Arguments are joint, NDT type, point type, trust code, trust date and state. Each
            // call fills the trust code of its own method. PointType is one shared column, so the
            // last call, PAUT with "扩透口", wins.
            HJGL_PW_JointInfoService.JointTrustWriteBack(joint.JOT_ID, rt, "点口", "T-RT", date, "待检测");
            HJGL_PW_JointInfoService.JointTrustWriteBack(joint.JOT_ID, pt, "点口", "T-PT", date.AddDays(1), "待检测");
            HJGL_PW_JointInfoService.JointTrustWriteBack(joint.JOT_ID, mt, "点口", "T-MT", date, "待检测");
            HJGL_PW_JointInfoService.JointTrustWriteBack(joint.JOT_ID, ut, "点口", "T-UT", date, "待检测");
            HJGL_PW_JointInfoService.JointTrustWriteBack(joint.JOT_ID, paut, "扩透口", "T-PAUT", date, "待检测");
            HJGL_PW_JointInfoService.JointRTFeedbackDateWriteBack(joint.JOT_ID, rt, date.AddDays(3));
            // A feedback date given with the PT type leaves RTFeedbackDate at the RT value, date
            // plus 3 days.
            HJGL_PW_JointInfoService.JointRTFeedbackDateWriteBack(joint.JOT_ID, pt, date.AddDays(9));
            Web.BeginRequest();
            var stored = HJGL_PW_JointInfoService.GetJointInfoByJotID(joint.JOT_ID);
            Assert.Equal("扩透口", stored.PointType);
            Assert.Equal(new[] { "T-RT", "T-PT", "T-MT", "T-UT", "T-PAUT" }, new[] { stored.RT_TrustCode, stored.PT_TrustCode, stored.MT_TrustCode, stored.UT_TrustCode, stored.PAUT_TrustCode });
            // Only PT was trusted a day later, and its own date column shows it.
            Assert.Equal(date.AddDays(1), stored.PT_TrustDate);
            Assert.Equal(date.AddDays(3), stored.RTFeedbackDate);

            // Each state code becomes its label in the method's own field; an unknown code gives "".
            HJGL_PW_JointInfoService.JointCheckStateWriteBack(joint.JOT_ID, rt, "2");
            HJGL_PW_JointInfoService.JointCheckStateWriteBack(joint.JOT_ID, pt, "3");
            HJGL_PW_JointInfoService.JointCheckStateWriteBack(joint.JOT_ID, mt, "4");
            HJGL_PW_JointInfoService.JointCheckStateWriteBack(joint.JOT_ID, ut, "9");
            HJGL_PW_JointInfoService.JointCheckStateWriteBack(joint.JOT_ID, paut, "2");
            Web.BeginRequest();
            stored = HJGL_PW_JointInfoService.GetJointInfoByJotID(joint.JOT_ID);
            Assert.Equal(new[] { "检测合格", "待重检", "待返修", "", "检测合格" }, new[] { stored.RT_States, stored.PT_States, stored.MT_States, stored.UT_States, stored.PAUT_States });
            // States "2", "3" and "4" leave the RT feedback date in place, unlike state "1" in the
            // next test, which clears it.
            Assert.Equal(date.AddDays(3), stored.RTFeedbackDate);
        }

        [Fact]
        public void RepairFilmsAndFlagsAreCountedAndClearedByANewRound()
        {
            var joint = AddJoint(NewId(), NewId(), "J1");
            string id = joint.JOT_ID;
            HJGL_PW_JointInfoService.JointFileNumWriteBack(id, 4);
            // JointRMaterialWriteBack adds to the stored value, so 3 then 2 reads back as 5.
            // JointFileNumWriteBack's 4 is stored as given.
            HJGL_PW_JointInfoService.JointRMaterialWriteBack(id, 3);
            HJGL_PW_JointInfoService.JointRMaterialWriteBack(id, 2);
            // The three RT repair rounds have matching add and remove methods, so one loop checks
            // them all in the same pattern.
            var add = new Action<string, string>[] { HJGL_PW_JointInfoService.WriteBackRT1RepairFilmAndNum, HJGL_PW_JointInfoService.WriteBackRT2RepairFilmAndNum, HJGL_PW_JointInfoService.WriteBackRT3RepairFilmAndNum };
            var remove = new Action<string, string>[] { HJGL_PW_JointInfoService.DeleteWriteBackRT1RepairFilmAndNum, HJGL_PW_JointInfoService.DeleteWriteBackRT2RepairFilmAndNum, HJGL_PW_JointInfoService.DeleteWriteBackRT3RepairFilmAndNum };
            Func<HJGL_PW_JointInfo, string>[] films = { x => x.RT1_RepairFilm + "/" + x.RT1_RepairFilmNum, x => x.RT2_RepairFilm + "/" + x.RT2_RepairFilmNum, x => x.RT3_RepairFilm + "/" + x.RT3_RepairFilmNum };
            for (int i = 0; i < 3; i++)
            {
                // Each add appends a film to a comma-joined list and raises its count. Removing F2
                // from F1, F2, F3 gives "F1,F3" with count 2.
                add[i](id, "F1");
                add[i](id, "F2");
                add[i](id, "F3");
                remove[i](id, "F2");
                Web.BeginRequest();
                Assert.Equal("F1,F3/2", films[i](HJGL_PW_JointInfoService.GetJointInfoByJotID(id)));
            }
            // Removing the last two films empties the RT1 list, and the assertions show that both
            // list and count become null, not an empty string or zero.
            remove[0](id, "F1");
            remove[0](id, "F3");
            var flags = new Action<string, bool?>[]
            {
                HJGL_PW_JointInfoService.WriteBackPTIsRepair1, HJGL_PW_JointInfoService.WriteBackPTIsRepair2, HJGL_PW_JointInfoService.WriteBackPTIsRepair3,
                HJGL_PW_JointInfoService.WriteBackMTIsRepair1, HJGL_PW_JointInfoService.WriteBackMTIsRepair2, HJGL_PW_JointInfoService.WriteBackMTIsRepair3,
                HJGL_PW_JointInfoService.WriteBackUTIsRepair1, HJGL_PW_JointInfoService.WriteBackUTIsRepair2, HJGL_PW_JointInfoService.WriteBackUTIsRepair3,
                HJGL_PW_JointInfoService.WriteBackPAUTIsRepair1, HJGL_PW_JointInfoService.WriteBackPAUTIsRepair2, HJGL_PW_JointInfoService.WriteBackPAUTIsRepair3,
            };
            foreach (var flag in flags)
            {
                // Twelve flags are set: three repair rounds for each of PT, MT, UT and PAUT.
                flag(id, true);
            }
            Func<HJGL_PW_JointInfo, bool?[]> allFlags = x => new[]
            {
                x.PTIsRepair1, x.PTIsRepair2, x.PTIsRepair3, x.MTIsRepair1, x.MTIsRepair2, x.MTIsRepair3,
                x.UTIsRepair1, x.UTIsRepair2, x.UTIsRepair3, x.PAUTIsRepair1, x.PAUTIsRepair2, x.PAUTIsRepair3,
            };
            Web.BeginRequest();
            var stored = HJGL_PW_JointInfoService.GetJointInfoByJotID(id);
            Assert.Equal(4, stored.RT_FilmNum);
            Assert.Equal(5, stored.R_Material);
            Assert.Null(stored.RT1_RepairFilm);
            Assert.Null(stored.RT1_RepairFilmNum);
            Assert.All(allFlags(stored), x => Assert.True(x));
            // None of these write-backs stamps the hardness result date.
            Assert.Null(stored.HardResultDate);

            // State "1" (待检测) starts a new round for the method: its repair data is cleared.
            string rt = AddNdtType("射线检测", "RT", "射线"), pt = AddNdtType("渗透检测", "PT", "渗透"), mt = AddNdtType("磁粉检测", "MT", "磁粉");
            string ut = AddNdtType("超声波检测", "UT", "超声"), paut = AddNdtType("超声波检测", "PAUT", "相控阵超声检测");
            // The RT feedback date is set here so the state "1" write-back can be seen clearing
            // it.
            HJGL_PW_JointInfoService.JointRTFeedbackDateWriteBack(id, rt, DateTime.Today);
            foreach (string type in new[] { rt, pt, mt, ut })
            {
                // State "1" for RT also clears the RT2 and RT3 repair films. For PT, MT and UT it
                // clears their three repair flags each. PAUT is left out of this loop.
                HJGL_PW_JointInfoService.JointCheckStateWriteBack(id, type, "1");
            }
            Web.BeginRequest();
            stored = HJGL_PW_JointInfoService.GetJointInfoByJotID(id);
            Assert.Equal("待检测", stored.RT_States);
            Assert.Null(stored.RTFeedbackDate);
            Assert.Null(stored.RT2_RepairFilm);
            Assert.Null(stored.RT3_RepairFilmNum);
            // Worked result: nine flags are nulled and the three PAUT flags stay true, so each
            // method clears only its own flags.
            Assert.Equal(new bool?[] { null, null, null, null, null, null, null, null, null, true, true, true }, allFlags(stored));
            // Running state "1" for PAUT clears the last three flags.
            HJGL_PW_JointInfoService.JointCheckStateWriteBack(id, paut, "1");
            Web.BeginRequest();
            Assert.All(allFlags(HJGL_PW_JointInfoService.GetJointInfoByJotID(id)), x => Assert.Null(x));
        }

        [Fact]
        public void HeatTreatmentAndHardnessResultsStampTheirDates()
        {
            string id = AddJoint(NewId(), NewId(), "J1").JOT_ID;
            // Trust dates are stored as passed.
            HJGL_PW_JointInfoService.WriteBackHotProessTrustDate(id, new DateTime(2026, 6, 1));
            HJGL_PW_JointInfoService.WriteBackHardTrustDate(id, new DateTime(2026, 6, 2));
            // Result write-backs stamp a date along with the flag: HotProessResultOK true and
            // HardTestResultOK false both get a date.
            HJGL_PW_JointInfoService.WriteBackHotProessResultOKAndDate(id, true);
            HJGL_PW_JointInfoService.WriteBackHardTestResultOKAndDate(id, false);
            Web.BeginRequest();
            var stored = HJGL_PW_JointInfoService.GetJointInfoByJotID(id);
            Assert.Equal(new DateTime(2026, 6, 1), stored.HotProessTrustDate);
            Assert.Equal(new DateTime(2026, 6, 2), stored.HardTrustDate);
            Assert.True(stored.HotProessResultOK);
            Assert.NotNull(stored.HotResultDate);
            Assert.False(stored.HardTestResultOK);
            Assert.NotNull(stored.HardResultDate);

            // Hot false now clears its date, while hard false above kept one, so the two methods
            // stamp on different results. Null for hardness clears both flag and date.
            HJGL_PW_JointInfoService.WriteBackHotProessResultOKAndDate(id, false);
            HJGL_PW_JointInfoService.WriteBackHardTestResultOKAndDate(id, null);
            Web.BeginRequest();
            stored = HJGL_PW_JointInfoService.GetJointInfoByJotID(id);
            Assert.False(stored.HotProessResultOK);
            Assert.Null(stored.HotResultDate);
            Assert.Null(stored.HardTestResultOK);
            Assert.Null(stored.HardResultDate);
        }

        [Fact]
        public void FixedJointsGetOneGSuffix()
        {
            string id = AddJoint(NewId(), NewId(), "J7").JOT_ID;
            Func<string> no = () =>
            {
                Web.BeginRequest();
                return HJGL_PW_JointInfoService.GetJointInfoByJotID(id).JOT_JointNo;
            };
            // Arguments are joint, welding position and action. "Add" with "固定" appends G,
            // "Modify" with "固定" on J7G keeps a single G, and "Delete" strips it.
            HJGL_PW_JointInfoService.UpdateJointNoAddG(id, "固定", "Add");
            Assert.Equal("J7G", no());
            HJGL_PW_JointInfoService.UpdateJointNoAddG(id, "固定", "Modify");
            Assert.Equal("J7G", no());
            HJGL_PW_JointInfoService.UpdateJointNoAddG(id, "固定", "Delete");
            Assert.Equal("J7", no());
            HJGL_PW_JointInfoService.UpdateJointNoAddG(id, "固定", "Add");
            // "Modify" with "转动" removes the G from J7G, and on J7 it leaves the number unchanged.
            HJGL_PW_JointInfoService.UpdateJointNoAddG(id, "转动", "Modify");
            Assert.Equal("J7", no());
            HJGL_PW_JointInfoService.UpdateJointNoAddG(id, "转动", "Modify");
            Assert.Equal("J7", no());
        }

        [Fact]
        public void WelderDnIsSummedOverTheDaysReportsOfTheProject()
        {
            string projectId = NewId(), welder = NewId();
            var day = new DateTime(2026, 7, 8);
            // Two reports of the project: one on the day and one on the day after.
            string report = NewId(), otherDay = NewId();
            HJGL_WeldReportService.AddWeldReport(new HJGL_BO_WeldReportMain { DReportID = report, ProjectId = projectId, JOT_WeldDate = day, JOT_DailyReportNo = NewId() });
            HJGL_WeldReportService.AddWeldReport(new HJGL_BO_WeldReportMain { DReportID = otherDay, ProjectId = projectId, JOT_WeldDate = day.AddDays(1), JOT_DailyReportNo = NewId() });
            Action<string, string, string, decimal> add = (rep, cell, floor, din) => HJGL_PW_JointInfoService.AddJointInfo(new HJGL_PW_JointInfo
            {
                JOT_ID = NewId(), ProjectId = projectId, ISO_ID = NewId(), JOT_JointNo = NewId(), DReportID = rep, JOT_CellWelder = cell, JOT_FloorWelder = floor, JOT_DoneDin = din,
            });
            // Worked sum: 20 and 25.5 on the day's report give 45.5. The first joint names the
            // welder as both cell and floor welder and is counted once. The other-day joint and
            // the joint with no report add nothing.
            add(report, welder, welder, 20m);
            add(report, welder, NewId(), 25.5m);
            add(otherDay, welder, null, 40m);
            add(null, welder, null, 40m);
            Assert.Equal(45.5m, HJGL_PW_JointInfoService.GetWelderDN(projectId, welder, day));
            Assert.False(HJGL_PW_JointInfoService.GetWelderLimitDN(projectId, welder, day));
            // A joint where the welder is only the floor welder also counts: 45.5 + 14.5 = 60,
            // which crosses the limit checked by GetWelderLimitDN.
            add(report, NewId(), welder, 14.5m);
            Assert.Equal(60m, HJGL_PW_JointInfoService.GetWelderDN(projectId, welder, day));
            Assert.True(HJGL_PW_JointInfoService.GetWelderLimitDN(projectId, welder, day));
            // A day with no report gives null rather than 0, and another project gives false.
            Assert.Null(HJGL_PW_JointInfoService.GetWelderDN(projectId, welder, day.AddDays(2)));
            Assert.False(HJGL_PW_JointInfoService.GetWelderLimitDN(NewId(), welder, day));
        }

        [Fact]
        public void ProcessTypesAreListedAndNamed()
        {
            // The process type list is fixed, with ids "1" to "5".
            Assert.Equal(new[] { "1", "2", "3", "4", "5" }, HJGL_PW_JointInfoService.GetProessTypes().Select(x => x.Id));
            // Ids are split on '|', empty parts are skipped, and the names are joined with commas
            // in input order.
            Assert.Equal("预热,消应力热处理", HJGL_PW_JointInfoService.ConvertProessTypes("1|4|"));
            Assert.Equal("稳定化处理", HJGL_PW_JointInfoService.ConvertProessTypes("|5"));
            Assert.Equal("", HJGL_PW_JointInfoService.ConvertProessTypes(""));
            // An id outside the list throws InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => HJGL_PW_JointInfoService.ConvertProessTypes("6"));
        }
    }
}
