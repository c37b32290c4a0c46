/*
 * Maps dbo.HJGL_FileControl_CompanyStandards rows through LINQ to SQL, keyed by the string
 * CompanyStandardsId. Each row has a code, name, summary, compile date and person, attachment path
 * and remarks.
 */
using System;
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_FileControl_CompanyStandards")]
    public class HJGL_FileControl_CompanyStandards
    {
        [Column(IsPrimaryKey = true)]
        public string CompanyStandardsId { get; set; }

        [Column]
        public string CompanyStandardsCode { get; set; }

        [Column]
        public string CompanyStandardsName { get; set; }

        [Column]
        public string Summary { get; set; }

        [Column]
        public DateTime? CompileDate { get; set; }

        /// <summary>
        /// AttachUrl is only the stored string; this class neither loads nor checks the file.
        /// </summary>
        [Column]
        public string AttachUrl { get; set; }

        [Column]
        public string CompileMan { get; set; }

        [Column]
        public string Remarks { get; set; }
    }
}
