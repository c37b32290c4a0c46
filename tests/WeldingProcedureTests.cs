/*
 * Tests for the welding-procedure services and for the file-control services that hold standards
 * and regulations. Most tests add a record, then update it with a sparse object to show which
 * columns the update overwrites and which it keeps, then delete it. Records that own files get a
 * real file under Funs.RootPath from NewFile and an AttachFile row from Attach, with a fixed menu
 * id per record kind. The tests can then check that delete removes the record's own file, its
 * attachment files and its AttachFile rows. The match tests check when
 * InsertMatchedProcedureMaterial turns a joint into a new row.
 */
using System;
using System.IO;
using System.Linq;
using Model;
using Xunit;

namespace BLL.Tests
{
    public class WeldingProcedureTests : WebTest
    {
        private static string NewFile()
        {
            // A relative path is returned because that is the form AttachUrl holds. Exists
            // resolves it against Funs.RootPath the same way.
            string url = "FileUpload/" + NewId() + ".txt";
            string path = Path.Combine(Funs.RootPath, url);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, "x");
            return url;
        }

        private static bool Exists(string url)
        {
            return File.Exists(Path.Combine(Funs.RootPath, url));
        }

        /// <summary>
        /// A file attached to a record under a menu.
        /// </summary>
        private static AttachFile Attach(string keyId, string menuId)
        {
            // The row points at a file that really exists, so a delete can be seen to remove both
            // the file and the row.
            return Insert(new AttachFile { AttachFileId = NewId(), ToKeyId = keyId, MenuId = menuId, AttachUrl = NewFile() });
        }

        private static void AssertAttachmentsGone(AttachFile file)
        {
            // A new request is begun before the AttachFile row is looked for.
            Web.BeginRequest();
            Assert.False(Exists(file.AttachUrl));
            Assert.Null(Funs.DB.AttachFile.FirstOrDefault(x => x.AttachFileId == file.AttachFileId));
        }

        [Fact]
        public void ProceduresAreKeptWithUniqueCodesAndTheirDeleteRemovesTheirAttachments()
        {
            string id = NewId(), code = "WPS-" + NewId();
            HJGL_WeldingManage_WeldingProcedureService.AddWeldingProcedure(new HJGL_WeldingProcedure_WeldingProcedure { WeldingProcedureId = id, WeldingProcedureCode = code, MinImpactDia = 10.5m, Remark = "r" });
            Web.BeginRequest();
            var stored = HJGL_WeldingManage_WeldingProcedureService.GetWeldingProcedureById(id);
            Assert.Equal(10.5m, stored.MinImpactDia);

            // IsWeldingProcedureCode reports whether a procedure other than the given id holds the
            // code. Its own id gives false. A null or different id gives true. A fresh code gives
            // false.
            Assert.False(HJGL_WeldingManage_WeldingProcedureService.IsWeldingProcedureCode(id, code));
            Assert.True(HJGL_WeldingManage_WeldingProcedureService.IsWeldingProcedureCode(null, code));
            Assert.True(HJGL_WeldingManage_WeldingProcedureService.IsWeldingProcedureCode(NewId(), code));
            Assert.False(HJGL_WeldingManage_WeldingProcedureService.IsWeldingProcedureCode(null, NewId()));

            // The update object has no Remark or MinImpactDia, and the stored row takes those
            // nulls, so an update overwrites every column.
            HJGL_WeldingManage_WeldingProcedureService.UpdateWeldingProcedure(new HJGL_WeldingProcedure_WeldingProcedure { WeldingProcedureId = id, WeldingProcedureCode = code, Bend = "ok" });
            Web.BeginRequest();
            stored = HJGL_WeldingManage_WeldingProcedureService.GetWeldingProcedureById(id);
            Assert.Equal("ok", stored.Bend);
            Assert.Null(stored.Remark);
            Assert.Null(stored.MinImpactDia);

            // The attachment is filed under the procedure's id and a fixed menu id. Deleting the
            // procedure has to remove it along with its file.
            var file = Attach(id, "63CD1C52-1A87-4946-9CA7-8C3C2CB0CA2E");
            HJGL_WeldingManage_WeldingProcedureService.DeleteWeldingProcedureById(id);
            AssertAttachmentsGone(file);
            Assert.Null(HJGL_WeldingManage_WeldingProcedureService.GetWeldingProcedureById(id));
        }

