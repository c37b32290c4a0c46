/*
 * Maps dbo.HJGL_FileControl_DomesticStandards rows through LINQ to SQL, keyed by the string
 * DomesticStandardsId. Each row has a code, name, summary, compile date and person, attachment
 * path and remarks.
 */
using System;
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_FileControl_DomesticStandards")]
    public class HJGL_FileControl_DomesticStandards
    {
        /// <summary>
        /// The column layout matches the company standards and domestic laws classes, but the table
        /// and key are separate, so a row here is not visible through those classes.
        /// </summary>
        [Column(IsPrimaryKey = true)]
        public string DomesticStandardsId { get; set; }

        [Column]
        public string DomesticStandardsCode { get; set; }

        [Column]
        public string DomesticStandardsName { get; set; }

        [Column]
        public string Summary { get; set; }

        [Column]
        public DateTime? CompileDate { get; set; }

        [Column]
        public string AttachUrl { get; set; }

        [Column]
        public string CompileMan { get; set; }

        [Column]
        public string Remarks { get; set; }
    }
}
