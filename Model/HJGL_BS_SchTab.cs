/*
 * Maps dbo.HJGL_BS_SchTab rows, keyed by the string BST_ID. Each row gives a code, a diameter, a
 * DN text and an inch value, plus one nullable decimal for each Sch, STD, XS and XXS column.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_BS_SchTab")]
    public class HJGL_BS_SchTab
    {
        [Column(IsPrimaryKey = true)]
        public string BST_ID { get; set; }

        [Column]
        public string BST_Code { get; set; }

        /// <summary>
        /// A NULL cell reads back as null rather than zero, so code that picks a value from this
        /// row must test for null first.
        /// </summary>
        [Column]
        public decimal? BST_Dia { get; set; }

        /// <summary>
        /// BST_DN is the only size column typed as string, so filters and ordering on it work on
        /// text, not numbers.
        /// </summary>
        [Column]
        public string BST_DN { get; set; }

        [Column]
        public decimal? BST_Inch { get; set; }

        /// <summary>
        /// Each schedule is its own property, so choosing one by name means mapping that name to a
        /// property in code.
        /// </summary>
        [Column]
        public decimal? BST_Sch5s { get; set; }

        [Column]
        public decimal? BST_Sch10s { get; set; }

        [Column]
        public decimal? BST_Sch10 { get; set; }

        [Column]
        public decimal? BST_Sch20 { get; set; }

        [Column]
        public decimal? BST_Sch30 { get; set; }

        [Column]
        public decimal? BST_Sch40s { get; set; }

        [Column]
        public decimal? BST_STD { get; set; }

        [Column]
        public decimal? BST_Sch40 { get; set; }

        [Column]
        public decimal? BST_Sch60 { get; set; }

        [Column]
        public decimal? BST_Sch80s { get; set; }

        [Column]
        public decimal? BST_XS { get; set; }

        [Column]
        public decimal? BST_Sch80 { get; set; }

        [Column]
        public decimal? BST_Sch100 { get; set; }

        [Column]
        public decimal? BST_Sch120 { get; set; }

        [Column]
        public decimal? BST_Sch140 { get; set; }

        [Column]
        public decimal? BST_Sch160 { get; set; }

        [Column]
        public decimal? BST_XXS { get; set; }

        [Column]
        public string BST_Remark { get; set; }
    }
}