        [Fact]
        public void WeldingProcessCardsAreAddedUpdatedAndDeleted()
        {
            string id = NewId();
            HJGL_WeldingProcessCardService.AddWeldingProcessCard(new HJGL_WeldingProcedure_WeldingProcessCard { WeldingProcessCardId = id, WeldingProcessCardCode = "C-1", WeldCurrent6 = "120" });
            Web.BeginRequest();
            var card = HJGL_WeldingProcessCardService.GetWeldingProcessCardById(id);
            Assert.Equal("120", card.WeldCurrent6);

            // The loaded card is changed and passed back whole, so no other column is lost in the
            // update.
            card.WeldCurrent6 = "130";
            HJGL_WeldingProcessCardService.UpdateWeldingProcessCard(card);
            Web.BeginRequest();
            Assert.Equal("130", HJGL_WeldingProcessCardService.GetWeldingProcessCardById(id).WeldCurrent6);

            HJGL_WeldingProcessCardService.DeleteWeldingProcessCardById(id);
            // Deleting an id that is already gone must not throw.
            HJGL_WeldingProcessCardService.DeleteWeldingProcessCardById(id);
            Web.BeginRequest();
            Assert.Null(HJGL_WeldingProcessCardService.GetWeldingProcessCardById(id));
        }

        [Fact]
        public void WeldRepairCardsAreFoundByJointAndInTheirViewAndKeepTheirFlag()
        {
            string id = NewId(), jotId = NewId();
            // Flag starts as "1", and the update below tries to change it.
            HJGL_WeldRepairCardService.AddWeldRepairCard(new HJGL_WeldingProcedure_WeldRepairCard { WeldRepairCardId = id, JOT_ID = jotId, WeldRepairCardCode = "F-1", RepairNum = 1, Dosage4 = "2", AfterTemp6 = "200", Flag = "1" });
            Web.BeginRequest();
            // The card can be found by its joint id, and also through its view by card id.
            Assert.Equal(id, HJGL_WeldRepairCardService.GetWeldingRepairCardByJotId(jotId).WeldRepairCardId);
            Assert.Equal(id, HJGL_WeldRepairCardService.GetWeldRepairCardViewById(id).WeldRepairCardId);
            var card = HJGL_WeldRepairCardService.GetWeldRepairCardById(id);
            Assert.Equal("200", card.AfterTemp6);
            Assert.Equal(1, card.RepairNum);

            // The update copies RepairNum but not Flag, which stays "1", and clears AfterTemp6,
            // which is left unset here.
            HJGL_WeldRepairCardService.UpdateWeldRepairCard(new HJGL_WeldingProcedure_WeldRepairCard { WeldRepairCardId = id, JOT_ID = jotId, RepairNum = 2, Flag = "2" });
            Web.BeginRequest();
            card = HJGL_WeldRepairCardService.GetWeldRepairCardById(id);
            Assert.Equal(2, card.RepairNum);
            Assert.Null(card.AfterTemp6);
            Assert.Equal("1", card.Flag);

            HJGL_WeldRepairCardService.DeleteWeldRepairCardById(id);
            Web.BeginRequest();
            Assert.Null(HJGL_WeldRepairCardService.GetWeldRepairCardById(id));
            Assert.Null(HJGL_WeldRepairCardService.GetWeldRepairCardViewById(id));
            // After the delete, all three lookups, by id, through the view and by joint, give
            // null.
            Assert.Null(HJGL_WeldRepairCardService.GetWeldingRepairCardByJotId(jotId));
        }

        [Fact]
        public void JointImagesAreListedByNameAndTheirDeleteRemovesTheirAttachments()
        {
            string id = NewId();
            HJGL_JointImageService.AddJointImage(new HJGL_WeldingProcedure_JointImage { JointImageId = id, JointImageName = "V-" + id, Remark = "r" });
            // The update overwrites the name and clears Remark, which the update object leaves
            // unset.
            HJGL_JointImageService.UpdateJointImage(new HJGL_WeldingProcedure_JointImage { JointImageId = id, JointImageName = "A-" + id });
            Web.BeginRequest();
            var image = HJGL_JointImageService.GetJointImageById(id);
            Assert.Equal("A-" + id, image.JointImageName);
            Assert.Null(image.Remark);
            string other = NewId();
            // This name is a proper prefix of the first image's name, so an ascending sort by name
            // puts this image first. The list is filtered down to the two ids so that other images
            // do not disturb the order.
            HJGL_JointImageService.AddJointImage(new HJGL_WeldingProcedure_JointImage { JointImageId = other, JointImageName = "A-" + id.Substring(0, 8) });
            var ids = HJGL_JointImageService.GetJointImageList().Select(x => x.JointImageId).Where(x => x == id || x == other);
            Assert.Equal(new[] { other, id }, ids);

            var file = Attach(id, "D43D24E2-2A7F-4DB2-8725-FB4317A98A13");
            HJGL_JointImageService.DeleteJointImageById(id);
            AssertAttachmentsGone(file);
            Assert.Null(HJGL_JointImageService.GetJointImageById(id));
        }

