/*
 * Stores and queries records of electrode stubs returned after use, following the same load,
 * change and submit pattern on a context from Funs.DB. Adds copy fields into a new entity, and
 * updates overwrite a fixed set of fields matched by Id. Deletes and confirmations do nothing when
 * the Id is unknown. The welder and storekeeper flags are written only by their own confirm
 * methods. Per-plan totals and per-storekeeper counts are evaluated in the database.
 */
using System;
using System.Linq;
using Model;
namespace BLL
{
    /// <summary>
    /// 焊头回收功能
    /// </summary>
    public static class RecycleMatTopService
    {
        /// <summary>
        /// 根据焊头回收Id获取焊头回收
        /// </summary>
        /// <param name="recycleMatTopId"></param>
        /// <returns></returns>
        public static Model.Weld_RecycleMatTop GetRecycleMatTopById(string recycleMatTopId)
        {
            // Returns null when no record has this Id.
            return Funs.DB.Weld_RecycleMatTop.FirstOrDefault(e => e.RecycleMatTopId == recycleMatTopId);
        }

        /// <summary>
        /// 根据焊材使用Id获取焊头回收
        /// </summary>
        /// <param name="usingMatId"></param>
        /// <returns></returns>
        public static Model.Weld_RecycleMatTop GetRecycleMatTopByUsingMatId(string usingMatId)
        {
            // There is no ordering, so when several records share one usage Id, any one of them
            // may come back.
            return Funs.DB.Weld_RecycleMatTop.FirstOrDefault(e => e.UsingMatId == usingMatId);
        }

        /// <summary>
        /// 增加焊头回收
        /// </summary>
        /// <param name="recycleMatTop">焊头回收实体</param>
        public static void AddRecycleMatTop(Model.Weld_RecycleMatTop recycleMatTop)
        {
            Model.SGGLDB db = Funs.DB;
            // Only the fields below are copied. The confirmation flags are not, so a new record
            // carries the entity's or table's defaults for them until WelderConfirm or
            // StoreManConfirm runs.
            Model.Weld_RecycleMatTop newRecycleMatTop = new Model.Weld_RecycleMatTop();
            newRecycleMatTop.RecycleMatTopId = recycleMatTop.RecycleMatTopId;
            newRecycleMatTop.ProjectId = recycleMatTop.ProjectId;
            newRecycleMatTop.UsePosition = recycleMatTop.UsePosition;
            newRecycleMatTop.WeldId = recycleMatTop.WeldId;
            newRecycleMatTop.UsingPlanId = recycleMatTop.UsingPlanId;
            newRecycleMatTop.RecycleAmount = recycleMatTop.RecycleAmount;
            newRecycleMatTop.RecycleMan = recycleMatTop.RecycleMan;
            newRecycleMatTop.RecycleDate = recycleMatTop.RecycleDate;
            newRecycleMatTop.StockMan = recycleMatTop.StockMan;
            newRecycleMatTop.Moneys = recycleMatTop.Moneys;
            newRecycleMatTop.UsingMatId = recycleMatTop.UsingMatId;
            // The insert is queued on this context and sent by SubmitChanges, where key or
            // constraint failures throw.
            db.Weld_RecycleMatTop.InsertOnSubmit(newRecycleMatTop);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改焊头回收
        /// </summary>
        /// <param name="recycleMatTop">焊头回收实体</param>
        public static void UpdateRecycleMatTop(Model.Weld_RecycleMatTop recycleMatTop)
        {
            Model.SGGLDB db = Funs.DB;
            // The Id selects the row and is not changed. UsingMatId and the confirmation flags
            // keep their stored values, while the other listed fields take the caller's values,
            // nulls included.
            Model.Weld_RecycleMatTop newRecycleMatTop = db.Weld_RecycleMatTop.FirstOrDefault(e => e.RecycleMatTopId == recycleMatTop.RecycleMatTopId);
            if (newRecycleMatTop != null)
            {
                newRecycleMatTop.ProjectId = recycleMatTop.ProjectId;
                newRecycleMatTop.UsePosition = recycleMatTop.UsePosition;
                newRecycleMatTop.WeldId = recycleMatTop.WeldId;
                newRecycleMatTop.UsingPlanId = recycleMatTop.UsingPlanId;
                newRecycleMatTop.RecycleAmount = recycleMatTop.RecycleAmount;
                newRecycleMatTop.RecycleMan = recycleMatTop.RecycleMan;
                newRecycleMatTop.RecycleDate = recycleMatTop.RecycleDate;
                newRecycleMatTop.StockMan = recycleMatTop.StockMan;
                newRecycleMatTop.Moneys = recycleMatTop.Moneys;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据焊头回收Id删除一个焊头回收
        /// </summary>
        /// <param name="recycleMatTopId">焊头回收Id</param>
        public static void DeleteRecycleMatTopById(string recycleMatTopId)
        {
            Model.SGGLDB db = Funs.DB;
            // For an unknown Id, nothing is deleted and no error is raised.
            Model.Weld_RecycleMatTop recycleMatTop = db.Weld_RecycleMatTop.FirstOrDefault(e => e.RecycleMatTopId == recycleMatTopId);
            if (recycleMatTop != null)
            {
                db.Weld_RecycleMatTop.DeleteOnSubmit(recycleMatTop);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// Writes the given value, so false clears a confirmation; an unknown Id is ignored.
        /// </summary>
        public static void WelderConfirm(string recycleMatTopId, bool isConfirm)
        {
            Model.SGGLDB db = Funs.DB;
            var recycle = db.Weld_RecycleMatTop.FirstOrDefault(x => x.RecycleMatTopId == recycleMatTopId);
            if (recycle != null)
            {
                recycle.IsWelderConfirm = isConfirm;
                db.SubmitChanges();
            }
        }
        /// <summary>
        /// Changes only the storekeeper flag on the matching record.
        /// </summary>
        public static void StoreManConfirm(string recycleMatTopId, bool isConfirm)
        {
            Model.SGGLDB db = Funs.DB;
            var recycle = db.Weld_RecycleMatTop.FirstOrDefault(x => x.RecycleMatTopId == recycleMatTopId);
            if (recycle != null)
            {
                recycle.IsStoreManConfirm = isConfirm;
                db.SubmitChanges();
            }
        }
        /// <summary>
        /// 根据焊材使用计划获取该使用计划总焊头回收数量
        /// </summary>
        /// <param name="usingPlanId"></param>
        /// <returns></returns>
        public static int GetRecycleMatTopSum(string usingPlanId)
        {
            int sum = 0;
            var usingPlans = Funs.DB.Weld_RecycleMatTop.Where(x => x.UsingPlanId == usingPlanId);
            // Guards against SQL SUM returning NULL over no rows, which would make the
            // non-nullable int Sum throw; an empty or unknown plan yields 0.
            if (usingPlans.Count() > 0)
            {
                // Null amounts count as 0: amounts of 3, null and 4 give 7.
                sum = usingPlans.Sum(e => e.RecycleAmount ?? 0);
            }
            return sum;
        }

        /// <summary>
        /// Returns how many stub records name this storekeeper, not the records themselves; the
        /// count runs in the database as a single query.
        /// </summary>
        public static int GetRecycleMatTopByStockMan(string StockMan)
        {
            return Funs.DB.Weld_RecycleMatTop.Where(x => x.StockMan == StockMan).Count();
        }
    }
}
