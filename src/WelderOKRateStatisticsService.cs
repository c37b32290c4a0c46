/*
 * Keeps monthly welder pass-rate statistics rows in Sp_WelderOKRateStatistics, much like the
 * per-welder rate service but without joint counts. Every lookup, update and delete finds a row by
 * RateId through FirstOrDefault on the SGGLDB context from Funs.DB, so an unknown key gives null
 * or does nothing. Updates copy the film counts, OKRate and Remark onto the tracked row and submit
 * them on the same context.
 */
using System;
using System.Linq;
using Model;
using System.Security.Cryptography;

namespace BLL
{
    public static class WelderOKRateStatisticsService
    {

        /// <summary>
        /// 根据主键获取实体对象
        /// </summary>
        /// <param name="rateId"></param>
        /// <returns></returns>
        public static Model.Sp_WelderOKRateStatistics GetWelderOKRateStatistics(string rateId)
        {
            // Gives null when no statistics row carries this RateId.
            return Funs.DB.Sp_WelderOKRateStatistics.FirstOrDefault(e => e.RateId == rateId);
        }

        public static bool IsExistYearMonth(string years, string months)
        {
            bool isExist = false;
            IQueryable<Sp_WelderOKRateStatistics> welderOKRates = from x in Funs.DB.Sp_WelderOKRateStatistics
                                                                  where x.Years == years && x.Months == months
                                                                  select x;
            // True means a row already exists for this year and month pair; both values must match
            // the stored strings exactly, and one match or many give the same answer.
            if (welderOKRates.Count() > 0)
            {
                isExist = true;
            }

            return isExist;
        }
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="welderOKRateStatistics"></param>
        public static void AddWelderOKRateStatistics(Model.Sp_WelderOKRateStatistics welderOKRateStatistics)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Sp_WelderOKRateStatistics newWelderOKRate = new Model.Sp_WelderOKRateStatistics
            {
                RateId = welderOKRateStatistics.RateId,
                Years = welderOKRateStatistics.Years,
                Months = welderOKRateStatistics.Months,
                TotalFilmNum = welderOKRateStatistics.TotalFilmNum,
                OneToatalFilmNum = welderOKRateStatistics.OneToatalFilmNum,
                OnePassFilmNum = welderOKRateStatistics.OnePassFilmNum,
                OneRepairFilmNum = welderOKRateStatistics.OneRepairFilmNum,
                TwoRepairFilmNum = welderOKRateStatistics.TwoRepairFilmNum,
                ThreeRepairFilmNum = welderOKRateStatistics.ThreeRepairFilmNum,
                CRepairFilmNum = welderOKRateStatistics.CRepairFilmNum,
                NoRepairFilmNum = welderOKRateStatistics.NoRepairFilmNum,
                KPassFilmNum = welderOKRateStatistics.KPassFilmNum,
                RMaterialFilmNum = welderOKRateStatistics.RMaterialFilmNum,
                OKRate = welderOKRateStatistics.OKRate,
                Remark = welderOKRateStatistics.Remark
            };

            // The row is only queued by InsertOnSubmit and is written when SubmitChanges runs on
            // the same db instance.
            db.Sp_WelderOKRateStatistics.InsertOnSubmit(newWelderOKRate);
            db.SubmitChanges();
        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="welderOKRateStatistics"></param>
        public static void UpdateWelderOKRateStatistics(Model.Sp_WelderOKRateStatistics welderOKRateStatistics)
        {
            Model.SGGLDB db = Funs.DB;
            // Loading through db makes the assignments below tracked changes; only the listed
            // columns are copied, so the stored RateId, Years and Months stay as they were.
            Model.Sp_WelderOKRateStatistics newWelderOKRate = db.Sp_WelderOKRateStatistics.FirstOrDefault(e => e.RateId == welderOKRateStatistics.RateId);
            if (newWelderOKRate != null)
            {
                newWelderOKRate.TotalFilmNum = welderOKRateStatistics.TotalFilmNum;
                newWelderOKRate.OneToatalFilmNum = welderOKRateStatistics.OneToatalFilmNum;
                newWelderOKRate.OnePassFilmNum = welderOKRateStatistics.OnePassFilmNum;
                newWelderOKRate.OneRepairFilmNum = welderOKRateStatistics.OneRepairFilmNum;
                newWelderOKRate.TwoRepairFilmNum = welderOKRateStatistics.TwoRepairFilmNum;
                newWelderOKRate.ThreeRepairFilmNum = welderOKRateStatistics.ThreeRepairFilmNum;
                newWelderOKRate.CRepairFilmNum = welderOKRateStatistics.CRepairFilmNum;
                newWelderOKRate.NoRepairFilmNum = welderOKRateStatistics.NoRepairFilmNum;
                newWelderOKRate.KPassFilmNum = welderOKRateStatistics.KPassFilmNum;
                newWelderOKRate.RMaterialFilmNum = welderOKRateStatistics.RMaterialFilmNum;
                newWelderOKRate.OKRate = welderOKRateStatistics.OKRate;
                newWelderOKRate.Remark = welderOKRateStatistics.Remark;
                db.SubmitChanges();
            }
        }
        /// <summary>
        /// 根据主键删除
        /// </summary>
        /// <param name="Id"></param>
        public static void DeleteWelderOKRateStatistics(string Id)
        {
            Model.SGGLDB db = Funs.DB;
            // An Id with no matching row returns without submitting anything.
            Model.Sp_WelderOKRateStatistics welderOKRate = db.Sp_WelderOKRateStatistics.FirstOrDefault(e => e.RateId == Id);
            if (welderOKRate != null)
            {
                db.Sp_WelderOKRateStatistics.DeleteOnSubmit(welderOKRate);
                db.SubmitChanges();
            }
        }
    }
}
