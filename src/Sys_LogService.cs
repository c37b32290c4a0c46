/*
 * Records and reads the operation log. AddLog writes one entry stamped with the current time and
 * the local machine's host name and address. getListData filters the newest-first log by user,
 * project, system and time range and returns one page with names looked up. getListCount then
 * returns the total that getListData stored. The remaining methods count or delete a user's
 * entries.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Model;
using System;
using System.Net;
using System.Data;


namespace BLL
{
    public static class Sys_LogService
    {
        public static SGGLDB db { get { return Funs.DB; } }
        /// <summary>
        /// Built on the request's context at each use; each call adds its own filters to it.
        /// </summary>
        private static IQueryable<Sys_Log> qq { get { return from x in db.Sys_Log orderby x.OperationTime descending select x; } }

        /// <summary>
        /// ThreadStatic gives each thread its own copy, so requests running on different threads do
        /// not overwrite each other's total.
        /// </summary>
        [ThreadStatic]
        private static int count;

        public static IEnumerable getListData(string systemId, string projectId, string userId, string startTime, string endTime, int startRowIndex, int maximumRows)
        {
           
            var q = qq;
            // A userId of "0" or empty means no user filter, and projectId and systemId below
            // follow the same rule. An empty start or end time leaves that bound open.
            if (userId != "0" && !string.IsNullOrEmpty(userId))
            {
                q = q.Where(e => e.UserId == userId);
            }
            if (!string.IsNullOrEmpty(startTime))
            {
                // Both time bounds are inclusive, and the strings are parsed with
                // Convert.ToDateTime.
                q = q.Where(e => e.OperationTime >= Convert.ToDateTime(startTime));
            }
            if (!string.IsNullOrEmpty(endTime))
            {
                q = q.Where(e => e.OperationTime <= Convert.ToDateTime(endTime));
            }
            if (projectId != "0" && !string.IsNullOrEmpty(projectId))
            {
                q = q.Where(e => e.ProjectId == projectId);
            }
            if (systemId != "0" && !string.IsNullOrEmpty(systemId))
            {
                q = q.Where(e => e.SystemId == systemId);
            }

            // The total is kept in a field of this thread so that getListCount can return it
            // without querying again; it holds whatever the thread's most recent call stored.
            count = q.Count();
            if (count == 0)
            {
                // With no matches, a one-item array holding an empty string is returned instead of
                // an empty sequence.
                return new object[] { "" };
            }
            else
            {
                // Paging runs on the newest-first order, so startRowIndex 20 with maximumRows 10
                // yields the 21st to 30th most recent entries.
                var s = q.Skip(startRowIndex).Take(maximumRows);
                return from x in s
                       select new
                       {
                           // Each name is looked up by its Id, and when no matching user, project
                           // or system row exists the name is null.
                           UserName = db.Sys_User.Where(u => u.UserId == x.UserId).Select(u => u.UserName).FirstOrDefault(),
                           x.OperationTime,
                           x.Ip,
                           x.HostName,
                           x.OperationLog,
                           ProjectName = db.Base_Project.Where(u => u.ProjectId == x.ProjectId).Select(u => u.ProjectName).FirstOrDefault(),
                           SystemName = db.Sys_System.Where(u => u.SystemId == x.SystemId).Select(u => u.SystemName).FirstOrDefault()
                       };
            }
        }

        /// <summary>
        /// Its arguments are ignored and it returns the count from the thread's last getListData call, so
        /// that call must come first with the same filters.
        /// </summary>
        public static int getListCount(string systemId, string projectId, string userId, string startTime, string endTime)
        {
            return count;
        }

        public static void AddLog(string systemId, string projectId, string userId, string opLog)
        {
            SGGLDB db = Funs.DB;
            Sys_Log log = new Sys_Log();
            log.LogId = SQLHelper.GetNewID(typeof(Sys_Log));
            log.HostName = Dns.GetHostName();
            IPAddress[] arrIP = Dns.GetHostAddresses(log.HostName);
            if (arrIP.Length != 0)
            {
                foreach (IPAddress _ip in arrIP)
                {
                    // The last address whose text contains a dot (IPv4 form) is kept, and if none
                    // has one, Ip is left unset.
                    if (_ip.ToString().IndexOf('.') != -1)
                    {
                        log.Ip = _ip.ToString();
                    }
                }
            }

            // The time is taken from the local server clock at insertion.
            log.OperationTime = DateTime.Now;
            log.OperationLog = opLog;
            log.UserId = userId;
            log.ProjectId = projectId;
            log.SystemId = systemId;
            db.Sys_Log.InsertOnSubmit(log);
            db.SubmitChanges();
        }

        /// <summary>
        /// 通过人员Id,统计行数
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public static int GetLogCountByUserId(string userId)
        {
            // All matching rows are loaded before being counted.
            List<Sys_Log> logs = Funs.DB.Sys_Log.Where(x => x.UserId == userId).ToList();
            return logs.Count();
        }
        /// <summary>
        /// 通过人员Id, 删除日志
        /// </summary>
        /// <param name="userId"></param>
        public static void DeleteLogByUserId(string userId)
        {
            SGGLDB db = Funs.DB;
            // Every entry of the user is removed in one submit.
            List<Sys_Log> log = db.Sys_Log.Where(x => x.UserId == userId).ToList();
            if (log != null)
            {
                db.Sys_Log.DeleteAllOnSubmit(log);
                db.SubmitChanges();
            }
        }
    }
}
