/*
 * Maps rows of dbo.HJGL_PW_IsoInfo keyed by ISO_ID, the same column name that HJGL_PW_JointInfo
 * and HJGL_Match_PipeMaterial carry. Most attributes are stored as text, with only ISO_TotalDin
 * and ISO_Dia as decimals and the create and modify dates as DateTime?.
 */
using System;
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_PW_IsoInfo")]
    public class HJGL_PW_IsoInfo
    {
        /// <summary>
        /// The DataContext keeps one object per ISO_ID value, so loading the same key twice in one
        /// context returns the same instance.
        /// </summary>
        [Column(IsPrimaryKey = true)]
        public string ISO_ID { get; set; }

        [Column]
        public string ProjectId { get; set; }

        [Column]
        public string BSU_ID { get; set; }

        [Column]
        public string SER_ID { get; set; }

        [Column]
        public string BAW_ID { get; set; }

        [Column]
        public string ISO_IsoNo { get; set; }

        [Column]
        public decimal? ISO_TotalDin { get; set; }

        [Column]
        public string ISO_Paint { get; set; }

        [Column]
        public string ISO_Insulator { get; set; }

        [Column]
        public string STE_ID { get; set; }

        [Column]
        public string ISO_Executive { get; set; }

        [Column]
        public decimal? ISO_Dia { get; set; }

        /// <summary>
        /// Text, unlike ISO_Dia above it, so a comparison on it is a string comparison.
        /// </summary>
        [Column]
        public string ISO_Sch { get; set; }

        [Column]
        public string ISO_Modifier { get; set; }

        /// <summary>
        /// Nothing in this class stamps the creator, modifier or their dates; whoever saves the row
        /// must set them.
        /// </summary>
        [Column]
        public DateTime? ISO_ModifyDate { get; set; }

        [Column]
        public string ISO_Creator { get; set; }

        [Column]
        public DateTime? ISO_CreateDate { get; set; }

        /// <summary>
        /// Design, test and operating pressures and temperatures are strings, so a caller needing
        /// their value must parse them.
        /// </summary>
        [Column]
        public string ISO_DesignPress { get; set; }

        [Column]
        public string ISO_DesignTemperature { get; set; }

        [Column]
        public string ISO_TestPress { get; set; }

        [Column]
        public string ISO_TestTemperature { get; set; }

        [Column]
        public string ISC_ID { get; set; }

        [Column]
        public string ISO_Remark { get; set; }

        [Column]
        public string MaterialStandardId { get; set; }

        [Column]
        public string PressureTestPackageNo { get; set; }

        [Column]
        public string OperatingPressure { get; set; }

        [Column]
        public string OperatingTemperature { get; set; }

        [Column]
        public string PipeLineClass { get; set; }

        [Column]
        public string PipeLineLength { get; set; }

        [Column]
        public string LeakageTest { get; set; }

        [Column]
        public string TestCategoryNum { get; set; }

        /// <summary>
        /// IsHot holds text, not bool, so a test on it compares string values.
        /// </summary>
        [Column]
        public string IsHot { get; set; }

        [Column]
        public string IsHotType { get; set; }

        /// <summary>
        /// Rates and levels come in three sets, B, C and D, each stored as text.
        /// </summary>
        [Column]
        public string Joty_B_Rate { get; set; }

        [Column]
        public string Joty_C_Rate { get; set; }

        [Column]
        public string Joty_D_Rate { get; set; }

        [Column]
        public string Joty_B_Level { get; set; }

        [Column]
        public string Joty_C_Level { get; set; }

        [Column]
        public string Joty_D_Level { get; set; }

        [Column]
        public string Specification { get; set; }
    }
}
