/*
 * Maps dbo.HJGL_BS_NDTRate rows through LINQ to SQL, keyed by the string NDTR_ID, with code and
 * name columns.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_BS_NDTRate")]
    public class HJGL_BS_NDTRate
    {
        [Column(IsPrimaryKey = true)]
        public string NDTR_ID { get; set; }

        [Column]
        public string NDTR_Code { get; set; }

        [Column]
        public string NDTR_Name { get; set; }
    }
}
