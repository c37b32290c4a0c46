/*
 * Tests for the weld-record service and the two pass-rate services, the monthly rates and their
 * statistics, working through Funs.DB. Each test adds a record through a service and calls
 * Web.BeginRequest before reading it back. It then updates the record with a sparse object to show
 * which columns change, and deletes it. Years values carry a fresh id, so the year-and-month
 * checks can only match rows the test wrote itself.
 */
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
            // A fresh welder id means GetWeldRecorByWelderId can find only the record added here.
            string welder = NewId();
            var record = new WeldRecordIn { WeldRecordInId = NewId(), WelderId = welder, WeldMothed = "GTAW", QualifiedProjectCode = "Q1", WeldingDate = new DateTime(2026, 6, 1), ProjectCode = "P1", WeldJoint = "J1" };
            WeldRecordInService.AddWeldRecor(record);
            Web.BeginRequest();
            Assert.Equal(record.WeldRecordInId, WeldRecordInService.GetWeldRecorByWelderId(welder).WeldRecordInId);
            // An unknown welder id gives null, not an empty record.
            Assert.Null(WeldRecordInService.GetWeldRecorByWelderId(NewId()));

            // The update object leaves WeldJoint, QualifiedProjectCode and ProjectCode unset. The
            // stored row takes SMAW from it and its WeldJoint comes back null, so a caller must
            // pass every field it wants to keep.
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
        public void PassRatesAreAddedUnderTheCallersKeyUpdatedAndDeleted()
        {
            // Prefixing the year with "Y" and a fresh id keeps other rows' years from matching, so
            // a true IsExistYearMonth can only come from this row.
            string unitId = NewId(), rateId = NewId(), year = "Y" + NewId();
            WelderOKRateService.AddWelderOKRate(new Sp_WelderOKRate { RateId = rateId, UnitId = unitId, Years = year, Months = "05", TotalFilmNum = 30, OneToatalJointNum = 8, OKRate = 90M, OKJointRate = 87.5M, Remark = "r" });
            Web.BeginRequest();
            var added = WelderOKRateService.GetWelderOKRate(rateId);
            // All fields are compared in one array so that a failure shows every column at once.
            Assert.Equal(new object[] { unitId, year, "05", 30, 8, 90M, 87.5M, "r" }, new object[] { added.UnitId, added.Years, added.Months, added.TotalFilmNum, added.OneToatalJointNum, added.OKRate, added.OKJointRate, added.Remark });
            Assert.True(WelderOKRateService.IsExistYearMonth(year, "05"));

            // The update passes a new UnitId and Years "2025", but the stored row keeps the
            // originals. The rows below show that only the measured figures such as TotalFilmNum
            // change, so an update cannot move a rate to another unit or year.
            WelderOKRateService.UpdateWelderOKRate(new Sp_WelderOKRate { RateId = rateId, UnitId = NewId(), Years = "2025", TotalFilmNum = 40, OnePassFilmNum = 38, OnePassJointNum = 9, OKRate = 95.00M, OKJointRate = 90.5M, Remark = "May" });
            Web.BeginRequest();
            var stored = WelderOKRateService.GetWelderOKRate(rateId);
            Assert.Equal(40, stored.TotalFilmNum);
            Assert.Equal(unitId, stored.UnitId);
            Assert.Equal(year, stored.Years);

            WelderOKRateService.DeleteWelderOKRate(rateId);
            Web.BeginRequest();
            Assert.Null(WelderOKRateService.GetWelderOKRate(rateId));
        }

        [Fact]
        public void AMonthHasPassRatesWhenARowHoldsItsYearAndMonth()
        {
            string year = "Y" + NewId();
            // Rows go straight into both tables, with different months, to show that each
            // service's IsExistYearMonth looks only at its own table.
            Funs.DB.Sp_WelderOKRate.InsertOnSubmit(new Sp_WelderOKRate { RateId = NewId(), Years = year, Months = "05" });
            Funs.DB.Sp_WelderOKRateStatistics.InsertOnSubmit(new Sp_WelderOKRateStatistics { RateId = NewId(), Years = year, Months = "06" });
            Funs.DB.SubmitChanges();
            Web.BeginRequest();
            Assert.True(WelderOKRateService.IsExistYearMonth(year, "05"));
            // Months is matched as stored text, so "5" does not find the row saved as "05".
            Assert.False(WelderOKRateService.IsExistYearMonth(year, "5"));
            Assert.False(WelderOKRateService.IsExistYearMonth(year, "06"));
            Assert.True(WelderOKRateStatisticsService.IsExistYearMonth(year, "06"));
            Assert.False(WelderOKRateStatisticsService.IsExistYearMonth(year, "05"));
        }

        [Fact]
        public void PassRateStatisticsAreAddedUnderTheCallersKeyUpdatedAndDeleted()
        {
            string rateId = NewId(), year = "Y" + NewId();
            WelderOKRateStatisticsService.AddWelderOKRateStatistics(new Sp_WelderOKRateStatistics { RateId = rateId, Years = year, Months = "05", TotalFilmNum = 30, OKRate = 90M, Remark = "r" });
            Web.BeginRequest();
            var added = WelderOKRateStatisticsService.GetWelderOKRateStatistics(rateId);
            Assert.Equal(new object[] { year, "05", 30, 90M, "r" }, new object[] { added.Years, added.Months, added.TotalFilmNum, added.OKRate, added.Remark });
            Assert.True(WelderOKRateStatisticsService.IsExistYearMonth(year, "05"));

            // As with the monthly rates, the new Years value is not copied, while TotalFilmNum
            // changes from 30 to 20.
            WelderOKRateStatisticsService.UpdateWelderOKRateStatistics(new Sp_WelderOKRateStatistics { RateId = rateId, Years = "2025", TotalFilmNum = 20, KPassFilmNum = 1, OKRate = 97.5M, Remark = "June" });
            Web.BeginRequest();
            var stored = WelderOKRateStatisticsService.GetWelderOKRateStatistics(rateId);
            Assert.Equal(20, stored.TotalFilmNum);
            Assert.Equal(year, stored.Years);

            WelderOKRateStatisticsService.DeleteWelderOKRateStatistics(rateId);
            Web.BeginRequest();
            Assert.Null(WelderOKRateStatisticsService.GetWelderOKRateStatistics(rateId));
        }
    }
}
