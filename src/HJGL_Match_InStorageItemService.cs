/*
 * Keeps the item rows of a material in-storage record, each holding a material and its InCount,
 * and undoes their effect on stock when a whole record's items are removed. Adding and updating
 * items touch only the item table; DelInStorageItemByInStorageId alone reads the parent
 * HJGL_Match_InStorage and the HJGL_Match_Storage totals, so it must run while the parent record
 * still exists.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Web;
using System.Data.SqlClient;

namespace BLL
{
    public class HJGL_Match_InStorageItemService
    {
        public static Model.HJGL_Match_InStorageItem GetInHJGL_Match_InStorageItemByInStorageIdMaterialId(string InStorageId, string MaterialId)
        {
            // The record and material pair is looked up as if unique; null when the material is
            // not on that record.
            return Funs.DB.HJGL_Match_InStorageItem.FirstOrDefault(e => e.InStorageId == InStorageId && e.MaterialId == MaterialId);
        }

        /// <summary>
        /// 添加材料入库单Item
        /// </summary>
        /// <param name="inStorageItem"></param>
        public static void AddInStorageItem(Model.HJGL_Match_InStorageItem inStorageItem)
        {
            Model.SGGLDB db = Funs.DB;
            // The caller supplies InStorageItemId; no id is generated here.
            Model.HJGL_Match_InStorageItem newItem = new Model.HJGL_Match_InStorageItem
            {
                InStorageItemId = inStorageItem.InStorageItemId,
                InStorageId = inStorageItem.InStorageId,
                MaterialId = inStorageItem.MaterialId,
                InCount = inStorageItem.InCount,
            };

            db.HJGL_Match_InStorageItem.InsertOnSubmit(newItem);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改材料入库单Item
        /// </summary>
        /// <param name="InStorageItem"></param>
        public static void UpdateInStorageItem(Model.HJGL_Match_InStorageItem InStorageItem)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_Match_InStorageItem newItem = db.HJGL_Match_InStorageItem.FirstOrDefault(e => e.InStorageItemId == InStorageItem.InStorageItemId);
            if (newItem != null)
            {
                // Only InCount changes; stock totals in HJGL_Match_Storage are not adjusted by
                // this call.
                newItem.InCount = InStorageItem.InCount;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 删除材料入库单Item
        /// </summary>
        /// <param name="inStorageItemId"></param>
        public static void DelInStorageItemByinStorageItemId(string inStorageItemId)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_Match_InStorageItem item = db.HJGL_Match_InStorageItem.FirstOrDefault(e => e.InStorageItemId == inStorageItemId);
            if (item != null)
            {
                db.HJGL_Match_InStorageItem.DeleteOnSubmit(item);
                db.SubmitChanges();
            }
        }

        //按材料入库ID删除项

        public static void DelInStorageItemByInStorageId(string InStorageId)
        {
            // The items are loaded into a list first so the same rows drive the stock reversal and
            // are then deleted; with no items nothing happens.
            List<Model.HJGL_Match_InStorageItem> itemList = BLL.Funs.DB.HJGL_Match_InStorageItem.Where(x => x.InStorageId == InStorageId).ToList();
            if (itemList.Count() > 0)
            {
                var inStorage = HJGL_Match_InStorageService.GetHJGL_Match_InStorageByInStorageId(InStorageId);
                // Stock is reversed only when the parent record exists and its State is "1";
                // otherwise the items are deleted without touching totals.
                if (inStorage != null && inStorage.State == "1")
                {
                    foreach (var item in itemList)
                    {
                        var storage = HJGL_Match_StorageService.GetHJGL_Match_StorageByMaterialId(item.MaterialId);
                        if (storage != null)
                        {
                            // Example: a storage InCount of 50 and an item InCount of 20 leave 30.
                            // Storage is found by material alone, and a material with no storage
                            // row is skipped.
                            storage.InCount = storage.InCount - item.InCount;
                            HJGL_Match_StorageService.UpdateHJGL_Match_Storage(storage);
                        }
                    }
                }

                Funs.DB.HJGL_Match_InStorageItem.DeleteAllOnSubmit(itemList);
                Funs.DB.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据InStorageId查找材料ID的集合
        /// </summary>
        /// <param name="InStorageId"></param>
        /// <returns></returns>
        public static List<Model.HJGL_Match_InStorageItem> getInStorageItemByInStorageId(string InStorageId)
        {
            // Sorted by MaterialId so callers get a stable order.
            return Funs.DB.HJGL_Match_InStorageItem.Where(x => x.InStorageId == InStorageId).OrderBy(x => x.MaterialId).ToList();
        }
    }
}
