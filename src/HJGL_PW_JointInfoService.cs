/*
 * Stores and maintains welded-joint rows of HJGL_PW_JointInfo through the LINQ to SQL context that
 * Funs.DB returns. Writers follow one pattern: take the context once into db, load the row by
 * JOT_ID with FirstOrDefault, assign fields, then call SubmitChanges on that same db, so the
 * context that loaded the row is the one that sees the edits. Testing write-backs first resolve
 * the testing type with HJGL_TestingService.GetTestingByTestingId and use its SysType to route
 * values to the RT, PT, MT, UT or PAUT column group. Readers filter by pipeline, daily report,
 * welder, material or type and return rows, first values, counts or a summed diameter.
 */
namespace BLL
{
    using Model;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Most write-back methods leave the database untouched when no row has the given JOT_ID,
    /// because their assignments and SubmitChanges sit inside the null check.
    /// </summary>
    public static class HJGL_PW_JointInfoService
    {
        /// <summary>
        /// 根据编号获取单条焊口记录
        /// </summary>
        public static Model.HJGL_PW_JointInfo GetJointInfoByJotID(string jot_id)
        {
            // Returns null when no joint has this ID; the ID is matched exactly.
            return Funs.DB.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_id);
        }

        /// <summary>
        /// 添加焊口信息
        /// </summary>
        /// <param name="jointInfo"></param>
        public static void AddJointInfo(Model.HJGL_PW_JointInfo jointInfo)
        {
            // The new row is registered on db with InsertOnSubmit and written by the SubmitChanges
            // on the same db at the end.
            Model.SGGLDB db = Funs.DB;

            // A fresh entity is filled field by field, so only the copied values, not the passed
            // object itself, go to InsertOnSubmit.
            Model.HJGL_PW_JointInfo newJointInfo = new Model.HJGL_PW_JointInfo();
            // The key comes from the caller, who must supply a unique JOT_ID; AddJointInfoFatch
            // generates its own key instead.
            newJointInfo.JOT_ID = jointInfo.JOT_ID;
            newJointInfo.ProjectId = jointInfo.ProjectId;
            newJointInfo.JOT_JointNo = jointInfo.JOT_JointNo;
            newJointInfo.DReportID = jointInfo.DReportID;
            newJointInfo.ISO_ID = jointInfo.ISO_ID;
            newJointInfo.STE_ID = jointInfo.STE_ID;
            newJointInfo.STE_ID2 = jointInfo.STE_ID2;
            newJointInfo.JOT_CellWelder = jointInfo.JOT_CellWelder;
            newJointInfo.JOT_FloorWelder = jointInfo.JOT_FloorWelder;
            newJointInfo.WLO_Code = jointInfo.WLO_Code;
            newJointInfo.JOT_DoneDin = jointInfo.JOT_DoneDin;
            newJointInfo.IS_Compute = jointInfo.IS_Compute;
            newJointInfo.JOT_Component1 = jointInfo.JOT_Component1;
            newJointInfo.JOT_Component2 = jointInfo.JOT_Component2;
            newJointInfo.JOT_WeldMat = jointInfo.JOT_WeldMat;
            // Every joint inserted here starts with status "100", whatever the caller set;
            // AddJointInfoFatch and UpdateJointInfoByDReport take the status from the passed
            // object instead.
            newJointInfo.JOT_JointStatus = "100";
            newJointInfo.JOT_Dia = jointInfo.JOT_Dia;
            newJointInfo.JOT_Size = jointInfo.JOT_Size;
            newJointInfo.JOT_Sch = jointInfo.JOT_Sch;
            newJointInfo.JOT_FactSch = jointInfo.JOT_FactSch;
            newJointInfo.JOT_JointFlag = jointInfo.JOT_JointFlag;
            newJointInfo.JOT_TrustFlag = jointInfo.JOT_TrustFlag;
            newJointInfo.JOT_JointDesc = jointInfo.JOT_JointDesc;
            newJointInfo.JOT_WeldSilk = jointInfo.JOT_WeldSilk;
            newJointInfo.JOTY_ID = jointInfo.JOTY_ID;
            newJointInfo.JOT_CheckFlag = jointInfo.JOT_CheckFlag;
            newJointInfo.JOT_RepairFlag = jointInfo.JOT_RepairFlag;
            newJointInfo.WME_ID = jointInfo.WME_ID;
            newJointInfo.JST_ID = jointInfo.JST_ID;
            newJointInfo.IS_Proess = jointInfo.IS_Proess;
            newJointInfo.ProessTypes = jointInfo.ProessTypes;
            newJointInfo.JOT_PrepareTemp = jointInfo.JOT_PrepareTemp;
            newJointInfo.JOT_CellTemp = jointInfo.JOT_CellTemp;
            newJointInfo.JOT_LastTemp = jointInfo.JOT_LastTemp;
            newJointInfo.JOT_JointAttribute = jointInfo.JOT_JointAttribute;
            newJointInfo.JOT_Remark = jointInfo.JOT_Remark;
            newJointInfo.JOT_Location = jointInfo.JOT_Location;

            newJointInfo.InstallationId = jointInfo.InstallationId;
            newJointInfo.NDTR_ID = jointInfo.NDTR_ID;
            newJointInfo.IsSpecial = jointInfo.IsSpecial;
            newJointInfo.JOT_QualifiedLevel = jointInfo.JOT_QualifiedLevel;
            newJointInfo.WeldL = jointInfo.WeldL;
            // Welding current and voltage are copied on insert only; UpdateJointInfo does not
            // assign them, so edits through that method keep the values stored here.
            newJointInfo.JOT_Electricity = jointInfo.JOT_Electricity;
            newJointInfo.JOT_Voltage = jointInfo.JOT_Voltage;
            newJointInfo.PressureTestPackageNo = jointInfo.PressureTestPackageNo;

            db.HJGL_PW_JointInfo.InsertOnSubmit(newJointInfo);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改焊口信息
        /// </summary>
        /// <param name="jointInfo"></param>
        public static void UpdateJointInfo(Model.HJGL_PW_JointInfo jointInfo)
        {
            Model.SGGLDB db = Funs.DB;
            // Lookup by key; when no row matches, the method returns without writing anything.
            Model.HJGL_PW_JointInfo newJointInfo = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jointInfo.JOT_ID);
            if (newJointInfo != null)
            {
                // ProjectId, JOT_JointStatus, JOT_Electricity and JOT_Voltage are not assigned
                // here, so their stored values survive; every other listed field is overwritten,
                // with null too if the passed object holds null.
                newJointInfo.JOT_JointNo = jointInfo.JOT_JointNo;
                newJointInfo.DReportID = jointInfo.DReportID;
                newJointInfo.ISO_ID = jointInfo.ISO_ID;
                newJointInfo.STE_ID = jointInfo.STE_ID;
                newJointInfo.STE_ID2 = jointInfo.STE_ID2;
                newJointInfo.JOT_CellWelder = jointInfo.JOT_CellWelder;
                newJointInfo.JOT_FloorWelder = jointInfo.JOT_FloorWelder;
                newJointInfo.WLO_Code = jointInfo.WLO_Code;
                newJointInfo.JOT_DoneDin = jointInfo.JOT_DoneDin;
                newJointInfo.IS_Compute = jointInfo.IS_Compute;
                newJointInfo.JOT_Component1 = jointInfo.JOT_Component1;
                newJointInfo.JOT_Component2 = jointInfo.JOT_Component2;
                newJointInfo.JOT_WeldMat = jointInfo.JOT_WeldMat;
                newJointInfo.JOT_Dia = jointInfo.JOT_Dia;
                newJointInfo.JOT_Size = jointInfo.JOT_Size;
                newJointInfo.JOT_Sch = jointInfo.JOT_Sch;
                newJointInfo.JOT_FactSch = jointInfo.JOT_FactSch;
                newJointInfo.JOT_JointFlag = jointInfo.JOT_JointFlag;
                newJointInfo.JOT_TrustFlag = jointInfo.JOT_TrustFlag;
                newJointInfo.JOT_JointDesc = jointInfo.JOT_JointDesc;
                newJointInfo.JOT_WeldSilk = jointInfo.JOT_WeldSilk;
                newJointInfo.JOTY_ID = jointInfo.JOTY_ID;
                newJointInfo.JOT_CheckFlag = jointInfo.JOT_CheckFlag;
                newJointInfo.JOT_RepairFlag = jointInfo.JOT_RepairFlag;
                newJointInfo.WME_ID = jointInfo.WME_ID;
                newJointInfo.JST_ID = jointInfo.JST_ID;
                newJointInfo.IS_Proess = jointInfo.IS_Proess;
                newJointInfo.ProessTypes = jointInfo.ProessTypes;
                newJointInfo.JOT_PrepareTemp = jointInfo.JOT_PrepareTemp;
                newJointInfo.JOT_CellTemp = jointInfo.JOT_CellTemp;
                newJointInfo.JOT_LastTemp = jointInfo.JOT_LastTemp;
                newJointInfo.JOT_JointAttribute = jointInfo.JOT_JointAttribute;
                newJointInfo.JOT_Remark = jointInfo.JOT_Remark;
                newJointInfo.JOT_Location = jointInfo.JOT_Location;

                newJointInfo.InstallationId = jointInfo.InstallationId;
                newJointInfo.NDTR_ID = jointInfo.NDTR_ID;
                newJointInfo.IsSpecial = jointInfo.IsSpecial;
                newJointInfo.JOT_QualifiedLevel = jointInfo.JOT_QualifiedLevel;
                newJointInfo.WeldL = jointInfo.WeldL;
                newJointInfo.PressureTestPackageNo = jointInfo.PressureTestPackageNo;

                // One SubmitChanges writes all the assignments above as a single update of the
                // row.
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 批量根据焊口编号更新导入信息
        /// </summary>
        /// <param name="jointInfo"></param>
        public static void UpdateExportJoint(Model.HJGL_PW_JointInfo jointInfo)
        {
            Model.SGGLDB db = Funs.DB;
            // Partial refresh by JOT_ID for imported data: only the fields below are overwritten,
            // while welders, daily report, status, the trust, check and repair flags and every
            // temperature except preheat stay as stored. Nothing happens when the ID is unknown.
            Model.HJGL_PW_JointInfo newJointInfo = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jointInfo.JOT_ID);
            if (newJointInfo != null)
            {
                newJointInfo.STE_ID = jointInfo.STE_ID;
                newJointInfo.STE_ID2 = jointInfo.STE_ID2;
                newJointInfo.JOTY_ID = jointInfo.JOTY_ID;
                newJointInfo.WLO_Code = jointInfo.WLO_Code;
                newJointInfo.JOT_JointAttribute = jointInfo.JOT_JointAttribute;
                newJointInfo.JOT_Size = jointInfo.JOT_Size;
                newJointInfo.JOT_JointDesc = jointInfo.JOT_JointDesc;
                newJointInfo.JOT_Sch = jointInfo.JOT_Sch;
                newJointInfo.WME_ID = jointInfo.WME_ID;
                newJointInfo.JOT_WeldMat = jointInfo.JOT_WeldMat;
                newJointInfo.JOT_WeldSilk = jointInfo.JOT_WeldSilk;
                newJointInfo.JST_ID = jointInfo.JST_ID;
                newJointInfo.JOT_Component1 = jointInfo.JOT_Component1;
                newJointInfo.JOT_Component2 = jointInfo.JOT_Component2;
                newJointInfo.JOT_PrepareTemp = jointInfo.JOT_PrepareTemp;
                newJointInfo.IS_Proess = jointInfo.IS_Proess;
                newJointInfo.JOT_Location = jointInfo.JOT_Location;
                newJointInfo.JOT_Dia = jointInfo.JOT_Dia;

                newJointInfo.InstallationId = jointInfo.InstallationId;
                newJointInfo.NDTR_ID = jointInfo.NDTR_ID;
                newJointInfo.IsSpecial = jointInfo.IsSpecial;

                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 添加焊口信息
        /// </summary>
        /// <param name="jointInfo"></param>
        public static void AddJointInfoFatch(Model.HJGL_PW_JointInfo jointInfo)
        {
            Model.SGGLDB db = Funs.DB;

            Model.HJGL_PW_JointInfo newJointInfo = new Model.HJGL_PW_JointInfo();
            // A new key comes from SQLHelper.GetNewID for the entity type; the generated ID is
            // stored only on the new entity, and the passed object keeps its own JOT_ID.
            string JOT_ID = SQLHelper.GetNewID(typeof(Model.HJGL_PW_JointInfo));
            newJointInfo.JOT_ID = JOT_ID;
            newJointInfo.ProjectId = jointInfo.ProjectId;
            newJointInfo.ISO_ID = jointInfo.ISO_ID;
            newJointInfo.JOT_JointNo = jointInfo.JOT_JointNo;
            newJointInfo.WLO_Code = jointInfo.WLO_Code;
            newJointInfo.STE_ID = jointInfo.STE_ID;
            newJointInfo.STE_ID2 = jointInfo.STE_ID2;
            newJointInfo.JOT_JointDesc = jointInfo.JOT_JointDesc;
            newJointInfo.JOTY_ID = jointInfo.JOTY_ID;
            newJointInfo.JOT_Size = jointInfo.JOT_Size;
            newJointInfo.JOT_Dia = jointInfo.JOT_Dia;
            newJointInfo.JOT_JointAttribute = jointInfo.JOT_JointAttribute;
            newJointInfo.JOT_Sch = jointInfo.JOT_Sch;
            newJointInfo.JOT_TrustFlag = jointInfo.JOT_TrustFlag;
            newJointInfo.JOT_CheckFlag = jointInfo.JOT_CheckFlag;
            // Status is taken from the caller here, unlike AddJointInfo, which fixes it to "100".
            newJointInfo.JOT_JointStatus = jointInfo.JOT_JointStatus;
            newJointInfo.JOT_WeldMat = jointInfo.JOT_WeldMat;
            newJointInfo.JOT_WeldSilk = jointInfo.JOT_WeldSilk;
            newJointInfo.WME_ID = jointInfo.WME_ID;

            // Only the fields copied above plus these three are set; welders, daily report,
            // temperatures and the remaining columns stay at the entity's defaults.
            newJointInfo.InstallationId = jointInfo.InstallationId;
            newJointInfo.NDTR_ID = jointInfo.NDTR_ID;
            newJointInfo.IsSpecial = jointInfo.IsSpecial;

            db.HJGL_PW_JointInfo.InsertOnSubmit(newJointInfo);
            db.SubmitChanges();
        }

        /// <summary>
        /// 根据焊口编号删除一条焊口记录
        /// </summary>
        /// <param name="jot_id">焊口编号</param>
        public static void DeleteJointInfo(string jot_id)
        {
            Model.SGGLDB db = Funs.DB;
            // The row is loaded through db so that DeleteOnSubmit and SubmitChanges act on an
            // entity this context tracks.
            Model.HJGL_PW_JointInfo jointInfo = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_id);
            db.HJGL_PW_JointInfo.DeleteOnSubmit(jointInfo);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改焊口信息
        /// </summary>
        /// <param name="jointInfo"></param>
        public static void UpdateJointInfoByDReport(Model.HJGL_PW_JointInfo jointInfo)
        {
            Model.SGGLDB db = Funs.DB;
            // Daily-report write-back: sets the report link, welders, done diameter, status and
            // the listed weld details, while pipeline, steels, joint type, JST_ID and temperatures
            // stay as stored.
            Model.HJGL_PW_JointInfo newJointInfo = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jointInfo.JOT_ID);
            if (newJointInfo != null)
            {
                newJointInfo.JOT_JointNo = jointInfo.JOT_JointNo;
                newJointInfo.DReportID = jointInfo.DReportID;
                newJointInfo.JOT_CellWelder = jointInfo.JOT_CellWelder;
                newJointInfo.JOT_FloorWelder = jointInfo.JOT_FloorWelder;
                newJointInfo.WLO_Code = jointInfo.WLO_Code;
                newJointInfo.JOT_DoneDin = jointInfo.JOT_DoneDin;
                newJointInfo.JOT_JointAttribute = jointInfo.JOT_JointAttribute;
                newJointInfo.JOT_JointStatus = jointInfo.JOT_JointStatus;
                newJointInfo.JOT_Location = jointInfo.JOT_Location;
                newJointInfo.JOT_Dia = jointInfo.JOT_Dia;
                newJointInfo.JOT_Sch = jointInfo.JOT_Sch;
                newJointInfo.WME_ID = jointInfo.WME_ID;
                newJointInfo.JOT_WeldMat = jointInfo.JOT_WeldMat;
                newJointInfo.JOT_WeldSilk = jointInfo.JOT_WeldSilk;
                newJointInfo.JOT_Size = jointInfo.JOT_Size;
                newJointInfo.JOT_JointDesc = jointInfo.JOT_JointDesc;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 修改热处理备注
        /// </summary>
        /// <param name="jointInfo"></param>
        public static void UpdateHotProessRemark(Model.HJGL_PW_JointInfo jointInfo)
        {
            Model.SGGLDB db = Funs.DB;
            // Touches only HotProessRemark and leaves every other column as loaded.
            Model.HJGL_PW_JointInfo newJointInfo = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jointInfo.JOT_ID);
            if (newJointInfo != null)
            {
                newJointInfo.HotProessRemark = jointInfo.HotProessRemark;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据焊口Jot_ID回写通知单
        /// </summary>
        /// <param name="jotId"></param>
        /// <param name="ndtType"></param>
        /// <param name="pointType"></param>
        /// <param name="trustCode"></param>
        /// <param name="trustDate"></param>
        /// <param name="trustStates"></param>
        public static void JointTrustWriteBack(string jotId, string ndtType, string pointType, string trustCode, DateTime? trustDate, string trustStates)
        {
            Model.SGGLDB db = Funs.DB;
            // Nothing is written when the joint is missing, PointType included.
            Model.HJGL_PW_JointInfo newJointInfo = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jotId);
            if (newJointInfo != null)
            {
                Model.HJGL_BS_NDTType testing = HJGL_TestingService.GetTestingByTestingId(ndtType);
                
                // PointType is written for every testing type; when SysType matches none of the
                // branches below, it is the only change.
                newJointInfo.PointType = pointType;
                // The SysType text chooses the column group: 射线检测 (radiographic) goes to RT_, 渗透检测
                // (penetrant) to PT_ and 磁粉检测 (magnetic particle) to MT_. Each group receives the
                // same trust code, date and state values.
                if (testing.SysType == "射线检测")
                {
                    newJointInfo.RT_TrustCode = trustCode;
                    newJointInfo.RT_TrustDate = trustDate;
                    newJointInfo.RT_States = trustStates;
                }
                if (testing.SysType == "渗透检测")
                {
                    newJointInfo.PT_TrustCode = trustCode;
                    newJointInfo.PT_TrustDate = trustDate;
                    newJointInfo.PT_States = trustStates;
                }
                if (testing.SysType == "磁粉检测")
                {
                    newJointInfo.MT_TrustCode = trustCode;
                    newJointInfo.MT_TrustDate = trustDate;
                    newJointInfo.MT_States = trustStates;
                }
                // 超声波检测 (ultrasonic) is split again by NDT_Code: exactly "UT" fills the UT_
                // columns, and any other code fills PAUT_. JointCheckStateWriteBack makes this
                // split by NDT_Name instead, so both fields of a testing type must agree for the
                // two methods to reach the same group.
                if (testing.SysType == "超声波检测")
                {
                    if (testing.NDT_Code == "UT")
                    {
                        newJointInfo.UT_TrustCode = trustCode;
                        newJointInfo.UT_TrustDate = trustDate;
                        newJointInfo.UT_States = trustStates;
                    }
                    else
                    {
                        newJointInfo.PAUT_TrustCode = trustCode;
                        newJointInfo.PAUT_TrustDate = trustDate;
                        newJointInfo.PAUT_States = trustStates;
                    }
                }
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据焊口Jot_ID回写底片数量
        /// </summary>
        /// <param name="jotId"></param>
        /// <param name="filenum"></param>
        public static void JointFileNumWriteBack(string jotId, int filenum)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo newJointInfo = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jotId);
            if (newJointInfo != null)
            {
                // Replaces the film count with filenum instead of adding to it, unlike
                // JointRMaterialWriteBack.
                newJointInfo.RT_FilmNum = filenum;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据焊口ID回写R角度
        /// </summary>
        /// <param name="jotId"></param>
        /// <param name="rnum"></param>
        public static void JointRMaterialWriteBack(string jotId, int rnum)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo newJointInfo = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jotId);
            if (newJointInfo != null)
            {
                // Accumulates: a null R_Material starts at rnum, and otherwise rnum is added, so
                // stored 30 with rnum 45 gives 75, and a negative rnum lowers it. The null case is
                // handled separately because null plus an int is null in C#.
                if (newJointInfo.R_Material == null)
                {
                    newJointInfo.R_Material = rnum;
                }
                else
                {
                    newJointInfo.R_Material = newJointInfo.R_Material + rnum;
                }
                
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据焊口Jot_ID回写通知单状态
        /// </summary>
        /// <param name="jotId"></param>
        /// <param name="ndtType"></param>
        /// <param name="states"></param>
        public static void JointCheckStateWriteBack(string jotId, string ndtType, string states)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo newJointInfo = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jotId);
            if (newJointInfo != null)
            {
                Model.HJGL_BS_NDTType testing = HJGL_TestingService.GetTestingByTestingId(ndtType);
                // Maps state codes to the stored text: "1" 待检测 (awaiting test), "2" 检测合格 (passed),
                // "3" 待重检 (awaiting retest), "4" 待返修 (awaiting repair). Any other code leaves
                // value as the empty string, and that empty string is still written to the chosen
                // state column.
                string value = string.Empty;
                if (states == "1")
                {
                    value = "待检测";
                }
                if (states == "2")
                {
                    value = "检测合格";
                }
                if (states == "3")
                {
                    value = "待重检";
                }
                if (states == "4")
                {
                    value = "待返修";
                }

                // A reset to "1" also clears that method's repair history: for RT, the feedback
                // date and the film numbers and counts of all three repair rounds; for PT, MT, UT
                // and PAUT, the three IsRepair flags. A re-issued test therefore starts from an
                // empty record.
                if (testing.SysType == "射线检测")
                {
                    newJointInfo.RT_States = value;
                    if (states == "1")
                    {
                        newJointInfo.RTFeedbackDate = null;
                        newJointInfo.RT1_RepairFilmNum = null;
                        newJointInfo.RT1_RepairFilm = null;
                        newJointInfo.RT2_RepairFilmNum = null;
                        newJointInfo.RT2_RepairFilm = null;
                        newJointInfo.RT3_RepairFilmNum = null;
                        newJointInfo.RT3_RepairFilm = null;
                    }
                }
                if (testing.SysType == "渗透检测")
                {
                    newJointInfo.PT_States = value;
                    if (states == "1")
                    {
                        newJointInfo.PTIsRepair1 = null;
                        newJointInfo.PTIsRepair2 = null;
                        newJointInfo.PTIsRepair3 = null;
                    }
                }
                if (testing.SysType == "磁粉检测")
                {
                    newJointInfo.MT_States = value;
                    if (states == "1")
                    {
                        newJointInfo.MTIsRepair1 = null;
                        newJointInfo.MTIsRepair2 = null;
                        newJointInfo.MTIsRepair3 = null;
                    }
                }
                if (testing.SysType == "超声波检测")
                {
                    // Here the ultrasonic split uses NDT_Name: only 相控阵超声检测 (phased-array
                    // ultrasonic) goes to the PAUT_ columns, and every other name goes to UT_.
                    if (testing.NDT_Name == "相控阵超声检测")
                    {
                        newJointInfo.PAUT_States = value;
                        if (states == "1")
                        {
                            newJointInfo.PAUTIsRepair1 = null;
                            newJointInfo.PAUTIsRepair2 = null;
                            newJointInfo.PAUTIsRepair3 = null;
                        }
                    }
                    else
                    {
                        newJointInfo.UT_States = value;
                        if (states == "1")
                        {
                            newJointInfo.UTIsRepair1 = null;
                            newJointInfo.UTIsRepair2 = null;
                            newJointInfo.UTIsRepair3 = null;
                        }
                    }
                }
                // Submitted even when SysType matched no branch, in which case no column has
                // changed.
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// Sets the RT feedback date only when the testing type's SysType is radiographic; for
        /// other types the row is loaded and submitted unchanged. A null backDate clears the date,
        /// and a reset to state "1" in JointCheckStateWriteBack clears it too.
        /// </summary>
        public static void JointRTFeedbackDateWriteBack(string jotId, string ndtType, DateTime? backDate)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo newJointInfo = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jotId);
            if (newJointInfo != null)
            {
                Model.HJGL_BS_NDTType testing = HJGL_TestingService.GetTestingByTestingId(ndtType);
                if (testing.SysType == "射线检测")
                {
                    newJointInfo.RTFeedbackDate = backDate;
                }

                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据焊口Jot_ID回写检测类型
        /// </summary>
        /// <param name="jot_Id"></param>
        /// <param name="pointType"></param>
        public static void WriteBackPointType(string jot_Id, string pointType)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo newJointInfo = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_Id);
            if (newJointInfo != null)
            {
                // Overwrites PointType alone; JointTrustWriteBack sets the same column alongside
                // the trust data.
                newJointInfo.PointType = pointType;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 更新焊口编号
        /// </summary>
        /// <param name="jotId">焊口ID</param>
        /// <param name="jointAttribute"></param>
        /// <param name="operateState"></param>
        public static void UpdateJointNoAddG(string jotId, string jointAttribute, string operateState)
        {
            // Keeps a trailing "G" on the joint number in step with the attribute: the G is
            // removed when the operation is Const.Delete or the attribute is not 固定 (fixed), and
            // added otherwise.
            SGGLDB db = BLL.Funs.DB;
            if (operateState == Const.Delete || jointAttribute != "固定")
            {
                HJGL_PW_JointInfo jointInfo = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jotId);
                // Strips exactly one trailing 'G', so "12G" becomes "12"; a number without it is
                // left alone and nothing is submitted.
                if (jointInfo.JOT_JointNo.ToCharArray().Last() == 'G')
                {
                    jointInfo.JOT_JointNo = jointInfo.JOT_JointNo.Substring(0, jointInfo.JOT_JointNo.Length - 1);
                    db.SubmitChanges();
                }
            }
            else
            {
                HJGL_PW_JointInfo jointInfo = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jotId);
                // Appends 'G' only when it is absent, so repeated calls keep "12G" instead of
                // producing "12GG"; SubmitChanges runs in both cases.
                if (jointInfo.JOT_JointNo.ToCharArray().Last()!='G')
                {
                    jointInfo.JOT_JointNo += "G";
                }
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// Overwrites HotProessTrustDate with the given date; null clears it.
        /// </summary>
        public static void WriteBackHotProessTrustDate(string jot_Id, DateTime? date)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo newJointInfo = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_Id);
            if (newJointInfo != null)
            {
                newJointInfo.HotProessTrustDate = date;
                db.SubmitChanges();
            }
        }

        public static void WriteBackHotProessResultOKAndDate(string jot_Id, bool? isOK)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo newJointInfo = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_Id);
            if (newJointInfo != null)
            {
                // The result date follows the flag: true stamps DateTime.Now, while false or null
                // clears it, so a failed heat treatment carries no result date.
                newJointInfo.HotProessResultOK = isOK;
                if (isOK == true)
                {
                    newJointInfo.HotResultDate = DateTime.Now;
                }
                else
                {
                    newJointInfo.HotResultDate = null;
                }
                db.SubmitChanges();
            }
        }

        public static void WriteBackHardTrustDate(string jot_Id, DateTime? date)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo newJointInfo = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_Id);
            if (newJointInfo != null)
            {
                newJointInfo.HardTrustDate = date;
                db.SubmitChanges();
            }
        }

