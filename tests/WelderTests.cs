/*
 * Tests for the welder service HJGL_PersonManageService and for DataInTempService, which stages
 * import rows. Welders are made through AddWelder with fresh codes, units and identity cards, so
 * each query sees only this test's rows. Project_Welder and Weld_UsingPlan rows are written
 * straight to Funs.DB to set up the list and plan queries. The tests pin down which fields the add
 * and update methods copy, how the lists are filtered and ordered, that deleting a welder removes
 * the files named in its AttachUrl, and how fingerprint and face-training marks are stored.
 */
using System;
using System.IO;
using System.Linq;
using Model;
using Xunit;

namespace BLL.Tests
{
    public class WelderTests : WebTest
    {
        /// <summary>
        /// Adds an on-guard welder through the service and reads it back by code. The service
        /// assigns WED_ID itself, so this read is how callers get it. Single throws unless exactly
        /// one welder holds the code, which a fresh code ensures.
        /// </summary>
        private static HJGL_BS_Welder AddWelder(string code, string unitId, string identityCard)
        {
            HJGL_PersonManageService.AddBSWelder(new HJGL_BS_Welder { WED_Code = code, WED_Name = "W" + code, WED_Unit = unitId, IdentityCard = identityCard, WED_IfOnGuard = true });
            return Funs.DB.HJGL_BS_Welder.Single(x => x.WED_Code == code);
        }

        /// <summary>
        /// Writes the row directly, with nullable IsSelected and IsApprove, so the list tests can
        /// cover null as well as true and false.
        /// </summary>
        private static void AddProjectWelder(string projectId, string welderId, bool? isSelected, bool? isApprove)
        {
            Funs.DB.Project_Welder.InsertOnSubmit(new Project_Welder { ProjectWelderId = NewId(), ProjectId = projectId, WED_ID = welderId, IsSelected = isSelected, IsApprove = isApprove });
            Funs.DB.SubmitChanges();
        }

        [Fact]
        public void WeldersAreAddedUpdatedAndCheckedByCodeAndIdentityCard()
        {
            string code = NewId(), card = NewId(), unit = NewId(), edu = NewId();
            // WED_ID, AttachUrl, MyFinger and IsFaceTrain are filled in to show that the add
            // method assigns its own id and leaves those three fields unset.
            HJGL_PersonManageService.AddBSWelder(new HJGL_BS_Welder
            {
                WED_ID = "ignored", WED_Code = code, WED_Name = "张三", WED_Unit = unit, EDU_ID = edu, IdentityCard = card, ProjectId = "p",
                WED_IfOnGuard = true, ThicknessMax = 12.5m, MaxHanTiao = 3m, IsOAM = true,
                AttachUrl = "a.jpg", MyFinger = "f", IsFaceTrain = true
            });
            Web.BeginRequest();
            var welder = HJGL_PersonManageService.GetWelderByIdentityCard(card);
            Assert.NotEqual("ignored", welder.WED_ID);
            Assert.Equal(12.5m, welder.ThicknessMax);
            Assert.Null(welder.AttachUrl);
            Assert.Null(welder.MyFinger);
            Assert.Null(welder.IsFaceTrain);
            // The second argument is a welder id to exclude. With null, any holder of the code
            // counts. With the welder's own id, its own row does not count, which is the check
            // needed when a record is edited.
            Assert.True(HJGL_PersonManageService.IsExistWEDCode(code, null));
            Assert.False(HJGL_PersonManageService.IsExistWEDCode(code, welder.WED_ID));
            Assert.True(HJGL_PersonManageService.IsExistIdentityCard(card, null));
            Assert.False(HJGL_PersonManageService.IsExistIdentityCard(card, welder.WED_ID));
            Assert.False(HJGL_PersonManageService.IsExistIdentityCard(NewId(), null));
            // Counts the welders holding this EDU_ID. The fresh edu id makes the count exactly 1.
            Assert.Equal(1, HJGL_PersonManageService.GetPersonByeduId(edu));

            // The update turns WED_IfOnGuard off, renames the welder, and passes ProjectId "q" and
            // a new AttachUrl, with no EDU_ID or ThicknessMax.
            HJGL_PersonManageService.UpdateBSWelder(new HJGL_BS_Welder { WED_ID = welder.WED_ID, WED_Code = code, WED_Name = "李四", WED_Unit = unit, IdentityCard = card, WED_IfOnGuard = false, ProjectId = "q", AttachUrl = "b.jpg" });
            Web.BeginRequest();
            // After this update the lookup by identity card finds nothing, although the card
            // itself is unchanged.
            Assert.Null(HJGL_PersonManageService.GetWelderByIdentityCard(card));
            var stored = HJGL_PersonManageService.GetWelderByWenId(welder.WED_ID);
            Assert.Equal("李四", stored.WED_Name);
            // ProjectId is not copied by the update and stays "p". ThicknessMax and EDU_ID are
            // overwritten with null, which is why the count by edu drops from 1 to 0 below.
            Assert.Equal("p", stored.ProjectId);
            Assert.Equal("b.jpg", stored.AttachUrl);
            Assert.Null(stored.ThicknessMax);
            Assert.Equal(1, HJGL_PersonManageService.GetPersonByUnitId(unit));
            Assert.Equal(0, HJGL_PersonManageService.GetPersonByeduId(edu));

            // UpdateBSWelderItem copies ThicknessMin and AttachUrl but not WED_Name. The null
            // AttachUrl here therefore clears "b.jpg", while the name "x" is ignored.
            HJGL_PersonManageService.UpdateBSWelderItem(new HJGL_BS_Welder { WED_ID = welder.WED_ID, ThicknessMin = 2m, WED_Name = "x" });
            Web.BeginRequest();
            stored = HJGL_PersonManageService.GetWelderByWenId(welder.WED_ID);
            Assert.Equal(2m, stored.ThicknessMin);
            Assert.Equal("李四", stored.WED_Name);
            Assert.Null(stored.AttachUrl);
        }

