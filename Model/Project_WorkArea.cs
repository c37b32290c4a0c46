/*
 * Maps dbo.Project_WorkArea rows, each naming a work area within a ProjectId and pointing by
 * string id to an installation, a unit and a supervisor unit.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.Project_WorkArea")]
    public class Project_WorkArea
    {
        [Column(IsPrimaryKey = true)]
        public string WorkAreaId { get; set; }

        [Column]
        public string ProjectId { get; set; }

        /// <summary>
        /// No association is mapped, so nothing in LINQ to SQL checks that InstallationId names an
        /// existing Project_Installation.
        /// </summary>
        [Column]
        public string InstallationId { get; set; }

        [Column]
        public string UnitId { get; set; }

        [Column]
        public string SupervisorUnitId { get; set; }

        [Column]
        public string WorkAreaCode { get; set; }

        [Column]
        public string WorkAreaName { get; set; }

        [Column]
        public string Def { get; set; }
    }
}
