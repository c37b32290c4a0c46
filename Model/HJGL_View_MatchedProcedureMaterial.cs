/*
 * Maps only the key column of this view, so queries through it select MatchedProcedureMaterialId
 * and nothing else.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_View_MatchedProcedureMaterial")]
    public class HJGL_View_MatchedProcedureMaterial
    {
        [Column(IsPrimaryKey = true)]
        public string MatchedProcedureMaterialId { get; set; }
    }
}