        [Fact]
        public void JointImageItemsAreListedByCodeDescendingAndStayWithTheirImage()
        {
            string imageId = NewId(), first = NewId(), second = NewId();
            HJGL_JointImageItemService.AddJointImageItem(new HJGL_WeldingProcedure_JointImageItem { JointImageItemId = first, JointImageId = imageId, Code = "1", WeldCurrent = "90" });
            HJGL_JointImageItemService.AddJointImageItem(new HJGL_WeldingProcedure_JointImageItem { JointImageItemId = second, JointImageId = imageId, Code = "2" });
            // Items are listed by Code, descending, so code "2" comes before code "1".
            Assert.Equal(new[] { second, first }, HJGL_JointImageItemService.GetJointImageItemListByJointImageId(imageId).Select(x => x.JointImageItemId));

            // The update does not copy JointImageId, so the item stays with its image. It clears
            // WeldCurrent, and the new code "3" moves this item ahead of code "2".
            HJGL_JointImageItemService.UpdateJointImageItem(new HJGL_WeldingProcedure_JointImageItem { JointImageItemId = first, JointImageId = NewId(), Code = "3" });
            Web.BeginRequest();
            var item = HJGL_JointImageItemService.GetJointImageItemById(first);
            Assert.Equal(imageId, item.JointImageId);
            Assert.Null(item.WeldCurrent);
            Assert.Equal(new[] { first, second }, HJGL_JointImageItemService.GetJointImageItemListByJointImageId(imageId).Select(x => x.JointImageItemId));

            HJGL_JointImageItemService.DeleteJointImageItemById(first);
            Web.BeginRequest();
            Assert.Null(HJGL_JointImageItemService.GetJointImageItemById(first));
            // An item is re-added under a deleted id, then the delete by image removes every item
            // of that image.
            HJGL_JointImageItemService.AddJointImageItem(new HJGL_WeldingProcedure_JointImageItem { JointImageItemId = first, JointImageId = imageId, Code = "1" });
            HJGL_JointImageItemService.DeleteJointImageItemByJointImageId(imageId);
            Web.BeginRequest();
            Assert.Empty(HJGL_JointImageItemService.GetJointImageItemListByJointImageId(imageId));
        }

        [Fact]
        public void MatchesAreTakenFromJointsOnceAndLeadBackToAWeldedJoint()
        {
            string projectId = NewId(), steelId = NewId(), methodId = NewId();
            // The joint's JOT_Sch "5.0" becomes a thickness of 5.0, and IS_Proess "1" becomes
            // IsHotTreatment true.
            var joint = new HJGL_PW_JointInfo { JOT_ID = NewId(), ProjectId = projectId, STE_ID = steelId, WME_ID = methodId, JOT_JointDesc = "Φ89×5", JOT_Sch = "5.0", JOT_Dia = 89, JOT_Location = "A", IS_Proess = "1", JOT_WeldMat = "ER50" };
            HJGL_MatchedProcedureMaterialService.InsertMatchedProcedureMaterial(joint);
            // The second call differs only in JOT_Location and adds no row. The single match keeps
            // location "A" from the first call.
            joint.JOT_Location = "B";
            HJGL_MatchedProcedureMaterialService.InsertMatchedProcedureMaterial(joint);
            Web.BeginRequest();
            var match = Funs.DB.HJGL_WeldingProcedure_MatchedProcedureMaterial.Where(x => x.ProjectId == projectId).ToList().Single();
            Assert.Equal(5.0m, match.Thickness);
            Assert.Equal("A", match.WeldingPosition);
            Assert.True(match.IsHotTreatment);

            // Changing IS_Proess and then JOT_Sch each adds a row, giving three rows from four
            // calls.
            joint.IS_Proess = "0";
            HJGL_MatchedProcedureMaterialService.InsertMatchedProcedureMaterial(joint);
            joint.JOT_Sch = "6";
            HJGL_MatchedProcedureMaterialService.InsertMatchedProcedureMaterial(joint);
            Web.BeginRequest();
            Assert.Equal(3, Funs.DB.HJGL_WeldingProcedure_MatchedProcedureMaterial.Count(x => x.ProjectId == projectId));

            // The joint has only been passed as an object so far. Until it is inserted into
            // HJGL_PW_JointInfo, the lookup from the match gives null.
            Assert.Null(HJGL_MatchedProcedureMaterialService.GetJointInfoByMatchedProcedureMaterialId(match.MatchedProcedureMaterialId));
            Funs.DB.HJGL_PW_JointInfo.InsertOnSubmit(joint);
            Funs.DB.SubmitChanges();
            Assert.Equal(joint.JOT_ID, HJGL_MatchedProcedureMaterialService.GetJointInfoByMatchedProcedureMaterialId(match.MatchedProcedureMaterialId).JOT_ID);
            // An unknown match id gives an object whose JOT_ID is null, not null itself, so
            // callers must test JOT_ID.
            Assert.Null(HJGL_MatchedProcedureMaterialService.GetJointInfoByMatchedProcedureMaterialId(NewId()).JOT_ID);
            Assert.NotNull(HJGL_MatchedProcedureMaterialService.GetMatchedProcedureMaterialViewById(match.MatchedProcedureMaterialId));
        }

