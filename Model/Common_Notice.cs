/*
 * Maps dbo.Common_Notice with LINQ to SQL: a notice with title, content, attachment, release flag
 * and state, plus access fields. Access scope is kept twice, as AccessProjectId and AccessSystemId
 * and again as AccessProjectText and AccessSystemText, and nothing here keeps the id and text
 * forms in step. Common_NoticeSign rows point back through NoticeId.
 */
using System;
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.Common_Notice")]
    public class Common_Notice
    {
        [Column(IsPrimaryKey = true)]
        public string NoticeId { get; set; }

        [Column]
        public string NoticeCode { get; set; }

        [Column]
        public string ProjectId { get; set; }

        [Column]
        public string NoticeTitle { get; set; }

        [Column]
        public string MainContent { get; set; }

        [Column]
        public string ClearUpMan { get; set; }

        [Column]
        public string AttachUrl { get; set; }

        [Column]
        public bool? IsRelease { get; set; }

        [Column]
        public string State { get; set; }

        [Column]
        public string SystemId { get; set; }

        [Column]
        public DateTime? CompileDate { get; set; }

        [Column]
        public string Flag { get; set; }

        [Column]
        public string AccessProjectId { get; set; }

        [Column]
        public string AccessSystemId { get; set; }

        [Column]
        public string AccessProjectText { get; set; }

        [Column]
        public string AccessSystemText { get; set; }
    }
}
