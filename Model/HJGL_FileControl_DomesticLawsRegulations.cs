/*
 * Maps dbo.HJGL_FileControl_DomesticLawsRegulations rows through LINQ to SQL, keyed by the string
 * DomesticLawsRegulationsId. Each row has a code, name, summary, compile date and person,
 * attachment path and remarks.
 */
using System;
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_FileControl_DomesticLawsRegulations")]
    public class HJGL_FileControl_DomesticLawsRegulations
    {
        [Column(IsPrimaryKey = true)]
        public string DomesticLawsRegulationsId { get; set; }

        [Column]
        public string DomesticLawsRegulationsCode { get; set; }

        [Column]
        public string DomesticLawsRegulationsName { get; set; }

        [Column]
        public string Summary { get; set; }

        /// <summary>
        /// CompileDate is DateTime? and is null when the column is NULL, so an ascending sort on it
        /// in SQL Server puts undated rows first.
        /// </summary>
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
