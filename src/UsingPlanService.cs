/*
 * Manages welding-material usage plans (Weld_UsingPlan) through the LINQ to SQL context from
 * Funs.DB. Writes follow one pattern: fetch by UsingPlanId, set fields, call SubmitChanges, and do
 * nothing if the id is unknown. Finishing and need-for-confirmation are left out of the general
 * add and update and are set only through their own single-purpose calls, so those state changes
 * follow separate paths. Queries select plans by welder, WeldId or booking slot, and
 * IsFullOrderTime reports a slot as full once it holds four bookings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;

namespace BLL
{
    /// <summary>
    /// 焊材计划服务类
    /// </summary>
    public static class UsingPlanService
    {
        /// <summary>
        /// 根据用料计划编号获取用料计划实体
        /// </summary>
        /// <param name="usingPlanId">用料计划编号</param>
        /// <returns>返回用料计划实体</returns>
        public static Model.Weld_UsingPlan GetUsingPlanById(string usingPlanId)
        {
            // Returns null when no plan has this id.
            return Funs.DB.Weld_UsingPlan.FirstOrDefault(e => e.UsingPlanId == usingPlanId);
        }

        /// <summary>
        /// 增加一个用料计划
        /// </summary>
        /// <param name="usingPlan">用料计划实体</param>
        public static void AddUsingPlan(Model.Weld_UsingPlan usingPlan)
        {
            Model.SGGLDB db = Funs.DB;
            // Copies fields into a new entity. IsFinish, FinishMan and IsNeedConfirm are not
            // copied and keep the new entity's defaults until UpdateIsFinish,
            // UpdateUsingPlanIsFinish or UpdateIsNeedConfirm sets them.
            Model.Weld_UsingPlan newUsingPlan = new Model.Weld_UsingPlan();
            newUsingPlan.UsingPlanId = usingPlan.UsingPlanId;
            newUsingPlan.WeldId = usingPlan.WeldId;
            newUsingPlan.ProjectId = usingPlan.ProjectId;
            newUsingPlan.UsePosition = usingPlan.UsePosition;
            newUsingPlan.TeamGroupId = usingPlan.TeamGroupId;
            newUsingPlan.STE_ID = usingPlan.STE_ID;
            newUsingPlan.STE_Name = usingPlan.STE_Name;
            newUsingPlan.Amount = usingPlan.Amount;
            newUsingPlan.UsingUnit = usingPlan.UsingUnit;
            newUsingPlan.UsingManOne = usingPlan.UsingManOne;
            newUsingPlan.UsingManTwo = usingPlan.UsingManTwo;
            newUsingPlan.InPutDate = usingPlan.InPutDate;
            newUsingPlan.OrderDate = usingPlan.OrderDate;
            newUsingPlan.OrderTime = usingPlan.OrderTime;
            newUsingPlan.CancelDate = usingPlan.CancelDate;
            newUsingPlan.IsCancel = usingPlan.IsCancel;
            newUsingPlan.CancelResult = usingPlan.CancelResult;
            newUsingPlan.IsSubmit = usingPlan.IsSubmit;
            newUsingPlan.InPutMan = usingPlan.InPutMan;
            newUsingPlan.IsSteelStru = usingPlan.IsSteelStru;
            db.Weld_UsingPlan.InsertOnSubmit(newUsingPlan);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改用料计划
        /// </summary>
        /// <param name="usingPlan">用料计划实体</param>
        public static void UpdateUsingPlan(Model.Weld_UsingPlan usingPlan)
        {
            Model.SGGLDB db = Funs.DB;
            // Overwrites every field that AddUsingPlan sets except the id, including IsCancel,
            // IsSubmit and CancelDate, so the passed entity must carry the current flags or they
            // are replaced. IsFinish, FinishMan and IsNeedConfirm keep their stored values.
            Model.Weld_UsingPlan newUsingPlan = db.Weld_UsingPlan.FirstOrDefault(e => e.UsingPlanId == usingPlan.UsingPlanId);
            if (newUsingPlan != null)
            {
                newUsingPlan.WeldId = usingPlan.WeldId;
                newUsingPlan.ProjectId = usingPlan.ProjectId;
                newUsingPlan.UsePosition = usingPlan.UsePosition;
                newUsingPlan.TeamGroupId = usingPlan.TeamGroupId;
                newUsingPlan.STE_ID = usingPlan.STE_ID;
                newUsingPlan.STE_Name = usingPlan.STE_Name;
                newUsingPlan.Amount = usingPlan.Amount;
                newUsingPlan.UsingManOne = usingPlan.UsingManOne;
                newUsingPlan.UsingManTwo = usingPlan.UsingManTwo;
                newUsingPlan.UsingUnit = usingPlan.UsingUnit;
                newUsingPlan.InPutDate = usingPlan.InPutDate;
                newUsingPlan.OrderDate = usingPlan.OrderDate;
                newUsingPlan.OrderTime = usingPlan.OrderTime;
                newUsingPlan.CancelDate = usingPlan.CancelDate;
                newUsingPlan.IsCancel = usingPlan.IsCancel;
                newUsingPlan.CancelResult = usingPlan.CancelResult;
                newUsingPlan.IsSubmit = usingPlan.IsSubmit;
                newUsingPlan.InPutMan = usingPlan.InPutMan;
                newUsingPlan.IsSteelStru = usingPlan.IsSteelStru;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 修改是否提交
        /// </summary>
        /// <param name="usingPlanId">用料计划主键</param>
        public static void UpdateIsSubmit(string usingPlanId)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Weld_UsingPlan usingPlan = db.Weld_UsingPlan.FirstOrDefault(e => e.UsingPlanId == usingPlanId);
            if (usingPlan != null)
            {
                // This method can only set the flag to true; clearing it requires UpdateUsingPlan.
                usingPlan.IsSubmit = true;
                db.SubmitChanges();
            }
        }

        public static void UpdateIsFinish(string usingPlanId, string finishMan)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Weld_UsingPlan usingPlan = db.Weld_UsingPlan.FirstOrDefault(e => e.UsingPlanId == usingPlanId);
            if (usingPlan != null)
            {
                // Records who finished the plan together with the flag, whereas
                // UpdateUsingPlanIsFinish changes the flag alone and leaves FinishMan as it was.
                usingPlan.FinishMan = finishMan;
                usingPlan.IsFinish = true;
                db.SubmitChanges();
            }
        }

        public static void UpdateIsCancel(string usingPlanId, string cancelResult)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Weld_UsingPlan usingPlan = db.Weld_UsingPlan.FirstOrDefault(e => e.UsingPlanId == usingPlanId);
            if (usingPlan != null)
            {
                usingPlan.CancelResult = cancelResult;
                usingPlan.IsCancel = true;
                // CancelDate takes the server's local clock at the time of the call, not a date
                // supplied by the caller.
                usingPlan.CancelDate = System.DateTime.Now;
                db.SubmitChanges();
            }
        }

        public static void UpdateUsingPlanIsFinish(string usingPlanId, bool? isFinish)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Weld_UsingPlan usingPlan = db.Weld_UsingPlan.FirstOrDefault(e => e.UsingPlanId == usingPlanId);
            if (usingPlan != null)
            {
                // Accepts any value, including false or null, so it can also reopen a finished
                // plan.
                usingPlan.IsFinish = isFinish;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据用料计划编号删除一个用料计划
        /// </summary>
        /// <param name="usingPlanId">用料计划编号</param>
        public static void DeleteUsingPlanById(string usingPlanId)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Weld_UsingPlan usingPlan = db.Weld_UsingPlan.FirstOrDefault(e => e.UsingPlanId == usingPlanId);
            if (usingPlan != null)
            {
                // Removes the plan row only; stock-in records sharing its WeldId are unaffected.
                db.Weld_UsingPlan.DeleteOnSubmit(usingPlan);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 获取当前时间段的焊工使用计划
        /// </summary>
        /// <param name="welderId"></param>
        /// <param name="orderDate"></param>
        /// <param name="orderTime"></param>
        /// <returns></returns>
        public static List<Model.Weld_UsingPlan> GetWelderCurTimePlan(string welderId, DateTime? orderDate, string orderTime)
        {
            // All four conditions must match. The welder is compared against UsingManOne only, so
            // plans where the welder is UsingManTwo are not returned, and cancelled plans are left
            // out by requiring IsCancel to equal false. OrderDate is compared for exact equality,
            // time part included.
            List<Model.Weld_UsingPlan> getPlan = Funs.DB.Weld_UsingPlan.Where(x => x.UsingManOne == welderId && x.OrderDate == orderDate && x.OrderTime == orderTime && x.IsCancel == false).ToList();
            return getPlan;
        }

        /// <summary>
        /// 更改计划是否需要确认
        /// </summary>
        /// <param name="usingPlanId"></param>
        /// <returns></returns>
        public static void UpdateIsNeedConfirm(string usingPlanId, bool? isNeed)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Weld_UsingPlan usingPlan = db.Weld_UsingPlan.FirstOrDefault(e => e.UsingPlanId == usingPlanId);
            if (usingPlan != null)
            {
                // Stores the value as given; null is written through rather than ignored.
                usingPlan.IsNeedConfirm = isNeed;
                db.SubmitChanges();
            }
        }

        #region 焊材领用计划信息统计，该焊材计划被领用的总数量
        /// <summary>
        /// 焊材领用计划信息统计，该焊材计划被领用的总数量
        /// </summary>
        /// <param name="weldId">焊材计划Id</param>
        /// <returns></returns>
        public static int GetUsingPlanByWeldId(string weldId)
        {
            // Counts plans that refer to the WeldId, cancelled ones included, since no IsCancel
            // filter is applied.
            return Funs.DB.Weld_UsingPlan.Where(x => x.WeldId == weldId).Count();
        }
        #endregion

        /// <summary>
        /// 通过关键字获取焊材计划信息列表
        /// </summary>
        /// <param name="welderId">焊工编号</param>
        /// <returns>焊材计划信息列表</returns>
        public static List<Model.Weld_UsingPlan> GetUsingPlanByWelderId(string welderId)
        {
            // Unlike GetWelderCurTimePlan, this returns every plan where the welder is
            // UsingManOne, with no date, slot or cancellation filter.
            var q = from x in Funs.DB.Weld_UsingPlan where x.UsingManOne == welderId select x;
            return q.ToList();
        }

        #region 判断是否满足预约人数
        /// <summary>
        /// 按当天预约时间段分解，每个时间段最多可预约4人
        /// </summary>
        /// <param name="inPutDate">计划时间</param>
        /// <param name="orderTime">时间段:上午</param>
        /// <returns>true/false</returns>
        public static bool IsFullOrderTime(DateTime? inPutDate, string orderTime)
        {
            bool returnBool = false;
            // Counts every plan whose InPutDate exactly equals the given value and whose OrderTime
            // matches, whatever its welder or IsCancel value. Example: three existing plans in a
            // slot give false and a fourth gives true, so a caller that checks before inserting
            // allows at most four per slot.
            var q = from x in Funs.DB.Weld_UsingPlan where x.InPutDate == inPutDate && x.OrderTime == orderTime select x;
            if (q.Count() >= 4)
            {
                returnBool = true;
            }
            return  returnBool;
        }
        #endregion
    }
}
