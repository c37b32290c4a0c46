/*
 * Read-only lookups for an API: each method opens its own database context, loads rows from one
 * table, view or join, copies their fields into flat item objects and returns them as the data of
 * a new ResponeData. The methods share no state and need no call order. Each context is disposed
 * when its using block ends, so every query is materialized with ToList inside that block. The
 * project list also flags projects that still hold unprinted records of a kind the caller picks
 * with trustType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Web;

namespace BLL.API
{
    /// <summary>
    /// Holds only static methods and no fields, so calls are independent and each one works from a
    /// fresh context.
    /// </summary>
    public class APIBaseServices
    {
        #region 获取项目列表
        /// <summary>
        /// 获取项目列表
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public static Model.ResponeData baseProjectList(string userId, string trustType)
        {
            Model.ResponeData responeData = new Model.ResponeData();
            // The context lives only for this call, so all lazy queries, including the per-project
            // counts below, must run before the block closes.
            using (Model.SGGLDB db = new Model.SGGLDB(Funs.ConnString))
            {
                //获取项目列表（当前人员或焊工所在的项目）
                List<string> projectids = new List<string>();

                // The userId may be a system user's id or a welder's WED_ID, since login returns
                // either one as ID. Both membership tables are therefore searched with the same
                // value.
                List<string> idsPro=db.Project_User.Where(x => x.UserId == userId).Select(x => x.ProjectId).ToList();
                projectids.AddRange(idsPro);

                List<string> idsWed = db.Project_Welder.Where(x => x.WED_ID == userId).Select(x => x.ProjectId).ToList();
                // A project found through both tables appears twice in projectids. The Contains
                // filter below still matches each Base_Project row at most once, so no project is
                // returned twice. If projectids is empty, data ends up as an empty list.
                projectids.AddRange(idsWed);
                ///获取项目信息
                List<Model.Base_Project> projects = db.Base_Project.Where(x => projectids.Contains(x.ProjectId)).ToList();

                List<Model.APIItem.BaseProjectItem> data = new List<Model.APIItem.BaseProjectItem>();
                // Each project is copied field by field. IsRed is set only when the
                // unprinted-record check below finds something.
                foreach (Model.Base_Project p in projects)
                {
                    Model.APIItem.BaseProjectItem item = new Model.APIItem.BaseProjectItem();
                    item.ProjectId = p.ProjectId;
                    item.ProjectCode = p.ProjectCode;
                    item.ProjectName = p.ProjectName;
                    item.ShortName = p.ShortName;
                    item.StartDate = p.StartDate;
                    item.EndDate = p.EndDate;
                    item.ProjectPrincipal = p.ProjectPrincipal;
                    item.ProjectManager = p.ProjectManager;
                    item.TechnicalPrincipal = p.TechnicalPrincipal;
                    item.SecurePrincipal = p.SecurePrincipal;
                    item.Remark = p.Remark;
                    item.WatchUnit = p.WatchUnit;
                    item.SubUnit = p.SubUnit;
                    item.IsClosed = p.IsClosed;
                    item.TestEngineeringCode = p.TestEngineeringCode;
                    item.ProjectSoft = p.ProjectSoft;
                    item.CheckUnitId = p.CheckUnitId;
                    item.TestStandardId = p.TestStandardId;
                    item.CreateManId = p.CreateManId;
                    item.PowerIsExtracted = p.PowerIsExtracted;  
                    item.TestEngineeringCode = p.TestEngineeringCode;                    
                    // With a null or empty trustType no check runs and IsRed keeps whatever value
                    // a new BaseProjectItem holds.
                    if (!string.IsNullOrEmpty(trustType))
                    {
                        // Only "1", "2" and "3" are handled. Any other value skips all checks,
                        // just as an empty trustType does.
                        switch (trustType)
                        {
                            case "1":
                                // Hot-process trusts count as unprinted when IsPrint is null or
                                // false. The query is deferred, and Count then runs one extra
                                // database query for each project in the list.
                                var hotTrustIds = (from x in db.HJGL_CH_HotProessTrust where x.ProjectId == p.ProjectId && (!x.IsPrint.HasValue || x.IsPrint.Value == false) select x.HotProessTrustId);
                                if (hotTrustIds.Count() > 0) {
                                    item.IsRed = true;
                                }
                                break;
                            case "2":
                                // Hardness test reports count as unprinted while PrintReportDate
                                // has no value.
                                var hardTestReportIds = (from x in db.HJGL_CH_HardTestReport where x.ProjectId == p.ProjectId && !x.PrintReportDate.HasValue select x.HardTestReportId);
                                if (hardTestReportIds.Count() > 0)
                                {
                                    item.IsRed = true;
                                }
                                break;
                            case "3":
                                // Trusts count as unprinted while CH_PrintDate has no value. For
                                // example, a project with two such trusts and one printed trust
                                // gets IsRed true.
                                var trustIds = (from x in db.HJGL_CH_Trust where x.ProjectId == p.ProjectId && !x.CH_PrintDate.HasValue select x.CH_TrustID);
                                if (trustIds.Count() > 0)
                                {
                                    item.IsRed = true;
                                }
                                break;
                        }
                    }
                    data.Add(item);
                }
                responeData.data = data;
            }
            return responeData;
        }
        #endregion


        #region 获取焊口列表
        /// <summary>
        /// 获取焊口列表
        /// </summary>
        /// <returns></returns>
        public static Model.ResponeData weldInfoList()
        {
            // Returns every welding material row across all projects, sorted by WeldCode, since no
            // filter is applied.
            Model.ResponeData responeData = new Model.ResponeData();
            using (Model.SGGLDB db = new Model.SGGLDB(Funs.ConnString))
            {
                List<Model.Weld_WeldInfo> list = db.Weld_WeldInfo.OrderBy(x=>x.WeldCode).ToList();
                List<Model.APIItem.WeldInfoItem> data = new List<Model.APIItem.WeldInfoItem>();
                foreach (Model.Weld_WeldInfo item in list)
                {
                    Model.APIItem.WeldInfoItem newItem = new Model.APIItem.WeldInfoItem();
                    newItem.WeldId = item.WeldId;
                    newItem.WeldCode = item.WeldCode;
                    newItem.WeldName = item.WeldName;
                    newItem.WeldSpec = item.WeldSpec;
                    newItem.WeldTypeId = item.WeldTypeId;
                    newItem.ConvertValue = item.ConvertValue;
                    newItem.WarnAmount = item.WarnAmount;
                    newItem.SteelType = item.SteelType;
                    newItem.ModifyMan = item.ModifyMan;
                    newItem.CreateMan = item.CreateMan;
                    // The unit comes from the weld type. It stays unset when WeldTypeId is empty,
                    // and it is null when no Weld_WeldType row matches.
                    if (!string.IsNullOrEmpty(item.WeldTypeId))
                    {
                        // This lookup runs as a separate query for each material row that has a
                        // weld type.
                        newItem.WeldUnit = db.Weld_WeldType.Where(x => x.WeldTypeId == item.WeldTypeId).Select(x => x.WeldUnit).FirstOrDefault();
                    }
                    data.Add(newItem);
                }
                responeData.data = data;
            }
            return responeData;
        }
        #endregion

        #region 查询参建单位列表
        /// <summary>
        /// 查询参建单位列表
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public static Model.ResponeData baseUnitList(string projectId)
        {
            Model.ResponeData responeData = new Model.ResponeData();
            using (Model.SGGLDB db = new Model.SGGLDB(Funs.ConnString))
            {
                // Units are reached through Project_Unit, so a unit linked to the project by two
                // Project_Unit rows would appear twice.
                List<Model.Base_Unit> list = (from x in db.Base_Unit
                                              join y in db.Project_Unit on x.UnitId equals y.UnitId
                                              where y.ProjectId == projectId
                                              orderby x.UnitCode
                                              select x).ToList();
                List<Model.APIItem.BaseUnitItem> data = new List<Model.APIItem.BaseUnitItem>();
                foreach (var item in list)
                {
                    Model.APIItem.BaseUnitItem newItem = new Model.APIItem.BaseUnitItem();
                    newItem.UnitId = item.UnitId;
                    newItem.UnitCode = item.UnitCode;
                    newItem.UnitName = item.UnitName;
                    newItem.ProjectRange = item.ProjectRange;
                    newItem.Corporate = item.Corporate;
                    newItem.Address = item.Address;
                    newItem.Telephone = item.Telephone;
                    newItem.Fax = item.Fax;
                    newItem.IsSubUnit = item.IsSubUnit;
                    newItem.IsMain = item.IsMain;
                    data.Add(newItem);
                }
                responeData.data = data;
            }
            return responeData;
        }
        #endregion

        #region 检测项目列表
        /// <summary>
        /// 检测项目列表
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public static Model.ResponeData usePositionList(string projectId)
        {
            Model.ResponeData responeData = new Model.ResponeData();
            using (Model.SGGLDB db = new Model.SGGLDB(Funs.ConnString))
            {
                // Only the position text and project id are copied, sorted by UsePosition.
                List<Model.View_UsePosition> list = db.View_UsePosition.Where(x => x.ProjectId == projectId).OrderBy(x => x.UsePosition).ToList();
                List<Model.APIItem.UsepositionItem> data = new List<Model.APIItem.UsepositionItem>();
                foreach (Model.View_UsePosition item in list)
                {
                    Model.APIItem.UsepositionItem newItem = new Model.APIItem.UsepositionItem();
                    newItem.UsePosition = item.UsePosition;
                    newItem.ProjectId = item.ProjectId;
                    data.Add(newItem);
                }
                responeData.data = data;
            }
            return responeData;
        }
        #endregion

        #region 查询施工队伍列表
        /// <summary>
        /// 查询施工队伍列表
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public static Model.ResponeData baseTeamGroupList(string projectId,string unitId)
        {
            Model.ResponeData responeData = new Model.ResponeData();
            using (Model.SGGLDB db = new Model.SGGLDB(Funs.ConnString))
            {
                // A team group is returned only when both its project and its unit match the
                // arguments.
                List<Model.Base_TeamGroup> list = db.Base_TeamGroup.Where(x => x.ProjectId == projectId && x.UnitId == unitId).OrderBy(x => x.TeamGroupCode).ToList();
                List<Model.APIItem.BaseTeamgroupItem> data = new List<Model.APIItem.BaseTeamgroupItem>();
                foreach (Model.Base_TeamGroup item in list)
                {
                    Model.APIItem.BaseTeamgroupItem newItem = new Model.APIItem.BaseTeamgroupItem();
                    newItem.TeamGroupId = item.TeamGroupId;
                    newItem.TeamGroupCode = item.TeamGroupCode;
                    newItem.TeamGroupName = item.TeamGroupName;
                    newItem.UnitId = item.UnitId;
                    newItem.Remark = item.Remark;
                    newItem.Area = item.Area;
                    newItem.ProjectId = item.ProjectId;
                    data.Add(newItem);
                }
                responeData.data = data;
            }
            return responeData;
        }
        #endregion

        #region 获取焊工列表
        /// <summary>
        /// 获取焊工列表
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public static Model.ResponeData bsWelderList(string projectId)
        {
            Model.ResponeData responeData = new Model.ResponeData();
            using (Model.SGGLDB db = new Model.SGGLDB(Funs.ConnString))
            {
                // Welders are found through Project_Welder for the project. Note that the
                // ProjectId copied below comes from the welder row itself, not from the join row,
                // so it can differ from the projectId argument.
                List<Model.HJGL_BS_Welder> list = (from x in db.HJGL_BS_Welder
                                                   join y in db.Project_Welder on x.WED_ID equals y.WED_ID
                                                   where y.ProjectId == projectId
                                                   orderby x.WED_Code
                                                   select x).ToList();
                List<Model.APIItem.WelderItem> data = new List<Model.APIItem.WelderItem>();
                foreach (Model.HJGL_BS_Welder item in list)
                {
                    Model.APIItem.WelderItem newItem = new Model.APIItem.WelderItem();
                    newItem.WED_ID = item.WED_ID;
                    newItem.WED_Unit = item.WED_Unit;
                    newItem.EDU_ID = item.EDU_ID;
                    newItem.SE_EquipmentID = item.SE_EquipmentID;
                    newItem.NP_NondestructivePersonID = item.NP_NondestructivePersonID;
                    newItem.WED_Code = item.WED_Code;
                    newItem.WED_Name = item.WED_Name;
                    newItem.WED_UserType = item.WED_UserType;
                    newItem.WED_Sex = item.WED_Sex;
                    newItem.WED_Birthday = item.WED_Birthday;
                    newItem.WED_WorkCode= item.WED_WorkCode;
                    newItem.WED_Class = item.WED_Class;
                    newItem.WED_TotalDin = item.WED_TotalDin;
                    newItem.WED_TotalJoint = item.WED_TotalJoint;
                    newItem.WED_ExtendDin = item.WED_ExtendDin;
                    newItem.WED_ExtendJoint = item.WED_ExtendJoint;
                    newItem.WED_RepairJoint = item.WED_RepairJoint;
                    newItem.WED_IfOnGuard = item.WED_IfOnGuard;
                    newItem.WED_Remark = item.WED_Remark;
                    newItem.WED_TotalFilm = item.WED_TotalFilm;
                    newItem.WED_PassFilm = item.WED_PassFilm;
                    newItem.WED_ExtendTotalFilm = item.WED_ExtendTotalFilm;
                    newItem.WED_ExtendPassFilm = item.WED_ExtendPassFilm;
                    newItem.ProjectId = item.ProjectId;
                    newItem.ThicknessMax = item.ThicknessMax;
                    newItem.ThicknessMin = item.ThicknessMin;
                    newItem.SizesMax = item.SizesMax;
                    newItem.SizesMin = item.SizesMin;
                    newItem.RecordDate = item.RecordDate;
                    newItem.MyFinger= item.MyFinger;
                    newItem.SignatureUrl = item.SignatureUrl;
                    newItem.Education = item.Education;
                    newItem.WED_States = item.WED_States;
                    newItem.IsOAM = item.IsOAM;
                    newItem.LimitDate = item.LimitDate;
                    // IdentityCard is returned as stored. Its last six characters are also what
                    // login accepts as a welder's password.
                    newItem.IdentityCard = item.IdentityCard;
                    newItem.AttachUrl = item.AttachUrl;
                    newItem.IsFaceTrain = item.IsFaceTrain;
                    data.Add(newItem);
                }
                responeData.data = data;
            }
            return responeData;
        }
        #endregion

        #region 获取钢材材料列表 
        /// <summary>
        /// 获取钢材材料列表
        /// </summary>
        /// <returns></returns>
        public static Model.ResponeData bsSteelList()
        {
            Model.ResponeData responeData = new Model.ResponeData();
            using (Model.SGGLDB db = new Model.SGGLDB(Funs.ConnString))
            {
                // Returns the whole steel catalogue, with no project filter, sorted by STE_Code.
                List<Model.HJGL_BS_Steel> list = db.HJGL_BS_Steel.OrderBy(x=>x.STE_Code).ToList();
                List<Model.APIItem.BSteelItem> data = new List<Model.APIItem.BSteelItem>();
                foreach (Model.HJGL_BS_Steel steel in list)
                {
                    Model.APIItem.BSteelItem newItem = new Model.APIItem.BSteelItem();
                    newItem.HardQuaStandard = steel.HardQuaStandard;
                    newItem.STE_Remark = steel.STE_Remark;
                    newItem.STE_Code = steel.STE_Code;
                    newItem.STE_ID = steel.STE_ID;
                    newItem.MaterialGroup = steel.MaterialGroup;
                    newItem.STE_SteelType = steel.STE_SteelType;
                    newItem.MaterialType = steel.MaterialType;
                    newItem.STE_Name = steel.STE_Name;
                    data.Add(newItem);
                }
                responeData.data = data;
            }
            return responeData;
        }
        #endregion
    }
}
