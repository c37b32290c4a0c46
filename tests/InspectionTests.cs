/*
 * Exercises the inspection services against a real database through xUnit facts. Each fact builds
 * rows with fresh ids from NewId so facts never see each other's data. It writes through a
 * service, then calls Web.BeginRequest before reading back. The assertions pin down which columns
 * each add and update actually stores, and which ones they skip or overwrite with null. They also
 * record how each service reacts to unknown ids: some calls quietly do nothing, while others
 * throw.
 */
using System;
using System.Linq;
using Model;
using Xunit;

namespace BLL.Tests
{
    /// <summary>
    /// Area H: inspection batches and their details, quality ratings, repairs, inspection request
    /// items and testing report print rows.
    /// </summary>
    public class InspectionTests : WebTest
    {
        /// <summary>
        /// Reads in a new request, so what is seen comes from the database, not the context's cache.
        /// </summary>
        private static string AddJoint(string isoId, string jointNo, string attribute)
        {
            // A fresh id keeps joints from different facts apart; the id is returned so callers
            // can point batch details at the joint.
            string jotId = NewId();
            // Only the ISO, joint number and attribute are set, which are the values the
            // fixed-joint lookups below filter on.
            HJGL_PW_JointInfoService.AddJointInfo(new HJGL_PW_JointInfo { JOT_ID = jotId, ISO_ID = isoId, JOT_JointNo = jointNo, JOT_JointAttribute = attribute });
            return jotId;
        }

        [Fact]
        public void BatchIsAddedAndEachUpdateWritesOnlyItsOwnColumns()
        {
            // BatchIsClosed and ReportFeedback are passed to AddBatch on purpose; the asserts
            // after the next request show that AddBatch does not store them.
            string batchId = NewId();
            HJGL_BO_BatchService.AddBatch(new HJGL_BO_Batch
            {
                BatchId = batchId, BatchCode = "B-" + batchId, ProjectId = "p", ISO_ID = "iso", NDTR_ID = "ndtr",
                BatchIsClosed = true, ReportFeedback = "not copied"
            });
            // Starting a new request before reading makes the read reflect what was stored, not
            // the object just handed to AddBatch.
            Web.BeginRequest();
            var batch = HJGL_BO_BatchService.GetBatchById(batchId);
            Assert.Equal("B-" + batchId, batch.BatchCode);
            Assert.Null(batch.BatchIsClosed);
            Assert.Null(batch.ReportFeedback);

            Web.BeginRequest();
            // Each of the three updates gets only BatchId plus one field. The asserts below show
            // each writes just its own column: the date survives the two later updates, and
            // BatchCode is untouched by all three.
            HJGL_BO_BatchService.UpdateBatch(new HJGL_BO_Batch { BatchId = batchId, AskCompleteDate = new DateTime(2024, 3, 5) });
            HJGL_BO_BatchService.UpdateBatchIsClosed(new HJGL_BO_Batch { BatchId = batchId, BatchIsClosed = true });
            HJGL_BO_BatchService.UpdateBatchReportFeedback(new HJGL_BO_Batch { BatchId = batchId, ReportFeedback = "1" });
            Web.BeginRequest();
            batch = HJGL_BO_BatchService.GetBatchById(batchId);
            Assert.Equal(new DateTime(2024, 3, 5), batch.AskCompleteDate);
            Assert.Equal(true, batch.BatchIsClosed);
            Assert.Equal("1", batch.ReportFeedback);
            Assert.Equal("B-" + batchId, batch.BatchCode);

            // After the delete, a new request is started so that the null result comes from
            // storage.
            HJGL_BO_BatchService.DeleteBatch(batchId);
            Web.BeginRequest();
            Assert.Null(HJGL_BO_BatchService.GetBatchById(batchId));
        }

