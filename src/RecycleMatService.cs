/*
 * Stores and queries records of leftover filler material returned after use, each tied to a
 * project, a material, a usage plan and a usage entry. Every write method takes a context from
 * Funs.DB into a local, then looks up or builds the entity, changes it and submits on that same
 * context, so each call is its own unit of work. Lookups that find nothing are silent: updates,
 * deletes and confirmations then do nothing. Totals per usage plan are computed in the database.
 * The welder and storekeeper flags can also be set one at a time once the record exists.
 */
using System;
using System.Linq;
using Model;
namespace BLL
{
    /// <summary>
    /// 余料回收功能
    /// </summary>
    public static class RecycleMatService
    {
        /// <summary>
        /// 根据余料回收Id获取余料回收
        /// </summary>
        /// <param name="recycleMatId"></param>
        /// <returns></returns>
        public static Model.Weld_RecycleMat GetRecycleMatById(string recycleMatId)
        {
            // Returns null when no row has this Id.
            return Funs.DB.Weld_RecycleMat.FirstOrDefault(e => e.RecycleMatId == recycleMatId);
        }

        /// <summary>
        /// 根据焊材使用Id获取余料回收
        /// </summary>
        /// <param name="usingMatId"></param>
        /// <returns></returns>
        public static Model.Weld_RecycleMat GetRecycleMatByUsingMatId(string usingMatId)
        {
            // There is no ordering, so if several records share this usage Id, the database
            // decides which one comes back; returns null when there are none.
            return Funs.DB.Weld_RecycleMat.FirstOrDefault(e => e.UsingMatId == usingMatId);
        }

