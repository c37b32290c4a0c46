/*
 * Maps dbo.HJGL_CH_Trust header rows keyed by CH_TrustID, a name HJGL_CH_TrustItem repeats. Each
 * row has a ProjectId, an NDT method string and a nullable print date.
 */
using System;
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_CH_Trust")]
    public class HJGL_CH_Trust
    {
        [Column(IsPrimaryKey = true)]
        public string CH_TrustID { get; set; }

        [Column]
        public string ProjectId { get; set; }

        [Column]
        public string CH_NDTMethod { get; set; }

        [Column]
        public DateTime? CH_PrintDate { get; set; }
    }
}
