/*
 * Maps dbo.HJGL_Base_HotProcessCard rows through LINQ to SQL, keyed by the string HpcId. All 23
 * other columns are strings, so values are kept and returned as text, and any arithmetic or
 * comparison by size needs parsing first.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_Base_HotProcessCard")]
    public class HJGL_Base_HotProcessCard
    {
        /// <summary>
        /// HpcId has no IsDbGenerated flag, so it must be set before InsertOnSubmit. Once a
        /// DataContext tracks the object, this key cannot be changed.
        /// </summary>
        [Column(IsPrimaryKey = true)]
        public string HpcId { get; set; }

        [Column]
        public string Shejiwj { get; set; }

        [Column]
        public string Guandaocz { get; set; }

        [Column]
        public string Guandaogg { get; set; }

        [Column]
        public string Jietouxs { get; set; }

        [Column]
        public string Yijuhanpin { get; set; }

        [Column]
        public string Kzxtxh { get; set; }

        [Column]
        public string Jiareqixh { get; set; }

        [Column]
        public string Cewenyq { get; set; }

        [Column]
        public string Buchangdx { get; set; }

        [Column]
        public string Jiaredaigd { get; set; }

        [Column]
        public string Bwkuandu { get; set; }

        [Column]
        public string Bwcailao { get; set; }

        [Column]
        public string Bwdianshu { get; set; }

        [Column]
        public string Cewendianshc { get; set; }

        [Column]
        public string Hanhouchl { get; set; }

        [Column]
        public string Jiaresd { get; set; }

        [Column]
        public string Bwwendu { get; set; }

        [Column]
        public string Bwshijian { get; set; }

        [Column]
        public string Lenquesd { get; set; }

        [Column]
        public string Ewailq { get; set; }

        [Column]
        public string Lilunhanhou { get; set; }

        [Column]
        public string Qishuyq { get; set; }

        [Column]
        public string Qitashc { get; set; }
    }
}