        [Fact]
        public void UnknownBatchIsIgnoredWhenClosingButFailsOtherWrites()
        {
            string unknown = NewId();
            // Closing an unknown batch returns without error. UpdateBatch and
            // UpdateBatchReportFeedback throw NullReferenceException on the same id, and
            // DeleteBatch throws some exception.
            HJGL_BO_BatchService.UpdateBatchIsClosed(new HJGL_BO_Batch { BatchId = unknown, BatchIsClosed = true });
            Assert.Throws<NullReferenceException>(() => HJGL_BO_BatchService.UpdateBatch(new HJGL_BO_Batch { BatchId = unknown }));
            Assert.Throws<NullReferenceException>(() => HJGL_BO_BatchService.UpdateBatchReportFeedback(new HJGL_BO_Batch { BatchId = unknown }));
            Assert.ThrowsAny<Exception>(() => HJGL_BO_BatchService.DeleteBatch(unknown));
            // None of the failed or skipped calls created a row for the unknown id.
            Assert.Null(HJGL_BO_BatchService.GetBatchById(unknown));
        }

        [Fact]
        public void BatchDetailsAreAddedFoundUpdatedAndDeleted()
        {
            string batchId = NewId(), detailId = NewId(), jotId = NewId();
            HJGL_BO_BatchDetailService.AddBatchDetail(new HJGL_BO_BatchDetail
            {
                BatchDetailId = detailId, BatchId = batchId, ISO_ID = "iso", JOT_ID = jotId, NDT = "RT", PointType = "1",
                PointDate = new DateTime(2024, 4, 1), IsVI = true, Checker = "c", Remark = "r"
            });
            Web.BeginRequest();
            // The same detail is reached three ways: by its id, by its joint and by its batch.
            // Single() fails if the batch held more than this one detail.
            Assert.Equal("RT", HJGL_BO_BatchDetailService.GetBatchDetailById(detailId).NDT);
            Assert.Equal(detailId, HJGL_BO_BatchDetailService.GetBatchDetailByJotId(jotId).BatchDetailId);
            Assert.Equal(detailId, HJGL_BO_BatchDetailService.GetBatchDetailByBatchId(batchId).Single().BatchDetailId);

            // This partial update sets NDT to UT and PointDate to null (it was not given), but
            // keeps Checker as "c". So it writes some columns and leaves others alone.
            HJGL_BO_BatchDetailService.UpdatePartBatchDetail(new HJGL_BO_BatchDetail { BatchDetailId = detailId, NDT = "UT" });
            Web.BeginRequest();
            var detail = HJGL_BO_BatchDetailService.GetBatchDetailById(detailId);
            Assert.Equal("UT", detail.NDT);
            Assert.Null(detail.PointDate);
            Assert.Equal("c", detail.Checker);

            // The full update overwrites every column, also with nulls.
            HJGL_BO_BatchDetailService.UpdateBatchDetail(new HJGL_BO_BatchDetail { BatchDetailId = detailId, BatchId = batchId, JOT_ID = jotId, ReportFeedback = "ok" });
            Web.BeginRequest();
            detail = HJGL_BO_BatchDetailService.GetBatchDetailById(detailId);
            Assert.Equal("ok", detail.ReportFeedback);
            Assert.Null(detail.Checker);

            HJGL_BO_BatchDetailService.DeleteBatchDetailById(detailId);
            // Deleting an id that was never added does not throw.
            HJGL_BO_BatchDetailService.DeleteBatchDetailById(NewId());
            Web.BeginRequest();
            Assert.Null(HJGL_BO_BatchDetailService.GetBatchDetailById(detailId));
        }

        [Fact]
        public void DeletingByJointRemovesOneDetailACall()
        {
            string batchId = NewId(), jotId = NewId();
            // Two details share one joint in the same batch.
            HJGL_BO_BatchDetailService.AddBatchDetail(new HJGL_BO_BatchDetail { BatchDetailId = NewId(), BatchId = batchId, JOT_ID = jotId });
            HJGL_BO_BatchDetailService.AddBatchDetail(new HJGL_BO_BatchDetail { BatchDetailId = NewId(), BatchId = batchId, JOT_ID = jotId });
            // One call removes only one of the two matching details, which is why one row is still
            // there afterwards.
            HJGL_BO_BatchDetailService.DeleteBatchDetail(jotId);
            Web.BeginRequest();
            Assert.Single(HJGL_BO_BatchDetailService.GetBatchDetailByBatchId(batchId));
            // The second call removes the last detail; the third finds nothing and still does not
            // throw.
            HJGL_BO_BatchDetailService.DeleteBatchDetail(jotId);
            HJGL_BO_BatchDetailService.DeleteBatchDetail(jotId);
            Web.BeginRequest();
            Assert.Empty(HJGL_BO_BatchDetailService.GetBatchDetailByBatchId(batchId));
        }

