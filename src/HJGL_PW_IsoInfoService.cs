/*
 * Reads and writes HJGL_PW_IsoInfo rows through the LINQ to SQL context returned by Funs.DB.
 * Records can be looked up by ISO_ID or by ISO number within a project, and a number can be
 * checked for duplicates before saving. Writes copy fields onto an entity and then call
 * SubmitChanges on the same local context. Deleting a record also removes its HJGL_PW_JointInfo
 * rows. The count methods report how many ISO records reference a given unit, SER_ID, BAW_ID,
 * STE_ID or ISC_ID, so zero means the id is unused by this table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Model;
using System.Linq;

namespace BLL
{
    /// <summary>
    /// ISO表单信息服务类
    /// </summary>
    public static class HJGL_PW_IsoInfoService
    {
        /// <summary>
        /// 根据ISO表单Id 查找相应的ISO表单
        /// </summary>
        /// <param name="isoInfoId"></param>
        /// <returns></returns>
        public static Model.HJGL_PW_IsoInfo GetIsoInfoByIsoInfoId(string isoInfoId)
        {
            // FirstOrDefault returns null when no row has this ISO_ID, so callers must check the
            // result before using it.
            return Funs.DB.HJGL_PW_IsoInfo.FirstOrDefault(e => e.ISO_ID == isoInfoId);
        }

        /// <summary>
        /// 判断ISO表单号是否存在
        /// </summary>
        /// <param name="isoNo"></param>
        /// <param name="projectId"></param>
        /// <param name="ISO_ID"></param>
        /// <returns></returns>
        public static bool IsExistIsoInfoCode(string isoNo, string projectId, string ISO_ID)
        {
            // A null ISO_ID is the add case: any row in the project with this number counts as a
            // duplicate. A non-null ISO_ID is the edit case: that record is excluded, so saving it
            // under its own number is not reported. For example, editing record "A" that holds
            // number "P-1" returns true only if another row in the same project also holds "P-1".
            HJGL_PW_IsoInfo isoInfo = Funs.DB.HJGL_PW_IsoInfo.FirstOrDefault(x => x.ISO_IsoNo == isoNo && x.ProjectId == projectId && (ISO_ID == null || x.ISO_ID != ISO_ID));

            // The branch only turns "a matching row was found" into the boolean result.
            if (isoInfo != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 添加ISO表单信息
        /// </summary>
        /// <param name="isoInfo"></param>
        public static void AddIsoInfo(HJGL_PW_IsoInfo isoInfo)
        {
            SGGLDB db = Funs.DB;
            // The caller's object is not inserted itself; its fields are copied onto a fresh
            // entity, so any column not listed below is left at its default. ISO_ID is taken from
            // the caller, and no key is generated here, so the caller must supply it.
            HJGL_PW_IsoInfo newisoInfo = new HJGL_PW_IsoInfo();
            newisoInfo.ISO_ID = isoInfo.ISO_ID;
            newisoInfo.ProjectId = isoInfo.ProjectId;
            newisoInfo.BSU_ID = isoInfo.BSU_ID;
            newisoInfo.SER_ID = isoInfo.SER_ID;
            newisoInfo.BAW_ID = isoInfo.BAW_ID;
            newisoInfo.ISO_IsoNo = isoInfo.ISO_IsoNo;
            newisoInfo.ISO_TotalDin = isoInfo.ISO_TotalDin;
            newisoInfo.ISO_Paint = isoInfo.ISO_Paint;
            newisoInfo.ISO_Insulator = isoInfo.ISO_Insulator;
            newisoInfo.STE_ID = isoInfo.STE_ID;
            newisoInfo.ISO_Executive = isoInfo.ISO_Executive;
            newisoInfo.ISO_Dia = isoInfo.ISO_Dia;
            newisoInfo.ISO_Sch = isoInfo.ISO_Sch;
            newisoInfo.ISO_Modifier = isoInfo.ISO_Modifier;
            newisoInfo.ISO_ModifyDate = isoInfo.ISO_ModifyDate;
            newisoInfo.ISO_Creator = isoInfo.ISO_Creator;
            newisoInfo.ISO_CreateDate = isoInfo.ISO_CreateDate;
            newisoInfo.ISO_DesignPress = isoInfo.ISO_DesignPress;
            newisoInfo.ISO_DesignTemperature = isoInfo.ISO_DesignTemperature;
            newisoInfo.ISO_TestPress = isoInfo.ISO_TestPress;
            newisoInfo.ISO_TestTemperature = isoInfo.ISO_TestTemperature;
            newisoInfo.ISC_ID = isoInfo.ISC_ID;
            newisoInfo.ISO_Remark = isoInfo.ISO_Remark;
            newisoInfo.MaterialStandardId = isoInfo.MaterialStandardId;
            newisoInfo.PressureTestPackageNo = isoInfo.PressureTestPackageNo;
            newisoInfo.OperatingPressure = isoInfo.OperatingPressure;
            newisoInfo.OperatingTemperature = isoInfo.OperatingTemperature;
            newisoInfo.PipeLineClass = isoInfo.PipeLineClass;
            newisoInfo.PipeLineLength = isoInfo.PipeLineLength;
            newisoInfo.LeakageTest = isoInfo.LeakageTest;
            newisoInfo.TestCategoryNum = isoInfo.TestCategoryNum;
            newisoInfo.IsHot = isoInfo.IsHot;
            newisoInfo.IsHotType = isoInfo.IsHotType;
            newisoInfo.Joty_B_Rate = isoInfo.Joty_B_Rate;
            newisoInfo.Joty_C_Rate = isoInfo.Joty_C_Rate;
            newisoInfo.Joty_D_Rate = isoInfo.Joty_D_Rate;
            newisoInfo.Joty_B_Level = isoInfo.Joty_B_Level;
            newisoInfo.Joty_C_Level = isoInfo.Joty_C_Level;
            newisoInfo.Joty_D_Level = isoInfo.Joty_D_Level;
            newisoInfo.Specification = isoInfo.Specification;
            // InsertOnSubmit only queues the row; it is written when SubmitChanges runs on the
            // same context.
            db.HJGL_PW_IsoInfo.InsertOnSubmit(newisoInfo);
            db.SubmitChanges();
        }
        /// <summary>
        /// 修改ISO表单信息
        /// </summary>
        /// <param name="isoInfo"></param>
        public static void UpdateIsoInfo(HJGL_PW_IsoInfo isoInfo)
        {
            SGGLDB db = Funs.DB;
            // The stored row is loaded by the caller's ISO_ID so changes go onto a tracked entity.
            // If no row matches, the method does nothing and reports nothing.
            HJGL_PW_IsoInfo newisoInfo = db.HJGL_PW_IsoInfo.FirstOrDefault(e => e.ISO_ID == isoInfo.ISO_ID);
            if (newisoInfo != null)
            {
                // ISO_ID and ProjectId are not copied, so an update cannot move a record to
                // another project. Creator and creation date are overwritten with whatever the
                // caller passes, so the caller must carry the stored values over to keep them.
                newisoInfo.BSU_ID = isoInfo.BSU_ID;
                newisoInfo.SER_ID = isoInfo.SER_ID;
                newisoInfo.BAW_ID = isoInfo.BAW_ID;
                newisoInfo.ISO_IsoNo = isoInfo.ISO_IsoNo;
                newisoInfo.ISO_TotalDin = isoInfo.ISO_TotalDin;
                newisoInfo.ISO_Paint = isoInfo.ISO_Paint;
                newisoInfo.ISO_Insulator = isoInfo.ISO_Insulator;
                newisoInfo.STE_ID = isoInfo.STE_ID;
                newisoInfo.ISO_Executive = isoInfo.ISO_Executive;
                newisoInfo.ISO_Dia = isoInfo.ISO_Dia;
                newisoInfo.ISO_Sch = isoInfo.ISO_Sch;
                newisoInfo.ISO_Modifier = isoInfo.ISO_Modifier;
                newisoInfo.ISO_ModifyDate = isoInfo.ISO_ModifyDate;
                newisoInfo.ISO_Creator = isoInfo.ISO_Creator;
                newisoInfo.ISO_CreateDate = isoInfo.ISO_CreateDate;
                newisoInfo.ISO_DesignPress = isoInfo.ISO_DesignPress;
                newisoInfo.ISO_DesignTemperature = isoInfo.ISO_DesignTemperature;
                newisoInfo.ISO_TestPress = isoInfo.ISO_TestPress;
                newisoInfo.ISO_TestTemperature = isoInfo.ISO_TestTemperature;
                newisoInfo.ISC_ID = isoInfo.ISC_ID;
                newisoInfo.ISO_Remark = isoInfo.ISO_Remark;

                newisoInfo.MaterialStandardId = isoInfo.MaterialStandardId;
                newisoInfo.PressureTestPackageNo = isoInfo.PressureTestPackageNo;
                newisoInfo.OperatingPressure = isoInfo.OperatingPressure;
                newisoInfo.OperatingTemperature = isoInfo.OperatingTemperature;
                newisoInfo.PipeLineClass = isoInfo.PipeLineClass;
                newisoInfo.PipeLineLength = isoInfo.PipeLineLength;
                newisoInfo.LeakageTest = isoInfo.LeakageTest;
                newisoInfo.TestCategoryNum = isoInfo.TestCategoryNum;
                newisoInfo.IsHot = isoInfo.IsHot;
                newisoInfo.IsHotType = isoInfo.IsHotType;
                newisoInfo.Specification = isoInfo.Specification;
                newisoInfo.Joty_B_Rate = isoInfo.Joty_B_Rate;
                newisoInfo.Joty_C_Rate = isoInfo.Joty_C_Rate;
                newisoInfo.Joty_D_Rate = isoInfo.Joty_D_Rate;
                newisoInfo.Joty_B_Level = isoInfo.Joty_B_Level;
                newisoInfo.Joty_C_Level = isoInfo.Joty_C_Level;
                newisoInfo.Joty_D_Level = isoInfo.Joty_D_Level;

                // SubmitChanges writes the column changes made to the tracked entity above.
                db.SubmitChanges();
            }
        }


        /// <summary>
        /// Unlike UpdateIsoInfo, this copies only eight fields (STE_ID, diameter, schedule, test
        /// pressure, SER_ID, design temperature, design pressure, ISC_ID) and leaves every other
        /// stored column as it is. A missing ISO_ID again makes it a silent no-op.
        /// </summary>
        public static void UpdateExportIso(HJGL_PW_IsoInfo isoInfo)
        {
            SGGLDB db = Funs.DB;
            HJGL_PW_IsoInfo newisoInfo = db.HJGL_PW_IsoInfo.FirstOrDefault(e => e.ISO_ID == isoInfo.ISO_ID);
            if (newisoInfo != null)
            {
                newisoInfo.STE_ID = isoInfo.STE_ID;
                newisoInfo.ISO_Dia = isoInfo.ISO_Dia;
                newisoInfo.ISO_Sch = isoInfo.ISO_Sch;
                newisoInfo.ISO_TestPress = isoInfo.ISO_TestPress;
                newisoInfo.SER_ID = isoInfo.SER_ID;
                newisoInfo.ISO_DesignTemperature = isoInfo.ISO_DesignTemperature;
                newisoInfo.ISO_DesignPress = isoInfo.ISO_DesignPress;
                newisoInfo.ISC_ID = isoInfo.ISC_ID;
                db.SubmitChanges();
            }
        }
        /// <summary>
        /// 根据ISO表单Id 删除相应的ISO表单
        /// </summary>
        /// <param name="isoInfoId"></param>
        public static void DeleteIsoInfo(string isoInfoId)
        {
            SGGLDB db = Funs.DB;
            HJGL_PW_IsoInfo isoInfo = db.HJGL_PW_IsoInfo.FirstOrDefault(e => e.ISO_ID == isoInfoId);
            // The joint query is deferred: building it here runs nothing, and it is only executed
            // when DeleteAllOnSubmit enumerates it.
            var jointList = db.HJGL_PW_JointInfo.Where(e => e.ISO_ID == isoInfoId);
            if (isoInfo != null)
            {
                // The joints that reference this ISO_ID are queued together with the ISO row, and
                // both deletions are sent in one SubmitChanges call, which LINQ to SQL wraps in a
                // transaction when none is already active. If the ISO row does not exist, no
                // joints are touched.
                db.HJGL_PW_JointInfo.DeleteAllOnSubmit(jointList);
                db.HJGL_PW_IsoInfo.DeleteOnSubmit(isoInfo);
                db.SubmitChanges();
            }
        }
        /// <summary>
        /// 查询单位数量
        /// </summary>
        /// <param name="unitId"></param>
        /// <returns></returns>
        public static int GetIsoInfoByUnitId(string unitId)
        {
            // Every matching row is loaded into memory by ToList and then counted, so the cost
            // grows with the number of references. The result counts ISO records whose BSU_ID
            // equals unitId.
            List<HJGL_PW_IsoInfo> datas = Funs.DB.HJGL_PW_IsoInfo.Where(x => x.BSU_ID == unitId).ToList();
            return datas.Count();
        }
        /// <summary>
        /// 查询工序数量
        /// </summary>
        /// <param name="serId"></param>
        /// <returns></returns>
        public static int GetIsoInfoBySerID(string serId)
        {
            // This uses the same load-then-count pattern as the unit count, but on the SER_ID
            // column.
            List<HJGL_PW_IsoInfo> datas = Funs.DB.HJGL_PW_IsoInfo.Where(x => x.SER_ID == serId).ToList();
            return datas.Count();
        }



        /// <summary>
        /// 查询焊评数量
        /// </summary>
        /// <param name="bawId"></param>
        /// <returns></returns>
        public static int GetIsoInfoByBawId(string bawId)
        {
            // This uses the same load-then-count pattern, on the BAW_ID column.
            List<HJGL_PW_IsoInfo> datas = Funs.DB.HJGL_PW_IsoInfo.Where(x => x.BAW_ID == bawId).ToList();
            return datas.Count();
        }
        /// <summary>
        /// 查询管线等级数量
        /// </summary>
        /// <param name="steId"></param>
        /// <returns></returns>
        public static int GetIsoInfoBySteId(string steId)
        {
            // This uses the same load-then-count pattern, on the STE_ID column.
            List<HJGL_PW_IsoInfo> datas = Funs.DB.HJGL_PW_IsoInfo.Where(x => x.STE_ID == steId).ToList();
            return datas.Count();
        }
        /// <summary>
        /// 查询热处理方法
        /// </summary>
        /// <param name="iscId"></param>
        /// <returns></returns>
        public static int GetIsoInfoByISCID(string iscId)
        {
            // This uses the same load-then-count pattern, on the ISC_ID column.
            List<HJGL_PW_IsoInfo> datas = Funs.DB.HJGL_PW_IsoInfo.Where(x => x.ISC_ID == iscId).ToList();
            return datas.Count();
        }

        /// <summary>
        /// 根据ISO表单找相应的ISO表单
        /// </summary>
        /// <param name="isoNo"></param>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public static Model.HJGL_PW_IsoInfo GetIsoInfoByIsoNo(string isoNo, string projectId)
        {
            // No record is excluded here, unlike in IsExistIsoInfoCode. It returns null when the
            // project has no such number. If several rows share the number, it returns whichever
            // one the database yields first.
            return Funs.DB.HJGL_PW_IsoInfo.FirstOrDefault(e => e.ISO_IsoNo == isoNo && e.ProjectId == projectId);
        }
    }
}
