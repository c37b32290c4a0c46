/*
 * Exercises the add, read, update and delete services of the welding base-data tables, one table
 * per test, against the database inside a simulated request. Each test writes rows keyed by fresh
 * ids, then calls Web.BeginRequest so the following reads use a new context. It then checks
 * lookups, code-uniqueness checks that exclude the row's own id, and lists. Updates are sent with
 * some fields unset, and the assertions pin down which columns an update overwrites with null and
 * which it keeps. Deletes are followed by lookups that must return null.
 */
using System;
using System.Linq;
using Model;
using Xunit;

namespace BLL.Tests
{
    public class WeldBaseDataTests : WebTest
    {
        [Fact]
        public void SteelsAreMaintainedAndOnlyThoseInUseAreListed()
        {
            string g = NewId(), type = NewId(), group = NewId();
            // The id given here is replaced by one the service creates, as the NotEqual below
            // shows. The three steels share a type; only -2 has the group, and -0 is not marked in
            // use.
            HJGL_MaterialService.AddSteel(new HJGL_BS_Steel { STE_ID = "ignored", STE_Code = g + "-2", STE_Name = "20#", MaterialType = type, MaterialGroup = group, IsUse = true });
            HJGL_MaterialService.AddSteel(new HJGL_BS_Steel { STE_Code = g + "-1", MaterialType = type, IsUse = true });
            HJGL_MaterialService.AddSteel(new HJGL_BS_Steel { STE_Code = g + "-0", MaterialType = type });
            Web.BeginRequest();
            // Codes built from one fresh prefix g keep these rows apart from any others in the
            // table.
            var steel = HJGL_MaterialService.GetSteelBySteelCode(g + "-2");
            Assert.NotEqual("ignored", steel.STE_ID);
            Assert.Equal("20#", HJGL_MaterialService.GetSteelBySteID(steel.STE_ID).STE_Name);
            // The type lookup counts all three steels, whether in use or not.
            Assert.Equal(3, HJGL_MaterialService.GetSteelByMaterialType(type).Count);
            Assert.Equal(new[] { steel.STE_ID }, HJGL_MaterialService.GetSteelByMaterialGroup(group).Select(x => x.STE_ID));
            // GetSteelList holds only steels in use, ordered by code. So -1 comes before -2
            // although -2 was added first, and -0 is missing.
            Assert.Equal(new[] { g + "-1", g + "-2" }, HJGL_MaterialService.GetSteelList().Where(x => x.MaterialType == type).Select(x => x.STE_Code));
            // The code check finds a clash when the id passed is another row's, and none when it
            // is the steel's own id.
            Assert.True(HJGL_MaterialService.IsExitSteelCode(g + "-2", NewId()));
            Assert.False(HJGL_MaterialService.IsExitSteelCode(g + "-2", steel.STE_ID));

            // The update leaves MaterialGroup and IsUse unset, and both are overwritten: the steel
            // leaves its group and drops out of the in-use list.
            HJGL_MaterialService.UpdateSteel(new HJGL_BS_Steel { STE_ID = steel.STE_ID, STE_Code = g + "-2", STE_Name = "Q345", MaterialType = type });
            Web.BeginRequest();
            Assert.Equal("Q345", HJGL_MaterialService.GetSteelBySteID(steel.STE_ID).STE_Name);
            Assert.Empty(HJGL_MaterialService.GetSteelByMaterialGroup(group));
            Assert.DoesNotContain(HJGL_MaterialService.GetSteelList(), x => x.STE_ID == steel.STE_ID);

            // A second delete of the same id must not throw.
            HJGL_MaterialService.DeleteSteel(steel.STE_ID);
            HJGL_MaterialService.DeleteSteel(steel.STE_ID);
            Assert.Null(HJGL_MaterialService.GetSteelBySteID(steel.STE_ID));
            // Two steels of the type remain after the delete.
            Assert.Equal(2, HJGL_MaterialService.GetSteelByMaterialType(type).Count);
        }

