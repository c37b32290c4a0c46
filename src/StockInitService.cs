/*
 * Keeps the initial stock entries for welding materials, each holding a material Id, an amount and
 * a weight. Writes load and submit on the same context from Funs.DB, and updates and deletes
 * ignore unknown Ids. The per-material query counts rows rather than adding up quantities.
 */
using System;
using System.Linq;
using Model;
namespace BLL
{
    public static class StockInitService
    {
        /// <summary>
        /// 根据焊材库存初始id获取焊材库存初始
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static Model.Weld_StockInit GetStockInitById(string id)
        {
            // Returns null when no entry has this Id.
            return Funs.DB.Weld_StockInit.FirstOrDefault(e => e.StockInitId == id);
        }

        /// <summary>
        /// 添加焊材库存初始
        /// </summary>
        /// <param name="stockInit">焊材库存初始实体</param>
        public static void AddStockInit(Model.Weld_StockInit stockInit)
        {
            Model.SGGLDB db = Funs.DB;
            // Copies the four fields into a new entity rather than inserting the caller's object;
            // a duplicate StockInitId fails at SubmitChanges.
            Model.Weld_StockInit newStockInit = new Model.Weld_StockInit();
            newStockInit.StockInitId = stockInit.StockInitId;
            newStockInit.WeldId = stockInit.WeldId;
            newStockInit.Amount = stockInit.Amount;
            newStockInit.Weight = stockInit.Weight;
            db.Weld_StockInit.InsertOnSubmit(newStockInit);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改焊材库存初始
        /// </summary>
        /// <param name="stockInit">焊材库存初始实体</param>
        public static void UpdateStockInit(Model.Weld_StockInit stockInit)
        {
            Model.SGGLDB db = Funs.DB;
            // The Id is the match key and is kept as it is; WeldId, Amount and Weight are
            // replaced, and nothing happens if no row matches.
            Model.Weld_StockInit newStockInit = db.Weld_StockInit.FirstOrDefault(e => e.StockInitId == stockInit.StockInitId);
            if (newStockInit != null)
            {
                newStockInit.WeldId = stockInit.WeldId;
                newStockInit.Amount = stockInit.Amount;
                newStockInit.Weight = stockInit.Weight;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据焊材库存初始Id删除一个焊材库存初始
        /// </summary>
        /// <param name="id">焊材库存初始Id</param>
        public static void DeleteStockInitById(string id)
        {
            Model.SGGLDB db = Funs.DB;
            // Nothing happens when the Id is not found.
            Model.Weld_StockInit stockInit = db.Weld_StockInit.FirstOrDefault(e => e.StockInitId == id);
            if (stockInit != null)
            {
                db.Weld_StockInit.DeleteOnSubmit(stockInit);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据焊材Id获取焊材库存初始数量
        /// </summary>
        /// <param name="weldId"></param>
        /// <returns></returns>
        public static int GetStockInitByWeldId(string weldId)
        {
            // Returns the number of entries for this material, not the total of their Amount
            // values: two entries of 10 and 5 give 2.
            var lists = Funs.DB.Weld_StockInit.Where(x => x.WeldId == weldId);
            return lists.Count();
        }
    }
}
