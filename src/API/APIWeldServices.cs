/*
 * Serves welding-consumable usage plans to the API layer. It lists the plans a user can see, loads
 * one plan, checks whether a welder holds unexpired qualifications for given material types, and
 * inserts or updates a plan. Each public static method opens its own SGGLDB context on
 * Funs.ConnString, works inside it and returns a ResponeData whose data field carries the result,
 * with code set to 0 where a plan lookup by id fails. The two read methods copy Weld_UsingPlan
 * rows into UsingPlanItem objects, then fill display names through separate lookups in the
 * project, weld, welder, unit, user and team-group tables. The methods share no state, so they can
 * be called in any order.
 */
using Model;
using Model.APIItem;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BLL.API
{
    /// <summary>
    /// Holds only static methods, so it is never instantiated for its work and keeps nothing
    /// between calls.
    /// </summary>
    public class APIWeldServices
    {
        /// <summary>
        /// 使用计划列表
        /// </summary>
        /// <param name="weldName"></param>
        /// <param name="needConfirm"></param>
        /// <param name="useState"></param>
        /// <returns></returns>
        public static ResponeData usingPlanList(string weldName, string needConfirm, string userId, string useState, int page, int pageSize)
        {
            ResponeData result = new ResponeData();
            using (SGGLDB db = new SGGLDB(Funs.ConnString))
            {
                // The visible projects are the union of those the user is linked to through
                // Project_User and those where the same id appears as a welder in Project_Welder.
                // A project found both ways is listed twice, which does not change the Contains
                // checks below.
                List<string> projectids = new List<string>();
                var idsPro = db.Project_User.Where(x => x.UserId == userId).Select(x => x.ProjectId).ToList();
                projectids.AddRange(idsPro);
                var idsWed = db.Project_Welder.Where(x => x.WED_ID == userId).Select(x => x.ProjectId).ToList();
                projectids.AddRange(idsWed);

                // Still a deferred query: the filters below chain onto it and nothing is read
                // until ToList after the OrderBy.
                var usingPlans = db.Weld_UsingPlan.Where(x => projectids.Contains(x.ProjectId));
                List<string> usedPlanIds = new List<string>();
                // "0" keeps plans not cancelled and collects the ids of plans that already have a
                // Weld_UsingMat record, so the loop can drop them. "1" collects the same ids, and
                // the loop then keeps only those plans. "2" keeps cancelled plans. An empty or
                // other value applies no state filter.
                if (!string.IsNullOrEmpty(useState))
                {
                    switch (useState)
                    {
                        case "0":// 待办任务
                            usingPlans = usingPlans.Where(x => x.IsCancel.Value == false);
                            //接收人做完了的
                            var u0 = db.Weld_UsingMat.Where(x => projectids.Contains(x.ProjectId)).Select(x => x.UsingPlanId).ToList();
                            usedPlanIds.AddRange(u0);
                            break;

                        case "1":// 已办任务
                            // Same usage-record query as case "0", written in query syntax; here
                            // the ids decide which plans are kept, not which are dropped.
                            var u1 = (from x in db.Weld_UsingMat where (projectids.Contains(x.ProjectId)) select x.UsingPlanId).ToList();
                            usedPlanIds.AddRange(u1);
                            break;

                        case "2":// 结束任务
                            usingPlans = usingPlans.Where(x => x.IsCancel.Value == true);
                            break;

                        default:
                            break;
                    }
                }

                List<string> weldIds = new List<string>();
                if (!string.IsNullOrEmpty(weldName))
                {
                    // Matching is by substring, so a weldName of "E43" selects every weld whose
                    // name contains it. The ids are kept because the loop below checks each plan
                    // against them again.
                    weldIds = db.Weld_WeldInfo.Where(x => x.WeldName.Contains(weldName)).Select(x => x.WeldId).ToList();
                    usingPlans = usingPlans.Where(x => weldIds.Contains(x.WeldId));
                }

                // Only emptiness is tested: any non-empty needConfirm, even "false", keeps only
                // plans with IsNeedConfirm true.
                if (!string.IsNullOrEmpty(needConfirm))
                {
                    usingPlans = usingPlans.Where(x => x.IsNeedConfirm.Value == true);
                }

                List<UsingPlanItem> list = new List<UsingPlanItem>();
                // Every matching plan is loaded in ascending OrderDate order, and paging is done
                // afterwards in memory on the filtered list.
                var usingPlanList = usingPlans.OrderBy(x => x.OrderDate).ToList();

                if (usingPlanList.Count > 0)
                {
                    foreach (var item in usingPlanList)
                    {
                        // Keeps a plan only if its WeldId is one of the matched weld ids,
                        // repeating the condition already applied in the query.
                        if (!string.IsNullOrEmpty(weldName))
                        {
                            bool isOK = false;
                            foreach (string str in weldIds)
                            {
                                if (str == item.WeldId)
                                {
                                    isOK = true;
                                }
                            }

                            if (!isOK)
                            {
                                continue;
                            }
                        }

                        // For state "1", a plan survives only if its id has a usage record. If
                        // there are no usage records at all, every plan is skipped and the page is
                        // empty.
                        if (useState == "1")
                        {
                            bool isOK = false;
                            foreach (string str in usedPlanIds)
                            {
                                if (str == item.UsingPlanId)
                                {
                                    isOK = true;
                                }
                            }

                            if (!isOK)
                            {
                                continue;
                            }
                        }

                        // For state "0", plans that already have a usage record are dropped. The
                        // Count check skips the scan when there are none.
                        if (useState == "0" && usedPlanIds.Count() > 0)
                        {
                            bool isContinue = false;
                            foreach (string str in usedPlanIds)
                            {
                                if (str == item.UsingPlanId)
                                {
                                    isContinue = true;
                                }
                            }

                            if (isContinue)
                            {
                                continue;
                            }
                        }

                        // Copies the stored fields one by one; the name fields stay empty until
                        // after paging.
                        UsingPlanItem planItem = new UsingPlanItem();
                        planItem.UsingPlanId = item.UsingPlanId;
                        planItem.WeldId = item.WeldId;
                        planItem.ProjectId = item.ProjectId;
                        planItem.UsePosition = item.UsePosition;
                        planItem.Amount = item.Amount;
                        planItem.UsingManOne = item.UsingManOne;
                        planItem.UsingManTwo = item.UsingManTwo;
                        planItem.InPutDate = item.InPutDate;
                        planItem.CancelDate = item.CancelDate;
                        planItem.IsCancel = item.IsCancel;
                        planItem.FinishMan = item.FinishMan;
                        planItem.OrderTime = item.OrderTime;
                        planItem.OrderDate = item.OrderDate;
                        planItem.CancelResult = item.CancelResult;
                        planItem.IsSubmit = item.IsSubmit;
                        planItem.UsingUnit = item.UsingUnit;
                        planItem.IsNeedConfirm = item.IsNeedConfirm;
                        planItem.InPutMan = item.InPutMan;
                        planItem.IsSteelStru = item.IsSteelStru;
                        planItem.TeamGroupId = item.TeamGroupId;
                        planItem.STE_ID = item.STE_ID;
                        planItem.IsFinish = item.IsFinish;
                        planItem.STE_Name = item.STE_Name;
                        list.Add(planItem);
                    }

                }

                // page is zero-based. With pageSize 10, page 0 returns items 0–9 and page 2
                // returns items 20–29. A page past the end, or a pageSize of 0, yields an empty
                // list.
                list = list.Skip(page * pageSize).Take(pageSize).ToList();

                // Names are filled only for items on the returned page. Each lookup is its own
                // query per item, and a lookup that finds nothing leaves its name null or unset.
                foreach (var item in list)
                {
                    if (!string.IsNullOrEmpty(item.ProjectId))
                    {
                        var project = db.Base_Project.FirstOrDefault(x => x.ProjectId == item.ProjectId);
                        if (project != null)
                        {
                            item.ProjectName = project.ProjectName;
                            item.ProjectCode = project.ProjectCode;
                        }
                    }
                    if (!string.IsNullOrEmpty(item.WeldId))
                    {
                        var weldInfo = db.Weld_WeldInfo.FirstOrDefault(x => x.WeldId == item.WeldId);
                        if (weldInfo != null)
                        {
                            item.WeldName = weldInfo.WeldName;
                            item.WeldSpec = weldInfo.WeldSpec;
                        }
                    }
                    if (!string.IsNullOrEmpty(item.UsingManOne))
                    {
                        item.UsingManOneName = db.HJGL_BS_Welder.Where(x => x.WED_ID == item.UsingManOne).Select(x => x.WED_Name).FirstOrDefault();
                    }
                    if (!string.IsNullOrEmpty(item.UsingManTwo))
                    {
                        item.UsingManTwoName = db.HJGL_BS_Welder.Where(x => x.WED_ID == item.UsingManTwo).Select(x => x.WED_Name).FirstOrDefault();
                    }
                    if (!string.IsNullOrEmpty(item.UsingUnit))
                    {
                        item.UsingUnitName = db.Base_Unit.Where(x => x.UnitId == item.UsingUnit).Select(x => x.UnitName).FirstOrDefault();
                    }
                    if (!string.IsNullOrEmpty(item.InPutMan))
                    {
                        item.InPutManName = db.Sys_User.Where(x => x.UserId == item.InPutMan).Select(x => x.UserName).FirstOrDefault();
                    }
                    if (!string.IsNullOrEmpty(item.TeamGroupId))
                    {
                        item.TeamGroupName = db.Base_TeamGroup.Where(x => x.TeamGroupId == item.TeamGroupId).Select(x => x.TeamGroupName).FirstOrDefault();
                    }
                    if (!string.IsNullOrEmpty(item.TeamGroupId))
                    {
                        item.TeamGroupName = db.Base_TeamGroup.Where(x => x.TeamGroupId == item.TeamGroupId).Select(x => x.TeamGroupName).FirstOrDefault();
                    }
                }
                // data holds only the page; no total count is returned alongside it.
                result.data = list;
            }
            return result;
        }

        /// <summary>
        /// 根据使用计划标识获取使用计划信息
        /// </summary>
        /// <param name="usingPlanId"></param>
        /// <returns></returns>
        public static ResponeData getUsingPlanById(string usingPlanId)
        {
            ResponeData result = new ResponeData();
            using (SGGLDB db = new SGGLDB(Funs.ConnString))
            {
                // An unknown id returns code 0 with data left unset.
                var p = db.Weld_UsingPlan.FirstOrDefault(x => x.UsingPlanId == usingPlanId);
                if (p == null)
                {
                    result.code = 0;
                    return result;
                }
                // The field copy and name lookups match those in usingPlanList, so the two methods
                // return items of the same shape.
                UsingPlanItem planItem = new UsingPlanItem();
                planItem.UsingPlanId = p.UsingPlanId;
                planItem.WeldId = p.WeldId;
                planItem.ProjectId = p.ProjectId;
                planItem.UsePosition = p.UsePosition;
                planItem.Amount = p.Amount;
                planItem.UsingManOne = p.UsingManOne;
                planItem.UsingManTwo = p.UsingManTwo;
                planItem.InPutDate = p.InPutDate;
                planItem.CancelDate = p.CancelDate;
                planItem.IsCancel = p.IsCancel;
                planItem.FinishMan = p.FinishMan;
                planItem.OrderTime = p.OrderTime;
                planItem.OrderDate = p.OrderDate;
                planItem.CancelResult = p.CancelResult;
                planItem.IsSubmit = p.IsSubmit;
                planItem.UsingUnit = p.UsingUnit;
                planItem.IsNeedConfirm = p.IsNeedConfirm;
                planItem.InPutMan = p.InPutMan;
                planItem.IsSteelStru = p.IsSteelStru;
                planItem.TeamGroupId = p.TeamGroupId;
                planItem.STE_ID = p.STE_ID;
                planItem.IsFinish = p.IsFinish;
                planItem.STE_Name = p.STE_Name;

                if (!string.IsNullOrEmpty(planItem.ProjectId))
                {
                    var pr = db.Base_Project.FirstOrDefault(x => x.ProjectId == planItem.ProjectId);
                    if (pr != null)
                    {
                        planItem.ProjectName = pr.ProjectName;
                        planItem.ProjectCode = pr.ProjectCode;
                    }
                }
                if (!string.IsNullOrEmpty(planItem.WeldId))
                {
                    var weldInfo = db.Weld_WeldInfo.FirstOrDefault(x => x.WeldId == planItem.WeldId);
                    if (weldInfo != null)
                    {
                        planItem.WeldName = weldInfo.WeldName;
                        planItem.WeldSpec = weldInfo.WeldSpec;
                    }
                }
                if (!string.IsNullOrEmpty(planItem.UsingManOne))
                {
                    planItem.UsingManOneName = db.HJGL_BS_Welder.Where(x => x.WED_ID == planItem.UsingManOne).Select(x => x.WED_Name).FirstOrDefault();
                }
                if (!string.IsNullOrEmpty(planItem.UsingManTwo))
                {
                    planItem.UsingManTwoName = db.HJGL_BS_Welder.Where(x => x.WED_ID == planItem.UsingManTwo).Select(x => x.WED_Name).FirstOrDefault();
                }
                if (!string.IsNullOrEmpty(planItem.UsingUnit))
                {
                    planItem.UsingUnitName = db.Base_Unit.Where(x => x.UnitId == planItem.UsingUnit).Select(x => x.UnitName).FirstOrDefault();
                }
                if (!string.IsNullOrEmpty(planItem.InPutMan))
                {
                    planItem.InPutManName = db.Sys_User.Where(x => x.UserId == planItem.InPutMan).Select(x => x.UserName).FirstOrDefault();
                }
                if (!string.IsNullOrEmpty(planItem.TeamGroupId))
                {
                    planItem.TeamGroupName = db.Base_TeamGroup.Where(x => x.TeamGroupId == planItem.TeamGroupId).Select(x => x.TeamGroupName).FirstOrDefault();
                }

                result.data = planItem;
            }
            return result;
        }

        /// <summary>
        /// 判断焊工是否可焊
        /// </summary>
        /// <param name="welderId"></param>
        /// <param name="steelType"></param>
        /// <returns></returns>
        public static ResponeData welderQueIsPass(string welderId, string steelType, bool isSteelStru)
        {
            ResponeData result = new ResponeData();
            // The result starts as true and can only be turned to false below. So with no material
            // types to check, the welder passes.
            result.data = true;
            using (SGGLDB db = new SGGLDB(Funs.ConnString))
            {
                //钢结构
                List<Model.HJGL_BS_WelderQualifiedProject> welderQualifieds = new List<Model.HJGL_BS_WelderQualifiedProject>();
                // For steel-structure work, every unexpired qualification counts. Otherwise only
                // qualifications whose IsSteelStru is false or null count. A qualification is
                // unexpired if LimitDate is at or after the current time.
                if (isSteelStru == true)
                {
                    welderQualifieds = db.HJGL_BS_WelderQualifiedProject.Where(x => x.WED_ID == welderId && x.LimitDate >= DateTime.Now).ToList();
                }
                else
                {
                    welderQualifieds = db.HJGL_BS_WelderQualifiedProject.Where(x => x.WED_ID == welderId && x.LimitDate >= DateTime.Now && (x.IsSteelStru == false || x.IsSteelStru == null)).ToList();
                }
                // steelType must be non-null and comma-separated, and each part is checked on its
                // own by substring. With "A,B", qualifications "A1" and "B2" together pass. " B"
                // keeps its leading space and must match literally. An empty steelType gives one
                // empty part, which matches any qualification, so it passes whenever one exists.
                string[] materialType = steelType.Split(',');
                foreach (string str in materialType)
                {
                    if (!welderQualifieds.Any(item => item.MaterialType.Contains(str)))
                    {
                        result.data = false;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 焊材领用计划新增、修改
        /// </summary>
        /// <param name="usingPlan"></param>
        /// <returns></returns>
        public static ResponeData addUsingPlan(UsingPlanItem usingPlan)
        {
            ResponeData result = new ResponeData();
            using (SGGLDB db = new SGGLDB(Funs.ConnString))
            {
                var p = new Weld_UsingPlan();
                // An empty id means insert: a new GUID id and the current time as OrderDate are
                // set, and the entity is queued. The field copy below still runs before anything
                // is written.
                if (string.IsNullOrEmpty(usingPlan.UsingPlanId))
                {
                    p.UsingPlanId = Guid.NewGuid().ToString();
                    p.OrderDate = DateTime.Now;
                    db.Weld_UsingPlan.InsertOnSubmit(p);
                }
                else
                {
                    // Otherwise the existing row is updated. An unknown id returns code 0 and
                    // nothing is saved.
                    p = db.Weld_UsingPlan.FirstOrDefault(x => x.UsingPlanId == usingPlan.UsingPlanId);
                    if (p == null)
                    {
                        result.code = 0;
                        return result;
                    }
                }
                p.WeldId = usingPlan.WeldId;
                p.ProjectId = usingPlan.ProjectId;
                p.UsePosition = usingPlan.UsePosition;
                p.Amount = usingPlan.Amount;
                p.UsingManOne = usingPlan.UsingManOne;
                p.UsingManTwo = usingPlan.UsingManTwo;
                p.InPutDate = usingPlan.InPutDate;
                p.CancelDate = usingPlan.CancelDate;
                p.IsCancel = usingPlan.IsCancel;
                p.FinishMan = usingPlan.FinishMan;
                p.OrderTime = usingPlan.OrderTime;
                // A null OrderDate from the caller keeps the current value (the new timestamp on
                // insert, the stored one on update). A supplied value overrides both.
                p.OrderDate = usingPlan.OrderDate ?? p.OrderDate;
                p.CancelResult = usingPlan.CancelResult;
                p.IsSubmit = usingPlan.IsSubmit;
                p.UsingUnit = usingPlan.UsingUnit;
                p.IsNeedConfirm = usingPlan.IsNeedConfirm;
                p.InPutMan = usingPlan.InPutMan;
                p.IsSteelStru = usingPlan.IsSteelStru;
                p.TeamGroupId = usingPlan.TeamGroupId;
                p.STE_ID = usingPlan.STE_ID;
                p.IsFinish = usingPlan.IsFinish;
                p.STE_Name = usingPlan.STE_Name;
                // This single SubmitChanges writes either the insert or the update, and it must
                // come before the query below so that the saved plan is counted.
                db.SubmitChanges();

                // Finds plans with the same first user, OrderTime and OrderDate, including the one
                // just saved, so the count reaches 3 on the third such plan. In that case all of
                // them are flagged as needing confirmation and saved again. The flag is only ever
                // set here, never cleared.
                var one = db.Weld_UsingPlan.Where(x => x.UsingManOne == usingPlan.UsingManOne && x.OrderTime == usingPlan.OrderTime && x.OrderDate == p.OrderDate).ToList();
                if (one.Count() > 2)
                {
                    foreach (var item in one)
                    {
                        item.IsNeedConfirm = true;
                    }
                    db.SubmitChanges();
                }
            }
            return result;
        }
    }
}