        /// <summary>
        /// 增加余料回收
        /// </summary>
        /// <param name="recycleMat">余料回收实体</param>
        public static void AddRecycleMat(Model.Weld_RecycleMat recycleMat)
        {
            // The same context object must insert or load the entity and then submit it, since
            // LINQ to SQL only sends changes that this context tracks.
            Model.SGGLDB db = Funs.DB;
            // A fresh entity is filled field by field instead of inserting the caller's object, so
            // the caller's instance stays unattached and only the fields listed here are written.
            Model.Weld_RecycleMat newRecycleMat = new Model.Weld_RecycleMat();
            newRecycleMat.RecycleMatId = recycleMat.RecycleMatId;
            newRecycleMat.ProjectId = recycleMat.ProjectId;
            newRecycleMat.UsePosition = recycleMat.UsePosition;
            newRecycleMat.WeldId = recycleMat.WeldId;
            newRecycleMat.UsingPlanId = recycleMat.UsingPlanId;
            newRecycleMat.RecycleAmount = recycleMat.RecycleAmount;
            newRecycleMat.ReturnMatTop = recycleMat.ReturnMatTop;
            newRecycleMat.RecycleMan = recycleMat.RecycleMan;
            newRecycleMat.RecycleDate = recycleMat.RecycleDate;
            newRecycleMat.StockMan = recycleMat.StockMan;
            newRecycleMat.Warrantybook = recycleMat.Warrantybook;
            newRecycleMat.UsingMatId = recycleMat.UsingMatId;
            newRecycleMat.Number = recycleMat.Number;
            newRecycleMat.IsStoreManConfirm = recycleMat.IsStoreManConfirm;
            newRecycleMat.IsWelderConfirm = recycleMat.IsWelderConfirm;
            // Nothing reaches the database until SubmitChanges, where a duplicate RecycleMatId or
            // a constraint failure throws.
            db.Weld_RecycleMat.InsertOnSubmit(newRecycleMat);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改余料回收
        /// </summary>
        /// <param name="recycleMat">余料回收实体</param>
        public static void UpdateRecycleMat(Model.Weld_RecycleMat recycleMat)
        {
            Model.SGGLDB db = Funs.DB;
            // The record is matched by its Id, which is never overwritten below. Every other
            // listed field, including both confirmation flags, is replaced with the caller's
            // values, nulls included.
            Model.Weld_RecycleMat newRecycleMat = db.Weld_RecycleMat.FirstOrDefault(e => e.RecycleMatId == recycleMat.RecycleMatId);
            if (newRecycleMat != null)
            {
                newRecycleMat.ProjectId = recycleMat.ProjectId;
                newRecycleMat.UsePosition = recycleMat.UsePosition;
                newRecycleMat.WeldId = recycleMat.WeldId;
                newRecycleMat.UsingPlanId = recycleMat.UsingPlanId;
                newRecycleMat.RecycleAmount = recycleMat.RecycleAmount;
                newRecycleMat.ReturnMatTop = recycleMat.ReturnMatTop;
                newRecycleMat.RecycleMan = recycleMat.RecycleMan;
                newRecycleMat.RecycleDate = recycleMat.RecycleDate;
                newRecycleMat.StockMan = recycleMat.StockMan;
                newRecycleMat.Warrantybook = recycleMat.Warrantybook;
                newRecycleMat.Number = recycleMat.Number;
                newRecycleMat.UsingMatId = recycleMat.UsingMatId;
                newRecycleMat.IsStoreManConfirm = recycleMat.IsStoreManConfirm;
                newRecycleMat.IsWelderConfirm = recycleMat.IsWelderConfirm;
                // LINQ to SQL writes only the columns whose values changed on the tracked entity.
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据余料回收Id删除一个余料回收
        /// </summary>
        /// <param name="recycleMatId">余料回收Id</param>
        public static void DeleteRecycleMatById(string recycleMatId)
        {
            Model.SGGLDB db = Funs.DB;
            // An unknown Id is a no-op rather than an error.
            Model.Weld_RecycleMat recycleMat = db.Weld_RecycleMat.FirstOrDefault(e => e.RecycleMatId == recycleMatId);
            if (recycleMat != null)
            {
                db.Weld_RecycleMat.DeleteOnSubmit(recycleMat);
                db.SubmitChanges();
            }
        }
        /// <summary>
        /// 根据项目ID，施焊人员Id，焊材使用单号删除余料回收
        /// </summary>
        /// <param name="projectId">项目Id</param>
        /// <param name="welderId">施焊人员Id</param>
        /// <param name="usingPlanId">焊材使用单号</param>
        public static void DeleteRecycleMat(string projectId, string welderId, string usingPlanId)
        {
            Model.SGGLDB db = Funs.DB;
            // Only the first record matching all three values is removed; if several share the
            // project, recycler and plan, the others remain.
            Model.Weld_RecycleMat recycleMat = db.Weld_RecycleMat.FirstOrDefault(e => e.ProjectId == projectId && e.RecycleMan == welderId && e.UsingPlanId == usingPlanId);
            if (recycleMat != null)
            {
                db.Weld_RecycleMat.DeleteOnSubmit(recycleMat);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据焊条Id获取余料回收
        /// </summary>
        /// <param name="weldId"></param>
        /// <returns></returns>
        public static Model.Weld_RecycleMat GetRecycleMatByWeldId(string weldId)
        {
            return Funs.DB.Weld_RecycleMat.FirstOrDefault(e => e.WeldId == weldId);
        }

        /// <summary>
        /// Writes the given value, so passing false withdraws an earlier confirmation; an unknown
        /// Id does nothing and other fields are untouched.
        /// </summary>
        public static void WelderConfirm(string recycleMatId, bool isConfirm)
        {
            Model.SGGLDB db = Funs.DB;
            var recycle = db.Weld_RecycleMat.FirstOrDefault(x => x.RecycleMatId == recycleMatId);
            if (recycle != null)
            {
                recycle.IsWelderConfirm = isConfirm;
                db.SubmitChanges();
            }
        }
        /// <summary>
        /// Follows the same pattern as WelderConfirm, but changes only the storekeeper flag.
        /// </summary>
        public static void StoreManConfirm(string recycleMatId, bool isConfirm)
        {
            Model.SGGLDB db = Funs.DB;
            var recycle = db.Weld_RecycleMat.FirstOrDefault(x => x.RecycleMatId == recycleMatId);
            if (recycle != null)
            {
                recycle.IsStoreManConfirm = isConfirm;
                db.SubmitChanges();
            }
        }
        /// <summary>
        /// 根据焊材使用计划获取该使用计划总余料数量
        /// </summary>
        /// <param name="usingPlanId"></param>
        /// <returns></returns>
        public static decimal GetRecycleMatSum(string usingPlanId)
        {
            decimal sum = 0M;
            var usingPlans = Funs.DB.Weld_RecycleMat.Where(x => x.UsingPlanId == usingPlanId);
            // LINQ to SQL turns Sum into SQL SUM, which yields NULL over no rows and makes a
            // non-nullable decimal Sum throw. The Count check keeps an empty or unknown plan at 0,
            // at the cost of a second query.
            if (usingPlans.Count() > 0)
            {
                // Null amounts count as 0: amounts of 2.5, null and 1.0 give 3.5.
                sum = usingPlans.Sum(e => e.RecycleAmount ?? 0);
            }
            return sum;
        }
    }
}
