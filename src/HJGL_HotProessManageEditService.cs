/*
 * Reads and writes heat-treatment reports (HJGL_HotProess), their item rows (HJGL_HotProessItem,
 * one per joint and treatment type) and the IS_Proess flag on the welded joints those rows cover,
 * all through LINQ to SQL on Funs.DB. Each write method finds or builds its entity, changes it and
 * calls SubmitChanges at once, so each call is committed on its own. Item rows and joint flags
 * move together: AddHotProessItem sets the joint's flag to "1" after inserting, and
 * DeleteHotProessItemByHotProessId sets it back to "0" before deleting. Items are accepted only
 * for joints listed on the matching trust item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Model;
using System.Data.SqlClient;

namespace BLL
{
    public class HJGL_HotProessManageEditService
    {
        /// <summary>
        /// 根据热处理报告ID获得热处理报告信息
        /// </summary>
        /// <param name="HotProessId"></param>
        /// <returns></returns>
        public static Model.HJGL_HotProess GetHotProessByID(string HotProessId)
        {
            // Returns null when no report has this id.
            return Funs.DB.HJGL_HotProess.FirstOrDefault(e => e.HotProessId == HotProessId);
        }

        /// <summary>
        /// 根据热处理委托单ID获得热处理报告信息
        /// </summary>
        /// <param name="HotProessTrustId">热处理委托单Id</param>
        /// <returns></returns>
        public static Model.HJGL_HotProess GetHotProessByHotProessTrustId(string HotProessTrustId)
        {
            // Trust ids are not forced to be unique here; if several reports point to the same
            // trust, the first row the database returns is used, and null if there is none.
            return Funs.DB.HJGL_HotProess.FirstOrDefault(e => e.HotProessTrustId == HotProessTrustId);
        }

        /// <summary>
        /// 获取最大项次号
        /// </summary>
        /// <param name="HotProessTrustId">热处理委托单Id</param>
        /// <param name="jot_id">焊口Id</param>
        /// <param name="proessTypes">热处理方式</param>
        /// <returns></returns>
        public static int GetSortIndex(string HotProessTrustId, string jot_id, string proessTypes)
        {
            // Default when no earlier item exists, so the first item for a trust, joint and type
            // gets 1.
            int sortIndex = 1;
            // Items are matched on trust, joint and treatment type together, so each combination
            // has its own numbering; sorting descending puts the highest SortIndex first.
            var listItem = from x in Funs.DB.HJGL_HotProessItem
                           where x.HotProessTrustId == HotProessTrustId && x.JOT_ID == jot_id && x.ProessTypes == proessTypes
                           orderby x.SortIndex descending
                           select x;
            // Count() and First() each run a query. Example: existing indexes 1, 2 and 3 give 3 +
            // 1 = 4.
            if (listItem.Count() > 0)
            {
                // SortIndex passes through ToString and Funs.GetNewIntOrZero, and 1 is added to
                // whatever that helper returns.
                sortIndex = Funs.GetNewIntOrZero(listItem.First().SortIndex.ToString()) + 1;
            }

            return sortIndex;
        }

        /// <summary>
        /// 根据热处理报告ID获得热处理报告Item信息
        /// </summary>
        /// <param name="hotProessId"></param>
        /// <returns></returns>
        public static List<Model.View_HotProessItem> GetViewHotProessItemListByID(string hotProessId)
        {
            // Reads the joined view rather than the table and returns every item row of the
            // report, or an empty list when there are none.
            return Funs.DB.View_HotProessItem.Where(x => x.HotProessId == hotProessId).ToList();
        }

        /// <summary>
        /// 根据焊口ID获得热处理报告Item信息
        /// </summary>
        /// <param name="jot_ID"></param>
        /// <returns></returns>
        public static Model.View_HotProessItem GetViewHotProessItemByJOT_ID(string jot_ID)
        {
            // A joint can have items on several reports or treatment types; this returns only one
            // of them, or null.
            return Funs.DB.View_HotProessItem.FirstOrDefault(x => x.JOT_ID == jot_ID);
        }

        /// <summary>
        /// 根据HotProessItemId获得热处理报告Item信息
        /// </summary>
        /// <param name="hotProessItemId"></param>
        /// <returns></returns>
        public static Model.HJGL_HotProessItem GetHotProessItemByHotProessItemId(string hotProessItemId)
        {
            return Funs.DB.HJGL_HotProessItem.FirstOrDefault(x => x.HotProessItemId == hotProessItemId);
        }

        /// <summary>
        /// 添加热处理报告信息
        /// </summary>
        /// <param name="hotProess"></param>
        public static void AddHotProess(Model.HJGL_HotProess hotProess)
        {
            Model.SGGLDB db = Funs.DB;
            // Copies the listed fields into a fresh entity rather than inserting the caller's
            // object; HotProessId must already be set, since no id is generated here.
            Model.HJGL_HotProess newHotProess = new Model.HJGL_HotProess
            {
                HotProessId = hotProess.HotProessId,
                HotProessNo = hotProess.HotProessNo,
                ProessDate = hotProess.ProessDate,
                ProjectId = hotProess.ProjectId,
                InstallationId = hotProess.InstallationId,
                UnitId = hotProess.UnitId,
                Tabler = hotProess.Tabler,
                Remark = hotProess.Remark,
                ProessMethod = hotProess.ProessMethod,
                ProessEquipment = hotProess.ProessEquipment,
                NDTMethod = hotProess.NDTMethod,
                NDTRate = hotProess.NDTRate,
                Standards = hotProess.Standards,
                InspectionNum = hotProess.InspectionNum,
                CheckNum = hotProess.CheckNum,
                TestWeldNum = hotProess.TestWeldNum,
                Sendee = hotProess.Sendee,
                CheckUnitId = hotProess.CheckUnitId,
                HotProessTrustId = hotProess.HotProessTrustId,
            };

            db.HJGL_HotProess.InsertOnSubmit(newHotProess);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改热处理报告信息
        /// </summary>
        /// <param name="hotProess"></param>
        public static void UpdateHotProess(Model.HJGL_HotProess hotProess)
        {
            Model.SGGLDB db = Funs.DB;
            // Only an existing report is changed; when none has this id the call does nothing.
            // Every listed field, null ones included, overwrites the stored value.
            Model.HJGL_HotProess newHotProess = db.HJGL_HotProess.FirstOrDefault(e => e.HotProessId == hotProess.HotProessId);
            if (newHotProess != null)
            {
                newHotProess.HotProessId = hotProess.HotProessId;
                newHotProess.HotProessNo = hotProess.HotProessNo;
                newHotProess.ProessDate = hotProess.ProessDate;
                newHotProess.ProjectId = hotProess.ProjectId;
                newHotProess.InstallationId = hotProess.InstallationId;
                newHotProess.UnitId = hotProess.UnitId;
                newHotProess.Tabler = hotProess.Tabler;
                newHotProess.Remark = hotProess.Remark;
                newHotProess.ProessMethod = hotProess.ProessMethod;
                newHotProess.ProessEquipment = hotProess.ProessEquipment;
                newHotProess.NDTMethod = hotProess.NDTMethod;
                newHotProess.NDTRate = hotProess.NDTRate;
                newHotProess.Standards = hotProess.Standards;
                newHotProess.InspectionNum = hotProess.InspectionNum;
                newHotProess.CheckNum = hotProess.CheckNum;
                newHotProess.TestWeldNum = hotProess.TestWeldNum;
                newHotProess.Sendee = hotProess.Sendee;
                newHotProess.CheckUnitId = hotProess.CheckUnitId;
                newHotProess.HotProessTrustId = hotProess.HotProessTrustId;

                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 删除热处理报告信息
        /// </summary>
        /// <param name="hotProessID"></param>
        public static void DeleteHotProessByHotProessID(string hotProessID)
        {
            Model.SGGLDB db = Funs.DB;
            // Deletes only the report row; its items and joint flags are handled by
            // DeleteHotProessItemByHotProessId as a separate call.
            Model.HJGL_HotProess hotProess = db.HJGL_HotProess.FirstOrDefault(e => e.HotProessId == hotProessID);
            if (hotProess != null)
            {
                db.HJGL_HotProess.DeleteOnSubmit(hotProess);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 删除热处理报告Item信息
        /// </summary>
        /// <param name="HotProessId"></param>
        public static void DeleteHotProessItemByHotProessId(string HotProessId)
        {
            Model.SGGLDB db = Funs.DB;
            var q = db.HJGL_HotProessItem.Where(x => x.HotProessId == HotProessId);
            if (q != null)
            {
                // Each covered joint is marked "0" before the items go; UpdateJointInfo submits
                // once per joint.
                foreach (HJGL_HotProessItem item in q)
                {
                    Model.HJGL_PW_JointInfo newJointInfo = new HJGL_PW_JointInfo();
                    newJointInfo.JOT_ID = item.JOT_ID;
                    newJointInfo.IS_Proess = "0";
                    UpdateJointInfo(newJointInfo);
                }

                // All of the report's items are removed in one SubmitChanges after the loop.
                db.HJGL_HotProessItem.DeleteAllOnSubmit(q);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 删除热处理报告Item信息
        /// </summary>
        /// <param name="HotProessTrustId"></param>
        public static void DeleteHotProessItemByHotProessTrustId(string HotProessTrustId)
        {
            Model.SGGLDB db = Funs.DB;
            // Removes every item of the trust across all reports; unlike the by-report delete,
            // joint IS_Proess flags are left as they are.
            var q = db.HJGL_HotProessItem.Where(x => x.HotProessTrustId == HotProessTrustId);
            if (q != null)
            {
                db.HJGL_HotProessItem.DeleteAllOnSubmit(q);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 单行删除热处理报告Item信息
        /// </summary>
        /// <param name="HotProessItemId"></param>
        public static void DeleteHotProessItemByHotProessItemId(string HotProessItemId)
        {
            Model.SGGLDB db = Funs.DB;
            // Removes one item only; the joint's IS_Proess flag is not changed here.
            var q = db.HJGL_HotProessItem.Where(x => x.HotProessItemId == HotProessItemId).FirstOrDefault();
            if (q != null)
            {
                db.HJGL_HotProessItem.DeleteOnSubmit(q);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 添加热处理报告Item
        /// </summary>
        /// <param name="HJGL_HotProessItem"></param>
        public static void AddHotProessItem(Model.HJGL_HotProessItem HJGL_HotProessItem, string HotProessNo, string date)
        {
            Model.SGGLDB db = Funs.DB;
            // A new id comes from SQLHelper.GetNewID only when the caller's HotProessItemId is
            // null or empty; otherwise the caller's id is kept.
            Model.HJGL_HotProessItem newHJGL_HotProessItem = new Model.HJGL_HotProessItem
            {
                HotProessItemId = !string.IsNullOrEmpty(HJGL_HotProessItem.HotProessItemId) ? HJGL_HotProessItem.HotProessItemId : SQLHelper.GetNewID(typeof(Model.HJGL_HotProessItem)),
                HotProessId = HJGL_HotProessItem.HotProessId,
                JOT_ID = HJGL_HotProessItem.JOT_ID,
                PointCount = HJGL_HotProessItem.PointCount,
                RequiredT = HJGL_HotProessItem.RequiredT,
                ActualT = HJGL_HotProessItem.ActualT,
                ProessTypes = HJGL_HotProessItem.ProessTypes,
                RequestTime = HJGL_HotProessItem.RequestTime,
                ActualTime = HJGL_HotProessItem.ActualTime,
                RecordChartNo = HJGL_HotProessItem.RecordChartNo,
                HardnessReportNo = HJGL_HotProessItem.HardnessReportNo,
                HotProessTrustId = HJGL_HotProessItem.HotProessTrustId,
                HotProessDate = HJGL_HotProessItem.HotProessDate,
                SortIndex = HJGL_HotProessItem.SortIndex,
                Remark = HJGL_HotProessItem.Remark,
            };
            // The joint must appear on the given trust; when no trust item matches, nothing is
            // inserted and no exception is raised.
            Model.HJGL_CH_HotProessTrustItem trustItem = BLL.HJGL_CH_HotProessTrustService.GetCH_HotProessTrustItemByHotProessTrustIdAndJotId(HJGL_HotProessItem.HotProessTrustId, HJGL_HotProessItem.JOT_ID);
            if (trustItem != null)
            {
                // The item is committed before the joint flag is set, so the flag update is a
                // second, separate SubmitChanges.
                db.HJGL_HotProessItem.InsertOnSubmit(newHJGL_HotProessItem);
                db.SubmitChanges();
                Model.HJGL_PW_JointInfo newJointInfo = new HJGL_PW_JointInfo();
                newJointInfo.JOT_ID = HJGL_HotProessItem.JOT_ID;
                newJointInfo.IS_Proess = "1";
                UpdateJointInfo(newJointInfo);
            }
        }

        #region 更新焊口信息

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="jointInfo"></param>
        public static void UpdateJointInfo(Model.HJGL_PW_JointInfo jointInfo)
        {
            Model.SGGLDB db = Funs.DB;
            // Only IS_Proess is taken from the argument, so callers pass a bare object holding
            // just JOT_ID and the new flag; a JOT_ID with no joint row is ignored.
            Model.HJGL_PW_JointInfo newJointInfo = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jointInfo.JOT_ID);

            if (newJointInfo != null)
            {
                newJointInfo.IS_Proess = jointInfo.IS_Proess;
                db.SubmitChanges();
            }
        }

        #endregion


        /// <summary>
        ///  获取单位中是否已存在热处理报告
        /// </summary>
        /// <param name="unitId"></param>
        /// <returns></returns>
        public static int GetHotProessByUnitId(string unitId)
        {
            // Returns a count rather than a bool; any value above zero means the unit already has
            // reports. All matching rows are loaded before counting.
            var q = (from x in Funs.DB.HJGL_HotProess where x.UnitId == unitId select x).ToList();
            return q.Count();
        }

        /// <summary>
        ///  获取装置中是否已存在热处理报告
        /// </summary>
        /// <param name="installationId"></param>
        /// <returns></returns>
        public static int GetHotProessByInstallationId(string installationId)
        {
            // Same count pattern as the unit check, keyed on InstallationId.
            var q = (from x in Funs.DB.HJGL_HotProess where x.InstallationId == installationId select x).ToList();
            return q.Count();
        }

        /// <summary>
        ///  获取焊口是否已存在热处理报告
        /// </summary>
        /// <param name="jotno">焊口号</param>
        /// <returns></returns>
        public static int GetHotProessByJotId(string jotno)
        {
            // The argument is matched against JOT_JointNo, the joint number, after joining items
            // to joints on JOT_ID; if several joints share that number, items of all of them are
            // counted.
            var q = Funs.DB.HJGL_HotProessItem.Join(Funs.DB.HJGL_PW_JointInfo, x => x.JOT_ID, y => y.JOT_ID,
                (x, y) => new { x, y }).Where(h => h.y.JOT_JointNo == jotno).Select(h => h.x).ToList();
            return q.Count();
        }
        /// <summary>
        /// 判断是否存在相同编码
        /// </summary>
        /// <param name="hotProessNo"></param>
        /// <returns></returns>
        public static bool IsExistHotProessNO(string hotProessNo, string hotProessId, string projectId)
        {
            // The report with hotProessId itself is excluded so an edited report does not clash
            // with its own number; duplicates are only checked within the same project.
            var q = Funs.DB.HJGL_HotProess.FirstOrDefault(x => x.HotProessNo == hotProessNo && x.ProjectId == projectId && x.HotProessId != hotProessId);
            if (q != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
