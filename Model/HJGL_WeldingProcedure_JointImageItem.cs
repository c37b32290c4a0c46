/*
 * Maps rows of dbo.HJGL_WeldingProcedure_JointImageItem, each with a JointImageId column named
 * like the JointImage key and a WME_ID.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_WeldingProcedure_JointImageItem")]
    public class HJGL_WeldingProcedure_JointImageItem
    {
        [Column(IsPrimaryKey = true)]
        public string JointImageItemId { get; set; }

        [Column]
        public string JointImageId { get; set; }

        [Column]
        public string Code { get; set; }

        [Column]
        public string WME_ID { get; set; }

        /// <summary>
        /// Current, voltage and speed are strings, so values and units are kept as entered.
        /// </summary>
        [Column]
        public string WeldCurrent { get; set; }

        [Column]
        public string WeldVoltage { get; set; }

        [Column]
        public string WeldSpeed { get; set; }
    }
}
