/*
 * Maps dbo.WeldRecordIn for LINQ to SQL: one record per WeldRecordInId, with a welder id,
 * WeldMothed, a qualified project code, a welding date, a project code and a joint.
 */
using System;
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.WeldRecordIn")]
    public class WeldRecordIn
    {
        [Column(IsPrimaryKey = true)]
        public string WeldRecordInId { get; set; }

        [Column]
        public string WelderId { get; set; }

        [Column]
        public string WeldMothed { get; set; }

        [Column]
        public string QualifiedProjectCode { get; set; }

        /// <summary>
        /// Nullable, so a record can be stored without a welding date.
        /// </summary>
        [Column]
        public DateTime? WeldingDate { get; set; }

        [Column]
        public string ProjectCode { get; set; }

        [Column]
        public string WeldJoint { get; set; }
    }
}
