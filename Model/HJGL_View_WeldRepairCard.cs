/*
 * Only WeldRepairCardId is mapped, so a query through this class reads that column alone.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_View_WeldRepairCard")]
    public class HJGL_View_WeldRepairCard
    {
        [Column(IsPrimaryKey = true)]
        public string WeldRepairCardId { get; set; }
    }
}