        [Fact]
        public void FixedJointsAreFoundByJointNumberOrByTheViewsAttribute()
        {
            string batchId = NewId();
            // Three joints: number "G12" with attribute "活动", number "12" with attribute "固定", and
            // number "13" with "活动". Only the first matches by number and only the second by
            // attribute.
            string fixedNo = AddJoint("iso", "G12", "活动");
            string fixedAttr = AddJoint("iso", "12", "固定");
            string plain = AddJoint("iso", "13", "活动");
            string gDetail = NewId(), attrDetail = NewId(), plainDetail = NewId();
            HJGL_BO_BatchDetailService.AddBatchDetail(new HJGL_BO_BatchDetail { BatchDetailId = gDetail, BatchId = batchId, JOT_ID = fixedNo });
            HJGL_BO_BatchDetailService.AddBatchDetail(new HJGL_BO_BatchDetail { BatchDetailId = attrDetail, BatchId = batchId, JOT_ID = fixedAttr });
            HJGL_BO_BatchDetailService.AddBatchDetail(new HJGL_BO_BatchDetail { BatchDetailId = plainDetail, BatchId = batchId, JOT_ID = plain });
            // The G12 joint also gets a detail in another batch, so the lookups below must filter
            // on batch as well as joint.
            HJGL_BO_BatchDetailService.AddBatchDetail(new HJGL_BO_BatchDetail { BatchDetailId = NewId(), BatchId = NewId(), JOT_ID = fixedNo });
            Web.BeginRequest();

            // Only the G12 detail of this batch comes back. The "12"/"固定" detail and the other
            // batch's G12 detail are both excluded.
            Assert.Equal(new[] { gDetail }, HJGL_BO_BatchDetailService.GetGBatchDetailByBatchId(batchId).Select(x => x.BatchDetailId));
            var view = HJGL_BO_BatchDetailService.GetViewBatchDetailByBatchId(batchId);
            // The view returns all three details of the batch. Both sides are sorted because the
            // query's order is not asserted.
            Assert.Equal(new[] { attrDetail, gDetail, plainDetail }.OrderBy(x => x), view.Select(x => x.BatchDetailId).OrderBy(x => x));
            Assert.Equal("固定", view.Single(x => x.BatchDetailId == attrDetail).JOT_JointAttribute);
            // The attribute lookup on the view returns only the joint whose attribute is "固定", not
            // the G12 one.
            Assert.Equal(new[] { attrDetail }, HJGL_BO_BatchDetailService.GetViewBatchDetailByBatchIdAndJointAttribute(batchId).Select(x => x.BatchDetailId));
        }

