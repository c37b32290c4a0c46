/*
 * Maps dbo.HJGL_BS_WeldControl rows. ExecStandardId and ISC_ID share names with the keys of
 * HJGL_BS_ExecStandard and HJGL_BS_IsoClass, and three parallel groups each hold a joint id, a
 * rate and a level as strings.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_BS_WeldControl")]
    public class HJGL_BS_WeldControl
    {
        [Column(IsPrimaryKey = true)]
        public string WeldControlId { get; set; }

        [Column]
        public string ExecStandardId { get; set; }

        [Column]
        public string ISC_ID { get; set; }

        [Column]
        public string JotyId { get; set; }

        /// <summary>
        /// Rate and level are text, so comparing or ordering them by number needs parsing first.
        /// </summary>
        [Column]
        public string Joty_Rate { get; set; }

        [Column]
        public string Joty_Level { get; set; }

        [Column]
        public string JotyId_C { get; set; }

        [Column]
        public string Joty_C_Rate { get; set; }

        [Column]
        public string Joty_C_Level { get; set; }

        [Column]
        public string JotyId_D { get; set; }

        [Column]
        public string Joty_D_Rate { get; set; }

        [Column]
        public string Joty_D_Level { get; set; }
    }
}
