/*
 * LINQ to SQL entity for dbo.HJGL_BS_NDTType, keyed by the string NDT_ID. All nine columns,
 * SysType and ProjectSoft among them, are strings mapped under their property names.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_BS_NDTType")]
    public class HJGL_BS_NDTType
    {
        /// <summary>
        /// HJGL_CH_RepairItemRecord and HJGL_CH_TestingReportPrint carry an NDT_ID of the same
        /// name.
        /// </summary>
        [Column(IsPrimaryKey = true)]
        public string NDT_ID { get; set; }

        [Column]
        public string NDT_Code { get; set; }

        [Column]
        public string NDT_Name { get; set; }

        [Column]
        public string SysType { get; set; }

        [Column]
        public string NDT_Description { get; set; }

        [Column]
        public string NDT_SecuritySpace { get; set; }

        [Column]
        public string NDT_Harm { get; set; }

        [Column]
        public string NDT_Remark { get; set; }

        [Column]
        public string ProjectSoft { get; set; }
    }
}
