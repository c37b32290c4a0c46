/*
 * Exercises the pipe-component services against the database: adding, looking up, checking for
 * duplicates, updating and deleting components, pipeline links, stock rows, goods-in headers and
 * goods-in items, plus matching pipeline needs against stock. Each test writes rows under fresh
 * ids and calls Web.BeginRequest before reading them back. The matching tests share one fixture,
 * AddMatchProject, whose stock and needs are traced step by step below. Updates and deletes with
 * unknown ids are expected to do nothing and throw nothing.
 */
using System;
using System.Linq;
using Model;
using Xunit;

namespace BLL.Tests
{
    /// <summary>
    /// Area L: pipe components, their links to pipelines, stock, goods-in headers and items, and
    /// matching pipeline needs against stock.
    /// </summary>
    public class MaterialMatchTests : WebTest
    {
        [Fact]
        public void MaterialsGetNewKeysAndCodesAreCheckedAcrossOrWithinProjects()
        {
            string projectId = NewId(), otherProjectId = NewId(), code = "M-" + NewId();
            // The MaterialId passed in is replaced with a new key, which is why the row is looked
            // up again by code.
            HJGL_Match_MaterialService.AddMaterial(new HJGL_Match_Material { MaterialId = "ignored", Code = code, Name = "弯头" + code, ProjectId = projectId, UNIT = "个", SteelName = "20#" });
            Web.BeginRequest();
            var material = HJGL_Match_MaterialService.GetMaterialByMaterialCode(code);
            Assert.NotEqual("ignored", material.MaterialId);
            Assert.Equal("个", material.UNIT);
            Assert.Equal(code, HJGL_Match_MaterialService.GetMaterialByMaterialId(material.MaterialId).Code);

            string newId = NewId();
            // Both IsExist checks report true only when some other row, with a different id, has
            // the same code or name. Passing the row's own id gives false.
            Assert.True(HJGL_Match_MaterialService.IsExistMaterialByMaterialIdCode(newId, code));
            Assert.False(HJGL_Match_MaterialService.IsExistMaterialByMaterialIdCode(material.MaterialId, code));
            Assert.True(HJGL_Match_MaterialService.IsExistMaterialByMaterialIdName(newId, "弯头" + code));
            Assert.False(HJGL_Match_MaterialService.IsExistMaterialByMaterialIdName(material.MaterialId, "弯头" + code));
            // IsExitMaterialCode only looks within the given project, so the same code in
            // otherProjectId counts as no clash.
            Assert.True(HJGL_Match_MaterialService.IsExitMaterialCode(code, projectId, newId));
            Assert.False(HJGL_Match_MaterialService.IsExitMaterialCode(code, projectId, material.MaterialId));
            Assert.False(HJGL_Match_MaterialService.IsExitMaterialCode(code, otherProjectId, newId));

            // The update copies whole fields, including nulls: UNIT is unset here and is expected
            // to be null afterwards. ProjectId also moves to otherProjectId, which is why the
            // check at the end now reports a clash there.
            HJGL_Match_MaterialService.UpdateMaterial(new HJGL_Match_Material { MaterialId = material.MaterialId, Code = code, Name = "三通", ProjectId = otherProjectId });
            // An unknown MaterialId makes the update a no-op and throws nothing.
            HJGL_Match_MaterialService.UpdateMaterial(new HJGL_Match_Material { MaterialId = NewId(), Code = code });
            Web.BeginRequest();
            material = HJGL_Match_MaterialService.GetMaterialByMaterialId(material.MaterialId);
            Assert.Equal("三通", material.Name);
            Assert.Null(material.UNIT);
            Assert.True(HJGL_Match_MaterialService.IsExitMaterialCode(code, otherProjectId, newId));

            HJGL_Match_MaterialService.DeleteMaterial(material.MaterialId);
            // Deleting an id that does not exist is expected to be silently ignored.
            HJGL_Match_MaterialService.DeleteMaterial(NewId());
            Web.BeginRequest();
            Assert.Null(HJGL_Match_MaterialService.GetMaterialByMaterialId(material.MaterialId));
        }