        [Fact]
        public void MaterialClassesAreMaintainedWithUniqueCodes()
        {
            string id = NewId(), code = NewId();
            // The class is stored under the caller's own id and code.
            HJGL_MaterialClassService.AddMaterialClass(new HJGL_BS_MaterialClass { MaterialClassId = id, MaterialClassCode = code, MaterialClass = "碳钢", Remark = "r" });
            Web.BeginRequest();
            Assert.Equal("碳钢", HJGL_MaterialClassService.GetMaterialClassById(id).MaterialClass);
            Assert.Contains(HJGL_MaterialClassService.GetMaterialClassList(), x => x.MaterialClassId == id);
            // Uniqueness check as for steels: another id clashes, the row's own id does not.
            Assert.True(HJGL_MaterialClassService.IsExitMaterialClassCode(code, NewId()));
            Assert.False(HJGL_MaterialClassService.IsExitMaterialClassCode(code, id));

            // No Remark is sent, and the stored "r" comes back null, so the update writes every
            // field it carries, empty ones included.
            HJGL_MaterialClassService.UpdateMaterialClass(new HJGL_BS_MaterialClass { MaterialClassId = id, MaterialClassCode = code, MaterialClass = "不锈钢" });
            Web.BeginRequest();
            var stored = HJGL_MaterialClassService.GetMaterialClassById(id);
            Assert.Equal("不锈钢", stored.MaterialClass);
            Assert.Null(stored.Remark);

            // Delete by id, after which the lookup gives null.
            HJGL_MaterialClassService.DeleteMaterialClassById(id);
            Assert.Null(HJGL_MaterialClassService.GetMaterialClassById(id));
        }

        [Fact]
        public void MaterialGroupsAreListedByClassInCodeOrder()
        {
            string classId = NewId(), otherClass = NewId(), g = NewId();
            string first = NewId(), second = NewId();
            // The second group is added first with the higher code, so the ordered list below
            // shows sorting by code rather than by insert order.
            HJGL_MaterialGroupService.AddMaterialGroup(new HJGL_BS_MaterialGroup { MaterialGroupId = second, MaterialGroupCode = g + "-2", MaterialGroup = "Fe-1", MaterialClassId = classId });
            HJGL_MaterialGroupService.AddMaterialGroup(new HJGL_BS_MaterialGroup { MaterialGroupId = first, MaterialGroupCode = g + "-1", MaterialClassId = classId });
            Web.BeginRequest();
            // The class's groups come back as first then second, following codes g-1 and g-2.
            Assert.Equal(new[] { first, second }, HJGL_MaterialGroupService.GetMaterialGroupByMaterialClassId(classId).Select(x => x.MaterialGroupId));
            Assert.Equal("Fe-1", HJGL_MaterialGroupService.GetMaterialGroupById(second).MaterialGroup);
            // Code g-1 belongs to first, so checking it with second's id clashes and checking it
            // with first's id does not.
            Assert.True(HJGL_MaterialGroupService.IsExitMaterialGroupCode(g + "-1", second));
            Assert.False(HJGL_MaterialGroupService.IsExitMaterialGroupCode(g + "-1", first));

            // Moving second to another class and deleting first leaves the original class empty.
            // The other class then holds only second, under its new name.
            HJGL_MaterialGroupService.UpdateMaterialGroup(new HJGL_BS_MaterialGroup { MaterialGroupId = second, MaterialGroupCode = g + "-2", MaterialGroup = "Fe-3", MaterialClassId = otherClass });
            HJGL_MaterialGroupService.DeleteMaterialGroupById(first);
            Assert.Empty(HJGL_MaterialGroupService.GetMaterialGroupByMaterialClassId(classId));
            Assert.Equal("Fe-3", HJGL_MaterialGroupService.GetMaterialGroupByMaterialClassId(otherClass).Single().MaterialGroup);
        }

        [Fact]
        public void MaterialStandardsAreMaintainedWithUniqueCodes()
        {
            string id = NewId(), code = NewId();
            // The standard is kept under the caller's id, and the list carries its name.
            HJGL_MaterialStandardService.AddMaterialStandard(new HJGL_BS_MaterialStandard { MaterialStandardId = id, MaterialStandardCode = code, MaterialStandardName = "GB/T 8163" });
            Web.BeginRequest();
            Assert.Contains(HJGL_MaterialStandardService.GetMaterialStandardList(), x => x.MaterialStandardId == id && x.MaterialStandardName == "GB/T 8163");
            Assert.True(HJGL_MaterialStandardService.IsExitMaterialStandardCode(code, NewId()));
            Assert.False(HJGL_MaterialStandardService.IsExitMaterialStandardCode(code, id));

            // The update changes the name and adds a remark; the name is read back in a new
            // request.
            HJGL_MaterialStandardService.UpdateMaterialStandard(new HJGL_BS_MaterialStandard { MaterialStandardId = id, MaterialStandardCode = code, MaterialStandardName = "GB/T 9948", Remark = "r" });
            Web.BeginRequest();
            Assert.Equal("GB/T 9948", HJGL_MaterialStandardService.GetMaterialStandardById(id).MaterialStandardName);
            // Deleting by id makes the lookup return null.
            HJGL_MaterialStandardService.DeleteMaterialStandardById(id);
            Assert.Null(HJGL_MaterialStandardService.GetMaterialStandardById(id));
        }

