/*
 * Maps the view dbo.View_UsePosition with a composite key, so a row is identified by ProjectId and
 * UsePosition together.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.View_UsePosition")]
    public class View_UsePosition
    {
        [Column(IsPrimaryKey = true)]
        public string ProjectId { get; set; }

        [Column(IsPrimaryKey = true)]
        public string UsePosition { get; set; }
    }
}