        [Fact]
        public void MaterialNameListHoldsTheProjectsMaterialsByCode()
        {
            string projectId = NewId();
            // B is added before A and C belongs to another project. The list must drop C and sort
            // the rest by Code, giving A then B.
            HJGL_Match_MaterialService.AddMaterial(new HJGL_Match_Material { Code = "B", Name = "a", ProjectId = projectId });
            HJGL_Match_MaterialService.AddMaterial(new HJGL_Match_Material { Code = "A", Name = "b", ProjectId = projectId });
            HJGL_Match_MaterialService.AddMaterial(new HJGL_Match_Material { Code = "C", Name = "c", ProjectId = NewId() });
            Web.BeginRequest();
            Assert.Equal(new[] { "A", "B" }, HJGL_Match_MaterialService.GetMaterialNameList(projectId).Select(x => x.Code));
        }

        [Fact]
        public void PipeMaterialLinksAreAddedCheckedUpdatedAndDeleted()
        {
            string projectId = NewId(), materialId = NewId(), isoId = NewId();
            // As with components, the given PipeMaterialId is replaced. The pair of MaterialId and
            // ISO_ID is what the existence check and the lookup use.
            HJGL_Match_PipeMaterialService.AddHJGL_Match_PipeMaterial(new HJGL_Match_PipeMaterial { PipeMaterialId = "ignored", ProjectId = projectId, MaterialId = materialId, ISO_ID = isoId, NeedCount = 4.5m, UsedCount = 1 });
            Web.BeginRequest();
            Assert.True(HJGL_Match_PipeMaterialService.IsExitHJGL_Match_PipeMaterialCode(materialId, isoId));
            Assert.False(HJGL_Match_PipeMaterialService.IsExitHJGL_Match_PipeMaterialCode(materialId, NewId()));
            var link = HJGL_Match_PipeMaterialService.GetHJGL_Match_PipeMaterialByMaterialIdpipelineId(materialId, isoId);
            Assert.NotEqual("ignored", link.PipeMaterialId);
            Assert.Equal(4.5m, link.NeedCount);

            // The update takes NeedCount from the new object but keeps the stored ProjectId.
            HJGL_Match_PipeMaterialService.UpdateHJGL_Match_PipeMaterial(new HJGL_Match_PipeMaterial { PipeMaterialId = link.PipeMaterialId, ProjectId = NewId(), MaterialId = materialId, ISO_ID = isoId, NeedCount = 6 });
            Web.BeginRequest();
            link = HJGL_Match_PipeMaterialService.GetHJGL_Match_PipeMaterialByPipeMaterialId(link.PipeMaterialId);
            Assert.Equal(6m, link.NeedCount);
            Assert.Equal(projectId, link.ProjectId);

            HJGL_Match_PipeMaterialService.DeleteHJGL_Match_PipeMaterial(link.PipeMaterialId);
            HJGL_Match_PipeMaterialService.DeleteHJGL_Match_PipeMaterial(NewId());
            Web.BeginRequest();
            Assert.Null(HJGL_Match_PipeMaterialService.GetHJGL_Match_PipeMaterialByPipeMaterialId(link.PipeMaterialId));
            // Once the row is deleted, its component and pipeline pair no longer counts as
            // existing.
            Assert.False(HJGL_Match_PipeMaterialService.IsExitHJGL_Match_PipeMaterialCode(materialId, isoId));
        }

        /// <summary>
        /// A project with component A (stock 6 in, none out: a null) and B (2 in, 2 out), and pipelines that
        /// need A: P-01 3, P-02 5 (none used yet: a null), P-03 none left (2 of 2 used); and B: P-04 1.
        /// </summary>
        private static string AddMatchProject(out string materialA)
        {
            string projectId = NewId();
            materialA = NewId();
            string materialB = NewId();
            // OutCount is left unset, so all 6 of component A are in stock. Component B has 2 in
            // and 2 out, leaving 0.
            HJGL_Match_StorageService.AddHJGL_Match_Storage(new HJGL_Match_Storage { StorageId = NewId(), ProjectId = projectId, MaterialId = materialA, InCount = 6 });
            HJGL_Match_StorageService.AddHJGL_Match_Storage(new HJGL_Match_Storage { StorageId = NewId(), ProjectId = projectId, MaterialId = materialB, InCount = 2, OutCount = 2 });
            // Added out of order: the pipelines are served in drawing-number order.
            foreach (var pipe in new[] { Tuple.Create("P-02", materialA, 5m, (decimal?)null), Tuple.Create("P-01", materialA, 4m, (decimal?)1m), Tuple.Create("P-03", materialA, 2m, (decimal?)2m), Tuple.Create("P-04", materialB, 1m, (decimal?)0m) })
            {
                string isoId = NewId();
                HJGL_PW_IsoInfoService.AddIsoInfo(new HJGL_PW_IsoInfo { ISO_ID = isoId, ProjectId = projectId, ISO_IsoNo = pipe.Item1 });
                // Remaining need is NeedCount minus UsedCount: P-01 4-1=3, P-02 5-0=5, P-03 2-2=0
                // and P-04 1-0=1.
                HJGL_Match_PipeMaterialService.AddHJGL_Match_PipeMaterial(new HJGL_Match_PipeMaterial { ProjectId = projectId, MaterialId = pipe.Item2, ISO_ID = isoId, NeedCount = pipe.Item3, UsedCount = pipe.Item4 });
            }
            Web.BeginRequest();
            return projectId;
        }

