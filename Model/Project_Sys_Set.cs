/*
 * Maps dbo.Project_Sys_Set with a composite key of SetId and ProjectId, so one SetId can repeat
 * across projects and a row is identified by both.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.Project_Sys_Set")]
    public class Project_Sys_Set
    {
        [Column(IsPrimaryKey = true)]
        public string SetId { get; set; }

        [Column(IsPrimaryKey = true)]
        public string ProjectId { get; set; }

        [Column]
        public string SetName { get; set; }

        [Column]
        public bool? IsAuto { get; set; }

        [Column]
        public string SetValue { get; set; }
    }
}
