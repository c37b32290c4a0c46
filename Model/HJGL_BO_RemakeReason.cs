/*
 * Maps dbo.HJGL_BO_RemakeReason with LINQ to SQL, attaching a set of reason fields and a CheckMan
 * to a HJGL_BO_QualityRating row through QualityRatingId. Every reason column is a string, not a
 * flag, so the code that writes and reads them decides what marks a reason as present. Related
 * reasons share a prefix such as TypeNum_, ImageQualityMeter_, RayField_, Blackness_ or
 * EllipticalOpening_, while later columns stand alone.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_BO_RemakeReason")]
    public class HJGL_BO_RemakeReason
    {
        [Column(IsPrimaryKey = true)]
        public string RemakeId { get; set; }

        /// <summary>
        /// A plain string with no declared association, so the mapping does not detect a missing
        /// rating row.
        /// </summary>
        [Column]
        public string QualityRatingId { get; set; }

        [Column]
        public string CheckMan { get; set; }

        [Column]
        public string TypeNum_Error { get; set; }

        [Column]
        public string TypeNum_Defect { get; set; }

        [Column]
        public string TypeNum_Position { get; set; }

        [Column]
        public string TypeNum_Displacement { get; set; }

        [Column]
        public string ImageQualityMeter_Error { get; set; }

        [Column]
        public string ImageQualityMeter_Defect { get; set; }

        [Column]
        public string RayField_Tilt { get; set; }

        [Column]
        public string RayField_Whitehead { get; set; }

        [Column]
        public string RayField_FocalLengthSmall { get; set; }

        [Column]
        public string Blackness_TooHigh { get; set; }

        [Column]
        public string Blackness_TooLow { get; set; }

        [Column]
        public string EllipticalOpening_TooMuch { get; set; }

        [Column]
        public string EllipticalOpening_TooSmall { get; set; }

        [Column]
        public string NegativeOffset { get; set; }

        [Column]
        public string Ghosting { get; set; }

        [Column]
        public string LocationIsNot { get; set; }

        [Column]
        public string PseudoDefects_Obstacles { get; set; }

        [Column]
        public string PseudoDefects_Mark { get; set; }

        [Column]
        public string BackScattering { get; set; }

        [Column]
        public string FilmSensitizingScreen { get; set; }

        [Column]
        public string WashPiece { get; set; }
    }
}
