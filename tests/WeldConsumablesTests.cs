/*
 * Drives the weld-consumable services against the database through WebTest: consumable items and
 * their types, suppliers, specifications, stock taken in, initial stock, contractors' stores and
 * storemen. Each test adds rows through a service, calls Web.BeginRequest, then reads them back
 * through the same service, so the asserts see what was stored rather than the objects the test
 * built. The checks show which fields an add or update writes, keeps or clears, how each duplicate
 * check leaves out one given id, how counts and lists are scoped, and what a delete removes. The
 * counts rely on ids and names drawn from NewId not being shared with other rows.
 */
using System;
using System.Linq;
using Model;
using Xunit;

namespace BLL.Tests
{
    public class WeldConsumablesTests : WebTest
    {
        [Fact]
        public void ConsumableItemsAreKeptAndCheckedForDuplicates()
        {
            // typeId is never added as a Weld_WeldType row; the items only carry it, and the
            // per-type count below works without one.
            string typeId = NewId();
            string name = "E" + NewId();
            // AddWeldInfo stores CreateMan but not ModifyMan: the read-back finds ModifyMan null
            // though "ignored" was passed.
            var weld = new Weld_WeldInfo { WeldId = NewId(), WeldCode = "C" + NewId(), WeldName = name, WeldSpec = "3.2", WeldTypeId = typeId, WarnAmount = 10, SteelType = "CS", CreateMan = "maker", ModifyMan = "ignored" };
            WeldInfoService.AddWeldInfo(weld);
            // A second item with the same name and type but spec "4.0" brings the type's count to
            // 2 and gives the name a second spec for the clash checks below.
            WeldInfoService.AddWeldInfo(new Weld_WeldInfo { WeldId = NewId(), WeldCode = "C" + NewId(), WeldName = name, WeldSpec = "4.0", WeldTypeId = typeId });
            Web.BeginRequest();
            var stored = WeldInfoService.GetWeldInfoById(weld.WeldId);
            Assert.Null(stored.ModifyMan);
            // GetWeldInfoByWeldTypeId returns a count, not the items.
            Assert.Equal(2, WeldInfoService.GetWeldInfoByWeldTypeId(typeId));
            Assert.Contains(WeldInfoService.GetWeldInfoList(), x => x.WeldId == weld.WeldId);

            // Name and specification clash only together, and the item being edited is left out.
            Assert.True(WeldInfoService.IsExitWeld(name, "3.2", NewId()));
            Assert.False(WeldInfoService.IsExitWeld(name, "3.2", weld.WeldId));
            // IsExitWeldNameAndSpec finds no clash for "5.0" though the name is already used with
            // "3.2" and "4.0".
            Assert.False(WeldInfoService.IsExitWeldNameAndSpec(name, "5.0", NewId()));

            // The update passes no WeldTypeId and CreateMan "other": CreateMan stays "maker",
            // ModifyMan becomes "editor", and the null type id is written, so the type's count
            // falls from 2 to 1.
            WeldInfoService.UpdateWeldInfo(new Weld_WeldInfo { WeldId = weld.WeldId, WeldCode = weld.WeldCode, WeldName = name, WeldSpec = "2.5", WarnAmount = 3, CreateMan = "other", ModifyMan = "editor" });
            Web.BeginRequest();
            stored = WeldInfoService.GetWeldInfoById(weld.WeldId);
            Assert.Equal("maker", stored.CreateMan);
            Assert.Equal("editor", stored.ModifyMan);
            Assert.Equal(1, WeldInfoService.GetWeldInfoByWeldTypeId(typeId));

            WeldInfoService.DeleteWeldInfoById(weld.WeldId);
            Web.BeginRequest();
            Assert.Null(WeldInfoService.GetWeldInfoById(weld.WeldId));
        }