        public static void WriteBackHardTestResultOKAndDate(string jot_Id, bool? isOK)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo newJointInfo = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_Id);
            if (newJointInfo != null)
            {
                // Unlike the heat-treatment write-back, any non-null result, true or false, stamps
                // HardResultDate with DateTime.Now; only null clears it.
                newJointInfo.HardTestResultOK = isOK;
                if (isOK == null)
                {
                    newJointInfo.HardResultDate = null;
                }
                else
                {
                    newJointInfo.HardResultDate = DateTime.Now;
                }
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// Adds one film to the first RT repair round, growing the count and the list together.
        /// Starting from null and null, "F1" gives 1 and "F1"; a further "F2" gives 2 and "F1,F2".
        /// The same film number added twice is listed twice.
        /// </summary>
        public static void WriteBackRT1RepairFilmAndNum(string jot_Id, string filmNum)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo newJointInfo = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_Id);
            if (newJointInfo != null)
            {
                if (newJointInfo.RT1_RepairFilmNum == null)
                {
                    newJointInfo.RT1_RepairFilmNum = 1;
                }
                else
                {
                    newJointInfo.RT1_RepairFilmNum = newJointInfo.RT1_RepairFilmNum + 1;
                }
                if (String.IsNullOrEmpty(newJointInfo.RT1_RepairFilm))
                {
                    newJointInfo.RT1_RepairFilm = filmNum;
                }
                else
                {
                    newJointInfo.RT1_RepairFilm = newJointInfo.RT1_RepairFilm + ',' + filmNum;
                }

                db.SubmitChanges();
            }
        }

        /// <summary>
        /// Reverses WriteBackRT1RepairFilmAndNum. The counter goes from 1 to null and from larger
        /// values down by one, and it stays null when null, because null minus one is null.
        /// </summary>
        public static void DeleteWriteBackRT1RepairFilmAndNum(string jot_Id, string filmNum)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo newJointInfo = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_Id);
            if (newJointInfo != null)
            {
                if (newJointInfo.RT1_RepairFilmNum == 1)
                {
                    newJointInfo.RT1_RepairFilmNum = null;
                }
                else
                {
                    newJointInfo.RT1_RepairFilmNum = newJointInfo.RT1_RepairFilmNum - 1;
                }

                // RT1_RepairFilm must be non-null for Split. With a single entry the list is
                // cleared to null whatever filmNum is. Otherwise every entry equal to filmNum is
                // dropped and the rest are rejoined, so "F1,F2,F3" minus "F2" gives "F1,F3". When
                // all entries match, the result is the empty string, not null.
                string[] strs = newJointInfo.RT1_RepairFilm.Split(',');
                if (strs.Length == 1)
                {
                    newJointInfo.RT1_RepairFilm = null;
                }
                else
                {
                    string tempStr = string.Empty;
                    foreach (var item in strs)
                    {
                        if (item != filmNum)
                        {
                            tempStr += item + ",";
                        }
                    }
                    if (!string.IsNullOrEmpty(tempStr))
                    {
                        // Trims the comma the loop leaves at the end, so "F1,F3," becomes "F1,F3".
                        tempStr = tempStr.Substring(0, tempStr.LastIndexOf(","));
                    }

                    newJointInfo.RT1_RepairFilm = tempStr;
                }

                db.SubmitChanges();
            }
        }

        /// <summary>
        /// Same scheme as round one on the second-round columns RT2_RepairFilmNum and
        /// RT2_RepairFilm: the counter rises by one and the film is appended after a comma.
        /// </summary>
        public static void WriteBackRT2RepairFilmAndNum(string jot_Id, string filmNum)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo newJointInfo = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_Id);
            if (newJointInfo != null)
            {
                if (newJointInfo.RT2_RepairFilmNum == null)
                {
                    newJointInfo.RT2_RepairFilmNum = 1;
                }
                else
                {
                    newJointInfo.RT2_RepairFilmNum = newJointInfo.RT2_RepairFilmNum + 1;
                }
                if (String.IsNullOrEmpty(newJointInfo.RT2_RepairFilm))
                {
                    newJointInfo.RT2_RepairFilm = filmNum;
                }
                else
                {
                    newJointInfo.RT2_RepairFilm = newJointInfo.RT2_RepairFilm + ',' + filmNum;
                }

                db.SubmitChanges();
            }
        }

        /// <summary>
        /// Second-round counterpart of DeleteWriteBackRT1RepairFilmAndNum, with the same counter
        /// and list rules; RT2_RepairFilm must be non-null for Split.
        /// </summary>
        public static void DeleteWriteBackRT2RepairFilmAndNum(string jot_Id, string filmNum)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo newJointInfo = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_Id);
            if (newJointInfo != null)
            {
                if (newJointInfo.RT2_RepairFilmNum == 1)
                {
                    newJointInfo.RT2_RepairFilmNum = null;
                }
                else
                {
                    newJointInfo.RT2_RepairFilmNum = newJointInfo.RT2_RepairFilmNum - 1;
                }

                string[] strs = newJointInfo.RT2_RepairFilm.Split(',');
                if (strs.Length == 1)
                {
                    newJointInfo.RT2_RepairFilm = null;
                }
                else
                {
                    string tempStr = string.Empty;
                    foreach (var item in strs)
                    {
                        if (item != filmNum)
                        {
                            tempStr += item + ",";
                        }
                    }
                    if (!string.IsNullOrEmpty(tempStr))
                    {
                        tempStr = tempStr.Substring(0, tempStr.LastIndexOf(","));
                    }

                    newJointInfo.RT2_RepairFilm = tempStr;
                }

                db.SubmitChanges();
            }
        }

        /// <summary>
        /// Third-round variant on the RT3_ columns; an existing "A" plus "B" gives "A,B" and a
        /// count of 2.
        /// </summary>
        public static void WriteBackRT3RepairFilmAndNum(string jot_Id, string filmNum)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo newJointInfo = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_Id);
            if (newJointInfo != null)
            {
                if (newJointInfo.RT3_RepairFilmNum == null)
                {
                    newJointInfo.RT3_RepairFilmNum = 1;
                }
                else
                {
                    newJointInfo.RT3_RepairFilmNum = newJointInfo.RT3_RepairFilmNum + 1;
                }
                if (String.IsNullOrEmpty(newJointInfo.RT3_RepairFilm))
                {
                    newJointInfo.RT3_RepairFilm = filmNum;
                }
                else
                {
                    newJointInfo.RT3_RepairFilm = newJointInfo.RT3_RepairFilm + ',' + filmNum;
                }

                db.SubmitChanges();
            }
        }

        /// <summary>
        /// Third-round removal: "A,B" minus "A" leaves "B", and a single entry "B" clears the list
        /// to null.
        /// </summary>
        public static void DeleteWriteBackRT3RepairFilmAndNum(string jot_Id, string filmNum)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo newJointInfo = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_Id);
            if (newJointInfo != null)
            {
                if (newJointInfo.RT3_RepairFilmNum == 1)
                {
                    newJointInfo.RT3_RepairFilmNum = null;
                }
                else
                {
                    newJointInfo.RT3_RepairFilmNum = newJointInfo.RT3_RepairFilmNum - 1;
                }

                string[] strs = newJointInfo.RT3_RepairFilm.Split(',');
                if (strs.Length == 1)
                {
                    newJointInfo.RT3_RepairFilm = null;
                }
                else
                {
                    string tempStr = string.Empty;
                    foreach (var item in strs)
                    {
                        if (item != filmNum)
                        {
                            tempStr += item + ",";
                        }
                    }
                    if (!string.IsNullOrEmpty(tempStr))
                    {
                        tempStr = tempStr.Substring(0, tempStr.LastIndexOf(","));
                    }

                    newJointInfo.RT3_RepairFilm = tempStr;
                }

                db.SubmitChanges();
            }
        }

        /// <summary>
        /// Stores the first-round penetrant repair flag as given; JointCheckStateWriteBack clears
        /// all three PT rounds when the PT state returns to "1".
        /// </summary>
        public static void WriteBackPTIsRepair1(string jot_Id, bool? b)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo newJointInfo = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_Id);
            if (newJointInfo != null)
            {
                newJointInfo.PTIsRepair1 = b;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// Stores the second-round penetrant repair flag; null clears it.
        /// </summary>
        public static void WriteBackPTIsRepair2(string jot_Id, bool? b)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo newJointInfo = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_Id);
            if (newJointInfo != null)
            {
                newJointInfo.PTIsRepair2 = b;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// Stores the third-round penetrant repair flag; null clears it.
        /// </summary>
        public static void WriteBackPTIsRepair3(string jot_Id, bool? b)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo newJointInfo = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_Id);
            if (newJointInfo != null)
            {
                newJointInfo.PTIsRepair3 = b;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// Stores the first-round magnetic-particle repair flag; a reset of the MT state to "1"
        /// clears all three MT flags.
        /// </summary>
        public static void WriteBackMTIsRepair1(string jot_Id, bool? b)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo newJointInfo = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_Id);
            if (newJointInfo != null)
            {
                newJointInfo.MTIsRepair1 = b;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// Stores the second-round magnetic-particle repair flag; null clears it.
        /// </summary>
        public static void WriteBackMTIsRepair2(string jot_Id, bool? b)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo newJointInfo = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_Id);
            if (newJointInfo != null)
            {
                newJointInfo.MTIsRepair2 = b;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// Stores the third-round magnetic-particle repair flag; null clears it.
        /// </summary>
        public static void WriteBackMTIsRepair3(string jot_Id, bool? b)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo newJointInfo = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_Id);
            if (newJointInfo != null)
            {
                newJointInfo.MTIsRepair3 = b;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// Stores the first-round UT repair flag; a reset to "1" clears the UT flags when the
        /// ultrasonic type's NDT_Name is not the phased-array name.
        /// </summary>
        public static void WriteBackUTIsRepair1(string jot_Id, bool? b)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo newJointInfo = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_Id);
            if (newJointInfo != null)
            {
                newJointInfo.UTIsRepair1 = b;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// Stores the second-round UT repair flag; null clears it.
        /// </summary>
        public static void WriteBackUTIsRepair2(string jot_Id, bool? b)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo newJointInfo = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_Id);
            if (newJointInfo != null)
            {
                newJointInfo.UTIsRepair2 = b;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// Stores the third-round UT repair flag; null clears it.
        /// </summary>
        public static void WriteBackUTIsRepair3(string jot_Id, bool? b)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo newJointInfo = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_Id);
            if (newJointInfo != null)
            {
                newJointInfo.UTIsRepair3 = b;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// Stores the first-round PAUT repair flag; a reset to "1" clears the PAUT flags when
        /// NDT_Name is 相控阵超声检测.
        /// </summary>
        public static void WriteBackPAUTIsRepair1(string jot_Id, bool? b)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo newJointInfo = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_Id);
            if (newJointInfo != null)
            {
                newJointInfo.PAUTIsRepair1 = b;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// Stores the second-round PAUT repair flag; null clears it.
        /// </summary>
        public static void WriteBackPAUTIsRepair2(string jot_Id, bool? b)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo newJointInfo = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_Id);
            if (newJointInfo != null)
            {
                newJointInfo.PAUTIsRepair2 = b;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// Stores the third-round PAUT repair flag; null clears it.
        /// </summary>
        public static void WriteBackPAUTIsRepair3(string jot_Id, bool? b)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo newJointInfo = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_Id);
            if (newJointInfo != null)
            {
                newJointInfo.PAUTIsRepair3 = b;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// Reads the weld date of the daily report. Because JOT_WeldDate is selected as a
        /// non-nullable DateTime, an unknown dReportID yields DateTime.MinValue rather than null.
        /// </summary>
        public static DateTime GetReportDateByDReportID(string dReportID)
        {
            return (from x in Funs.DB.HJGL_BO_WeldReportMain where x.DReportID == dReportID select x.JOT_WeldDate).FirstOrDefault();
        }

        /// <summary>
        /// Uses the same DReportID filter as GetJointInfoByDReportId and returns an empty list when
        /// no joint belongs to the report.
        /// </summary>
        public static List<Model.HJGL_PW_JointInfo> GetJointInfosByDReportID(string DReportID)
        {
            return (from x in Funs.DB.HJGL_PW_JointInfo where x.DReportID == DReportID select x).ToList();
        }

        /// <summary>
        /// 根据管线ID获取已组焊焊口的日报ID
        /// </summary>
        /// <param name="iso_id"></param>
        /// <returns></returns>
        public static string GetDeReportByJotID(string iso_id)
        {
            // Despite its name, this filters on the pipeline ISO_ID. It returns the DReportID of a
            // joint on that pipeline that is already in a daily report, or null when there is
            // none. The query has no ordering, so with several reports any one of them may come
            // back.
            return (from x in Funs.DB.HJGL_PW_JointInfo where x.ISO_ID == iso_id && x.DReportID != null select x.DReportID).FirstOrDefault();
        }

        /// <summary>
        /// 根据焊口编号和部门单位工程编号获取焊口
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="bAW_ID"></param>
        /// <param name="isoNo"></param>
        /// <param name="jointNo"></param>
        /// <returns></returns>
        public static Model.HJGL_PW_JointInfo GetJointInfoByJointNoAndIsoNoAndBAW_ID(string projectId, string bAW_ID, string isoNo, string jointNo)
        {
            // Joins joints to pipelines on ISO_ID so that the pipeline number and BAW_ID can be
            // matched on HJGL_PW_IsoInfo, while project and joint number are matched on the joint.
            // Returns null when nothing matches and the first row when several do.
            return (from x in Funs.DB.HJGL_PW_JointInfo
                    join y in Funs.DB.HJGL_PW_IsoInfo on x.ISO_ID equals y.ISO_ID
                    where x.ProjectId == projectId && y.BAW_ID == bAW_ID && y.ISO_IsoNo == isoNo && x.JOT_JointNo == jointNo
                    select x).FirstOrDefault();
        }

        /// <summary>
        /// 根据父ID和焊道编号获取焊口编号信息
        /// </summary>
        /// <param name="iso_id"></param>
        /// <param name="jot_no"></param>
        /// <returns></returns>
        public static string GetJointInfoByJOTNO(string iso_id, string jot_no)
        {
            // Returns the joint number itself when a joint with that number exists on the
            // pipeline, and null otherwise, so callers can use it as an existence check.
            return (from x in Funs.DB.HJGL_PW_JointInfo where x.ISO_ID == iso_id && x.JOT_JointNo == jot_no select x.JOT_JointNo).FirstOrDefault();
        }

        /// <summary>
        /// 根据DReport.Id选出所对应的焊口列表
        /// </summary>
        /// <param name="dreportId"></param>
        /// <returns></returns>
        public static List<HJGL_PW_JointInfo> GetJointInfoByDReportId(string dreportId)
        {
            // ToList runs the query at once; the result is an empty list when no joint matches.
            var lst = (from x in Funs.DB.HJGL_PW_JointInfo where x.DReportID == dreportId select x).ToList();
            return lst;
        }

        /// <summary>
        /// 判断当前管线是否存在未组焊的焊口
        /// </summary>
        /// <param name="iso_id"></param>
        /// <returns></returns>
        public static bool IsExistDReport(string iso_id)
        {
            // True when at least one joint on the pipeline has no DReportID; false for a pipeline
            // with no joints or with every joint already in a report.
            var lsts = from x in Funs.DB.HJGL_PW_JointInfo where x.ISO_ID == iso_id && x.DReportID == null select x;
            if (lsts.Count() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 根据管道号焊材主键获取未组焊数量
        /// </summary>
        /// <param name="steId"></param>
        /// <returns></returns>
        public static int GetJointInfoBySTEID(string steId)
        {
            // Counts every joint whose STE_ID equals steId, whatever its DReportID; ToList loads
            // the matching rows into memory before they are counted.
            var jointInfos = (from x in Funs.DB.HJGL_PW_JointInfo where x.STE_ID == steId select x).ToList();
            return jointInfos.Count();
        }

        public static int GetJointInfoBySTEID2(string steId)
        {
            // Same count on the second steel column STE_ID2; a steel used on both sides of a joint
            // is counted once by each of the two methods.
            var jointInfos = (from x in Funs.DB.HJGL_PW_JointInfo where x.STE_ID2 == steId select x).ToList();
            return jointInfos.Count();
        }

        /// <summary>
        /// 根据焊工编号获取未组焊数量
        /// </summary>
        /// <param name="cellWelder"></param>
        /// <returns></returns>
        public static int GetJointInfoByCellWelder(string cellWelder)
        {
            // Counts only joints that name this welder as JOT_CellWelder, whatever their
            // DReportID; GetJointInfoByFloorWelder covers the other welder column.
            var jointInfos = (from x in Funs.DB.HJGL_PW_JointInfo where x.JOT_CellWelder == cellWelder select x).ToList();
            return jointInfos.Count();
        }

        /// <summary>
        /// 根据焊工编号获取未组焊数量
        /// </summary>
        /// <param name="floorWelder"></param>
        /// <returns></returns>
        public static int GetJointInfoByFloorWelder(string floorWelder)
        {
            // Floor-welder counterpart; a welder in both columns of one joint is counted once by
            // each method.
            var jointInfos = (from x in Funs.DB.HJGL_PW_JointInfo where x.JOT_FloorWelder == floorWelder select x).ToList();
            return jointInfos.Count();
        }

        /// <summary>
        /// 根据焊材ID获取未组焊数量
        /// </summary>
        /// <param name="comId"></param>
        /// <returns></returns>
        public static int GetJointInfoByCom1(string comId)
        {
            // Counts all joints whose first component column equals comId, with no DReportID
            // filter.
            var jointInfos = (from x in Funs.DB.HJGL_PW_JointInfo where x.JOT_Component1 == comId select x).ToList();
            return jointInfos.Count();
        }

        /// <summary>
        /// 根据焊材ID获取未组焊数量
        /// </summary>
        /// <param name="comId"></param>
        /// <returns></returns>
        public static int GetJointInfoByCom2(string comId)
        {
            // Same count on the second component column JOT_Component2.
            var jointInfos = (from x in Funs.DB.HJGL_PW_JointInfo where x.JOT_Component2 == comId select x).ToList();
            return jointInfos.Count();
        }

        /// <summary>
        /// 根据焊机ID获取未组焊数量
        /// </summary>
        /// <param name="weldmat"></param>
        /// <returns></returns>
        public static int GetJointInfoByWeldMat(string weldmat)
        {
            // Counts all joints that reference this value in JOT_WeldMat.
            var jointInfos = (from x in Funs.DB.HJGL_PW_JointInfo where x.JOT_WeldMat == weldmat select x).ToList();
            return jointInfos.Count();
        }

        /// <summary>
        /// 根据焊机器材ID获取未组焊数量
        /// </summary>
        /// <param name="weldsilk"></param>
        /// <returns></returns>
        public static int GetJointInfoByWeldSilk(string weldsilk)
        {
            // Counts all joints that reference this value in JOT_WeldSilk.
            var jointInfos = (from x in Funs.DB.HJGL_PW_JointInfo where x.JOT_WeldSilk == weldsilk select x).ToList();
            return jointInfos.Count();
        }

        /// <summary>
        /// 根据焊口类型编号获取未组焊数量
        /// </summary>
        /// <param name="jotyId"></param>
        /// <returns></returns>
        public static int GetJointInfoByJOTYID(string jotyId)
        {
            // Counts all joints of this joint type, JOTY_ID.
            var jointInfos = (from x in Funs.DB.HJGL_PW_JointInfo where x.JOTY_ID == jotyId select x).ToList();
            return jointInfos.Count();
        }

        /// <summary>
        /// 根据焊接方法ID获取未组焊数量
        /// </summary>
        /// <param name="wmeId"></param>
        /// <returns></returns>
        public static int GetJointInfoByWMEID(string wmeId)
        {
            // Counts all joints that use this WME_ID.
            var jointInfos = (from x in Funs.DB.HJGL_PW_JointInfo where x.WME_ID == wmeId select x).ToList();
            return jointInfos.Count();
        }

        /// <summary>
        /// 根据焊接方法ID获取未组焊数量
        /// </summary>
        /// <param name="jstId"></param>
        /// <returns></returns>
        public static int GetJointInfoByJSTID(string jstId)
        {
            // Counts all joints that use this JST_ID, despite the summary that repeats the WME_ID
            // wording.
            var jointInfos = (from x in Funs.DB.HJGL_PW_JointInfo where x.JST_ID == jstId select x).ToList();
            return jointInfos.Count();
        }

        /// <summary>
        /// 判断焊口编号是否存在
        /// </summary>        
        /// <param name="projectId"></param>
        /// <param name="jotNo"></param>
        /// <param name="ISO_ID"></param>
        /// <param name="JOT_ID"></param>
        /// <returns></returns>
        public static bool IsExistJointInfoCode(string projectId, string jotNo, string ISO_ID, string JOT_ID)
        {
            // Null is replaced by "" so that the != filter below compares against a concrete
            // value. For a new joint with no ID, every same-numbered joint on the pipeline counts;
            // when editing, the joint itself is excluded.
            if (JOT_ID == null)
            {
                JOT_ID = "";
            }

            // A duplicate means the same project, pipeline and joint number under a different
            // JOT_ID. Numbers are compared as stored, so "12" and "12G" do not clash.
            Model.HJGL_PW_JointInfo jointInfo = (from x in Funs.DB.HJGL_PW_JointInfo
                                                 where x.ProjectId == projectId
                                                 && x.JOT_JointNo == jotNo
                                                 && x.ISO_ID == ISO_ID
                                                 && x.JOT_ID != JOT_ID
                                                 select x).FirstOrDefault();
            if (jointInfo != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 判断焊工直径长度是否小于数据库配置
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="welderId"></param>
        /// <param name="jotDate"></param>
        /// <returns></returns>
        public static bool GetWelderLimitDN(string projectId, string welderId, DateTime jotDate)
        {
            // Fixed threshold compared with the welder's summed done diameter for the day.
            int welderLimitDN = 60;
            // Joins joints to daily reports to filter on the report's weld date; the dates are
            // compared for equality, so jotDate must match the stored value, including any time
            // part.
            var lsts = from x in Funs.DB.HJGL_PW_JointInfo
                       join y in Funs.DB.HJGL_BO_WeldReportMain
                       on x.DReportID equals y.DReportID
                       where x.ProjectId == projectId && y.JOT_WeldDate == jotDate && (welderId == x.JOT_FloorWelder || welderId == x.JOT_CellWelder)
                       select x;
            // Example: joints of 25 and 40 sum to 65, which reaches 60 and returns true. A joint
            // where the welder is both floor and cell welder is one row and counts once. A null
            // sum makes the lifted >= comparison false.
            decimal? welderDN = lsts.Sum(x => x.JOT_DoneDin);
            if (welderDN >= welderLimitDN)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 获取焊工当天施焊直径累计
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="welderId"></param>
        /// <param name="jotDate"></param>
        /// <returns></returns>
        public static decimal? GetWelderDN(string projectId, string welderId, DateTime jotDate)
        {
            var lsts = from x in Funs.DB.HJGL_PW_JointInfo
                       join y in Funs.DB.HJGL_BO_WeldReportMain
                       on x.DReportID equals y.DReportID
                       where x.ProjectId == projectId && y.JOT_WeldDate == jotDate && (welderId == x.JOT_FloorWelder || welderId == x.JOT_CellWelder)
                       select x;
            // Same query as GetWelderLimitDN, but it returns the raw sum instead of comparing it
            // with the threshold.
            return lsts.Sum(x => x.JOT_DoneDin);
        }

        /// <summary>
        /// 获取热处理工艺类别
        /// </summary>
        /// <returns></returns>
        public static List<HandleStep> GetProessTypes()
        {
            // Builds a fixed list of heat-treatment codes "1" to "5": 预热 preheat, 消氢
            // dehydrogenation, 后热 post-heat, 消应力热处理 stress relief and 稳定化处理 stabilization. A new
            // list is built on every call.
            var proessTypeList = new List<HandleStep>();
            Model.HandleStep newStep1 = new Model.HandleStep();
            newStep1.Id = "1";
            newStep1.Name = "预热";
            proessTypeList.Add(newStep1);

            Model.HandleStep newStep2 = new Model.HandleStep();
            newStep2.Id = "2";
            newStep2.Name = "消氢";
            proessTypeList.Add(newStep2);

            Model.HandleStep newStep3 = new Model.HandleStep();
            newStep3.Id = "3";
            newStep3.Name = "后热";
            proessTypeList.Add(newStep3);

            Model.HandleStep newStep4 = new Model.HandleStep();
            newStep4.Id = "4";
            newStep4.Name = "消应力热处理";
            proessTypeList.Add(newStep4);

            Model.HandleStep newStep5 = new Model.HandleStep();
            newStep5.Id = "5";
            newStep5.Name = "稳定化处理";
            proessTypeList.Add(newStep5);

            return proessTypeList;

        }

        /// <summary>
        /// 转换热处理工艺类别
        /// </summary>
        public static string ConvertProessTypes(string proessTypes)
        {
            string proessTypeStr = string.Empty;
            // ProessTypes holds Ids joined with '|', and the empty pieces left by leading,
            // trailing or doubled separators are skipped, so "1|4|" becomes "预热,消应力热处理". Every
            // non-empty piece must be one of the listed Ids, because First throws when nothing
            // matches.
            string[] strs = proessTypes.Split('|');
            foreach (var item in strs)
            {
                if (!string.IsNullOrEmpty(item))
                {
                    proessTypeStr += HJGL_PW_JointInfoService.GetProessTypes().Where(x => x.Id == item).First().Name + ",";
                }
            }

            if (!string.IsNullOrEmpty(proessTypeStr))
            {
                // Drops the trailing comma; an input with no Ids gives the empty string.
                proessTypeStr = proessTypeStr.Substring(0, proessTypeStr.LastIndexOf(","));
            }

            return proessTypeStr;
        }

        /// <summary>
        /// 根据ID组串获取焊口编号组串
        /// </summary>
        /// <param name="jotIdList"></param>
        /// <returns></returns>
        public static string ConvertJointCodeString(string jotIdList)
        {
            string jointNos = string.Empty;
            // Example: "idA,idB," becomes "J1,J2" when those IDs load joints numbered J1 and J2.
            // Each non-empty ID is fetched by its own GetJointInfoByJotID query and must exist,
            // because its JOT_JointNo is read directly.
            string[] strs = jotIdList.Split(',');
            foreach (var item in strs)
            {
                if (!string.IsNullOrEmpty(item))
                {
                    jointNos += HJGL_PW_JointInfoService.GetJointInfoByJotID(item).JOT_JointNo + ",";
                }
            }
            if (!string.IsNullOrEmpty(jointNos))
            {
                // Removes the last comma; an input with no IDs yields the empty string.
                jointNos = jointNos.Substring(0, jointNos.LastIndexOf(","));
            }

            return jointNos;
        }

        /// <summary>
        /// 获取焊口信息通过焊口号与管线
        /// </summary>
        /// <param name="jointNo"></param>
        /// <param name="isoId"></param>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public static Model.HJGL_PW_JointInfo GetJointInfoByJointNoAndIsoId(string jointNo, string isoId, string projectId)
        {
            // Matches number, pipeline and project together and returns null when no such joint
            // exists.
            return Funs.DB.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_JointNo == jointNo && e.ISO_ID == isoId && e.ProjectId == projectId);
        }
    }
}
