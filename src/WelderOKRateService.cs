/*
 * Stores and maintains monthly welder pass-rate rows in the Sp_WelderOKRate table through the
 * SGGLDB context read from Funs.DB. Lookups, updates and deletes all find a row by RateId with
 * FirstOrDefault, so a missing key gives null or quietly does nothing rather than throwing. Update
 * and delete load the row and submit on the same context variable, which lets LINQ to SQL change
 * tracking turn the edits into an UPDATE or DELETE. IsExistYearMonth tells whether a year and
 * month already have a row.
 */
using System;
using System.Linq;
using Model;
using System.Security.Cryptography;

namespace BLL
{
    public static class WelderOKRateService
    {

        /// <summary>
        /// 根据主键获取实体对象
        /// </summary>
        /// <param name="rateId"></param>
        /// <returns></returns>
        public static Model.Sp_WelderOKRate GetWelderOKRate(string rateId)
        {
            // Returns null when no row has this RateId; if several rows share it, whichever row
            // the database returns first wins.
            return Funs.DB.Sp_WelderOKRate.FirstOrDefault(e => e.RateId == rateId);
        }
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="welderOKRate"></param>
        public static void AddWelderOKRate(Model.Sp_WelderOKRate welderOKRate)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Sp_WelderOKRate newWelderOKRate = new Model.Sp_WelderOKRate
            {
                RateId = welderOKRate.RateId,
                UnitId = welderOKRate.UnitId,
                Years = welderOKRate.Years,
                Months = welderOKRate.Months,
                TotalFilmNum = welderOKRate.TotalFilmNum,
                OneToatalFilmNum = welderOKRate.OneToatalFilmNum,
                OneToatalJointNum = welderOKRate.OneToatalJointNum,
                OnePassJointNum = welderOKRate.OnePassJointNum,
                OnePassFilmNum = welderOKRate.OnePassFilmNum,
                OneRepairFilmNum = welderOKRate.OneRepairFilmNum,
                TwoRepairFilmNum = welderOKRate.TwoRepairFilmNum,
                ThreeRepairFilmNum = welderOKRate.ThreeRepairFilmNum,
                CRepairFilmNum = welderOKRate.CRepairFilmNum,
                NoRepairFilmNum = welderOKRate.NoRepairFilmNum,
                KPassFilmNum = welderOKRate.KPassFilmNum,
                RMaterialFilmNum = welderOKRate.RMaterialFilmNum,
                OKRate = welderOKRate.OKRate,
                OKJointRate = welderOKRate.OKJointRate,
                Remark = welderOKRate.Remark
            };

            // InsertOnSubmit only queues the row; nothing reaches the database until SubmitChanges
            // runs on the same context.
            db.Sp_WelderOKRate.InsertOnSubmit(newWelderOKRate);
            db.SubmitChanges();
        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="welderOKRate"></param>
        public static void UpdateWelderOKRate(Model.Sp_WelderOKRate welderOKRate)
        {
            Model.SGGLDB db = Funs.DB;
            // The row must be loaded through db so that the assignments below are tracked and
            // written by db.SubmitChanges; a RateId with no row leaves the table untouched.
            Model.Sp_WelderOKRate newWelderOKRate = db.Sp_WelderOKRate.FirstOrDefault(e => e.RateId == welderOKRate.RateId);
            if (newWelderOKRate != null)
            {
                newWelderOKRate.TotalFilmNum = welderOKRate.TotalFilmNum;
                newWelderOKRate.OneToatalFilmNum = welderOKRate.OneToatalFilmNum;
                newWelderOKRate.OneToatalJointNum = welderOKRate.OneToatalJointNum;
                newWelderOKRate.OnePassJointNum = welderOKRate.OnePassJointNum;
                newWelderOKRate.OnePassFilmNum = welderOKRate.OnePassFilmNum;
                newWelderOKRate.OneRepairFilmNum = welderOKRate.OneRepairFilmNum;
                newWelderOKRate.TwoRepairFilmNum = welderOKRate.TwoRepairFilmNum;
                newWelderOKRate.ThreeRepairFilmNum = welderOKRate.ThreeRepairFilmNum;
                newWelderOKRate.CRepairFilmNum = welderOKRate.CRepairFilmNum;
                newWelderOKRate.NoRepairFilmNum = welderOKRate.NoRepairFilmNum;
                newWelderOKRate.KPassFilmNum = welderOKRate.KPassFilmNum;
                newWelderOKRate.RMaterialFilmNum = welderOKRate.RMaterialFilmNum;
                newWelderOKRate.OKRate = welderOKRate.OKRate;
                newWelderOKRate.OKJointRate = welderOKRate.OKJointRate;
                newWelderOKRate.Remark = welderOKRate.Remark;
                db.SubmitChanges();
            }
        }
        /// <summary>
        /// 根据主键删除
        /// </summary>
        /// <param name="rateId"></param>
        public static void DeleteWelderOKRate(string rateId)
        {
            Model.SGGLDB db = Funs.DB;
            // Deleting needs the tracked entity from this same context; an unknown rateId returns
            // without error or submit.
            Model.Sp_WelderOKRate welderOKRate = db.Sp_WelderOKRate.FirstOrDefault(e => e.RateId == rateId);
            if (welderOKRate != null)
            {
                db.Sp_WelderOKRate.DeleteOnSubmit(welderOKRate);
                db.SubmitChanges();
            }
        }

        public static bool IsExistYearMonth(string years, string months)
        {
            bool isExist = false;
            IQueryable<Sp_WelderOKRate> welderOKRates = from x in Funs.DB.Sp_WelderOKRate
                                                        where x.Years == years && x.Months == months
                                                        select x;
            // Count() runs as a SQL count and the result is true when at least one row matches
            // both strings exactly, so a month stored as "05" is not found by "5".
            if (welderOKRates.Count() > 0)
            {
                isExist = true;
            }

            return isExist;
        }
    }
}