        [Fact]
        public void QualityRatingsAreKeptPerTrustItem()
        {
            string trustItemId = NewId(), otherTrustItemId = NewId();
            string first = NewId(), second = NewId(), other = NewId();
            // The first rating fills most columns, so the later update can show which of them get
            // overwritten.
            HJGL_BO_QualityRatingService.AddQualityRating(new HJGL_BO_QualityRating
            {
                QualityRatingId = first, CH_TrustItemID = trustItemId, FilmNum = "1", RMaterial = 2, Cack = "1", DefectNature = "裂纹",
                SignDate = new DateTime(2024, 5, 1), IsPass = false
            });
            HJGL_BO_QualityRatingService.AddQualityRating(new HJGL_BO_QualityRating { QualityRatingId = second, CH_TrustItemID = trustItemId, FilmNum = "2", IsPass = true });
            // A rating under a second trust item checks that per-item reads and deletes stay
            // within their item.
            HJGL_BO_QualityRatingService.AddQualityRating(new HJGL_BO_QualityRating { QualityRatingId = other, CH_TrustItemID = otherTrustItemId });
            Web.BeginRequest();
            var rating = HJGL_BO_QualityRatingService.GetQualityRatingById(first);
            Assert.Equal("裂纹", rating.DefectNature);
            Assert.Equal(false, rating.IsPass);
            // Film numbers are sorted because the read's order is not relied on.
            Assert.Equal(new[] { "1", "2" }, HJGL_BO_QualityRatingService.GetQualityRatingByTrustDetailId(trustItemId).Select(x => x.FilmNum).OrderBy(x => x));

            // This update overwrites the whole row: FilmNum and IsPass take the new values, and
            // DefectNature becomes null because it was not passed.
            HJGL_BO_QualityRatingService.UpadteQualityRating(new HJGL_BO_QualityRating { QualityRatingId = first, CH_TrustItemID = trustItemId, FilmNum = "1A", IsPass = true });
            // Updating an unknown id neither throws nor inserts; the count of 2 below confirms no
            // row was added.
            HJGL_BO_QualityRatingService.UpadteQualityRating(new HJGL_BO_QualityRating { QualityRatingId = NewId(), CH_TrustItemID = trustItemId });
            Web.BeginRequest();
            rating = HJGL_BO_QualityRatingService.GetQualityRatingById(first);
            Assert.Equal("1A", rating.FilmNum);
            Assert.Equal(true, rating.IsPass);
            Assert.Null(rating.DefectNature);
            Assert.Equal(2, HJGL_BO_QualityRatingService.GetQualityRatingByTrustDetailId(trustItemId).Count);

            HJGL_BO_QualityRatingService.DeleteQualityRating(second);
            // Deleting an unknown rating id is a no-op.
            HJGL_BO_QualityRatingService.DeleteQualityRating(NewId());
            Web.BeginRequest();
            Assert.Equal(new[] { first }, HJGL_BO_QualityRatingService.GetQualityRatingByTrustDetailId(trustItemId).Select(x => x.QualityRatingId));

            // Reusing the deleted id works, and the bulk delete then removes both ratings under
            // the item while the other item's rating stays.
            HJGL_BO_QualityRatingService.AddQualityRating(new HJGL_BO_QualityRating { QualityRatingId = second, CH_TrustItemID = trustItemId });
            HJGL_BO_QualityRatingService.DeleteQualityRatingByTrustDetailId(trustItemId);
            Web.BeginRequest();
            Assert.Empty(HJGL_BO_QualityRatingService.GetQualityRatingByTrustDetailId(trustItemId));
            Assert.NotNull(HJGL_BO_QualityRatingService.GetQualityRatingById(other));
        }