        [Fact]
        public void MatchesAreUpdatedWithoutTheirFlagAndDeleted()
        {
            string id = NewId(), procedureId = NewId();
            HJGL_MatchedProcedureMaterialService.AddMatchedProcedureMaterial(new HJGL_WeldingProcedure_MatchedProcedureMaterial { MatchedProcedureMaterialId = id, ProjectId = NewId(), Flag = "1", Remark = "r", Dia = 60.3m });
            // The update copies WeldingProcedureId, keeps Flag at "1", and clears Remark and Dia,
            // which are left unset here.
            HJGL_MatchedProcedureMaterialService.UpdateMatchedProcedureMaterial(new HJGL_WeldingProcedure_MatchedProcedureMaterial { MatchedProcedureMaterialId = id, WeldingProcedureId = procedureId, Flag = "2" });
            Web.BeginRequest();
            var match = HJGL_MatchedProcedureMaterialService.GetMatchedProcedureMaterialById(id);
            Assert.Equal(procedureId, match.WeldingProcedureId);
            Assert.Equal("1", match.Flag);
            Assert.Null(match.Remark);
            Assert.Null(match.Dia);

            HJGL_MatchedProcedureMaterialService.DeleteMatchedProcedureMaterialById(id);
            Web.BeginRequest();
            Assert.Null(HJGL_MatchedProcedureMaterialService.GetMatchedProcedureMaterialById(id));
            // After the delete, the view no longer returns the match either.
            Assert.Null(HJGL_MatchedProcedureMaterialService.GetMatchedProcedureMaterialViewById(id));
        }

        [Fact]
        public void CompanyStandardsAreKeptAndTheirDeleteRemovesTheirFiles()
        {
            string id = NewId(), url = NewFile();
            HJGL_FileControl_CompanyStandardsService.AddCompanyStandards(new HJGL_FileControl_CompanyStandards { CompanyStandardsId = id, CompanyStandardsCode = "Q-1", CompanyStandardsName = "企业标准", CompileDate = DateTime.Today, AttachUrl = url });
            // The update passes the same url, so the record keeps its file, while
            // CompanyStandardsName, left unset, is cleared.
            HJGL_FileControl_CompanyStandardsService.UpdateCompanyStandards(new HJGL_FileControl_CompanyStandards { CompanyStandardsId = id, CompanyStandardsCode = "Q-2", AttachUrl = url });
            Web.BeginRequest();
            var stored = HJGL_FileControl_CompanyStandardsService.GetCompanyStandardsById(id);
            Assert.Equal("Q-2", stored.CompanyStandardsCode);
            Assert.Null(stored.CompanyStandardsName);

            var file = Attach(id, "6C2AB5BD-7285-4EA7-B3C3-94746E9FFDB3");
            HJGL_FileControl_CompanyStandardsService.DeleteCompanyStandardsById(id);
            // The record's own file is gone as soon as the delete returns, before any new request.
            // Its attachment files and rows are checked next.
            Assert.False(Exists(url));
            AssertAttachmentsGone(file);
            Assert.Null(HJGL_FileControl_CompanyStandardsService.GetCompanyStandardsById(id));
        }

