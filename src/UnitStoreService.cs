/*
 * Keeps each contractor's welding-consumable stores in Weld_UnitStore and reads them back by id or
 * by contractor. It also tests for duplicate codes and binds grouped FineUIPro drop-down lists.
 * The write methods hold Funs.DB in a local db, so the LINQ to SQL context that loads or inserts a
 * row is the one that saves it. Both drop-down methods join stores to Base_Unit and can narrow the
 * list to one contractor; the first offers only stores whose IsUse is true, the second offers all.
 */
using FineUIPro;
using System.Collections.Generic;
using System.Linq;

namespace BLL
{
    /// <summary>
    /// 施工单位焊材仓库服务
    /// </summary>
    public static class UnitStoreService
    {
        /// <summary>
        /// 根据施工单位焊材仓库Id 获得施工单位焊材仓库信息
        /// </summary>
        /// <param name="unitStoreId">施工单位焊材仓库Id</param>
        /// <returns></returns>
        public static Model.Weld_UnitStore GetUnitStoreById(string unitStoreId)
        {
            // Returns null when no store has this id, so callers must check the result before
            // using it.
            return Funs.DB.Weld_UnitStore.FirstOrDefault(e => e.UnitStoreId == unitStoreId);
        }

        /// <summary>
        /// 根据施工单位Id 获得施工单位焊材仓库信息列表
        /// </summary>
        /// <param name="unitId">施工单位Id</param>
        /// <returns></returns>
        public static List<Model.Weld_UnitStore> GetUnitStoreByUnitId(string unitId)
        {
            // The query runs at once and returns an empty list, not null, when the contractor has
            // no stores.
            return Funs.DB.Weld_UnitStore.Where(e => e.UnitId == unitId).ToList();
        }