        [Fact]
        public void RepairRatingsAreKeptPerRepairItem()
        {
            string repairItemId = NewId(), otherRepairItemId = NewId();
            string first = NewId(), second = NewId(), other = NewId();
            HJGL_BO_QualityRatingRepairService.AddQualityRatingRepair(new HJGL_BO_QualityRatingRepair
            {
                QualityRatingRepairId = first, CH_RepairItemId = repairItemId, JOT_ID = "j", FilmNum = "1R1", DefectResult = "Ⅲ", IsPass = false
            });
            HJGL_BO_QualityRatingRepairService.AddQualityRatingRepair(new HJGL_BO_QualityRatingRepair { QualityRatingRepairId = second, CH_RepairItemId = repairItemId });
            HJGL_BO_QualityRatingRepairService.AddQualityRatingRepair(new HJGL_BO_QualityRatingRepair { QualityRatingRepairId = other, CH_RepairItemId = otherRepairItemId });
            Web.BeginRequest();
            Assert.Equal("Ⅲ", HJGL_BO_QualityRatingRepairService.GetQualityRatingRepairById(first).DefectResult);
            // This read returns a single row even though two ratings share the repair item. Only
            // its CH_RepairItemId is checked, so which one is returned is not pinned down.
            Assert.Equal(repairItemId, HJGL_BO_QualityRatingRepairService.GetQualityRatingRepairByRepairItemId(repairItemId).CH_RepairItemId);
            // This method is given the repair item id despite its name, and it returns both rows
            // under that item.
            Assert.Equal(2, HJGL_BO_QualityRatingRepairService.GetQualityRatingRepairByTrustDetailId(repairItemId).Count);

            // The update replaces the whole row: DefectResult and JOT_ID are null afterwards
            // because they were left unset here.
            HJGL_BO_QualityRatingRepairService.UpadteQualityRatingRepair(new HJGL_BO_QualityRatingRepair { QualityRatingRepairId = first, CH_RepairItemId = repairItemId, FilmNum = "1R1", IsPass = true });
            Web.BeginRequest();
            var rating = HJGL_BO_QualityRatingRepairService.GetQualityRatingRepairById(first);
            Assert.Equal(true, rating.IsPass);
            Assert.Null(rating.DefectResult);
            Assert.Null(rating.JOT_ID);

            // Deleting by id removes just that rating; its sibling under the same item remains.
            HJGL_BO_QualityRatingRepairService.DeleteQualityRatingRepairByQualityRatingRepairId(first);
            Web.BeginRequest();
            Assert.Null(HJGL_BO_QualityRatingRepairService.GetQualityRatingRepairById(first));
            Assert.NotNull(HJGL_BO_QualityRatingRepairService.GetQualityRatingRepairById(second));

            HJGL_BO_QualityRatingRepairService.AddQualityRatingRepair(new HJGL_BO_QualityRatingRepair { QualityRatingRepairId = first, CH_RepairItemId = repairItemId });
            // After this bulk delete, the list read is empty and the single-row read returns null;
            // the rating under the other item survives.
            HJGL_BO_QualityRatingRepairService.DeleteQualityRatingRepairByTrustDetailId(repairItemId);
            Web.BeginRequest();
            Assert.Empty(HJGL_BO_QualityRatingRepairService.GetQualityRatingRepairByTrustDetailId(repairItemId));
            Assert.Null(HJGL_BO_QualityRatingRepairService.GetQualityRatingRepairByRepairItemId(repairItemId));
            Assert.NotNull(HJGL_BO_QualityRatingRepairService.GetQualityRatingRepairById(other));
        }

        [Fact]
        public void RepairNoticeIsFoundByTrustItemJointAndDefect()
        {
            string noticeId = NewId(), trustItemId = NewId();
            HJGL_BO_RepairNoticeService.AddRepairNotice(new HJGL_BO_RepairNotice
            {
                RepairNoticeId = noticeId, CH_TrustItemID = trustItemId, ISO_ID = "iso", JOT_ID = "jot", FilmNum = "3", RepairTag = "R1",
                States = "1", FeedbackMan = "m", FeedbackDate = new DateTime(2024, 6, 1), DefectNature = "气孔"
            });
            Web.BeginRequest();
            var notice = HJGL_BO_RepairNoticeService.GetRepairNoticeById(noticeId);
            Assert.Equal("R1", notice.RepairTag);
            // The notice is found only when trust item, ISO, joint and defect nature all match. A
            // different defect (next line) or a different joint (line after) gives null.
            Assert.Equal(noticeId, HJGL_BO_RepairNoticeService.GetRepairNotice(trustItemId, "iso", "jot", "气孔").RepairNoticeId);
            Assert.Null(HJGL_BO_RepairNoticeService.GetRepairNotice(trustItemId, "iso", "jot", "夹渣"));
            Assert.Null(HJGL_BO_RepairNoticeService.GetRepairNotice(trustItemId, "iso", "other", "气孔"));
        }

