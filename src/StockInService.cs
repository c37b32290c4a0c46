/*
 * Reads and writes welding-material stock-in records (Weld_StockIn) through the LINQ to SQL
 * context returned by Funs.DB. Each write method looks a record up by StockInId, copies a chosen
 * subset of fields or adjusts a quantity, then calls SubmitChanges; when the id matches nothing it
 * returns without error. The update methods each own different columns (full edit, partial edit,
 * attachment, review, warranty-book confirmation and quantity bookkeeping), so callers pick the
 * method that matches the fields they mean to change. Read methods list or count records by
 * WeldId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;

namespace BLL
{
    /// <summary>
    /// 入库服务类
    /// </summary>
    public static class StockInService
    {
        /// <summary>
        /// 根据入库编号获取入库实体
        /// </summary>
        /// <param name="id">入库编号</param>
        /// <returns>返回入库实体</returns>
        public static Model.Weld_StockIn GetStockInById(string id)
        {
            // FirstOrDefault yields null when no record has this id, so callers must check the
            // result before using it.
            return Funs.DB.Weld_StockIn.FirstOrDefault(e => e.StockInId == id);
        }

        /// <summary>
        /// 添加入库实体
        /// </summary>
        /// <param name="stockIn">入库实体</param>
        public static void AddStockIn(Model.Weld_StockIn stockIn)
        {
            // Fields are copied into a fresh entity, so the caller's object is never passed to
            // InsertOnSubmit. IsSure and SureMan are not copied here and are set afterwards
            // through WarrantybookSure.
            Model.SGGLDB db = Funs.DB;
            Model.Weld_StockIn newStockIn = new Model.Weld_StockIn();
            newStockIn.StockInId = stockIn.StockInId;
            newStockIn.WeldId = stockIn.WeldId;
            newStockIn.Amount = stockIn.Amount;
            newStockIn.Weight = stockIn.Weight;
            newStockIn.RecycleAmount = stockIn.RecycleAmount;
            newStockIn.RecycleWeight = stockIn.RecycleWeight;
            newStockIn.Materialman = stockIn.Materialman;
            newStockIn.InStockDate = stockIn.InStockDate;
            newStockIn.IsReview = stockIn.IsReview;
            newStockIn.ReviewMan = stockIn.ReviewMan;
            newStockIn.ReviewDate = stockIn.ReviewDate;
            newStockIn.ReviewResult = stockIn.ReviewResult;
            newStockIn.AttachUrl = stockIn.AttachUrl;
            newStockIn.Warrantybook = stockIn.Warrantybook;
            newStockIn.HeartNo = stockIn.HeartNo;
            newStockIn.SupplierId = stockIn.SupplierId;
            newStockIn.UnitStoreId = stockIn.UnitStoreId;
            newStockIn.Flag = stockIn.Flag;
            newStockIn.UsingAmount = stockIn.UsingAmount;
            newStockIn.Number = stockIn.Number;
            // InsertOnSubmit only queues the row; nothing reaches the database until SubmitChanges
            // runs on the same context.
            db.Weld_StockIn.InsertOnSubmit(newStockIn);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改入库实体
        /// </summary>
        /// <param name="stockIn">入库实体</param>
        public static void UpdateStockIn(Model.Weld_StockIn stockIn)
        {
            Model.SGGLDB db = Funs.DB;
            // Materialman, InStockDate, ReviewMan, ReviewResult, Flag, UsingAmount and Number are
            // not copied, so this edit keeps their stored values. Review results go through
            // UpdateStockInCheck, and UsingAmount goes through UpdateStockInUsingAmount.
            Model.Weld_StockIn newStockIn = db.Weld_StockIn.FirstOrDefault(e => e.StockInId == stockIn.StockInId);
            if (newStockIn != null)
            {
                newStockIn.WeldId = stockIn.WeldId;
                newStockIn.Amount = stockIn.Amount;
                newStockIn.Weight = stockIn.Weight;
                newStockIn.RecycleAmount = stockIn.RecycleAmount;
                newStockIn.RecycleWeight = stockIn.RecycleWeight;
                newStockIn.IsReview = stockIn.IsReview;
                newStockIn.ReviewDate = stockIn.ReviewDate;
                newStockIn.AttachUrl = stockIn.AttachUrl;
                newStockIn.Warrantybook = stockIn.Warrantybook;
                newStockIn.HeartNo = stockIn.HeartNo;
                newStockIn.SupplierId = stockIn.SupplierId;
                newStockIn.UnitStoreId = stockIn.UnitStoreId;

                db.SubmitChanges();
            }
        }

        public static void UpdateStockIn1(Model.Weld_StockIn stockIn)
        {
            Model.SGGLDB db = Funs.DB;
            // Works like UpdateStockIn but leaves Amount, Weight, RecycleAmount and RecycleWeight
            // untouched. It can therefore edit descriptive fields without disturbing the
            // quantities that UpdateStockInAmount and UpdateStockInUsingAmount adjust
            // incrementally.
            Model.Weld_StockIn newStockIn = db.Weld_StockIn.FirstOrDefault(e => e.StockInId == stockIn.StockInId);
            if (newStockIn != null)
            {
                newStockIn.WeldId = stockIn.WeldId;
                newStockIn.IsReview = stockIn.IsReview;
                newStockIn.ReviewDate = stockIn.ReviewDate;
                newStockIn.AttachUrl = stockIn.AttachUrl;
                newStockIn.Warrantybook = stockIn.Warrantybook;
                newStockIn.HeartNo = stockIn.HeartNo;
                newStockIn.SupplierId = stockIn.SupplierId;
                newStockIn.UnitStoreId = stockIn.UnitStoreId;

                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 修改附件项目
        /// </summary>
        /// <param name="stockInId">入库主键</param>
        /// <param name="attUrl">附件地址</param>
        public static void UpdateAttachFile(string stockInId, string attUrl)
        {
            Model.SGGLDB db = Funs.DB;
            // Only AttachUrl changes; passing null clears the stored attachment address.
            Model.Weld_StockIn newStockIn = db.Weld_StockIn.FirstOrDefault(e => e.StockInId == stockInId);
            if (newStockIn != null)
            {
                newStockIn.AttachUrl = attUrl;
                db.SubmitChanges();
            }
        }
        
        /// <summary>
        /// 编辑入库信息
        /// </summary>
        /// <param name="stockIn">入库实体</param>
        public static void UpdateStockInCheck(Model.Weld_StockIn stockIn)
        {
            Model.SGGLDB db = Funs.DB;
            // Writes only the three review columns. IsReview is not changed here; AddStockIn,
            // UpdateStockIn and UpdateStockIn1 set it.
            Model.Weld_StockIn newStockIn = db.Weld_StockIn.FirstOrDefault(e => e.StockInId == stockIn.StockInId);
            if (newStockIn != null)
            {
                newStockIn.ReviewMan = stockIn.ReviewMan;
                newStockIn.ReviewDate = stockIn.ReviewDate;
                newStockIn.ReviewResult = stockIn.ReviewResult;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 修改已领用的数量
        /// </summary>
        /// <param name="stockInId">入库编号</param>
        /// <param name="oneUsedAmount">原来领用量</param>
        /// <param name="twoAmount">现在的痕迹量</param>
        public static void UpdateStockInUsingAmount(string stockInId, decimal? oneUsedAmount, decimal? twoAmount)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Weld_StockIn newStockIn = db.Weld_StockIn.FirstOrDefault(e => e.StockInId == stockInId);
            if (newStockIn != null)
            {
                // Stored nulls are read as 0, so the first adjustment starts from zero. Example:
                // UsingAmount 2 and RecycleAmount 10 with oneUsedAmount 3 and twoAmount 4 give
                // UsingAmount 5 and RecycleAmount 6. Both arguments are nullable, and lifted
                // decimal arithmetic makes a result null when its argument is null.
                decimal? usingAmount = newStockIn.UsingAmount ?? 0;
                decimal? recycleAmount = newStockIn.RecycleAmount ?? 0;
                newStockIn.UsingAmount = usingAmount + oneUsedAmount;
                newStockIn.RecycleAmount = recycleAmount - twoAmount;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 更新入库记录的领用量和库存量
        /// </summary>
        /// <param name="stockInId"></param>
        /// <param name="recycleAmount"></param>
        public static void UpdateStockInAmount(string stockInId, decimal recycleAmount)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Weld_StockIn newStockIn = db.Weld_StockIn.FirstOrDefault(e => e.StockInId == stockInId);
            if (newStockIn != null)
            {
                // Adds the delta to the stored RecycleAmount, reading null as 0: stored null plus
                // 5 gives 5, and stored 10 plus -2 gives 8.
                decimal storedRecycleAmount = newStockIn.RecycleAmount ?? 0;
                newStockIn.RecycleAmount = storedRecycleAmount + recycleAmount;
                db.SubmitChanges();
            }
        }

        public static void UpdateStockInAmount(string stockInId, decimal oldRecyclAmount, decimal newRecycleAmount)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Weld_StockIn newStockIn = db.Weld_StockIn.FirstOrDefault(e => e.StockInId == stockInId);
            if (newStockIn != null)
            {
                decimal storedRecycleAmount = newStockIn.RecycleAmount ?? 0;
                // Replaces an earlier contribution with a new one in one step. Example: stored 10,
                // old 3 and new 5 give 10 - 3 + 5 = 12. The old amount has to be the value
                // previously added, or the stored total drifts.
                newStockIn.RecycleAmount = storedRecycleAmount - oldRecyclAmount + newRecycleAmount;
                db.SubmitChanges();
            }
        }
        /// <summary>
        /// 质保本复核
        /// </summary>
        /// <param name="stockInId">入库编号</param>
        /// <param name="isSure">是否复核</param>
        public static void WarrantybookSure(string stockInId, bool? isSure, string sureMan)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Weld_StockIn stockIn = db.Weld_StockIn.FirstOrDefault(e => e.StockInId == stockInId);
            if (stockIn != null)
            {
                // Writes isSure and sureMan exactly as given, including false or null.
                stockIn.IsSure = isSure;
                stockIn.SureMan = sureMan;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据入库编号删除一个入库实体
        /// </summary>
        /// <param name="stockInId">入库编号</param>
        public static void DeleteStockInById(string stockInId)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Weld_StockIn stockIn = db.Weld_StockIn.FirstOrDefault(e => e.StockInId == stockInId);
            if (stockIn != null)
            {
                // Deletes only this row; rows elsewhere that refer to the same StockInId or WeldId
                // are not touched by this method.
                db.Weld_StockIn.DeleteOnSubmit(stockIn);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据主键获取入库信息
        /// </summary>
        /// <param name="weldId">主键</param>
        public static List<Model.Weld_StockIn> GetStockInListByWeldId(string weldId)
        {
            // Loads all matching rows into a list; a weldId with no records gives an empty list.
            return Funs.DB.Weld_StockIn.Where(x => x.WeldId == weldId).ToList();
        }

        public static int GetStockInByWeldId(string weldId)
        {
            // Returns how many stock-in rows carry this WeldId rather than a record; Count runs as
            // a query, so the rows themselves are not loaded.
            return Funs.DB.Weld_StockIn.Where(x => x.WeldId == weldId).Count();
        }
    }
}