        [Fact]
        public void ConsumableTypesHaveUniqueNamesAndDeletingOneLeavesItsItems()
        {
            // Remark "r" is cleared by the update below, which passes no Remark.
            var type = new Weld_WeldType { WeldTypeId = NewId(), WeldTypeName = "T" + NewId(), WeldUnit = "kg", Remark = "r" };
            WeldTypeService.AddWeldType(type);
            string weldId = NewId();
            // The item points at the new type, so the state of the item can be checked once the
            // type is deleted.
            WeldInfoService.AddWeldInfo(new Weld_WeldInfo { WeldId = weldId, WeldCode = weldId, WeldName = "E", WeldTypeId = type.WeldTypeId });
            Web.BeginRequest();
            // The type-name check counts a clash only against a different id, as the item checks
            // do.
            Assert.True(WeldTypeService.IsExitWeldTypeName(type.WeldTypeName, NewId()));
            Assert.False(WeldTypeService.IsExitWeldTypeName(type.WeldTypeName, type.WeldTypeId));
            Assert.Contains(WeldTypeService.GetWeldTypeList(), x => x.WeldTypeId == type.WeldTypeId);

            // UpdateWeldType writes Remark from the passed object even when it is null.
            WeldTypeService.UpdateWeldType(new Weld_WeldType { WeldTypeId = type.WeldTypeId, WeldTypeName = type.WeldTypeName, WeldUnit = "box" });
            Web.BeginRequest();
            var stored = WeldTypeService.GetWeldTypeById(type.WeldTypeId);
            Assert.Null(stored.Remark);

            // DeleteWeldTypeById removes only the type row: the item added above is still there
            // and still holds the deleted type's id.
            WeldTypeService.DeleteWeldTypeById(type.WeldTypeId);
            Web.BeginRequest();
            Assert.Null(WeldTypeService.GetWeldTypeById(type.WeldTypeId));
            Assert.Equal(type.WeldTypeId, WeldInfoService.GetWeldInfoById(weldId).WeldTypeId);
        }

        [Fact]
        public void SuppliersAreKeptWithUniqueCodesAndListedByName()
        {
            string code = "S" + NewId();
            var supplier = new Weld_Supplier { SupplierId = NewId(), SupplierCode = code, SupplierName = "Z supplier", ContactMan = "Li", ContactPhone = "123" };
            SupplierService.AddSupplier(supplier);
            // The second supplier has no name; GetSupplierList still lists it, with empty Text
            // rather than null.
            var unnamed = new Weld_Supplier { SupplierId = NewId(), SupplierCode = "S" + NewId() };
            SupplierService.AddSupplier(unnamed);
            Web.BeginRequest();
            Assert.True(SupplierService.IsExitSupplierCode(code, NewId()));
            Assert.False(SupplierService.IsExitSupplierCode(code, supplier.SupplierId));
            // List items carry SupplierId as Value and SupplierName as Text.
            var items = SupplierService.GetSupplierList();
            Assert.Single(items, x => x.Value == supplier.SupplierId && x.Text == "Z supplier");
            Assert.Single(items, x => x.Value == unnamed.SupplierId && x.Text == "");

            // Changing the code releases the old one: after this update no supplier clashes with
            // code.
            SupplierService.UpdateSupplier(new Weld_Supplier { SupplierId = supplier.SupplierId, SupplierCode = code + "-2", SupplierName = "Renamed" });
            Web.BeginRequest();
            Assert.False(SupplierService.IsExitSupplierCode(code, NewId()));

            SupplierService.DeleteSupplierById(supplier.SupplierId);
            Web.BeginRequest();
            Assert.Null(SupplierService.GetSupplierById(supplier.SupplierId));
            // Deleting one supplier leaves the other.
            Assert.NotNull(SupplierService.GetSupplierById(unnamed.SupplierId));
        }

