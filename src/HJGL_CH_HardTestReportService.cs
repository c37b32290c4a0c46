/*
 * Reads and writes hardness test reports in HJGL_CH_HardTestReport, their items in
 * HJGL_CH_HardTestReportItem, and rows of the joined view HJGL_View_CH_HardTestReportItem, and
 * builds the code for a new report. Each method takes its context from Funs.DB and commits any
 * change with SubmitChanges before returning. Items link to a report through HardTestReportId and
 * to a joint through JOT_ID. The two bulk item deletions pass a null date to
 * HJGL_PW_JointInfoService.WriteBackHardTrustDate for each item's joint before removing the rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;

namespace BLL
{
    public class HJGL_CH_HardTestReportService
    {
        /// <summary>
        /// 根据ID获取信息
        /// </summary>
        /// <param name="hardTestReportId">报告ID</param>
        /// <returns></returns>
        public static Model.HJGL_CH_HardTestReport GetCH_HardTestReportByID(string hardTestReportId)
        {
            Model.SGGLDB db = Funs.DB;
            // Returns null when no report has this id.
            return db.HJGL_CH_HardTestReport.FirstOrDefault(e => e.HardTestReportId == hardTestReportId);
        }

        /// <summary>
        /// 根据ID获取信息
        /// </summary>
        /// <param name="hardTestReportItemId">报告明细ID</param>
        /// <returns></returns>
        public static Model.HJGL_CH_HardTestReportItem GetCH_HardTestReportItemByID(string hardTestReportItemId)
        {
            Model.SGGLDB db = Funs.DB;
            return db.HJGL_CH_HardTestReportItem.FirstOrDefault(e => e.HardTestReportItemId == hardTestReportItemId);
        }

        /// <summary>
        /// Reads the joined view row for one item, or null when the item id is not in the view.
        /// </summary>
        public static Model.HJGL_View_CH_HardTestReportItem GetViewHardTestReportItemByID(string hardTestReportItemId)
        {
            Model.SGGLDB db = Funs.DB;
            return db.HJGL_View_CH_HardTestReportItem.FirstOrDefault(e => e.HardTestReportItemId == hardTestReportItemId);
        }

        /// <summary>
        /// 生成报告编号
        /// </summary>
        /// <param name="iso_Id">单线图ID</param>
        /// <returns></returns>
        public static string GetHardTestReportCodeByISO_ID(string iso_Id, DateTime date)
        {
            string hardTestReportCode = string.Empty;
            var db = Funs.DB;
            // 判断是否存在单线图编号
            var hardTestReport = db.HJGL_CH_HardTestReport.Where(x => x.ISO_ID == iso_Id).OrderByDescending(x => x.HotHardCode).FirstOrDefault();
            // When a report already exists for this ISO_ID, the new code continues the one with
            // the highest HotHardCode. That report must also carry the latest continuation number
            // for the count to advance.
            if (hardTestReport != null)
            {
                // A base code gets the suffix 续表1, so a stored code X-3 becomes X-3续表1.
                if (!hardTestReport.HardTestReportCode.Contains("续表"))
                {
                    hardTestReportCode = hardTestReport.HardTestReportCode + "续表1";
                }
                else
                {
                    #region 单据续表编号生成
                    // The text after the first 表 is parsed as the continuation number and
                    // incremented, and everything through that 表 is kept. From X-3续表1 the parsed
                    // part is 1, so the new code is X-3续表2.
                    var HardNessTrustReportAfter = hardTestReport.HardTestReportCode.Substring(hardTestReport.HardTestReportCode.IndexOf("表") + 1);
                    int number = Funs.GetNewIntOrZero(HardNessTrustReportAfter);
                    string newNumber = (number + 1).ToString();
                    hardTestReportCode = hardTestReport.HardTestReportCode.Substring(0, hardTestReport.HardTestReportCode.IndexOf("表") + 1) + newNumber;
                    #endregion
                }
            }
            else
            {
                // With no report yet for this ISO_ID, a new base code is numbered per day. This
                // query only tells whether any report has a TestDate on the same calendar day as
                // date.
                var lists = (from x in db.HJGL_CH_HardTestReport where x.TestDate.Value.Date == date.Date orderby x.TestDate select x).ToList();
                if (lists.Count() == 0) //没有就第一单
                {
                    // First code of the day: C, then the date as yyyyMMdd, then -1.
                    hardTestReportCode = "C" + string.Format("{0:yyyyMMdd}", date) + "-1";
                }
                else
                {
                    // Continuation codes are excluded, and the base code of the day with the
                    // highest number after its "-" is taken.
                    var hardTestList = (from x in db.HJGL_CH_HardTestReport where x.HardTestReportCode.Contains(string.Format("{0:yyyyMMdd}", date)) && !x.HardTestReportCode.Contains("续表") orderby x.TestDate descending select x).ToList();
                    // Reached when reports carry this day's TestDate but none has the date inside
                    // a base code, as when their codes were built from another date; numbering
                    // then restarts at -1.
                    if (hardTestList.Count == 0) //没有就第一单
                    {
                        hardTestReportCode = "C" + string.Format("{0:yyyyMMdd}", date) + "-1";
                    }
                    else
                    {
                        // The highest number is chosen in memory after ToList by comparing parsed
                        // integers rather than strings, so -10 ranks above -9. The text parsed is
                        // what follows the first -.
                        var hardTest = hardTestList.OrderByDescending(x => Funs.GetNewIntOrZero(x.HardTestReportCode.Substring(x.HardTestReportCode.IndexOf("-") + 1))).First().HardTestReportCode;
                        if (hardTest.Contains("续表"))
                        {
                            hardTest = hardTest.Substring(0, hardTest.IndexOf("续"));
                        }
                        #region 计数
                        // The new code keeps everything through the first - and adds one to the
                        // parsed number, so a highest code ending in -3 yields a new code ending
                        // in -4.
                        var CodeAfter = hardTest.Substring(hardTest.IndexOf("-") + 1);
                        int number = Funs.GetNewIntOrZero(CodeAfter);
                        string newNumber = (number + 1).ToString();
                        hardTestReportCode = hardTest.Substring(0, hardTest.IndexOf("-") + 1) + newNumber;

                        #endregion
                    }
                }
            }
            return hardTestReportCode;
        }

        /// <summary>
        /// 根据报告ID获取硬度报告明细视图列表
        /// </summary>
        /// <param name="hardTestReportId">报告ID</param>
        /// <returns></returns>
        public static List<Model.HJGL_View_CH_HardTestReportItem> GetView_CH_HardTestReportItemByCH_HardTestReportID(string hardTestReportId)
        {
            Model.SGGLDB db = Funs.DB;
            // Lists the view rows of one report; an unknown id gives an empty list.
            return (from x in db.HJGL_View_CH_HardTestReportItem where x.HardTestReportId == hardTestReportId select x).ToList();
        }

        public static Model.HJGL_CH_HardTestReportItem GetHardTestReportItemByJotIDAndHotProessTrustId(string jot_id, string hotProessTrustId)
        {
            // Looks up the item for one joint under one hot-process trust; only the first match is
            // returned, or null when none exists.
            return Funs.DB.HJGL_CH_HardTestReportItem.FirstOrDefault(e => e.JOT_ID == jot_id && e.HotProessTrustId == hotProessTrustId);
        }

        /// <summary>
        /// 根据焊口ID获取硬度报告明细列表
        /// </summary>
        /// <param name="jot_id">焊口ID</param>
        /// <returns></returns>
        public static List<Model.HJGL_CH_HardTestReportItem> GetCH_HardTestReportItemByJOT_ID(string jot_id)
        {
            Model.SGGLDB db = Funs.DB;
            // Collects every item for the joint across all reports, or an empty list.
            return (from x in db.HJGL_CH_HardTestReportItem where x.JOT_ID == jot_id select x).ToList();
        }

        /// <summary>
        /// 根据报告ID和焊口ID获取一条硬度报告明细
        /// </summary>
        /// <param name="hardTestReportId">报告ID</param>
        /// <param name="jot_id">焊口ID</param>
        /// <returns></returns>
        public static Model.HJGL_CH_HardTestReportItem GetCH_HardTestReportItemByJOT_IDAndJotId(string hardTestReportId, string jot_id)
        {
            Model.SGGLDB db = Funs.DB;
            // Returns the first item of this report for the joint, or null.
            return (from x in db.HJGL_CH_HardTestReportItem where x.HardTestReportId == hardTestReportId && x.JOT_ID == jot_id select x).FirstOrDefault();
        }

        /// <summary>
        /// 根据报告ID获取硬度报告明细列表
        /// </summary>
        /// <param name="hardTestReportId">报告ID</param>
        /// <returns></returns>
        public static List<Model.HJGL_CH_HardTestReportItem> GetCH_HardTestReportItemByHotProessTrustID(string hardTestReportId)
        {
            Model.SGGLDB db = Funs.DB;
            // Filters on HardTestReportId, so it returns the same rows as
            // GetView_CH_HardTestReportItemByCH_HardTestReportID, but as table entities rather
            // than view rows.
            return (from x in db.HJGL_CH_HardTestReportItem where x.HardTestReportId == hardTestReportId select x).ToList();
        }

        /// <summary>
        /// 根据ID获取一条焊口视图对象
        /// </summary>
        /// <param name="jot_id">焊口ID</param>
        /// <returns></returns>
        public static Model.HJGL_View_CH_HardTestReportItem GetView_CH_HardTestReportItemByJotID(string jot_id, string projectId)
        {
            // Both the joint and the project must match; the first such view row is returned, or
            // null.
            return Funs.DB.HJGL_View_CH_HardTestReportItem.FirstOrDefault(e => e.JOT_ID == jot_id && e.ProjectId == projectId);
        }

        /// <summary>
        /// 添加CH硬度检测委托
        /// </summary>
        /// <param name="cH_Trust">CH硬度检测委托对象</param>
        public static void AddCH_HardTestReport(Model.HJGL_CH_HardTestReport cH_Trust)
        {
            Model.SGGLDB db = Funs.DB;
            // A fresh entity is filled from the argument and inserted, and HardTestReportCode is
            // stored as given. The print flags and dates, TrustName, ReportName and ExecStandard
            // are not copied here and are set only by UpdateCH_HardTestReport.
            Model.HJGL_CH_HardTestReport newCH_Trust = new Model.HJGL_CH_HardTestReport();
            newCH_Trust.HardTestReportId = cH_Trust.HardTestReportId;
            newCH_Trust.HardTestReportCode = cH_Trust.HardTestReportCode;
            newCH_Trust.ProjectId = cH_Trust.ProjectId;
            newCH_Trust.ISO_ID = cH_Trust.ISO_ID;
            newCH_Trust.TrustUnitId = cH_Trust.TrustUnitId;
            newCH_Trust.TestDate = cH_Trust.TestDate;
            newCH_Trust.InstrumentType = cH_Trust.InstrumentType;
            newCH_Trust.EquipmentId = cH_Trust.EquipmentId;
            newCH_Trust.TestStandard = cH_Trust.TestStandard;
            newCH_Trust.AuditMan = cH_Trust.AuditMan;
            newCH_Trust.TestMan = cH_Trust.TestMan;
            newCH_Trust.HotHardCode = cH_Trust.HotHardCode;
            newCH_Trust.ContractUnit = cH_Trust.ContractUnit;
            newCH_Trust.HotProessState = cH_Trust.HotProessState;
            newCH_Trust.SurfaceAppearance = cH_Trust.SurfaceAppearance;
            newCH_Trust.TestMethod = cH_Trust.TestMethod;
            newCH_Trust.MaterialStandard = cH_Trust.MaterialStandard;
            newCH_Trust.TestRate = cH_Trust.TestRate;
            newCH_Trust.TestCount = cH_Trust.TestCount;
            newCH_Trust.STE_ID = cH_Trust.STE_ID;
            newCH_Trust.FileType = cH_Trust.FileType;

            db.HJGL_CH_HardTestReport.InsertOnSubmit(newCH_Trust);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改CH硬度检测委托
        /// </summary>
        /// <param name="cH_Trust">CH硬度检测委托对象</param>
        public static void UpdateCH_HardTestReport(Model.HJGL_CH_HardTestReport cH_Trust)
        {
            Model.SGGLDB db = Funs.DB;
            // HardTestReportCode, ProjectId, TestDate and FileType are not assigned below, so they
            // keep their inserted values. Nothing happens when the id is not stored.
            Model.HJGL_CH_HardTestReport newCH_Trust = db.HJGL_CH_HardTestReport.FirstOrDefault(e => e.HardTestReportId == cH_Trust.HardTestReportId);
            if (newCH_Trust != null)
            {
                newCH_Trust.ISO_ID = cH_Trust.ISO_ID;
                newCH_Trust.TrustUnitId = cH_Trust.TrustUnitId;
                newCH_Trust.InstrumentType = cH_Trust.InstrumentType;
                newCH_Trust.EquipmentId = cH_Trust.EquipmentId;
                newCH_Trust.TestStandard = cH_Trust.TestStandard;
                newCH_Trust.AuditMan = cH_Trust.AuditMan;
                newCH_Trust.TestMan = cH_Trust.TestMan;
                newCH_Trust.IsPrintTrust = cH_Trust.IsPrintTrust;
                newCH_Trust.IsPrintReport = cH_Trust.IsPrintReport;
                newCH_Trust.PrintTrustDate = cH_Trust.PrintTrustDate;
                newCH_Trust.PrintReportDate = cH_Trust.PrintReportDate;
                newCH_Trust.HotHardCode = cH_Trust.HotHardCode;
                newCH_Trust.ContractUnit = cH_Trust.ContractUnit;
                newCH_Trust.HotProessState = cH_Trust.HotProessState;
                newCH_Trust.SurfaceAppearance = cH_Trust.SurfaceAppearance;
                newCH_Trust.TestMethod = cH_Trust.TestMethod;
                newCH_Trust.MaterialStandard = cH_Trust.MaterialStandard;
                newCH_Trust.TestRate = cH_Trust.TestRate;
                newCH_Trust.TestCount = cH_Trust.TestCount;
                newCH_Trust.STE_ID = cH_Trust.STE_ID;
                newCH_Trust.TrustName = cH_Trust.TrustName;
                newCH_Trust.ReportName = cH_Trust.ReportName;
                newCH_Trust.ExecStandard = cH_Trust.ExecStandard;
                db.SubmitChanges();
            }
        }

        /// <summary>
        ///根据CH硬度检测委托ID删除一条CH硬度检测委托
        /// </summary>
        /// <param name="hardTestReportId">硬度检测委托ID</param>
        public static void DeleteCH_HardTestReportByCH_HardTestReportID(string hardTestReportId)
        {
            Model.SGGLDB db = Funs.DB;
            // Only the header row is removed. Its items are not touched here and stay until
            // DeleteCH_HardTestReportItemByCH_HardTestReportID or DeleteCH_HardTestReportItem
            // removes them. An unknown id is a no-op.
            Model.HJGL_CH_HardTestReport cH_HardNessTrust = db.HJGL_CH_HardTestReport.FirstOrDefault(e => e.HardTestReportId == hardTestReportId);
            if (cH_HardNessTrust != null)
            {
                db.HJGL_CH_HardTestReport.DeleteOnSubmit(cH_HardNessTrust);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据CH硬度检测委托条目ID删除一条CH硬度检测委托条目
        /// </summary>
        /// <param name="hardTestReportItemId">硬度检测委托条目ID</param>
        public static void DeleteCH_HardTestReportItem(string hardTestReportItemId)
        {
            Model.SGGLDB db = Funs.DB;
            // Removes one item without calling WriteBackHardTrustDate, unlike the two bulk
            // deletions below; an unknown id is a no-op.
            Model.HJGL_CH_HardTestReportItem cH_HardNessTrustItem = db.HJGL_CH_HardTestReportItem.FirstOrDefault(e => e.HardTestReportItemId == hardTestReportItemId);
            if (cH_HardNessTrustItem != null)
            {
                db.HJGL_CH_HardTestReportItem.DeleteOnSubmit(cH_HardNessTrustItem);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据CH硬度检测委托ID删除CH硬度检测委托条目
        /// </summary>
        /// <param name="hotProessTrustId">硬度检测委托ID</param>
        public static void DeleteCH_HardTestReportItemByCH_HardTestReportID(string hotProessTrustId)
        {
            Model.SGGLDB db = Funs.DB;
            // The parameter is compared with HardTestReportId, so this removes every item of one
            // report. The deferred query runs once for the loop and again when DeleteAllOnSubmit
            // loads the rows it deletes.
            var cH_HardNessTrustItem = from x in db.HJGL_CH_HardTestReportItem where x.HardTestReportId == hotProessTrustId select x;
            if (cH_HardNessTrustItem != null)
            {
                foreach (var item in cH_HardNessTrustItem)
                {
                    // Each item's joint gets a null date before the rows are deleted, so a joint
                    // that appears in several items is written once per item.
                    BLL.HJGL_PW_JointInfoService.WriteBackHardTrustDate(item.JOT_ID, null);
                }
                db.HJGL_CH_HardTestReportItem.DeleteAllOnSubmit(cH_HardNessTrustItem);
                // All queued deletions are committed in one call; with no matching items the loop
                // does nothing and no row is removed.
                db.SubmitChanges();
            }

        }

        /// <summary>
        /// 根据热处理委托ID和焊口ID删除硬度检测委托条目
        /// </summary>
        /// <param name="hotProessTrustId"></param>
        /// <param name="jot_id"></param>
        public static void DeleteCH_HardTestReportItemByHotProessTrustId(string hotProessTrustId, string jot_id)
        {
            Model.SGGLDB db = Funs.DB;
            // Matches on both the hot-process trust id and the joint, so only that joint's items
            // under the trust are cleared and deleted, in the same write-back-then-delete order as
            // above.
            var cH_HardNessTrustItem = from x in db.HJGL_CH_HardTestReportItem where x.HotProessTrustId == hotProessTrustId && x.JOT_ID == jot_id select x;
            if (cH_HardNessTrustItem != null)
            {
                foreach (var item in cH_HardNessTrustItem)
                {
                    BLL.HJGL_PW_JointInfoService.WriteBackHardTrustDate(item.JOT_ID, null);
                }
                db.HJGL_CH_HardTestReportItem.DeleteAllOnSubmit(cH_HardNessTrustItem);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 增加硬度检测委托
        /// </summary>
        /// <param name="trustItem">硬度检测委托对象</param>
        public static void AddCH_HardTestReportItem(Model.HJGL_CH_HardTestReportItem trustItem)
        {
            Model.SGGLDB db = Funs.DB;
            // Builds a fresh item from the argument; NewFlag is not copied on insert and is set
            // only through UpdateCH_HardTestReportItem.
            Model.HJGL_CH_HardTestReportItem newTrustItem = new Model.HJGL_CH_HardTestReportItem();
            newTrustItem.HardTestReportItemId = trustItem.HardTestReportItemId;
            newTrustItem.HardTestReportId = trustItem.HardTestReportId;
            newTrustItem.JOT_ID = trustItem.JOT_ID;
            newTrustItem.TestPart = trustItem.TestPart;
            newTrustItem.HardNessValue = trustItem.HardNessValue;
            newTrustItem.Remark = trustItem.Remark;
            newTrustItem.SortIndex = trustItem.SortIndex;
            newTrustItem.HotProessTrustId = trustItem.HotProessTrustId;
            newTrustItem.Flag = trustItem.Flag;
            newTrustItem.IsShow = trustItem.IsShow;
            newTrustItem.CheckDate = trustItem.CheckDate;
            db.HJGL_CH_HardTestReportItem.InsertOnSubmit(newTrustItem);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改硬度检测委托
        /// </summary>
        /// <param name="trustItem">硬度检测委托对象</param>
        public static void UpdateCH_HardTestReportItem(Model.HJGL_CH_HardTestReportItem trustItem)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_CH_HardTestReportItem newTrustItem = db.HJGL_CH_HardTestReportItem.FirstOrDefault(e => e.HardTestReportItemId == trustItem.HardTestReportItemId);
            if (newTrustItem != null)
            {
                // Assigning HardTestReportId can move the item to another report. JOT_ID,
                // TestPart, SortIndex, HotProessTrustId and IsShow keep their inserted values, and
                // an unknown item id is a no-op.
                newTrustItem.HardTestReportId = trustItem.HardTestReportId;
                newTrustItem.HardNessValue = trustItem.HardNessValue;
                newTrustItem.Remark = trustItem.Remark;
                newTrustItem.Flag = trustItem.Flag;
                newTrustItem.NewFlag = trustItem.NewFlag;
                newTrustItem.CheckDate = trustItem.CheckDate;
                db.SubmitChanges();
            }
        }
    }
}