        [Fact]
        public void MaterialComparisonsMapSteelsToGroupsAndAreCounted()
        {
            string ste = NewId(), wme = NewId(), wmt = NewId();
            // The caller's id is replaced by a new one, as for steels. This row has wmt in both
            // WMT_ID1 and WMT_ID2; the second row shares only the steel and WMT_ID2.
            HJGL_MaterialCompareService.AddMaterialCompare(new HJGL_BS_MaterialCompare { MaterialCompareId = "ignored", STE_ID = ste, WME_ID = wme, WMT_ID1 = wmt, WMT_ID2 = wmt, Remark = "r" });
            HJGL_MaterialCompareService.AddMaterialCompare(new HJGL_BS_MaterialCompare { STE_ID = ste, WME_ID = NewId(), WMT_ID2 = wmt });
            Web.BeginRequest();
            // Lookup by the steel and welding-method pair.
            var mc = HJGL_MaterialCompareService.GetMaterialCompare(ste, wme);
            Assert.NotEqual("ignored", mc.MaterialCompareId);
            Assert.Equal("r", HJGL_MaterialCompareService.getMaterialCompare(mc.MaterialCompareId).Remark);
            // The pair counts as taken for any other id, but not for the row's own.
            Assert.True(HJGL_MaterialCompareService.IsExistMaterialCompare(ste, wme, NewId()));
            Assert.False(HJGL_MaterialCompareService.IsExistMaterialCompare(ste, wme, mc.MaterialCompareId));
            // Counts traced: by steel both rows match, giving 2. By welding method only the first
            // matches, giving 1. By wmt both rows match, giving 2, even though the first holds it
            // twice, so a row counts once.
            Assert.Equal(2, HJGL_MaterialCompareService.GetMaterialCompareCountByste(ste));
            Assert.Equal(1, HJGL_MaterialCompareService.GetMaterialCompareCountByWME(wme));
            Assert.Equal(2, HJGL_MaterialCompareService.GetMaterialCompareCountByWMT(wmt));

            string wme2 = NewId();
            // The update moves the row to a new welding method and sends no WMT ids. The old pair
            // is then gone, and only the second row still carries wmt.
            HJGL_MaterialCompareService.updateMaterialCompare(new HJGL_BS_MaterialCompare { MaterialCompareId = mc.MaterialCompareId, STE_ID = ste, WME_ID = wme2 });
            Web.BeginRequest();
            Assert.Null(HJGL_MaterialCompareService.GetMaterialCompare(ste, wme));
            Assert.Equal(1, HJGL_MaterialCompareService.GetMaterialCompareCountByWME(wme2));
            Assert.Equal(1, HJGL_MaterialCompareService.GetMaterialCompareCountByWMT(wmt));

            // After the delete the steel has one comparison left.
            HJGL_MaterialCompareService.DeleteMaterialCompare(mc.MaterialCompareId);
            Assert.Null(HJGL_MaterialCompareService.getMaterialCompare(mc.MaterialCompareId));
            Assert.Equal(1, HJGL_MaterialCompareService.GetMaterialCompareCountByste(ste));
        }

        [Fact]
        public void WeldingMethodsAreMaintainedAndFoundByCode()
        {
            string code = NewId();
            // No WME_ID is given; the service assigns one, and the method is found by its code.
            HJGL_WeldingMethodService.AddWeldMethod(new HJGL_BS_WeldMethod { WME_Code = code, WME_Name = "GTAW" });
            Web.BeginRequest();
            var method = HJGL_WeldingMethodService.GetMethodByMethodCode(code);
            Assert.Contains(HJGL_WeldingMethodService.GetWeldMethodNameList(), x => x.WME_ID == method.WME_ID);
            Assert.True(HJGL_WeldingMethodService.IsExitWMECode(code, NewId()));
            // A null id counts as a clash, like any foreign id.
            Assert.True(HJGL_WeldingMethodService.IsExitWMECode(code, null));
            Assert.False(HJGL_WeldingMethodService.IsExitWMECode(code, method.WME_ID));

            // The update is keyed by WME_ID and read back in a new request.
            HJGL_WeldingMethodService.UpdateWeldMethod(new HJGL_BS_WeldMethod { WME_ID = method.WME_ID, WME_Code = code, WME_Name = "SMAW", WME_Remark = "r" });
            Web.BeginRequest();
            Assert.Equal("SMAW", HJGL_WeldingMethodService.GetWeldMethodByWMEID(method.WME_ID).WME_Name);
            HJGL_WeldingMethodService.DeleteWeldMethod(method.WME_ID);
            // After the delete the code no longer finds the method.
            Assert.Null(HJGL_WeldingMethodService.GetMethodByMethodCode(code));
        }