        [Fact]
        public void SpecificationsAreUniqueWithinATypeAndSortedAsText()
        {
            // As with the items, typeId has no Weld_WeldType row behind it.
            string typeId = NewId();
            var nine = new Weld_Specifications { SpecificationsId = NewId(), Specifications = "9", WeldTypeId = typeId, MaxUsingNum = 5, CreateMan = "maker", Remark = "r" };
            SpecificationsService.AddSpecifications(nine);
            SpecificationsService.AddSpecifications(new Weld_Specifications { SpecificationsId = NewId(), Specifications = "10", WeldTypeId = typeId });
            Web.BeginRequest();
            // The order compares the texts, not numbers: "10" sorts before "9" because '1' comes
            // before '9', though 10 is greater than 9.
            Assert.Equal(new[] { "10", "9" }, SpecificationsService.GetSpecificationsByWeldTypeId(typeId).Select(x => x.Specifications));
            // The lookup goes by type id and specification text together.
            Assert.Equal(nine.SpecificationsId, SpecificationsService.GetSpecificationsByWeldTypeIdSpec(typeId, "9").SpecificationsId);
            Assert.True(SpecificationsService.IsExitSpecifications(typeId, "9", NewId()));
            // A null id for the row being edited still reports the clash, so a new row can be
            // checked before it has an id.
            Assert.True(SpecificationsService.IsExitSpecifications(typeId, "9", null));
            Assert.False(SpecificationsService.IsExitSpecifications(typeId, "9", nine.SpecificationsId));

            // The update changes the text to "8" and passes CreateMan "other" and no Remark:
            // CreateMan stays "maker", ModifyMan becomes "editor" and Remark is cleared to null.
            SpecificationsService.UpdateSpecifications(new Weld_Specifications { SpecificationsId = nine.SpecificationsId, Specifications = "8", WeldTypeId = typeId, MaxUsingNum = 7, CreateMan = "other", ModifyMan = "editor" });
            Web.BeginRequest();
            var stored = SpecificationsService.GetSpecificationsById(nine.SpecificationsId);
            Assert.Equal("maker", stored.CreateMan);
            Assert.Equal("editor", stored.ModifyMan);
            Assert.Null(stored.Remark);

            SpecificationsService.DeleteSpecificationsById(nine.SpecificationsId);
            Web.BeginRequest();
            // After the delete only "10" is left for the type.
            Assert.Equal(new[] { "10" }, SpecificationsService.GetSpecificationsByWeldTypeId(typeId).Select(x => x.Specifications));
        }

        [Fact]
        public void StockTakenInIsEditedReviewedAndItsAmountsMoveByDeltas()
        {
            string weldId = NewId();
            // IsSure true is passed but AddStockIn stores null for it; the amounts start at
            // UsingAmount 10 and RecycleAmount 5 for the trace below.
            var stockIn = new Weld_StockIn { StockInId = NewId(), WeldId = weldId, Amount = 100, Weight = 50.5M, RecycleAmount = 5, UsingAmount = 10, Materialman = "mat", Flag = "1", IsSure = true };
            StockInService.AddStockIn(stockIn);
            // The second row for the same item has every amount null.
            StockInService.AddStockIn(new Weld_StockIn { StockInId = NewId(), WeldId = weldId });
            Web.BeginRequest();
            var stored = StockInService.GetStockInById(stockIn.StockInId);
            Assert.Null(stored.IsSure);
            // GetStockInByWeldId counts the item's rows.
            Assert.Equal(2, StockInService.GetStockInByWeldId(weldId));

            // UsingAmount grows and RecycleAmount shrinks by the given amounts; null amounts stored count as 0.
            StockInService.UpdateStockInUsingAmount(stockIn.StockInId, 2, 1);
            // Trace: UpdateStockInUsingAmount(id, 2, 1) takes UsingAmount 10 to 12 and
            // RecycleAmount 5 to 4; the two UpdateStockInAmount calls together take RecycleAmount
            // 4 to 9 and leave UsingAmount at 12.
            StockInService.UpdateStockInAmount(stockIn.StockInId, 3);
            StockInService.UpdateStockInAmount(stockIn.StockInId, 3, 5);
            Web.BeginRequest();
            stored = StockInService.GetStockInById(stockIn.StockInId);
            Assert.Equal(12M, stored.UsingAmount);
            Assert.Equal(9M, stored.RecycleAmount);
            // other is the all-null second row, found as the item's row that is not stockIn.
            string other = StockInService.GetStockInListByWeldId(weldId).Single(x => x.StockInId != stockIn.StockInId).StockInId;
            StockInService.UpdateStockInUsingAmount(other, 2, 1);
            Web.BeginRequest();
            // On the all-null row RecycleAmount counts from 0, so taking 1 gives -1; the value is
            // allowed below zero.
            Assert.Equal(-1M, StockInService.GetStockInById(other).RecycleAmount);

            // The full update keeps who took it in and when; the second one leaves the quantities.
            StockInService.UpdateStockIn(new Weld_StockIn { StockInId = stockIn.StockInId, WeldId = weldId, Amount = 80, IsReview = true, Materialman = "other", Flag = "2" });
            Web.BeginRequest();
            stored = StockInService.GetStockInById(stockIn.StockInId);
            // RecycleAmount was not passed to UpdateStockIn and is now null, while Materialman and
            // Flag keep "mat" and "1" though "other" and "2" were passed.
            Assert.Null(stored.RecycleAmount);
            Assert.Equal("mat", stored.Materialman);
            Assert.Equal("1", stored.Flag);
            // UpdateStockIn1 leaves Amount at 80 though 1 is passed, but writes IsReview false.
            StockInService.UpdateStockIn1(new Weld_StockIn { StockInId = stockIn.StockInId, WeldId = weldId, Amount = 1, HeartNo = "H2", IsReview = false });
            StockInService.UpdateAttachFile(stockIn.StockInId, "files/a.pdf");
            // UpdateStockInCheck stores ReviewResult "ok"; IsReview still reads false afterwards
            // although true is passed here, so the false from UpdateStockIn1 is what remains.
            StockInService.UpdateStockInCheck(new Weld_StockIn { StockInId = stockIn.StockInId, ReviewResult = "ok", IsReview = true });
            // WarrantybookSure records its third argument as SureMan.
            StockInService.WarrantybookSure(stockIn.StockInId, true, "sure");
            Web.BeginRequest();
            stored = StockInService.GetStockInById(stockIn.StockInId);
            Assert.Equal(80M, stored.Amount);
            Assert.False(stored.IsReview);
            Assert.Equal("files/a.pdf", stored.AttachUrl);
            Assert.Equal("ok", stored.ReviewResult);
            Assert.Equal("sure", stored.SureMan);

            StockInService.DeleteStockInById(stockIn.StockInId);
            Web.BeginRequest();
            Assert.Null(StockInService.GetStockInById(stockIn.StockInId));
            // Deleting one row leaves the item's other row, so the count drops from 2 to 1.
            Assert.Equal(1, StockInService.GetStockInByWeldId(weldId));
        }

