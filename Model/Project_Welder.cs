/*
 * Maps dbo.Project_Welder rows that link a WED_ID to a ProjectId, with selection and approval
 * flags and the names recorded beside them.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.Project_Welder")]
    public class Project_Welder
    {
        [Column(IsPrimaryKey = true)]
        public string ProjectWelderId { get; set; }

        [Column]
        public string WED_ID { get; set; }

        [Column]
        public string ProjectId { get; set; }

        /// <summary>
        /// Both flags are bool?, so null, false and true are separate cases in a query.
        /// </summary>
        [Column]
        public bool? IsSelected { get; set; }

        [Column]
        public string SelectedMan { get; set; }

        [Column]
        public bool? IsApprove { get; set; }

        [Column]
        public string ApproveMan { get; set; }
    }
}
