/*
 * Maps dbo.Project_Unit rows that tie a UnitId to a ProjectId, with an optional work area, type,
 * range, phone number and in and out times.
 */
using System;
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.Project_Unit")]
    public class Project_Unit
    {
        [Column(IsPrimaryKey = true)]
        public string ProjectUnitId { get; set; }

        [Column]
        public string ProjectId { get; set; }

        [Column]
        public string UnitId { get; set; }

        [Column]
        public string UnitType { get; set; }

        [Column]
        public string WorkAreaId { get; set; }

        /// <summary>
        /// InTime and OutTime are nullable, and a null value matches no date comparison in a query.
        /// </summary>
        [Column]
        public DateTime? InTime { get; set; }

        [Column]
        public DateTime? OutTime { get; set; }

        [Column]
        public string ProjectRange { get; set; }

        [Column]
        public string Phone { get; set; }
    }
}
