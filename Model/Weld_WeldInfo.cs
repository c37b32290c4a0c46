/*
 * Maps dbo.Weld_WeldInfo for LINQ to SQL: a weld item keyed by WeldId, with code, name, spec,
 * WeldTypeId, ConvertValue, WarnAmount, SteelType, creator and modifier.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.Weld_WeldInfo")]
    public class Weld_WeldInfo
    {
        [Column(IsPrimaryKey = true)]
        public string WeldId { get; set; }

        [Column]
        public string WeldCode { get; set; }

        [Column]
        public string WeldName { get; set; }

        [Column]
        public string WeldSpec { get; set; }

        [Column]
        public string WeldTypeId { get; set; }

        [Column]
        public decimal? ConvertValue { get; set; }

        /// <summary>
        /// A decimal?, so a test such as stock &lt; WarnAmount is false whenever WarnAmount is
        /// null.
        /// </summary>
        [Column]
        public decimal? WarnAmount { get; set; }

        [Column]
        public string SteelType { get; set; }

        [Column]
        public string CreateMan { get; set; }

        [Column]
        public string ModifyMan { get; set; }
    }
}
