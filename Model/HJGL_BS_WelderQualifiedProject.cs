/*
 * Maps dbo.HJGL_BS_WelderQualifiedProject rows. Each is tied through WED_ID, the name of
 * HJGL_BS_Welder's key, to a MaterialType, with a nullable LimitDate and a nullable IsSteelStru
 * flag.
 */
using System;
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_BS_WelderQualifiedProject")]
    public class HJGL_BS_WelderQualifiedProject
    {
        [Column(IsPrimaryKey = true)]
        public string WelderQualifiedProjectId { get; set; }

        [Column]
        public string WED_ID { get; set; }

        [Column]
        public string MaterialType { get; set; }

        [Column]
        public DateTime? LimitDate { get; set; }

        [Column]
        public bool? IsSteelStru { get; set; }
    }
}
