using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_View_MatchPipeMaterial")]
    public class HJGL_View_MatchPipeMaterial
    {
        [Column(IsPrimaryKey = true)]
        public string PipeMaterialId { get; set; }

        [Column]
        public string ProjectId { get; set; }

        [Column]
        public string MaterialId { get; set; }

        [Column]
        public string ISO_IsoNo { get; set; }

        [Column]
        public decimal? NeedCount { get; set; }

        [Column]
        public decimal? UsedCount { get; set; }

        [Column]
        public decimal? NowNeedCount { get; set; }

        // The amount stock can supply, worked out in memory by HJGL_Match_PipeMaterialService.
        // Not a column: a changed MatchCount must not make a later SubmitChanges write to the view.
        public decimal? MatchCount { get; set; }
    }
}