        [Fact]
        public void FullMatchOffersOnlyNeedsThatStockCoversWhole()
        {
            string materialA;
            string projectId = AddMatchProject(out materialA);
            // Full match, mode "1". A holds 6. P-01 needs 3, gets 3 and leaves 3. P-02 needs 5 but
            // only 3 are left, so it is not offered. P-03 needs nothing. P-04 needs B, which has 0
            // in stock. Only P-01 is left.
            var list = HJGL_Match_PipeMaterialService.GetViewMatchPipeMaterial(projectId, "1");
            Assert.Equal(new[] { "P-01" }, list.Select(x => x.ISO_IsoNo));
            Assert.Equal(3m, list[0].MatchCount);
            Assert.Equal(3m, list[0].NowNeedCount);
            // The service keeps the list from the last GetViewMatchPipeMaterial call, and
            // GetViewMatchPipeMaterialList returns that same object. A call made in another
            // request leaves this request's list in place.
            Assert.Same(list, HJGL_Match_PipeMaterialService.GetViewMatchPipeMaterialList());
            Web.OtherRequest(() => HJGL_Match_PipeMaterialService.GetViewMatchPipeMaterial(NewId(), "1"));
            Assert.Same(list, HJGL_Match_PipeMaterialService.GetViewMatchPipeMaterialList());

            // The stock taken is only counted in memory, never written.
            Web.BeginRequest();
            Assert.Null(HJGL_Match_StorageService.GetHJGL_Match_StorageByMaterialId(materialA).OutCount);
        }

        [Fact]
        public void PartialMatchOffersWhatIsLeftOfTheStock()
        {
            string materialA;
            string projectId = AddMatchProject(out materialA);
            // Partial match, mode "0". P-01 takes 3 of A's 6. P-02 needs 5 and is offered the 3
            // that remain. P-03 needs nothing, and P-04's B stock is 0.
            var list = HJGL_Match_PipeMaterialService.GetViewMatchPipeMaterial(projectId, "0");
            Assert.Equal(new[] { "P-01", "P-02" }, list.Select(x => x.ISO_IsoNo));
            Assert.Equal(new decimal?[] { 3m, 3m }, list.Select(x => x.MatchCount));

            // Stock drained to 0 by an earlier pipeline is not offered again.
            string drained = NewId(), materialC = NewId();
            HJGL_Match_StorageService.AddHJGL_Match_Storage(new HJGL_Match_Storage { StorageId = NewId(), ProjectId = drained, MaterialId = materialC, InCount = 3 });
            foreach (var pipe in new[] { Tuple.Create("Z-1", 3m), Tuple.Create("Z-2", 5m) })
            {
                string isoId = NewId();
                HJGL_PW_IsoInfoService.AddIsoInfo(new HJGL_PW_IsoInfo { ISO_ID = isoId, ProjectId = drained, ISO_IsoNo = pipe.Item1 });
                HJGL_Match_PipeMaterialService.AddHJGL_Match_PipeMaterial(new HJGL_Match_PipeMaterial { ProjectId = drained, MaterialId = materialC, ISO_ID = isoId, NeedCount = pipe.Item2, UsedCount = 0 });
            }
            Web.BeginRequest();
            list = HJGL_Match_PipeMaterialService.GetViewMatchPipeMaterial(drained, "2");
            // Stock of 3 with mode "2": Z-1 needs 3 and takes it all, leaving 0, so Z-2 is not
            // listed even though it still needs 5.
            Assert.Equal(new[] { "Z-1:3" }, list.Select(x => x.ISO_IsoNo + ":" + x.MatchCount));

            var none = HJGL_Match_PipeMaterialService.GetViewMatchPipeMaterial(NewId(), "0");
            // An unknown project gives an empty list, and that empty list also becomes the stored
            // list.
            Assert.Empty(none);
            Assert.Same(none, HJGL_Match_PipeMaterialService.GetViewMatchPipeMaterialList());
        }