        [Fact]
        public void TrustItemsAreUpdatedAndDeletedByIdOrBatchDetail()
        {
            string detailId = NewId(), otherDetailId = NewId();
            string a = NewId(), b = NewId(), c = NewId();
            // The trust items are inserted straight through Funs.DB because no add method of the
            // service is used here.
            var db = Funs.DB;
            db.HJGL_CH_TrustItem.InsertOnSubmit(new HJGL_CH_TrustItem { CH_TrustItemID = a, BatchDetailId = detailId, States = "1", ShootMan = "s" });
            db.HJGL_CH_TrustItem.InsertOnSubmit(new HJGL_CH_TrustItem { CH_TrustItemID = b, BatchDetailId = detailId });
            db.HJGL_CH_TrustItem.InsertOnSubmit(new HJGL_CH_TrustItem { CH_TrustItemID = c, BatchDetailId = otherDetailId });
            // One SubmitChanges commits all three rows: a and b under detailId, and c under
            // otherDetailId.
            db.SubmitChanges();

            Web.BeginRequest();
            // BatchDetailId is set to "changed" to show that UpdateTrustItem does not copy it:
            // States becomes "2", but BatchDetailId stays otherDetailId.
            HJGL_CH_TrustItemService.UpdateTrustItem(new HJGL_CH_TrustItem
            {
                CH_TrustItemID = c, BatchDetailId = "changed", States = "2", FeedbackMan = "f"
            });
            // Updating an unknown trust item does not throw.
            HJGL_CH_TrustItemService.UpdateTrustItem(new HJGL_CH_TrustItem { CH_TrustItemID = NewId(), States = "2" });
            Web.BeginRequest();
            var item = HJGL_CH_TrustItemService.GetTrustItemByID(c);
            Assert.Equal("2", item.States);
            Assert.Equal(otherDetailId, item.BatchDetailId);

            // Both a and b go in one call; c survives because its BatchDetailId was never changed
            // by the update above.
            HJGL_CH_TrustItemService.DeleteTrustItemByBatchDetailId(detailId);
            Web.BeginRequest();
            Assert.Null(HJGL_CH_TrustItemService.GetTrustItemByID(a));
            Assert.Null(HJGL_CH_TrustItemService.GetTrustItemByID(b));
            Assert.NotNull(HJGL_CH_TrustItemService.GetTrustItemByID(c));

            HJGL_CH_TrustItemService.DeleteTrustItemById(c);
            // Unknown ids passed to either delete do not throw.
            HJGL_CH_TrustItemService.DeleteTrustItemById(NewId());
            HJGL_CH_TrustItemService.DeleteTrustItemByBatchDetailId(NewId());
            Web.BeginRequest();
            Assert.Null(HJGL_CH_TrustItemService.GetTrustItemByID(c));
        }

        [Fact]
        public void RepairRecordIsCreatedThenCompletedInTwoSteps()
        {
            string recordId = NewId(), trustItemId = NewId();
            // Add stores RepairMark and SignMan but not IsWeld, JOT_CellWelder or TrustRemark, as
            // the asserts after the next request show.
            HJGL_CH_RepairItemRecordService.AddCH_RepairItemRecord(new HJGL_CH_RepairItemRecord
            {
                RepairItemRecordId = recordId, ProjectId = "p", JOT_ID = "jot", FilmNum = "4", DefectNature = "未熔合", TrustItemID = trustItemId,
                RepairMark = "R1", SignMan = "s", IsWeld = true, JOT_CellWelder = "w", TrustRemark = "not copied"
            });
            Web.BeginRequest();
            var record = HJGL_CH_RepairItemRecordService.GetRepairItemRecordById(recordId);
            Assert.Equal("R1", record.RepairMark);
            Assert.Equal("s", record.SignMan);
            Assert.Null(record.IsWeld);
            Assert.Null(record.JOT_CellWelder);
            Assert.Null(record.TrustRemark);
            // The first argument is matched against the TrustItemID stored by the add, together
            // with the film number. Film "5" finds nothing.
            Assert.Equal(recordId, HJGL_CH_RepairItemRecordService.GetRepairItemRecordByCH_RepairItemIdAndFilmNum(trustItemId, "4").RepairItemRecordId);
            Assert.Null(HJGL_CH_RepairItemRecordService.GetRepairItemRecordByCH_RepairItemIdAndFilmNum(trustItemId, "5"));

            // The second step writes IsWeld, JOT_CellWelder and SignMan but ignores RepairMark and
            // FilmNum. That is why "R1" and "4" are still read back below.
            HJGL_CH_RepairItemRecordService.UpdateCH_RepairItemRecord(new HJGL_CH_RepairItemRecord
            {
                RepairItemRecordId = recordId, RepairMark = "R2", FilmNum = "9", IsWeld = true, JOT_CellWelder = "w", SignMan = "s2"
            });
            Web.BeginRequest();
            record = HJGL_CH_RepairItemRecordService.GetRepairItemRecordById(recordId);
            Assert.Equal(true, record.IsWeld);
            Assert.Equal("w", record.JOT_CellWelder);
            Assert.Equal("s2", record.SignMan);
            Assert.Equal("R1", record.RepairMark);
            Assert.Equal("4", record.FilmNum);

            HJGL_CH_RepairItemRecordService.DeleteRepairItemRecordById(recordId);
            // Deleting an unknown record id does not throw.
            HJGL_CH_RepairItemRecordService.DeleteRepairItemRecordById(NewId());
            Web.BeginRequest();
            Assert.Null(HJGL_CH_RepairItemRecordService.GetRepairItemRecordById(recordId));
        }

