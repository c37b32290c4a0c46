/*
 * Maps rows of dbo.HJGL_PW_JointInfo keyed by JOT_ID, with ISO_ID sharing its name with the key of
 * HJGL_PW_IsoInfo. Besides welding data it holds, for each of RT, PT, MT, UT and PAUT, a trust
 * code, trust date and state, then film counts and three rounds of repair flags, and last the
 * dates and results for HotProess and Hard work. LINQ to SQL checks every mapped column on update
 * by default, so a change made elsewhere to any column since loading makes SubmitChanges raise a
 * ChangeConflictException.
 */
using System;
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_PW_JointInfo")]
    public class HJGL_PW_JointInfo
    {
        /// <summary>
        /// String key with no IsDbGenerated flag, so a new joint must be given its JOT_ID before
        /// insertion.
        /// </summary>
        [Column(IsPrimaryKey = true)]
        public string JOT_ID { get; set; }

        [Column]
        public string ProjectId { get; set; }

        [Column]
        public string JOT_JointNo { get; set; }

        [Column]
        public string DReportID { get; set; }

        /// <summary>
        /// Same name and type as the key of HJGL_PW_IsoInfo.
        /// </summary>
        [Column]
        public string ISO_ID { get; set; }

        [Column]
        public string STE_ID { get; set; }

        /// <summary>
        /// STE_ID and STE_ID2 are two separate columns, so a joint can reference two different
        /// values here.
        /// </summary>
        [Column]
        public string STE_ID2 { get; set; }

        [Column]
        public string JOT_CellWelder { get; set; }

        [Column]
        public string JOT_FloorWelder { get; set; }

        [Column]
        public string WLO_Code { get; set; }

        /// <summary>
        /// decimal?, like JOT_Dia and JOT_Size; null is not zero, so a sum over joints must handle
        /// null rows.
        /// </summary>
        [Column]
        public decimal? JOT_DoneDin { get; set; }

        /// <summary>
        /// bool? has three states, with null for a NULL column; in a query, == false does not
        /// select the NULL rows.
        /// </summary>
        [Column]
        public bool? IS_Compute { get; set; }

        [Column]
        public string JOT_Component1 { get; set; }

        [Column]
        public string JOT_Component2 { get; set; }

        [Column]
        public string JOT_WeldMat { get; set; }

        [Column]
        public string JOT_JointStatus { get; set; }

        [Column]
        public decimal? JOT_Dia { get; set; }

        // Same type as JOT_DoneDin (HJGL_WeldReportService copies JOT_Size into a JOT_DoneDin).
        [Column]
        public decimal? JOT_Size { get; set; }

        [Column]
        public string JOT_Sch { get; set; }

        [Column]
        public string JOT_FactSch { get; set; }

        [Column]
        public string JOT_JointFlag { get; set; }

        [Column]
        public string JOT_TrustFlag { get; set; }

        [Column]
        public string JOT_JointDesc { get; set; }

        [Column]
        public string JOT_WeldSilk { get; set; }

        [Column]
        public string JOTY_ID { get; set; }

        [Column]
        public string JOT_CheckFlag { get; set; }

        [Column]
        public string JOT_RepairFlag { get; set; }

        [Column]
        public string WME_ID { get; set; }

        [Column]
        public string JST_ID { get; set; }

        /// <summary>
        /// IS_Proess is a string, unlike IsSpecial and the IsRepair flags, which are bool?.
        /// </summary>
        [Column]
        public string IS_Proess { get; set; }

        [Column]
        public string ProessTypes { get; set; }

        [Column]
        public string JOT_PrepareTemp { get; set; }

        [Column]
        public string JOT_CellTemp { get; set; }

        [Column]
        public string JOT_LastTemp { get; set; }

        [Column]
        public string JOT_JointAttribute { get; set; }

        [Column]
        public string JOT_Remark { get; set; }

        [Column]
        public string JOT_Location { get; set; }

        [Column]
        public string InstallationId { get; set; }

        [Column]
        public string NDTR_ID { get; set; }

        [Column]
        public bool? IsSpecial { get; set; }

        [Column]
        public string JOT_QualifiedLevel { get; set; }

        [Column]
        public string WeldL { get; set; }

        /// <summary>
        /// Current and voltage are held as text.
        /// </summary>
        [Column]
        public string JOT_Electricity { get; set; }

        [Column]
        public string JOT_Voltage { get; set; }

        [Column]
        public string PressureTestPackageNo { get; set; }

        [Column]
        public string HotProessRemark { get; set; }

        [Column]
        public string PointType { get; set; }

        /// <summary>
        /// Each of RT, PT, MT, UT and PAUT has the same trio of code, date and state, in that order
        /// down the class.
        /// </summary>
        [Column]
        public string RT_TrustCode { get; set; }

        [Column]
        public DateTime? RT_TrustDate { get; set; }

        [Column]
        public string RT_States { get; set; }

        [Column]
        public string PT_TrustCode { get; set; }

        [Column]
        public DateTime? PT_TrustDate { get; set; }

        [Column]
        public string PT_States { get; set; }

        [Column]
        public string MT_TrustCode { get; set; }

        [Column]
        public DateTime? MT_TrustDate { get; set; }

        [Column]
        public string MT_States { get; set; }

        [Column]
        public string UT_TrustCode { get; set; }

        [Column]
        public DateTime? UT_TrustDate { get; set; }

        [Column]
        public string UT_States { get; set; }

        [Column]
        public string PAUT_TrustCode { get; set; }

        [Column]
        public DateTime? PAUT_TrustDate { get; set; }

        [Column]
        public string PAUT_States { get; set; }

        /// <summary>
        /// RT_FilmNum and R_Material are int?, and read null rather than zero when the column is
        /// NULL.
        /// </summary>
        [Column]
        public int? RT_FilmNum { get; set; }

        [Column]
        public int? R_Material { get; set; }

        [Column]
        public DateTime? RTFeedbackDate { get; set; }

        /// <summary>
        /// RT repairs are kept as three numbered rounds, each a count and a text field.
        /// </summary>
        [Column]
        public int? RT1_RepairFilmNum { get; set; }

        [Column]
        public string RT1_RepairFilm { get; set; }

        [Column]
        public int? RT2_RepairFilmNum { get; set; }

        [Column]
        public string RT2_RepairFilm { get; set; }

        [Column]
        public int? RT3_RepairFilmNum { get; set; }

        [Column]
        public string RT3_RepairFilm { get; set; }

        /// <summary>
        /// PT, MT, UT and PAUT each have three bool? repair flags numbered like the RT rounds
        /// above.
        /// </summary>
        [Column]
        public bool? PTIsRepair1 { get; set; }

        [Column]
        public bool? PTIsRepair2 { get; set; }

        [Column]
        public bool? PTIsRepair3 { get; set; }

        [Column]
        public bool? MTIsRepair1 { get; set; }

        [Column]
        public bool? MTIsRepair2 { get; set; }

        [Column]
        public bool? MTIsRepair3 { get; set; }

        [Column]
        public bool? UTIsRepair1 { get; set; }

        [Column]
        public bool? UTIsRepair2 { get; set; }

        [Column]
        public bool? UTIsRepair3 { get; set; }

        [Column]
        public bool? PAUTIsRepair1 { get; set; }

        [Column]
        public bool? PAUTIsRepair2 { get; set; }

        [Column]
        public bool? PAUTIsRepair3 { get; set; }

        /// <summary>
        /// HotProess and Hard work each get a trust date, a bool? result and a result date; a null
        /// result differs from false.
        /// </summary>
        [Column]
        public DateTime? HotProessTrustDate { get; set; }

        [Column]
        public bool? HotProessResultOK { get; set; }

        [Column]
        public DateTime? HotResultDate { get; set; }

        [Column]
        public DateTime? HardTrustDate { get; set; }

        [Column]
        public bool? HardTestResultOK { get; set; }

        [Column]
        public DateTime? HardResultDate { get; set; }
    }
}