        /// <summary>
        /// 增加施工单位焊材仓库
        /// </summary>
        /// <param name="unitStore">施工单位仓库实体</param>
        public static void AddUnitStore(Model.Weld_UnitStore unitStore)
        {
            Model.SGGLDB db = Funs.DB;
            // Copies the six fields into a fresh entity rather than inserting the caller's object.
            // The caller must set UnitStoreId, since nothing here generates it.
            Model.Weld_UnitStore newUnitStore = new Model.Weld_UnitStore
            {
                UnitStoreId = unitStore.UnitStoreId,
                UnitId = unitStore.UnitId,
                UnitStoreCode = unitStore.UnitStoreCode,
                UnitStoreName = unitStore.UnitStoreName,
                StorePosition = unitStore.StorePosition,
                IsUse = unitStore.IsUse
            };
            db.Weld_UnitStore.InsertOnSubmit(newUnitStore);
            db.SubmitChanges();
        }
        /// <summary>
        /// 修改施工单位焊材仓库
        /// </summary>
        /// <param name="unitStore">施工单位仓库实体</param>
        public static void UpdateUnitStore(Model.Weld_UnitStore unitStore)
        {
            Model.SGGLDB db = Funs.DB;
            // The row is loaded through db so that LINQ to SQL tracks the changes below and
            // SubmitChanges on the same context writes them.
            Model.Weld_UnitStore newUnitStore = db.Weld_UnitStore.FirstOrDefault(e => e.UnitStoreId == unitStore.UnitStoreId);
            // An unknown id makes the call do nothing: nothing is saved and no error is raised.
            if (newUnitStore != null)
            {
                newUnitStore.UnitId = unitStore.UnitId;
                newUnitStore.UnitStoreCode = unitStore.UnitStoreCode;
                newUnitStore.UnitStoreName = unitStore.UnitStoreName;
                newUnitStore.StorePosition = unitStore.StorePosition;
                newUnitStore.IsUse = unitStore.IsUse;
                db.SubmitChanges();
            }
        }
        /// <summary>
        /// 根据施工单位焊材仓库Id删除一个施工单位焊材仓库信息
        /// </summary>
        /// <param name="unitStoreId">施工单位焊材仓库Id</param>
        public static void DeleteUnitStoreById(string unitStoreId)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Weld_UnitStore unitStore = db.Weld_UnitStore.FirstOrDefault(e => e.UnitStoreId == unitStoreId);
            if (unitStore != null)
            {
                db.Weld_UnitStore.DeleteOnSubmit(unitStore);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据编号判断是否存在
        /// </summary>
        /// <param name="unitId">施工单位Id</param>
        /// <param name="unitStoreCode">施工单位焊材仓库编号</param>
        /// <param name="id">施工单位焊材仓库ID</param>
        /// <returns></returns>
        public static bool IsExitUnitStore(string unitId, string unitStoreCode, string id)
        {
            // A code is taken only within the same contractor, and the store whose id is given is
            // skipped. If store S1 of unit U has code C01, checking (U, C01, S1) returns false,
            // while (U, C01, S2) returns true.
            Model.Weld_UnitStore unitStore = Funs.DB.Weld_UnitStore.FirstOrDefault(x => x.UnitId == unitId && x.UnitStoreCode == unitStoreCode && x.UnitStoreId != id);
            if (unitStore != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 绑定下拉框(施工单位)
        /// </summary>
        /// <param name="dropName">下拉框名称</param>
        /// <param name="unitId">施工单位</param>
        /// <param name="isShowPlease">是否显示请选择 true 显示 false 不显示</param>
        public static void InitUnitStoreDropDownList(DropDownList dropName, string unitId, bool isShowPlease)
        {
            // The inner join leaves out stores whose UnitId has no Base_Unit row.
            var q = from x in Funs.DB.Weld_UnitStore
                    join y in Funs.DB.Base_Unit on x.UnitId equals y.UnitId
                    where x.IsUse == true
                    orderby y.UnitName, x.UnitStoreCode
                    select new
                    {
                        // Although the text field is named UnitStoreCode, it shows the contractor
                        // name and the store name: unit A with store B displays as A(B).
                        x.UnitStoreId,
                        UnitStoreCode = y.UnitName + "(" + x.UnitStoreName + ")",
                        y.UnitName,
                        y.UnitId
                    };
            if (!string.IsNullOrEmpty(unitId))
            {
                // The filter is added to the IQueryable before ToList, so it runs inside the SQL
                // query. A null or empty unitId lists every contractor's stores.
                q = q.Where(x => x.UnitId == unitId);
            }
            dropName.DataValueField = "UnitStoreId";
            dropName.DataTextField = "UnitStoreCode";
            // Items are grouped under the contractor name and, within a group, come in
            // UnitStoreCode order.
            dropName.DataGroupField = "UnitName";
            dropName.DataSource = q.ToList();
            dropName.DataBind();
            if (isShowPlease)
            {
                Funs.FineUIPleaseSelect(dropName);
            }
        }

        /// <summary>
        /// 绑定下拉框(施工单位)
        /// </summary>
        /// <param name="dropName">下拉框名称</param>
        /// <param name="unitId">施工单位</param>
        /// <param name="isShowPlease">是否显示请选择 true 显示 false 不显示</param>
        public static void InitUnitStoreAll(DropDownList dropName, string unitId, bool isShowPlease)
        {
            // Works like InitUnitStoreDropDownList but has no IsUse filter, so stores marked
            // unused are listed too; here the text field is named UnitStoreName.
            var q = from x in Funs.DB.Weld_UnitStore
                    join y in Funs.DB.Base_Unit on x.UnitId equals y.UnitId
                    orderby y.UnitName, x.UnitStoreCode
                    select new
                    {
                        x.UnitStoreId,
                        UnitStoreName = y.UnitName + "(" + x.UnitStoreName + ")",
                        y.UnitName,
                        y.UnitId
                    };
            if (!string.IsNullOrEmpty(unitId))
            {
                q = q.Where(x => x.UnitId == unitId);
            }
            dropName.DataValueField = "UnitStoreId";
            dropName.DataTextField = "UnitStoreName";
            dropName.DataGroupField = "UnitName";
            dropName.DataSource = q.ToList();
            dropName.DataBind();
            if (isShowPlease)
            {
                Funs.FineUIPleaseSelect(dropName);
            }
        }



    }
}
