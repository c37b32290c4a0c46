/*
 * Static data-access helpers for heat treatment result rows, each working through the LINQ to SQL
 * context obtained from Funs.DB. Results are keyed by their own id or by a trust id and joint id
 * pair. Adding a result first checks that the trust service holds an item for that trust and
 * joint, and inserts nothing otherwise. Deleting by trust writes a null result back to every
 * affected joint, then removes all of the trust's rows in one commit.
 */
using System.Linq;
using System.Data.SqlClient;
using Model;

namespace BLL
{
    /// <summary>
    /// 热处理结果管理
    /// </summary>
    public class HJGL_CH_HotProessResultService
    {
        /// <summary>
        /// 根据热处理结果Id获取热处理结果信息
        /// </summary>
        /// <param name="HotProessResultId">热处理结果Id</param>
        public static Model.HJGL_CH_HotProessResult GetHotProessResultByID(string HotProessResultId)
        {
            Model.SGGLDB db = Funs.DB;
            // FirstOrDefault gives null when no row has this id.
            return db.HJGL_CH_HotProessResult.FirstOrDefault(e => e.HotProessResultId == HotProessResultId);
        }

        /// <summary>
        /// 根据热处理委托Id和焊口Id获取热处理结果信息
        /// </summary>
        public static Model.HJGL_CH_HotProessResult GetHotProessResultByHotTrustIDAndJotID(string hotProessTrustId, string jot_id)
        {
            Model.SGGLDB db = Funs.DB;
            // Both the trust id and the joint id must match for a row to be returned.
            return db.HJGL_CH_HotProessResult.FirstOrDefault(e => e.HotProessTrustId == hotProessTrustId && e.JOT_ID == jot_id);
        }

        /// <summary>
        /// 添加热处理结果信息
        /// </summary>
        /// <param name="hotProess">热处理结果实体</param>
        public static void AddHotProessResult(Model.HJGL_CH_HotProessResult hotProess)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_CH_HotProessResult newhotProess = new Model.HJGL_CH_HotProessResult();

            // The key is always newly generated, so any id on the argument is ignored.
            newhotProess.HotProessResultId = SQLHelper.GetNewID(typeof(Model.HJGL_CH_HotProessResult));
            newhotProess.HotProessTrustId = hotProess.HotProessTrustId;
            // ResultDate and Remark are not copied on insert; they are set only through
            // UpdateHotProessResult.
            newhotProess.ProessTypes = hotProess.ProessTypes;
            newhotProess.JOT_ID = hotProess.JOT_ID;
            newhotProess.HotProessCurveNo = hotProess.HotProessCurveNo;
            newhotProess.IsOK = hotProess.IsOK;
            newhotProess.IsNeedHardTest = hotProess.IsNeedHardTest;
            // The trust item is looked up by the argument's trust and joint ids, so both must be
            // set before calling.
            var trustItem = HJGL_CH_HotProessTrustService.GetCH_HotProessTrustItemByHotProessTrustIdAndJotId(hotProess.HotProessTrustId, hotProess.JOT_ID);
            // With no matching trust item the method returns without inserting and without
            // signalling it, so the caller cannot tell the add was skipped.
            if (trustItem!=null)
            {
                db.HJGL_CH_HotProessResult.InsertOnSubmit(newhotProess);
                db.SubmitChanges();
 
            }

        }
        /// <summary>
        /// 修改热处理结果信息
        /// </summary>
        /// <param name="hotProess">热处理结果实体</param>
        public static void UpdateHotProessResult(Model.HJGL_CH_HotProessResult hotProess)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_CH_HotProessResult newhotProess = db.HJGL_CH_HotProessResult.FirstOrDefault(e => e.HotProessResultId == hotProess.HotProessResultId);
            // An unknown result id makes the update do nothing.
            if (newhotProess != null)
            {
                newhotProess.HotProessResultId = hotProess.HotProessResultId;
                // The trust id and joint id are overwritten, so an update can move a result to
                // another trust or joint. ProessTypes is not copied and keeps its stored value.
                newhotProess.HotProessTrustId = hotProess.HotProessTrustId;
                newhotProess.JOT_ID = hotProess.JOT_ID;
                newhotProess.HotProessCurveNo = hotProess.HotProessCurveNo;
                newhotProess.IsOK = hotProess.IsOK;
                newhotProess.ResultDate = hotProess.ResultDate;
                newhotProess.IsNeedHardTest = hotProess.IsNeedHardTest;
                newhotProess.Remark = hotProess.Remark;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据热处理结果Id删除一个热处理结果信息
        /// </summary>
        /// <param name="hotProessResultId">热处理结果Id</param>
        public static void DeleteHotProessResultByHotProessResultID(string hotProessResultId)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_CH_HotProessResult hotProess = db.HJGL_CH_HotProessResult.FirstOrDefault(e => e.HotProessResultId == hotProessResultId);
            // A missing id is ignored; nothing is deleted.
            if (hotProess != null)
            {
                db.HJGL_CH_HotProessResult.DeleteOnSubmit(hotProess);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据热处理委托Id删除热处理检测项目
        /// </summary>
        public static void DeleteHotProessResultsyHotProessTrustId(string HotProessTrustId)
        {
            Model.SGGLDB db = Funs.DB;
            var q = from x in db.HJGL_CH_HotProessResult where x.HotProessTrustId == HotProessTrustId select x;
            if (q != null)
            {
                foreach (var item in q)
                {
                    // Each joint under the trust gets a null write-back before its result rows are
                    // removed.
                    HJGL_PW_JointInfoService.WriteBackHotProessResultOKAndDate(item.JOT_ID, null);
                }
                // Unlike the hardness-result counterpart, every row for the trust is removed, even
                // rows that hold results, in one SubmitChanges call.
                db.HJGL_CH_HotProessResult.DeleteAllOnSubmit(q);
                db.SubmitChanges();
            }
        }
    }
}
