/*
 * Maps dbo.PV_CH_HotProessTrustItem to a string key and a ProessTypes string.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.PV_CH_HotProessTrustItem")]
    public class PV_CH_HotProessTrustItem
    {
        [Column(IsPrimaryKey = true)]
        public string HotProessTrustItemId { get; set; }

        [Column]
        public string ProessTypes { get; set; }
    }
}
