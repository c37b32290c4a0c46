/*
 * Maps dbo.Common_NoticeSign with LINQ to SQL. Each row is a sign-off on a Common_Notice, linked
 * through NoticeId, with signer, date, opinion, a nullable agree flag and a SignStep kept as a
 * string.
 */
using System;
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.Common_NoticeSign")]
    public class Common_NoticeSign
    {
        [Column(IsPrimaryKey = true)]
        public string NoticeSignId { get; set; }

        [Column]
        public string NoticeId { get; set; }

        [Column]
        public string SignMan { get; set; }

        [Column]
        public DateTime? SinaDate { get; set; }

        [Column]
        public string SignIdea { get; set; }

        [Column]
        public bool? IsAgree { get; set; }

        [Column]
        public string SignStep { get; set; }
    }
}
