/*
 * Stores how much welding is inspected and at what level, one record per pairing of an execution
 * standard (ExecStandardId) with a piping class (ISC_ID). Each record holds three groups of
 * settings: JotyId, JotyId_C and JotyId_D, each with its own rate and level. Unlike the other
 * services here, adding takes the WeldControlId from the caller rather than generating one. Update
 * and delete find the row by WeldControlId and do nothing if it is absent. The two read helpers
 * answer whether a standard already has records and which record matches a piping class under a
 * standard.
 */
using System;
using System.Linq;
using Model;

namespace BLL
{
    /// <summary>
    /// 管道焊接及无损检测比例
    /// </summary>
    public static class HJGL_WeldControlService
    {
        /// <summary>
        /// 根据ID获取管道焊接及无损检测比例
        /// </summary>
        /// <param name="weldControlId"></param>
        /// <returns></returns>
        public static Model.HJGL_BS_WeldControl GetWeldControlById(string weldControlId)
        {
            // Null when the id matches no record.
            Model.HJGL_BS_WeldControl weldControl = Funs.DB.HJGL_BS_WeldControl.FirstOrDefault(e => e.WeldControlId == weldControlId);
            return weldControl;
        }

        /// <summary>
        /// 添加管道焊接及无损检测比例
        /// </summary>
        /// <param name="weldControl"></param>
        public static void AddWeldControl(Model.HJGL_BS_WeldControl weldControl)
        {
            Model.SGGLDB db = Funs.DB;
            // WeldControlId is copied from the argument, so the caller must set a key that no
            // existing row uses before calling.
            Model.HJGL_BS_WeldControl newWeldControl = new HJGL_BS_WeldControl
            {
                WeldControlId=weldControl.WeldControlId,
                ExecStandardId=weldControl.ExecStandardId,
                ISC_ID=weldControl.ISC_ID,
                JotyId=weldControl.JotyId,
                Joty_Rate=weldControl.Joty_Rate,
                Joty_Level=weldControl.Joty_Level,
                JotyId_C=weldControl.JotyId_C,
                Joty_C_Rate=weldControl.Joty_C_Rate,
                Joty_C_Level=weldControl.Joty_C_Level,
                JotyId_D=weldControl.JotyId_D,
                Joty_D_Rate=weldControl.Joty_D_Rate,
                Joty_D_Level=weldControl.Joty_D_Level
            };
            db.HJGL_BS_WeldControl.InsertOnSubmit(newWeldControl);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改管道焊接及无损检测比例
        /// </summary>
        /// <param name="weldControl"></param>
        public static void UpdateWeldControl(Model.HJGL_BS_WeldControl weldControl)
        {
            Model.SGGLDB db = Funs.DB;
            // All three rate and level groups, plus both links, are overwritten from the argument.
            // A caller that wants to change one group must pass the others unchanged.
            Model.HJGL_BS_WeldControl newWeldControl = db.HJGL_BS_WeldControl.FirstOrDefault(e => e.WeldControlId == weldControl.WeldControlId);
            if (newWeldControl != null)
            {
                newWeldControl.ExecStandardId = weldControl.ExecStandardId;
                newWeldControl.ISC_ID = weldControl.ISC_ID;
                newWeldControl.JotyId = weldControl.JotyId;
                newWeldControl.Joty_Rate = weldControl.Joty_Rate;
                newWeldControl.Joty_Level = weldControl.Joty_Level;
                newWeldControl.JotyId_C = weldControl.JotyId_C;
                newWeldControl.Joty_C_Rate = weldControl.Joty_C_Rate;
                newWeldControl.Joty_C_Level = weldControl.Joty_C_Level;
                newWeldControl.JotyId_D = weldControl.JotyId_D;
                newWeldControl.Joty_D_Rate = weldControl.Joty_D_Rate;
                newWeldControl.Joty_D_Level = weldControl.Joty_D_Level;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 删除管道焊接及无损检测比例
        /// </summary>
        /// <param name="weldControlId"></param>
        public static void DeleteWeldControlById(string weldControlId)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_BS_WeldControl weldControl = db.HJGL_BS_WeldControl.FirstOrDefault(e => e.WeldControlId == weldControlId);
            if (weldControl != null)
            {
                db.HJGL_BS_WeldControl.DeleteOnSubmit(weldControl);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 验证该执行标准是否已经录入
        /// </summary>
        /// <param name="execStandardId"></param>
        /// <returns></returns>
        public static int GetWeldControlByExecStandardId(string execStandardId)
        {
            // Returns a count instead of a bool: 0 means the standard has no records yet, and any
            // higher number is how many rows use it.
            var m = Funs.DB.HJGL_BS_WeldControl.Where(x => x.ExecStandardId== execStandardId).Count();
            return m;
        }

        /// <summary>
        /// 通过单线图配置项获取计算
        /// </summary>
        /// <param name="isc_id"></param>
        /// <param name="execStandardId"></param>
        /// <returns></returns>
        public static HJGL_BS_WeldControl GEtWeldControlByISCIDAndExecStandardId(string isc_id, string execStandardId = "")
        {
            // Both values must match. With execStandardId left at its default, a row is found only
            // if its stored ExecStandardId equals that same default. The result is null when no
            // row matches.
            return Funs.DB.HJGL_BS_WeldControl.FirstOrDefault(e => e.ISC_ID == isc_id && e.ExecStandardId == execStandardId);
        }
    }
}