        [Fact]
        public void GrooveTypesAreMaintainedAndFoundByCode()
        {
            string code = NewId();
            // The groove type gets its id from the service and is found by code.
            HJGL_GrooveService.AddSlopeType(new HJGL_BS_SlopeType { JST_Code = code, JST_Name = "V" });
            Web.BeginRequest();
            var slope = HJGL_GrooveService.GetSlopeTypeBySlopeTypeCode(code);
            Assert.Contains(HJGL_GrooveService.GetSlopeTypeNameList(), x => x.JST_ID == slope.JST_ID);
            // Any other id clashes; the row's own does not.
            Assert.True(HJGL_GrooveService.IsExitJSTCode(code, NewId()));
            Assert.False(HJGL_GrooveService.IsExitJSTCode(code, slope.JST_ID));

            // Rename keyed by JST_ID, read back in a new request.
            HJGL_GrooveService.UpdateSlopeType(new HJGL_BS_SlopeType { JST_ID = slope.JST_ID, JST_Code = code, JST_Name = "U" });
            Web.BeginRequest();
            Assert.Equal("U", HJGL_GrooveService.GetSlopeTypeByJSTID(slope.JST_ID).JST_Name);
            // Delete, after which the lookup by id returns null.
            HJGL_GrooveService.DeleteSlopeType(slope.JST_ID);
            Assert.Null(HJGL_GrooveService.GetSlopeTypeByJSTID(slope.JST_ID));
        }

        [Fact]
        public void JointTypesAreMaintainedAndCheckedWithinTheirProjectSoft()
        {
            string code = NewId(), name = NewId(), soft = NewId();
            // The id given is replaced, and the joint type belongs to the project soft value soft.
            HJGL_WeldService.AddJointType(new HJGL_BS_JointType { JOTY_ID = "ignored", JOTY_Code = code, JOTY_Name = name, JOTY_Group = "1", ProjectSoft = soft });
            Web.BeginRequest();
            var joint = HJGL_WeldService.GetJointTypeByJointTypeName(name);
            Assert.NotEqual("ignored", joint.JOTY_ID);
            // Listing by soft gives just this type.
            Assert.Equal(new[] { joint.JOTY_ID }, HJGL_WeldService.GetJointTypeNameList(soft).Select(x => x.JOTY_ID));
            // Code checks are scoped to the soft: another id clashes within it, its own id does
            // not, and a different soft does not clash.
            Assert.True(HJGL_WeldService.IsExitJotyCode(code, NewId(), soft));
            Assert.False(HJGL_WeldService.IsExitJotyCode(code, joint.JOTY_ID, soft));
            Assert.False(HJGL_WeldService.IsExitJotyCode(code, NewId(), NewId()));

            // The update sends no ProjectSoft. The group changes but the stored soft is kept,
            // unlike the fields that the other updates here clear.
            HJGL_WeldService.UpdateJointType(new HJGL_BS_JointType { JOTY_ID = joint.JOTY_ID, JOTY_Code = code, JOTY_Name = name, JOTY_Group = "2" });
            Web.BeginRequest();
            var stored = HJGL_WeldService.GetJointTypeByID(joint.JOTY_ID);
            Assert.Equal("2", stored.JOTY_Group);
            Assert.Equal(soft, stored.ProjectSoft);
            // Delete, after which the lookup by id gives null.
            HJGL_WeldService.DeleteJointType(joint.JOTY_ID);
            Assert.Null(HJGL_WeldService.GetJointTypeByID(joint.JOTY_ID));
        }

