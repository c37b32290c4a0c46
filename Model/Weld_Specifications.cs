/*
 * Maps dbo.Weld_Specifications for LINQ to SQL: specification text under a WeldTypeId, with
 * MaxUsingNum, creator, modifier and remark.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.Weld_Specifications")]
    public class Weld_Specifications
    {
        [Column(IsPrimaryKey = true)]
        public string SpecificationsId { get; set; }

        [Column]
        public string Specifications { get; set; }

        [Column]
        public string WeldTypeId { get; set; }

        /// <summary>
        /// A test such as used &gt; MaxUsingNum is false when MaxUsingNum is null, so a null limit
        /// never trips it.
        /// </summary>
        [Column]
        public int? MaxUsingNum { get; set; }

        [Column]
        public string CreateMan { get; set; }

        [Column]
        public string ModifyMan { get; set; }

        [Column]
        public string Remark { get; set; }
    }
}
