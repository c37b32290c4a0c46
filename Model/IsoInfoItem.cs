/*
 * Carries one drawing's values as plain properties with no [Table] or [Column] attributes, so
 * SGGLDB cannot query or save it directly.
 */
namespace Model
{
    /// <summary>
    /// A drawing sent in through the API.
    /// </summary>
    public class IsoInfoItem
    {
        public string ProjectCode { get; set; }

        public string UnitId { get; set; }

        public string ISO_IsoNo { get; set; }

        public string IDName { get; set; }

        public string ISO_Executive { get; set; }

        public string STECode { get; set; }

        public string SERName { get; set; }

        public string PipeLineClass { get; set; }

        public string MaterialStandardCode { get; set; }

        public string ISO_DesignPress { get; set; }

        public string ISO_DesignTemperature { get; set; }

        public string ISO_TestPress { get; set; }

        public string LeakageTest { get; set; }

        /// <summary>
        /// Dia is the only non-string value here, and null means no diameter was supplied, which is
        /// not the same as 0.
        /// </summary>
        public decimal? Dia { get; set; }

        public string Sch { get; set; }

        public string HotType { get; set; }
    }
}
