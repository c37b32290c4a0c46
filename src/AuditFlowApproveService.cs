/*
 * Keeps approval records for an audit flow. Each record is tied to a business record through ToKey
 * and to a step through HandleStep, and a row with no HandleDate is still waiting to be handled.
 * The readers return all rows of a key, one pending row, or the handler name and handle time of a
 * finished step. The writers insert a row, overwrite a row by id, or delete every row of a key,
 * each through one context from Funs.DB that is committed with SubmitChanges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;

namespace BLL
{
    public static class AuditFlowApproveService
    {
        /// <summary>
        /// Returns every row of the key, handled or pending, as a list; an unknown key gives an
        /// empty list.
        /// </summary>
        public static List<Model.AuditFlowApprove> GetAuditFlowApprove(string toKey)
        {
            return Funs.DB.AuditFlowApprove.Where(e => e.ToKey == toKey).ToList();
        }

        /// <summary>
        /// 获取最早 未审核的
        /// </summary>
        /// <param name="toKey"></param>
        /// <returns></returns>
        public static Model.AuditFlowApprove GetAuditFlowApproveByToKey(string toKey)
        {
            // Null when the key has no rows or all of them are handled; the query sets no order,
            // so with several pending rows the database decides which one comes back.
            return Funs.DB.AuditFlowApprove.FirstOrDefault(x => x.ToKey == toKey && x.HandleDate == null);
        }

        public static bool IsExitsAuditFlowApproveByToKey(string toKey)
        {
            // True as soon as one row of any state carries the key.
            return Funs.DB.AuditFlowApprove.Where(x => x.ToKey == toKey).Count()>0;
        }
        /// <summary>
        /// 添加审批流程
        /// </summary>
        /// <param name="approve"></param>
        public static void AddAuditFlowApprove(Model.AuditFlowApprove approve)
        {
            Model.SGGLDB db = Funs.DB;
            // The stored row gets its id from SQLHelper, so any AuditFlowApproveId on the argument
            // is ignored and callers cannot read the new id from it.
            string newId = SQLHelper.GetNewID(typeof(Model.AuditFlowApprove));
            Model.AuditFlowApprove newApprove = new Model.AuditFlowApprove
            {
                AuditFlowApproveId = newId,
                ToKey = approve.ToKey,
                MenuId = approve.MenuId,
                HandleUser = approve.HandleUser,
                HandleDate = approve.HandleDate,
                MyOpinions = approve.MyOpinions,
                IsAgree = approve.IsAgree,
                HandleStep = approve.HandleStep
            };
            // Nothing reaches the database until SubmitChanges runs on this same context.
            db.AuditFlowApprove.InsertOnSubmit(newApprove);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改审批流程
        /// </summary>
        /// <param name="approve"></param>
        public static void UpdateAuditFlowApprove(Model.AuditFlowApprove approve)
        {
            Model.SGGLDB db = Funs.DB;
            // An id that matches no row leaves without a change or an error; otherwise all seven
            // fields are copied as given, so a null HandleDate turns a handled row back into a
            // pending one.
            Model.AuditFlowApprove newApprove = db.AuditFlowApprove.FirstOrDefault(e => e.AuditFlowApproveId == approve.AuditFlowApproveId);
            if (newApprove != null)
            {
                newApprove.ToKey = approve.ToKey;
                newApprove.MenuId = approve.MenuId;
                newApprove.HandleUser = approve.HandleUser;
                newApprove.HandleDate = approve.HandleDate;
                newApprove.MyOpinions = approve.MyOpinions;
                newApprove.IsAgree = approve.IsAgree;
                newApprove.HandleStep = approve.HandleStep;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 删除审批流程
        /// </summary>
        /// <param name="toKey"></param>
        public static void DeleteAuditFlowApprove(string toKey)
        {
            Model.SGGLDB db = Funs.DB;
            var approves = db.AuditFlowApprove.Where(e => e.ToKey == toKey);
            // Removes all rows of the key in one submit; a key with no rows submits no changes.
            db.AuditFlowApprove.DeleteAllOnSubmit(approves);
            db.SubmitChanges();
        }
        /// <summary>
        /// 取得审核人
        /// </summary>
        /// <param name="toKey"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string GetUserName(string toKey, int? type)
        {
            Model.SGGLDB db = Funs.DB;
            string name = string.Empty;
            // Only handled rows of the given step count, so a step that is still pending yields an
            // empty string.
            var approvers = db.AuditFlowApprove.Where(x => x.ToKey == toKey && x.HandleStep == type && x.HandleDate != null);
            if (approvers.Count() > 0)
            {
                // If the handler id matches no user, the empty string is returned as well.
                var user = db.Sys_User.FirstOrDefault(e => e.UserId == approvers.First().HandleUser);
                if (user != null)
                {
                    name = user.UserName;
                }
            }
            return name;
        }
        /// <summary>
        /// 取得审核时间
        /// </summary>
        /// <param name="toKey"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string GetIssueDate(string toKey, int? type)
        {
            Model.SGGLDB db = Funs.DB;
            string date = string.Empty;
            var approvers = db.AuditFlowApprove.Where(x => x.ToKey == toKey && x.HandleStep == type && x.HandleDate != null);
            if (approvers.Count() > 0)
            {
                // The filter guarantees a HandleDate here; it is formatted with the current
                // culture, and an unhandled step returns an empty string.
                DateTime? time = approvers.First().HandleDate;
                date=time.ToString();
            }
            return date;
        }
    }
}
