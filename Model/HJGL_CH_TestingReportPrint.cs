/*
 * Maps dbo.HJGL_CH_TestingReportPrint rows, keyed by TestingReportPrintId, that gather the
 * settings of a printed test report for an ISO_ID and batch into one wide row. Columns prefixed
 * RT_, PT_, MT_ and UT_ group parameters by method. Unprefixed columns hold further parameters,
 * equipment text and print data. All columns except TestingTime and PrintTime are strings.
 */
using System;
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_CH_TestingReportPrint")]
    public class HJGL_CH_TestingReportPrint
    {
        /// <summary>
        /// With no UpdateCheck or IsVersion setting, LINQ to SQL checks every column's original
        /// value on update. If another context changed the row since it was read, SubmitChanges
        /// throws ChangeConflictException.
        /// </summary>
        [Column(IsPrimaryKey = true)]
        public string TestingReportPrintId { get; set; }

        [Column]
        public string ISO_ID { get; set; }

        [Column]
        public string ProjectId { get; set; }

        [Column]
        public string Specifications { get; set; }

        [Column]
        public string NDT_ID { get; set; }

        [Column]
        public string BatchId { get; set; }

        /// <summary>
        /// STE_ID and STE_ID2 are two independent ids named after HJGL_BS_Steel's key, and either
        /// may be null.
        /// </summary>
        [Column]
        public string STE_ID { get; set; }

        [Column]
        public string STE_ID2 { get; set; }

        [Column]
        public string WME_ID { get; set; }

        [Column]
        public string ReportCode { get; set; }

        [Column]
        public string ContractUnitId { get; set; }

        [Column]
        public string JotyName { get; set; }

        /// <summary>
        /// All method parameters are text, so values such as RT_FilmDensity or
        /// PT_OsmoticTemperature are kept as entered and need parsing for any numeric check.
        /// </summary>
        [Column]
        public string RT_TechnicalGrade { get; set; }

        [Column]
        public string RT_FocalSize { get; set; }

        [Column]
        public string RT_TubeCurrent { get; set; }

        [Column]
        public string RT_SourceType { get; set; }

        [Column]
        public string RT_FilmDensity { get; set; }

        [Column]
        public string RT_DeveloperTemperature { get; set; }

        [Column]
        public string RT_DeveloperTime { get; set; }

        [Column]
        public string PT_SurfaceState { get; set; }

        [Column]
        public string PT_PenetrantGrade { get; set; }

        [Column]
        public string PT_CleaningGrade { get; set; }

        [Column]
        public string PT_ImagingGrade { get; set; }

        [Column]
        public string PT_OsmoticTemperature { get; set; }

        [Column]
        public string PT_ImposingMethod { get; set; }

        [Column]
        public string PT_ObservationMethod { get; set; }

        [Column]
        public string PT_SensitivityTestBlock { get; set; }

        [Column]
        public string PT_PermeationTime { get; set; }

        [Column]
        public string PT_ImagingTime { get; set; }

        [Column]
        public string MT_SurfaceState { get; set; }

        [Column]
        public string MT_SensitivityTestBlock { get; set; }

        [Column]
        public string MT_CurrentType { get; set; }

        [Column]
        public string MT_LiftingPower { get; set; }

        [Column]
        public string MT_MagnetizationTime { get; set; }

        [Column]
        public string MT_MagneticPowderType { get; set; }

        [Column]
        public string MT_Concentration { get; set; }

        [Column]
        public string MT_ImposingMethod { get; set; }

        [Column]
        public string MT_TestMethod { get; set; }

        [Column]
        public string UT_TechnicalGrade { get; set; }

        [Column]
        public string UT_DetectionSurface { get; set; }

        [Column]
        public string UT_SurfaceState { get; set; }

        [Column]
        public string UT_StandardTestBlock { get; set; }

        [Column]
        public string UT_StandardTestBlock2 { get; set; }

        [Column]
        public string UT_ProbeType { get; set; }

        [Column]
        public string UT_SurfaceCompensation { get; set; }

        [Column]
        public string UT_ScanningRate { get; set; }

        [Column]
        public string UT_DetectionSensitivity { get; set; }

        [Column]
        public string UT_CouplingAgent { get; set; }

        /// <summary>
        /// TestingTime and PrintTime are the only DateTime? columns, and a NULL reads back as null.
        /// </summary>
        [Column]
        public DateTime? TestingTime { get; set; }

        [Column]
        public string TransilluminationMode { get; set; }

        [Column]
        public string FilmModel { get; set; }

        [Column]
        public string IntensifyingWay { get; set; }

        [Column]
        public string TubeVoltage { get; set; }

        [Column]
        public string SourceActivity { get; set; }

        [Column]
        public string ImageQualityModel { get; set; }

        [Column]
        public string WireDiameterCode { get; set; }

        [Column]
        public string FocalLength { get; set; }

        [Column]
        public string ExposureTime { get; set; }

        [Column]
        public string EffectiveLength { get; set; }

        /// <summary>
        /// Equipment code and name are held as text on the row rather than as an id.
        /// </summary>
        [Column]
        public string EquipmentCode { get; set; }

        [Column]
        public string EquipmentName { get; set; }

        /// <summary>
        /// Inside this class a bare Type resolves to this property rather than System.Type, so code
        /// added here must write System.Type or use typeof.
        /// </summary>
        [Column]
        public string Type { get; set; }

        [Column]
        public string Printer { get; set; }

        [Column]
        public DateTime? PrintTime { get; set; }

        [Column]
        public string HotProessState { get; set; }

        /// <summary>
        /// TestBlock is a column apart from the prefixed PT_, MT_ and UT_ test block fields, and
        /// setting one does not fill the others.
        /// </summary>
        [Column]
        public string TestBlock { get; set; }

        [Column]
        public string PoleSpacing { get; set; }
    }
}