        [Fact]
        public void MediaAreMaintainedAndFoundByCode()
        {
            string code = NewId();
            // The medium is stored without an id and found by its code.
            HJGL_MediumService.AddService(new HJGL_BS_Service { SER_Code = code, SER_Name = "蒸汽" });
            Web.BeginRequest();
            var medium = HJGL_MediumService.GetServiceByServiceCode(code);
            Assert.Contains(HJGL_MediumService.GetBSServiceList(), x => x.SER_ID == medium.SER_ID);
            // Code check: another id clashes, its own does not.
            Assert.True(HJGL_MediumService.IsExitSERCode(code, NewId()));
            Assert.False(HJGL_MediumService.IsExitSERCode(code, medium.SER_ID));

            // Rename keyed by SER_ID, read back in a new request.
            HJGL_MediumService.UpdateService(new HJGL_BS_Service { SER_ID = medium.SER_ID, SER_Code = code, SER_Name = "水" });
            Web.BeginRequest();
            Assert.Equal("水", HJGL_MediumService.GetServiceBySERID(medium.SER_ID).SER_Name);
            // After the delete the lookup by id gives null.
            HJGL_MediumService.DeleteService(medium.SER_ID);
            Assert.Null(HJGL_MediumService.GetServiceBySERID(medium.SER_ID));
        }

        [Fact]
        public void PipingClassesAreMaintainedAndFoundByCode()
        {
            string code = NewId();
            // The piping class is stored without an id and found by its code.
            HJGL_PipingClassService.AddPipingClass(new HJGL_BS_IsoClass { ISC_IsoCode = code, ISC_IsoClass = "GC1", ISC_IsoName = "n" });
            Web.BeginRequest();
            var iso = HJGL_PipingClassService.GetIsoClassByIsoClassCode(code);
            Assert.Contains(HJGL_PipingClassService.GetIsoClassNameList(), x => x.ISC_ID == iso.ISC_ID);
            // Code check as for the other tables.
            Assert.True(HJGL_PipingClassService.IsExistPipingClassCode(code, NewId()));
            Assert.False(HJGL_PipingClassService.IsExistPipingClassCode(code, iso.ISC_ID));

            // The class value changes while the name is left unset; only the class value is
            // asserted.
            HJGL_PipingClassService.UpdatePipingClass(new HJGL_BS_IsoClass { ISC_ID = iso.ISC_ID, ISC_IsoCode = code, ISC_IsoClass = "GC2" });
            Web.BeginRequest();
            Assert.Equal("GC2", HJGL_PipingClassService.GetPipingClassByPipingClassId(iso.ISC_ID).ISC_IsoClass);
            // After the delete the lookup by id gives null.
            HJGL_PipingClassService.DeletePipingClass(iso.ISC_ID);
            Assert.Null(HJGL_PipingClassService.GetPipingClassByPipingClassId(iso.ISC_ID));
        }

        [Fact]
        public void NdtTypesAreMaintainedAndRadiographyCanBeLeftOut()
        {
            string name = NewId(), code = NewId(), soft = NewId();
            // Two NDT types share a fresh name. The first has code " RT ", spaces included, and
            // its given id is replaced.
            HJGL_TestingService.AddTesting(new HJGL_BS_NDTType { NDT_ID = "ignored", NDT_Code = " RT ", NDT_Name = name, ProjectSoft = soft });
            HJGL_TestingService.AddTesting(new HJGL_BS_NDTType { NDT_Code = code, NDT_Name = name, NDT_Harm = "h", ProjectSoft = soft });
            Web.BeginRequest();
            // No service looks up NDT types by name, so the rows are read straight from the table.
            var rows = Funs.DB.HJGL_BS_NDTType.Where(x => x.NDT_Name == name).ToList();
            var rt = rows.Single(x => x.NDT_Code == " RT ");
            var ut = rows.Single(x => x.NDT_Code == code);
            Assert.DoesNotContain("ignored", rows.Select(x => x.NDT_ID));
            Assert.Contains(HJGL_TestingService.GetNDTTypeNameList(), x => x.NDT_ID == rt.NDT_ID);
            // The list without radiography leaves out the " RT " row despite its padding and keeps
            // the other row.
            var noRt = HJGL_TestingService.GetNoRtNDTTypeNameList();
            Assert.DoesNotContain(noRt, x => x.NDT_ID == rt.NDT_ID);
            Assert.Contains(noRt, x => x.NDT_ID == ut.NDT_ID);

            // Code checks are scoped to the soft, as for joint types.
            Assert.True(HJGL_TestingService.IsExitTestingCode(code, NewId(), soft));
            Assert.False(HJGL_TestingService.IsExitTestingCode(code, ut.NDT_ID, soft));
            Assert.False(HJGL_TestingService.IsExitTestingCode(code, NewId(), NewId()));

            // The update sends no NDT_Harm and no ProjectSoft: harm comes back null, and soft is
            // kept.
            HJGL_TestingService.UpdateTesting(new HJGL_BS_NDTType { NDT_ID = ut.NDT_ID, NDT_Code = code, NDT_Name = "UT" });
            // Deleting the RT row leaves the other row untouched.
            HJGL_TestingService.DeleteTesting(rt.NDT_ID);
            var stored = HJGL_TestingService.GetTestingByTestingId(ut.NDT_ID);
            Assert.Equal("UT", stored.NDT_Name);
            Assert.Null(stored.NDT_Harm);
            Assert.Equal(soft, stored.ProjectSoft);
            Assert.Null(HJGL_TestingService.GetTestingByTestingId(rt.NDT_ID));
        }

