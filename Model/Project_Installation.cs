/*
 * Maps one row of dbo.Project_Installation, keyed by InstallationId and linked to its project only
 * by the ProjectId string. Dates, weights, IsUsed and SortIndex are all nullable, so each can be
 * null on its own.
 */
using System;
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.Project_Installation")]
    public class Project_Installation
    {
        [Column(IsPrimaryKey = true)]
        public string InstallationId { get; set; }

        [Column]
        public string ProjectId { get; set; }

        [Column]
        public string InstallationCode { get; set; }

        [Column]
        public string InstallationName { get; set; }

        [Column]
        public string ACycle { get; set; }

        [Column]
        public string BCycle { get; set; }

        [Column]
        public string CCycle { get; set; }

        [Column]
        public DateTime? StartDate { get; set; }

        [Column]
        public DateTime? EndDate { get; set; }

        [Column]
        public decimal? Weights { get; set; }

        [Column]
        public decimal? WeightsMoney { get; set; }

        [Column]
        public string Def { get; set; }

        /// <summary>
        /// A query filter of IsUsed == true skips both false and null rows.
        /// </summary>
        [Column]
        public bool? IsUsed { get; set; }

        /// <summary>
        /// In a SQL Server ORDER BY on SortIndex, null values sort ahead of any number.
        /// </summary>
        [Column]
        public int? SortIndex { get; set; }
    }
}