        [Fact]
        public void StockRowsKeepTheirComponentWhenCountsChange()
        {
            string storageId = NewId(), projectId = NewId(), materialId = NewId();
            HJGL_Match_StorageService.AddHJGL_Match_Storage(new HJGL_Match_Storage { StorageId = storageId, ProjectId = projectId, MaterialId = materialId, InCount = 12.5m });
            Web.BeginRequest();
            var storage = HJGL_Match_StorageService.GetHJGL_Match_StorageByMaterialId(materialId);
            Assert.Equal(12.5m, storage.InCount);

            // The update takes InCount and OutCount, but the row keeps its ProjectId and
            // MaterialId. That is why the lookup by the original materialId still finds it.
            HJGL_Match_StorageService.UpdateHJGL_Match_Storage(new HJGL_Match_Storage { StorageId = storageId, ProjectId = NewId(), MaterialId = NewId(), InCount = 20, OutCount = 3 });
            // An unknown StorageId is expected to change nothing.
            HJGL_Match_StorageService.UpdateHJGL_Match_Storage(new HJGL_Match_Storage { StorageId = NewId(), InCount = 1 });
            Web.BeginRequest();
            storage = HJGL_Match_StorageService.GetHJGL_Match_StorageByMaterialId(materialId);
            Assert.Equal(storageId, storage.StorageId);
            Assert.Equal(projectId, storage.ProjectId);
            Assert.Equal(20m, storage.InCount);
            Assert.Equal(3m, storage.OutCount);
        }

        [Fact]
        public void GoodsInHeaderIsAddedUpdatedAndDeleted()
        {
            string id = NewId();
            HJGL_Match_InStorageService.AddHJGL_Match_InStorage(new HJGL_Match_InStorage { InStorageId = id, InStorageCode = "RK-1", ProjectId = "p", State = "0" });
            Web.BeginRequest();
            var header = HJGL_Match_InStorageService.GetHJGL_Match_InStorageByInStorageId(id);
            Assert.Equal("RK-1", header.InStorageCode);

            // This update carries no ProjectId, so the stored ProjectId becomes null.
            HJGL_Match_InStorageService.UpdateHJGL_Match_InStorage(new HJGL_Match_InStorage { InStorageId = id, InStorageCode = "RK-2", CompileMan = "u" });
            Web.BeginRequest();
            header = HJGL_Match_InStorageService.GetHJGL_Match_InStorageByInStorageId(id);
            Assert.Equal("RK-2", header.InStorageCode);
            Assert.Null(header.ProjectId);

            HJGL_Match_InStorageService.DeleteHJGL_Match_InStorage(id);
            // Deleting the same header twice must not throw.
            HJGL_Match_InStorageService.DeleteHJGL_Match_InStorage(id);
            Web.BeginRequest();
            Assert.Null(HJGL_Match_InStorageService.GetHJGL_Match_InStorageByInStorageId(id));
        }