        [Fact]
        public void DeletingAWelderRemovesItsAttachmentFiles()
        {
            // Files are put where the delete looks for them, under Funs.RootPath in
            // FileUpload/Welder. A third file is not named by the welder and must survive.
            string dir = Path.Combine(Funs.RootPath, "FileUpload", "Welder");
            Directory.CreateDirectory(dir);
            string first = NewId() + ".jpg", second = NewId() + ".pdf", kept = NewId() + ".jpg";
            foreach (string name in new[] { first, second, kept })
            {
                File.WriteAllText(Path.Combine(dir, name), "x");
            }
            var welder = AddWelder(NewId(), NewId(), NewId());
            // AttachUrl is a comma-separated list that mixes a "~/" prefixed path, a plain
            // relative path and a file that does not exist. Delete has to handle all three forms.
            HJGL_PersonManageService.UpdateBSWelderItem(new HJGL_BS_Welder { WED_ID = welder.WED_ID, AttachUrl = "~/FileUpload/Welder/" + first + ",FileUpload/Welder/" + second + ",FileUpload/Welder/missing.jpg" });
            Web.BeginRequest();

            HJGL_PersonManageService.DeleteBSWelder(welder.WED_ID);
            // A second delete of a welder already gone must not throw.
            HJGL_PersonManageService.DeleteBSWelder(welder.WED_ID);
            Web.BeginRequest();
            Assert.Null(HJGL_PersonManageService.GetWelderByWenId(welder.WED_ID));
            Assert.False(File.Exists(Path.Combine(dir, first)));
            Assert.False(File.Exists(Path.Combine(dir, second)));
            // Only the files listed in AttachUrl are removed.
            Assert.True(File.Exists(Path.Combine(dir, kept)));
        }

