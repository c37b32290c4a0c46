/*
 * Maps dbo.HJGL_BS_Steel rows keyed by the string STE_ID. That name recurs in
 * HJGL_BS_MaterialCompare, HJGL_CH_HardTestReport and HJGL_CH_TestingReportPrint.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_BS_Steel")]
    public class HJGL_BS_Steel
    {
        [Column(IsPrimaryKey = true)]
        public string STE_ID { get; set; }

        [Column]
        public string STE_Code { get; set; }

        [Column]
        public string STE_Name { get; set; }

        [Column]
        public string STE_SteelType { get; set; }

        [Column]
        public string STE_Remark { get; set; }

        [Column]
        public string MaterialType { get; set; }

        [Column]
        public string MaterialGroup { get; set; }

        [Column]
        public string HardQuaStandard { get; set; }

        /// <summary>
        /// IsUse has three states, so a filter on IsUse == true leaves out rows where it is NULL.
        /// </summary>
        [Column]
        public bool? IsUse { get; set; }
    }
}
