/*
 * Maps the view dbo.View_Ext_WeldingSyn for LINQ to SQL, keyed by JOT_ID. Each row carries project
 * and ISO numbers, the joint number, the installation, names, diameter, schedule, welding date,
 * welders and check fields. WeldingSynItem holds the same fields without the key.
 */
using System;
using System.Data.Linq.Mapping;

namespace Model
{
    /// <summary>
    /// One row per joint with the names the welding handover data needs.
    /// </summary>
    [Table(Name = "dbo.View_Ext_WeldingSyn")]
    public class View_Ext_WeldingSyn
    {
        /// <summary>
        /// JOT_ID is the only key, so two view rows with the same JOT_ID come back from one
        /// DataContext as a single tracked object.
        /// </summary>
        [Column(IsPrimaryKey = true)]
        public string JOT_ID { get; set; }

        [Column]
        public string ProjectCode { get; set; }

        [Column]
        public string ISO_ISONO { get; set; }

        [Column]
        public string JOT_JointNo { get; set; }

        [Column]
        public string InstallationName { get; set; }

        [Column]
        public string JOTY_Name { get; set; }

        [Column]
        public string STE_Name1 { get; set; }

        [Column]
        public string STE_Name2 { get; set; }

        [Column]
        public string JST_Name { get; set; }

        [Column]
        public string JOT_JointAttribute { get; set; }

        [Column]
        public string WME_Name { get; set; }

        [Column]
        public decimal? JOT_Dia { get; set; }

        [Column]
        public string JOT_Sch { get; set; }

        /// <summary>
        /// IS_Proess is a string here, and WeldingSynItem carries it under the name IsHot.
        /// </summary>
        [Column]
        public string IS_Proess { get; set; }

        [Column]
        public DateTime? WeldingDate { get; set; }

        [Column]
        public string CellWelder { get; set; }

        [Column]
        public string FloorWelder { get; set; }

        [Column]
        public string CheckType { get; set; }

        [Column]
        public string CheckStates { get; set; }

        [Column]
        public string CheckResult { get; set; }
    }
}