        [Fact]
        public void WelderListsFollowUnitsAndApprovedProjectWelders()
        {
            // All codes share the prefix g, so the suffixes -0 to -4 fix their sort order. Unit
            // and project ids are fresh.
            string g = NewId(), unit = NewId(), project = NewId(), other = NewId();
            var a = AddWelder(g + "-1", unit, NewId());
            var b = AddWelder(g + "-2", unit, NewId());
            var c = AddWelder(g + "-0", NewId(), NewId());
            var d = AddWelder(g + "-3", unit, NewId());
            AddWelder(g + "-4", unit, NewId());
            // The setup gives one case per filter. a is selected and approved here and also in
            // another project. b is not approved. c belongs to another unit. d has IsSelected
            // null. The -4 welder has no Project_Welder row.
            AddProjectWelder(project, a.WED_ID, true, true);
            AddProjectWelder(other, a.WED_ID, true, true);
            AddProjectWelder(project, b.WED_ID, true, false);
            AddProjectWelder(project, c.WED_ID, true, true);
            AddProjectWelder(project, d.WED_ID, null, true);
            Web.BeginRequest();

            var byUnit = HJGL_PersonManageService.GetWelderByUnit(unit);
            // The -4 welder of this unit, which has no Project_Welder row, is left out. Both sides
            // are sorted because the list's own order is not asserted.
            Assert.Equal(new[] { a.WED_ID, b.WED_ID, d.WED_ID }.OrderBy(x => x), byUnit.Select(x => x.Value).OrderBy(x => x));
            // Item text has the form name(code).
            Assert.Contains(byUnit, x => x.Value == a.WED_ID && x.Text == "W" + g + "-1(" + g + "-1)");
            // An unknown unit gives null rather than an empty list.
            Assert.Null(HJGL_PersonManageService.GetWelderByUnit(NewId()));

            var codes = HJGL_PersonManageService.GetProjectWelderCodeList(project);
            // Only c and a, the two rows that are both selected and approved, are listed. They are
            // ordered by code, so -0 comes first. a appears once despite its row in another
            // project, and the item values here are codes.
            Assert.Equal(new[] { g + "-0", g + "-1" }, codes.Select(x => x.Value));
            Assert.Equal("W" + g + "-0(" + g + "-0)", codes[0].Text);
            // The same welders in the same code order, but with WED_ID as the value.
            Assert.Equal(new[] { c.WED_ID, a.WED_ID }, HJGL_PersonManageService.GetProjectWelderList(project).Select(x => x.Value));
            // The unit filter drops c, leaving a.
            Assert.Equal(new[] { a.WED_ID }, HJGL_PersonManageService.GetProjectWelderCodeListByUnitId(project, unit).Select(x => x.Value));
            // Unlike GetWelderByUnit, an unknown project gives an empty list.
            Assert.Empty(HJGL_PersonManageService.GetProjectWelderList(NewId()));
        }

        [Fact]
        public void UsingPlanGivesItsOneOrTwoWelders()
        {
            var one = AddWelder(NewId(), NewId(), NewId());
            var two = AddWelder(NewId(), NewId(), NewId());
            string pair = NewId(), single = NewId();
            Funs.DB.Weld_UsingPlan.InsertOnSubmit(new Weld_UsingPlan { UsingPlanId = pair, UsingManOne = one.WED_ID, UsingManTwo = two.WED_ID });
            // This plan names only UsingManOne as a welder.
            Funs.DB.Weld_UsingPlan.InsertOnSubmit(new Weld_UsingPlan { UsingPlanId = single, UsingManOne = two.WED_ID, UsingManTwo = "" });
            Funs.DB.SubmitChanges();
            Web.BeginRequest();

            var items = HJGL_PersonManageService.GetWelderByUsingPlan(pair);
            // Items come back as man one, then man two, and their text is the name alone, without
            // the code.
            Assert.Equal(new[] { one.WED_ID, two.WED_ID }, items.Select(x => x.Value));
            Assert.Equal(one.WED_Name, items[0].Text);
            Assert.Equal(new[] { two.WED_ID }, HJGL_PersonManageService.GetWelderByUsingPlan(single).Select(x => x.Value));
            // An unknown plan gives null.
            Assert.Null(HJGL_PersonManageService.GetWelderByUsingPlan(NewId()));
        }

