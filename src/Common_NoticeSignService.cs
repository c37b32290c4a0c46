using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using Model;
using BLL;
using System.Data.Linq.SqlClient;

namespace BLL
{
    public class Common_NoticeSignService
    {
        /// <summary>
        /// The context of the current request (Funs.DB), shared by the methods that use this field
        /// within one request; it tracks every entity loaded through it.
        /// </summary>
        public static Model.SGGLDB db { get { return Funs.DB; } }

        /// <summary>
        /// 获取列表显示数据
        /// </summary>
        public static System.Collections.IEnumerable getListData(string noticeId)
        {
            // Only records that have been signed (SinaDate set) are listed, in signing order. The
            // query is deferred and runs against the request's context when the caller enumerates it.
            var q = (from x in db.Common_NoticeSign
                     where x.NoticeId == noticeId && x.SinaDate != null
                     orderby x.SinaDate
                     select new
                     {
                         x.NoticeSignId,
                         x.NoticeId,
                         x.SignMan,
                         x.SinaDate,
                         x.SignIdea,
                         x.IsAgree,
                         x.SignStep,
                         UserName = db.Sys_User.First(y => y.UserId == x.SignMan).UserName,
                         IsAgreeName = x.IsAgree == true ? "同意" : "不同意",
                     });
            return q;
        }

        /// <summary>
        /// 根据公告ID取得未会签的实体
        /// </summary>
        /// <param name="noticeId">公告ID</param>
        /// <returns>实体</returns>
        public static Model.Common_NoticeSign GetNoticeSignByNoticeId(string noticeId)
        {
            // The row with no SinaDate is the pending countersign. First throws if the notice has
            // no pending row.
            return db.Common_NoticeSign.First(x => x.NoticeId == noticeId && x.SinaDate == null);
        }

        /// <summary>
        /// 添加公告会签
        /// </summary>
        public static void AddNoticeSign(Model.Common_NoticeSign noticeSign)
        {
            // The key is always generated here, so any NoticeSignId already on the argument is
            // ignored.
            string newKeyID = SQLHelper.GetNewID(typeof(Model.Common_NoticeSign));
            Model.Common_NoticeSign newNoticeSign = new Model.Common_NoticeSign();
            newNoticeSign.NoticeSignId = newKeyID;
            newNoticeSign.NoticeId = noticeSign.NoticeId;
            newNoticeSign.SignMan = noticeSign.SignMan;
            newNoticeSign.SinaDate = noticeSign.SinaDate;
            newNoticeSign.SignIdea = noticeSign.SignIdea;
            newNoticeSign.IsAgree = noticeSign.IsAgree;
            newNoticeSign.SignStep = noticeSign.SignStep;
            db.Common_NoticeSign.InsertOnSubmit(newNoticeSign);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改公告会签
        /// </summary>
        public static void UpdateNoticeSign(Model.Common_NoticeSign noticeSign)
        {
            // This targets the pending row, not a row chosen by NoticeSignId. Once SinaDate is
            // set, that row stops being pending. A later call then finds the next unsigned row, or
            // throws if none is left.
            Model.Common_NoticeSign newNoticeSign = db.Common_NoticeSign.First(e => e.NoticeId == noticeSign.NoticeId && e.SinaDate == null);
            newNoticeSign.NoticeId = noticeSign.NoticeId;
            newNoticeSign.SignMan = noticeSign.SignMan;
            newNoticeSign.SinaDate = noticeSign.SinaDate;
            newNoticeSign.SignIdea = noticeSign.SignIdea;
            newNoticeSign.IsAgree = noticeSign.IsAgree;
            newNoticeSign.SignStep = noticeSign.SignStep;
            db.SubmitChanges();
        }

        /// <summary>
        /// 根据公告ID删除公告会签
        /// </summary>
        /// <param name="noticeId">公告ID</param>
        public static void DeleteNoticeSignByNoticeId(string noticeId)
        {
            // This local context hides the static field; both are the request's context.
            var db = Funs.DB;
            var sign = (from x in db.Common_NoticeSign where x.NoticeId == noticeId select x).ToList();
            db.Common_NoticeSign.DeleteAllOnSubmit(sign);
            db.SubmitChanges();
        }

        /// <summary>
        /// 根据人员ID获取相应会签数量
        /// </summary>
        /// <param name="userId">人员ID</param>
        /// <returns>会签数量</returns>
        public static int GetNoticeSignCountByUserId(string userId)
        {
            // All matching rows are loaded before counting. Signed and pending rows are both
            // counted.
            var sign = (from x in Funs.DB.Common_NoticeSign where x.SignMan==userId select x).ToList();
            return sign.Count();
        }
    }
}
