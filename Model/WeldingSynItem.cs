/*
 * A plain object with no Table or Column attributes that carries the View_Ext_WeldingSyn fields
 * except JOT_ID. Four names differ, so a copy from the view must pair ISO_ISONO with ISO_IsoNo,
 * JOT_Dia with Dia, JOT_Sch with Sch and IS_Proess with IsHot.
 */
using System;

namespace Model
{
    /// <summary>
    /// One joint of the welding handover data returned by the API.
    /// </summary>
    public class WeldingSynItem
    {
        public string JOT_JointNo { get; set; }

        public string ProjectCode { get; set; }

        public string InstallationName { get; set; }

        public string ISO_IsoNo { get; set; }

        public string JOTY_Name { get; set; }

        public string STE_Name1 { get; set; }

        public string STE_Name2 { get; set; }

        public string JST_Name { get; set; }

        public string JOT_JointAttribute { get; set; }

        public string WME_Name { get; set; }

        public decimal? Dia { get; set; }

        public string Sch { get; set; }

        /// <summary>
        /// A string, as IS_Proess is in the view, not a bool.
        /// </summary>
        public string IsHot { get; set; }

        public DateTime? WeldingDate { get; set; }

        public string CellWelder { get; set; }

        public string FloorWelder { get; set; }

        public string CheckType { get; set; }

        public string CheckStates { get; set; }

        public string CheckResult { get; set; }
    }
}