        [Fact]
        public void FingerprintAndFaceTrainingMarksAreStored()
        {
            string unit = NewId(), card = NewId();
            var welder = AddWelder(NewId(), unit, card);
            // sameCard shares the identity card of welder but is in another unit. noCard has no
            // identity card at all.
            var sameCard = AddWelder(NewId(), NewId(), card);
            var otherCard = AddWelder(NewId(), unit, NewId());
            var noCard = AddWelder(NewId(), unit, null);
            Web.BeginRequest();

            HJGL_PersonManageService.WelderFinger(welder.WED_ID, "finger-template");
            // An empty template is still stored.
            HJGL_PersonManageService.WelderFinger(otherCard.WED_ID, "");
            Web.BeginRequest();
            Assert.Equal("finger-template", HJGL_PersonManageService.GetWelderByWenId(welder.WED_ID).MyFinger);
            // The unit's list holds welder and otherCard, even though otherCard's template is
            // empty. noCard, which never had WelderFinger called, is left out, and sameCard is in
            // another unit.
            var enrolled = HJGL_PersonManageService.GetFingerWelderList(unit).Select(x => x.WED_ID).OrderBy(x => x);
            Assert.Equal(new[] { welder.WED_ID, otherCard.WED_ID }.OrderBy(x => x), enrolled);

            // Marking welder also marks sameCard, which holds the same identity card, but not
            // otherCard. noCard, with no card, is marked only itself.
            HJGL_PersonManageService.UpdateBSWelderIsFaceTrain(new HJGL_BS_Welder { WED_ID = welder.WED_ID, IsFaceTrain = true });
            HJGL_PersonManageService.UpdateBSWelderIsFaceTrain(new HJGL_BS_Welder { WED_ID = noCard.WED_ID, IsFaceTrain = true });
            Web.BeginRequest();
            Assert.True(HJGL_PersonManageService.GetWelderByWenId(welder.WED_ID).IsFaceTrain);
            Assert.True(HJGL_PersonManageService.GetWelderByWenId(sameCard.WED_ID).IsFaceTrain);
            Assert.Null(HJGL_PersonManageService.GetWelderByWenId(otherCard.WED_ID).IsFaceTrain);
            Assert.True(HJGL_PersonManageService.GetWelderByWenId(noCard.WED_ID).IsFaceTrain);
            // Setting false stores false rather than clearing the mark to null.
            HJGL_PersonManageService.UpdateBSWelderIsFaceTrain(new HJGL_BS_Welder { WED_ID = welder.WED_ID, IsFaceTrain = false });
            Web.BeginRequest();
            Assert.False(HJGL_PersonManageService.GetWelderByWenId(welder.WED_ID).IsFaceTrain);
        }

        [Fact]
        public void ImportRowsAreStagedUpdatedAndClearedPerProjectUserAndType()
        {
            string project = NewId(), user = NewId(), id = NewId(), second = NewId(), otherType = NewId();
            // Two rows of type "1" and one of type "2" share a project and user, so the scoped
            // delete below can be seen to spare the other type.
            DataInTempService.AddDataInTemp(new HJGL_Sys_DataInTemp { TempId = id, ProjectId = project, UserId = user, Type = "1", RowNo = 2, Value1 = "a", Value35 = "z" });
            DataInTempService.AddDataInTemp(new HJGL_Sys_DataInTemp { TempId = second, ProjectId = project, UserId = user, Type = "1", RowNo = 3 });
            DataInTempService.AddDataInTemp(new HJGL_Sys_DataInTemp { TempId = otherType, ProjectId = project, UserId = user, Type = "2" });
            Web.BeginRequest();
            var row = DataInTempService.GetDataInTempByTempId(id);
            Assert.Equal("z", row.Value35);

            // The update copies the Value fields, so Value35, left unset, is cleared. RowNo, Type
            // and ProjectId are not copied and keep their first values.
            DataInTempService.UpdateDataInTemp(new HJGL_Sys_DataInTemp { TempId = id, UserId = user, Value1 = "b", RowNo = 9, Type = "2", ProjectId = NewId() });
            Web.BeginRequest();
            row = DataInTempService.GetDataInTempByTempId(id);
            Assert.Equal("b", row.Value1);
            Assert.Null(row.Value35);
            Assert.Equal(2, row.RowNo);
            Assert.Equal("1", row.Type);
            Assert.Equal(project, row.ProjectId);

            DataInTempService.DeleteDataInTempByDataInTempID(second);
            Web.BeginRequest();
            Assert.Null(DataInTempService.GetDataInTempByTempId(second));
            // Removes only the type "1" rows of this project and user. The second call finds none
            // and must not throw.
            DataInTempService.DeleteDataInTempByProjectIdUserId(project, user, "1");
            DataInTempService.DeleteDataInTempByProjectIdUserId(project, user, "1");
            Web.BeginRequest();
            Assert.Null(DataInTempService.GetDataInTempByTempId(id));
            Assert.NotNull(DataInTempService.GetDataInTempByTempId(otherType));
        }
    }
}
