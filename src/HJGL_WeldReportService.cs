/*
 * Turns welding daily reports into records and back again, and builds the rows for a report's
 * joint grid. The single-record methods read or write HJGL_BO_WeldReportMain rows through Funs.DB.
 * Add and update commit straight away with SubmitChanges. A joint belongs to a report when its
 * JOT_DailyReportNo-independent DReportID field holds the report's ID, so the grid builders read
 * HJGL_PW_JointInfo rather than the report row. GetWeldReportItem lists joints already on a
 * report, GetWeldReportAddItem builds rows for joints and welders picked in the form, and
 * GetWeldReportItemFind lists joints on one pipe line that may still be added. Each grid row is
 * filled by separate lookups for the line, welders, method and consumables, and a failed lookup
 * leaves those fields unset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data;
using System.Data.OleDb;
using Newtonsoft.Json.Linq;
using System.Web.UI.DataVisualization.Charting;

namespace BLL
{
    /// <summary>
    /// Stateless helper: every member is static, and all database work goes through the context
    /// returned by Funs.DB.
    /// </summary>
    public class HJGL_WeldReportService
    {
        /// <summary>
        /// 根据日报ID得到焊接日报信息
        /// </summary>
        /// <param name="dReportID">焊接日报ID</param>
        /// <returns>返回焊接日报信息</returns>
        public static Model.HJGL_BO_WeldReportMain GetWeldReportByDReportID(string dReportID)
        {
            // Returns null when no report has this ID.
            return Funs.DB.HJGL_BO_WeldReportMain.FirstOrDefault(x => x.DReportID == dReportID);
        }

        /// <summary>
        /// 判断DailyReportNO是否存在
        /// </summary>
        /// <param name="weldReportNo">DailyReportNO</param>
        /// <returns>false/true</returns>
        public static bool IsExistDailyReportNO(string weldReportNo, string dReportID, string projectId)
        {
            // Excluding the report's own ID lets an edit keep its number; for example, report A
            // saving number "001" is not flagged by itself, but another report B already holding
            // "001" in the same project makes this true.
            Model.HJGL_BO_WeldReportMain weldReport = Funs.DB.HJGL_BO_WeldReportMain.FirstOrDefault(x => x.JOT_DailyReportNo == weldReportNo && x.ProjectId == projectId && x.DReportID != dReportID);
            if (weldReport != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 根据焊工的施焊日期获取日报信息
        /// </summary>
        /// <param name="welder"></param>
        /// <param name="jot_WeldDate"></param>
        /// <returns></returns>
        public static string GetDailyReportByWelder(string welder, DateTime jot_WeldDate)
        {
            // Stays empty when the welder has no joint on a report dated jot_WeldDate, so callers
            // must test for string.Empty rather than null.
            string reportId = string.Empty;
            // A report matches when one of its joints has this cell welder and the report's weld
            // date equals jot_WeldDate exactly, so a time part on either side stops a match.
            var report = from x in Funs.DB.HJGL_PW_JointInfo
                         join y in Funs.DB.HJGL_BO_WeldReportMain
                         on x.DReportID equals y.DReportID
                         where x.DReportID != null && x.JOT_CellWelder == welder && y.JOT_WeldDate == jot_WeldDate
                         select x.DReportID;
            // Count() and First() each run the query; with no ordering, which report comes back
            // when several match is up to the database.
            if (report.Count() > 0)
            {
                reportId = report.First();
            }

            return reportId;
        }

        /// <summary>
        /// 添加焊接日报
        /// </summary>
        /// <param name="weldReport">焊接日报实体</param>
        public static void AddWeldReport(Model.HJGL_BO_WeldReportMain weldReport)
        {
            // The same context must do both the insert and the submit, so it is held in a local.
            Model.SGGLDB db = Funs.DB;
            // Only the nine fields copied below reach the database; any other property set on the
            // argument is dropped and the new row keeps that property's default.
            Model.HJGL_BO_WeldReportMain newWeldReport = new Model.HJGL_BO_WeldReportMain();
            newWeldReport.DReportID = weldReport.DReportID;
            newWeldReport.ProjectId = weldReport.ProjectId;
            newWeldReport.InstallationId = weldReport.InstallationId;
            newWeldReport.BSU_ID = weldReport.BSU_ID;
            newWeldReport.JOT_WeldDate = weldReport.JOT_WeldDate;
            newWeldReport.JOT_DailyReportNo = weldReport.JOT_DailyReportNo;
            newWeldReport.CHT_Tabler = weldReport.CHT_Tabler;
            newWeldReport.CHT_TableDate = weldReport.CHT_TableDate;
            newWeldReport.JOT_Remark = weldReport.JOT_Remark;


            // Inserting a duplicate DReportID fails at SubmitChanges, not here.
            db.HJGL_BO_WeldReportMain.InsertOnSubmit(newWeldReport);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改焊接日报
        /// </summary>
        /// <param name="weldReport">焊接日报实体</param>
        public static void UpdateWeldReport(Model.HJGL_BO_WeldReportMain weldReport)
        {
            Model.SGGLDB db = Funs.DB;
            // First throws InvalidOperationException when no report has this ID, unlike the delete
            // method, which does nothing in that case.
            Model.HJGL_BO_WeldReportMain newWeldReport = db.HJGL_BO_WeldReportMain.First(e => e.DReportID == weldReport.DReportID);
            // DReportID, ProjectId and InstallationId are not copied, so an update cannot move a
            // report to another project or unit.
            newWeldReport.BSU_ID = weldReport.BSU_ID;
            newWeldReport.JOT_WeldDate = weldReport.JOT_WeldDate;
            newWeldReport.JOT_DailyReportNo = weldReport.JOT_DailyReportNo;
            newWeldReport.CHT_Tabler = weldReport.CHT_Tabler;
            newWeldReport.CHT_TableDate = weldReport.CHT_TableDate;
            newWeldReport.JOT_Remark = weldReport.JOT_Remark;
            db.SubmitChanges();
        }

        /// <summary>
        /// 删除焊接日报
        /// </summary>
        /// <param name="dReportID"></param>
        public static void DeleteWeldReportByDReportID(string dReportID)
        {
            Model.SGGLDB db = Funs.DB;
            // A missing ID is allowed; nothing is deleted and no error is raised.
            Model.HJGL_BO_WeldReportMain weldReport = db.HJGL_BO_WeldReportMain.FirstOrDefault(e => e.DReportID == dReportID);
            if (weldReport != null)
            {
                db.HJGL_BO_WeldReportMain.DeleteOnSubmit(weldReport);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据施工队伍获取记录数
        /// </summary>
        /// <param name="unitId"></param>
        /// <returns></returns>
        public static Int32 GetWeldReportByUnitId(string unitId)
        {
            // Every matching row is loaded into memory before counting; the returned number is the
            // count of reports for the team.
            List<Model.HJGL_BO_WeldReportMain> weldReport = Funs.DB.HJGL_BO_WeldReportMain.Where(x => x.BSU_ID == unitId).ToList();

            return weldReport.Count();
        }

        /// <summary>
        /// 根据单位工程获取记录数
        /// </summary>
        /// <param name="installationId"></param>
        /// <returns></returns>
        public static Int32 GetWeldReportByInstallationId(string installationId)
        {
            // Same in-memory count as the team version, keyed on the unit-project ID instead.
            List<Model.HJGL_BO_WeldReportMain> weldReport = Funs.DB.HJGL_BO_WeldReportMain.Where(x => x.InstallationId == installationId).ToList();

            return weldReport.Count();
        }

        /// <summary>
        /// 获取已填报的焊口
        /// </summary>
        /// <param name="dreportID"></param>
        /// <returns></returns>
        public static List<Model.HJGL_SpRpWeldReportItem> GetWeldReportItem(string dreportID)
        {
            List<Model.HJGL_SpRpWeldReportItem> rptList = new List<Model.HJGL_SpRpWeldReportItem>();

            // A joint is on the report when its DReportID equals dreportID, so the rows follow the
            // joint table, not the report row.
            var q = Funs.DB.HJGL_PW_JointInfo.Where(x => x.DReportID == dreportID);
            // An empty report gives an empty list, never null.
            if (q.Count() > 0)
            {
                Model.HJGL_SpRpWeldReportItem newitem;
                foreach (var i in q)
                {
                    newitem = new Model.HJGL_SpRpWeldReportItem();
                    //ID
                    newitem.JOT_ID = i.JOT_ID;
                    //焊口号
                    newitem.JOT_JointNo = i.JOT_JointNo;
                    //单管号
                    Model.HJGL_PW_IsoInfo isoInfo = BLL.HJGL_PW_IsoInfoService.GetIsoInfoByIsoInfoId(i.ISO_ID);
                    // A missing pipe line leaves ISO_IsoNo and ISO_Id unset while the row is still
                    // added.
                    if (isoInfo != null)
                    {
                        newitem.ISO_IsoNo = isoInfo.ISO_IsoNo;
                        newitem.ISO_Id = isoInfo.ISO_ID;
                    }
                    //焊工Code
                    Model.HJGL_BS_Welder cellWelder = HJGL_PersonManageService.GetWelderByWenId(i.JOT_CellWelder);
                    // Welder IDs come from the joint's stored values, unlike GetWeldReportAddItem,
                    // which takes them from the form string.
                    if (cellWelder != null)
                    {
                        newitem.JOT_CellWelderCode = cellWelder.WED_Code;
                        newitem.JOT_CellWelderID = cellWelder.WED_ID;
                    }
                    //盖面焊工Code
                    Model.HJGL_BS_Welder floorWelder = HJGL_PersonManageService.GetWelderByWenId(i.JOT_FloorWelder);
                    if (floorWelder != null)
                    {
                        newitem.JOT_FloorWelderCode = floorWelder.WED_Code;
                        newitem.JOT_FloorWelderID = floorWelder.WED_ID;
                    }
                    //预制现场
                    if (i.WLO_Code == "F")
                    {
                        // Only "F" counts as field installation; any other code, null included, is
                        // shown as prefabrication with ID "S".
                        newitem.WLO_CodeName = "现场安装";
                        newitem.WLO_CodeID = "F";
                    }
                    else
                    {
                        newitem.WLO_CodeName = "预制";
                        newitem.WLO_CodeID = "S";
                    }
                    //接头属性
                    newitem.JOT_JointAttribute = i.JOT_JointAttribute;
                    //位置
                    if (i.JOT_JointAttribute == "固定")
                    {
                        newitem.JOT_Location = "5G";
                    }
                    else
                    {
                        newitem.JOT_Location = "1G";
                    }
                    newitem.JOT_Location = i.JOT_Location;
                    //规格
                    newitem.JOT_Size = i.JOT_Size;
                    //外径
                    newitem.JOT_DoneDin = i.JOT_DoneDin;
                    //壁厚
                    newitem.JOT_Dia = i.JOT_Dia;
                    // Outer diameter and wall thickness are copied as stored, with no lookup.
                    newitem.JOT_Sch = i.JOT_Sch;
                    //焊接方法
                    if (!string.IsNullOrEmpty(i.WME_ID))
                    {
                        // Both method ID and name come from the looked-up record, so an ID with no
                        // matching method leaves both blank.
                        Model.HJGL_BS_WeldMethod weldMethod = BLL.HJGL_WeldingMethodService.GetWeldMethodByWMEID(i.WME_ID);
                        if (weldMethod != null)
                        {
                            newitem.WME_ID = weldMethod.WME_ID;
                            newitem.WME_Name = weldMethod.WME_Name;
                        }
                    }
                    //焊材牌号
                    if (!string.IsNullOrEmpty(i.JOT_WeldMat))
                    {
                        // The row keeps the consumable's ID in JOT_WeldMat and its code in
                        // WeldMatCode, so the grid can show one and post back the other.
                        Model.HJGL_BS_WeldMaterial weldMat = BLL.HJGL_ConsumablesService.getConsumablesByConsumablesId(i.JOT_WeldMat);
                        if (weldMat != null)
                        {
                            newitem.JOT_WeldMat = weldMat.WMT_ID;
                            newitem.WeldMatCode = weldMat.WMT_MatCode;
                        }
                    }
                    //焊丝牌号
                    if (!string.IsNullOrEmpty(i.JOT_WeldSilk))
                    {
                        Model.HJGL_BS_WeldMaterial weldSilk = BLL.HJGL_ConsumablesService.getConsumablesByConsumablesId(i.JOT_WeldSilk);
                        if (weldSilk != null)
                        {
                            newitem.JOT_WeldSilk = weldSilk.WMT_ID;
                            newitem.WeldSilkCode = weldSilk.WMT_MatCode;
                        }
                    }

                    // One row is added per joint, even when every lookup above failed.
                    rptList.Add(newitem);
                }
            }

            return rptList;
        }

        /// <summary>
        ///  添加施焊日报时，获取选择焊工的相关焊口信息
        /// </summary>
        /// <param name="hdItemsString"></param>
        /// <returns></returns>
        public static List<Model.HJGL_SpRpWeldReportItem> GetWeldReportAddItem(string hdItemsString)
        {
            List<Model.HJGL_SpRpWeldReportItem> rptList = new List<Model.HJGL_SpRpWeldReportItem>();
            // A null or empty string returns an empty list.
            if (!string.IsNullOrEmpty(hdItemsString))
            {
                // '#' separates entries; each entry is then split on '|'.
                List<string> rptItemString = Funs.GetStrListByStr(hdItemsString, '#');
                if (rptItemString.Count() > 0)
                {
                    foreach (string s in rptItemString)
                    {
                        // Each entry is "jointId|cellWelderId|floorWelderId"; an entry with fewer
                        // than three parts throws IndexOutOfRangeException when parts[1] or
                        // parts[2] is read.
                        string[] parts = s.Split('|');
                        // An entry whose joint ID matches no joint is skipped without an error.
                        Model.HJGL_PW_JointInfo jointInfo = HJGL_PW_JointInfoService.GetJointInfoByJotID(parts[0]);
                        if (jointInfo != null)
                        {
                            Model.HJGL_SpRpWeldReportItem newitem = new Model.HJGL_SpRpWeldReportItem();
                            //ID
                            newitem.JOT_ID = jointInfo.JOT_ID;
                            //焊口号
                            newitem.JOT_JointNo = jointInfo.JOT_JointNo;
                            //单管号
                            Model.HJGL_PW_IsoInfo isoInfo = BLL.HJGL_PW_IsoInfoService.GetIsoInfoByIsoInfoId(jointInfo.ISO_ID);
                            if (isoInfo != null)
                            {
                                newitem.ISO_IsoNo = isoInfo.ISO_IsoNo;
                                newitem.ISO_Id = isoInfo.ISO_ID;
                            }
                            //现场焊工Code
                            Model.HJGL_BS_Welder cellWelder = HJGL_PersonManageService.GetWelderByWenId(parts[1]);
                            // The ID stored is the one from the form entry, and only when that
                            // welder exists; an unknown ID leaves both code and ID blank.
                            if (cellWelder != null)
                            {
                                newitem.JOT_CellWelderCode = cellWelder.WED_Code;
                                newitem.JOT_CellWelderID = parts[1];
                            }
                            //盖面焊工Code
                            Model.HJGL_BS_Welder floorWelder = HJGL_PersonManageService.GetWelderByWenId(parts[2]);
                            // Floor welder is the third '|' part and is looked up the same way as
                            // the cell welder.
                            if (floorWelder != null)
                            {
                                newitem.JOT_FloorWelderCode = floorWelder.WED_Code;
                                newitem.JOT_FloorWelderID = parts[2];
                            }
                            //预制现场
                            if (jointInfo.WLO_Code == "F")
                            {
                                // Same "F" versus "S" mapping as GetWeldReportItem.
                                newitem.WLO_CodeName = "现场安装";
                                newitem.WLO_CodeID = "F";
                            }
                            else
                            {
                                newitem.WLO_CodeName = "预制";
                                newitem.WLO_CodeID = "S";
                            }
                            //接头属性
                            newitem.JOT_JointAttribute = jointInfo.JOT_JointAttribute;
                            //焊口类型
                            Model.HJGL_BS_JointType jointType = BLL.HJGL_WeldService.GetJointTypeByID(jointInfo.JOTY_ID);
                            //位置
                            if (jointInfo.JOT_JointAttribute == "固定")
                            {
                                // The digit follows the joint attribute and the letter follows the
                                // joint type group. A 固定 joint in group "2" or "3" gets "5F", any
                                // other 固定 joint gets "5G", and every other attribute gives "1F"
                                // or "1G". A null joint type, such as one with an unknown JOTY_ID,
                                // always falls to the G form.
                                if (jointType != null && (jointType.JOTY_Group == "2" || jointType.JOTY_Group == "3"))
                                {
                                    newitem.JOT_Location = "5F";
                                }
                                else
                                {
                                    newitem.JOT_Location = "5G";
                                }
                            }
                            else  //转动
                            {
                                if (jointType != null && (jointType.JOTY_Group == "2" || jointType.JOTY_Group == "3"))
                                {
                                    newitem.JOT_Location = "1F";
                                }
                                else
                                {
                                    newitem.JOT_Location = "1G";
                                }
                            }
                            //规格
                            newitem.JOT_Size = jointInfo.JOT_Size;
                            //外径
                            newitem.JOT_DoneDin = jointInfo.JOT_Size;
                            //壁厚
                            newitem.JOT_Dia = jointInfo.JOT_Dia;
                            // Wall-thickness fields are copied unchanged from the joint.
                            newitem.JOT_Sch = jointInfo.JOT_Sch;
                            //焊接方法
                            if (!string.IsNullOrEmpty(jointInfo.WME_ID))
                            {
                                // Method, rod and wire lookups work as in GetWeldReportItem, so
                                // the ID and code pairs match between the two grids.
                                Model.HJGL_BS_WeldMethod weldMethod = BLL.HJGL_WeldingMethodService.GetWeldMethodByWMEID(jointInfo.WME_ID);
                                if (weldMethod != null)
                                {
                                    newitem.WME_ID = weldMethod.WME_ID;
                                    newitem.WME_Name = weldMethod.WME_Name;
                                }
                            }
                            //焊材牌号
                            if (!string.IsNullOrEmpty(jointInfo.JOT_WeldMat))
                            {
                                Model.HJGL_BS_WeldMaterial weldMat = BLL.HJGL_ConsumablesService.getConsumablesByConsumablesId(jointInfo.JOT_WeldMat);
                                if (weldMat != null)
                                {
                                    newitem.JOT_WeldMat = weldMat.WMT_ID;
                                    newitem.WeldMatCode = weldMat.WMT_MatCode;
                                }
                            }
                            //焊丝牌号
                            if (!string.IsNullOrEmpty(jointInfo.JOT_WeldSilk))
                            {
                                Model.HJGL_BS_WeldMaterial weldSilk = BLL.HJGL_ConsumablesService.getConsumablesByConsumablesId(jointInfo.JOT_WeldSilk);
                                if (weldSilk != null)
                                {
                                    newitem.JOT_WeldSilk = weldSilk.WMT_ID;
                                    newitem.WeldSilkCode = weldSilk.WMT_MatCode;
                                }
                            }

                            // Entries whose joint was not found add nothing, so the list can be
                            // shorter than the number of '#' entries.
                            rptList.Add(newitem);
                        }
                    }

                }
            }

            return rptList;
        }

        /// <summary>
        /// 获取未填报的焊口
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="DReportID"></param>
        /// <param name="iso_id"></param>
        /// <returns></returns>
        public static List<Model.HJGL_SpRpWeldReportItem> GetWeldReportItemFind(string projectId, string DReportID, string iso_id)
        {
            // A joint is offered only when it is fully set up (unit, joint type, NDT rate, special
            // flag, and the line's class, service, steel and execution fields all filled). It must
            // also belong to this project and line, and be either unreported or already on
            // DReportID, so editing a report still shows its own joints.
            List<Model.HJGL_SpRpWeldReportItem> rptList = new List<Model.HJGL_SpRpWeldReportItem>();
            //查询正式焊口信息表
            var q = from x in Funs.DB.HJGL_PW_JointInfo
                    join y in Funs.DB.HJGL_PW_IsoInfo //管线信息
                        on x.ISO_ID equals y.ISO_ID
                    where x.InstallationId != null
                          && x.JOTY_ID != null
                          && x.NDTR_ID != null
                          && x.IsSpecial != null
                          && y.ISC_ID != null
                          && y.SER_ID != null
                          && y.STE_ID != null
                          && y.ISO_Executive != null
                          && x.ProjectId == projectId
                          && x.ISO_ID == iso_id
                          && (x.DReportID == null || x.DReportID == DReportID)
                    select x;
            // IDs of this project's joints on the same line that appear on a pre-weld report;
            // these joints are left out of the result.
            var pq = from x in Funs.DB.HJGL_BO_PreWeldReportMain
                     join y in Funs.DB.HJGL_PW_JointInfo
                         on x.JOT_ID equals y.JOT_ID
                     where x.ProjectId == projectId && y.ISO_ID == iso_id
                     select x.JOT_ID;
            // With no candidate joints the method returns an empty list.
            if (q.Count() > 0)
            {
                Model.HJGL_SpRpWeldReportItem newitem;
                foreach (var i in q)
                {
                    // pq is a query, not a list, so each Contains call asks the database again for
                    // every candidate joint.
                    if (!pq.Contains(i.JOT_ID))
                    {
                        newitem = new Model.HJGL_SpRpWeldReportItem();

                        //ID
                        newitem.JOT_ID = i.JOT_ID;
                        //焊口号
                        newitem.JOT_JointNo = i.JOT_JointNo;
                        //接头属性
                        newitem.JOT_JointAttribute = i.JOT_JointAttribute;
                        //安装单位
                        Model.Project_Installation install = Project_InstallationService.GetInstallationByInstallationId(i.InstallationId);
                        // A missing installation leaves both installation fields blank.
                        if (install != null)
                        {
                            newitem.InstallationName = install.InstallationName;
                            newitem.InstallationId = install.InstallationId;
                        }
                        //材质
                        if (!string.IsNullOrEmpty(i.STE_ID))
                        {
                            // The steel ID is read from the joint record, although the query above
                            // requires it on the pipe line.
                            Model.HJGL_BS_Steel steel = BLL.HJGL_MaterialService.GetSteelBySteID(i.STE_ID);
                            if (steel != null)
                            {
                                newitem.STE_Code = steel.STE_Code;
                                newitem.STE_ID = steel.STE_ID;
                            }
                        }
                        //壁厚1
                        newitem.JOT_Dia = i.JOT_Dia;
                        //壁厚2
                        newitem.JOT_Sch = i.JOT_Sch;
                        //焊材牌号
                        if (!string.IsNullOrEmpty(i.JOT_WeldMat))
                        {
                            Model.HJGL_BS_WeldMaterial weldMat = BLL.HJGL_ConsumablesService.getConsumablesByConsumablesId(i.JOT_WeldMat);
                            if (weldMat != null)
                            {
                                // Unlike the other two builders, JOT_WeldMat and JOT_WeldSilk here
                                // hold the consumable's code, not its ID, and no separate code
                                // field is set.
                                newitem.JOT_WeldMat = weldMat.WMT_MatCode;
                            }
                        }
                        //焊丝牌号
                        if (!string.IsNullOrEmpty(i.JOT_WeldSilk))
                        {
                            Model.HJGL_BS_WeldMaterial weldSilk = BLL.HJGL_ConsumablesService.getConsumablesByConsumablesId(i.JOT_WeldSilk);
                            if (weldSilk != null)
                            {
                                newitem.JOT_WeldSilk = weldSilk.WMT_MatCode;
                            }
                        }
                        //焊接方法
                        if (!string.IsNullOrEmpty(i.WME_ID))
                        {
                            Model.HJGL_BS_WeldMethod weldMethod = BLL.HJGL_WeldingMethodService.GetWeldMethodByWMEID(i.WME_ID);
                            if (weldMethod != null)
                            {
                                newitem.WME_Name = weldMethod.WME_Name;
                            }
                        }
                        // Process flag and process types are copied as stored for the grid to
                        // show.
                        newitem.IS_Proess = i.IS_Proess;
                        newitem.ProessTypes = i.ProessTypes;

                        rptList.Add(newitem);
                    }
                }
            }

            return rptList;
        }

    }
}
