/*
 * Maps dbo.Sp_WelderOKRateStatistics for LINQ to SQL, keyed by RateId. It carries the film counts
 * and OKRate of Sp_WelderOKRate but has no UnitId, no joint counts and no OKJointRate, so nothing
 * in a row ties it to a unit.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.Sp_WelderOKRateStatistics")]
    public class Sp_WelderOKRateStatistics
    {
        [Column(IsPrimaryKey = true)]
        public string RateId { get; set; }

        [Column]
        public string Years { get; set; }

        [Column]
        public string Months { get; set; }

        [Column]
        public int? TotalFilmNum { get; set; }

        [Column]
        public int? OneToatalFilmNum { get; set; }

        [Column]
        public int? OnePassFilmNum { get; set; }

        [Column]
        public int? OneRepairFilmNum { get; set; }

        [Column]
        public int? TwoRepairFilmNum { get; set; }

        [Column]
        public int? ThreeRepairFilmNum { get; set; }

        [Column]
        public int? CRepairFilmNum { get; set; }

        [Column]
        public int? NoRepairFilmNum { get; set; }

        [Column]
        public int? KPassFilmNum { get; set; }

        [Column]
        public int? RMaterialFilmNum { get; set; }

        /// <summary>
        /// If this is computed in C# from the int? counts, the division truncates unless a value is
        /// cast first: 9 / 10 is 0, but (decimal)9 / 10 is 0.9.
        /// </summary>
        [Column]
        public decimal? OKRate { get; set; }

        [Column]
        public string Remark { get; set; }
    }
}