        [Fact]
        public void GoodsInItemsAreListedByMaterialAndSingleChangesLeaveStock()
        {
            // The "a" and "b" prefixes fix how the two material ids sort, so the item list order
            // by MaterialId can be asserted.
            string inStorageId = NewId(), materialId = "b" + NewId(), firstMaterialId = "a" + NewId(), itemId = NewId();
            HJGL_Match_StorageService.AddHJGL_Match_Storage(new HJGL_Match_Storage { StorageId = NewId(), MaterialId = materialId, InCount = 50 });
            HJGL_Match_InStorageItemService.AddInStorageItem(new HJGL_Match_InStorageItem { InStorageItemId = itemId, InStorageId = inStorageId, MaterialId = materialId, InCount = 20 });
            HJGL_Match_InStorageItemService.AddInStorageItem(new HJGL_Match_InStorageItem { InStorageItemId = NewId(), InStorageId = inStorageId, MaterialId = firstMaterialId, InCount = 1 });
            Web.BeginRequest();
            Assert.Equal(new[] { firstMaterialId, materialId }, HJGL_Match_InStorageItemService.getInStorageItemByInStorageId(inStorageId).Select(x => x.MaterialId));
            Assert.Equal(itemId, HJGL_Match_InStorageItemService.GetInHJGL_Match_InStorageItemByInStorageIdMaterialId(inStorageId, materialId).InStorageItemId);

            // The item's MaterialId is kept and only InCount changes, so the lookup by the old
            // material still finds it.
            HJGL_Match_InStorageItemService.UpdateInStorageItem(new HJGL_Match_InStorageItem { InStorageItemId = itemId, MaterialId = NewId(), InCount = 25 });
            Web.BeginRequest();
            var item = HJGL_Match_InStorageItemService.GetInHJGL_Match_InStorageItemByInStorageIdMaterialId(inStorageId, materialId);
            Assert.Equal(25m, item.InCount);

            HJGL_Match_InStorageItemService.DelInStorageItemByinStorageItemId(itemId);
            Web.BeginRequest();
            Assert.Null(HJGL_Match_InStorageItemService.GetInHJGL_Match_InStorageItemByInStorageIdMaterialId(inStorageId, materialId));
            Assert.Single(HJGL_Match_InStorageItemService.getInStorageItemByInStorageId(inStorageId));
            // Deleting a single item leaves the stock row's InCount untouched at 50.
            Assert.Equal(50m, HJGL_Match_StorageService.GetHJGL_Match_StorageByMaterialId(materialId).InCount);
        }

        [Fact]
        public void DeletingAConfirmedReceiptsItemsTakesTheirCountsOutOfStock()
        {
            string confirmed = NewId(), draft = NewId(), materialId = NewId(), noStockMaterialId = NewId();
            HJGL_Match_StorageService.AddHJGL_Match_Storage(new HJGL_Match_Storage { StorageId = NewId(), MaterialId = materialId, InCount = 50, OutCount = 5 });
            HJGL_Match_InStorageService.AddHJGL_Match_InStorage(new HJGL_Match_InStorage { InStorageId = confirmed, State = "1" });
            HJGL_Match_InStorageService.AddHJGL_Match_InStorage(new HJGL_Match_InStorage { InStorageId = draft, State = "0" });
            HJGL_Match_InStorageItemService.AddInStorageItem(new HJGL_Match_InStorageItem { InStorageItemId = NewId(), InStorageId = confirmed, MaterialId = materialId, InCount = 20 });
            HJGL_Match_InStorageItemService.AddInStorageItem(new HJGL_Match_InStorageItem { InStorageItemId = NewId(), InStorageId = confirmed, MaterialId = noStockMaterialId, InCount = 7 });
            HJGL_Match_InStorageItemService.AddInStorageItem(new HJGL_Match_InStorageItem { InStorageItemId = NewId(), InStorageId = draft, MaterialId = materialId, InCount = 8 });

            Web.BeginRequest();
            // The draft header has State "0". Deleting its items removes them, but stock is
            // expected to keep its InCount of 50.
            HJGL_Match_InStorageItemService.DelInStorageItemByInStorageId(draft);
            Web.BeginRequest();
            Assert.Empty(HJGL_Match_InStorageItemService.getInStorageItemByInStorageId(draft));
            Assert.Equal(50m, HJGL_Match_StorageService.GetHJGL_Match_StorageByMaterialId(materialId).InCount);

            // The confirmed header has State "1". Its items' counts come out of stock: 50-20=30,
            // while OutCount stays 5.
            HJGL_Match_InStorageItemService.DelInStorageItemByInStorageId(confirmed);
            Web.BeginRequest();
            Assert.Empty(HJGL_Match_InStorageItemService.getInStorageItemByInStorageId(confirmed));
            var storage = HJGL_Match_StorageService.GetHJGL_Match_StorageByMaterialId(materialId);
            Assert.Equal(30m, storage.InCount);
            Assert.Equal(5m, storage.OutCount);
            // An item whose component has no stock row does not create one when it is deleted.
            Assert.Null(HJGL_Match_StorageService.GetHJGL_Match_StorageByMaterialId(noStockMaterialId));
            // Deleting the items leaves the goods-in header in place.
            Assert.NotNull(HJGL_Match_InStorageService.GetHJGL_Match_InStorageByInStorageId(confirmed));
        }
    }
}
