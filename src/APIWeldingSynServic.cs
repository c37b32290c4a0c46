/*
 * Returns the welding handover rows of one project drawing, one per joint, from the
 * View_Ext_WeldingSyn view: an existence check runs first, and only when a row matches are all
 * matching rows projected into WeldingSynItem objects ordered by joint number.
 */
using Model;
using System.Collections.Generic;
using System.Linq;
namespace BLL
{
    public static class APIWeldingSynServic
    {
        /// <summary>
        /// 根据项目编码及与球罐管线号获取焊接交工数据列表
        /// </summary>
        /// <param name="projectCode"></param>
        /// <param name="iso_No"></param>
        /// <returns></returns>
        public static List<WeldingSynItem> getWeldingSynList(string projectCode, string iso_No)
        {
            using (var dbE = new Model.SGGLDB(Funs.ConnString))
            {
                //焊接交工数据
                var firstSyn = dbE.View_Ext_WeldingSyn.FirstOrDefault(z => z.ProjectCode == projectCode && z.ISO_ISONO == iso_No);

                if (firstSyn != null)
                {
                    // This query runs on Funs.DB rather than dbE, a separate data context from the
                    // existence check above.
                    var getWeldingSyns = Funs.DB.View_Ext_WeldingSyn.Where(x => x.ProjectCode == projectCode && x.ISO_ISONO == iso_No).OrderBy(x => x.JOT_JointNo).Select(x => new Model.WeldingSynItem
                    {
                        JOT_JointNo = x.JOT_JointNo,
                        ProjectCode = x.ProjectCode,
                        InstallationName = x.InstallationName,
                        ISO_IsoNo = x.ISO_ISONO,
                        JOTY_Name = x.JOTY_Name,
                        STE_Name1 = x.STE_Name1,
                        STE_Name2 = x.STE_Name2,
                        JST_Name = x.JST_Name,
                        JOT_JointAttribute = x.JOT_JointAttribute,
                        WME_Name = x.WME_Name,
                        Dia = x.JOT_Dia,
                        Sch = x.JOT_Sch,
                        IsHot = x.IS_Proess,
                        WeldingDate = x.WeldingDate,
                        CellWelder = x.CellWelder,
                        FloorWelder = x.FloorWelder,
                        CheckType = x.CheckType,
                        CheckStates = x.CheckStates,
                        CheckResult = x.CheckResult,
                    });

                    // ToList runs the query now, so the caller gets materialised items.
                    return getWeldingSyns.ToList();
                }
                else
                {
                    // No match returns null, not an empty list, so callers must check for null.
                    return null;
                }

            }
        }

    }
}