        [Fact]
        public void TestStandardsAreMaintainedAndFoundByCode()
        {
            string code = NewId();
            // The test standard is stored without an id and found by code.
            HJGL_TestStandardService.AddTestStandard(new HJGL_BS_TestStandard { TestStandardCode = code, TestStandardName = "NB/T 47013" });
            Web.BeginRequest();
            var standard = HJGL_TestStandardService.GetTestStandardByTestStandardCode(code);
            Assert.Contains(HJGL_TestStandardService.GetTestStandardNameList(), x => x.TestStandardId == standard.TestStandardId);
            // Code check as for the other tables.
            Assert.True(HJGL_TestStandardService.IsExitTestStandardCode(code, NewId()));
            Assert.False(HJGL_TestStandardService.IsExitTestStandardCode(code, standard.TestStandardId));

            // Rename keyed by id, read back in a new request.
            HJGL_TestStandardService.UpdateTestStandard(new HJGL_BS_TestStandard { TestStandardId = standard.TestStandardId, TestStandardCode = code, TestStandardName = "GB 50236" });
            Web.BeginRequest();
            Assert.Equal("GB 50236", HJGL_TestStandardService.GetTestStandardByTestStandardId(standard.TestStandardId).TestStandardName);
            // After the delete the code no longer finds the standard.
            HJGL_TestStandardService.DeleteTestStandard(standard.TestStandardId);
            Assert.Null(HJGL_TestStandardService.GetTestStandardByTestStandardCode(code));
        }

        [Fact]
        public void StandardsAreMaintainedWithUniqueCodes()
        {
            string code = NewId();
            // No id is given, so the row is found in the full list by its unique code.
            HJGL_StandardService.AddStandard(new HJGL_BS_Standard { StandardCode = code, Remark = "r" });
            Web.BeginRequest();
            var standard = HJGL_StandardService.GetStandardList().Single(x => x.StandardCode == code);
            // Code check as for the other tables.
            Assert.True(HJGL_StandardService.IsExitStandardCode(code, NewId()));
            Assert.False(HJGL_StandardService.IsExitStandardCode(code, standard.StandardId));

            // The remark changes from r to s and is read back by id.
            HJGL_StandardService.UpdateStandard(new HJGL_BS_Standard { StandardId = standard.StandardId, StandardCode = code, Remark = "s" });
            Web.BeginRequest();
            Assert.Equal("s", HJGL_StandardService.GetStandardById(standard.StandardId).Remark);
            // After the delete the lookup by id gives null.
            HJGL_StandardService.DeleteStandardById(standard.StandardId);
            Assert.Null(HJGL_StandardService.GetStandardById(standard.StandardId));
        }

        [Fact]
        public void ExecutionStandardsAreMaintained()
        {
            string id = NewId();
            // Stored under the caller's id, with Def set.
            HJGL_ExecStandardService.AddExecStandard(new HJGL_BS_ExecStandard { ExecStandardId = id, ExecStandardName = "GB 50235", Def = "d" });
            Web.BeginRequest();
            Assert.Contains(HJGL_ExecStandardService.GetExecStandardNameList(), x => x.ExecStandardId == id && x.Def == "d");
            // The update sends no Def, so Def comes back null.
            HJGL_ExecStandardService.UpdateExecStandard(new HJGL_BS_ExecStandard { ExecStandardId = id, ExecStandardName = "SH 3501" });
            Web.BeginRequest();
            var stored = HJGL_ExecStandardService.GetExecStandardById(id);
            Assert.Equal("SH 3501", stored.ExecStandardName);
            Assert.Null(stored.Def);
            // After the delete the lookup by id gives null.
            HJGL_ExecStandardService.DeleteExecStandardById(id);
            Assert.Null(HJGL_ExecStandardService.GetExecStandardById(id));
        }