        [Fact]
        public void DomesticLawsAndRegulationsAreKeptAndTheirDeleteRemovesTheirFiles()
        {
            string id = NewId(), url = NewFile();
            HJGL_FileControl_DomesticLawsRegulationsService.AddDomesticLawsRegulations(new HJGL_FileControl_DomesticLawsRegulations { DomesticLawsRegulationsId = id, DomesticLawsRegulationsCode = "L-1", Summary = "s", AttachUrl = url });
            // The update passes the same url, so the file stays, and Summary, left unset, is
            // cleared.
            HJGL_FileControl_DomesticLawsRegulationsService.UpdateDomesticLawsRegulations(new HJGL_FileControl_DomesticLawsRegulations { DomesticLawsRegulationsId = id, DomesticLawsRegulationsCode = "L-2", AttachUrl = url });
            Web.BeginRequest();
            var stored = HJGL_FileControl_DomesticLawsRegulationsService.GetDomesticLawsRegulationsById(id);
            Assert.Equal("L-2", stored.DomesticLawsRegulationsCode);
            Assert.Null(stored.Summary);

            var file = Attach(id, "E968A3B0-8BEF-4584-9589-4DF32F46A757");
            HJGL_FileControl_DomesticLawsRegulationsService.DeleteDomesticLawsRegulationsById(id);
            // The delete removes the record's own file as well as its attachments.
            Assert.False(Exists(url));
            AssertAttachmentsGone(file);
            Assert.Null(HJGL_FileControl_DomesticLawsRegulationsService.GetDomesticLawsRegulationsById(id));
        }

        [Fact]
        public void DomesticStandardsAreKeptAndTheirDeleteRemovesTheirFiles()
        {
            string id = NewId(), url = NewFile();
            HJGL_FileControl_DomesticStandardsService.AddDomesticStandards(new HJGL_FileControl_DomesticStandards { DomesticStandardsId = id, DomesticStandardsCode = "GB-1", Remarks = "r", AttachUrl = url });
            // The update passes the same url, so the file stays, and Remarks, left unset, is
            // cleared.
            HJGL_FileControl_DomesticStandardsService.UpdateDomesticStandards(new HJGL_FileControl_DomesticStandards { DomesticStandardsId = id, DomesticStandardsCode = "GB-2", AttachUrl = url });
            Web.BeginRequest();
            var stored = HJGL_FileControl_DomesticStandardsService.GetDomesticStandardsById(id);
            Assert.Equal("GB-2", stored.DomesticStandardsCode);
            Assert.Null(stored.Remarks);

            var file = Attach(id, "44141764-C129-4E0B-A548-BB30748FB28A");
            HJGL_FileControl_DomesticStandardsService.DeleteDomesticStandardsById(id);
            // As with the other file-control records, the delete removes the record's own file
            // first.
            Assert.False(Exists(url));
            AssertAttachmentsGone(file);
            Assert.Null(HJGL_FileControl_DomesticStandardsService.GetDomesticStandardsById(id));
        }

        [Fact]
        public void ForeignStandardsAreKeptAndTheirDeleteRemovesTheirFiles()
        {
            string id = NewId();
            // This record has no AttachUrl of its own.
            HJGL_FileControl_ForeignStandardsService.AddForeignStandards(new HJGL_FileControl_ForeignStandards { ForeignStandardsId = id, ForeignStandardsCode = "ASME-1", ForeignStandardsName = "n" });
            HJGL_FileControl_ForeignStandardsService.UpdateForeignStandards(new HJGL_FileControl_ForeignStandards { ForeignStandardsId = id, ForeignStandardsCode = "ASME-2" });
            Web.BeginRequest();
            var stored = HJGL_FileControl_ForeignStandardsService.GetForeignStandardsById(id);
            Assert.Equal("ASME-2", stored.ForeignStandardsCode);
            // ForeignStandardsName, left unset by the update, comes back null.
            Assert.Null(stored.ForeignStandardsName);

            // with no file of its own, only the attachments go
            var file = Attach(id, "49F3E237-B051-41A3-8842-7309F11E4BF8");
            HJGL_FileControl_ForeignStandardsService.DeleteForeignStandardsById(id);
            AssertAttachmentsGone(file);
            Assert.Null(HJGL_FileControl_ForeignStandardsService.GetForeignStandardsById(id));
        }
    }
}
