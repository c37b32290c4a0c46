/*
 * Maps rows of dbo.HJGL_FileControl_ForeignStandards through LINQ to SQL attributes, each property
 * to the column of its own name, with ForeignStandardsId as the key the DataContext tracks rows
 * by.
 */
using System;
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_FileControl_ForeignStandards")]
    public class HJGL_FileControl_ForeignStandards
    {
        [Column(IsPrimaryKey = true)]
        public string ForeignStandardsId { get; set; }

        [Column]
        public string ForeignStandardsCode { get; set; }

        [Column]
        public string ForeignStandardsName { get; set; }

        [Column]
        public string Summary { get; set; }

        /// <summary>
        /// Null, not DateTime.MinValue, when the column is NULL.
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