        [Fact]
        public void EquipmentIsMaintainedWithUniqueCodes()
        {
            string id = NewId(), code = NewId();
            // The equipment is stored with a focal size and a line energy.
            HJGL_EquipmentService.AddEquipment(new HJGL_BS_Equipment { EquipmentId = id, EquipmentCode = code, EquipmentName = "X光机", FocalSize = "2.0", LineEnergy = "l" });
            Web.BeginRequest();
            Assert.Contains(HJGL_EquipmentService.GetEquipmentList(), x => x.EquipmentId == id && x.FocalSize == "2.0");
            // Code check as for the other tables.
            Assert.True(HJGL_EquipmentService.IsExitEquipmentCode(code, NewId()));
            Assert.False(HJGL_EquipmentService.IsExitEquipmentCode(code, id));

            // The line energy is not sent and comes back null.
            HJGL_EquipmentService.UpdateEquipment(new HJGL_BS_Equipment { EquipmentId = id, EquipmentCode = code, EquipmentName = "γ源" });
            Web.BeginRequest();
            var stored = HJGL_EquipmentService.GetEquipmentById(id);
            Assert.Equal("γ源", stored.EquipmentName);
            Assert.Null(stored.LineEnergy);
            // After the delete the lookup by id gives null.
            HJGL_EquipmentService.DeleteEquipmentById(id);
            Assert.Null(HJGL_EquipmentService.GetEquipmentById(id));
        }

        [Fact]
        public void RemakeReasonsAreKeptPerRatingAndDeletedOneAtATime()
        {
            string rating = NewId(), other = NewId(), id = NewId();
            // One reason is stored under rating and one under other.
            HJGL_RemakeReasonService.AddRemakeReason(new HJGL_BO_RemakeReason { RemakeId = id, QualityRatingId = rating, CheckMan = "m", Ghosting = "1" });
            HJGL_RemakeReasonService.AddRemakeReason(new HJGL_BO_RemakeReason { RemakeId = NewId(), QualityRatingId = other });
            Web.BeginRequest();
            // The lookup by rating returns the row stored under the caller's RemakeId.
            var reason = HJGL_RemakeReasonService.GetRemakeReasonByQualityRatingId(rating);
            Assert.Equal(id, reason.RemakeId);

            // The update moves the first reason to other, so rating has none and other has two.
            HJGL_RemakeReasonService.UpdateRemakeReason(new HJGL_BO_RemakeReason { RemakeId = id, QualityRatingId = other, Ghosting = "3" });
            Web.BeginRequest();
            Assert.Null(HJGL_RemakeReasonService.GetRemakeReasonByQualityRatingId(rating));
            Assert.Equal(2, Funs.DB.HJGL_BO_RemakeReason.Count(x => x.QualityRatingId == other));

            // Each delete by rating removes one row: the first call takes two down to one, and the
            // second call removes the last.
            HJGL_RemakeReasonService.DeleteRemakeReasonByQualityRatingId(other);
            Assert.Equal(1, Funs.DB.HJGL_BO_RemakeReason.Count(x => x.QualityRatingId == other));
            HJGL_RemakeReasonService.DeleteRemakeReasonByQualityRatingId(other);
            Assert.Null(HJGL_RemakeReasonService.GetRemakeReasonByQualityRatingId(other));
        }

