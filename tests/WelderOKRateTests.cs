using System;
using System.Linq;
using Model;
using Xunit;

namespace BLL.Tests
{
    public class WelderOKRateTests : WebTest
    {
        [Fact]
        public void PassRateRowsGetTheirKeyFromTheDatabase()
        {
            string unitId = SQLHelper.GetNewID();
            WelderOKRateService.AddWelderOKRate(new Sp_WelderOKRate { UnitId = unitId });
            WelderOKRateService.AddWelderOKRate(new Sp_WelderOKRate { UnitId = unitId });
            WelderOKRateStatisticsService.AddWelderOKRateStatistics(new Sp_WelderOKRateStatistics());
            Web.BeginRequest();
            var row = Funs.DB.Sp_WelderOKRate.Where(x => x.UnitId == unitId).ToList()[1];
            Assert.False(string.IsNullOrEmpty(row.RateId));
        }
    }
}
