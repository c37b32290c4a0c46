using System;
using System.Linq;
using Model;
using Xunit;

namespace BLL.Tests
{
    public class WelderOKRateTests : WebTest
    {
        [Fact]
        public void WeldRecordsAreAddedUpdatedAndDeleted()
        {
            string welder = NewId();
            var record = new WeldRecordIn { WeldRecordInId = NewId(), WelderId = welder, WeldMothed = "GTAW", QualifiedProjectCode = "Q1", WeldingDate = new DateTime(2026, 6, 1), ProjectCode = "P1", WeldJoint = "J1" };
            WeldRecordInService.AddWeldRecor(record);
            Web.BeginRequest();
            Assert.Equal(record.WeldRecordInId, WeldRecordInService.GetWeldRecorByWelderId(welder).WeldRecordInId);
            Assert.Null(WeldRecordInService.GetWeldRecorByWelderId(NewId()));

            WeldRecordInService.UpdateWeldRecor(new WeldRecordIn { WeldRecordInId = record.WeldRecordInId, WelderId = welder, WeldMothed = "SMAW", WeldingDate = new DateTime(2026, 6, 2) });
            Web.BeginRequest();
            var stored = WeldRecordInService.GetWeldRecorById(record.WeldRecordInId);
            Assert.Equal("SMAW", stored.WeldMothed);
            Assert.Null(stored.WeldJoint);

            WeldRecordInService.DeleteWeldRecorById(record.WeldRecordInId);
            Web.BeginRequest();
            Assert.Null(WeldRecordInService.GetWeldRecorById(record.WeldRecordInId));
        }

        [Fact]
        public void PassRatesAreAddedWithANewKeyUpdatedAndDeleted()
        {
            string unitId = NewId();
            // Adding keeps only the unit; the row gets a key of its own, also for two rows in one unit of work.
            WelderOKRateService.AddWelderOKRate(new Sp_WelderOKRate { RateId = "ignored", UnitId = unitId, Years = "2026", Remark = "r" });
            WelderOKRateService.AddWelderOKRate(new Sp_WelderOKRate { UnitId = unitId });
            Web.BeginRequest();
            var rows = Funs.DB.Sp_WelderOKRate.Where(x => x.UnitId == unitId).ToList();
            Assert.Equal(2, rows.Count);
            Assert.DoesNotContain(rows, x => string.IsNullOrEmpty(x.RateId) || x.RateId == "ignored" || x.Years != null || x.Remark != null);
            string rateId = rows[0].RateId;

            WelderOKRateService.UpdateWelderOKRate(new Sp_WelderOKRate { RateId = rateId, UnitId = NewId(), Years = "2025", TotalFilmNum = 40, OnePassFilmNum = 38, OnePassJointNum = 9, OKRate = 95.00M, OKJointRate = 90.5M, Remark = "May" });
            Web.BeginRequest();
            var stored = WelderOKRateService.GetWelderOKRate(rateId);
            Assert.Equal(40, stored.TotalFilmNum);
            Assert.Equal(unitId, stored.UnitId);
            Assert.Null(stored.Years);

            WelderOKRateService.DeleteWelderOKRate(rateId);
            Web.BeginRequest();
            Assert.Null(WelderOKRateService.GetWelderOKRate(rateId));
            Assert.Single(Funs.DB.Sp_WelderOKRate.Where(x => x.UnitId == unitId));
        }

        [Fact]
        public void AMonthHasPassRatesWhenARowHoldsItsYearAndMonth()
        {
            string year = "Y" + NewId();
            Funs.DB.Sp_WelderOKRate.InsertOnSubmit(new Sp_WelderOKRate { Years = year, Months = "05" });
            Funs.DB.Sp_WelderOKRateStatistics.InsertOnSubmit(new Sp_WelderOKRateStatistics { Years = year, Months = "06" });
            Funs.DB.SubmitChanges();
            Web.BeginRequest();
            Assert.True(WelderOKRateService.IsExistYearMonth(year, "05"));
            Assert.False(WelderOKRateService.IsExistYearMonth(year, "5"));
            Assert.False(WelderOKRateService.IsExistYearMonth(year, "06"));
            Assert.True(WelderOKRateStatisticsService.IsExistYearMonth(year, "06"));
            Assert.False(WelderOKRateStatisticsService.IsExistYearMonth(year, "05"));
        }

        [Fact]
        public void PassRateStatisticsAreAddedUpdatedAndDeleted()
        {
            var before = Funs.DB.Sp_WelderOKRateStatistics.Select(x => x.RateId).ToList();
            WelderOKRateStatisticsService.AddWelderOKRateStatistics(new Sp_WelderOKRateStatistics { Years = "2026", Remark = "r" });
            Web.BeginRequest();
            var row = Funs.DB.Sp_WelderOKRateStatistics.ToList().Single(x => !before.Contains(x.RateId));
            Assert.Null(row.Years);

            string year = "Y" + NewId();
            WelderOKRateStatisticsService.UpdateWelderOKRateStatistics(new Sp_WelderOKRateStatistics { RateId = row.RateId, Years = year, TotalFilmNum = 20, KPassFilmNum = 1, OKRate = 97.5M, Remark = "June" });
            Web.BeginRequest();
            var stored = WelderOKRateStatisticsService.GetWelderOKRateStatistics(row.RateId);
            Assert.Equal(20, stored.TotalFilmNum);
            Assert.Null(stored.Years);

            WelderOKRateStatisticsService.DeleteWelderOKRateStatistics(row.RateId);
            Web.BeginRequest();
            Assert.Null(WelderOKRateStatisticsService.GetWelderOKRateStatistics(row.RateId));
        }
    }
}