        [Fact]
        public void InitialStockIsKeptAndCountedPerItem()
        {
            string weldId = NewId();
            var init = new Weld_StockInit { StockInitId = NewId(), WeldId = weldId, Amount = 10, Weight = 2.5M };
            StockInitService.AddStockInit(init);
            StockInitService.AddStockInit(new Weld_StockInit { StockInitId = NewId(), WeldId = weldId, Amount = 5 });
            Web.BeginRequest();
            Assert.Equal(2, StockInitService.GetStockInitByWeldId(weldId));

            // Moving the row to a new WeldId drops the first item's count from 2 to 1; Weight, not
            // passed, is cleared to null.
            StockInitService.UpdateStockInit(new Weld_StockInit { StockInitId = init.StockInitId, WeldId = NewId(), Amount = 12 });
            Web.BeginRequest();
            var stored = StockInitService.GetStockInitById(init.StockInitId);
            Assert.Null(stored.Weight);
            Assert.Equal(1, StockInitService.GetStockInitByWeldId(weldId));

            StockInitService.DeleteStockInitById(init.StockInitId);
            Web.BeginRequest();
            Assert.Null(StockInitService.GetStockInitById(init.StockInitId));
        }

        /// <summary>
        /// Adds a Base_Unit with a fresh id and code and the given name, and returns it so tests
        /// can use its UnitId and UnitName.
        /// </summary>
        private static Base_Unit AddUnit(string name)
        {
            var unit = new Base_Unit { UnitId = NewId(), UnitCode = NewId(), UnitName = name };
            Base_UnitService.AddUnit(unit);
            return unit;
        }