        [Fact]
        public void TestingReportPrintIsFoundByItsSevenValuesAndUpdatedById()
        {
            string id = NewId(), batchId = NewId();
            HJGL_TestingReportPrintService.AddTestingReportPrint(new HJGL_CH_TestingReportPrint
            {
                TestingReportPrintId = id, ISO_ID = "iso", ProjectId = "p", Specifications = "Φ89", NDT_ID = "RT", BatchId = batchId,
                STE_ID = "s1", STE_ID2 = "s2", WME_ID = "w", ReportCode = "R-1", RT_FilmDensity = "2.0", Type = "1"
            });
            Web.BeginRequest();
            // The row is found by seven values: ISO, specification, NDT, batch, both STE ids and
            // the WME id. Changing any one, such as NDT to UT on the line below, gives null.
            var print = HJGL_TestingReportPrintService.GetTestingReportPrint("iso", "Φ89", "RT", batchId, "s1", "s2", "w");
            Assert.Equal(id, print.TestingReportPrintId);
            Assert.Equal("2.0", print.RT_FilmDensity);
            Assert.Null(HJGL_TestingReportPrintService.GetTestingReportPrint("iso", "Φ89", "UT", batchId, "s1", "s2", "w"));

            // Only some of these fields are stored. STE_ID and ReportCode change, and
            // RT_FilmDensity becomes null. ISO_ID, NDT_ID and Type keep their old values, as do
            // the unset Specifications and BatchId. This is why the lookup below still uses "iso",
            // "Φ89" and "RT" with "s3".
            HJGL_TestingReportPrintService.UpdateTestingReportPrint(new HJGL_CH_TestingReportPrint
            {
                TestingReportPrintId = id, ISO_ID = "other", NDT_ID = "UT", STE_ID = "s3", STE_ID2 = "s2", WME_ID = "w", ReportCode = "R-2", Type = "2"
            });
            // Updating an unknown print id does not throw.
            HJGL_TestingReportPrintService.UpdateTestingReportPrint(new HJGL_CH_TestingReportPrint { TestingReportPrintId = NewId(), ReportCode = "x" });
            Web.BeginRequest();
            // The old key with "s1" no longer matches because STE_ID is now "s3".
            Assert.Null(HJGL_TestingReportPrintService.GetTestingReportPrint("iso", "Φ89", "RT", batchId, "s1", "s2", "w"));
            print = HJGL_TestingReportPrintService.GetTestingReportPrint("iso", "Φ89", "RT", batchId, "s3", "s2", "w");
            Assert.Equal("R-2", print.ReportCode);
            Assert.Equal("1", print.Type);
            Assert.Null(print.RT_FilmDensity);
        }
    }
}
