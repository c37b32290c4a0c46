/*
 * Reads and writes notice records through the context returned by Funs.DB: paged and filtered
 * lists for a grid, lookups by id, project or author, and insert, update and delete. Listing takes
 * two calls on the same thread. getListData filters the sorted base query, stores the total in a
 * thread-static field and returns one page joined to user, system and project names. getListCount
 * then returns that stored total. A notice is visible to its own SystemId/ProjectId, and a
 * released one also to any system whose id plus "#" occurs in AccessSystemId.
 * GetNetSignStepByState maps an approval state to the steps that may follow it.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using Model;

namespace BLL
{
    /// <summary>
    /// 通知通告服务类
    /// </summary>
    public class Common_NoticeService
    {
        /// <summary>
        /// Each access reads Funs.DB again, so these methods and the ones that call Funs.DB
        /// directly use the same context.
        /// </summary>
        public static Model.SGGLDB db { get { return Funs.DB; } }


        /// <summary>
        /// The base query over the request's context, sorted by NoticeCode. Every list call
        /// filters it, so paging follows code order.
        /// </summary>
        private static IQueryable<Model.Common_Notice> qq
        {
            get
            {
                return from x in db.Common_Notice
                       orderby x.NoticeCode
                       select x;
            }
        }
        /// <summary>
        /// Each thread has its own copy, starting at 0 until getListData runs on that thread.
        /// </summary>
        [ThreadStatic]
        private static int count;
        /// <summary>
        /// 获取通知通告列表
        /// </summary>
        /// <param name="startRowIndex">起始行</param>
        /// <param name="maximumRows">最大行数</param>
        /// <returns></returns>
        public static IEnumerable getListData(string systemId, string projectId, string type, string noticeCode,
                                    string startTime, string endTime, int startRowIndex, int maximumRows)
        {
            var q = qq;

            // Only the exact value "0" limits the list to the caller's own system (and project, if
            // one is given). Any other value, null included, also adds released notices shared
            // with that system.
            if (type == "0")       //为本人编写的信息
            {
                if (!string.IsNullOrEmpty(projectId))
                {
                    q = (from x in q
                         where x.SystemId == systemId && x.ProjectId == projectId
                         select x);
                }
                else
                {
                    q = (from x in q
                         where x.SystemId == systemId
                         select x);
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(projectId))
                {
                    // The parentheses make this (released and shared with both the system and the
                    // project) or (owned by this system and project). AccessProjectId is tested as
                    // a plain substring.
                    q = (from x in q
                         where (x.IsRelease == true && x.AccessSystemId.Contains(systemId + "#") && x.AccessProjectId.Contains(projectId))
                                    || (x.SystemId == systemId && x.ProjectId == projectId)
                         select x);
                }
                else
                {
                    q = (from x in q
                         where (x.IsRelease == true && x.AccessSystemId.Contains(systemId + "#"))
                                    || x.SystemId == systemId
                         select x);
                }
            }
            // The code filter is a substring match, so "01" finds every code that contains "01"
            // anywhere.
            if (!string.IsNullOrEmpty(noticeCode))
            {
                q = q.Where(e => e.NoticeCode.Contains(noticeCode));
            }

            if (!string.IsNullOrEmpty(startTime))
            {
                // Both date bounds are inclusive and may be used alone or together, giving an
                // open-ended range.
                q = q.Where(e => e.CompileDate >= Funs.GetNewDateTime(startTime));
            }
            if (!string.IsNullOrEmpty(endTime))
            {
                q = q.Where(e => e.CompileDate <= Funs.GetNewDateTime(endTime));
            }

            // count is a field of the calling thread, so getListCount returns the total of the
            // thread's last getListData call, not one built from its own arguments.
            count = q.Count();
            if (count == 0)
            {
                // A count of zero returns a one-element array holding an empty string, not an
                // empty sequence.
                return new object[] { "" };
            }
            // The page is cut after filtering and in NoticeCode order. For example, startRowIndex
            // 20 and maximumRows 10 give rows 21 to 30 of the filtered list.
            var q1 = q.Skip(startRowIndex).Take(maximumRows);


            // The projection is only built here and runs when the caller enumerates it. For each
            // row it looks up the compiler's user name and the name of the signer on the notice's
            // first sign record with no SinaDate. It also looks up the project name and the system
            // name. Only the system name uses FirstOrDefault, so a missing system gives null.
            return from x in q1                   
                   let UserName = (from y in db.Sys_User where y.UserId == x.ClearUpMan select y.UserName).First()
                   let SignManName = (from y in db.Sys_User
                                      where y.UserId == (from z in db.Common_NoticeSign where z.NoticeId == x.NoticeId && z.SinaDate == null select z.SignMan).First()
                                      select y.UserName).First()
                   let SystemName = (from y in db.Sys_System where y.SystemId == x.SystemId select y.SystemName).FirstOrDefault()
                   select new
                   {
                       x.NoticeId,
                       x.NoticeCode,
                       x.ProjectId,
                       x.NoticeTitle,
                       x.MainContent,
                       x.ClearUpMan,                      
                       x.IsRelease,
                       x.State,
                       ProjectName = (from y in db.Base_Project where y.ProjectId == x.ProjectId select y.ProjectName).First(),
                       ClearUpManName = UserName,
                       SignManName = SignManName,
                       x.SystemId,
                       x.CompileDate,
                       SystemName = SystemName,
                       x.AccessSystemText,
                       x.AccessProjectText
                   };
        }
        /// <summary>
        /// 获取通知通告总记录数
        /// </summary>
        /// <returns></returns>
        public static int getListCount(string systemId, string projectId, string type, string noticeCode,
                                    string startTime, string endTime )
        {
            // The parameters are not read.
            return count;
        }
         /// <summary>
        /// 根据通知Id获取通知信息
        /// </summary>
        /// <param name="noticeId"></param>
        /// <returns></returns>
        public static Model.Common_Notice GetNoticeByNoticeId(string noticeId)
        {
            // Returns null when no notice has this id.
            return Funs.DB.Common_Notice.FirstOrDefault(x => x.NoticeId == noticeId);
        }

        #region 添加通知
        /// <summary>
        /// 添加通知
        /// </summary>
        /// <param name="notice"></param>
        public static void AddNotice(Model.Common_Notice notice)
        {
            // A new entity is filled field by field and inserted, so the caller's object is not
            // attached to the context.
            Model.Common_Notice newNotice = new Model.Common_Notice();
            newNotice.NoticeId = notice.NoticeId;
            newNotice.NoticeCode = notice.NoticeCode;
            newNotice.ProjectId = notice.ProjectId;
            newNotice.NoticeTitle = notice.NoticeTitle;
            newNotice.MainContent = notice.MainContent;
            newNotice.ClearUpMan = notice.ClearUpMan;
            newNotice.AttachUrl = notice.AttachUrl;
            newNotice.IsRelease = notice.IsRelease;
            newNotice.State = notice.State;
            newNotice.SystemId = notice.SystemId;
            newNotice.CompileDate = notice.CompileDate;
            newNotice.Flag = notice.Flag;
            newNotice.AccessProjectId = notice.AccessProjectId;
            newNotice.AccessSystemId = notice.AccessSystemId;
            newNotice.AccessProjectText = notice.AccessProjectText;
            newNotice.AccessSystemText = notice.AccessSystemText;
            // Insert and submit happen together, so the row is saved before the method returns.
            db.Common_Notice.InsertOnSubmit(newNotice);
            db.SubmitChanges();
        }
        #endregion


        #region 修改通知
        /// <summary>
        /// 修改通知
        /// </summary>
        /// <param name="notice"></param>
        public static void UpdateNotice(Model.Common_Notice notice)
        {
            // When no notice matches the id, nothing is changed and nothing is reported.
            Model.Common_Notice newNotice = db.Common_Notice.FirstOrDefault(e => e.NoticeId == notice.NoticeId);
            if (newNotice != null)
            {
                // NoticeId and CompileDate are not copied, so the stored compile date stays as
                // first saved.
                newNotice.NoticeCode = notice.NoticeCode;
                newNotice.ProjectId = notice.ProjectId;
                newNotice.NoticeTitle = notice.NoticeTitle;
                newNotice.MainContent = notice.MainContent;
                newNotice.ClearUpMan = notice.ClearUpMan;
                newNotice.AttachUrl = notice.AttachUrl;
                newNotice.IsRelease = notice.IsRelease;
                newNotice.State = notice.State;
                newNotice.SystemId = notice.SystemId;
                newNotice.Flag = notice.Flag;
                newNotice.AccessProjectId = notice.AccessProjectId;
                newNotice.AccessSystemId = notice.AccessSystemId;
                newNotice.AccessProjectText = notice.AccessProjectText;
                newNotice.AccessSystemText = notice.AccessSystemText;
                db.SubmitChanges();

            }
        }
        #endregion


        #region 删除通知
        /// <summary>
        /// 删除通知
        /// </summary>
        /// <param name="noticeId"></param>
        public static void DeleteNotice(string noticeId)
        {
            // Deleting an id that does not exist does nothing.
            Model.Common_Notice notice = db.Common_Notice.FirstOrDefault(e => e.NoticeId == noticeId);
            if (notice != null)
            {
                db.Common_Notice.DeleteOnSubmit(notice);
                db.SubmitChanges();
            }
        }
        #endregion

        #region 根据状态返回签批步骤
        /// <summary>
        /// 根据状态返回签批步骤
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public static List<Model.HandleStep> GetNetSignStepByState(string state)
        {
            List<Model.HandleStep> stepList = new List<Model.HandleStep>();
            // From the check state, the choices are to send it back for recompiling or to move on
            // to signing.
            if (state == Const.Common_Notice_Check)
            {
                Model.HandleStep step0 = new Model.HandleStep();
                step0.Id = Const.Common_Notice_ReCompile;
                step0.Name = "重新整理";
                stepList.Add(step0);
                Model.HandleStep step1 = new Model.HandleStep();
                step1.Id = Const.Common_Notice_Sign;
                step1.Name = "签发";
                stepList.Add(step1);
            }
            // From the sign state, the choices are recompiling or finishing the approval. Any
            // other state returns an empty list.
            if (state == Const.Common_Notice_Sign)
            {
                Model.HandleStep step0 = new Model.HandleStep();
                step0.Id = Const.Common_Notice_ReCompile;
                step0.Name = "重新整理";
                stepList.Add(step0);
                Model.HandleStep step1 = new Model.HandleStep();
                step1.Id = Const.Common_Notice_ApproveCompleted;
                step1.Name = "审核完结";
                stepList.Add(step1);
            }

            return stepList;
        }
        #endregion

        /// <summary>
        /// 统计个人通知通告
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public static int GetNoticeCountByUserId(string userId)
        {
            // Counts the notices this user compiled, in memory after loading the matching rows.
            var notices = Funs.DB.Common_Notice.Where(x => x.ClearUpMan == userId).ToList();
            return notices.Count();
        }

        #region 根据项目ID工作区获取通知通告信息
        /// <summary>
        /// 根据项目ID工作区获取通知通告信息
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public static List<Model.Common_Notice> GetNotices(string systemId, string projectId)
        {
            // Unlike getListData, the released filter here covers every branch, so even the
            // caller's own unreleased notices are left out.
            var q = Funs.DB.Common_Notice.Where(x => x.IsRelease == true);
            if (!string.IsNullOrEmpty(projectId))
            {
                // As in getListData, systemId is matched with its "#" delimiter.
                q = q.Where(e =>e.AccessSystemId.Contains(systemId + "#") && e.AccessProjectId.Contains(projectId)
                    || (e.SystemId == systemId && e.ProjectId == projectId));
            }
            else
            {
                // Without a project, a released notice is returned when it is shared with the
                // system or owned by it. The result is unsorted.
                q = q.Where(e => e.AccessSystemId.Contains(systemId + "#")
                    || (e.SystemId == systemId));
            }
            
            return q.ToList();
        }
        #endregion

        public static List<Model.Common_Notice> GetNoticeByProjectId(string projectId)
        {
            // Returns every notice owned by the project, in whatever order the store gives,
            // whether released or not.
            return Funs.DB.Common_Notice.Where(x => x.ProjectId == projectId).ToList();
        }
    }
}