        [Fact]
        public void ContractorsStoresAreKeptWithCodesUniqueWithinTheContractor()
        {
            // unitId has no Base_Unit row; the lookup by unit id and the code check work without
            // one.
            string unitId = NewId();
            var store = new Weld_UnitStore { UnitStoreId = NewId(), UnitId = unitId, UnitStoreCode = "C01", UnitStoreName = "North", StorePosition = "gate", IsUse = true };
            UnitStoreService.AddUnitStore(store);
            Web.BeginRequest();
            Assert.Equal(new[] { store.UnitStoreId }, UnitStoreService.GetUnitStoreByUnitId(unitId).Select(x => x.UnitStoreId));
            // Codes clash within one contractor, except against the store's own id.
            Assert.True(UnitStoreService.IsExitUnitStore(unitId, "C01", NewId()));
            Assert.False(UnitStoreService.IsExitUnitStore(unitId, "C01", store.UnitStoreId));

            // The update turns IsUse off, and the stored row follows.
            UnitStoreService.UpdateUnitStore(new Weld_UnitStore { UnitStoreId = store.UnitStoreId, UnitId = unitId, UnitStoreCode = "C02", UnitStoreName = "South", IsUse = false });
            Web.BeginRequest();
            var stored = UnitStoreService.GetUnitStoreById(store.UnitStoreId);
            Assert.False(stored.IsUse);

            UnitStoreService.DeleteUnitStoreById(store.UnitStoreId);
            Web.BeginRequest();
            Assert.Null(UnitStoreService.GetUnitStoreById(store.UnitStoreId));
        }

        [Fact]
        public void StoreDropDownListsAreGroupedByContractor()
        {
            // unitA's name starts with "A" and unitB's with "B"; the all-contractor list below is
            // expected to put unitA's store before unitB's.
            var unitA = AddUnit("A" + NewId());
            var unitB = AddUnit("B" + NewId());
            // unused belongs to unitA but has IsUse false; orphan is in use but its UnitId matches
            // no Base_Unit row.
            string b2 = NewId(), b1 = NewId(), unused = NewId(), orphan = NewId();
            UnitStoreService.AddUnitStore(new Weld_UnitStore { UnitStoreId = b2, UnitId = unitB.UnitId, UnitStoreCode = "02", UnitStoreName = "second", IsUse = true });
            UnitStoreService.AddUnitStore(new Weld_UnitStore { UnitStoreId = b1, UnitId = unitB.UnitId, UnitStoreCode = "01", UnitStoreName = "first", IsUse = true });
            UnitStoreService.AddUnitStore(new Weld_UnitStore { UnitStoreId = unused, UnitId = unitA.UnitId, UnitStoreCode = "01", UnitStoreName = "old", IsUse = false });
            UnitStoreService.AddUnitStore(new Weld_UnitStore { UnitStoreId = orphan, UnitId = NewId(), UnitStoreCode = "01", UnitStoreName = "lost", IsUse = true });
            Web.BeginRequest();

            var drop = new FineUIPro.DropDownList();
            // Passing true puts Const._Null before unitB's two stores, which come out b1 then b2
            // although b2 was added first.
            UnitStoreService.InitUnitStoreDropDownList(drop, unitB.UnitId, true);
            Assert.Equal(new[] { Const._Null, b1, b2 }, drop.Items.Select(x => x.Value));
            // A store item reads as the contractor name followed by the store name in brackets,
            // here unitB's name plus "(first)", and is grouped under the contractor's name.
            Assert.Equal(unitB.UnitName + "(first)", drop.Items[1].Text);
            Assert.Equal(unitB.UnitName, drop.Items[2].GroupName);

            // Without a contractor every used store with a contractor is listed, grouped and in order.
            UnitStoreService.InitUnitStoreDropDownList(drop, null, false);
            var values = drop.Items.Select(x => x.Value).ToList();
            // b1 must be directly followed by b2, so one contractor's stores stay together across
            // the whole list.
            Assert.True(values.IndexOf(b1) >= 0 && values.IndexOf(b1) + 1 == values.IndexOf(b2));
            Assert.DoesNotContain(unused, values);
            Assert.DoesNotContain(orphan, values);
            Assert.DoesNotContain(Const._Null, values);

            // InitUnitStoreAll lists unitA's store even though IsUse is false, and the exact match
            // shows the call replaces the list's earlier items.
            UnitStoreService.InitUnitStoreAll(drop, unitA.UnitId, false);
            Assert.Equal(new[] { unused }, drop.Items.Select(x => x.Value));
            // An empty contractor id with true gives Const._Null first and then stores of every
            // contractor that has a row, unused ones included, unitA's before unitB's; orphan is
            // still left out.
            UnitStoreService.InitUnitStoreAll(drop, "", true);
            values = drop.Items.Select(x => x.Value).ToList();
            Assert.Equal(Const._Null, values[0]);
            Assert.True(values.IndexOf(unused) < values.IndexOf(b1));
            Assert.DoesNotContain(orphan, values);
        }

