/*
 * Maps dbo.Base_Depart with LINQ to SQL; DepartId is the primary key, and every other column is a
 * free string with no checks.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.Base_Depart")]
    public class Base_Depart
    {
        [Column(IsPrimaryKey = true)]
        public string DepartId { get; set; }

        [Column]
        public string DepartCode { get; set; }

        [Column]
        public string DepartName { get; set; }

        [Column]
        public string DepartHead { get; set; }

        [Column]
        public string Remark { get; set; }
    }
}
