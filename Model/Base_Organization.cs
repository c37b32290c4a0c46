/*
 * Maps dbo.Base_Organization with LINQ to SQL. A row holds a person's post, card number and
 * contact details, scoped by ProjectId and UnitId. The key is not marked database-generated, so
 * callers supply OrganizationId before an insert.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.Base_Organization")]
    public class Base_Organization
    {
        [Column(IsPrimaryKey = true)]
        public string OrganizationId { get; set; }

        [Column]
        public string ProjectId { get; set; }

        [Column]
        public string UnitId { get; set; }

        [Column]
        public string Post { get; set; }

        [Column]
        public string CardNo { get; set; }

        [Column]
        public string PersonName { get; set; }

        [Column]
        public string CellPhone { get; set; }

        [Column]
        public string Telephone { get; set; }

        [Column]
        public string Email { get; set; }
    }
}