        [Fact]
        public void PipeSizesAreFoundByNominalAndOuterDiameter()
        {
            string code = NewId(), dn = NewId();
            // A diameter unique to this code and above 10000: the hash, read as unsigned, divided
            // by 1000 and added to 10000. A hash of 123456 gives 10123.456, and a hash of -1 wraps
            // to 4294967295, giving 4304967.295.
            decimal dia = 10000m + (decimal)(uint)code.GetHashCode() / 1000m;
            // The id given is replaced, so the row is read back by its code.
            HJGL_ControlService.AddSchTab(new HJGL_BS_SchTab { BST_ID = "ignored", BST_Code = code, BST_DN = dn, BST_Dia = dia, BST_Inch = 2.5m, BST_Sch40 = 5.16m });
            Web.BeginRequest();
            var row = Funs.DB.HJGL_BS_SchTab.Single(x => x.BST_Code == code);
            Assert.NotEqual("ignored", row.BST_ID);
            Assert.Equal(5.16m, HJGL_ControlService.GetSchTabByBSTID(row.BST_ID).BST_Sch40);
            // Size by nominal diameter and size by outer diameter both return BST_Inch.
            Assert.Equal(2.5m, HJGL_ControlService.GetSizeByDn(dn));
            Assert.Equal(2.5m, HJGL_ControlService.GetSizeByDia(dia));
            // An unknown DN and a diameter 0.0001 off both give null, so the diameter must match
            // exactly.
            Assert.Null(HJGL_ControlService.GetSizeByDn(NewId()));
            Assert.Null(HJGL_ControlService.GetSizeByDia(dia + 0.0001m));
            // Diameter check: another id clashes, the row's own does not.
            Assert.True(HJGL_ControlService.IsExitBST_Dia(dia, NewId()));
            Assert.False(HJGL_ControlService.IsExitBST_Dia(dia, row.BST_ID));

            // Inch changes to 3, and Sch40 is not sent, which clears it.
            HJGL_ControlService.UpdateSchTab(new HJGL_BS_SchTab { BST_ID = row.BST_ID, BST_Code = code, BST_DN = dn, BST_Dia = dia, BST_Inch = 3m });
            Web.BeginRequest();
            Assert.Equal(3m, HJGL_ControlService.GetSizeByDn(dn));
            Assert.Null(HJGL_ControlService.GetSchTabByBSTID(row.BST_ID).BST_Sch40);
            // After the delete the diameter finds nothing.
            HJGL_ControlService.DeleteSchTab(row.BST_ID);
            Assert.Null(HJGL_ControlService.GetSizeByDia(dia));
        }

        [Fact]
        public void WeldControlRulesAreFoundByExecStandardAndPipingClass()
        {
            string exec = NewId(), isc = NewId(), isc2 = NewId(), id = NewId(), blank = NewId();
            // Three rules: id has exec and isc, blank has an empty exec standard and isc, and the
            // third is for isc2 with its exec standard left null.
            HJGL_WeldControlService.AddWeldControl(new HJGL_BS_WeldControl { WeldControlId = id, ExecStandardId = exec, ISC_ID = isc, JotyId = "B", Joty_Rate = "100%", Joty_Level = "II" });
            HJGL_WeldControlService.AddWeldControl(new HJGL_BS_WeldControl { WeldControlId = blank, ExecStandardId = "", ISC_ID = isc });
            HJGL_WeldControlService.AddWeldControl(new HJGL_BS_WeldControl { WeldControlId = NewId(), ISC_ID = isc2 });
            Web.BeginRequest();
            Assert.Equal("100%", HJGL_WeldControlService.GetWeldControlById(id).Joty_Rate);
            // This call returns a count of rules for the exec standard: 1 here, 0 for an unknown
            // one.
            Assert.Equal(1, HJGL_WeldControlService.GetWeldControlByExecStandardId(exec));
            Assert.Equal(0, HJGL_WeldControlService.GetWeldControlByExecStandardId(NewId()));
            // With both ids given, the rule with that pair is found.
            Assert.Equal(id, HJGL_WeldControlService.GEtWeldControlByISCIDAndExecStandardId(isc, exec).WeldControlId);
            // Without an exec standard id, the lookup finds the rule stored with an empty one.
            Assert.Equal(blank, HJGL_WeldControlService.GEtWeldControlByISCIDAndExecStandardId(isc).WeldControlId);
            // The isc2 rule, whose exec standard is null rather than empty, is not found that way.
            Assert.Null(HJGL_WeldControlService.GEtWeldControlByISCIDAndExecStandardId(isc2));

            // The update sets the C-joint fields and omits Joty_Rate, which comes back null.
            HJGL_WeldControlService.UpdateWeldControl(new HJGL_BS_WeldControl { WeldControlId = id, ExecStandardId = exec, ISC_ID = isc, JotyId_C = "C", Joty_C_Rate = "5%" });
            Web.BeginRequest();
            var stored = HJGL_WeldControlService.GetWeldControlById(id);
            Assert.Equal("5%", stored.Joty_C_Rate);
            Assert.Null(stored.Joty_Rate);
            // After the delete the exec standard has no rules.
            HJGL_WeldControlService.DeleteWeldControlById(id);
            Assert.Equal(0, HJGL_WeldControlService.GetWeldControlByExecStandardId(exec));
        }
    }
}