        [Fact]
        public void StoremenAreKeptWithUniqueNamesFingerprintsAndFaceFlags()
        {
            // The IdentityCard passed to AddStoreMan is not stored; it reads back as null.
            var man = new Weld_Storeman { StoremanId = NewId(), StoreCode = "K" + NewId(), StoreName = "N" + NewId(), UserId = NewId(), IdentityCard = "ignored" };
            StoremanInfoService.AddStoreMan(man);
            Web.BeginRequest();
            Assert.Equal(man.StoremanId, StoremanInfoService.GetStoremanByUserId(man.UserId).StoremanId);
            Assert.Null(StoremanInfoService.GetStoremanById(man.StoremanId).IdentityCard);
            Assert.True(StoremanInfoService.IsExitStoreName(man.StoreName, NewId()));
            Assert.False(StoremanInfoService.IsExitStoreName(man.StoreName, man.StoremanId));
            // List items pair StoremanId as Value with StoreName as Text.
            Assert.Single(StoremanInfoService.GetStoremanList(), x => x.Value == man.StoremanId && x.Text == man.StoreName);

            string card = NewId();
            // The update passes a new UserId, an IdentityCard and a new name: the name and card
            // are stored, but UserId stays the one from the add.
            StoremanInfoService.UpdateStoreMan(new Weld_Storeman { StoremanId = man.StoremanId, StoreCode = man.StoreCode, StoreName = "Renamed", UserId = NewId(), IdentityCard = card, SignatureUrl = "sign.png" });
            // StoremanFinger stores its second argument as MyFinger.
            StoremanInfoService.StoremanFinger(man.StoremanId, "finger");
            // UpdateStoreManIsFaceTrain writes IsFaceTrain but not the StoreName it is handed: the
            // name stays "Renamed".
            StoremanInfoService.UpdateStoreManIsFaceTrain(new Weld_Storeman { StoremanId = man.StoremanId, StoreName = "ignored", IsFaceTrain = true });
            Web.BeginRequest();
            // Finding the storeman by the card from the update confirms that the update stored
            // IdentityCard.
            var stored = StoremanInfoService.GetStoremanByIdentityCard(card);
            Assert.Equal("Renamed", stored.StoreName);
            Assert.Equal(man.UserId, stored.UserId);
            Assert.Equal("finger", stored.MyFinger);
            Assert.True(stored.IsFaceTrain);

            StoremanInfoService.DeleteStoreManById(man.StoremanId);
            Web.BeginRequest();
            Assert.Null(StoremanInfoService.GetStoremanById(man.StoremanId));
        }

        [Fact]
        public void StoremenOfAProjectAreItsUsersWithTheStoremanRoleInTheUnit()
        {
            // Role id given to the project memberships below; users holding it in the project and
            // unit are listed, a user with another role is not.
            const string storemanRole = "B1FA72CD-09E7-4BAA-B8ED-F16A6ACCB1E2";
            string projectId = NewId(), unitId = NewId();
            // Users and project memberships go straight into Funs.DB, with one SubmitChanges for
            // all three.
            var db = Funs.DB;
            // Each user gets the given unit and a Project_User row in projectId with the given
            // role.
            Func<string, string, string, Sys_User> user = (name, unit, role) =>
            {
                var u = new Sys_User { UserId = NewId(), UserName = name, UnitId = unit };
                db.Sys_User.InsertOnSubmit(u);
                db.Project_User.InsertOnSubmit(new Project_User { ProjectUserId = NewId(), ProjectId = projectId, UserId = u.UserId, RoleId = role });
                return u;
            };
            // keeper is the only user with both the unit and the role; the other two each miss one
            // of them.
            var keeper = user("keeper", unitId, storemanRole);
            user("other unit", NewId(), storemanRole);
            user("other role", unitId, NewId());
            db.SubmitChanges();
            Web.BeginRequest();
            var items = StoremanInfoService.GetStoremanList(projectId, unitId);
            // Joining Value and Text checks the single item's user id and user name in one
            // comparison.
            Assert.Equal(new[] { keeper.UserId + "keeper" }, items.Select(x => x.Value + x.Text));
        }
    }
}
